/*
 * Keeps an ordered set of steps for each named action in the actions list box. The list box holds
 * the rows and their order, including break and spacer rows. A hashtable keyed by action name
 * holds each action's collection of ExecuteAction steps, and callers keep the two in step as rows
 * are added, copied, renamed or removed. RunOrResetSetup and CheckSetup walk the enabled rows
 * before a run. Save and Load move rows and steps to and from an XML file, which Module1 streams
 * can encrypt with a password. Defining DEBUG here keeps the Debug.Assert in Duplicate compiled
 * in.
 */
#define DEBUG

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AutoClick;

public class SystemSetup
{
    private SystemOptions m_systemOptions;
    /// <summary>
    /// Source of row order and of which actions exist: GetActionEnumerator, RunOrResetSetup,
    /// CheckSetup and Save all walk its Items, so a step collection whose name has no row is never
    /// run, checked or saved.
    /// </summary>
    private ListBox m_actionsListBox;
    /// <summary>
    /// Keys are action names and values are Collection&lt;ExecuteAction&gt;; Load adds no entry for
    /// break or spacer rows.
    /// </summary>
    private Hashtable m_actionTable;
    /// <summary>
    /// Set to null at the start of every Load and filled only when the password dialog is accepted,
    /// so it stays null after loading a plain file.
    /// </summary>
    private String m_loadPassword;

    #region Public Methods
    public SystemSetup(SystemOptions systemOptions, ListBox actionsListBox)
    {
        m_systemOptions = systemOptions;
        m_actionsListBox = actionsListBox;
        m_actionTable = new Hashtable();
    }

    /// <summary>
    /// The new collection holds the same step objects the enumerator yields, not copies, and drops
    /// any item that is not an ExecuteAction. An empty enumerator still stores an empty collection,
    /// replacing any earlier steps under that name.
    /// </summary>
    public void AddOrUpdate(String actionName, IEnumerator itemEnum)
    {
        ExecuteAction execAction;
        Collection<ExecuteAction> eventCollection = new Collection<ExecuteAction>();

        if (itemEnum.MoveNext())
        {
            do
            {
                execAction = itemEnum.Current as ExecuteAction;
                if (execAction != null)
                    eventCollection.Add(execAction);
            } while (itemEnum.MoveNext());
        }
        if (m_actionTable.ContainsKey(actionName))
            m_actionTable[actionName] = eventCollection;
        else
            m_actionTable.Add(actionName, eventCollection);
    }

    /// <summary>
    /// Unlike AddOrUpdate, it stores the result of each step's Copy(), so the new action does not
    /// share step objects with the source.
    /// </summary>
    public void Duplicate(String actionName, IEnumerator itemEnum)
    {
        ExecuteAction execAction;
        Collection<ExecuteAction> eventCollection = new Collection<ExecuteAction>();

        if (itemEnum.MoveNext())
        {
            do
            {
                execAction = itemEnum.Current as ExecuteAction;
                if (execAction != null)
                    eventCollection.Add(execAction.Copy());
            } while (itemEnum.MoveNext());
        }
        // The name must be new: a debug build reports a clash here, and Hashtable.Add then throws
        // ArgumentException for the duplicate key.
        Debug.Assert(!m_actionTable.ContainsKey(actionName));
        m_actionTable.Add(actionName, eventCollection);
    }

    public void Remove(String actionName)
    {
        if (m_actionTable.ContainsKey(actionName))
            m_actionTable.Remove(actionName);
    }

    /// <summary>
    /// Moves the same collection object to the new key. When oldName is absent nothing happens;
    /// when newName already exists its steps are replaced.
    /// </summary>
    public void MoveEvents(String oldName, String newName)
    {
        Collection<ExecuteAction> eventCollection;

        if (m_actionTable.ContainsKey(oldName))
        {
            eventCollection = m_actionTable[oldName] as Collection<ExecuteAction>;
            // Removing before assigning keeps the entry when oldName equals newName; in the other
            // order the assignment would be undone by the Remove.
            m_actionTable.Remove(oldName);
            m_actionTable[newName] = eventCollection;
        }
    }

    /// <summary>
    /// Selects steps by their OffsetAction type, whereas RunOrResetSetup selects by action kind; an
    /// unknown name is ignored.
    /// </summary>
    public void ResetOffsets(String actionName)
    {
        if (m_actionTable.ContainsKey(actionName))
        {
            IEnumerator eventEnum = (m_actionTable[actionName] as Collection<ExecuteAction>).GetEnumerator();
            if (eventEnum.MoveNext())
            {
                do
                {
                    OffsetAction offAction = eventEnum.Current as OffsetAction;
                    if (offAction != null)
                        offAction.ResetSetup();
                } while (eventEnum.MoveNext());
            }
        }
    }

