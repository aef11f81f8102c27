/*
 * Holds a send-text action: text and transform from TextSubstituter, plus a delay, a send-Return
 * flag, and Shift and Ctrl flags. Copy goes through UpdateAction, which moves all six fields. The
 * writer emits Text, an optional Transform, Delay and only the flags that are true. The loader
 * reads its own elements first and then calls TextSubstituter's loader.
 */
using System.Collections.Generic;

public class SendTextAction : TextSubstituter
{
    uint m_delay;
    bool m_sendReturn;
    bool m_holdShift;
    bool m_holdControl;

    public SendTextAction() : base( eActionType.ACTION_SENDTEXT )
    {
    }

    public SendTextAction( string text, TransformString.eTransformType transform, uint delay, bool sendReturn, bool holdShift, bool holdControl ) : this()
    {
        m_text = text;
        m_transform = transform;
        m_delay = delay;
        m_sendReturn = sendReturn;
        m_holdShift = holdShift;
        m_holdControl = holdControl;
    }

    public void UpdateAction( SendTextAction other )
    {
        m_text = other.m_text;
        m_transform = other.m_transform;
        m_delay = other.m_delay;
        m_sendReturn = other.m_sendReturn;
        m_holdShift = other.m_holdShift;
        m_holdControl = other.m_holdControl;
    }

    override public string ToString()
    {
        string holdControl = m_holdControl ? "Ctrl+" : "";
        string holdShift = m_holdShift ? "Shift+" : "";
        // Uses the same Shift-before-Ctrl order as SendKeyAction, and m_sendReturn does not
        // appear. Example: text "hi", delay 10 and Shift only give "Send Text: Shift+"hi" (10)".
        return "Send Text: " + holdShift + holdControl + "\"" + m_text + "\" (" + m_delay + ")";
    }

    /// <summary>
    /// Goes through UpdateAction, so a field added there is copied here too.
    /// </summary>
    override public ExecuteAction Copy()
    {
        SendTextAction action = new SendTextAction();

        action.UpdateAction( this );

        return action;
    }

    public uint GetDelay() { return m_delay; }
    public bool         GetSendReturn() { return m_sendReturn; }
    public bool         GetHoldShift() { return m_holdShift; }
    public bool         GetHoldControl() { return m_holdControl; }

    override public void WriteXmlConfiguration( System.Xml.XmlTextWriter w )
    {
        w.WriteElementString("Text", m_text);

        TransformString.eTransformType eTransform = GetTransformType();

        // The Transform element is left out when the type is TRANSFORM_NONE, so a reader must treat a
        // missing Transform as that default.
        if(eTransform != TransformString.eTransformType.TRANSFORM_NONE)
        {
            w.WriteElementString("Transform", TransformString.ToConfigurationString(eTransform));
        }
        w.WriteElementString("Delay", m_delay.ToString());

        // Flags are written only when true, always with the literal "True".
        if(m_sendReturn)
        {
            w.WriteElementString("SendReturn", "True");
        }
        if (m_holdShift)
        {
            w.WriteElementString("HoldShift", "True");
        }
        if (m_holdControl)
        {
            w.WriteElementString("HoldControl", "True");
        }
    }

    override public bool LoadElements( IDictionary<string, string> elements )
    {
        // This action's own elements are read first. The && chain stops at the first failed read,
        // so base.LoadElements runs only when the delay and all three flags read successfully.
        return ReadNumber( elements, "Delay", 0, out m_delay )
            && ReadFlag( elements, "SendReturn", false, out m_sendReturn )
            && ReadFlag( elements, "HoldShift", false, out m_holdShift )
            && ReadFlag( elements, "HoldControl", false, out m_holdControl )
            && base.LoadElements( elements );
    }
}
