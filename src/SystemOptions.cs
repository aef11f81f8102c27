using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// The program's options and window placements, the string variables that step text can name
/// and the seen (inclusion) list. The options and the fixed strings are read back from the
/// configuration store when constructed and written to it by Save.
/// </summary>
public class SystemOptions
{
    /// <summary>
    /// How many fixed (String1..) and temporary (Temp1..) strings there are.
    /// </summary>
    private const int StringCount = 10;

    /// <summary>
    /// The clipboard's name in step text, where Copy Text puts its text when it names no target.
    /// </summary>
    public const string ClipboardVariable = "{Clipboard}";

    private RegistryConfigStore m_configStore;

    private Point m_recordedPosition;
    private bool m_quickClickMouseAdd;
    private bool m_quickSleepAdd;
    private bool m_allowEncConfigs;
    private string m_lastConfiguration;
    private uint m_buttonWidth;
    private uint m_buttonHeight;
    private bool m_interruptable;
    private uint m_progressDelay;
    private bool m_escapeKeyExits;
    private bool m_escapeKeyMinimises;
    private uint m_repeatActionCount;
    private uint m_repeatActionDelay;
    private bool m_wantStopButton;
    private bool m_systemTrayIcon;
    private bool m_displayChangeAutorun;
    private bool m_runningKeepOnTop;
    private Point m_runPosition;
    private Size m_runSize;
    private Point m_autorunPosition;
    private Size m_autorunSize;
    private Point m_editorPosition;
    private Size m_editorSize;

    private string[] m_strings;
    private string[] m_temps;
    private ArrayList m_inclusionList;
    private MatchStringVariable m_match;
    /// <summary>
    /// Every string variable, keyed by the name that stands for it in step text, e.g. "{String1}".
    /// </summary>
    private Hashtable m_variables;
    /// <summary>
    /// The same variables in the order the dialogs list them.
    /// </summary>
    private ArrayList m_variableList;

