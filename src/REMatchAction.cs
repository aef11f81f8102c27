/*
 * Matches a regular expression against an input string and turns a successful match into a result
 * string, with the follow-up step inherited from PostEventAction. Settings are held in plain
 * fields exposed through properties and copied together by UpdateAction, which Copy reuses. They
 * are saved and loaded through XML elements, and each flag is written only when it differs from
 * its default. GetMatch builds RegexOptions from the three flags and keeps the last compiled Regex
 * together with the options and expression hash it was built for.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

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
    /// These three fields form a cache used only by GetMatch; UpdateAction does not carry them, so
    /// a copy compiles its own regex on first use.
    /// </summary>
    private Regex m_regex;
    private RegexOptions m_regexOpts;
    private int m_regexHash;

    public REMatchAction() : base(eActionType.ACTION_REMATCH)
    {
        // NoInputNoMatch defaults to true, matching the true default in LoadElements and the
        // writer, which stores the flag only when it is false.
        m_noInputNoMatch = true;
    }

    public REMatchAction(string inputString, string regularExpression, string matchGroups, bool ignoreCase, bool multiLine,
        bool singleLine, bool noInputNoMatch, ePostAction postAction, uint skipCount, string callAction) : this()
    {
        m_inputString = inputString;
        m_regularExpression = regularExpression;
        m_matchGroups = matchGroups;
        m_ignoreCase = ignoreCase;
        m_multiLine = multiLine;
        m_singleLine = singleLine;
        m_noInputNoMatch = noInputNoMatch;
        m_postAction = postAction;
        m_skipCount = skipCount;
        m_callAction = callAction;
    }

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
        // UpdateAction copies every setting, including the inherited follow-up fields, so Copy
        // needs no field list of its own.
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
        if (this.m_ignoreCase)
            w.WriteElementString("IgnoreCase", "True");
        if (this.m_multiLine)
            w.WriteElementString("MultiLine", "True");
        if (this.m_singleLine)
            w.WriteElementString("SingleLine", "True");
        if (!this.m_noInputNoMatch)
            w.WriteElementString("NoInputNoMatch", "False");
        // A blank or whitespace MatchGroups is not saved, since GetMatch treats it as no groups
        // and returns the whole match.
        if (!String.IsNullOrWhiteSpace(this.m_matchGroups))
            w.WriteElementString("MatchGroups", this.m_matchGroups);
        base.WriteXmlConfiguration(w);
    }

    public override bool LoadElements(IDictionary<string, string> elements)
    {
        // MatchGroups is optional: it is read outside the && chain, so a missing element leaves
        // m_matchGroups null instead of failing the load.
        elements.TryGetValue("MatchGroups", out m_matchGroups);
        return elements.TryGetValue("InputString", out m_inputString)
            && elements.TryGetValue("RegularExpression", out m_regularExpression)
            && ReadFlag(elements, "IgnoreCase", false, out m_ignoreCase)
            && ReadFlag(elements, "MultiLine", false, out m_multiLine)
            && ReadFlag(elements, "SingleLine", false, out m_singleLine)
            && ReadFlag(elements, "NoInputNoMatch", true, out m_noInputNoMatch)
            && base.LoadElements(elements);
    }

    /// <summary>
    /// Matches input against the expression with the flag options. The compiled regex is kept
    /// until the expression or the options change. Gives the whole match, or the groups named in
    /// MatchGroups (numbers or names, comma separated) joined in that order, and "" for no match,
    /// no input or an expression that does not parse, such as one still being typed.
    /// </summary>
    public string GetMatch(string input)
    {
        RegexOptions opts = RegexOptions.None;
        if (m_ignoreCase)
            opts |= RegexOptions.IgnoreCase;
        if (m_multiLine)
            opts |= RegexOptions.Multiline;
        if (m_singleLine)
            opts |= RegexOptions.Singleline;
        string expression = m_regularExpression ?? String.Empty;
        // The cache is refreshed before the null-input check, so even a call with null input
        // compiles the expression.
        if (m_regex == null || m_regexOpts != opts || m_regexHash != expression.GetHashCode())
        {
            try
            {
                m_regex = new Regex(expression, opts);
            }
            catch (ArgumentException)
            {
                // Clearing the cached regex makes the next call compile again rather than reuse
                // one built for an earlier expression.
                m_regex = null;
                return String.Empty;
            }
            m_regexOpts = opts;
            m_regexHash = expression.GetHashCode();
        }
        if (input == null)
            return String.Empty;
        Match match = m_regex.Match(input);
        if (!match.Success)
            return String.Empty;
        if (String.IsNullOrWhiteSpace(m_matchGroups))
            return match.Value;
        string result = String.Empty;
        // Each comma-separated part is trimmed and looked up by name, and number strings select
        // numbered groups; a group that does not exist or did not take part in the match adds "".
        // For example, expression (\d+)-(\d+) with input 10-20 and MatchGroups "2, 1" gives 2010.
        foreach (string group in m_matchGroups.Split(','))
            result += match.Groups[group.Trim()].Value;
        return result;
    }
}
