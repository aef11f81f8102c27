/*
 * Stores a mouse-click step whose only setting is an unsigned delay, and saves it to and restores
 * it from XML elements.
 */
using System.Collections.Generic;
using System.Xml;

public partial class ClickAction : ExecuteAction
{
	public ClickAction() : base(ExecuteAction.eActionType.ACTION_CLICK)
	{
	}

	public ClickAction(uint delay) : this()
	{
		this.m_delay = delay;
	}

	public void UpdateAction(ClickAction other)
	{
		this.m_delay = other.m_delay;
	}

	public override string ToString()
	{
		if (this.m_delay > 0u)
		{
			// A delay of 250 shows as Click Mouse (250), and zero leaves out the brackets.
			return "Click Mouse (" + this.m_delay + ")";
		}
		return "Click Mouse";
	}

	public override ExecuteAction Copy()
	{
		ClickAction clickAction = new ClickAction();
		clickAction.m_delay = this.m_delay;
		return clickAction;
	}

	public uint GetDelay()
	{
		return this.m_delay;
	}

	/// <summary>
	/// A zero delay writes no element, and LoadElements reads an absent Delay back as 0, so the
	/// round trip keeps the value.
	/// </summary>
	public override void WriteXmlConfiguration(XmlTextWriter w)
	{
		if (this.m_delay > 0u)
		{
			w.WriteElementString("Delay", this.m_delay.ToString());
		}
	}

	public override bool LoadElements(IDictionary<string, string> elements)
	{
		return ExecuteAction.ReadNumber(elements, "Delay", 0u, out this.m_delay);
	}

	private uint m_delay;
}