    public SystemOptions()
    {
        m_configStore = new RegistryConfigStore();

        m_strings = new string[StringCount];
        m_temps = new string[StringCount];
        m_inclusionList = new ArrayList();
        m_match = new MatchStringVariable("{Match}");
        m_variables = new Hashtable();
        m_variableList = new ArrayList();

        // The order of these calls is the order the dialogs list the variables, and it decides
        // which default PopulateVariables selects first.
        for (int i = 0; i < StringCount; i++)
        {
            AddVariable(new ArrayStringVariable("{String" + (i + 1) + "}", m_strings, i, true));
        }
        for (int i = 0; i < StringCount; i++)
        {
            AddVariable(new ArrayStringVariable("{Temp" + (i + 1) + "}", m_temps, i, false));
        }
        AddVariable(new ClipboardStringVariable(ClipboardVariable));
        AddVariable(m_match);
        // {Random} and {Next} share the same array as {String1}..{String10}, so they see whatever
        // those strings hold.
        AddVariable(new RandomStringVariable("{Random}", m_strings));
        AddVariable(new NextStringVariable("{Next}", m_strings));
        AddVariable(new DigitStringVariable("{Counter}", 3));
        AddVariable(new ActionStringVariable("{Action}", true));
        AddVariable(new ActionStringVariable("{Button}", false));
        // {Seen} holds this list itself, so the list must be cleared in place and never replaced.
        AddVariable(new SeenCountStringVariable("{Seen}", m_inclusionList));
        AddVariable(new ReplaceCharacterVariable("{Tab}", '\t'));
        AddVariable(new ReplaceCharacterVariable("{Return}", '\r'));
        AddVariable(new ReplaceCharacterVariable("{NewLine}", '\n'));
        AddVariable(new ReplaceCharacterVariable("{Space}", ' '));
        AddVariable(new ReplaceCharacterVariable("{OpenBrace}", '{'));
        AddVariable(new ReplaceCharacterVariable("{CloseBrace}", '}'));

        // Each entry falls back to the given default when the store has none. On first run, for
        // example, the button size is 75 by 23.
        RegistryConfigStore cs = m_configStore;
        m_recordedPosition = new Point(cs.ReadEntry("RecordedPositionX", 0), cs.ReadEntry("RecordedPositionY", 0));
        // Flags are kept as integers. Any nonzero value reads as true, and Save writes 1 or 0.
        m_quickClickMouseAdd = cs.ReadEntry("QuickClickMouseAdd", 0) != 0;
        m_quickSleepAdd = cs.ReadEntry("QuickSleepAdd", 0) != 0;
        m_allowEncConfigs = cs.ReadEntry("AllowEncConfigs", 0) != 0;
        m_lastConfiguration = cs.ReadEntry("LastConfiguration", string.Empty);
        m_buttonWidth = (uint)cs.ReadEntry("ButtonWidth", 75);
        m_buttonHeight = (uint)cs.ReadEntry("ButtonHeight", 23);
        m_interruptable = cs.ReadEntry("Interruptable", 1) != 0;
        m_progressDelay = (uint)cs.ReadEntry("ProgressDelay", 1000);
        m_escapeKeyExits = cs.ReadEntry("EscapeKeyExits", 0) != 0;
        m_escapeKeyMinimises = cs.ReadEntry("EscapeKeyMinimises", 0) != 0;
        m_repeatActionCount = (uint)cs.ReadEntry("RepeatActionCount", 0);
        m_repeatActionDelay = (uint)cs.ReadEntry("RepeatActionDelay", 10);
        m_wantStopButton = cs.ReadEntry("WantStopButton", 1) != 0;
        m_systemTrayIcon = cs.ReadEntry("SystemTrayIcon", 0) != 0;
        m_displayChangeAutorun = cs.ReadEntry("DisplayChangeAutorun", 1) != 0;
        m_runningKeepOnTop = cs.ReadEntry("RunningKeepOnTop", 0) != 0;
        m_runPosition = new Point(cs.ReadEntry("RunPositionX", 0), cs.ReadEntry("RunPositionY", 0));
        m_runSize = new Size(cs.ReadEntry("RunSizeWidth", 0), cs.ReadEntry("RunSizeHeight", 0));
        m_autorunPosition = new Point(cs.ReadEntry("AutorunPositionX", 0), cs.ReadEntry("AutorunPositionY", 0));
        m_autorunSize = new Size(cs.ReadEntry("AutorunSizeWidth", 0), cs.ReadEntry("AutorunSizeHeight", 0));
        m_editorPosition = new Point(cs.ReadEntry("EditorPositionX", 0), cs.ReadEntry("EditorPositionY", 0));
        m_editorSize = new Size(cs.ReadEntry("EditorSizeWidth", 0), cs.ReadEntry("EditorSizeHeight", 0));
        for (int i = 0; i < StringCount; i++)
        {
            // Only the fixed strings are kept across runs. The temporary strings always start
            // empty.
            m_strings[i] = cs.ReadEntry("String" + (i + 1), (string)null);
        }
    }

    private void AddVariable(StringVariable variable)
    {
        // Hashtable.Add throws on a name already present, so every variable name must be distinct
        // or construction fails.
        m_variables.Add(variable.GetName(), variable);
        m_variableList.Add(variable);
    }

    #region Options

    /// <summary>
    /// The cursor position the last Record Position step stored. The position dialogs offer it.
    /// </summary>
    public Point RecordedPosition
    {
        get { return m_recordedPosition; }
        set { m_recordedPosition = value; }
    }

    /// <summary>
    /// Click steps are added without asking for their delays.
    /// </summary>
    public bool QuickClickMouseAdd
    {
        get { return m_quickClickMouseAdd; }
        set { m_quickClickMouseAdd = value; }
    }

    /// <summary>
    /// Sleep steps are added without asking for their time.
    /// </summary>
    public bool QuickSleepAdd
    {
        get { return m_quickSleepAdd; }
        set { m_quickSleepAdd = value; }
    }

    /// <summary>
    /// Save As asks for a password to encrypt the configuration with.
    /// </summary>
    public bool AllowEncConfigs
    {
        get { return m_allowEncConfigs; }
        set { m_allowEncConfigs = value; }
    }

