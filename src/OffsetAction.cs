/*
 * Holds what the pointer-based steps share: a description, a calibration flag and an x,y pair.
 * Setup stores coordinates and marks the step calibrated, while ResetSetup clears only the flag.
 * The XML methods write and read Description and XY, and XY is present only while the step is
 * calibrated.
 */
using System.Collections.Generic;
using System.Xml;

public partial class OffsetAction : ExecuteAction
{
	/// <summary>
	/// Protected, so only subclasses that pass their own kind create these.
	/// </summary>
	protected OffsetAction(ExecuteAction.eActionType action) : base(action)
	{
	}

	public void UpdateAction(OffsetAction other)
	{
		this.m_description = other.m_description;
		this.m_setup = other.m_setup;
		this.m_xpos = other.m_xpos;
		this.m_ypos = other.m_ypos;
	}

	public string GetDescription()
	{
		return this.m_description;
	}

	public void Setup(int x, int y)
	{
		this.m_xpos = x;
		this.m_ypos = y;
		this.m_setup = true;
	}

	public bool IsSetup()
	{
		return this.m_setup;
	}

	public void ResetSetup()
	{
		this.m_setup = false;
	}

	public int GetXPos()
	{
		return this.m_xpos;
	}

	public int GetYPos()
	{
		return this.m_ypos;
	}

	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (!string.IsNullOrEmpty(this.m_description))
		{
			w.WriteElementString("Description", this.m_description);
		}
		if (this.m_setup)
		{
			// A point at 10,-20 is saved as the text 10,-20, which LoadElements splits on the
			// comma.
			w.WriteElementString("XY", this.m_xpos.ToString() + "," + this.m_ypos.ToString());
		}
	}

	/// <summary>
	/// An absent XY leaves the step uncalibrated, and an XY that is not "x,y" gives false.
	/// </summary>
	public override bool LoadElements(IDictionary<string, string> elements)
	{
		string xy;
		// An absent Description leaves null here.
		elements.TryGetValue("Description", out this.m_description);
		this.m_setup = elements.TryGetValue("XY", out xy);
		if (!this.m_setup)
		{
			return true;
		}
		string[] coordinates = xy.Split(',');
		return coordinates.Length == 2 && int.TryParse(coordinates[0], out this.m_xpos) && int.TryParse(coordinates[1], out this.m_ypos);
	}

	public virtual bool IsAbsolute()
	{
		return true;
	}

	protected string m_description;

	protected bool m_setup;

	protected int m_xpos;

	protected int m_ypos;
}
