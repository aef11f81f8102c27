/*
 * Holds a sleep length in milliseconds. The constructors, UpdateAction and Copy copy it, ToString
 * shows it, and it is stored in a single MilliSeconds element.
 */
using System.Collections.Generic;

public class SleepAction : ExecuteAction
{
    /// <summary>
    /// Counted in milliseconds, unlike the whole seconds of LongSleepAction. A uint holds up to
    /// 4294967295 ms, about 49.7 days.
    /// </summary>
    uint m_milliSeconds;

    public SleepAction() : base(eActionType.ACTION_SLEEP)
    {
    }

    public SleepAction( uint milliSeconds ) : this()
    {
        m_milliSeconds = milliSeconds;
    }

    public void UpdateAction( SleepAction other )
    {
        m_milliSeconds = other.m_milliSeconds;
    }

    override public string ToString()
    {
        return "Sleep for " + m_milliSeconds + " milliseconds";
    }

    override public ExecuteAction Copy()
    {
        SleepAction action = new SleepAction();

        action.m_milliSeconds = m_milliSeconds;

        return action;
    }

    public uint GetTimeout() { return m_milliSeconds; }

    override public void WriteXmlConfiguration( System.Xml.XmlTextWriter w )
    {
        w.WriteElementString( "MilliSeconds", m_milliSeconds.ToString() );
    }

    override public bool LoadElements( IDictionary<string, string> elements )
    {
        // ContainsKey makes the element required: without it the load fails before ReadNumber is
        // called.
        return elements.ContainsKey( "MilliSeconds" ) && ReadNumber( elements, "MilliSeconds", 0, out m_milliSeconds );
    }
}
