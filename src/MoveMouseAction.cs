/*
 * Stores a step that moves the mouse to calibrated coordinates over an unsigned period in
 * milliseconds. The period is added to the description and coordinates kept by OffsetAction. The
 * step reports itself as not absolute, and it saves the period element ahead of the base elements.
 */
using System.Collections.Generic;
using System.Xml;

public partial class MoveMouseAction : OffsetAction
{
	public MoveMouseAction() : base(ExecuteAction.eActionType.ACTION_MOVEMOUSE)
	{
	}

	public MoveMouseAction(string description, uint period) : this()
	{
		this.m_description = description;
		this.m_period = period;
	}

	public void UpdateAction(MoveMouseAction other)
	{
		this.m_period = other.m_period;
		base.UpdateAction(other);
	}

	public override string ToString()
	{
		if (this.m_setup)
		{
			// A zero period displays as instant, and 500 at 10,20 shows as Move Mouse (10,20 over
			// 500ms).
			if (this.m_period == 0u)
			{
				return string.Format("Move Mouse ({0},{1} instantly)", this.m_xpos, this.m_ypos);
			}
			return string.Format("Move Mouse ({0},{1} over {2}ms)", this.m_xpos, this.m_ypos, this.m_period);
		}
		return "Move Mouse (uncalibrated)";
	}

	public override ExecuteAction Copy()
	{
		MoveMouseAction moveMouseAction = new MoveMouseAction();
		moveMouseAction.m_period = this.m_period;
		moveMouseAction.UpdateAction(this);
		return moveMouseAction;
	}

	public uint GetPeriod()
	{
		return this.m_period;
	}

	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (this.m_period > 0u)
		{
			w.WriteElementString("Period", this.m_period.ToString());
		}
		base.WriteXmlConfiguration(w);
	}

	public override bool LoadElements(IDictionary<string, string> elements)
	{
		// An absent Period reads as 0, matching the write that skips zero.
		return ExecuteAction.ReadNumber(elements, "Period", 0u, out this.m_period) && base.LoadElements(elements);
	}

	public override bool IsAbsolute()
	{
		return false;
	}

	private uint m_period;
}
