/*
 * Describes an action that names another action to call, either every time or, under CC_EVERY,
 * with an automated repeat count. The three fields are set by the constructor, UpdateAction or
 * Copy, and LoadElements fills them from parsed XML elements. WriteXmlConfiguration writes back
 * only what LoadElements needs to rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class CallEventsAction : ExecuteAction {

    /// <summary>
    /// CC_ALWAYS is 0, so an action made with the parameterless constructor starts as CC_ALWAYS
    /// until a condition is set or loaded.
    /// </summary>
    public enum eCallCondition {
        CC_ALWAYS = 0,
        CC_EVERY = 1,
    }

    private string m_actionName;
    private eCallCondition m_callCondition;
    private uint m_automatedCount;

    public CallEventsAction() : base(eActionType.ACTION_CALLEVENTS)
    {
    }

    public CallEventsAction(string actionName, eCallCondition callCondition, uint automatedCount) : this()
    {
        m_actionName = actionName;
        m_callCondition = callCondition;
        m_automatedCount = automatedCount;
    }

    public void UpdateAction(CallEventsAction other)
    {
        m_actionName = other.m_actionName;
        m_callCondition = other.m_callCondition;
        m_automatedCount = other.m_automatedCount;
    }

    public override string ToString ()
    {
        // The count is shown only for CC_EVERY; for example name "Init" with CC_EVERY and count 3
        // gives Call Action: "Init" (automated x3).
        if (m_callCondition == eCallCondition.CC_EVERY)
        {
            return "Call Action: \"" + m_actionName + "\" (automated x" + m_automatedCount + ")";
        }
        else
        {
            return "Call Action: \"" + m_actionName + "\"";
        }
    }

    public override ExecuteAction Copy()
    {
        CallEventsAction action = new CallEventsAction();
        action.m_actionName = m_actionName;
        action.m_callCondition = m_callCondition;
        action.m_automatedCount = m_automatedCount;
        return action;
    }

    public string GetActionName()
    {
        return m_actionName;
    }

    public eCallCondition GetCallCondition()
    {
        return m_callCondition;
    }

    public uint GetAutomatedCount()
    {
        return m_automatedCount;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("ActionName", m_actionName);
        // AutoCount is written only for CC_EVERY, and LoadElements infers the condition from
        // whether that element is present, so the two must stay in step.
        if (m_callCondition == eCallCondition.CC_EVERY)
            w.WriteElementString("AutoCount", m_automatedCount.ToString());
    }

    /// <summary>
    /// An AutoCount element means CC_EVERY with that count; without one the call is CC_ALWAYS.
    /// </summary>
    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // The condition is set before the && chain, so it changes even when ActionName is missing
        // and the method returns false.
        m_callCondition = elements.ContainsKey("AutoCount") ? eCallCondition.CC_EVERY : eCallCondition.CC_ALWAYS;
        return elements.TryGetValue("ActionName", out m_actionName)
            && ReadNumber(elements, "AutoCount", 0, out m_automatedCount);
    }
}
