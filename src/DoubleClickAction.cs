/*
 * Stores a double-click step with two unsigned settings, a delay and a click delay, and saves each
 * as its own XML element only when it is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public partial class DoubleClickAction : ExecuteAction
{
	public DoubleClickAction() : base(ExecuteAction.eActionType.ACTION_DBLCLICK)
	{
	}

	public DoubleClickAction(uint delay, uint clickDelay) : this()
	{
		this.m_delay = delay;
		this.m_clickDelay = clickDelay;
	}

	public void UpdateAction(DoubleClickAction other)
	{
		this.m_delay = other.m_delay;
		this.m_clickDelay = other.m_clickDelay;
	}

	public override string ToString()
	{
		// Brackets appear once either value is nonzero, so delay 0 and click delay 40 shows as
		// Double Click Mouse (0,40).
		if (this.m_delay <= 0u && this.m_clickDelay <= 0u)
		{
			return "Double Click Mouse";
		}
		return "Double Click Mouse (" + this.m_delay + "," + this.m_clickDelay + ")";
	}

	/// <summary>
	/// Returns a new object, so edits to the copy leave this step alone.
	/// </summary>
	public override ExecuteAction Copy()
	{
		DoubleClickAction doubleClickAction = new DoubleClickAction();
		doubleClickAction.m_delay = this.m_delay;
		doubleClickAction.m_clickDelay = this.m_clickDelay;
		return doubleClickAction;
	}

	public uint GetDelay()
	{
		return this.m_delay;
	}

	public uint GetClickDelay()
	{
		return this.m_clickDelay;
	}

	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (this.m_delay > 0u)
		{
			w.WriteElementString("Delay", this.m_delay.ToString());
		}
		if (this.m_clickDelay > 0u)
		{
			w.WriteElementString("ClickDelay", this.m_clickDelay.ToString());
		}
	}

	public override bool LoadElements(IDictionary<string, string> elements)
	{
		// Both elements default to 0 when absent, and a bad Delay stops the read before
		// ClickDelay.
		return ExecuteAction.ReadNumber(elements, "Delay", 0u, out this.m_delay) && ExecuteAction.ReadNumber(elements, "ClickDelay", 0u, out this.m_clickDelay);
	}

	private uint m_delay;

	private uint m_clickDelay;
}
