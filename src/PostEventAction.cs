/*
 * Base for actions that end with a follow-up step: do nothing, stop processing, skip forward a
 * number of actions, or call a named action. Subclasses pass their action type to the protected
 * constructor and set the three protected fields. They call base.WriteXmlConfiguration and
 * base.LoadElements after handling their own elements, so the follow-up is saved and restored with
 * them. The PostAction element holds the step as a word, and SkipCount or CallAction follow only
 * when that step uses them.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class PostEventAction : ExecuteAction
{
    public enum ePostAction
    {
        PA_DO_NOTHING = 0,
        PA_STOP_PROCESSING = 1,
        PA_SKIP_FORWARD = 2,
        PA_CALL_ACTION = 3,
    }

    /// <summary>
    /// Defaults to PA_DO_NOTHING (0) until it is set by a subclass, UpdateAction or LoadElements.
    /// </summary>
    protected ePostAction m_postAction;
    protected uint m_skipCount;
    protected string m_callAction;

    protected PostEventAction(eActionType action) : base(action)
    {
    }

    /// <summary>
    /// Gives the same word that WriteXmlConfiguration writes for the PostAction element; any value
    /// outside the enum's named cases falls to "DoNothing".
    /// </summary>
    protected string PostActionToString()
    {
        string postAction;

        switch (m_postAction)
        {
            case ePostAction.PA_STOP_PROCESSING:
                postAction = "Stop";
                break;
            case ePostAction.PA_SKIP_FORWARD:
                postAction = "Skip";
                break;
            case ePostAction.PA_CALL_ACTION:
                postAction = "CallAction";
                break;
            default:
                postAction = "DoNothing";
                break;
        }
        return postAction;
    }

    /// <summary>
    /// Copies only the three follow-up fields; subclasses such as SeenStringAction declare their
    /// own UpdateAction overload to copy the rest.
    /// </summary>
    public void UpdateAction(PostEventAction other)
    {
        m_postAction = other.m_postAction;
        m_skipCount = other.m_skipCount;
        m_callAction = other.m_callAction;
    }

    public ePostAction GetPostAction()
    {
        return m_postAction;
    }

    public uint GetSkipCount()
    {
        return m_skipCount;
    }

    public string GetCallAction()
    {
        return m_callAction;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        String postAction;

        switch (m_postAction)
        {
            case ePostAction.PA_STOP_PROCESSING:
                postAction = "Stop";
                break;
            case ePostAction.PA_SKIP_FORWARD:
                postAction = "Skip";
                break;
            case ePostAction.PA_CALL_ACTION:
                postAction = "CallAction";
                break;
            default:
                postAction = "DoNothing";
                break;
        }

        w.WriteElementString("PostAction", postAction);
        // Only the field the chosen step uses is written, so a stale skip count or call name left
        // in the object is not saved.
        switch (m_postAction)
        {
            case ePostAction.PA_SKIP_FORWARD:
                w.WriteElementString("SkipCount", m_skipCount.ToString());
                break;
            case ePostAction.PA_CALL_ACTION:
                w.WriteElementString("CallAction", m_callAction);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads the names WriteXmlConfiguration writes. A Skip needs its SkipCount and a CallAction
    /// its CallAction element; an unknown post action gives false.
    /// </summary>
    public override bool LoadElements(IDictionary<string, string> elements)
    {
        string postAction;

        if (!elements.TryGetValue("PostAction", out postAction))
            return false;
        // For DoNothing and Stop, the skip count and call name are left as they were.
        switch (postAction)
        {
            case "DoNothing":
                m_postAction = ePostAction.PA_DO_NOTHING;
                return true;
            case "Stop":
                m_postAction = ePostAction.PA_STOP_PROCESSING;
                return true;
            case "Skip":
                m_postAction = ePostAction.PA_SKIP_FORWARD;
                return elements.ContainsKey("SkipCount") && ReadNumber(elements, "SkipCount", 0, out m_skipCount);
            case "CallAction":
                m_postAction = ePostAction.PA_CALL_ACTION;
                return elements.TryGetValue("CallAction", out m_callAction);
            default:
                return false;
        }
    }
}
