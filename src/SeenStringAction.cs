/*
 * Names a string variable to check for and carries a follow-up step from PostEventAction.
 * UpdateAction copies the variable and the three inherited follow-up fields, and Copy reuses it.
 * The XML form is a Variable element followed by the inherited PostAction elements.
 */
using System.Collections.Generic;
using System.Xml;

public class SeenStringAction : PostEventAction {

    private string m_variable;

    public SeenStringAction() : base(eActionType.ACTION_SEENSTRING)
    {
    }

    public SeenStringAction(string variable, ePostAction postAction, uint skipCount, string callAction) : this()
    {
        m_variable = variable;
        m_postAction = postAction;
        m_skipCount = skipCount;
        m_callAction = callAction;
    }

    public void UpdateAction(SeenStringAction other)
    {
        m_variable = other.m_variable;
        m_postAction = other.m_postAction;
        m_skipCount = other.m_skipCount;
        m_callAction = other.m_callAction;
    }

    public override string ToString ()
    {
        return "Seen String: \"" + m_variable + "\"";
    }

    public override ExecuteAction Copy()
    {
        SeenStringAction action = new SeenStringAction();
        action.UpdateAction(this);

        return action;
    }

    public string GetStringVariable()
    {
        return m_variable;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("Variable", m_variable);
        base.WriteXmlConfiguration(w);
    }

    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // Variable is required, and base.LoadElements runs only when it is present, so a missing
        // variable leaves the follow-up fields unchanged.
        return elements.TryGetValue("Variable", out m_variable) && base.LoadElements(elements);
    }
}