    public string LastConfiguration
    {
        get { return m_lastConfiguration; }
        set { m_lastConfiguration = value; }
    }

    public uint ButtonWidth
    {
        get { return m_buttonWidth; }
        set { m_buttonWidth = value; }
    }

    public uint ButtonHeight
    {
        get { return m_buttonHeight; }
        set { m_buttonHeight = value; }
    }

    /// <summary>
    /// Actions run on their own thread, so End, Escape and Stop can interrupt them.
    /// </summary>
    public bool Interruptable
    {
        get { return m_interruptable; }
        set { m_interruptable = value; }
    }

    /// <summary>
    /// Milliseconds an action runs before its progress is shown.
    /// </summary>
    public uint ProgressDelay
    {
        get { return m_progressDelay; }
        set { m_progressDelay = value; }
    }

    public bool EscapeKeyExits
    {
        get { return m_escapeKeyExits; }
        set { m_escapeKeyExits = value; }
    }

    public bool EscapeKeyMinimises
    {
        get { return m_escapeKeyMinimises; }
        set { m_escapeKeyMinimises = value; }
    }

    /// <summary>
    /// How many times autorun plays an action; 0 repeats until stopped.
    /// </summary>
    public uint RepeatActionCount
    {
        get { return m_repeatActionCount; }
        set { m_repeatActionCount = value; }
    }

    /// <summary>
    /// Seconds between autorun plays.
    /// </summary>
    public uint RepeatActionDelay
    {
        get { return m_repeatActionDelay; }
        set { m_repeatActionDelay = value; }
    }

    public bool WantStopButton
    {
        get { return m_wantStopButton; }
        set { m_wantStopButton = value; }
    }

    public bool SystemTrayIcon
    {
        get { return m_systemTrayIcon; }
        set { m_systemTrayIcon = value; }
    }

    /// <summary>
    /// A change of display settings stops autorun.
    /// </summary>
    public bool DisplayChangeAutorun
    {
        get { return m_displayChangeAutorun; }
        set { m_displayChangeAutorun = value; }
    }

    public bool RunningKeepOnTop
    {
        get { return m_runningKeepOnTop; }
        set { m_runningKeepOnTop = value; }
    }

    /// <summary>
    /// The run screen's placement; an empty size means none has been kept.
    /// </summary>
    public Point RunPosition
    {
        get { return m_runPosition; }
        set { m_runPosition = value; }
    }

    public Size RunSize
    {
        get { return m_runSize; }
        set { m_runSize = value; }
    }

    /// <summary>
    /// The run screen's placement while autorun is on.
    /// </summary>
    public Point AutorunPosition
    {
        get { return m_autorunPosition; }
        set { m_autorunPosition = value; }
    }

    public Size AutorunSize
    {
        get { return m_autorunSize; }
        set { m_autorunSize = value; }
    }

    /// <summary>
    /// The editor window's placement; an empty size means none has been kept.
    /// </summary>
    public Point EditorPosition
    {
        get { return m_editorPosition; }
        set { m_editorPosition = value; }
    }

    public Size EditorSize
    {
        get { return m_editorSize; }
        set { m_editorSize = value; }
    }

    /// <summary>
    /// The editor placement is left as it is. Empty sizes mark the run placements as not kept.
    /// </summary>
    public void ClearRunSizes()
    {
        m_runPosition = Point.Empty;
        m_runSize = Size.Empty;
        m_autorunPosition = Point.Empty;
        m_autorunSize = Size.Empty;
    }

