/*
 * Provides the main editing window of a mouse and keyboard automation tool, with named actions in
 * one list and the ordered events of the single selected action in the other. The events list is a
 * working copy: UpdateEventsMap writes it back into m_systemSetup under the action's name, and
 * SystemSetup.PopulateEventsList refills it. For that reason, selection changes, saves, runs,
 * renames and duplicates commit the shown events before they touch the map. Recording of click
 * points and of mouse moves is a small state machine made of m_recordPointStage,
 * m_recordMovesStage, the form-level key handlers, and the position fields that the timer
 * displays. Going hides this form behind a RunForm whose completion callback shows it again, and
 * SetSystemOptions must be called first because it creates m_systemSetup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    public partial class AutoClickForm : Form
    {
        private partial class AutoClickSetupCallback : ActionSetupCallback
        {
             /// <summary>
             /// The form that ActionSetup forwards each request to; the callback holds no other
             /// state.
             /// </summary>
             private AutoClickForm m_acf;
	 
	         /// <summary>
	         /// Handed to SystemSetup.RunOrResetSetup, so any offset action passed back through
	         /// here becomes the form's recording target, and the status bar prompts for a SPACE
	         /// press to set its point.
	         /// </summary>
	         public override void ActionSetup(OffsetAction ca)
             {
                m_acf.SetActionPoint(ca);
	         }

        }

        private partial class RunCompletedCallback : RunFormCompletedCallback
        {
    	
            /// <summary>
            /// The form that Completed makes visible again; StartRunning hides it before the run
            /// form is shown.
            /// </summary>
            private AutoClickForm m_acf;
    	
            /// <summary>
            /// Given to RunForm.Setup in StartRunning; calling it is the only path shown here that
            /// brings the hidden editor back.
            /// </summary>
            public override void Completed()
            {
                m_acf.Show();
            }
        }

        /// <summary>
        /// Options shared with every dialog, with RunForm and with SystemSetup. SetSystemOptions
        /// sets them, and Dispose saves them unless m_systemReset is true.
        /// </summary>
        private SystemOptions m_systemOptions;
        /// <summary>
        /// Map of each non-special action's events, keyed by action name (AddOrUpdate, Remove,
        /// MoveEvents and ResetOffsets all take names). It is bound to actionsListBox and stays
        /// null until SetSystemOptions runs.
        /// </summary>
        private SystemSetup m_systemSetup;
        /// <summary>
        /// True while this code itself removes or reorders action rows. This makes
        /// actionsListBox_SelectedIndexChanged ignore the selection events those edits raise, so no
        /// events are saved to, or reloaded from, an index that is shifting.
        /// </summary>
        private bool m_internalListChange;
        /// <summary>
        /// When true, Dispose writes neither the user preferences nor the options back.
        /// </summary>
        private bool m_systemReset;

    private ToolStripMenuItem PopupPreviewPositionEventAction;
    private SplitContainer EventsUpDownSplit;
    private Button EventUpButton;
    private Button EventDownButton;
    private ToolStripMenuItem optionsToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem6;
    public ListBox actionsListBox;
    private ToolStripSeparator toolStripMenuItem3;
    private ToolStripMenuItem moveUpToolStripMenuItem;
    private ToolStripMenuItem moveDownToolStripMenuItem;
    private SplitContainer ActionsUpDownSplit;
    private Button ActionUpButton;
    private Button ActionDownButton;
    private ToolStripSeparator toolStripMenuItem7;
    private ToolStripSeparator toolStripMenuItem8;
    private ToolStripMenuItem addBreakToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem10;
    private ToolStripMenuItem PopupRecordMovesEventAction;
    private ToolStripSeparator toolStripMenuItem11;
    private ToolStripMenuItem mergeConfigurationToolStripMenuItem;
    private ToolStripMenuItem PopupEnableActionMenuItem;
    private ToolStripSeparator toolStripMenuItem12;
    private ToolStripMenuItem PopupEditActionMenuItem;
    private ToolStripMenuItem donateToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem13;
    private ToolStripSeparator toolStripMenuItem5;
    private ToolStripMenuItem saveShortcutToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem14;
    private ToolStripMenuItem PopupResetAllActionMenuItem;
    private ToolStripSeparator toolStripMenuItem15;
    private ToolStripMenuItem resetToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem9;
    private ToolStripMenuItem PopupDuplicateActionMenuItem;
    private ToolStripMenuItem MainMenuResetMenuItem;
    private ToolStripSeparator toolStripMenuItem16;
    private ToolStripMenuItem MainMenuResetRunScreen;
    private ToolStripMenuItem MainMenuResetStringVariables;
        private Button AppendEventButton;
        private Button InsertEventButton;
        private Button PushEventButton;
        private ToolTip AddButtonToolTip;
        /// <summary>
        /// Path of the last successful Save As. While it is null or blank, Save falls through to
        /// Save As.
        /// </summary>
        private string m_lastSaved;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripMenuItem addSpacerToolStripMenuItem;

    private StatusBar MainStatus;
        private StatusBarPanel StatusLabel;
        private StatusBarPanel ActivePanel;
        /// <summary>
        /// Password that went with m_lastSaved, null when saved without one; Save reuses it so a
        /// plain Save keeps the file's protection.
        /// </summary>
        private string m_lastPassword;
        /// <summary>
        /// Reference point subtracted from the pointer position when an offset is shown or
        /// recorded. SetActionPoint sets it to -1 until the first SPACE press takes a start point.
        /// </summary>
        public int m_origin_x = 0;
        /// <summary>
        /// Static, so code outside this instance can write it. This form only reads global_x and
        /// global_y, as the current pointer position; they start at 10 and 20.
        /// </summary>
        public static int global_x = 10;
        public static int global_y = 20;
        public int m_origin_y = 0;
        /// <summary>
        /// Position of the first SPACE press of a move recording. The timer shows the total
        /// distance from it in brackets, while m_origin_x/y track the previous press.
        /// </summary>
        public int m_movestart_x = 0;
        public int m_movestart_y = 0;
        private int set_x, set_y;
        private TextBox newActionName;
        private ListBox eventsListBox;
        private ComboBox eventComboBox;
        private MenuStrip MainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Index of the action whose events are in eventsListBox, or -1 when none or several are
        /// selected. The selection handler saves the shown events to this index before loading new
        /// ones, so it must never point at a different action than the one shown.
        /// </summary>
        private int m_lastSelected;
        /// <summary>
        /// Point recording stage: 0 idle, 1 waiting for the first SPACE, 2 start point taken and
        /// waiting for the offset SPACE (relative actions only).
        /// </summary>
        private uint m_recordPointStage;
        /// <summary>
        /// Move recording stage: 0 idle, 1 waiting for the SPACE that fixes the start, 2 recording,
        /// where each SPACE appends a move from the previous press.
        /// </summary>
        private uint m_recordMovesStage;
        /// <summary>
        /// Set by KeyDown when the last point has been recorded; KeyUp shows the completion message
        /// on the matching key-up and clears the flag.
        /// </summary>
        private bool m_showSetupComplete;
        /// <summary>
        /// Offset action whose point is being recorded. SetActionPoint sets it, and the SPACE
        /// branch of KeyDown writes the position into it through Setup.
        /// </summary>
        private OffsetAction m_recordAction;
        /// <summary>
        /// Screen position where the events context menu opened. Preview Position returns the
        /// pointer there once and then resets it to 0,0.
        /// </summary>
        private Point m_lastEventPopupPosition;
        /// <summary>
        /// Tracks form activation; MainStatus_DrawItem paints the position panel light pink while
        /// this is false.
        /// </summary>
        private bool m_active;
        private ContextMenuStrip EventPopupMenu;
        private ToolStripMenuItem PopupDeleteEventAction;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem PopupMoveUpEventAction;
        private ToolStripMenuItem PopupMoveDownEventAction;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem PopupResetEventAction;
        private ContextMenuStrip ActionsPopupMenu;
        private ToolStripMenuItem PopupDeleteActionMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem runSetupToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem saveConfigurationAsToolStripMenuItem;
        private Button GoButton;
        private Timer mousePositionUpdateTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Locks or unlocks everything that could change the action list or start a run, the main
        /// menu included. StopMouseMonitoring calls it with true when recording ends.
        /// </summary>
        private void EnableActionsList(bool enable)
        {
            newActionName.Enabled = enable;
            actionsListBox.Enabled = enable;
            ActionsUpDownSplit.Enabled = enable;
            GoButton.Enabled = enable;
            MainMenu.Enabled = enable;
        }

        /// <summary>
        /// Even when enabling, Insert needs a selected event row, because it inserts above that
        /// row, and Push needs at least one row; eventsListBox_SelectedIndexChanged keeps the same
        /// two rules.
        /// </summary>
        private void EnableEventsList(bool enable)
        {
            eventComboBox.Enabled = enable;
            eventsListBox.Enabled = enable;
            EventsUpDownSplit.Enabled = enable;
            AppendEventButton.Enabled = enable;
            InsertEventButton.Enabled = enable && eventsListBox.SelectedIndex >= 0;
            PushEventButton.Enabled = enable && eventsListBox.Items.Count > 0;
        }

        /// <summary>
        /// Text for the status prompts. A null, empty or whitespace-only description gives a
        /// placeholder instead. It reads m_recordAction, so SetActionPoint must have run first.
        /// </summary>
        private string GetRecordDesc()
        {
            if (String.IsNullOrWhiteSpace(m_recordAction.GetDescription()))
            {
                return "<no description>";
            }

            return m_recordAction.GetDescription();
        }

        /// <summary>
        /// Makes ca the recording target and restarts point recording at stage 1. Monitoring is
        /// only started from stage 0, so a call that arrives while a point is already being
        /// recorded does not start it a second time. Relative actions take two SPACE presses
        /// (start, then offset), absolute ones take the pointer position from one press, hence the
        /// two prompts.
        /// </summary>
        private void SetActionPoint(OffsetAction ca)
        {
            if (m_recordPointStage == 0)
            {
                StartMouseMonitoring();
            }

            m_recordAction = ca;
            m_recordPointStage = 1;

            // -1 marks the origin as not yet taken; the timer shows raw coordinates until stage 2
            // supplies a real origin.
            m_origin_x = -1;
            m_origin_y = -1;

            if (!ca.IsAbsolute())
            {
                StatusLabel.Text = "\"" + GetRecordDesc() + "\" - Set Start Point [SPACE]";
            }
            else
            {
                StatusLabel.Text = "\"" + GetRecordDesc() + "\" - Set Offset [SPACE]";
            }
        }

        /// <summary>
        /// Empties both lists and the map. m_lastSelected is set to -1 so that the next selection
        /// change does not write the now empty events list into an index that no longer exists.
        /// </summary>
        private void ClearSetup()
        {
            actionsListBox.Items.Clear();
            eventsListBox.Items.Clear();
            m_systemSetup.Clear();
            m_lastSelected = -1;
        }

        /// <summary>
        /// Returns whatever SystemSetup.Load returns, and namesChanged comes from that call.
        /// Without merging, the current setup is discarded first; with merging, it is kept and the
        /// shown events are committed before loading.
        /// </summary>
        private int LoadSetup(string filename, bool merging, out bool namesChanged)
        {
            namesChanged = false;

            if (merging)
            {
                /*
                 * If we are merging
                 * then need to get the current events into the system map first
                 * this is in the case that the selected action is changed by the merge
                 * in which case we cannot update the map by selection change
                 */
                if (actionsListBox.SelectedIndices.Count == 1)
                {
                    UpdateEventsMap(actionsListBox.SelectedIndex);
                }
            }
            else
            {
                ClearSetup();
            }

            return m_systemSetup.Load(filename, merging, out namesChanged);
        }

        /// <summary>
        /// Ends both recording modes, unlocks the lists and removes the mouse hook. Zeroing
        /// mouseHook makes IsMonitoring false, so the timer stops updating and a second call only
        /// re-enables the lists; clearing ActivePanel removes the last position readout.
        /// </summary>
        private void StopMouseMonitoring()
        {
            m_recordPointStage = 0;
            m_recordMovesStage = 0;

            EnableActionsList(true);
            EnableEventsList(true);

            if (Module1.mouseHook != IntPtr.Zero)
            {
                Module1.UnhookWindowsHookEx(Module1.mouseHook);
                Module1.mouseHook = IntPtr.Zero;
            }

            ActivePanel.Text = string.Empty;
        }

        /// <summary>
        /// True exactly while Module1.mouseHook holds a hook handle, which StopMouseMonitoring
        /// clears.
        /// </summary>
        private bool IsMonitoring()
        {
            return Module1.mouseHook != IntPtr.Zero;
        }

        private void PositionMouse(Point pt)
        {
            Cursor.Position = pt;
        }

        /// <summary>
        /// Fills the combo with one template per event type; AddNewEvent reads only GetActionType
        /// from the chosen template. The combo is Sorted, so index 0 below selects whichever
        /// template sorts first by its text, not necessarily the first one added.
        /// </summary>
        private void LoadActionItems()
        {
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_POSITIONMOUSE));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_MOVEMOUSE));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_OFFSETMOUSE));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_CLICKPOSITION));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_CLICK));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_DBLCLICK));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_MOUSEDOWN));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_MOUSEUP));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_SENDTEXT));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_COPYTEXT));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_SENDKEY));
            
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_CALLEVENTS));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_REMATCH));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_SEENSTRING));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_SLEEP));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_LONGSLEEP));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_STOP));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_POPUPTEXT));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_COMMENT));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_UDPMESSAGE));

            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_RECORDPOSITION));
            eventComboBox.Items.Add(new ExecuteAction(ExecuteAction.eActionType.ACTION_MEGACLICK));

            // 23 is the number of Add calls above. A new event type needs this count raised as
            // well as a case in AddNewEvent and eventsListBox_DoubleClick.
            if (eventComboBox.Items.Count != 23)
            {
                MessageBox.Show(this, "Missing Items", "LoadActionItems", MessageBoxButtons.OK);
            }

            eventComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Commits the shown events to the map under the name of the action at currentAction. Break
        /// and spacer rows hold no events and are skipped. currentAction must be a valid index of
        /// an ActionItem row whose events are the ones shown, otherwise that action's map entry is
        /// overwritten with another action's events.
        /// </summary>
        private void UpdateEventsMap(int currentAction)
        {
            ActionItem ai = actionsListBox.Items[currentAction] as ActionItem;
    
            if (!ai.IsSpecial())
            {
                m_systemSetup.AddOrUpdate(ai.Name, eventsListBox.Items.GetEnumerator());
            }
        }

        /// <summary>
        /// Clears the recorded point of each offset event in the shown list and leaves other event
        /// types alone. The count check guards the loop, whose body always runs at least once.
        /// </summary>
        private void ResetAllOffsetEvents()
        {
            if (0 < eventsListBox.Items.Count)
            {
                for (int offsetItem = 0; ; )
                {
                    OffsetAction oa = eventsListBox.Items[offsetItem] as OffsetAction;

                    if (oa != null)
                    {
                        oa.ResetSetup();
                        // Storing the same object back makes the list box redraw the row, so its
                        // text reflects the reset.
                        eventsListBox.Items[offsetItem] = oa;
                    }

                    if (++offsetItem >= eventsListBox.Items.Count)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the shown events, then asks SystemSetup to check that all points are set; a
        /// negative result refuses the run. On success this form is hidden and the RunForm takes
        /// over until RunCompletedCallback.Completed shows it again.
        /// </summary>
        private void StartRunning()
        {
            if (actionsListBox.SelectedIndices.Count == 1)
            {
                UpdateEventsMap(actionsListBox.SelectedIndex);
            }

            AutoClickSetupCallback acsCallback = new AutoClickSetupCallback(this);
            if (m_systemSetup.RunOrResetSetup(acsCallback, true, false) < 0)
            {
                MessageBox.Show(this, "Configuration is incomplete. Call 'Run Setup' to complete setup.", "Configuration Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RunForm rf = new RunForm();
            RunCompletedCallback runForm_Callback = new RunCompletedCallback(this);

            rf.Setup(runForm_Callback, string.Empty, string.Empty, m_systemSetup, m_systemOptions);

            Hide();
            rf.RestoreSize();
            rf.Show();
        }

        /// <summary>
        /// Must run before any handler that touches m_systemSetup. It builds a new SystemSetup
        /// around actionsListBox, so the controls must already exist.
        /// </summary>
        public void SetSystemOptions(SystemOptions systemOptions)
        {
            m_systemOptions = systemOptions;
            m_systemSetup = new SystemSetup(systemOptions, actionsListBox);
        }
        
        /// <summary>
        /// Saving and unhooking happen only on explicit disposal. The finally block makes
        /// base.Dispose run even if saving the preferences or options throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
		            if (!m_systemReset)
		            {
			            SaveUserPreferences();
			            m_systemOptions.Save();
		            }

		            // Removes the mouse hook and clears both recording stages, so no hook outlives
		            // the form.
		            StopMouseMonitoring();

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// A WM_SYSCOMMAND carrying 1001 recenters the form. The message is still passed to the
        /// base class, so every other system command works normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x112) // WM_SYSCOMMAND
            {
                IntPtr p = m.WParam;
                if (p.ToInt32() == 1001) // Our menu-item
                {
                    CenterToScreen();
                }
            }

            base.WndProc(ref m);
        }

        #region Windows Form Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoClickForm));
            this.GoButton = new System.Windows.Forms.Button();
            this.mousePositionUpdateTimer = new Timer(this.components);
            this.ActionsPopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PopupEnableActionMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupResetAllActionMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupEditActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupDeleteActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupDuplicateActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.addBreakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newActionName = new System.Windows.Forms.TextBox();
            this.eventsListBox = new System.Windows.Forms.ListBox();
            this.EventPopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PopupDeleteEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupMoveUpEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMoveDownEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupResetEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupPreviewPositionEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.PopupRecordMovesEventAction = new System.Windows.Forms.ToolStripMenuItem();
            this.eventComboBox = new System.Windows.Forms.ComboBox();
            this.AppendEventButton = new System.Windows.Forms.Button();
            this.InsertEventButton = new System.Windows.Forms.Button();
            this.PushEventButton = new System.Windows.Forms.Button();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mergeConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigurationAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveShortcutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.MainMenuResetMenuItem = new ToolStripMenuItem();
            this.MainMenuResetRunScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenuResetStringVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EventsUpDownSplit = new System.Windows.Forms.SplitContainer();
            this.EventUpButton = new System.Windows.Forms.Button();
            this.EventDownButton = new System.Windows.Forms.Button();
            this.actionsListBox = new System.Windows.Forms.ListBox();
            this.ActionsUpDownSplit = new System.Windows.Forms.SplitContainer();
            this.ActionUpButton = new System.Windows.Forms.Button();
            this.ActionDownButton = new System.Windows.Forms.Button();
            this.AddButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MainStatus = new System.Windows.Forms.StatusBar();
            this.StatusLabel = new System.Windows.Forms.StatusBarPanel();
            this.ActivePanel = new System.Windows.Forms.StatusBarPanel();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.addSpacerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ActionsPopupMenu.SuspendLayout();
            this.EventPopupMenu.SuspendLayout();
            this.MainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EventsUpDownSplit)).BeginInit();
            this.EventsUpDownSplit.Panel1.SuspendLayout();
            this.EventsUpDownSplit.Panel2.SuspendLayout();
            this.EventsUpDownSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ActionsUpDownSplit)).BeginInit();
            this.ActionsUpDownSplit.Panel1.SuspendLayout();
            this.ActionsUpDownSplit.Panel2.SuspendLayout();
            this.ActionsUpDownSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // GoButton
            // 
            this.GoButton.Location = new System.Drawing.Point(12, 27);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(200, 23);
            this.GoButton.TabIndex = 0;
            this.GoButton.Text = "Go";
            this.GoButton.UseVisualStyleBackColor = true;
            this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
            // 
            // mousePositionUpdateTimer
            // 
            this.mousePositionUpdateTimer.Enabled = true;
            this.mousePositionUpdateTimer.Tick += new System.EventHandler(this.mousePositionUpdateTimer_Tick);
            // 
            // ActionsPopupMenu
            // 
            this.ActionsPopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopupEnableActionMenuItem,
            this.toolStripMenuItem14,
            this.PopupResetAllActionMenuItem,
            this.toolStripMenuItem12,
            this.PopupEditActionMenuItem,
            this.PopupDeleteActionMenuItem,
            this.toolStripMenuItem9,
            this.PopupDuplicateActionMenuItem,
            this.toolStripMenuItem3,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripMenuItem8,
            this.addBreakToolStripMenuItem,
            this.toolStripMenuItem17,
            this.addSpacerToolStripMenuItem});
            this.ActionsPopupMenu.Name = "ActionsPopupMenu";
            this.ActionsPopupMenu.Size = new System.Drawing.Size(153, 260);
            this.ActionsPopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ActionsPopupMenu_Opening);
            // 
            // PopupEnableActionMenuItem
            // 
            this.PopupEnableActionMenuItem.Checked = true;
            this.PopupEnableActionMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PopupEnableActionMenuItem.Name = "PopupEnableActionMenuItem";
            this.PopupEnableActionMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PopupEnableActionMenuItem.Text = "Enabled";
            this.PopupEnableActionMenuItem.Click += new System.EventHandler(this.PopupEnableActionMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(149, 6);
            // 
            // PopupResetAllActionMenuItem
            // 
            this.PopupResetAllActionMenuItem.Name = "PopupResetAllActionMenuItem";
            this.PopupResetAllActionMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PopupResetAllActionMenuItem.Text = "Reset All";
            this.PopupResetAllActionMenuItem.Click += new System.EventHandler(this.PopupResetAllActionMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(149, 6);
            // 
            // PopupEditActionMenuItem
            // 
            this.PopupEditActionMenuItem.Name = "PopupEditActionMenuItem";
            this.PopupEditActionMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PopupEditActionMenuItem.Text = "Edit";
            this.PopupEditActionMenuItem.Click += new System.EventHandler(this.PopupEditActionMenuItem_Click);
            // 
            // PopupDeleteActionMenuItem
            // 
            this.PopupDeleteActionMenuItem.Name = "PopupDeleteActionMenuItem";
            this.PopupDeleteActionMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PopupDeleteActionMenuItem.Text = "Delete";
            this.PopupDeleteActionMenuItem.Click += new System.EventHandler(this.PopupDeleteActionMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(149, 6);
            // 
            // PopupDuplicateActionMenuItem
            // 
            this.PopupDuplicateActionMenuItem.Name = "PopupDuplicateActionMenuItem";
            this.PopupDuplicateActionMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PopupDuplicateActionMenuItem.Text = "Duplicate";
            this.PopupDuplicateActionMenuItem.Click += new System.EventHandler(this.PopupDuplicateActionMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(149, 6);
            // 
            // addBreakToolStripMenuItem
            // 
            this.addBreakToolStripMenuItem.Name = "addBreakToolStripMenuItem";
            this.addBreakToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addBreakToolStripMenuItem.Text = "Add Break";
            this.addBreakToolStripMenuItem.Click += new System.EventHandler(this.addBreakToolStripMenuItem_Click);
            // 
            // newActionName
            // 
            this.newActionName.Location = new System.Drawing.Point(12, 56);
            this.newActionName.Name = "newActionName";
            this.newActionName.Size = new System.Drawing.Size(200, 20);
            this.newActionName.TabIndex = 0;
            this.newActionName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.newActionName_PreviewKeyDown);
            // 
            // eventsListBox
            // 
            this.eventsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eventsListBox.ContextMenuStrip = this.EventPopupMenu;
            this.eventsListBox.FormattingEnabled = true;
            this.eventsListBox.Location = new System.Drawing.Point(218, 56);
            this.eventsListBox.Name = "eventsListBox";
            this.eventsListBox.Size = new System.Drawing.Size(366, 407);
            this.eventsListBox.TabIndex = 14;
            this.eventsListBox.SelectedIndexChanged += new System.EventHandler(this.eventsListBox_SelectedIndexChanged);
            this.eventsListBox.DoubleClick += new System.EventHandler(this.eventsListBox_DoubleClick);
            // 
            // EventPopupMenu
            // 
            this.EventPopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopupDeleteEventAction,
            this.toolStripMenuItem1,
            this.PopupMoveUpEventAction,
            this.PopupMoveDownEventAction,
            this.toolStripMenuItem2,
            this.PopupResetEventAction,
            this.toolStripMenuItem7,
            this.PopupPreviewPositionEventAction,
            this.toolStripMenuItem10,
            this.PopupRecordMovesEventAction});
            this.EventPopupMenu.Name = "EventPopupMenu";
            this.EventPopupMenu.Size = new System.Drawing.Size(162, 160);
            this.EventPopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.EventPopupMenu_Opening);
            // 
            // PopupDeleteEventAction
            // 
            this.PopupDeleteEventAction.Name = "PopupDeleteEventAction";
            this.PopupDeleteEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupDeleteEventAction.Text = "Delete";
            this.PopupDeleteEventAction.Click += new System.EventHandler(this.PopupDeleteEventAction_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(158, 6);
            // 
            // PopupMoveUpEventAction
            // 
            this.PopupMoveUpEventAction.Name = "PopupMoveUpEventAction";
            this.PopupMoveUpEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupMoveUpEventAction.Text = "Move Up";
            this.PopupMoveUpEventAction.Click += new System.EventHandler(this.PopupMoveUpEventAction_Click);
            // 
            // PopupMoveDownEventAction
            // 
            this.PopupMoveDownEventAction.Name = "PopupMoveDownEventAction";
            this.PopupMoveDownEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupMoveDownEventAction.Text = "Move Down";
            this.PopupMoveDownEventAction.Click += new System.EventHandler(this.PopupMoveDownEventAction_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(158, 6);
            // 
            // PopupResetEventAction
            // 
            this.PopupResetEventAction.Name = "PopupResetEventAction";
            this.PopupResetEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupResetEventAction.Text = "Reset";
            this.PopupResetEventAction.Click += new System.EventHandler(this.PopupResetEventAction_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(158, 6);
            // 
            // PopupPreviewPositionEventAction
            // 
            this.PopupPreviewPositionEventAction.Name = "PopupPreviewPositionEventAction";
            this.PopupPreviewPositionEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupPreviewPositionEventAction.Text = "Preview Position";
            this.PopupPreviewPositionEventAction.Click += new System.EventHandler(this.PopupPreviewPositionEventAction_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(158, 6);
            // 
            // PopupRecordMovesEventAction
            // 
            this.PopupRecordMovesEventAction.Name = "PopupRecordMovesEventAction";
            this.PopupRecordMovesEventAction.Size = new System.Drawing.Size(161, 22);
            this.PopupRecordMovesEventAction.Text = "Record Moves";
            this.PopupRecordMovesEventAction.Click += new System.EventHandler(this.PopupRecordMovesEventAction_Click);
            // 
            // eventComboBox
            // 
            this.eventComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eventComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eventComboBox.FormattingEnabled = true;
            this.eventComboBox.Location = new System.Drawing.Point(218, 29);
            this.eventComboBox.Name = "eventComboBox";
            this.eventComboBox.Size = new System.Drawing.Size(303, 21);
            this.eventComboBox.Sorted = true;
            this.eventComboBox.TabIndex = 1;
            // 
            // AppendEventButton
            // 
            this.AppendEventButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AppendEventButton.Image = ((System.Drawing.Image)(resources.GetObject("AppendEventButton.Image")));
            this.AppendEventButton.Location = new System.Drawing.Point(527, 26);
            this.AppendEventButton.Name = "AppendEventButton";
            this.AppendEventButton.Size = new System.Drawing.Size(25, 25);
            this.AppendEventButton.TabIndex = 21;
            this.AppendEventButton.UseVisualStyleBackColor = true;
            this.AppendEventButton.Click += new System.EventHandler(this.AppendEventButton_Click);
            // 
            // InsertEventButton
            // 
            this.InsertEventButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InsertEventButton.Image = ((System.Drawing.Image)(resources.GetObject("InsertEventButton.Image")));
            this.InsertEventButton.Location = new System.Drawing.Point(555, 26);
            this.InsertEventButton.Name = "InsertEventButton";
            this.InsertEventButton.Size = new System.Drawing.Size(25, 25);
            this.InsertEventButton.TabIndex = 22;
            this.InsertEventButton.UseVisualStyleBackColor = true;
            this.InsertEventButton.Click += new System.EventHandler(this.InsertEventButton_Click);
            // 
            // PushEventButton
            // 
            this.PushEventButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PushEventButton.Image = ((System.Drawing.Image)(resources.GetObject("PushEventButton.Image")));
            this.PushEventButton.Location = new System.Drawing.Point(583, 26);
            this.PushEventButton.Name = "PushEventButton";
            this.PushEventButton.Size = new System.Drawing.Size(25, 25);
            this.PushEventButton.TabIndex = 23;
            this.PushEventButton.UseVisualStyleBackColor = true;
            this.PushEventButton.Click += new System.EventHandler(this.PushEventButton_Click);
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(623, 24);
            this.MainMenu.TabIndex = 17;
            this.MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadConfigurationToolStripMenuItem,
            this.toolStripMenuItem11,
            this.mergeConfigurationToolStripMenuItem,
            this.toolStripMenuItem4,
            this.saveConfigurationToolStripMenuItem,
            this.saveConfigurationAsToolStripMenuItem,
            this.toolStripMenuItem5,
            this.saveShortcutToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadConfigurationToolStripMenuItem
            // 
            this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
            this.loadConfigurationToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.loadConfigurationToolStripMenuItem.Text = "Load Configuration";
            this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(200, 6);
            // 
            // mergeConfigurationToolStripMenuItem
            // 
            this.mergeConfigurationToolStripMenuItem.Name = "mergeConfigurationToolStripMenuItem";
            this.mergeConfigurationToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.mergeConfigurationToolStripMenuItem.Text = "Merge Configuration";
            this.mergeConfigurationToolStripMenuItem.Click += new System.EventHandler(this.mergeConfigurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(200, 6);
            // 
            // saveConfigurationToolStripMenuItem
            // 
            this.saveConfigurationToolStripMenuItem.Enabled = false;
            this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
            this.saveConfigurationToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveConfigurationToolStripMenuItem.Text = "Save Configuration";
            this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
            // 
            // saveConfigurationAsToolStripMenuItem
            // 
            this.saveConfigurationAsToolStripMenuItem.Name = "saveConfigurationAsToolStripMenuItem";
            this.saveConfigurationAsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveConfigurationAsToolStripMenuItem.Text = "Save Configuration As ...";
            this.saveConfigurationAsToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(200, 6);
            // 
            // saveShortcutToolStripMenuItem
            // 
            this.saveShortcutToolStripMenuItem.Enabled = false;
            this.saveShortcutToolStripMenuItem.Name = "saveShortcutToolStripMenuItem";
            this.saveShortcutToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveShortcutToolStripMenuItem.Text = "Save Shortcut ...";
            this.saveShortcutToolStripMenuItem.Click += new System.EventHandler(this.saveShortcutToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runSetupToolStripMenuItem,
            this.toolStripMenuItem6,
            this.MainMenuResetMenuItem,
            this.toolStripMenuItem16,
            this.optionsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // runSetupToolStripMenuItem
            // 
            this.runSetupToolStripMenuItem.Name = "runSetupToolStripMenuItem";
            this.runSetupToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.runSetupToolStripMenuItem.Text = "Run Setup";
            this.runSetupToolStripMenuItem.Click += new System.EventHandler(this.runSetupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(125, 6);
            // 
            // MainMenuResetMenuItem
            // 
            this.MainMenuResetMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuResetRunScreen,
            this.MainMenuResetStringVariables});
            this.MainMenuResetMenuItem.Name = "MainMenuResetMenuItem";
            this.MainMenuResetMenuItem.Size = new System.Drawing.Size(128, 22);
            this.MainMenuResetMenuItem.Text = "Reset";
            // 
            // MainMenuResetRunScreen
            // 
            this.MainMenuResetRunScreen.Name = "MainMenuResetRunScreen";
            this.MainMenuResetRunScreen.Size = new System.Drawing.Size(155, 22);
            this.MainMenuResetRunScreen.Text = "Run Screen";
            this.MainMenuResetRunScreen.Click += new System.EventHandler(this.MainMenuResetRunScreen_Click);
            // 
            // MainMenuResetStringVariables
            // 
            this.MainMenuResetStringVariables.Name = "MainMenuResetStringVariables";
            this.MainMenuResetStringVariables.Size = new System.Drawing.Size(155, 22);
            this.MainMenuResetStringVariables.Text = "String Variables";
            this.MainMenuResetStringVariables.Click += new System.EventHandler(this.MainMenuResetStringVariables_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(125, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.donateToolStripMenuItem,
            this.toolStripMenuItem15,
            this.resetToolStripMenuItem,
            this.toolStripMenuItem13,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // donateToolStripMenuItem
            // 
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            this.donateToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.donateToolStripMenuItem.Text = "Donate ...";
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(120, 6);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(120, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // EventsUpDownSplit
            // 
            this.EventsUpDownSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EventsUpDownSplit.IsSplitterFixed = true;
            this.EventsUpDownSplit.Location = new System.Drawing.Point(587, 54);
            this.EventsUpDownSplit.Name = "EventsUpDownSplit";
            this.EventsUpDownSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // EventsUpDownSplit.Panel1
            // 
            this.EventsUpDownSplit.Panel1.Controls.Add(this.EventUpButton);
            // 
            // EventsUpDownSplit.Panel2
            // 
            this.EventsUpDownSplit.Panel2.Controls.Add(this.EventDownButton);
            this.EventsUpDownSplit.Size = new System.Drawing.Size(24, 407);
            this.EventsUpDownSplit.SplitterDistance = 203;
            this.EventsUpDownSplit.TabIndex = 18;
            // 
            // EventUpButton
            // 
            this.EventUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EventUpButton.Location = new System.Drawing.Point(0, 0);
            this.EventUpButton.Name = "EventUpButton";
            this.EventUpButton.Size = new System.Drawing.Size(21, 200);
            this.EventUpButton.TabIndex = 0;
            this.EventUpButton.Text = "U";
            this.EventUpButton.UseVisualStyleBackColor = true;
            this.EventUpButton.Click += new System.EventHandler(this.PopupMoveUpEventAction_Click);
            // 
            // EventDownButton
            // 
            this.EventDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EventDownButton.Location = new System.Drawing.Point(0, 3);
            this.EventDownButton.Name = "EventDownButton";
            this.EventDownButton.Size = new System.Drawing.Size(21, 197);
            this.EventDownButton.TabIndex = 0;
            this.EventDownButton.Text = "D";
            this.EventDownButton.UseVisualStyleBackColor = true;
            this.EventDownButton.Click += new System.EventHandler(this.PopupMoveDownEventAction_Click);
            // 
            // actionsListBox
            // 
            this.actionsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.actionsListBox.ContextMenuStrip = this.ActionsPopupMenu;
            this.actionsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.actionsListBox.FormattingEnabled = true;
            this.actionsListBox.Location = new System.Drawing.Point(12, 82);
            this.actionsListBox.Name = "actionsListBox";
            this.actionsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.actionsListBox.Size = new System.Drawing.Size(173, 381);
            this.actionsListBox.TabIndex = 19;
            this.actionsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.actionsListBox_DrawItem);
            this.actionsListBox.SelectedIndexChanged += new System.EventHandler(this.actionsListBox_SelectedIndexChanged);
            this.actionsListBox.DoubleClick += new System.EventHandler(this.actionsListBox_DoubleClick);
            this.actionsListBox.Enter += new System.EventHandler(this.actionsListBox_Enter);
            this.actionsListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actionsListBox_KeyPress);
            // 
            // ActionsUpDownSplit
            // 
            this.ActionsUpDownSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.ActionsUpDownSplit.IsSplitterFixed = true;
            this.ActionsUpDownSplit.Location = new System.Drawing.Point(188, 82);
            this.ActionsUpDownSplit.Name = "ActionsUpDownSplit";
            this.ActionsUpDownSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ActionsUpDownSplit.Panel1
            // 
            this.ActionsUpDownSplit.Panel1.Controls.Add(this.ActionUpButton);
            // 
            // ActionsUpDownSplit.Panel2
            // 
            this.ActionsUpDownSplit.Panel2.Controls.Add(this.ActionDownButton);
            this.ActionsUpDownSplit.Size = new System.Drawing.Size(24, 381);
            this.ActionsUpDownSplit.SplitterDistance = 190;
            this.ActionsUpDownSplit.TabIndex = 20;
            // 
            // ActionUpButton
            // 
            this.ActionUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionUpButton.Location = new System.Drawing.Point(0, 0);
            this.ActionUpButton.Name = "ActionUpButton";
            this.ActionUpButton.Size = new System.Drawing.Size(21, 187);
            this.ActionUpButton.TabIndex = 0;
            this.ActionUpButton.Text = "U";
            this.ActionUpButton.UseVisualStyleBackColor = true;
            this.ActionUpButton.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // ActionDownButton
            // 
            this.ActionDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionDownButton.Location = new System.Drawing.Point(0, 3);
            this.ActionDownButton.Name = "ActionDownButton";
            this.ActionDownButton.Size = new System.Drawing.Size(21, 184);
            this.ActionDownButton.TabIndex = 0;
            this.ActionDownButton.Text = "D";
            this.ActionDownButton.UseVisualStyleBackColor = true;
            this.ActionDownButton.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // MainStatus
            // 
            this.MainStatus.Location = new System.Drawing.Point(0, 469);
            this.MainStatus.Name = "MainStatus";
            this.MainStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.StatusLabel,
            this.ActivePanel});
            this.MainStatus.ShowPanels = true;
            this.MainStatus.Size = new System.Drawing.Size(623, 26);
            this.MainStatus.TabIndex = 24;
            this.MainStatus.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.MainStatus_DrawItem);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Text = "v0.0";
            this.StatusLabel.Width = 586;
            // 
            // ActivePanel
            // 
            this.ActivePanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.ActivePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.ActivePanel.MinWidth = 20;
            this.ActivePanel.Name = "ActivePanel";
            this.ActivePanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.ActivePanel.Width = 20;
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(135, 6);
            // 
            // addSpacerToolStripMenuItem
            // 
            this.addSpacerToolStripMenuItem.Name = "addSpacerToolStripMenuItem";
            this.addSpacerToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.addSpacerToolStripMenuItem.Text = "Add Spacer";
            this.addSpacerToolStripMenuItem.Click += new System.EventHandler(this.addSpacerToolStripMenuItem_Click);
            // 
            // AutoClickForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 495);
            this.Controls.Add(this.MainStatus);
            this.Controls.Add(this.PushEventButton);
            this.Controls.Add(this.InsertEventButton);
            this.Controls.Add(this.AppendEventButton);
            this.Controls.Add(this.ActionsUpDownSplit);
            this.Controls.Add(this.actionsListBox);
            this.Controls.Add(this.eventComboBox);
            this.Controls.Add(this.EventsUpDownSplit);
            this.Controls.Add(this.eventsListBox);
            this.Controls.Add(this.newActionName);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.GoButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(16, 280);
            this.Name = "AutoClickForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ClickyMate";
            this.Activated += new System.EventHandler(this.AutoClickForm_Activated);
            this.Deactivate += new System.EventHandler(this.AutoClickForm_Deactivate);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AutoClickForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AutoClickForm_KeyUp);
            this.ActionsPopupMenu.ResumeLayout(false);
            this.EventPopupMenu.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.EventsUpDownSplit.Panel1.ResumeLayout(false);
            this.EventsUpDownSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EventsUpDownSplit)).EndInit();
            this.EventsUpDownSplit.ResumeLayout(false);
            this.ActionsUpDownSplit.Panel1.ResumeLayout(false);
            this.ActionsUpDownSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ActionsUpDownSplit)).EndInit();
            this.ActionsUpDownSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StatusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivePanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Runs on every tick but only writes ActivePanel while the hook is set. During point stage
        /// 2 it shows the offset from the start point, so origin 400,300 with the pointer at
        /// 420,310 shows "20,10". During moves stage 2 it adds the total from the start in
        /// brackets, and otherwise it shows raw coordinates.
        /// </summary>
        private void mousePositionUpdateTimer_Tick(object sender, EventArgs e)
        {
            if (IsMonitoring())
            {
                if (m_recordPointStage == 2)
                {
                    ActivePanel.Text = string.Format(
                        "{0},{1}",
                        global_x - m_origin_x,
                        global_y - m_origin_y);
                }
                else
                {
                    if (m_recordMovesStage == 2)
                    {
                        ActivePanel.Text = string.Format(
                            "{0},{1} ({2},{3})",
                            global_x - m_origin_x,
                            global_y - m_origin_y,
                            global_x - m_movestart_x,
                            global_y - m_movestart_y);
                    }
                    else
                    {
                        ActivePanel.Text = string.Format(
                            "{0},{1}",
                            global_x,
                            global_y);
                    }
                }
            }
        }

        /// <summary>
        /// Return in the name box adds the action exactly as AddActionButton_Click would.
        /// </summary>
        private void newActionName_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddActionButton_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// "-" is the reserved name that AddAction turns into a break row.
        /// </summary>
        private void addBreakToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            AddAction("-");
        }

        /// <summary>
        /// "_" is the reserved name that AddAction turns into a spacer row.
        /// </summary>
        private void addSpacerToolStripMenuItem_Click(object sender, EventArgs e) 
        {
            AddAction("_");
        }

        private void AddActionButton_Click(object sender, EventArgs e) 
        {
            AddAction(newActionName.Text);
        }

        /// <summary>
        /// Gate consulted by AddAction and the duplicate handler before a named action is added;
        /// returning false stops the add.
        /// </summary>
        private bool CheckActionCount()
        {
            return true;
        }

        /// <summary>
        /// A blank name only warns. "-" and "_" become break and spacer rows, which may repeat; any
        /// other name must not already be in the list. The new row is appended, the name box
        /// cleared, and the new row becomes the only selection.
        /// </summary>
        private void AddAction(string actionName) 
        {
            const string brkActionName = "-";
            const string spcActionName = "_";

            if (string.IsNullOrWhiteSpace(actionName)) {
                MessageBox.Show(
                    this, "Please enter an action name!", "Blank Action Name", MessageBoxButtons.OK, MessageBoxIcon.Warning
                );
            
            } else {
                bool breakAction = actionName == brkActionName;
                bool spaceAction = actionName == spcActionName;

                if (!breakAction && !spaceAction)
                {
                    if (!CheckActionCount())
                        return;

                    // Check to see if exists
                    if (actionsListBox.Items.IndexOf(actionName) >= 0)
                    {
                        MessageBox.Show(
                            this, "Entered action name already exists!", "Duplicate Action", MessageBoxButtons.OK, MessageBoxIcon.Warning
                        );
                        return;
                    }

                }

                // The shown events still belong to the selected action and must be committed
                // before the selection moves to the new row.
                if (actionsListBox.SelectedIndices.Count == 1)
                {
                    UpdateEventsMap(actionsListBox.SelectedIndex);
                }

                // The events are already committed, so clearing this stops the selection handler,
                // raised by the deselect loop and the SelectedIndex assignment below, from saving
                // them again to an old index.
                m_lastSelected = -1; // Reset
                int idx;
                if (breakAction)
                {
                    idx = actionsListBox.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_BREAK));
                }
                else
                {
                    if (spaceAction)
                    {
                        idx = actionsListBox.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_SPACE));
                    }
                    else
                    {
                        idx = actionsListBox.Items.Add(new ActionItem(actionName));
                    }
                }
                newActionName.Text = string.Empty;

                // Turn off all/any selected actions
                for (int actionItem = 0; ; )
                {
                    // The list holds at least the new row here, so starting at index 0 without a
                    // count check is in range.
                    actionsListBox.SetSelected(actionItem, false);

                    if (++actionItem >= actionsListBox.Items.Count)
                    {
                        break;
                    }
                }

                // This fires the selection handler: with m_lastSelected at -1 nothing is saved,
                // the events list is reloaded for the new action, and its index is remembered.
                actionsListBox.SelectedIndex = idx;
            }
        }

        /// <summary>
        /// Example: with action 0 shown, clicking action 2 saves the shown events under action 0,
        /// reloads the list for action 2 and remembers 2. Ctrl-clicking action 3 then saves action
        /// 2's events, reloads and sets m_lastSelected to -1, and the events list is disabled.
        /// </summary>
        private void actionsListBox_SelectedIndexChanged(object sender, EventArgs e) 
        {
            int selectedCount = actionsListBox.SelectedIndices.Count;

            // Skipped while code moves or deletes rows, since indices are shifting.
            if (!m_internalListChange) 
            {     
	            int last_edit = m_lastSelected;

	            // Re-clicking the single selected row changes nothing, so the events are neither
	            // saved nor reloaded.
	            if (actionsListBox.SelectedIndex != last_edit || selectedCount != 1)
	            {
			        if (last_edit >= 0) {
				        UpdateEventsMap(last_edit);
			        }

			        m_systemSetup.PopulateEventsList(eventsListBox);

                    // -1 for none or several selected, so no multi-selection is ever written back
                    // as one action's events.
                    m_lastSelected = selectedCount == 1 ? actionsListBox.SelectedIndex : -1;
		        }

                // Re-evaluates whether the events controls may be used for the new selection.
                actionsListBox_Enter(sender, e);
            }
        }

        /// <summary>
        /// The events side is usable only with exactly one selected action that is neither a break
        /// nor a spacer; any other selection disables it.
        /// </summary>
        private void actionsListBox_Enter(object sender, EventArgs e)
        {
            if (actionsListBox.SelectedIndices.Count == 1)
            {
                EnableEventsList(!((actionsListBox.Items[actionsListBox.SelectedIndex] as ActionItem).IsSpecial()));
            }
            else
            {
                EnableEventsList(false);
            }
        }
        
        /// <summary>
        /// Callers set exactly one flag. Append wins, then insert, and any other call pushes to the
        /// top; pushFlag itself is never read. Each of the 23 event types has a case. Most open
        /// their dialog, a few are created directly, and a cancelled dialog leaves ea null, so
        /// nothing is added.
        /// </summary>
        private void AddNewEvent(bool appendFlag, bool insertFlag, bool pushFlag)
        {
            ExecuteAction ea = null;

            ExecuteAction item = eventComboBox.SelectedItem as ExecuteAction;

            if (item != null)
            {
                // The first selected action; the events controls are enabled only with one
                // selected. It is handed to the forms that need the action's context.
                ActionItem current = actionsListBox.SelectedItem as ActionItem;

                switch (item.GetActionType())
                {
                    case ExecuteAction.eActionType.ACTION_POSITIONMOUSE:
                        {
                            PositionMouseForm pmf = new PositionMouseForm();
                            pmf.SetupRecorded(m_systemOptions.RecordedPosition);

                            if (pmf.ShowDialog() == DialogResult.OK)
                            {
                                ea = pmf.GetPositionMouseAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_MOVEMOUSE:
                        {
                            MoveMouseForm mmf = new MoveMouseForm();
                            mmf.SetupRecorded(m_systemOptions.RecordedPosition);

                            if (mmf.ShowDialog() == DialogResult.OK)
                            {
                                ea = mmf.GetMoveMouseAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_OFFSETMOUSE:
                        {
                            OffsetMouseForm omf = new OffsetMouseForm();
                            omf.SetupRecorded(m_systemOptions.RecordedPosition);

                            if (omf.ShowDialog() == DialogResult.OK)
                            {
                                ea = omf.GetOffsetMouseAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_CLICKPOSITION:
                        {
                            ClickPositionForm cpf = new ClickPositionForm();
                            cpf.SetupRecorded(m_systemOptions.RecordedPosition);

                            if (cpf.ShowDialog() == DialogResult.OK)
                            {
                                ea = cpf.GetClickPositionAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_CLICK:

                        // With QuickClickMouseAdd set, a click event is added with default
                        // settings and no dialog; the same option covers double clicks below.
                        if (m_systemOptions.QuickClickMouseAdd)
                        {
                            ea = new ClickAction();
                        }
                        else
                        {
                            ClickActionForm caf = new ClickActionForm();

                            if (caf.ShowDialog() == DialogResult.OK)
                            {
                                ea = caf.GetClickAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_DBLCLICK:

                        if (m_systemOptions.QuickClickMouseAdd)
                        {
                            ea = new DoubleClickAction();
                        }
                        else
                        {
                            DoubleClickActionForm dcaf = new DoubleClickActionForm();

                            if (dcaf.ShowDialog() == DialogResult.OK)
                            {
                                ea = dcaf.GetDoubleClickAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_MOUSEDOWN:
                        ea = new MouseDownAction();
                        break;

                    case ExecuteAction.eActionType.ACTION_MOUSEUP:
                        ea = new MouseUpAction();
                        break;

                    case ExecuteAction.eActionType.ACTION_SENDTEXT:
                        {
                            SendTextForm stf = new SendTextForm();
                            stf.SetupForm(current, m_systemOptions);

                            if (stf.ShowDialog() == DialogResult.OK)
                            {
                                ea = stf.GetSendTextAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_SLEEP:

                        // QuickSleepAdd likewise skips the dialog for both sleep types.
                        if (m_systemOptions.QuickSleepAdd)
                        {
                            ea = new SleepAction();
                        }
                        else
                        {
                            SleepForm spf = new SleepForm();

                            if (spf.ShowDialog() == DialogResult.OK)
                            {
                                ea = spf.GetSleepAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_LONGSLEEP:

                        if (m_systemOptions.QuickSleepAdd)
                        {
                            ea = new LongSleepAction();
                        }
                        else
                        {
                            LongSleepForm lsf = new LongSleepForm();

                            if (lsf.ShowDialog() == DialogResult.OK)
                            {
                                ea = lsf.GetLongSleepAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_SENDKEY:
                        {
                            SendKeyForm skf = new SendKeyForm();

                            if (skf.ShowDialog() == DialogResult.OK)
                            {
                                ea = skf.GetSendKeyAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_COPYTEXT:
                        {
                            CopyTextForm ctf = new CopyTextForm();
                            ctf.SetupForm(current, m_systemOptions);

                            if (ctf.ShowDialog() == DialogResult.OK)
                            {
                                ea = ctf.GetCopyTextAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_CALLEVENTS:
                        {
                            CallActionForm caf = new CallActionForm();
                            // The call and match forms get an enumerator over the action rows so
                            // the user can choose a target action.
                            caf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());

                            if (caf.ShowDialog() == DialogResult.OK)
                            {
                                ea = caf.GetCallEventsAction();
                            }
                        }
                        break;
	
	                case ExecuteAction.eActionType.ACTION_REMATCH:
                        {
                            REMatchForm rmf = new REMatchForm();
                            rmf.AddSpecialStrings(m_systemOptions);
                            rmf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());

                            if (rmf.ShowDialog() == DialogResult.OK)
                            {
                                ea = rmf.GetREMatchAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_SEENSTRING:
                        {
                            SeenStringForm sf = new SeenStringForm();
                            sf.AddSpecialStrings(m_systemOptions);
                            sf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());

                            if (sf.ShowDialog() == DialogResult.OK)
                            {
                                ea = sf.GetSeenStringAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD:
                        ea = new EmptyClipboardAction();
                        break;

                    case ExecuteAction.eActionType.ACTION_STOP:
                        ea = new StopProcessingAction();
                        break;

	                case ExecuteAction.eActionType.ACTION_POPUPTEXT:
                        {
                            PopupTextForm ptf = new PopupTextForm();
                            ptf.AddSpecialStrings(m_systemOptions);

                            if (ptf.ShowDialog() == DialogResult.OK)
                            {
                                ea = ptf.GetPopupTextAction();
                            }
                        }
                        break;

	                case ExecuteAction.eActionType.ACTION_COMMENT:
                        {
                            CommentForm cmtf = new CommentForm();

                            if (cmtf.ShowDialog() == DialogResult.OK)
                            {
                        	    ea = cmtf.GetCommentAction();
                            }
                        }
                        break;

                    case ExecuteAction.eActionType.ACTION_UDPMESSAGE:
                        {
                            UDPMessageForm umf = new UDPMessageForm();
                            umf.SetupForm(current, m_systemOptions);

                            if (umf.ShowDialog() == DialogResult.OK)
                            {
                                ea = umf.GetUdpMessageAction();
                            }
                        }
                        break;

	                case ExecuteAction.eActionType.ACTION_RECORDPOSITION:
                        ea = new RecordPositionAction();
                        break;

                    case ExecuteAction.eActionType.ACTION_MEGACLICK:
                        {
                            MegaClickForm mcf = new MegaClickForm();

                            if (mcf.ShowDialog() == DialogResult.OK)
                            {
                                ea = mcf.GetMegaClickAction();
                            }
                        }
                        break;
                }

                if (ea != null)
                {
                    if (appendFlag)
                    {
                        eventsListBox.Items.Add(ea);
                    }
                    else if (insertFlag)
                    {
                        // The new event goes above the selected row: with row 2 selected it
                        // becomes row 2 and the old row 2 moves to 3. With no row selected the
                        // event is dropped.
                        if (eventsListBox.SelectedIndex >= 0)
                        {
                            eventsListBox.Items.Insert(eventsListBox.SelectedIndex, ea);
                        }
                    }
                    else
                    {
                        eventsListBox.Items.Insert(0, ea);
                    }

                    // Recomputed because the list may have just gone from empty to one row.
                    PushEventButton.Enabled = eventsListBox.Items.Count > 0;
                }
            }
        }

        private void AppendEventButton_Click(object sender, EventArgs e)
        {
            AddNewEvent(true, false, false);
        }

        private void InsertEventButton_Click(object sender, EventArgs e)
        {
            AddNewEvent(false, true, false);
        }

        private void PushEventButton_Click(object sender, EventArgs e)
        {
            AddNewEvent(false, false, true);
        }

        /// <summary>
        /// Reuses the file and password from the last Save As, after committing the shown events.
        /// Before any Save As has succeeded this runs Save As instead.
        /// </summary>
        private void saveConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(m_lastSaved))
            {
                if (actionsListBox.SelectedIndices.Count == 1)
                {
                    UpdateEventsMap(actionsListBox.SelectedIndex);
                }

                if (!m_systemSetup.Save(m_lastSaved, m_lastPassword))
                {
                    MessageBox.Show(
                        this, "Failed to save configuration successfully", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                }
            }
            else
            {
                saveConfigurationAsToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Runs before the save dialog closes. When encrypted configurations are allowed, a Yes
        /// from the password form stores its password in the dialog's Tag; any other answer cancels
        /// the event, which keeps the file dialog open. When they are not allowed, Tag stays null
        /// and the file is saved without a password.
        /// </summary>
        private void saveConfigurationAs_FileOk(object sender, CancelEventArgs e)
        {
            if (m_systemOptions.AllowEncConfigs)
            {
                /*
                 * If allowing the saving of encrypted configs, then we need to ask whether to save passworded or not
                 */

                SaveFileDialog sfd = (SaveFileDialog)sender;

                SavePasswordForm passwordForm = new SavePasswordForm();

                if (passwordForm.ShowDialog() == DialogResult.Yes)
                {
                    sfd.Tag = passwordForm.SavePassword();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// On success the name and password are remembered for Save. LastConfiguration is updated,
        /// and Save and Save Shortcut, which InitializeComponent starts disabled, are enabled. A
        /// failed save leaves all of these unchanged.
        /// </summary>
        private void saveConfigurationAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Title = "Save Configuration";
            sfd.Filter = "configuration files (*.cfg)|*.cfg|All files (*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;

            sfd.FileOk += new CancelEventHandler(saveConfigurationAs_FileOk);

            if (!string.IsNullOrWhiteSpace(m_lastSaved))
            {
                sfd.FileName = m_lastSaved;
            }

            // The FileOk handler has already run by the time OK comes back, so Tag holds the
            // password or null.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                if (actionsListBox.SelectedIndices.Count == 1)
                {
                    UpdateEventsMap(actionsListBox.SelectedIndex);
                }

                // Encrypted Configurations

                string password = (string)sfd.Tag;  // Set by the FileOk handler when encrypted configs are allowed

                if (!m_systemSetup.Save(sfd.FileName, password))
                {
                    MessageBox.Show(
                        this, "Failed to save configuration successfully", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                }
                else
                {
                    string filename = sfd.FileName;
    
                    m_lastSaved = filename;
                    m_lastPassword = password;

                    m_systemOptions.LastConfiguration = filename;

                    saveConfigurationToolStripMenuItem.Enabled = true;
                    saveShortcutToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Appends a recorded event to the shown events and returns its index; callers then select
        /// that row so the latest event stays in view.
        /// </summary>
        private int RecordingEventAdd(ExecuteAction ea)
        {
            return eventsListBox.Items.Add(ea);
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive here before the focused control.
        /// Move recording is checked first, then point recording; otherwise F5 starts a run.
        /// </summary>
        private void AutoClickForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_recordMovesStage > 0)
            {
                if (e.KeyCode == Keys.Space)
                {
                    StatusLabel.Text = "Set Offset [SPACE], Mouse Down/Up [D/U], Comment [C]";

                    int idx;

                    // The first SPACE only fixes the start: it becomes both the total's reference
                    // and the origin of the first move, and no event is added.
                    if (m_recordMovesStage == 1)
                    {
                        m_recordMovesStage = 2;

                        m_movestart_x = global_x;
                        m_movestart_y = global_y;

                        m_origin_x = m_movestart_x;
                        m_origin_y = m_movestart_y;
                        e.SuppressKeyPress = true;
                        return;
                    }

                    // Each later SPACE records the step from the previous press: start 100,100
                    // then SPACE at 150,120 adds Move 50,20, and SPACE at 150,200 then adds Move
                    // 0,80.
                    int x = global_x;
                    int y = global_y;

                    int offset_x = x - m_origin_x;
                    int offset_y = y - m_origin_y;

                    MoveMouseAction ea = new MoveMouseAction("Move", 0);

                    ea.Setup(offset_x, offset_y);

                    idx = RecordingEventAdd(ea);

                    // The origin moves to this press so the next move is relative to it, while
                    // m_movestart stays fixed.
                    m_origin_x = x;
                    m_origin_y = y;

                    if (idx >= 0)
                    {
                        eventsListBox.SelectedIndex = idx;
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    int idx = RecordingEventAdd(new CommentAction("Move Comment"));

                    if (idx >= 0)
                    {
                        eventsListBox.SelectedIndex = idx;
                    }
                }
                else if (e.KeyCode == Keys.D)
                {
                    int idx = RecordingEventAdd(new MouseDownAction());

                    if (idx >= 0)
                    {
                        eventsListBox.SelectedIndex = idx;
                    }
                }
                else if (e.KeyCode == Keys.U)
                {
                    int idx = RecordingEventAdd(new MouseUpAction());

                    if (idx >= 0)
                    {
                        eventsListBox.SelectedIndex = idx;
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    StatusLabel.Text = "Recording Stopped";
                    StopMouseMonitoring();
                }

                // Every key is marked handled, with its key press suppressed, while recording
                // moves, so no other control sees D, U, C or SPACE.
                e.SuppressKeyPress = true;
            }
            else if (m_recordPointStage > 0)
            {
                // In point recording only SPACE and Escape do anything; every other key is
                // swallowed without effect.
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Escape)
                {
                    if (e.KeyCode == Keys.Space)
                    {
                        int new_x = global_x;
                        int new_y = global_y;

                        // Absolute actions store the raw pointer position from a single press;
                        // relative actions need a start press and then an offset press.
                        if (!m_recordAction.IsAbsolute())
                        {
                            if (m_recordPointStage == 1)
                            {
                                StatusLabel.Text = "\"" + GetRecordDesc() + "\" - Set Offset [SPACE]";
                                m_recordPointStage = 2;

                                m_origin_x = global_x;
                                m_origin_y = global_y;
                                e.SuppressKeyPress = true;
                                return;
                            }
                            else
                            {
                                // Example: start 400,300 and second press at 420,310 store 20,10.
                                new_x = global_x - m_origin_x;
                                new_y = global_y - m_origin_y;
                            }
                        }

                        m_recordAction.Setup(new_x, new_y);

                        string offsets = string.Format("{0},{1}", new_x, new_y);

                        StatusLabel.Text = "Set \"" + GetRecordDesc() + "\" to " + offsets;

                        // Reloaded so the row shows its newly set point.
                        m_systemSetup.PopulateEventsList(eventsListBox);
                        // Stopping first returns the stage to 0, so if RunOrResetSetup hands
                        // another unset action to the callback, SetActionPoint starts monitoring
                        // afresh for it.
                        StopMouseMonitoring();

                        AutoClickSetupCallback acc = new AutoClickSetupCallback(this);

                        if (m_systemSetup.RunOrResetSetup(acc, true, false) < 0)
                        {
                            // If we didn't complete then do "Run Setup" step by step
                            runSetupToolStripMenuItem.PerformClick();
                        }
                        else
                        {
                            // The message waits for this key's key-up (AutoClickForm_KeyUp), so
                            // that neither its key press nor its key-up reaches the message.
                            m_showSetupComplete = true;
                        }
                    }
                    else
                    {
                        StatusLabel.Text = "Setup aborted!";
                        StopMouseMonitoring();
                    }
                }

                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 is handled only when neither kind of recording is active, where it does the
                // same as the Go button.
                GoButton_Click(sender, e);
                e.Handled = true;
            }
        }

        private void AutoClickForm_KeyUp(object sender, KeyEventArgs e)
        {
            // Under Mono a focused button clicks on a SPACE key-up even when it is disabled and
            // never saw the key-down, so the key-ups of the recording keys are handled here too.
            if (m_recordMovesStage > 0 || m_recordPointStage > 0 || m_showSetupComplete)
            {
                e.Handled = true;
            }

            if (m_showSetupComplete)
            {
                m_showSetupComplete = false;

                // This blocks until dismissed; the status text is cleared only afterwards.
                MessageBox.Show(
                    "All click points have now been set", "Setup Complete", MessageBoxButtons.OK, MessageBoxIcon.Information
                );

                StatusLabel.Text = "";
            }
        }

        /// <summary>
        /// CheckSetup returning 0 starts the run, 1 means no actions are selected, and any other
        /// value is reported as a duplicated shortcut key.
        /// </summary>
        private void GoButton_Click(object sender, EventArgs e)
        {
            int l = m_systemSetup.CheckSetup();

            if (l == 0)
            {
                StartRunning();
            }
            else if (l == 1)
            {
                MessageBox.Show(this, "No Actions Selected.", "No Items!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(this, "Shortcut key has been duplicated.", "Shortcut Duplicated!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets each item from the selected event row. With five rows and the last selected, Move
        /// Down is off; with the first selected, Move Up is off. With no selection, only Record
        /// Moves stays enabled.
        /// </summary>
        private void EventPopupMenu_Opening(object sender, CancelEventArgs e)
        {
            if (eventsListBox.Items.Count > 0 && eventsListBox.SelectedIndex >= 0)
            {
                ContextMenuStrip cms = (ContextMenuStrip)sender;

                if (cms != null)
                {
                    // Remembered so Preview Position can return the pointer here afterwards.
                    m_lastEventPopupPosition = cms.Location;
                }

                PopupDeleteEventAction.Enabled = true;
                PopupMoveUpEventAction.Enabled = eventsListBox.SelectedIndex > 0;

                int items = eventsListBox.Items.Count - 1;

                PopupMoveDownEventAction.Enabled = eventsListBox.SelectedIndex < items;

                OffsetAction oa = eventsListBox.Items[eventsListBox.SelectedIndex] as OffsetAction;

                // Reset needs an offset event whose point is set, and Preview additionally needs
                // an absolute one; every other row type gets neither.
                if (oa != null && oa.IsSetup())
                {
                    PopupResetEventAction.Enabled = true;
                    PopupPreviewPositionEventAction.Enabled = oa.IsAbsolute();
                }
                else
                {
                    PopupResetEventAction.Enabled = false;
                    PopupPreviewPositionEventAction.Enabled = false;
                }
            }
            else
            {
                PopupDeleteEventAction.Enabled = false;
                PopupMoveUpEventAction.Enabled = false;
                PopupMoveDownEventAction.Enabled = false;

                PopupResetEventAction.Enabled = false;
                PopupPreviewPositionEventAction.Enabled = false;
            }

            // Recording appends to the list, so it needs no selection or existing rows.
            PopupRecordMovesEventAction.Enabled = true;
        }

        /// <summary>
        /// Has no guard of its own and relies on the menu disabling Delete without a selection. The
        /// selection stays at the same index, or moves to the new last row: deleting index 4 of 5
        /// selects index 3, and deleting the only row selects -1.
        /// </summary>
        private void PopupDeleteEventAction_Click(object sender, EventArgs e)
        {
            int currIdx = eventsListBox.SelectedIndex;

            eventsListBox.Items.RemoveAt(currIdx);

            if (currIdx >= eventsListBox.Items.Count)
            {
                eventsListBox.SelectedIndex = eventsListBox.Items.Count - 1;
            }
            else
            {
                eventsListBox.SelectedIndex = currIdx;
            }
        }

        /// <summary>
        /// Moves the row by removing and re-inserting it, e.g. index 3 goes to 2 and the row that
        /// was at 2 goes to 3, then selects it again.
        /// </summary>
        private void PopupMoveUpEventAction_Click(object sender, EventArgs e)
        {
            if (eventsListBox.Items.Count > 0 && eventsListBox.SelectedIndex > 0)
            {
                int currIdx = eventsListBox.SelectedIndex;

                object ea = eventsListBox.Items[eventsListBox.SelectedIndex];  // Save a reference
                eventsListBox.Items.RemoveAt(eventsListBox.SelectedIndex);

                int newIdx = currIdx - 1;

                eventsListBox.Items.Insert(newIdx, ea);
                eventsListBox.SelectedIndex = newIdx;           // Force it to be selected!
            }
        }

        /// <summary>
        /// Mirror of moving up: allowed only when a row is selected and is not the last.
        /// </summary>
        private void PopupMoveDownEventAction_Click(object sender, EventArgs e)
        {
            if (eventsListBox.Items.Count > 0)
            {
                int items = eventsListBox.Items.Count - 1;

                if (eventsListBox.SelectedIndex >= 0 && eventsListBox.SelectedIndex < items)
                {
                    int currIdx = eventsListBox.SelectedIndex;

                    object ea = eventsListBox.Items[eventsListBox.SelectedIndex];  // Save a reference
                    eventsListBox.Items.RemoveAt(eventsListBox.SelectedIndex);

                    int newIdx = currIdx + 1;

                    eventsListBox.Items.Insert(newIdx, ea);
                    eventsListBox.SelectedIndex = newIdx;           // Force it to be selected!
                }
            }
        }

        /// <summary>
        /// Storing the same object back redraws the row so its text shows the point as unset.
        /// </summary>
        private void PopupResetEventAction_Click(object sender, EventArgs e)
        {
            if (eventsListBox.Items.Count > 0 && eventsListBox.SelectedIndex < eventsListBox.Items.Count)
            {
                OffsetAction oa = eventsListBox.Items[eventsListBox.SelectedIndex] as OffsetAction;

                if (oa != null)
                {
                    oa.ResetSetup();
                    eventsListBox.Items[eventsListBox.SelectedIndex] = oa;
                }
            }
        }

        /// <summary>
        /// Only for an absolute offset event whose point is set. It jiggles the pointer around that
        /// screen point for 60 steps, then puts the pointer back where the context menu opened.
        /// </summary>
        private void PopupPreviewPositionEventAction_Click(object sender, EventArgs e)
        {
            if (eventsListBox.Items.Count > 0 && eventsListBox.SelectedIndex < eventsListBox.Items.Count)
            {
                OffsetAction oa = eventsListBox.Items[eventsListBox.SelectedIndex] as OffsetAction;

                if (oa != null && oa.IsSetup() && oa.IsAbsolute())
                {
                    uint t = 0;

                    while (t < 60)      // 60 steps @ 50ms, nudging the mouse around the point
                    {
                        Point pt = new Point(oa.GetXPos(), oa.GetYPos());

                        // t & 7 cycles through 0 to 7, and subtracting 1 gives the case. 0 matches
                        // no case (the subtraction is unsigned), so the eight-step cycle is
                        // centre, up, centre, left, centre, down, centre, right, and 60 steps run
                        // seven full cycles and half of an eighth.
                        switch ((t & 7) - 1 )
                        {
                            case 0:
                                pt.Offset(0, -1);
                                break;

                            case 1:
                                break;

                            case 2:
                                pt.Offset(-1, 0);
                                break;

                            case 3:
                                break;

                            case 4:
                                pt.Offset(0, 1);
                                break;

                            case 5:
                                break;

                            case 6:
                                pt.Offset(1, 0);
                                break;
                        }

                        Cursor.Position = pt;
                        Module1.Sleep(50);

                        ++t;
                    }

                    // The pointer goes back only when both coordinates of the remembered spot are
                    // positive. Resetting to 0,0 makes the return happen once per menu opening.
                    if (m_lastEventPopupPosition.X > 0 && m_lastEventPopupPosition.Y > 0)
                    {
                        Cursor.Position = m_lastEventPopupPosition;
                        m_lastEventPopupPosition = new Point(0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the dialog for the row's type, filled from the event. On OK, UpdateAction copies
        /// the result into the existing object, so the row keeps the same instance, and storing it
        /// back redraws its text.
        /// </summary>
        private void eventsListBox_DoubleClick(object sender, EventArgs e)
        {
            if (eventsListBox.Items.Count > 0 && eventsListBox.SelectedIndex >= 0)
            {
                ActionItem current = actionsListBox.SelectedItem as ActionItem;

                ExecuteAction oa = eventsListBox.Items[eventsListBox.SelectedIndex] as ExecuteAction;

                if (oa != null)
                {
                    switch (oa.GetActionType())
                    {
                        case ExecuteAction.eActionType.ACTION_POSITIONMOUSE:
                            {
                                PositionMouseAction pma = oa as PositionMouseAction;

                                PositionMouseForm pmf = new PositionMouseForm();
                                pmf.SetupRecorded(m_systemOptions.RecordedPosition);
                                pmf.PopulateForm(pma);

                                if (pmf.ShowDialog() == DialogResult.OK)
                                {
                                    pma.UpdateAction(pmf.GetPositionMouseAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = pma;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_MOVEMOUSE:
                            {
                                MoveMouseAction mma = oa as MoveMouseAction;

                                MoveMouseForm mmf = new MoveMouseForm();
                                mmf.SetupRecorded(m_systemOptions.RecordedPosition);
                                mmf.PopulateForm(mma);

                                if (mmf.ShowDialog() == DialogResult.OK)
                                {
                                    mma.UpdateAction(mmf.GetMoveMouseAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = mma;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_OFFSETMOUSE:
                            {
                                OffsetMouseAction oma = oa as OffsetMouseAction;

                                OffsetMouseForm omf = new OffsetMouseForm();
                                omf.SetupRecorded(m_systemOptions.RecordedPosition);
                                omf.PopulateForm(oma);

                                if (omf.ShowDialog() == DialogResult.OK)
                                {
                                    oma.UpdateAction(omf.GetOffsetMouseAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = oma;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_CLICKPOSITION:
                            {
                                ClickPositionAction cpa = oa as ClickPositionAction;

                                ClickPositionForm cacf = new ClickPositionForm();
                                cacf.SetupRecorded(m_systemOptions.RecordedPosition);
                                cacf.PopulateForm(cpa);

                                if (cacf.ShowDialog() == DialogResult.OK)
                                {
                                    cpa.UpdateAction(cacf.GetClickPositionAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = cpa;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_CLICK:
                            {
                                ClickAction ca = oa as ClickAction;

                                ClickActionForm caf = new ClickActionForm();
                                caf.PopulateForm(ca);

                                if (caf.ShowDialog() == DialogResult.OK)
                                {
                                    ca.UpdateAction(caf.GetClickAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = ca;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_DBLCLICK:
                            {
                                DoubleClickAction dca = oa as DoubleClickAction;

                                DoubleClickActionForm dcaf = new DoubleClickActionForm();
                                dcaf.PopulateForm(dca);

                                if (dcaf.ShowDialog() == DialogResult.OK)
                                {
                                    dca.UpdateAction(dcaf.GetDoubleClickAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = dca;
                                }
                            }
                            break;

                        // These four types have no settings, so they only report that.
                        case ExecuteAction.eActionType.ACTION_MOUSEDOWN:
                        case ExecuteAction.eActionType.ACTION_MOUSEUP:
                        case ExecuteAction.eActionType.ACTION_EMPTYCLIPBOARD:
                        case ExecuteAction.eActionType.ACTION_RECORDPOSITION:
                            {
                                MessageBox.Show(this, "Nothing configurable.", "All Done!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_SENDTEXT:
                            {
                                SendTextAction sta = oa as SendTextAction;

                                SendTextForm stf = new SendTextForm();
                                stf.SetupForm(current, m_systemOptions);
                                stf.PopulateForm(sta);

                                if (stf.ShowDialog() == DialogResult.OK)
                                {
                                    sta.UpdateAction(stf.GetSendTextAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = sta;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_SLEEP:
                            {
                                SleepAction sa = oa as SleepAction;

                                SleepForm sf = new SleepForm();
                                sf.PopulateForm(sa);

                                if (sf.ShowDialog() == DialogResult.OK)
                                {
                                    sa.UpdateAction(sf.GetSleepAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = sa;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_LONGSLEEP:
                            {
                                LongSleepAction lsa = oa as LongSleepAction;

                                LongSleepForm lsf = new LongSleepForm();
                                lsf.PopulateForm(lsa);

                                if (lsf.ShowDialog() == DialogResult.OK)
                                {
                                    lsa.UpdateAction(lsf.GetLongSleepAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = lsa;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_SENDKEY:
                            {
                                SendKeyAction ska = oa as SendKeyAction;

                                SendKeyForm skf = new SendKeyForm();
                                skf.PopulateForm(ska);

                                if (skf.ShowDialog() == DialogResult.OK)
                                {
                                    ska.UpdateAction(skf.GetSendKeyAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = ska;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_COPYTEXT:
                            {
                                CopyTextAction cta = oa as CopyTextAction;

                                CopyTextForm ctf = new CopyTextForm();
                                ctf.SetupForm(current, m_systemOptions);
                                ctf.PopulateForm(cta);

                                if (ctf.ShowDialog() == DialogResult.OK)
                                {
                                    cta.UpdateAction(ctf.GetCopyTextAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = cta;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_CALLEVENTS:
                            {
                                CallEventsAction cea = oa as CallEventsAction;

                                CallActionForm caf = new CallActionForm();
                                caf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());
                                caf.PopulateForm(cea);

                                if (caf.ShowDialog() == DialogResult.OK)
                                {
                                    cea.UpdateAction(caf.GetCallEventsAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = cea;
                                }
                            }
                            break;


                        case ExecuteAction.eActionType.ACTION_REMATCH:
                            {
                                REMatchAction rma = oa as REMatchAction;

                                REMatchForm rmf = new REMatchForm();
                                rmf.AddSpecialStrings(m_systemOptions);
                                rmf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());
                                rmf.PopulateForm(rma);

                                if (rmf.ShowDialog() == DialogResult.OK)
                                {
                                    rma.UpdateAction(rmf.GetREMatchAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = rma;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_SEENSTRING:
                            {
                                SeenStringAction ssa = oa as SeenStringAction;

                                SeenStringForm sf = new SeenStringForm();
                                sf.AddSpecialStrings(m_systemOptions);
                                sf.PopulateActionsCombo(actionsListBox.Items.GetEnumerator());
                                sf.PopulateForm(ssa);

                                if (sf.ShowDialog() == DialogResult.OK)
                                {
                                    ssa.UpdateAction(sf.GetSeenStringAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = ssa;
                                }
                            }
                            break;

                        // A stop event has no settings and no dialog, and double-clicking it does
                        // nothing.
                        case ExecuteAction.eActionType.ACTION_STOP:
                            {
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_POPUPTEXT:
                            {
                                PopupTextAction pta = oa as PopupTextAction;

                                PopupTextForm ptf = new PopupTextForm();
                                ptf.AddSpecialStrings(m_systemOptions);
                                ptf.PopulateForm(pta);

                                if (ptf.ShowDialog() == DialogResult.OK)
                                {
                                    pta.UpdateAction(ptf.GetPopupTextAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = pta;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_COMMENT:
                            {
                                CommentAction cmta = oa as CommentAction;

                                CommentForm cmtf = new CommentForm();
                                cmtf.PopulateForm(cmta);

                                if (cmtf.ShowDialog() == DialogResult.OK)
                                {
                                    cmta.UpdateAction(cmtf.GetCommentAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = cmta;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_UDPMESSAGE:
                            {
                                UdpMessageAction umta = oa as UdpMessageAction;

                                UDPMessageForm umf = new UDPMessageForm();
                                umf.SetupForm(current, m_systemOptions);
                                umf.PopulateForm(umta);

                                if (umf.ShowDialog() == DialogResult.OK)
                                {
                                    umta.UpdateAction(umf.GetUdpMessageAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = umta;
                                }
                            }
                            break;

                        case ExecuteAction.eActionType.ACTION_MEGACLICK:
                            {
                                MegaClickAction mca = oa as MegaClickAction;

                                MegaClickForm mcf = new MegaClickForm();
                                mcf.PopulateForm(mca);

                                if (mcf.ShowDialog() == DialogResult.OK)
                                {
                                    mca.UpdateAction(mcf.GetMegaClickAction());
                                    eventsListBox.Items[eventsListBox.SelectedIndex] = mca;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the action menu from the selection. selectCount is never negative, so the first
        /// branch runs whenever the list has rows.
        /// </summary>
        private void ActionsPopupMenu_Opening(object sender, CancelEventArgs e)
        {
            int selectCount = actionsListBox.SelectedIndices.Count;

            if (actionsListBox.Items.Count > 0 && selectCount >= 0)
            {
                // Edit and Duplicate need exactly one action that is neither a break nor a spacer.
                if (selectCount == 1)
                {
                    // One action and only one action selected
                    bool nonSpecial = !((actionsListBox.Items[actionsListBox.SelectedIndex] as ActionItem).IsSpecial());

                    PopupEditActionMenuItem.Enabled = nonSpecial;
                    PopupDuplicateActionMenuItem.Enabled = PopupEditActionMenuItem.Enabled;

                    // Ok we can move this action up
                    moveUpToolStripMenuItem.Enabled = actionsListBox.SelectedIndex > 0;

                    int items = actionsListBox.Items.Count - 1;

                    moveDownToolStripMenuItem.Enabled = actionsListBox.SelectedIndex < items;
                }
                else
                {
                    // With none or several selected, Edit and Duplicate are off, and moving is
                    // allowed only for a contiguous block.
                    PopupEditActionMenuItem.Enabled = false;
                    PopupDuplicateActionMenuItem.Enabled = false;

                    // Find the first and last selected indices

                    int i, before = actionsListBox.Items.Count << 1, after = -1, n = 0;

                    // before starts at twice the row count, above any index, and after at -1; the
                    // loop narrows them to the lowest and highest selected index.
                    if (0 < actionsListBox.SelectedIndices.Count)
                    {
                        do
                        {
                            i = actionsListBox.SelectedIndices[n];

                            if (i < before) before = i;
                            if (i > after) after = i;
                        } while (++n < actionsListBox.SelectedIndices.Count);
                    }

                    // Contiguous when the span equals the count minus one: rows 2, 3 and 4 give 4
                    // - 2 = 2, which equals 3 - 1, but rows 2 and 4 give 2, which does not equal
                    // 1.
                    if (after - before == (actionsListBox.SelectedIndices.Count - 1))
                    {
                        moveUpToolStripMenuItem.Enabled = before > 0;
                        moveDownToolStripMenuItem.Enabled = after < (actionsListBox.Items.Count - 1);
                    }
                    else
                    {
                        moveUpToolStripMenuItem.Enabled = false;
                        moveDownToolStripMenuItem.Enabled = false;
                    }
                }

                // Delete is on whenever the list has rows; the delete handler itself does nothing
                // without a selection.
                PopupDeleteActionMenuItem.Enabled = true;

                // Work out if buttons are all enabled, checked or indeterminate
                int total = 0, totalenabled = 0;

                // Counts the selected actions that are neither breaks nor spacers, and how many of
                // them are enabled.
                IEnumerator ie = actionsListBox.SelectedItems.GetEnumerator();

                if (ie.MoveNext()) 
                {
                	do {
	                        ActionItem ai = ie.Current as ActionItem;

                        if (!ai.IsSpecial())
                        {
	                        ++total;

	                        if (ai.Enabled)
	                        {
	                            ++totalenabled;
	                        }
                        }
                    } while (ie.MoveNext());

					// Enabled only if at least one selected row can be enabled or disabled.
					PopupEnableActionMenuItem.Enabled = (total > 0);
				} else {
					// Got no items so kill it all what so ever
					PopupEnableActionMenuItem.Enabled = false;
				}
				
                // 0 enabled gives unchecked, all enabled (3 of 3) gives checked, and a mix (1 of
                // 3) gives indeterminate.
                if (totalenabled == 0)
                {
                    PopupEnableActionMenuItem.CheckState = CheckState.Unchecked;
                }
                else
                {
                    if (totalenabled < total)
                    {
                        PopupEnableActionMenuItem.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        PopupEnableActionMenuItem.CheckState = CheckState.Checked;
                    }
                }
            }
            else
            {
                // An empty list turns every action item off.
                PopupEnableActionMenuItem.Enabled = false;
                PopupEnableActionMenuItem.CheckState = CheckState.Unchecked;

                PopupEditActionMenuItem.Enabled = false;
                PopupDeleteActionMenuItem.Enabled = false;
                PopupDuplicateActionMenuItem.Enabled = false;
                moveUpToolStripMenuItem.Enabled = false;
                moveDownToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles as a group, ignoring breaks and spacers: if no selected action is enabled they
        /// are all enabled, otherwise all are disabled. With 1 of 3 enabled, the click disables all
        /// three.
        /// </summary>
        private void PopupEnableActionMenuItem_Click(object sender, EventArgs e)
        {
            IEnumerator ie = actionsListBox.SelectedItems.GetEnumerator();

            int total = 0;

            if (ie.MoveNext())
            {
                do
                {
                    ActionItem ai = ie.Current as ActionItem;
	
	                if (!ai.IsSpecial()) 
                    {
                		if (ai.Enabled) 
                        {
                			++total;
                		}
                    }
                } while (ie.MoveNext());
            }

            // Enable all when none are enabled, otherwise disable all
            bool enable = total == 0;

            // Rewinds the same enumerator for the second pass over the selection.
            ie.Reset();
            
            if (ie.MoveNext()) 
            {     
	            // Toggle all the buttons
	            do {
	  		        ActionItem ai = ie.Current as ActionItem;
	  		
                    if (!ai.IsSpecial())
	                {
			            ai.Enabled = enable;
		            }
                } while (ie.MoveNext());
            }

            // The rows are owner-drawn with colours that depend on Enabled, so they must be
            // redrawn.
            actionsListBox.Refresh();
        }

        /// <summary>
        /// Removes every selected row and, for named actions, their map entries. m_lastSelected is
        /// cleared so none of the removed actions' shown events are written back.
        /// </summary>
        private void PopupDeleteActionMenuItem_Click(object sender, EventArgs e)
        {
            if (actionsListBox.SelectedIndices.Count != 0)
            {
                // The lowest selected index; afterwards the row that slides into it becomes the
                // selection.
                int deletedIdx = actionsListBox.SelectedIndex;

                m_lastSelected = -1;

                m_internalListChange = true;
                actionsListBox.BeginUpdate();

                // Rows are removed from the highest selected index down, because removing a lower
                // row first would shift the higher ones: with rows 1 and 3 selected, 3 goes first,
                // then 1.
                for (int deleteCount = actionsListBox.SelectedIndices.Count - 1; deleteCount >= 0; --deleteCount)
                {
                    int deleteMe = actionsListBox.SelectedIndices[deleteCount];
                    ActionItem ai = actionsListBox.Items[deleteMe] as ActionItem;

                    if (!ai.IsSpecial())
                    {
                	    m_systemSetup.Remove(ai.Name);
                    }

                    actionsListBox.Items.RemoveAt(deleteMe);
                }

                actionsListBox.EndUpdate();
                m_internalListChange = false;

                // Setting SelectedIndex here, with m_internalListChange cleared, runs the
                // selection handler, which loads the events of the newly selected action.
                if (actionsListBox.Items.Count <= 0)
                {
                    actionsListBox.SelectedIndex = -1;
                    eventsListBox.Items.Clear();

                    EnableEventsList(false);
                }
                else
                {
                    if (deletedIdx >= actionsListBox.Items.Count)
                    {
                        actionsListBox.SelectedIndex = actionsListBox.Items.Count - 1;
                    }
                    else
                    {
                        actionsListBox.SelectedIndex = deletedIdx;
                    }
                }
            }
        }

        /// <summary>
        /// Refuses when no action row is enabled. Otherwise it commits the shown events and asks
        /// SystemSetup to walk the setup through the same callback as recording, with false as the
        /// second argument, where StartRunning and the recording path pass true.
        /// </summary>
        private void runSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uint enabled = 0;

            IEnumerator ie = actionsListBox.Items.GetEnumerator();

            if (ie.MoveNext()) 
            {
            	do {
		    		ActionItem ai = ie.Current as ActionItem;

                    if (ai.Enabled)
		    		{
                        ++enabled;
                    }
                } while (ie.MoveNext());
            }

            if (enabled == 0)
            {
                MessageBox.Show(this, "No Actions Selected.", "No Items!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

		    if (actionsListBox.SelectedIndices.Count == 1)
		    {
		        UpdateEventsMap(actionsListBox.SelectedIndex);
		    }

		    AutoClickSetupCallback acsCallback = new AutoClickSetupCallback(this);
		    int l = m_systemSetup.RunOrResetSetup(acsCallback, false, false);

            // A negative result shows nothing here; 0 means no event needed setup, and a positive
            // result reports it as complete.
            if (l >= 0)
	        {
	            if (l > 0)
	            {
	                MessageBox.Show(this, "Setup is complete, reset events if required.", "Setup Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
	            }
                else
	            {
	                MessageBox.Show(this, "No events require setup.", "Setup Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
	            }
	        }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.SetSystemOption(m_systemOptions);
            af.ShowDialog();
        }

        /// <summary>
        /// Forms shown with ShowDialog are not disposed when closed, so it is disposed here; the
        /// options change only on OK.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm of = new OptionsForm();

            of.SetupForm(true, m_systemOptions);

            if (of.ShowDialog() == DialogResult.OK)
            {
                of.ApplyOptions(m_systemOptions);
            }
            of.Dispose();
        }

        /// <summary>
        /// Owner-drawn rows: breaks are blue and right-aligned, spacers blue, disabled actions red
        /// and struck through, and enabled ones black.
        /// </summary>
        private void actionsListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index >= 0 && e.Index < actionsListBox.Items.Count)
            {
                ActionItem ai = actionsListBox.Items[e.Index] as ActionItem;

                Brush mybrush = Brushes.Black;
                Font f = e.Font;

                StringFormat sf = StringFormat.GenericDefault;

                StringAlignment b = sf.Alignment;

                if (ai.IsBreak())
                {
                    mybrush = Brushes.Blue;
                    sf.Alignment = StringAlignment.Far;
                }
                else
                {
                    if (ai.IsSpace())
                    {
                        mybrush = Brushes.Blue;
                    }
                    else
                    {
                        if (!ai.Enabled)
                        {
                            mybrush = Brushes.Red;
                            // A new font only for a disabled row; it is disposed after drawing,
                            // and e.Font is left alone.
                            f = new Font(e.Font, FontStyle.Strikeout);
                        }
                    }
                }

                RectangleF r = e.Bounds;

                e.Graphics.DrawString(actionsListBox.Items[e.Index].ToString(), f, mybrush, r, sf);

                // The strikeout font was made for this row alone.
                if (f != e.Font)
                {
                    f.Dispose();
                }

                // Alignment goes back to its value from before this row changed it.
                sf.Alignment = b;

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Edit in the menu runs the same code as double-clicking the action.
        /// </summary>
        private void PopupEditActionMenuItem_Click(object sender, EventArgs e)
        {
            actionsListBox_DoubleClick(sender, e);
        }

        /// <summary>
        /// Edits the one selected named action. A rename to a name already in the list is refused
        /// before anything changes.
        /// </summary>
        private void actionsListBox_DoubleClick(object sender, EventArgs e)
        {
            if (actionsListBox.SelectedIndices.Count == 1)
            {
                ActionItem ai = actionsListBox.SelectedItem as ActionItem;

                if (ai != null && !ai.IsSpecial())
                {
                    EditActionForm eaf = new EditActionForm();

                    SystemOptions so = m_systemOptions;

                    eaf.PopulateForm(ai, so.ButtonWidth, so.ButtonHeight);

                    if (eaf.ShowDialog() == DialogResult.OK)
                    {
                        ActionItem oai = eaf.GetActionItem();

                        // The order matters: the shown events are committed under the old name,
                        // MoveEvents moves them to the new name, and only then does ai.Update
                        // rename the row. Renaming first would commit the events under a name the
                        // map does not have yet.
                        if (ai.Name != oai.Name)
                        {
                            // Check list doesn't already exist

                            if (actionsListBox.Items.IndexOf(oai.Name) >= 0)
                            {
                                MessageBox.Show(
                                    this, "Entered action name already exists!", "Duplicate Action", MessageBoxButtons.OK, MessageBoxIcon.Warning
                                );
                                return;
                            }

                            // Update from the current selection - using ai here before update
                            UpdateEventsMap(actionsListBox.SelectedIndex);

                            // Update the contents of the ListBox and the Map before we update the event
                            m_systemSetup.MoveEvents(ai.Name, oai.Name);
                        }

                        // Update the event
                        ai.Update(oai);

                        // Update the system options
                        eaf.UpdateSystemOptions(m_systemOptions);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected block up one by taking the row above it and re-inserting it below the
        /// block. With rows 3 and 4 selected, row 2 goes to index 4, and the block ends up at 2 and
        /// 3.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (actionsListBox.Items.Count > 0 && actionsListBox.SelectedIndex > 0)
            {
                int m = m_lastSelected;

                // The shown events are saved to the map first, and m_lastSelected is cleared,
                // because after the move that index no longer points at the same action; it is
                // set again to the action's new index once the rows have moved.
                if (m >= 0)
                {
                    UpdateEventsMap(m);
                    m_lastSelected = -1;
                }

                int i, before = actionsListBox.Items.Count << 1, after = -1, n = 0;

                if (0 < actionsListBox.SelectedIndices.Count)
                {
                    do
                    {
                        i = actionsListBox.SelectedIndices[n];

                        if (i < before) before = i;
                        if (i > after) after = i;
                    } while (++n < actionsListBox.SelectedIndices.Count);
                }

                int p1 = before - 1;

                // Only a contiguous block that is not already at the top moves; otherwise nothing
                // changes.
                if (actionsListBox.SelectedIndices.Count + p1 == after && before > 0)
                {
                    object ea = actionsListBox.Items[p1];

                    m_internalListChange = true;
                    actionsListBox.Items.RemoveAt(p1);
                    actionsListBox.Items.Insert(after, ea);

                    // The moved block is selected again at its new place, p1 to after - 1.
                    actionsListBox.ClearSelected();
                    for (i = p1; i < after; ++i) actionsListBox.SetSelected(i, true);
                    // Only a single selection had m_lastSelected; p1 is that action's new index.
                    if (m >= 0) m_lastSelected = p1;

                    m_internalListChange = false;
                }
            }
        }

        /// <summary>
        /// Moves the block down one by taking the row below it and re-inserting it above the block.
        /// With rows 3 and 4 selected in ten rows, row 5 goes to index 3, and the block ends up at
        /// 4 and 5.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (actionsListBox.Items.Count > 0)
            {
                int n = actionsListBox.Items.Count - 1;

                if (actionsListBox.SelectedIndex < n)
                {
                    int m = m_lastSelected;

                    if (m >= 0)
                    {
                        UpdateEventsMap(m);
                        m_lastSelected = -1;
                    }

                    int i, before = actionsListBox.Items.Count << 1, after = -1, n1 = 0;

                    if (0 < actionsListBox.SelectedIndices.Count)
                    {
                        do
                        {
                            i = actionsListBox.SelectedIndices[n1];

                            if (i < before) before = i;
                            if (i > after) after = i;
                        } while (++n1 < actionsListBox.SelectedIndices.Count);
                    }

                    // Only a contiguous block that does not already end on the last row moves.
                    if (before + actionsListBox.SelectedIndices.Count - 1 == after && after < (actionsListBox.Items.Count - 1))
                    {
                        int p1 = after + 1;

                        object ea = actionsListBox.Items[p1];

                        m_internalListChange = true;
                        actionsListBox.Items.RemoveAt(p1);
                        actionsListBox.Items.Insert(before, ea);

                        actionsListBox.ClearSelected();
                        for (i = before + 1; i <= p1; ++i) actionsListBox.SetSelected(i, true);
                        // For a single selection p1 is the moved action's new index.
                        if (m >= 0) m_lastSelected = p1;

                        m_internalListChange = false;
                    }
                }
            }
        }

        /// <summary>
        /// SPACE on the action list opens the edit dialog; marking it handled keeps the list box
        /// from treating it as a selection key.
        /// </summary>
        private void actionsListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                actionsListBox_DoubleClick(sender, new EventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts move recording at stage 1, where the first SPACE fixes the start point without
        /// adding an event.
        /// </summary>
        private void PopupRecordMovesEventAction_Click(object sender, EventArgs e)
        {
            StartMouseMonitoring();
            m_recordMovesStage = 1;

            StatusLabel.Text = "Set Recording Start Point [SPACE]";
        }

        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new DonateForm().ShowDialog();
        }

        /// <summary>
        /// Does nothing until a configuration has been saved or loaded, since the shortcut needs
        /// LastConfiguration.
        /// </summary>
        private void saveShortcutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_systemOptions.LastConfiguration))
            {
                SaveShortcutForm ssf = new SaveShortcutForm();
                ssf.Setup(m_systemOptions);

                if (ssf.ShowDialog() == DialogResult.OK)
                {
                    ssf.SaveShortCut(m_systemOptions);
                }
            }
        }

        /// <summary>
        /// With one action selected, its offset events are reset in the shown list, which is later
        /// committed; with several, each named action is reset in the map by name.
        /// </summary>
        private void PopupResetAllActionMenuItem_Click(object sender, EventArgs e)
        {
            if (actionsListBox.SelectedIndices.Count == 1)
            {
                ResetAllOffsetEvents();
            }
            else
            {
                IEnumerator all_actions = actionsListBox.SelectedItems.GetEnumerator();

                if (all_actions.MoveNext())
                {
                    do
                    {
                        ActionItem ai = all_actions.Current as ActionItem;

                        if (!ai.IsSpecial())
                        {
                            m_systemSetup.ResetOffsets(ai.Name);
                        }
                    } while (all_actions.MoveNext());
                }
            }
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Wipe ClickyMate Settings and Close?", "Reset?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ResetSystem();
            }
        }

        /// <summary>
        /// Copies the single selected named action under the first free name of the form Name(n):
        /// if "Login(1)" is taken, "Login(2)" is used. The copy gets the committed shown events and
        /// is appended at the end, and the selection stays on the original.
        /// </summary>
        private void PopupDuplicateActionMenuItem_Click(object sender, EventArgs e)
        {
            if (actionsListBox.SelectedIndices.Count == 1)
            {
                ActionItem oai = actionsListBox.SelectedItem as ActionItem;

                if (oai != null && !oai.IsSpecial())
                {
                    if (!CheckActionCount())
                        return;

                    uint duplicates = 1;
                    string newName;

                    do
                    {
                        newName = oai.Name + "(" + duplicates + ")";

                        if (actionsListBox.Items.IndexOf(newName) < 0)
                        {
                            // Ok we will go with this one

                            UpdateEventsMap(actionsListBox.SelectedIndex);

                            ActionItem nai = new ActionItem(newName);
                            nai.Update(oai);

                            nai.Name = newName;

                            actionsListBox.Items.Add(nai);
                            m_systemSetup.Duplicate(nai.Name, eventsListBox.Items.GetEnumerator());

                            return;
                        }

                        // Names up to (999) are tried; after that the duplicate is refused.
                        if (++duplicates == 1000)
                            break;

                    } while (true);

                    MessageBox.Show(this, "Action names are a bit samey!!", "Duplicate Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void MainMenuResetRunScreen_Click(object sender, EventArgs e)
        {
            m_systemOptions.ClearRunSizes();

            MessageBox.Show(this, "The size and position of the Run Screen has been reset.", "Run Screen Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void MainMenuResetStringVariables_Click(object sender, EventArgs e)
        {
            m_systemOptions.ResetStringVariables();

            MessageBox.Show(this, "The string variables have been reset.", "String Variables Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Insert needs a selected row, Push needs at least one row.
        /// </summary>
        private void eventsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            InsertEventButton.Enabled = eventsListBox.SelectedIndex >= 0;
            PushEventButton.Enabled = eventsListBox.Items.Count > 0;
        }

        /// <summary>
        /// Draws the owner-drawn position panel, whose text is ActivePanel.Text set by the timer,
        /// centred. The background is the normal colour while the form is active and light pink
        /// otherwise, when this form receives no key presses and SPACE will not record.
        /// </summary>
        private void MainStatus_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            StringFormat stringformat = new StringFormat();
            stringformat.Alignment = StringAlignment.Center;
            stringformat.LineAlignment = StringAlignment.Center;

            if (m_active)
            {
                using (SolidBrush brush = new SolidBrush(MainStatus.BackColor))
                {
                    sbdevent.Graphics.FillRectangle(brush, sbdevent.Bounds);
                }
            }
            else
            {
                sbdevent.Graphics.FillRectangle(Brushes.LightPink, sbdevent.Bounds);
            }

            RectangleF rect = sbdevent.Bounds;

            using (SolidBrush brush = new SolidBrush(MainStatus.ForeColor))
            {
                sbdevent.Graphics.DrawString(ActivePanel.Text, MainStatus.Font, brush, rect, stringformat);
            }
            stringformat.Dispose();
        }

        /// <summary>
        /// Redrawn so the position panel drops its pink background.
        /// </summary>
        private void AutoClickForm_Activated(object sender, EventArgs e)
        {
            m_active = true;

            MainStatus.Refresh();
        }

        /// <summary>
        /// Redrawn so the position panel turns pink.
        /// </summary>
        private void AutoClickForm_Deactivate(object sender, EventArgs e)
        {
            m_active = false;

            MainStatus.Refresh();
        }

    }
}
