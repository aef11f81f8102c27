/*
 * Holds text to show in a popup, kept in the m_text field inherited from TextSubstituter. The text
 * is copied by UpdateAction and Copy and written as one Text element.
 */
using System.Xml;

public class PopupTextAction : TextSubstituter {

    public PopupTextAction() : base(eActionType.ACTION_POPUPTEXT)
    {
    }

    public PopupTextAction(string text) : this()
    {
        m_text = text;
    }

    public void UpdateAction(PopupTextAction other)
    {
        m_text = other.m_text;
    }

    public override string ToString ()
    {
        return "Popup Text: \"" + m_text + "\"";
    }   

    public override ExecuteAction Copy()
    {
        PopupTextAction action = new PopupTextAction();
        action.m_text = m_text;

        return action;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("Text", m_text);
    }
}