    /// <summary>
    /// Writes the options, the window placements and the fixed strings to the store.
    /// </summary>
    public void Save()
    {
        RegistryConfigStore cs = m_configStore;
        cs.SaveEntry("RecordedPositionX", m_recordedPosition.X);
        cs.SaveEntry("RecordedPositionY", m_recordedPosition.Y);
        cs.SaveEntry("QuickClickMouseAdd", m_quickClickMouseAdd ? 1 : 0);
        cs.SaveEntry("QuickSleepAdd", m_quickSleepAdd ? 1 : 0);
        cs.SaveEntry("AllowEncConfigs", m_allowEncConfigs ? 1 : 0);
        cs.SaveEntry("LastConfiguration", m_lastConfiguration);
        // The int cast keeps the bits, so every uint comes back unchanged when read with the
        // matching uint cast.
        cs.SaveEntry("ButtonWidth", (int)m_buttonWidth);
        cs.SaveEntry("ButtonHeight", (int)m_buttonHeight);
        cs.SaveEntry("Interruptable", m_interruptable ? 1 : 0);
        cs.SaveEntry("ProgressDelay", (int)m_progressDelay);
        cs.SaveEntry("EscapeKeyExits", m_escapeKeyExits ? 1 : 0);
        cs.SaveEntry("EscapeKeyMinimises", m_escapeKeyMinimises ? 1 : 0);
        cs.SaveEntry("RepeatActionCount", (int)m_repeatActionCount);
        cs.SaveEntry("RepeatActionDelay", (int)m_repeatActionDelay);
        cs.SaveEntry("WantStopButton", m_wantStopButton ? 1 : 0);
        cs.SaveEntry("SystemTrayIcon", m_systemTrayIcon ? 1 : 0);
        cs.SaveEntry("DisplayChangeAutorun", m_displayChangeAutorun ? 1 : 0);
        cs.SaveEntry("RunningKeepOnTop", m_runningKeepOnTop ? 1 : 0);
        cs.SaveEntry("RunPositionX", m_runPosition.X);
        cs.SaveEntry("RunPositionY", m_runPosition.Y);
        cs.SaveEntry("RunSizeWidth", m_runSize.Width);
        cs.SaveEntry("RunSizeHeight", m_runSize.Height);
        cs.SaveEntry("AutorunPositionX", m_autorunPosition.X);
        cs.SaveEntry("AutorunPositionY", m_autorunPosition.Y);
        cs.SaveEntry("AutorunSizeWidth", m_autorunSize.Width);
        cs.SaveEntry("AutorunSizeHeight", m_autorunSize.Height);
        cs.SaveEntry("EditorPositionX", m_editorPosition.X);
        cs.SaveEntry("EditorPositionY", m_editorPosition.Y);
        cs.SaveEntry("EditorSizeWidth", m_editorSize.Width);
        cs.SaveEntry("EditorSizeHeight", m_editorSize.Height);
        for (int i = 0; i < StringCount; i++)
        {
            cs.SaveEntry("String" + (i + 1), m_strings[i]);
        }
    }

    #endregion

    #region String variables and the seen list

    /// <summary>
    /// Replaces each variable named in text, such as "{String1}" or "{Clipboard}", by its value
    /// for the action ai. Names that are not variables stay as written. Each use of a counting
    /// variable ({Next}, {Counter}) moves it on.
    /// </summary>
    public string GetTransformedText(ActionItem ai, string text)
    {
        return ReplaceVariables(text, delegate(StringVariable variable, string name)
        {
            // A variable with no value becomes nothing in the text.
            string value = variable.GetVariable(ai) ?? string.Empty;
            // The value is taken before the increment, so the first use gets the current value.
            // Two uses in one text get successive values, left to right.
            if (variable.CanIncrement())
            {
                variable.Increment();
            }
            return value;
        });
    }

    /// <summary>
    /// The text as a preview shows it: each variable that can be previewed stands as its value,
    /// the others as their names. Nothing counts on.
    /// </summary>
    public string GetPreviewText(ActionItem ai, string text)
    {
        return ReplaceVariables(text, delegate(StringVariable variable, string name)
        {
            // Increment is never called here, so previewing leaves the counting variables where
            // they were.
            return variable.CanPreview() ? variable.GetDescriptiveVariable(ai, true) : name;
        });
    }

