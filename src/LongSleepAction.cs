/*
 * Holds a sleep length in whole seconds. The constructors, UpdateAction and Copy copy it, ToString
 * shows it, and it is stored in a single Seconds element.
 */
using System;
using System.Collections.Generic;

public class LongSleepAction : ExecuteAction
{
    uint m_seconds;

    public LongSleepAction() : base(eActionType.ACTION_LONGSLEEP)
    {
    }

    public LongSleepAction( uint seconds ) : this()
    {
        m_seconds = seconds;
    }

    public void UpdateAction( LongSleepAction other )
    {
        m_seconds = other.m_seconds;
    }

    override public string ToString()
    {
        return "Sleep for " + m_seconds + " seconds";
    }

    override public ExecuteAction Copy()
    {
        LongSleepAction action = new LongSleepAction();

        action.m_seconds = m_seconds;

        return action;
    }

    /// <summary>
    /// Widens the stored uint to UInt64, so every value fits without change.
    /// </summary>
    public UInt64 GetTimeout() { return m_seconds; }

    override public void WriteXmlConfiguration(System.Xml.XmlTextWriter w)
    {
        w.WriteElementString("Seconds", m_seconds.ToString());
    }

    override public bool LoadElements(IDictionary<string, string> elements)
    {
        // The ContainsKey test makes a missing Seconds element fail the load, whatever ReadNumber
        // does with absent keys.
        return elements.ContainsKey("Seconds") && ReadNumber(elements, "Seconds", 0, out m_seconds);
    }
}
