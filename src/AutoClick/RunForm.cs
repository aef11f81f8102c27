/*
 * Runs configured actions from a window of action buttons and keyboard shortcuts, either inline on
 * the UI thread or on a background STA thread, depending on the Interruptable option. The action
 * reports back through RunProgressCallback, and each callback marshals its work onto the form's UI
 * thread with Invoke. In autorun mode a UI timer fills the progress bar over the chosen delay and
 * then starts one chosen action. After each run, the completion handler counts the run and either
 * restarts the stopwatch or leaves autorun. The UI thread and the worker share the volatile
 * m_abortAction flag, and the form keeps separate window positions and sizes for normal and
 * autorun modes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AutoClick
{
	public partial class RunForm : System.Windows.Forms.Form
	{
		#region Class RunProgressCallback
		private partial class RunProgressCallback: ActionThreadCallback
		{
			/// <summary>
			/// Every override forwards to this form, whose methods do their own marshalling back
			/// onto the UI thread.
			/// </summary>
			private RunForm m_runform;
			
			/// <summary>
			/// Called when an action finishes; pt and key are the cursor point and shortcut the
			/// action was started with, so the form can restore the cursor or apply Escape
			/// handling.
			/// </summary>
			public override void OnComplete(bool clearProgress, Point pt, Keys key)
			{
				m_runform.OnActionComplete(clearProgress, pt, key);
			}
			
			//------------------------------------------------------------
			// ActionProgress
			//
			// The form decides whether the progress is shown, based on the
			// elapsed time and the configured progress delay.
			//------------------------------------------------------------
			
			public override bool ActionProgress(uint elapsed, uint current, uint maximum)
			{
				// The caller gets true only when the form actually wrote a percentage into the
				// status strip.
				return m_runform.ActionProgress(elapsed, current, maximum);
			}
			
			//-------------------------------------------------------------
			// UpdateStatus1
			//-------------------------------------------------------------
			
			public override void UpdateStatus1(string s)
			{
				m_runform.UpdateStatus1(s);
			}
			
			//-------------------------------------------------------------
			// UpdateStatus2
			//-------------------------------------------------------------
			
			public override void UpdateStatus2(string s)
			{
				m_runform.UpdateStatus2(s);
			}
			
			//--------------------------------------------------------------
			// CheckInterruptFlag
			//--------------------------------------------------------------
			
			public override bool CheckInterruptFlag()
			{
				return m_runform.CheckInterruptFlag();
			}
			
			/// <summary>
			/// Brings the run form to the front through Invoke, so the action can call this from
			/// its own thread.
			/// </summary>
			public override void ActivateCaller()
			{
				m_runform.ActivateForm();
			}
		}
		
		#endregion Class RunProgressCallback
		#region Constants
		
		/// <summary>
		/// Upper limit for the increment made in SetupSuggestionInterval; once Module1.nh reaches
		/// it, further reminders leave it unchanged.
		/// </summary>
		private const uint SUGGESTION_UPGRADE_MAX = 10;
		
		#endregion Constants
		#region Member variables
		
		private RunFormCompletedCallback m_rfc;
		private SystemSetup m_systemSetup;
		private SystemOptions m_systemOptions;
		private string m_configFile;
		private string m_configPassword;
		private bool m_autorunEnabled;
		private uint m_autorunCount;
		private uint m_autorunDelay;
		/// <summary>
		/// Marks the second phase of an autorun countdown: the bar is already full and the tick now
		/// waits for the full delay before starting the action.
		/// </summary>
		private bool m_timerElapsed;
		/// <summary>
		/// Set by SuggestionTimer_Tick and cleared by DisplayPurchaseReminder, so the reminder
		/// waits for the next action completion.
		/// </summary>
		private bool m_displayReminder;
		private uint m_reminderCount;
		/// <summary>
		/// Action that autorun repeats; EnactAutorun sets it and ProgressTimer_Tick starts it.
		/// </summary>
		private string m_actionName;
		/// <summary>
		/// Measures the autorun countdown; restarted when autorun starts and after each completed
		/// autorun pass.
		/// </summary>
		private Stopwatch m_stopwatch;
		/// <summary>
		/// Index 0 holds the normal run-mode window metrics and index 1 the autorun metrics, chosen
		/// by m_autorunEnabled.
		/// </summary>
		private WindowMetrics[] m_windowMetrics;
		private Thread m_actionThread;
		private RunProgressCallback m_callback;
		/// <summary>
		/// Set on the UI thread by End or Escape, or on close, and read by the worker through
		/// CheckInterruptFlag; volatile makes the worker see the write without locking.
		/// </summary>
		private volatile bool m_abortAction;
		
		#endregion Member variables
		
		/// <summary>
		/// A percentage is shown only for interruptable runs that have lasted longer than
		/// ProgressDelay. For example, current 3 of maximum 8 gives 300 / 8 = 37, shown as "37%";
		/// the ulong multiply keeps current * 100 from overflowing uint.
		/// </summary>
		private bool ActionProgress(uint elapsed, uint current, uint maximum)
		{
			SystemOptions so = m_systemOptions;
			
			if (so.Interruptable && (elapsed > so.ProgressDelay))
			{
				StatusLabelDelegate sld = new StatusLabelDelegate(((uint)(current * 100UL / maximum)).ToString() + "%", StatusLabel2);
				
				// Invoke blocks the worker until the label is set on the UI thread.
				RunStatusStrip.Invoke(new StatusLabelDelegate.SetDelegate(sld.RunDelegate));
				return true;
			}
			
			return false;
		}
		
		private bool CheckInterruptFlag()
		{
			return m_abortAction;
		}
		
		private void OnActionComplete(bool clearProgress, Point pt, Keys key)
		{
			// Packs the completion details into an object so that Invoke can run them on the UI
			// thread with a parameterless delegate.
			FormReactivatorDelegate dele = new FormReactivatorDelegate(this, clearProgress, pt, key);
			
			this.Invoke(new FormReactivatorDelegate.SetDelegate(dele.RunDelegate));
		}

		private void UpdateStatus1(string s)
		{
			StatusLabelDelegate sld = new StatusLabelDelegate(s, StatusLabel);
			
			RunStatusStrip.Invoke(new StatusLabelDelegate.SetDelegate(sld.RunDelegate));
		}

		private void UpdateStatus2(string s)
		{
			StatusLabelDelegate sld = new StatusLabelDelegate(s, StatusLabel2);
			
			RunStatusStrip.Invoke(new StatusLabelDelegate.SetDelegate(sld.RunDelegate));
		}
		
		private void ActivateForm()
		{
			FormActivatorDelegate fad = new FormActivatorDelegate(this);
			
			this.Invoke(new FormActivatorDelegate.SetDelegate(fad.RunDelegate));
		}
		
		/// <summary>
		/// Returns true when Escape closed or minimised the form, so callers can skip their normal
		/// follow-up. Any other key, or Escape with neither option set, returns false.
		/// </summary>
		private bool ProcessEscapeKey(Keys k)
		{
			if (k == Keys.Escape)
			{
				SystemOptions so = m_systemOptions;
				
				if (so.EscapeKeyExits)
				{
					Close();
					return true;
				}
				
				if (so.EscapeKeyMinimises)
				{
					// Autorun is stopped before minimising, so a minimised form never keeps
					// repeating the action.
					if (m_autorunEnabled) SetupAutorunControls(false);
					WindowState = FormWindowState.Minimized;
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Keys act according to the current state. While an action thread is alive, only End or
		/// Escape do anything, and they request an abort. In autorun mode, End stops autorun. When
		/// idle, the key starts the first enabled action whose Shortcut matches, and otherwise
		/// falls through to Escape handling.
		/// </summary>
		private void ProcessEventFromKey(Keys k)
		{
			Thread at = m_actionThread;
			if ((at != null) && at.IsAlive)
			{
				if ((k == Keys.End) || (k == Keys.Escape))
				{
					m_abortAction = true;
				}
			}
			else if (m_autorunEnabled)
			{
				if (k == Keys.End)
				{
					SetupAutorunControls(false);
				}
				else
				{
					ProcessEscapeKey(k);
				}
			}
			else
			{
				IEnumerator actions = m_systemSetup.GetActionEnumerator();
				while (actions.MoveNext())
				{
					ActionItem ai = actions.Current as ActionItem;
					// The key already carries Ctrl and Alt from RunForm_KeyDown, so a shortcut of
					// F1 with Control matches only Ctrl+F1.
					if (ai.Enabled && ai.Shortcut == k)
					{
						// A zero point means FormReactivatorDelegate will not move the cursor
						// after a keyboard-started run.
						Point pt = new Point();
						
						pt.X = 0;
						pt.Y = 0;
						
						// No progress and finished command callbacks will be
						// affected by the completion of this action. What we
						// do will be determined by the command callbacks from
						// the completion of the action.
						
						ProcessEvents(ai.Name, pt, k);
						
						// If we found an action to run, we bypass the escape
						// key handling.
						
						return;
					}
				}

				// For all other keystrokes, we process escape keystroke
				// handling independently.
				
				ProcessEscapeKey(k);
			}
		}
		
		private void ProcessEventFromButton(Button button)
		{
			Thread at = m_actionThread;
			// Button clicks are ignored while an action thread is still alive, so only one
			// threaded action runs at a time.
			if ((at == null) || !at.IsAlive)
			{
				ActionItem ai = button.Tag as ActionItem;
				if (ai != null)
				{
					// The cursor position at the click is passed along so that it can be restored
					// when the action completes.
					Point pt = System.Windows.Forms.Cursor.Position;
					
					ProcessEvents(ai.Name, pt, Keys.None);
				}
			}
		}
		
		/// <summary>
		/// The abort flag is cleared before the thread starts; clearing it after the start could
		/// wipe out an End press the worker should see.
		/// </summary>
		private void ProcessEvents(string actionName, Point pt, Keys key)
		{
			// We do this here in the (potential) user interface event
			// handling context, as we should really have a means of making
			// sure everything we're doing for an abort is thread safe. But
			// there's obviously no real reason why we don't want to do this
			// here.
			
			m_abortAction = false;
			
			SystemOptions so = m_systemOptions;
			// The autorun pass count goes to the action only in autorun mode; otherwise it gets 0.
			uint ac = (m_autorunEnabled) ? m_autorunCount : 0;
			
			if (so.Interruptable)
			{
				m_actionThread = new Thread(new RunActionThread(so, m_systemSetup, m_callback, actionName, pt, key, ac).RunAction);
				// The worker runs as an STA background thread, so it cannot keep the process alive
				// after the form closes.
				m_actionThread.SetApartmentState(ApartmentState.STA);
				m_actionThread.IsBackground = true;
				m_actionThread.Start();
			}
			else
			{
				// Without Interruptable the action blocks the UI thread, so End and Escape cannot
				// set the abort flag until it returns.
				new RunActionThread(so, m_systemSetup, m_callback, actionName, pt, key, ac).RunAction();
			}
		}
		
		private void EnactAutorun(uint delay)
		{
			// SourceControl is the button the autorun context menu was opened on; that button's
			// ActionItem tag selects the action to repeat.
			Button m = AutorunMenu.SourceControl as Button;
			
			if (m != null)
			{
				ActionItem ai = m.Tag as ActionItem;
				
				if (ai != null)
				{
					string runActionName = ai.Name;
					
					m_actionName = runActionName;
					m_autorunDelay = delay;
					
					SystemOptions so = m_systemOptions;
					// A RepeatActionCount of 0 means repeat without limit; otherwise the label
					// shows the count, for example "(x5)".
					if (so.RepeatActionCount == 0)
					{
						AutorunActionLabel.Text = "Autorun '" + runActionName + "' action";
					}
					else
					{
						AutorunActionLabel.Text = "Autorun '" + runActionName + "' action (x" + so.RepeatActionCount + ")";
					}
					
					SetupAutorunControls(true);
				}
			}
		}
		
		/// <summary>
		/// Switches between normal mode (b false) and autorun mode (b true). Tagged action buttons
		/// are hidden during autorun, and the progress bar and autorun label take their place.
		/// </summary>
		private void SetupAutorunControls(bool b)
		{
			this.SuspendLayout();
			foreach (Control ctrl in this.Controls)
			{
				Button pBut = ctrl as Button;
				if ((pBut != null) && (pBut.Tag != null))
				{
					pBut.Visible = !b;
				}
			}
			ProgressBar.Visible = b;
			ProgressBar.Value = 0;
			StatusLabel.Visible = !b;
			AutorunActionLabel.Visible = b;
			if (b)
			{
				StopButton.Visible = true;
			}
			else
			{
				// Outside autorun the stop button is shown only when the WantStopButton option
				// asks for it.
				StopButton.Visible = m_systemOptions.WantStopButton;
			}
			this.ResumeLayout();

			// Before we change modes, we save certain session variables.
			
			StoreRunModeSize();
			
			// We save these here so that the correct window sizes are saved
			// into the system options. The subsequent Store/Restore Run Mode
			// Size functions will see the new setting.
			
			m_autorunEnabled = b;
			
			// This also ensures that we start out uncounted ...
			
			m_autorunCount = 0;

			// Now we can restore the run mode window size.
			
			RestoreRunModeSize();

			// All of these affect the timer used to do autoruns ...
			
			ProgressTimer.Enabled = b;
			
			// The countdown in ProgressTimer_Tick starts from this restart.
			if (b)
			{
				m_stopwatch.Restart();
			}
			else
			{
				m_stopwatch.Stop();
			}
		}
		
		private void StoreRunModeSize()
		{
			// Saves into the slot for the mode that is current when called, which is why
			// SetupAutorunControls calls this before flipping m_autorunEnabled.
			int i = (m_autorunEnabled) ? 1 : 0;
			
			m_windowMetrics[i].pt = Location;
			m_windowMetrics[i].sz = Size;
		}
		
		private void RestoreRunModeSize()
		{
			int i = (m_autorunEnabled) ? 1 : 0;
			
			MaximumSize = m_windowMetrics[i].max;
			// A slot with no saved size, such as one newly created in the constructor, leaves
			// Location and Size unchanged; MaximumSize is applied in every case.
			if ((m_windowMetrics[i].sz.Width > 0) &&
				(m_windowMetrics[i].sz.Height > 0))
			{
				Location = m_windowMetrics[i].pt;
				Size = m_windowMetrics[i].sz;
			}
		}
		
		/// <summary>
		/// Module1.nh selects the reminder interval: 4 or more gives 360000 ms, 1 to 3 gives 180000
		/// ms, and 0 gives 90000 ms. With incFlag it is first raised by one, up to
		/// SUGGESTION_UPGRADE_MAX.
		/// </summary>
		private void SetupSuggestionInterval(bool incFlag)
		{
			if (incFlag && (Module1.nh < SUGGESTION_UPGRADE_MAX))
			{
				++Module1.nh;
			}
			
			if (Module1.nh >= 4)
			{
				SuggestionTimer.Interval = 360000;
			}
			else if (Module1.nh >= 1)
			{
				SuggestionTimer.Interval = 180000;
			}
			else
			{
				SuggestionTimer.Interval = 90000;
			}
		}
		
		private void DisplayPurchaseReminder()
		{
			if (m_displayReminder)
			{
				Module1.DisplayRestrictionPopup(this, "Don't Forget!", "It's cheap and easy to unlock ClickyMate to remove all restrictions.");
				
				// Now we have done so we're going to need to reinitialise, and
				// restart the reminder timer.
				
				SetupSuggestionInterval(true);

				// The timer is re-enabled here, after SuggestionTimer_Tick disabled it, with the
				// interval just chosen.
				SuggestionTimer.Enabled = true;
				
				// We've done it ...
				
				m_displayReminder = false;
			}
		}
		
		public RunForm()
		{
			// If InitializeComponent or anything before the flag throws, the finally block
			// disposes the half-built form.
			bool fComplete = false;
			
			try
			{
				InitializeComponent();

				// Register events we haven't been able to wire up in
				// components editable code as of yet
				
				SystemEvents.DisplaySettingsChanged += new EventHandler(RunForm_DisplayChanged);

				// Initialise all member variables
				
				m_autorunEnabled = false;
				m_autorunCount = 0;
				// Default autorun delay in seconds until EnactAutorun sets one.
				m_autorunDelay = 10;
				m_timerElapsed = false;
				m_displayReminder = false;
				
				m_stopwatch = new Stopwatch();

				m_windowMetrics = new WindowMetrics[2];
				
				// Indicate a Run operation callback
				
				m_callback = new RunProgressCallback(this);
				
				fComplete = true;
			}
			finally
			{
				// Only a constructor that did not finish reaches this, so a fully built form is
				// never disposed here.
				if (!fComplete) base.Dispose(true);
			}
		}
		
		public void RestoreSize()
		{
			RestoreRunModeSize();
		}
		
		/// <summary>
		/// Saves the current mode's metrics first, then copies both slots into the options: slot 0
		/// to the Run values and slot 1 to the Autorun values.
		/// </summary>
		public void StoreSize()
		{
			StoreRunModeSize();
			
			m_systemOptions.RunPosition = m_windowMetrics[0].pt;
			m_systemOptions.RunSize = m_windowMetrics[0].sz;

			m_systemOptions.AutorunPosition = m_windowMetrics[1].pt;
			m_systemOptions.AutorunSize = m_windowMetrics[1].sz;
		}
		
		/// <summary>
		/// Carries a text and its target label so that Invoke can set the label on the UI thread
		/// through a parameterless delegate.
		/// </summary>
		private class StatusLabelDelegate
		{
			private string m_text;
			private ToolStripStatusLabel m_label;
			
			public StatusLabelDelegate(string text, ToolStripStatusLabel label)
			{
				m_text = text;
				m_label = label;
			}
			
			public delegate void SetDelegate();
			
			public void RunDelegate()
			{
				m_label.Text = m_text;
			}
		}
		
		private class FormReactivatorDelegate
		{
			private RunForm m_runform;
			private bool    m_clearProgress;
			private Point   m_pt;
			private Keys    m_key;
			
			public FormReactivatorDelegate(RunForm rf, bool clearProgress, Point pt, Keys key)
			{
				m_runform = rf;
				m_clearProgress = clearProgress;
				m_pt = pt;
				m_key = key;
			}
			
			public delegate void SetDelegate();
			
			/// <summary>
			/// If the completed action was started by Escape and that closed or minimised the form,
			/// the rest is skipped.
			/// </summary>
			public void RunDelegate()
			{
				if (!m_runform.ProcessEscapeKey(m_key))
				{
					// Only a point with both coordinates positive is restored, so key and autorun
					// runs, which pass (0,0), leave the cursor alone.
					if ((m_pt.X > 0) && (m_pt.Y > 0))
					{
						Cursor.Position = m_pt;
					}
					
					if (m_clearProgress)
					{
						m_runform.StatusLabel2.Text = "";
					}
					
					m_runform.Activate();
					m_runform.DisplayPurchaseReminder();
					
					RunForm rf;
					SystemOptions so;
					
					// Each completion counts one autorun pass. With RepeatActionCount 3, the third
					// completion makes the count 3, which stops autorun. With 0, the stopwatch and
					// timer restart for another countdown.
					if (m_runform.m_autorunEnabled)
					{
						++m_runform.m_autorunCount;
						
						rf = m_runform;
						so = rf.m_systemOptions;
						
						// Just in case ...
						
						if ((so.RepeatActionCount > 0) && (rf.m_autorunCount >= so.RepeatActionCount))
						{
							rf.SetupAutorunControls(false);
						}
						else
						{
							rf.m_stopwatch.Restart();
							m_runform.ProgressTimer.Enabled = true;
						}
					}
				}
			}
		}
		
		private class FormActivatorDelegate
		{
			private RunForm m_runform;
			
			public FormActivatorDelegate(RunForm rf)
			{
				m_runform = rf;
			}
			
			public delegate void SetDelegate();
			
			public void RunDelegate()
			{
				m_runform.Activate();
			}
		}
		
		//------------------------------------------------------------------------
		// Visual Studio Designer Generated Stuff below ...
		//
		// You should not have to add or remove anything here, as this is
		// usually done for you ...
		//------------------------------------------------------------------------
		
		#region Designer Generated stuff
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The static event would otherwise keep this form alive and call it once disposed.
					SystemEvents.DisplaySettingsChanged -= new EventHandler(RunForm_DisplayChanged);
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunForm));
			this.RunStatusStrip = new System.Windows.Forms.StatusStrip();
			this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StopButton = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.keepOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.runningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenuResetStringVariables = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.clearSeenListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.clearStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsBreak1 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
			this.AutorunActionLabel = new System.Windows.Forms.Label();
			this.AutorunMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.autorunDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autorunSubSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.autorun10sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autorun20sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autorun30sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autorun60sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AutoClickNotify = new System.Windows.Forms.NotifyIcon(this.components);
			this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.TrayRestoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TrayRestoreSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.TrayKeepOnTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.TrayClearStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.TrayClearSeenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.TrayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SuggestionTimer = new System.Windows.Forms.Timer(this.components);
			this.RunStatusStrip.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.AutorunMenu.SuspendLayout();
			this.TrayMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// RunStatusStrip
			// 
			this.RunStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.ProgressBar,
									this.StatusLabel,
									this.StatusLabel2});
			this.RunStatusStrip.Location = new System.Drawing.Point(0, 505);
			this.RunStatusStrip.Name = "RunStatusStrip";
			this.RunStatusStrip.Size = new System.Drawing.Size(754, 22);
			this.RunStatusStrip.TabIndex = 0;
			this.RunStatusStrip.Text = "StatusStrip";
			this.RunStatusStrip.Resize += new System.EventHandler(this.RunStatusStrip_Resize);
			// 
			// ProgressBar
			// 
			this.ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.ProgressBar.Maximum = 10000;
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(100, 16);
			this.ProgressBar.Visible = false;
			// 
			// StatusLabel
			// 
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(739, 17);
			this.StatusLabel.Spring = true;
			this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabel2
			// 
			this.StatusLabel2.Name = "StatusLabel2";
			this.StatusLabel2.Size = new System.Drawing.Size(0, 17);
			// 
			// StopButton
			// 
			this.StopButton.BackColor = System.Drawing.Color.White;
			this.StopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StopButton.ForeColor = System.Drawing.Color.Red;
			this.StopButton.Location = new System.Drawing.Point(12, 12);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(50, 23);
			this.StopButton.TabIndex = 1;
			this.StopButton.Text = "STOP";
			this.StopButton.UseVisualStyleBackColor = false;
			this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.keepOnTopToolStripMenuItem,
									this.toolStripMenuItem1,
									this.runningToolStripMenuItem,
									this.optionsBreak1,
									this.optionsToolStripMenuItem,
									this.saveConfigurationToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(176, 126);
			// 
			// keepOnTopToolStripMenuItem
			// 
			this.keepOnTopToolStripMenuItem.Name = "keepOnTopToolStripMenuItem";
			this.keepOnTopToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.keepOnTopToolStripMenuItem.Text = "Keep On Top";
			this.keepOnTopToolStripMenuItem.Click += new System.EventHandler(this.keepOnTopToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(172, 6);
			// 
			// runningToolStripMenuItem
			// 
			this.runningToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.MainMenuResetStringVariables,
									this.toolStripMenuItem6,
									this.clearSeenListToolStripMenuItem,
									this.toolStripMenuItem2,
									this.clearStatusToolStripMenuItem});
			this.runningToolStripMenuItem.Name = "runningToolStripMenuItem";
			this.runningToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.runningToolStripMenuItem.Text = "Running";
			// 
			// MainMenuResetStringVariables
			// 
			this.MainMenuResetStringVariables.Name = "MainMenuResetStringVariables";
			this.MainMenuResetStringVariables.Size = new System.Drawing.Size(186, 22);
			this.MainMenuResetStringVariables.Text = "Reset String Variables";
			this.MainMenuResetStringVariables.Click += new System.EventHandler(this.MainMenuResetStringVariables_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(183, 6);
			// 
			// clearSeenListToolStripMenuItem
			// 
			this.clearSeenListToolStripMenuItem.Name = "clearSeenListToolStripMenuItem";
			this.clearSeenListToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.clearSeenListToolStripMenuItem.Text = "Clear Seen List";
			this.clearSeenListToolStripMenuItem.Click += new System.EventHandler(this.clearSeenListToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
			// 
			// clearStatusToolStripMenuItem
			// 
			this.clearStatusToolStripMenuItem.Name = "clearStatusToolStripMenuItem";
			this.clearStatusToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.clearStatusToolStripMenuItem.Text = "Clear Status";
			this.clearStatusToolStripMenuItem.Click += new System.EventHandler(this.clearStatusToolStripMenuItem_Click);
			// 
			// optionsBreak1
			// 
			this.optionsBreak1.Name = "optionsBreak1";
			this.optionsBreak1.Size = new System.Drawing.Size(172, 6);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.optionsToolStripMenuItem.Text = "Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// saveConfigurationToolStripMenuItem
			// 
			this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
			this.saveConfigurationToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.saveConfigurationToolStripMenuItem.Text = "Save Configuration";
			this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
			// 
			// ProgressTimer
			// 
			this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
			// 
			// AutorunActionLabel
			// 
			this.AutorunActionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.AutorunActionLabel.AutoSize = true;
			this.AutorunActionLabel.Location = new System.Drawing.Point(12, 481);
			this.AutorunActionLabel.Name = "AutorunActionLabel";
			this.AutorunActionLabel.Size = new System.Drawing.Size(0, 13);
			this.AutorunActionLabel.TabIndex = 2;
			this.AutorunActionLabel.Visible = false;
			// 
			// AutorunMenu
			// 
			this.AutorunMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.autorunDefaultToolStripMenuItem,
									this.autorunSubSeparator,
									this.autorun10sToolStripMenuItem,
									this.autorun20sToolStripMenuItem,
									this.autorun30sToolStripMenuItem,
									this.autorun60sToolStripMenuItem});
			this.AutorunMenu.Name = "AutorunMenu";
			this.AutorunMenu.Size = new System.Drawing.Size(153, 142);
			this.AutorunMenu.Opening += new System.ComponentModel.CancelEventHandler(this.AutorunMenu_Opening);
			// 
			// autorunDefaultToolStripMenuItem
			// 
			this.autorunDefaultToolStripMenuItem.Name = "autorunDefaultToolStripMenuItem";
			this.autorunDefaultToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autorunDefaultToolStripMenuItem.Text = "Autorun ...";
			this.autorunDefaultToolStripMenuItem.Click += new System.EventHandler(this.autorunDefaultToolStripMenuItem_Click);
			// 
			// autorunSubSeparator
			// 
			this.autorunSubSeparator.Name = "autorunSubSeparator";
			this.autorunSubSeparator.Size = new System.Drawing.Size(149, 6);
			this.autorunSubSeparator.Visible = false;
			// 
			// autorun10sToolStripMenuItem
			// 
			this.autorun10sToolStripMenuItem.Name = "autorun10sToolStripMenuItem";
			this.autorun10sToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autorun10sToolStripMenuItem.Tag = "10";
			this.autorun10sToolStripMenuItem.Text = "Autorun (10s)";
			this.autorun10sToolStripMenuItem.Visible = false;
			this.autorun10sToolStripMenuItem.Click += new System.EventHandler(this.autorunSpecialToolStripMenuItem_Click);
			// 
			// autorun20sToolStripMenuItem
			// 
			this.autorun20sToolStripMenuItem.Name = "autorun20sToolStripMenuItem";
			this.autorun20sToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autorun20sToolStripMenuItem.Tag = "20";
			this.autorun20sToolStripMenuItem.Text = "Autorun (20s)";
			this.autorun20sToolStripMenuItem.Visible = false;
			this.autorun20sToolStripMenuItem.Click += new System.EventHandler(this.autorunSpecialToolStripMenuItem_Click);
			// 
			// autorun30sToolStripMenuItem
			// 
			this.autorun30sToolStripMenuItem.Name = "autorun30sToolStripMenuItem";
			this.autorun30sToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autorun30sToolStripMenuItem.Tag = "30";
			this.autorun30sToolStripMenuItem.Text = "Autorun (30s)";
			this.autorun30sToolStripMenuItem.Visible = false;
			this.autorun30sToolStripMenuItem.Click += new System.EventHandler(this.autorunSpecialToolStripMenuItem_Click);
			// 
			// autorun60sToolStripMenuItem
			// 
			this.autorun60sToolStripMenuItem.Name = "autorun60sToolStripMenuItem";
			this.autorun60sToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.autorun60sToolStripMenuItem.Tag = "60";
			this.autorun60sToolStripMenuItem.Text = "Autorun (60s)";
			this.autorun60sToolStripMenuItem.Visible = false;
			this.autorun60sToolStripMenuItem.Click += new System.EventHandler(this.autorunSpecialToolStripMenuItem_Click);
			// 
			// AutoClickNotify
			// 
			this.AutoClickNotify.ContextMenuStrip = this.TrayMenu;
			this.AutoClickNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("AutoClickNotify.Icon")));
			this.AutoClickNotify.Text = "ClickyMate";
			this.AutoClickNotify.DoubleClick += new System.EventHandler(this.AutoClickNotify_DoubleClick);
			// 
			// TrayMenu
			// 
			this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.TrayRestoreMenuItem,
									this.TrayRestoreSeparator,
									this.TrayKeepOnTopMenuItem,
									this.toolStripMenuItem3,
									this.TrayClearStatusMenuItem,
									this.toolStripMenuItem4,
									this.TrayClearSeenMenuItem,
									this.toolStripMenuItem5,
									this.TrayExitMenuItem});
			this.TrayMenu.Name = "TrayMenu";
			this.TrayMenu.Size = new System.Drawing.Size(153, 160);
			this.TrayMenu.Opening += new System.ComponentModel.CancelEventHandler(this.TrayMenu_Opening);
			// 
			// TrayRestoreMenuItem
			// 
			this.TrayRestoreMenuItem.Name = "TrayRestoreMenuItem";
			this.TrayRestoreMenuItem.Size = new System.Drawing.Size(152, 22);
			this.TrayRestoreMenuItem.Text = "Restore";
			this.TrayRestoreMenuItem.Visible = false;
			this.TrayRestoreMenuItem.Click += new System.EventHandler(this.TrayRestoreMenuItem_Click);
			// 
			// TrayRestoreSeparator
			// 
			this.TrayRestoreSeparator.Name = "TrayRestoreSeparator";
			this.TrayRestoreSeparator.Size = new System.Drawing.Size(149, 6);
			this.TrayRestoreSeparator.Visible = false;
			// 
			// TrayKeepOnTopMenuItem
			// 
			this.TrayKeepOnTopMenuItem.Name = "TrayKeepOnTopMenuItem";
			this.TrayKeepOnTopMenuItem.Size = new System.Drawing.Size(152, 22);
			this.TrayKeepOnTopMenuItem.Text = "Keep On Top";
			this.TrayKeepOnTopMenuItem.Click += new System.EventHandler(this.keepOnTopToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
			// 
			// TrayClearStatusMenuItem
			// 
			this.TrayClearStatusMenuItem.Name = "TrayClearStatusMenuItem";
			this.TrayClearStatusMenuItem.Size = new System.Drawing.Size(152, 22);
			this.TrayClearStatusMenuItem.Text = "Clear Status";
			this.TrayClearStatusMenuItem.Click += new System.EventHandler(this.clearStatusToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
			// 
			// TrayClearSeenMenuItem
			// 
			this.TrayClearSeenMenuItem.Name = "TrayClearSeenMenuItem";
			this.TrayClearSeenMenuItem.Size = new System.Drawing.Size(152, 22);
			this.TrayClearSeenMenuItem.Text = "Clear Seen List";
			this.TrayClearSeenMenuItem.Click += new System.EventHandler(this.clearSeenListToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(149, 6);
			// 
			// TrayExitMenuItem
			// 
			this.TrayExitMenuItem.Name = "TrayExitMenuItem";
			this.TrayExitMenuItem.Size = new System.Drawing.Size(152, 22);
			this.TrayExitMenuItem.Text = "Exit";
			this.TrayExitMenuItem.Click += new System.EventHandler(this.TrayExitMenuItem_Click);
			// 
			// SuggestionTimer
			// 
			this.SuggestionTimer.Interval = 900000;
			this.SuggestionTimer.Tick += new System.EventHandler(this.SuggestionTimer_Tick);
			// 
			// RunForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 527);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.AutorunActionLabel);
			this.Controls.Add(this.StopButton);
			this.Controls.Add(this.RunStatusStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "RunForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Running ...";
			this.Activated += new System.EventHandler(this.RunForm_Activated);
			this.Deactivate += new System.EventHandler(this.RunForm_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RunForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RunForm_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RunForm_KeyDown);
			this.Resize += new System.EventHandler(this.RunForm_Resize);
			this.RunStatusStrip.ResumeLayout(false);
			this.RunStatusStrip.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.AutorunMenu.ResumeLayout(false);
			this.TrayMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion  Designer Genrated Stuff
		
		#region Designer Event Stuff
		
		void StopButton_Click(object sender, System.EventArgs e)
		{
			// In autorun the button only leaves autorun; otherwise it closes the form.
			if (m_autorunEnabled)
			{
				SetupAutorunControls(false);
			}
			else
			{
				Close();
			}
		}
		
		private void RunForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shift is dropped and only Ctrl and Alt are kept with the key code, so Shift+F1 is
			// treated as F1.
			ProcessEventFromKey(e.KeyCode | (e.Modifiers & (Keys.Control | Keys.Alt)));
		}
		
		private void DynamicButton_Click(object sender, System.EventArgs e)
		{
			Button but = sender as Button;
			if (but != null)
			{
				ProcessEventFromButton(but);
			}
		}
		
		private void clearStatusToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			StatusLabel.Text = "";
			StatusLabel2.Text = "";
		}

		private void keepOnTopToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			keepOnTopToolStripMenuItem.Checked = !keepOnTopToolStripMenuItem.Checked;
			TrayKeepOnTopMenuItem.Checked = keepOnTopToolStripMenuItem.Checked;
			m_systemOptions.RunningKeepOnTop = keepOnTopToolStripMenuItem.Checked;
			TopMost = keepOnTopToolStripMenuItem.Checked;
		}
		
		private void RunStatusStrip_Resize(object sender, System.EventArgs e)
		{
			Size sz = ProgressBar.Size;
			// This is pretty ... arbitrary ...
			sz = new Size((RunStatusStrip.Size.Width * 3) / 4, sz.Height);
			ProgressBar.Size = sz;
		}
		
		/// <summary>
		/// The countdown has two phases. With a 10-second delay, sd is 9500 ms: the bar value is
		/// elapsed * 10000 / 9500, so 4750 ms gives half. After 9500 ms the bar is set full, and
		/// the action starts on the first tick past 10000 ms.
		/// </summary>
		private void ProgressTimer_Tick(object sender, System.EventArgs e)
		{
			// We want to ensure that the last visual element resolves with
			// suitable accuracy, and hence shorten the overall time we wait
			// in the timer by slightly less than the time each cell of the
			// progress bar get's accounted for ...
			
			long sd = ((long)m_autorunDelay * 1000) - 500;
			
			if (m_timerElapsed)
			{
				if (m_stopwatch.ElapsedMilliseconds > sd + 500)
				{
					m_timerElapsed = false;
					
					// The timer stays off while the action runs; FormReactivatorDelegate turns it
					// back on if autorun continues.
					ProgressTimer.Enabled = false;
				
					Point pt = new Point();
					pt.X = 0;
					pt.Y = 0;
					ProcessEvents(m_actionName, pt, Keys.None);
				}
			}
			else if (m_stopwatch.ElapsedMilliseconds > sd)
			{
				ProgressBar.Value = ProgressBar.Maximum;
				m_timerElapsed = true;
			}
			else
			{
				long p = ProgressBar.Maximum;

				// The long multiply keeps elapsed * 10000 from overflowing before the division.
				ProgressBar.Value = (int) ((m_stopwatch.ElapsedMilliseconds * p) / sd);
			}
		}
		
		private void RunForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			ProgressTimer.Enabled = false;
			
			// We don't want to store minimised sizes when we exit ...
			
			if (WindowState != FormWindowState.Minimized) StoreSize();
			
			// The tray icon goes now, so that none is left to be finalized after the owner has
			// ended the message loop.
			AutoClickNotify.Dispose();
			
			// We don't want this running in any circumstances ...
			
			m_abortAction = true;
			// The owner is told last, after the timer is off, sizes are saved and the abort flag
			// is set.
			m_rfc.Completed();
		}
		
		private void RunForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The confirmation appears only when a configuration file is set and the seen list is
			// non-empty; answering anything but Yes cancels the close.
			if ((String.IsNullOrEmpty(m_configFile) != true) && (m_systemOptions.InclusionCount > 0)) if (MessageBox.Show(this, "You have items in your 'seen' list. Exit?", "Please Confirm!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) e.Cancel = true;
		}
		
		private void clearSeenListToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			m_systemOptions.ClearInclusionList();
			
			MessageBox.Show(this, "List of seen strings has been cleared.", "List Cleared", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			bool tmFlag = this.TopMost;
			
			// TopMost is cleared so that a top-most run form does not cover the options dialog,
			// then restored afterwards.
			this.TopMost = false;
			
			OptionsForm of = new OptionsForm();
			
			of.SetupForm(false, m_systemOptions);
			if (of.ShowDialog() == DialogResult.OK)
			{
				of.ApplyOptions(m_systemOptions);
			}
			of.Dispose();
			
			this.TopMost = tmFlag;
		}
		
		private void saveConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			m_systemOptions.RunPosition = this.Location;
			m_systemOptions.RunSize = this.Size;
				
			// Options are saved only when the setup saves successfully.
			if (m_systemSetup.Save(m_configFile, m_configPassword)) m_systemOptions.Save();
		}

		private void autorunDefaultToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			EnactAutorun(m_systemOptions.RepeatActionDelay);
		}

		private void autorunSpecialToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			
			if (tsmi != null)
			{
				string s = tsmi.Tag as string;
				
				if (s != null)
				{
					// The Tag strings "10", "20", "30" and "60" become the autorun delay in
					// seconds.
					EnactAutorun(Convert.ToUInt32(s));
				}
			}
		}

		private void TrayExitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void MainMenuResetStringVariables_Click(object sender, System.EventArgs e)
		{
			m_systemOptions.ResetStringVariables();
			
			MessageBox.Show(this, "The string variables have been reset.", "String Variables Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		private void RunForm_Resize(object sender, System.EventArgs e)
		{
			// Once we are minimised we have to (apparently) hide, instead of
			// minimise (if we want to get rid of the task bar item) ...
			
			SystemOptions so = m_systemOptions;
			
			// No options means there is no tray setting to consult yet, so nothing is hidden.
			if (so != null)
			{
				if (so.SystemTrayIcon && (WindowState == FormWindowState.Minimized))
				{
					this.Hide();
				}
			}
		}
		
		private void TrayRestoreMenuItem_Click(object sender, System.EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
		}

		private void AutoClickNotify_DoubleClick(object sender, System.EventArgs e)
		{
			// If the user has double-clicked the tray icon while minimised,
			// simulate a restore ...
			
			if (WindowState == FormWindowState.Minimized)
			{
				TrayRestoreMenuItem_Click(sender, e);
			}
		}
		
		private void TrayMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only show Restore on the tray menu if we're minimised ...
			
			bool fFlag = (WindowState == FormWindowState.Minimized);
			
			TrayRestoreMenuItem.Visible = fFlag;
			TrayRestoreSeparator.Visible = fFlag;
		}
		
		private void AutorunMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The fixed-delay autorun entries appear only when Ctrl is held as the menu opens.
			bool fFlag = ((ModifierKeys & Keys.Control) == Keys.Control);
			
			autorunSubSeparator.Visible = fFlag;
			autorun10sToolStripMenuItem.Visible = fFlag;
			autorun20sToolStripMenuItem.Visible = fFlag;
			autorun30sToolStripMenuItem.Visible = fFlag;
			autorun60sToolStripMenuItem.Visible = fFlag;
		}
		
		private void SuggestionTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer is stop-start, so the reminder waits for the next
			// action completion before it is shown ...
			
			SuggestionTimer.Enabled = false;
			m_displayReminder = true;
		}
		
		private void RunForm_Activated(object sender, System.EventArgs e)
		{
			this.StatusLabel2.BackColor = SystemColors.Control;
		}
		
		private void RunForm_Deactivate(object sender, System.EventArgs e)
		{
			// StatusLabel2 turns pink while the form is inactive and returns to the control colour
			// on activation.
			this.StatusLabel2.BackColor = Color.LightPink;
		}

		private void RunForm_DisplayChanged(object sender, System.EventArgs e)
		{
			if (m_autorunEnabled)
			{
				SystemOptions so = m_systemOptions;
				// A display change stops autorun only when DisplayChangeAutorun is set; the
				// message explains why the repeats ended.
				if (so.DisplayChangeAutorun)
				{
					SetupAutorunControls(false);
					MessageBox.Show(this, "Autorun stopped since display changed.", "Display Changed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem keepOnTopToolStripMenuItem;
		private ToolStripStatusLabel StatusLabel2;
		private ToolStripProgressBar ProgressBar;
		private System.Windows.Forms.Timer ProgressTimer;
		private Label AutorunActionLabel;
		private ToolStripSeparator optionsBreak1;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem saveConfigurationToolStripMenuItem;
		private ContextMenuStrip AutorunMenu;
		private ToolStripMenuItem autorunDefaultToolStripMenuItem;
		
		private NotifyIcon AutoClickNotify;
		private ContextMenuStrip TrayMenu;
		private ToolStripMenuItem TrayExitMenuItem;
		private ToolStripMenuItem TrayKeepOnTopMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem TrayClearStatusMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem TrayClearSeenMenuItem;

		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem runningToolStripMenuItem;
        private ToolStripMenuItem clearSeenListToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem clearStatusToolStripMenuItem;
		private ToolStripMenuItem MainMenuResetStringVariables;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem TrayRestoreMenuItem;
		private ToolStripSeparator TrayRestoreSeparator;
		private ToolStripSeparator autorunSubSeparator;
		private ToolStripMenuItem autorun10sToolStripMenuItem;
		private ToolStripMenuItem autorun20sToolStripMenuItem;
		private ToolStripMenuItem autorun30sToolStripMenuItem;
		private ToolStripMenuItem autorun60sToolStripMenuItem;
		private System.Windows.Forms.Timer SuggestionTimer;
		private ToolStripStatusLabel StatusLabel;
		private System.Windows.Forms.StatusStrip RunStatusStrip;
		private System.Windows.Forms.Button StopButton;
		
		#endregion Designer Event Stuff
	}


}
