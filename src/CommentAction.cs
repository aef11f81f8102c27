/*
 * Holds a free-text comment with no effect of its own. It is written to and read from a single
 * Comment element and shown in quotes by ToString.
 */
using System.Collections.Generic;
using System.Xml;

public class CommentAction : ExecuteAction {

    private string m_comment;

    public CommentAction() : base(eActionType.ACTION_COMMENT)
    {
    }

    public CommentAction(string comment) : this()
    {
        m_comment = comment;
    }

    public void UpdateAction(CommentAction other)
    {
        m_comment = other.m_comment;
    }

    public override string ToString ()
    {
        return "Comment: \"" + m_comment + "\"";
    }

    public override ExecuteAction Copy()
    {
        CommentAction action = new CommentAction();
        action.m_comment = m_comment;
        
        return action;
    }

    public string GetComment()
    {
        return m_comment;
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("Comment", m_comment);
    }

    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // A missing Comment element makes this return false and, through TryGetValue, leaves
        // m_comment null.
        return elements.TryGetValue("Comment", out m_comment);
    }
}
