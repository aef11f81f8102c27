#define DEBUG

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;

public class SystemSetup
{
    private SystemOptions m_systemOptions;
    private ListBox m_actionsListBox;
    private Hashtable m_actionTable;
    private String m_loadPassword;

    #region Public Methods
    public SystemSetup(SystemOptions systemOptions, ListBox actionsListBox)
    {
        m_systemOptions = systemOptions;
        m_actionsListBox = actionsListBox;
        m_actionTable = new Hashtable();
    }

    /// <summary>
    /// Stores a fresh list holding the same step objects, so later edits to those steps show in
    /// both places. Items that are not ExecuteAction are dropped, and an empty enumerator stores an
    /// empty list.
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
        // The key is the action name, so rename through MoveEvents to keep the steps tied to the
        // action.
        if (m_actionTable.ContainsKey(actionName))
            m_actionTable[actionName] = eventCollection;
        else
            m_actionTable.Add(actionName, eventCollection);
    }

    /// <summary>
    /// Unlike AddOrUpdate, each step is copied, so the new action does not share step objects with
    /// the source. The name must not already be in the table; Hashtable.Add would throw on a
    /// duplicate.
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
        Debug.Assert(!m_actionTable.ContainsKey(actionName));
        m_actionTable.Add(actionName, eventCollection);
    }

    public void Remove(String actionName)
    {
        if (m_actionTable.ContainsKey(actionName))
            m_actionTable.Remove(actionName);
    }

    public void MoveEvents(String oldName, String newName)
    {
        Collection<ExecuteAction> eventCollection;

        if (m_actionTable.ContainsKey(oldName))
        {
            eventCollection = m_actionTable[oldName] as Collection<ExecuteAction>;
            m_actionTable.Remove(oldName);
            // Uses the indexer rather than Add, so an existing list under newName is replaced
            // instead of throwing.
            m_actionTable[newName] = eventCollection;
        }
    }

    /// <summary>
    /// Only OffsetAction steps have setup state, so other steps are left as they are.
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

    public void Clear()
    {
        m_actionTable.Clear();
    }

    public Boolean Contains(String actionName)
    {
        return m_actionTable.ContainsKey(actionName);
    }

    public IEnumerator GetActionEnumerator()
    {
        return m_actionsListBox.Items.GetEnumerator();
    }

    /// <summary>
    /// count may be null when the caller only wants the enumerator. An actionName with no entry
    /// leaves eventCollection null, which throws.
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

        eventsList.BeginUpdate();
        eventsList.Items.Clear();
        // Steps are shown only when exactly one action is selected. With no selection or several
        // selected, the list is left empty.
        if ((m_actionsListBox.SelectedIndex >= 0) && (m_actionsListBox.SelectedIndices.Count == 1))
        {
            action = m_actionsListBox.Items[m_actionsListBox.SelectedIndex] as ActionItem;
            // Special items have no step list, so they are skipped even if the table holds their
            // name.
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
    /// Return codes: -1 means an enabled action has an offset step not yet set up, so the scan
    /// stopped there; 1 means offset steps exist and all were set up (or reset); 0 means there are
    /// none. When reportOnly is true, nothing is reset and no setup callback runs.
    /// </summary>
    public int RunOrResetSetup(ActionSetupCallback asc, Boolean reportOnly, Boolean resetSetup)
    {
        OffsetAction offAction = null;
        ExecuteAction.eActionType currentActionType;
        Boolean hasOffsetActions = false;
        IEnumerator eventsEnum;
        ExecuteAction execAction;

        // Steps run in list-box order, which decides which step that needs setup is reported
        // first.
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
                                        // Only the four offset types are cast, and the code
                                        // assumes each of them is an OffsetAction; any other class
                                        // would give null here and throw on the next call.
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
                                            // Stops at the first step that is not set up, so each
                                            // call hands at most one step to the callback, and the
                                            // caller repeats the call until it no longer gets -1.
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
    /// Returns 1 when no action is enabled, 2 at the first shortcut shared by two enabled actions,
    /// and 0 otherwise. Disabled actions and Keys.None never count as duplicates.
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
                    if (key != Keys.None)
                    {
                        // Keys values are boxed in the ArrayList, so Contains compares by value.
                        // For example, two enabled actions bound to Ctrl+F return 2.
                        if (shortcutList.Contains(key))
                            return 2; // Duplicate short cut keys found
                        shortcutList.Add(key);
                    }
                }
            } while (eventsEnum.MoveNext());
        }

        return 0; // Nothing to report
    }
    #endregion

    #region Public Properties
    public String LoadPassword
    {
        get { return m_loadPassword; }
    }
    #endregion
}
