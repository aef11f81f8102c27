/*
 * Stores a click-at-a-point step. The delay lives here, while the description and calibrated
 * coordinates come from OffsetAction. Saving writes the delay first and then the base elements,
 * and loading reads them in the same split.
 */
using System.Collections.Generic;
using System.Xml;

public partial class ClickPositionAction : OffsetAction
{
	public ClickPositionAction() : base(ExecuteAction.eActionType.ACTION_CLICKPOSITION)
	{
	}

	public ClickPositionAction(string description, uint delay) : this()
	{
		this.m_description = description;
		this.m_delay = delay;
	}

	public void UpdateAction(ClickPositionAction other)
	{
		this.m_delay = other.m_delay;
		base.UpdateAction(other);
	}

	public override string ToString()
	{
		if (this.m_setup)
		{
			return string.Format("Click Position ({0},{1})", this.m_xpos, this.m_ypos);
		}
		return "Click Position (uncalibrated)";
	}

	public override ExecuteAction Copy()
	{
		ClickPositionAction clickPositionAction = new ClickPositionAction();
		clickPositionAction.m_delay = this.m_delay;
		// UpdateAction copies the delay again, along with the description, calibration flag and
		// coordinates.
		clickPositionAction.UpdateAction(this);
		return clickPositionAction;
	}

	public uint GetDelay()
	{
		return this.m_delay;
	}

	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (this.m_delay > 0u)
		{
			w.WriteElementString("Delay", this.m_delay.ToString());
		}
		base.WriteXmlConfiguration(w);
	}

	public override bool LoadElements(IDictionary<string, string> elements)
	{
		// If Delay fails to parse, && skips the base read and the whole load reports false.
		return ExecuteAction.ReadNumber(elements, "Delay", 0u, out this.m_delay) && base.LoadElements(elements);
	}

	private uint m_delay;
}
