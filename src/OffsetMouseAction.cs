/*
 * Stores a step that offsets the mouse by calibrated x,y values. It carries two flags, transmit
 * and cumulative, on top of the OffsetAction description and coordinates. The step reports itself
 * as not absolute. The flags are saved as True only when set and read back as false when absent.
 */
using System.Collections.Generic;
using System.Xml;

public partial class OffsetMouseAction : OffsetAction
{
	public OffsetMouseAction() : base(ExecuteAction.eActionType.ACTION_OFFSETMOUSE)
	{
	}

	public OffsetMouseAction(string description, bool transmit, bool cumulative) : this()
	{
		this.m_description = description;
		this.m_transmit = transmit;
		this.m_cumulative = cumulative;
	}

	public void UpdateAction(OffsetMouseAction other)
	{
		this.m_transmit = other.m_transmit;
		this.m_cumulative = other.m_cumulative;
		base.UpdateAction(other);
	}

	public override string ToString()
	{
		if (this.m_setup)
		{
			return string.Format("Offset Mouse ({0},{1})", this.m_xpos, this.m_ypos);
		}
		return "Offset Mouse (uncalibrated)";
	}

	public override ExecuteAction Copy()
	{
		OffsetMouseAction offsetMouseAction = new OffsetMouseAction();
		offsetMouseAction.m_transmit = this.m_transmit;
		offsetMouseAction.m_cumulative = this.m_cumulative;
		offsetMouseAction.UpdateAction(this);
		return offsetMouseAction;
	}

	/// <summary>
	/// Replaces the inherited true with false for this step.
	/// </summary>
	public override bool IsAbsolute()
	{
		return false;
	}

	public bool GetTransmit()
	{
		return this.m_transmit;
	}

	public bool GetCumulative()
	{
		return this.m_cumulative;
	}

	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (this.m_transmit)
		{
			w.WriteElementString("Transmit", "True");
		}
		if (this.m_cumulative)
		{
			w.WriteElementString("Cumulative", "True");
		}
		base.WriteXmlConfiguration(w);
	}

	public override bool LoadElements(IDictionary<string, string> elements)
	{
		// Transmit is read before Cumulative, and both before the base. The first failure stops
		// the chain, so a bad Transmit leaves Cumulative and the coordinates unread.
		return ExecuteAction.ReadFlag(elements, "Transmit", false, out this.m_transmit) && ExecuteAction.ReadFlag(elements, "Cumulative", false, out this.m_cumulative) && base.LoadElements(elements);
	}

	private bool m_transmit;

	private bool m_cumulative;
}
