/*
 * Stores settings for a repeated mouse click: a click count plus two delays. The values are copied
 * by UpdateAction and Copy, shown by ToString, and saved and restored through the Count, Delay and
 * ClickDelay XML elements.
 */
using System.Collections.Generic;
using System.Xml;

public class MegaClickAction : ExecuteAction {

    private uint m_count;
    private uint m_delay;
    private uint m_clickDelay;

    public MegaClickAction() : base(eActionType.ACTION_MEGACLICK)
    {
    }

    public MegaClickAction(uint count, uint delay, uint clickDelay) : this()
    {
        m_count = count;
        m_delay = delay;
        m_clickDelay = clickDelay;
    }

    public void UpdateAction(MegaClickAction other)
    {
        m_count = other.m_count;
        m_delay = other.m_delay;
        m_clickDelay = other.m_clickDelay;
    }

    public override string ToString ()
    {
        // Delays appear only if at least one is nonzero: count 5 with delays 0 and 10 gives Mega
        // Click Mouse x5 (0,10), while zero delays give just Mega Click Mouse x5.
        if (m_delay > 0 || m_clickDelay > 0) 
        {
            return "Mega Click Mouse x" + m_count + " (" + m_delay + "," + m_clickDelay + ")";
        }
        else
        {
            return "Mega Click Mouse x" + m_count;
        }
    }   

    public override ExecuteAction Copy()
    {
        MegaClickAction action = new MegaClickAction();
        action.m_count = m_count;
        action.m_delay = m_delay;
        action.m_clickDelay = m_clickDelay;

        return action;
    }

    public uint GetCount()
    {
        return m_count;
    }

    public uint GetDelay()
    {
        return m_delay;
    }

    public uint GetClickDelay()
    {
        return m_clickDelay;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("Count", m_count.ToString());

        // Zero delays are left out, and LoadElements reads each delay with a default of 0, so a
        // saved 0 comes back as 0.
        if (m_delay > 0)
        {
            w.WriteElementString("Delay", m_delay.ToString());
        }

        if (m_clickDelay > 0)
        {
            w.WriteElementString("ClickDelay", m_clickDelay.ToString());
        }
    }

    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // The ContainsKey test makes Count required, while Delay and ClickDelay depend on
        // ReadNumber alone.
        return elements.ContainsKey("Count")
            && ReadNumber(elements, "Count", 0, out m_count)
            && ReadNumber(elements, "Delay", 0, out m_delay)
            && ReadNumber(elements, "ClickDelay", 0, out m_clickDelay);
    }
}