    /// <summary>
    /// Replaces each variable named in text by what value gives for it; names that are not
    /// variables stay as written.
    /// </summary>
    private string ReplaceVariables(string text, Func<StringVariable, string, string> value)
    {
        // A null text gives null rather than an empty string.
        if (text == null)
        {
            return null;
        }
        // Names are letters, digits or underscores between braces, and lookup is case-sensitive,
        // so "{string1}" stays as written. The text is scanned once, so a value is never expanded
        // again. "{OpenBrace}String1{CloseBrace}" gives the literal "{String1}".
        return Regex.Replace(text, @"\{\w+\}", delegate(Match m)
        {
            // The Hashtable indexer gives null for a name it lacks, so unknown names pass through
            // unchanged.
            StringVariable variable = m_variables[m.Value] as StringVariable;
            return variable == null ? m.Value : value(variable, m.Value);
        });
    }

    /// <summary>
    /// Lists the variables a step can read as its input (all but the special characters) and
    /// selects the default one, the clipboard.
    /// </summary>
    public void PopulateREInputStrings(ComboBox comboBox)
    {
        // Variables that are none of fixed, temporary or special are left out.
        PopulateVariables(comboBox, delegate(StringVariable v) { return v.IsFixed() || v.IsTemporary() || v.IsSpecial(); });
    }

    /// <summary>
    /// Lists the variables Copy Text can put its text into, after an empty entry for none.
    /// </summary>
    public void PopulateTargetStrings(ComboBox comboBox)
    {
        PopulateVariables(comboBox, delegate(StringVariable v) { return v.CanSet(); });
        // The empty entry shifts the items down, so the default chosen above is replaced by
        // selecting it. An empty target sends Copy Text to the clipboard.
        comboBox.Items.Insert(0, string.Empty);
        comboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Lists every variable, to be put into a step's text.
    /// </summary>
    public void PopulateTextVariables(ComboBox comboBox)
    {
        PopulateVariables(comboBox, delegate(StringVariable v) { return true; });
    }

    /// <summary>
    /// Lists the names of the variables that pass the filter and selects the first default one.
    /// </summary>
    private void PopulateVariables(ComboBox comboBox, Predicate<StringVariable> filter)
    {
        comboBox.Items.Clear();
        int defaultIndex = -1;
        foreach (StringVariable variable in m_variableList)
        {
            if (filter(variable))
            {
                int index = comboBox.Items.Add(variable.GetName());
                if (defaultIndex < 0 && variable.IsDefault())
                {
                    defaultIndex = index;
                }
            }
        }
        // When no listed variable is a default this stays -1, and nothing is selected.
        comboBox.SelectedIndex = defaultIndex;
    }

    /// <summary>
    /// Sets the variable of that name, when it is one that can be set. Gives false otherwise.
    /// </summary>
    public bool SetStringVariable(string name, string value)
    {
        // An unknown name gives false, but a null name throws from the Hashtable indexer.
        StringVariable variable = m_variables[name] as StringVariable;
        if (variable == null || !variable.CanSet())
        {
            return false;
        }
        variable.Set(value);
        return true;
    }

    public void SetMatch(string match)
    {
        m_match.SetMatch(match);
    }

    /// <summary>
    /// Empties the fixed and temporary strings and the match, and starts the counting variables
    /// again.
    /// </summary>
    public void ResetStringVariables()
    {
        // Array.Clear empties the arrays in place, so the variables built over them still see
        // them. A new array here would cut them off.
        Array.Clear(m_strings, 0, m_strings.Length);
        Array.Clear(m_temps, 0, m_temps.Length);
        // The match is cleared here directly, as well as through the Reset loop below.
        m_match.SetMatch(null);
        foreach (StringVariable variable in m_variableList)
        {
            variable.Reset();
        }
    }

    /// <summary>
    /// Adds s to the seen list. Gives false, adding nothing, when it is there already.
    /// </summary>
    public bool AddToInclusionList(string s)
    {
        // Contains compares with Equals, which is case-sensitive for strings, so "A" and "a" count
        // as two entries.
        if (m_inclusionList.Contains(s))
        {
            return false;
        }
        m_inclusionList.Add(s);
        return true;
    }

    public void ClearInclusionList()
    {
        m_inclusionList.Clear();
    }

    public int InclusionCount
    {
        get { return m_inclusionList.Count; }
    }

    #endregion
}