    /// <summary>
    /// Empties only the step table; the list box rows are left as they are.
    /// </summary>
    public void Clear()
    {
        m_actionTable.Clear();
    }

    public Boolean Contains(String actionName)
    {
        return m_actionTable.ContainsKey(actionName);
    }

    /// <summary>
    /// Yields the list box rows, special rows included, rather than the table's keys.
    /// </summary>
    public IEnumerator GetActionEnumerator()
    {
        return m_actionsListBox.Items.GetEnumerator();
    }

    /// <summary>
    /// The name must be in the table: otherwise the cast gives null and the next use of
    /// eventCollection throws NullReferenceException. Pass a null count to skip reporting the
    /// number of steps.
    /// </summary>
    public unsafe IEnumerator GetEventEnumerator(String actionName, uint* count)
    {
        Collection<ExecuteAction> eventCollection = m_actionTable[actionName] as Collection<ExecuteAction>;
        if (count != null)
            *count = (uint)eventCollection.Count;
        return eventCollection.GetEnumerator();
    }

    public void PopulateEventsList(ListBox eventsList)
    {
        IEnumerator eventsEnum;
        ActionItem action;

        // BeginUpdate and EndUpdate hold off redrawing while the list is cleared and refilled.
        eventsList.BeginUpdate();
        eventsList.Items.Clear();
        // The list is left empty unless exactly one row is selected, so a multiple selection shows
        // no steps.
        if ((m_actionsListBox.SelectedIndex >= 0) && (m_actionsListBox.SelectedIndices.Count == 1))
        {
            action = m_actionsListBox.Items[m_actionsListBox.SelectedIndex] as ActionItem;
            if (!action.IsSpecial() && m_actionTable.ContainsKey(action.Name))
            {
                eventsEnum = (m_actionTable[action.Name] as Collection<ExecuteAction>).GetEnumerator();
                if (eventsEnum.MoveNext())
                {
                    do
                    {
                        ExecuteAction execAction = eventsEnum.Current as ExecuteAction;
                        if (execAction != null)
                            eventsList.Items.Add(execAction);
                    } while (eventsEnum.MoveNext());
                }
            }
        }
        eventsList.EndUpdate();
    }

