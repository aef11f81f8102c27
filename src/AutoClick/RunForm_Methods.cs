using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
	partial class RunForm
	{
		private partial class RunProgressCallback
		{
			public RunProgressCallback(RunForm rf)
			{
				m_runform = rf;
			}
		}

		/// <summary>
		/// Space left around and between the action buttons.
		/// </summary>
		private const int ButtonGap = 6;

		/// <summary>
		/// Keeps what the run needs and lays out one button per enabled action whose button is
		/// enabled, in list order: a break row starts a new row of buttons and a spacer row leaves
		/// a gap the size of a button. configFile and configPassword name the configuration this
		/// screen was started on, which its Save Configuration writes back; they are empty when
		/// the editor started it.
		/// </summary>
		public void Setup(RunFormCompletedCallback rfc, string configFile, string configPassword, SystemSetup systemSetup, SystemOptions systemOptions)
		{
			m_rfc = rfc;
			m_configFile = configFile;
			m_configPassword = configPassword;
			m_systemSetup = systemSetup;
			m_systemOptions = systemOptions;

			SystemOptions so = systemOptions;
			Size buttonSize = new Size((int)so.ButtonWidth, (int)so.ButtonHeight);

			StopButton.Visible = so.WantStopButton;
			// Without the Stop button, the first row starts twice the gap from the top.
			int top = so.WantStopButton ? StopButton.Bottom + ButtonGap : ButtonGap * 2;
			int x = ButtonGap * 2;
			int y = top;
			int right = StopButton.Right;
			bool rowEmpty = true;

			this.SuspendLayout();
			IEnumerator actions = systemSetup.GetActionEnumerator();
			while (actions.MoveNext())
			{
				ActionItem ai = actions.Current as ActionItem;
				// A break always moves down a row, even when the current row is empty, so two
				// breaks in a row leave a blank row.
				if (ai.IsBreak())
				{
					x = ButtonGap * 2;
					y += buttonSize.Height + ButtonGap;
					rowEmpty = true;
					continue;
				}
				// A disabled action leaves no gap, but a spacer always takes the room of a button.
				if (!ai.IsSpace() && !(ai.Enabled && ai.ButtonEnabled))
				{
					continue;
				}
				if (!ai.IsSpace())
				{
					Button button = new Button();
					button.Tag = ai;
					button.Location = new Point(x, y);
					button.Size = buttonSize;
					button.Image = Module1.LoadButtonIcon(ai.IconPath);
					button.TextImageRelation = ai.IconLocation;
					// Text is left off only when the icon alone is wanted and it actually loaded,
					// so a missing icon still shows a name.
					if (!(ai.IconOnly && (button.Image != null)))
					{
						button.Text = String.IsNullOrWhiteSpace(ai.ButtonName) ? ai.Name : ai.ButtonName;
					}
					if (ai.CustomForeColour)
					{
						button.ForeColor = ai.ForeColour;
					}
					if (ai.CustomBackColour)
					{
						button.BackColor = ai.BackColour;
					}
					else
					{
						button.UseVisualStyleBackColor = true;
					}
					button.ContextMenuStrip = AutorunMenu;
					button.Click += new EventHandler(DynamicButton_Click);
					this.Controls.Add(button);
				}
				x += buttonSize.Width + ButtonGap;
				// right is the right edge of the widest row. With a width of 100 and a gap of 6,
				// two buttons give x = 12 + 106 + 106 = 224 and right = 218.
				right = Math.Max(right, x - ButtonGap);
				rowEmpty = false;
			}
			// A row still open at the end is not yet counted in y.
			if (!rowEmpty)
			{
				y += buttonSize.Height + ButtonGap;
			}

			// The window fits the buttons; the autorun layout (Stop button, label and progress) is
			// kept low, so that window may not grow taller than that.
			Size frame = Size - ClientSize;
			int labelSpace = ClientSize.Height - AutorunActionLabel.Top;
			int autorunHeight = StopButton.Bottom + ButtonGap + labelSpace;
			// An empty status strip is not yet as high as it will be once it shows text, which
			// is about the height of a button.
			int stripHeight = Math.Max(RunStatusStrip.Height, StopButton.Height);
			// The width is never below 240. With no buttons, y can be at most top. With top 40 and
			// two rows of height 23, y = 40 + 2 * 29 = 98.
			ClientSize = new Size(Math.Max(right + ButtonGap * 2, 240), Math.Max(y, top) + ButtonGap + stripHeight);
			// The label keeps the distance from the bottom edge it had in the designer.
			AutorunActionLabel.Location = new Point(StopButton.Left, ClientSize.Height - labelSpace);

			m_windowMetrics[0].pt = so.RunPosition;
			m_windowMetrics[0].sz = so.RunSize;
			m_windowMetrics[1].pt = so.AutorunPosition;
			m_windowMetrics[1].sz = so.AutorunSize;
			// The cap is a window height, so the frame is added to the client height.
			m_windowMetrics[1].max = new Size(0, autorunHeight + frame.Height);
			this.ResumeLayout();

			keepOnTopToolStripMenuItem.Checked = so.RunningKeepOnTop;
			TrayKeepOnTopMenuItem.Checked = so.RunningKeepOnTop;
			TopMost = so.RunningKeepOnTop;
			AutoClickNotify.Visible = so.SystemTrayIcon;
			// Save Configuration needs a file to write to, so it is off when the editor opened
			// this screen.
			saveConfigurationToolStripMenuItem.Enabled = !String.IsNullOrEmpty(configFile);

			SetupSuggestionInterval(false);
			SuggestionTimer.Enabled = true;
		}
	}
}
