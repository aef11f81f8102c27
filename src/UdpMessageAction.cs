/*
 * Describes a UDP message to send: the text, a destination host and a port. The fields are set by
 * the constructor, UpdateAction or Copy and shown by ToString. They round-trip through the Host,
 * Port and Text XML elements, which are always written and all required on load.
 */
using System.Collections.Generic;
using System.Xml;

public class UdpMessageAction : ExecuteAction {

    private string m_text;
    private string m_host;
    private uint m_port;

    public UdpMessageAction() : base(eActionType.ACTION_UDPMESSAGE)
    {
    }

    public UdpMessageAction(string host, uint port, string text) : this()
    {
        m_host = host;
        m_port = port;
        m_text = text;
    }

    public void UpdateAction(UdpMessageAction other)
    {
        m_text = other.m_text;
        m_host = other.m_host;
        m_port = other.m_port;
    }
        
    public override string ToString ()
    {
        // For host "hostA", port 9000 and text "hi", this gives UDP Message: Send "hi" to "hostA"
        // (9000).
        return "UDP Message: Send \"" + m_text + "\" to \"" + m_host + "\" (" + m_port + ")";
    }

    public string GetText()
    {
        return m_text;
    }

    public string GetHost()
    {
        return m_host;
    }

    public uint GetPort()
    {
        return m_port;
    }

    public override ExecuteAction Copy()
    {
        UdpMessageAction action = new UdpMessageAction();
        action.m_text = m_text;
        action.m_host = m_host;
        action.m_port = m_port;

        return action;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("Host", m_host);
        w.WriteElementString("Port", m_port.ToString());
        w.WriteElementString("Text", m_text);
    }

    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // Checking ContainsKey first makes a missing Port fail the load before ReadNumber is
        // called, and a missing Host stops the chain before either.
        return elements.TryGetValue("Host", out m_host)
            && elements.ContainsKey("Port")
            && ReadNumber(elements, "Port", 0, out m_port)
            && elements.TryGetValue("Text", out m_text);
    }
}