    /// <summary>
    /// Walks enabled rows in list order and looks at each step of the four positional kinds. With
    /// resetSetup, each such step is reset unless reportOnly is set. Otherwise the first step not
    /// yet set up stops the walk and gives -1, after being handed to asc unless reportOnly is set.
    /// The result is 1 when positional steps were seen and none stopped the walk, and 0 when there
    /// were none. Example: a disabled row with an unset position step and an enabled row with a
    /// set-up click-position step give 1.
    /// </summary>
    public int RunOrResetSetup(ActionSetupCallback asc, Boolean reportOnly, Boolean resetSetup)
    {
        OffsetAction offAction = null;
        ExecuteAction.eActionType currentActionType;
        Boolean hasOffsetActions = false;
        IEnumerator eventsEnum;
        ExecuteAction execAction;

        IEnumerator actionEnum = m_actionsListBox.Items.GetEnumerator();
        if (actionEnum.MoveNext())
        {
            do
            {
                ActionItem action = actionEnum.Current as ActionItem;
                if (action.Enabled)
                {
                    if (m_actionTable.ContainsKey(action.Name))
                    {
                        eventsEnum = (m_actionTable[action.Name] as Collection<ExecuteAction>).GetEnumerator();
                        if (eventsEnum.MoveNext())
                        {
                            do
                            {
                                execAction = eventsEnum.Current as ExecuteAction;
                                if (execAction != null)
                                {
                                    currentActionType = execAction.GetActionType();
                                    if (currentActionType == ExecuteAction.eActionType.ACTION_POSITIONMOUSE
                                        || currentActionType == ExecuteAction.eActionType.ACTION_MOVEMOUSE
                                        || currentActionType == ExecuteAction.eActionType.ACTION_OFFSETMOUSE
                                        || currentActionType == ExecuteAction.eActionType.ACTION_CLICKPOSITION)
                                    {
                                        // The four kinds must all be OffsetAction types; another
                                        // type would leave offAction null here.
                                        offAction = execAction as OffsetAction;
                                        hasOffsetActions = true;
                                        if (resetSetup)
                                        {
                                            if(!reportOnly)
                                                offAction.ResetSetup();
                                        }
                                        else if (!offAction.IsSetup())
                                        {
                                            if (!reportOnly)
                                                asc.ActionSetup(offAction);
                                            // Returning at the first unset step leaves later steps
                                            // unchecked, so the caller must call again after
                                            // setting this one up.
                                            return -1;
                                        }
                                    }
                                }
                            } while (eventsEnum.MoveNext());
                        }
                    }
                }
            } while (actionEnum.MoveNext());

            if (hasOffsetActions)
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// Gives 1 when no row is enabled, an empty list included, and that test comes before the
    /// shortcut test. Otherwise it gives 2 when two enabled rows share a shortcut, and 0 when
    /// neither case holds.
    /// </summary>
    public int CheckSetup()
    {
        Keys key;
        IEnumerator eventsEnum;
        uint itemsCount = 0;

        IEnumerator actionsEnum = m_actionsListBox.Items.GetEnumerator();
        if (actionsEnum.MoveNext())
        {
            do
            {
                if ((actionsEnum.Current as ActionItem).Enabled)
                    ++itemsCount;
            } while (actionsEnum.MoveNext());
        }
        if (itemsCount == 0)
            return 1; // No actions menu items

        ArrayList shortcutList = new ArrayList();
        eventsEnum = m_actionsListBox.Items.GetEnumerator();
        if (eventsEnum.MoveNext())
        {
            ActionItem action;
            do
            {
                action = eventsEnum.Current as ActionItem;
                if (action.Enabled)
                {
                    key = action.Shortcut;
                    // Keys.None never clashes. Example: enabled rows with shortcuts F5, None, None
                    // and F5 give 2 on reaching the second F5.
                    if (key != Keys.None)
                    {
                        // ArrayList.Contains compares the boxed Keys values with Equals, so equal
                        // key values match.
                        if (shortcutList.Contains(key))
                            return 2; // Duplicate short cut keys found
                        shortcutList.Add(key);
                    }
                }
            } while (eventsEnum.MoveNext());
        }

        return 0; // Nothing to report
    }

    /// <summary>
    /// Writes every row of the actions list, in list order, with the steps of each action, as one
    /// XML document. With a password the file holds that document encrypted. Gives false when the
    /// file cannot be written.
    /// </summary>
    public Boolean Save(String file, String password)
    {
        try
        {
            // The whole document is built in memory and the file is written in one call at the
            // end, so a failure while building leaves any existing file unchanged.
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = Module1.CreateStorageStream(memoryStream, password);
            // When no crypto stream is given the XML goes plain into memoryStream.
            // UTF8Encoding(false) writes no byte order mark.
            XmlTextWriter w = new XmlTextWriter(cryptoStream ?? (Stream)memoryStream, new UTF8Encoding(false));

            w.Formatting = Formatting.Indented;
            w.WriteStartDocument();
            w.WriteStartElement("AutoClick");
            foreach (ActionItem action in m_actionsListBox.Items)
            {
                if (action.IsSpecial())
                {
                    // Any special row that is not a break is saved as a spacer.
                    w.WriteStartElement(action.IsBreak() ? "Break" : "Spacer");
                    w.WriteEndElement();
                    continue;
                }
                w.WriteStartElement("Action");
                w.WriteAttributeString("Name", action.Name);
                w.WriteAttributeString("Enabled", action.Enabled.ToString());
                // Keys carries the Flags attribute, so a combination is written as a
                // comma-separated list of names, which Enum.Parse in Load accepts.
                w.WriteAttributeString("Shortcut", action.Shortcut.ToString());
                w.WriteAttributeString("ButtonEnabled", action.ButtonEnabled.ToString());
                w.WriteAttributeString("ButtonName", action.ButtonName);
                // Colours are kept only when chosen, so the others follow the system colours.
                if (action.CustomForeColour)
                    w.WriteAttributeString("ForeColour", action.ForeColour.ToArgb().ToString());
                if (action.CustomBackColour)
                    w.WriteAttributeString("BackColour", action.BackColour.ToArgb().ToString());
                w.WriteAttributeString("IconOnly", action.IconOnly.ToString());
                if (!String.IsNullOrEmpty(action.IconPath))
                    w.WriteAttributeString("IconPath", action.IconPath);
                w.WriteAttributeString("IconLocation", action.IconLocation.ToString());
                // An action without a table entry is saved with no Step children.
                if (m_actionTable.ContainsKey(action.Name))
                {
                    foreach (ExecuteAction execAction in m_actionTable[action.Name] as Collection<ExecuteAction>)
                    {
                        w.WriteStartElement("Step");
                        // Load maps this type string back through ActionTypeFromString and
                        // CreateStep. It reads only the Step's child elements, as a map from
                        // element name to inner text.
                        w.WriteAttributeString("Type", execAction.GetXmlAttribute());
                        execAction.WriteXmlConfiguration(w);
                        w.WriteEndElement();
                    }
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndDocument();
            // Flush pushes the writer's buffered text into the stream first. FlushFinalBlock then
            // writes the padded last block, without which the encrypted bytes taken by ToArray
            // would be cut short.
            w.Flush();
            if (cryptoStream != null)
                cryptoStream.FlushFinalBlock();
            File.WriteAllBytes(file, memoryStream.ToArray());
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads a file written by Save into the actions list box and the table, as AddOrUpdate does.
    /// An encrypted file needs the password, which is asked for and kept in LoadPassword. When
    /// merging, the rows are added after the current ones, and an action whose name is taken gets
    /// the first free Name(n), with namesChanged set. Gives the number of rows added, or -1 when
    /// the file cannot be read, is not a configuration or the password is wrong; the lists are
    /// then left as they were.
    /// </summary>
    public int Load(String file, Boolean merging, out Boolean namesChanged)
    {
        // Both outputs are reset on every call, so a failed load reports no renames and no
        // password.
        namesChanged = false;
        m_loadPassword = null;

        // Rows and step collections are gathered in parallel lists with matching indexes and
        // applied only after the whole file has parsed.
        ArrayList actions = new ArrayList();
        ArrayList events = new ArrayList();
        try
        {
            XmlDocument doc = ReadConfiguration(File.ReadAllBytes(file));
            if (doc == null || doc.DocumentElement.Name != "AutoClick")
                return -1;
            // The "*" path selects only element children, in document order, so comments and
            // whitespace between rows are ignored.
            foreach (XmlElement row in doc.DocumentElement.SelectNodes("*"))
            {
                Collection<ExecuteAction> eventCollection = new Collection<ExecuteAction>();
                ActionItem action;
                if (row.Name == "Break")
                    action = new ActionItem(ActionItem.eSpecialAction.SA_BREAK);
                else if (row.Name == "Spacer")
                    action = new ActionItem(ActionItem.eSpecialAction.SA_SPACE);
                else if (row.Name == "Action" && !String.IsNullOrWhiteSpace(row.GetAttribute("Name")))
                {
                    // GetAttribute gives an empty string for a missing attribute. That makes
                    // Boolean.Parse or Enum.Parse throw, so Enabled, Shortcut, ButtonEnabled,
                    // IconOnly and IconLocation are required, while a missing ButtonName becomes
                    // an empty name.
                    action = new ActionItem(Boolean.Parse(row.GetAttribute("Enabled")), row.GetAttribute("Name"),
                        (Keys)Enum.Parse(typeof(Keys), row.GetAttribute("Shortcut")),
                        Boolean.Parse(row.GetAttribute("ButtonEnabled")), row.GetAttribute("ButtonName"));
                    // Colours and IconPath are optional and are set only when present, as Save
                    // writes them.
                    if (row.HasAttribute("ForeColour"))
                        action.ForeColour = Color.FromArgb(Int32.Parse(row.GetAttribute("ForeColour")));
                    if (row.HasAttribute("BackColour"))
                        action.BackColour = Color.FromArgb(Int32.Parse(row.GetAttribute("BackColour")));
                    action.IconOnly = Boolean.Parse(row.GetAttribute("IconOnly"));
                    if (row.HasAttribute("IconPath"))
                        action.IconPath = row.GetAttribute("IconPath");
                    action.IconLocation = (TextImageRelation)Enum.Parse(typeof(TextImageRelation), row.GetAttribute("IconLocation"));
                    // Only Step children are read; any other child of an Action is ignored.
                    foreach (XmlElement step in row.SelectNodes("Step"))
                    {
                        ExecuteAction execAction = CreateStep(ExecuteAction.ActionTypeFromString(step.GetAttribute("Type")));
                        Dictionary<String, String> elements = new Dictionary<String, String>();
                        // When a Step has two child elements of the same name, the later one's
                        // text wins.
                        foreach (XmlElement element in step.SelectNodes("*"))
                            elements[element.Name] = element.InnerText;
                        // An unknown step type or a step that rejects its values fails the whole
                        // file.
                        if (execAction == null || !execAction.LoadElements(elements))
                            return -1;
                        eventCollection.Add(execAction);
                    }
                }
                else
                    return -1;
                actions.Add(action);
                events.Add(eventCollection);
            }
        }
        catch (Exception)
        {
            // Unreadable files, bad values and wrong passwords all end here.
            return -1;
        }

        for (int i = 0; i < actions.Count; i++)
        {
            ActionItem action = actions[i] as ActionItem;
            if (!action.IsSpecial())
            {
                String name = action.Name;
                // Each try builds on the original name, so suffixes replace rather than pile up.
                // Rows already added in this pass count as taken. Example: with "Go" present, a
                // file holding "Go" twice adds "Go(1)" and then "Go(2)". Without merging the loop
                // never runs and a clashing table entry is replaced.
                for (uint n = 1; merging && (m_actionsListBox.Items.IndexOf(action.Name) >= 0 || Contains(action.Name)); n++)
                {
                    action.Name = name + "(" + n + ")";
                    namesChanged = true;
                }
                m_actionTable[action.Name] = events[i];
            }
            m_actionsListBox.Items.Add(action);
        }
        // The count includes break and spacer rows.
        return actions.Count;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Parses plain XML. Anything else is taken as encrypted and read with the password the user
    /// gives, which gives null when the user declines.
    /// </summary>
    private XmlDocument ReadConfiguration(byte[] data)
    {
        // The same document object serves both the plain attempt and the decrypted one.
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.Load(new MemoryStream(data));
            return doc;
        }
        catch (XmlException)
        {
        }

        using (LoadPasswordForm passwordForm = new LoadPasswordForm())
        {
            // Declining the dialog gives null, which Load turns into -1.
            if (passwordForm.ShowDialog() != DialogResult.OK)
                return null;
            // Kept even if decryption then fails, because Load clears the field only at its start.
            m_loadPassword = passwordForm.LoadPassword();
        }
        using (CryptoStream cryptoStream = Module1.CreateRetrievalStream(new MemoryStream(data), m_loadPassword))
        {
            if (cryptoStream == null)
                return null;
            // Errors from a wrong password or bad data propagate to the caller from here.
            doc.Load(cryptoStream);
        }
        return doc;
    }

    /// <summary>
    /// A new step of the kind, or null for ACTION_COUNT and any other value that is no kind.
    /// </summary>
    private static ExecuteAction CreateStep(ExecuteAction.eActionType actionType)
    {
        // Every kind that a step's GetXmlAttribute can write must map here, or files holding that
        // kind fail to load.
        switch (actionType)
        {
            case ExecuteAction.eActionType.ACTION_POSITIONMOUSE: return new PositionMouseAction();
            case ExecuteAction.eActionType.ACTION_MOVEMOUSE: return new MoveMouseAction();
            case ExecuteAction.eActionType.ACTION_OFFSETMOUSE: return new OffsetMouseAction();
            case ExecuteAction.eActionType.ACTION_CLICKPOSITION: return new ClickPositionAction();
            case ExecuteAction.eActionType.ACTION_CLICK: return new ClickAction();
            case ExecuteAction.eActionType.ACTION_DBLCLICK: return new DoubleClickAction();
            case ExecuteAction.eActionType.ACTION_MOUSEDOWN: return new MouseDownAction();
            case ExecuteAction.eActionType.ACTION_MOUSEUP: return new MouseUpAction();
            case ExecuteAction.eActionType.ACTION_SENDTEXT: return new SendTextAction();
            case ExecuteAction.eActionType.ACTION_SLEEP: return new SleepAction();
            case ExecuteAction.eActionType.ACTION_LONGSLEEP: return new LongSleepAction();
            case ExecuteAction.eActionType.ACTION_SENDKEY: return new SendKeyAction();
            case ExecuteAction.eActionType.ACTION_COPYTEXT: return new CopyTextAction();
            case ExecuteAction.eActionType.ACTION_CALLEVENTS: return new CallEventsAction();
            case ExecuteAction.eActionType.ACTION_REMATCH: return new REMatchAction();
            case ExecuteAction.eActionType.ACTION_SEENSTRING: return new SeenStringAction();
            case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD: return new EmptyClipboardAction();
            case ExecuteAction.eActionType.ACTION_STOP: return new StopProcessingAction();
            case ExecuteAction.eActionType.ACTION_POPUPTEXT: return new PopupTextAction();
            case ExecuteAction.eActionType.ACTION_COMMENT: return new CommentAction();
            case ExecuteAction.eActionType.ACTION_UDPMESSAGE: return new UdpMessageAction();
            case ExecuteAction.eActionType.ACTION_RECORDPOSITION: return new RecordPositionAction();
            case ExecuteAction.eActionType.ACTION_MEGACLICK: return new MegaClickAction();
        }
        return null;
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Holds the password typed during the last Load, or null when none was asked for or the dialog
    /// was declined.
    /// </summary>
    public String LoadPassword
    {
        get { return m_loadPassword; }
    }
    #endregion
}
