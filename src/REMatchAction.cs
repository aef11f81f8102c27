using System;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// Regex match check whose outcome drives the inherited post action.
/// </summary>
public class REMatchAction : PostEventAction
{
    private string m_inputString;
    private string m_regularExpression;
    private string m_matchGroups;
    private bool m_ignoreCase;
    private bool m_multiLine;
    private bool m_singleLine;
    private bool m_noInputNoMatch;

    /// <summary>
    /// Cached regex state is never copied by UpdateAction or Copy, so a copy starts without it.
    /// </summary>
    private Regex m_regex;
    private RegexOptions m_regexOpts;
    private int m_regexHash;

    /// <summary>
    /// Sets the inherited post-action fields directly instead of calling the base UpdateAction.
    /// </summary>
    public void UpdateAction(REMatchAction other)
    {
        m_inputString = other.m_inputString;
        m_regularExpression = other.m_regularExpression;
        m_matchGroups = other.m_matchGroups;
        m_ignoreCase = other.m_ignoreCase;
        m_multiLine = other.m_multiLine;
        m_singleLine = other.m_singleLine;
        m_noInputNoMatch = other.m_noInputNoMatch;
        m_postAction = other.m_postAction;
        m_skipCount = other.m_skipCount;
        m_callAction = other.m_callAction;
    }

    public override string ToString ()
    {
        return "RE Match: \"" + m_regularExpression + "\"";
    }

    public override ExecuteAction Copy()
    {
        REMatchAction action = new REMatchAction();
        action.UpdateAction(this);

        return action;
    }

    public string InputString
    {
        get { return this.m_inputString; }
        set { this.m_inputString = value; }
    }

    public string RegularExpression
    {
        get { return this.m_regularExpression; }
        set { this.m_regularExpression = value; }
    }

    public string MatchGroups
    {
        get { return this.m_matchGroups; }
        set { this.m_matchGroups = value; }
    }

    public bool IgnoreCase
    {
        get { return this.m_ignoreCase; }
        set { this.m_ignoreCase = value; }
    }

    public bool MultiLine
    {
        get { return this.m_multiLine; }
        set { this.m_multiLine = value; }
    }
    public bool SingleLine
    {
        get { return this.m_singleLine; }
        set { this.m_singleLine = value; }
    }
    public bool NoInputNoMatch
    {
        get { return this.m_noInputNoMatch; }
        set { this.m_noInputNoMatch = value; }
    }

    public override void WriteXmlConfiguration(XmlTextWriter w)
    {
        w.WriteElementString("InputString", this.m_inputString);
        w.WriteElementString("RegularExpression", this.m_regularExpression);
        // Options are written only when true, so a missing element means false.
        if (this.m_ignoreCase)
            w.WriteElementString("IgnoreCase", "True");
        if (this.m_multiLine)
            w.WriteElementString("MultiLine", "True");
        if (this.m_singleLine)
            w.WriteElementString("SingleLine", "True");
        // Inverse of the other flags: only a false value is written, so a missing element means
        // true.
        if (!this.m_noInputNoMatch)
            w.WriteElementString("NoInputNoMatch", "False");
        // Group list is left out when null, empty or only whitespace.
        if (!String.IsNullOrWhiteSpace(this.m_matchGroups))
            w.WriteElementString("MatchGroups", this.m_matchGroups);
        // Base fields are written after the regex settings, so they come last in the element.
        base.WriteXmlConfiguration(w);
    }
}
