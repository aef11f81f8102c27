using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// The program's options. From the editor it shows them all; from the run screen only those
    /// that shape a run.
    /// </summary>
    public class OptionsForm : StepForm
    {
        private bool m_editor;
        private GroupBox RunGroup;
        private GroupBox EditorGroup;
        private CheckBox InterruptableCheck;
        private CheckBox WantStopButtonCheck;
        private CheckBox SystemTrayIconCheck;
        private CheckBox KeepOnTopCheck;
        private CheckBox DisplayChangeAutorunCheck;
        private CheckBox QuickClickCheck;
        private CheckBox QuickSleepCheck;
        private CheckBox AllowEncConfigsCheck;
        private RadioButton EscapeNothingRadio;
        private RadioButton EscapeExitsRadio;
        private RadioButton EscapeMinimisesRadio;
        private Label ProgressDelayLabel;
        private NumericUpDown ProgressDelayEdit;
        private Label RepeatCountLabel;
        private NumericUpDown RepeatCountEdit;
        private Label RepeatDelayLabel;
        private NumericUpDown RepeatDelayEdit;
        private Label ButtonWidthLabel;
        private NumericUpDown ButtonWidthEdit;
        private Label ButtonHeightLabel;
        private NumericUpDown ButtonHeightEdit;

        public OptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the options' current values. editor is true when the editor opens the form.
        /// </summary>
        public void SetupForm(bool editor, SystemOptions so)
        {
            m_editor = editor;
            this.InterruptableCheck.Checked = so.Interruptable;
            this.WantStopButtonCheck.Checked = so.WantStopButton;
            this.SystemTrayIconCheck.Checked = so.SystemTrayIcon;
            this.KeepOnTopCheck.Checked = so.RunningKeepOnTop;
            this.DisplayChangeAutorunCheck.Checked = so.DisplayChangeAutorun;
            this.EscapeExitsRadio.Checked = so.EscapeKeyExits;
            this.EscapeMinimisesRadio.Checked = so.EscapeKeyMinimises && !so.EscapeKeyExits;
            this.EscapeNothingRadio.Checked = !so.EscapeKeyExits && !so.EscapeKeyMinimises;
            this.ProgressDelayEdit.Value = so.ProgressDelay;
            this.RepeatCountEdit.Value = so.RepeatActionCount;
            this.RepeatDelayEdit.Value = so.RepeatActionDelay;
            this.QuickClickCheck.Checked = so.QuickClickMouseAdd;
            this.QuickSleepCheck.Checked = so.QuickSleepAdd;
            this.AllowEncConfigsCheck.Checked = so.AllowEncConfigs;
            this.ButtonWidthEdit.Value = so.ButtonWidth;
            this.ButtonHeightEdit.Value = so.ButtonHeight;
            if (!editor)
            {
                this.EditorGroup.Visible = false;
                this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - this.EditorGroup.Height - 6);
            }
        }

        /// <summary>
        /// Writes the shown values back; the editor's own options only when the editor opened the
        /// form.
        /// </summary>
        public void ApplyOptions(SystemOptions so)
        {
            so.Interruptable = this.InterruptableCheck.Checked;
            so.WantStopButton = this.WantStopButtonCheck.Checked;
            so.SystemTrayIcon = this.SystemTrayIconCheck.Checked;
            so.RunningKeepOnTop = this.KeepOnTopCheck.Checked;
            so.DisplayChangeAutorun = this.DisplayChangeAutorunCheck.Checked;
            so.EscapeKeyExits = this.EscapeExitsRadio.Checked;
            so.EscapeKeyMinimises = this.EscapeMinimisesRadio.Checked;
            so.ProgressDelay = decimal.ToUInt32(this.ProgressDelayEdit.Value);
            so.RepeatActionCount = decimal.ToUInt32(this.RepeatCountEdit.Value);
            so.RepeatActionDelay = decimal.ToUInt32(this.RepeatDelayEdit.Value);
            if (m_editor)
            {
                so.QuickClickMouseAdd = this.QuickClickCheck.Checked;
                so.QuickSleepAdd = this.QuickSleepCheck.Checked;
                so.AllowEncConfigs = this.AllowEncConfigsCheck.Checked;
                so.ButtonWidth = decimal.ToUInt32(this.ButtonWidthEdit.Value);
                so.ButtonHeight = decimal.ToUInt32(this.ButtonHeightEdit.Value);
            }
        }

        private void InitializeComponent()
        {
            this.RunGroup = new GroupBox();
            this.EditorGroup = new GroupBox();
            this.InterruptableCheck = new CheckBox();
            this.WantStopButtonCheck = new CheckBox();
            this.SystemTrayIconCheck = new CheckBox();
            this.KeepOnTopCheck = new CheckBox();
            this.DisplayChangeAutorunCheck = new CheckBox();
            this.QuickClickCheck = new CheckBox();
            this.QuickSleepCheck = new CheckBox();
            this.AllowEncConfigsCheck = new CheckBox();
            this.EscapeNothingRadio = new RadioButton();
            this.EscapeExitsRadio = new RadioButton();
            this.EscapeMinimisesRadio = new RadioButton();
            this.ProgressDelayLabel = new Label();
            this.ProgressDelayEdit = new NumericUpDown();
            this.RepeatCountLabel = new Label();
            this.RepeatCountEdit = new NumericUpDown();
            this.RepeatDelayLabel = new Label();
            this.RepeatDelayEdit = new NumericUpDown();
            this.ButtonWidthLabel = new Label();
            this.ButtonWidthEdit = new NumericUpDown();
            this.ButtonHeightLabel = new Label();
            this.ButtonHeightEdit = new NumericUpDown();
            ((ISupportInitialize)this.ProgressDelayEdit).BeginInit();
            ((ISupportInitialize)this.RepeatCountEdit).BeginInit();
            ((ISupportInitialize)this.RepeatDelayEdit).BeginInit();
            ((ISupportInitialize)this.ButtonWidthEdit).BeginInit();
            ((ISupportInitialize)this.ButtonHeightEdit).BeginInit();
            this.RunGroup.SuspendLayout();
            this.EditorGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // RunGroup
            // 
            this.RunGroup.Controls.Add(this.InterruptableCheck);
            this.RunGroup.Controls.Add(this.WantStopButtonCheck);
            this.RunGroup.Controls.Add(this.SystemTrayIconCheck);
            this.RunGroup.Controls.Add(this.KeepOnTopCheck);
            this.RunGroup.Controls.Add(this.DisplayChangeAutorunCheck);
            this.RunGroup.Controls.Add(this.EscapeNothingRadio);
            this.RunGroup.Controls.Add(this.EscapeExitsRadio);
            this.RunGroup.Controls.Add(this.EscapeMinimisesRadio);
            this.RunGroup.Controls.Add(this.ProgressDelayLabel);
            this.RunGroup.Controls.Add(this.ProgressDelayEdit);
            this.RunGroup.Controls.Add(this.RepeatCountLabel);
            this.RunGroup.Controls.Add(this.RepeatCountEdit);
            this.RunGroup.Controls.Add(this.RepeatDelayLabel);
            this.RunGroup.Controls.Add(this.RepeatDelayEdit);
            this.RunGroup.Location = new Point(12, 12);
            this.RunGroup.Name = "RunGroup";
            this.RunGroup.Size = new Size(366, 294);
            this.RunGroup.TabIndex = 1;
            this.RunGroup.TabStop = false;
            this.RunGroup.Text = "Run Screen";
            // 
            // InterruptableCheck
            // 
            this.InterruptableCheck.AutoSize = true;
            this.InterruptableCheck.Location = new Point(12, 20);
            this.InterruptableCheck.Name = "InterruptableCheck";
            this.InterruptableCheck.TabIndex = 2;
            this.InterruptableCheck.Text = "Actions can be stopped (End, Escape, Stop)";
            this.InterruptableCheck.UseVisualStyleBackColor = true;
            // 
            // WantStopButtonCheck
            // 
            this.WantStopButtonCheck.AutoSize = true;
            this.WantStopButtonCheck.Location = new Point(12, 43);
            this.WantStopButtonCheck.Name = "WantStopButtonCheck";
            this.WantStopButtonCheck.TabIndex = 3;
            this.WantStopButtonCheck.Text = "Show the Stop button";
            this.WantStopButtonCheck.UseVisualStyleBackColor = true;
            // 
            // SystemTrayIconCheck
            // 
            this.SystemTrayIconCheck.AutoSize = true;
            this.SystemTrayIconCheck.Location = new Point(12, 66);
            this.SystemTrayIconCheck.Name = "SystemTrayIconCheck";
            this.SystemTrayIconCheck.TabIndex = 4;
            this.SystemTrayIconCheck.Text = "Hide in the system tray when minimised";
            this.SystemTrayIconCheck.UseVisualStyleBackColor = true;
            // 
            // KeepOnTopCheck
            // 
            this.KeepOnTopCheck.AutoSize = true;
            this.KeepOnTopCheck.Location = new Point(12, 89);
            this.KeepOnTopCheck.Name = "KeepOnTopCheck";
            this.KeepOnTopCheck.TabIndex = 5;
            this.KeepOnTopCheck.Text = "Keep the run screen on top";
            this.KeepOnTopCheck.UseVisualStyleBackColor = true;
            // 
            // DisplayChangeAutorunCheck
            // 
            this.DisplayChangeAutorunCheck.AutoSize = true;
            this.DisplayChangeAutorunCheck.Location = new Point(12, 112);
            this.DisplayChangeAutorunCheck.Name = "DisplayChangeAutorunCheck";
            this.DisplayChangeAutorunCheck.TabIndex = 6;
            this.DisplayChangeAutorunCheck.Text = "Stop autorun when the display changes";
            this.DisplayChangeAutorunCheck.UseVisualStyleBackColor = true;
            // 
            // EscapeNothingRadio
            // 
            this.EscapeNothingRadio.AutoSize = true;
            this.EscapeNothingRadio.Location = new Point(12, 138);
            this.EscapeNothingRadio.Name = "EscapeNothingRadio";
            this.EscapeNothingRadio.TabIndex = 7;
            this.EscapeNothingRadio.Text = "Escape does nothing";
            this.EscapeNothingRadio.UseVisualStyleBackColor = true;
            // 
            // EscapeExitsRadio
            // 
            this.EscapeExitsRadio.AutoSize = true;
            this.EscapeExitsRadio.Location = new Point(12, 161);
            this.EscapeExitsRadio.Name = "EscapeExitsRadio";
            this.EscapeExitsRadio.TabIndex = 8;
            this.EscapeExitsRadio.Text = "Escape closes the run screen";
            this.EscapeExitsRadio.UseVisualStyleBackColor = true;
            // 
            // EscapeMinimisesRadio
            // 
            this.EscapeMinimisesRadio.AutoSize = true;
            this.EscapeMinimisesRadio.Location = new Point(12, 184);
            this.EscapeMinimisesRadio.Name = "EscapeMinimisesRadio";
            this.EscapeMinimisesRadio.TabIndex = 9;
            this.EscapeMinimisesRadio.Text = "Escape minimises the run screen";
            this.EscapeMinimisesRadio.UseVisualStyleBackColor = true;
            // 
            // ProgressDelayLabel
            // 
            this.ProgressDelayLabel.AutoSize = true;
            this.ProgressDelayLabel.Location = new Point(12, 214);
            this.ProgressDelayLabel.Name = "ProgressDelayLabel";
            this.ProgressDelayLabel.TabIndex = 10;
            this.ProgressDelayLabel.Text = "Show progress after (ms)";
            // 
            // ProgressDelayEdit
            // 
            this.ProgressDelayEdit.Location = new Point(260, 212);
            this.ProgressDelayEdit.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.ProgressDelayEdit.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.ProgressDelayEdit.Name = "ProgressDelayEdit";
            this.ProgressDelayEdit.Size = new Size(90, 20);
            this.ProgressDelayEdit.TabIndex = 11;
            // 
            // RepeatCountLabel
            // 
            this.RepeatCountLabel.AutoSize = true;
            this.RepeatCountLabel.Location = new Point(12, 240);
            this.RepeatCountLabel.Name = "RepeatCountLabel";
            this.RepeatCountLabel.TabIndex = 12;
            this.RepeatCountLabel.Text = "Autorun repeats (0 = until stopped)";
            // 
            // RepeatCountEdit
            // 
            this.RepeatCountEdit.Location = new Point(260, 238);
            this.RepeatCountEdit.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.RepeatCountEdit.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.RepeatCountEdit.Name = "RepeatCountEdit";
            this.RepeatCountEdit.Size = new Size(90, 20);
            this.RepeatCountEdit.TabIndex = 13;
            // 
            // RepeatDelayLabel
            // 
            this.RepeatDelayLabel.AutoSize = true;
            this.RepeatDelayLabel.Location = new Point(12, 266);
            this.RepeatDelayLabel.Name = "RepeatDelayLabel";
            this.RepeatDelayLabel.TabIndex = 14;
            this.RepeatDelayLabel.Text = "Autorun delay (seconds)";
            // 
            // RepeatDelayEdit
            // 
            this.RepeatDelayEdit.Location = new Point(260, 264);
            this.RepeatDelayEdit.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.RepeatDelayEdit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RepeatDelayEdit.Name = "RepeatDelayEdit";
            this.RepeatDelayEdit.Size = new Size(90, 20);
            this.RepeatDelayEdit.TabIndex = 15;
            // 
            // EditorGroup
            // 
            this.EditorGroup.Controls.Add(this.QuickClickCheck);
            this.EditorGroup.Controls.Add(this.QuickSleepCheck);
            this.EditorGroup.Controls.Add(this.AllowEncConfigsCheck);
            this.EditorGroup.Controls.Add(this.ButtonWidthLabel);
            this.EditorGroup.Controls.Add(this.ButtonWidthEdit);
            this.EditorGroup.Controls.Add(this.ButtonHeightLabel);
            this.EditorGroup.Controls.Add(this.ButtonHeightEdit);
            this.EditorGroup.Location = new Point(12, 312);
            this.EditorGroup.Name = "EditorGroup";
            this.EditorGroup.Size = new Size(366, 150);
            this.EditorGroup.TabIndex = 16;
            this.EditorGroup.TabStop = false;
            this.EditorGroup.Text = "Editor";
            // 
            // QuickClickCheck
            // 
            this.QuickClickCheck.AutoSize = true;
            this.QuickClickCheck.Location = new Point(12, 20);
            this.QuickClickCheck.Name = "QuickClickCheck";
            this.QuickClickCheck.TabIndex = 17;
            this.QuickClickCheck.Text = "Add click steps without asking for delays";
            this.QuickClickCheck.UseVisualStyleBackColor = true;
            // 
            // QuickSleepCheck
            // 
            this.QuickSleepCheck.AutoSize = true;
            this.QuickSleepCheck.Location = new Point(12, 43);
            this.QuickSleepCheck.Name = "QuickSleepCheck";
            this.QuickSleepCheck.TabIndex = 18;
            this.QuickSleepCheck.Text = "Add sleep steps without asking for a time";
            this.QuickSleepCheck.UseVisualStyleBackColor = true;
            // 
            // AllowEncConfigsCheck
            // 
            this.AllowEncConfigsCheck.AutoSize = true;
            this.AllowEncConfigsCheck.Location = new Point(12, 66);
            this.AllowEncConfigsCheck.Name = "AllowEncConfigsCheck";
            this.AllowEncConfigsCheck.TabIndex = 19;
            this.AllowEncConfigsCheck.Text = "Offer a password when saving a configuration";
            this.AllowEncConfigsCheck.UseVisualStyleBackColor = true;
            // 
            // ButtonWidthLabel
            // 
            this.ButtonWidthLabel.AutoSize = true;
            this.ButtonWidthLabel.Location = new Point(12, 96);
            this.ButtonWidthLabel.Name = "ButtonWidthLabel";
            this.ButtonWidthLabel.TabIndex = 20;
            this.ButtonWidthLabel.Text = "Button width";
            // 
            // ButtonWidthEdit
            // 
            this.ButtonWidthEdit.Location = new Point(260, 94);
            this.ButtonWidthEdit.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.ButtonWidthEdit.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.ButtonWidthEdit.Name = "ButtonWidthEdit";
            this.ButtonWidthEdit.Size = new Size(90, 20);
            this.ButtonWidthEdit.TabIndex = 21;
            // 
            // ButtonHeightLabel
            // 
            this.ButtonHeightLabel.AutoSize = true;
            this.ButtonHeightLabel.Location = new Point(12, 122);
            this.ButtonHeightLabel.Name = "ButtonHeightLabel";
            this.ButtonHeightLabel.TabIndex = 22;
            this.ButtonHeightLabel.Text = "Button height";
            // 
            // ButtonHeightEdit
            // 
            this.ButtonHeightEdit.Location = new Point(260, 120);
            this.ButtonHeightEdit.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.ButtonHeightEdit.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.ButtonHeightEdit.Name = "ButtonHeightEdit";
            this.ButtonHeightEdit.Size = new Size(90, 20);
            this.ButtonHeightEdit.TabIndex = 23;
            // 
            // OptionsForm
            // 
            this.ClientSize = new Size(390, 507);
            this.Controls.Add(this.RunGroup);
            this.Controls.Add(this.EditorGroup);
            this.Name = "OptionsForm";
            this.Text = "Options";
            ((ISupportInitialize)this.ProgressDelayEdit).EndInit();
            ((ISupportInitialize)this.RepeatCountEdit).EndInit();
            ((ISupportInitialize)this.RepeatDelayEdit).EndInit();
            ((ISupportInitialize)this.ButtonWidthEdit).EndInit();
            ((ISupportInitialize)this.ButtonHeightEdit).EndInit();
            this.RunGroup.ResumeLayout(false);
            this.RunGroup.PerformLayout();
            this.EditorGroup.ResumeLayout(false);
            this.EditorGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
