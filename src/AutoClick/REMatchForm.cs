/*
 * Dialog that edits one regular-expression match action: the input source, expression,
 * comma-separated groups, three match flags, an empty-clipboard option and what to do when nothing
 * matches, with GetREMatchAction building a new action from those controls. A private test action
 * mirrors each expression, group and flag edit. Every such edit, and every change to the sample
 * text, reruns it against the sample so a label reads match, no match or no input. The public
 * methods fill the action and input lists, load a stored action, and read the result back. The
 * test panel on the right starts hidden, and the Test Match button switches the window between a
 * fixed collapsed size and a wider resizable one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
	public class REMatchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// True while the test panel is shown; only TestMatchButton_Click flips it.
		/// </summary>
		private bool m_expanded;
		/// <summary>
		/// Window size restored on expanding; it starts as the designer's full size and is
		/// overwritten with the current size on each collapse, so a user's resize survives the next
		/// toggle.
		/// </summary>
		private Size m_expandedSize;
		/// <summary>
		/// Collapsed size, used as the minimum at all times and as the maximum while collapsed.
		/// </summary>
		private Size m_fixedSize;
		/// <summary>
		/// Maximum while expanded: screen width by the original expanded height, so only the width
		/// can grow.
		/// </summary>
		private Size m_maximumSize;
		private System.Windows.Forms.Label MatchLabel;
		private System.Windows.Forms.ComboBox InputText;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Scratch action rerun on every edit; GetREMatchAction never returns it and builds a fresh
		/// one instead.
		/// </summary>
		private REMatchAction m_testAction;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox TestOutputTextBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.TextBox ExpressionText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox IgnoreCaseCheck;
		private System.Windows.Forms.CheckBox MultilineCheck;
		private System.Windows.Forms.CheckBox SingleLineCheck;
		private System.Windows.Forms.TextBox GroupsText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox NoMatchGroup;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown NumericSkipControl;
		private System.Windows.Forms.ComboBox ActionComboList;
		private System.Windows.Forms.RadioButton DoNothingRadioButton;
		private System.Windows.Forms.RadioButton StopRadioButton;
		private System.Windows.Forms.RadioButton SkipRadioButton;
		private System.Windows.Forms.RadioButton ActionRadioButton;
		private System.Windows.Forms.CheckBox EmptyNoMatchCheck;
		private System.Windows.Forms.Button TestMatchButton;
		private System.Windows.Forms.GroupBox TestStringGroupBox;
		private System.Windows.Forms.TextBox TestStringTextBox;
		private System.ComponentModel.Container components;
		
		private void CreateTestAction ()
		{
			// Starts from a default action; expression, groups and flags are copied in as the edit
			// handlers fire.
			m_testAction = new REMatchAction();			
		}
		
		private void RegularExpressionChanged ()
		{
			// Runs on every keystroke through TextChanged, so each partly typed pattern is matched
			// against the sample too.
			m_testAction.RegularExpression = ExpressionText.Text;
			ShowMatchStatus();
		}
		
		private void GroupsChanged ()
		{
			// The groups text is passed through unchanged; the form itself does not split it on
			// commas.
			m_testAction.MatchGroups = GroupsText.Text;
			ShowMatchStatus();
		}
		
		private void FlagsChanged ()
		{
			// All three flags are copied whichever box changed, so the test action always holds
			// the current state of every box.
			m_testAction.IgnoreCase = IgnoreCaseCheck.Checked;
			m_testAction.MultiLine = MultilineCheck.Checked;
			m_testAction.SingleLine = SingleLineCheck.Checked;
			ShowMatchStatus();
		}
		
		private void ShowMatchStatus ()
		{
			// An empty sample returns before GetMatch, so the test action never sees empty input
			// here.
			if (TestStringTextBox.Text == string.Empty)
			{
				MatchLabel.ForeColor = SystemColors.ControlText;
				MatchLabel.Text = "no input";
				TestOutputTextBox.Text = string.Empty;
				return;
			}

			// Only the emptiness of the returned text picks the label: an output of "" shows red
			// "no match" even if the pattern matched an empty string, and any non-empty output,
			// say "42", shows green "match".
			TestOutputTextBox.Text = m_testAction.GetMatch(TestStringTextBox.Text);

			if (TestOutputTextBox.Text == string.Empty)
			{
				MatchLabel.ForeColor = Color.Red;
				MatchLabel.Text = "no match";
			}
			else
			{
				MatchLabel.ForeColor = Color.Green;
				MatchLabel.Text = "match";
			}
		}
		
		public REMatchForm ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// The designer lays the form out at its full width, so the size read here is the
			// expanded one.
			m_expanded = false;
			m_expandedSize = this.Size;
			
			// Cuts the client width to the test group box's left edge, hiding the panel: 776 wide
			// in the designer becomes 522, with the height kept.
			this.ClientSize = new Size (TestStringGroupBox.Location.X, this.ClientSize.Height);
			m_fixedSize = this.Size;
			// Equal minimum and maximum lock the collapsed window to one size until
			// TestMatchButton_Click raises the maximum.
			this.MinimumSize = m_fixedSize;
			this.MaximumSize = m_fixedSize;
			// The screen is chosen from the form's location at construction time, before it is
			// shown.
			Rectangle r = Screen.FromPoint(this.Location).Bounds;
			m_maximumSize = new Size (r.Width, m_expandedSize.Height);

			// The edit handlers dereference m_testAction, so no expression, group, flag or sample
			// change may happen between InitializeComponent and this call.
			CreateTestAction ();
		}
		
		public void PopulateActionsCombo (IEnumerator myEnum)
		{
            // Consumes the enumerator from its current position; the MoveNext guard makes an empty
            // sequence add nothing.
            if (myEnum.MoveNext()) do
            {
                ActionItem ai = myEnum.Current as ActionItem;
                // Special items are left out, and only the name is stored, so the call action is
                // later picked and returned by name.
                if (!ai.IsSpecial())
                    ActionComboList.Items.Add (ai.Name);
            }
            while (myEnum.MoveNext());

			// Selecting the first entry gives GetREMatchAction a name even if the user never opens
			// the list; with no entries the text stays empty.
			if (ActionComboList.Items.Count > 0)
				ActionComboList.SelectedIndex = 0;
		}
		
		public void AddSpecialStrings (SystemOptions so)
		{
			// The input combo uses the DropDownList style, so only strings added here can be
			// chosen.
			so.PopulateREInputStrings (InputText);
		}
		
		public REMatchAction GetREMatchAction ()
		{
			PostEventAction.ePostAction eAction;
			// The checks run in a fixed order, Stop, Skip, Call Action, and fall back to Do
			// Nothing.
			if (StopRadioButton.Checked == true)
				eAction = PostEventAction.ePostAction.PA_STOP_PROCESSING;
			else if (SkipRadioButton.Checked == true)
				eAction = PostEventAction.ePostAction.PA_SKIP_FORWARD;
			else if (ActionRadioButton.Checked == true)
				eAction = PostEventAction.ePostAction.PA_CALL_ACTION;
			else
				eAction = PostEventAction.ePostAction.PA_DO_NOTHING;
			// Skip count and action name are passed whatever post action was picked; the skip
			// value converts straight across, so 3 becomes 3u, and the control keeps it between 1
			// and its maximum.
			return new REMatchAction (InputText.Text, ExpressionText.Text, GroupsText.Text, IgnoreCaseCheck.Checked,
				MultilineCheck.Checked, SingleLineCheck.Checked, EmptyNoMatchCheck.Checked, eAction, (uint) decimal.ToInt32(NumericSkipControl.Value), ActionComboList.Text);
		}
		
		/// <summary>
		/// Loads a stored action into the controls. Setting the text and check boxes fires the edit
		/// handlers, which write into the old test action. The last line then replaces it.
		/// </summary>
		public void PopulateForm (REMatchAction cta)
		{
			// An empty stored input leaves the combo's current selection in place.
			if (!String.IsNullOrEmpty(cta.InputString))
				InputText.Text = cta.InputString;
			ExpressionText.Text = cta.RegularExpression;
			GroupsText.Text = cta.MatchGroups;
			IgnoreCaseCheck.Checked = cta.IgnoreCase;
			MultilineCheck.Checked = cta.MultiLine;
			SingleLineCheck.Checked = cta.SingleLine;
			EmptyNoMatchCheck.Checked = cta.NoInputNoMatch;
			// Only the chosen branch loads its extra value; in the other cases the skip count and
			// action list keep what the controls already held.
			switch (cta.GetPostAction())
			{
				case PostEventAction.ePostAction.PA_STOP_PROCESSING:
					StopRadioButton.Checked = true;
					break;
				case PostEventAction.ePostAction.PA_SKIP_FORWARD:
					SkipRadioButton.Checked = true;
					// NumericUpDown rejects a value outside its range, so a stored count must lie
					// between 1 and the control's maximum.
					NumericSkipControl.Value = cta.GetSkipCount();
					break;
				case PostEventAction.ePostAction.PA_CALL_ACTION:
					ActionRadioButton.Checked = true;
					ActionComboList.Text =  cta.GetCallAction();
					break;
				default:
					DoNothingRadioButton.Checked = true;
					break;
			}
			// Being built from the controls, the new test action also carries the input, post
			// action, skip count and action name, not just the match settings.
			m_testAction = GetREMatchAction();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The finally block makes sure the base form is disposed even if disposing the
			// component container throws.
			if (disposing) 
			{
				try 
				{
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
			else  base.Dispose(false);
		}
		
		#region Windows Form Designer generated code
		//
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		//
		private void InitializeComponent ()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ExpressionText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.IgnoreCaseCheck = new System.Windows.Forms.CheckBox();
			this.MultilineCheck = new System.Windows.Forms.CheckBox();
			this.SingleLineCheck = new System.Windows.Forms.CheckBox();
			this.GroupsText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.NoMatchGroup = new System.Windows.Forms.GroupBox();
			this.DoNothingRadioButton = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.ActionRadioButton = new System.Windows.Forms.RadioButton();
			this.NumericSkipControl = new System.Windows.Forms.NumericUpDown();
			this.SkipRadioButton = new System.Windows.Forms.RadioButton();
			this.StopRadioButton = new System.Windows.Forms.RadioButton();
			this.ActionComboList = new System.Windows.Forms.ComboBox();
			this.EmptyNoMatchCheck = new System.Windows.Forms.CheckBox();
			this.TestMatchButton = new System.Windows.Forms.Button();
			this.TestStringGroupBox = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TestOutputTextBox = new System.Windows.Forms.TextBox();
			this.TestStringTextBox = new System.Windows.Forms.TextBox();
			this.MatchLabel = new System.Windows.Forms.Label();
			this.InputText = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			// Layout is suspended while controls are configured and resumed at the end of the
			// method, so it runs once rather than after every property set.
			this.NoMatchGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericSkipControl)).BeginInit();
			this.TestStringGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// OKButton
			//
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(359, 401);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 6;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			//
			// ButtonCancel
			//
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(440, 401);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 7;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			//
			// ExpressionText
			//
			this.ExpressionText.Location = new System.Drawing.Point(76, 39);
			this.ExpressionText.Name = "ExpressionText";
			this.ExpressionText.Size = new System.Drawing.Size(437, 20);
			this.ExpressionText.TabIndex = 1;
			// Expression edits feed the test action and refresh the match label.
			this.ExpressionText.TextChanged += new System.EventHandler(this.ExpressionText_TextChanged);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "Expression";
			//
			// IgnoreCaseCheck
			//
			this.IgnoreCaseCheck.AutoSize = true;
			this.IgnoreCaseCheck.Location = new System.Drawing.Point(76, 65);
			this.IgnoreCaseCheck.Name = "IgnoreCaseCheck";
			this.IgnoreCaseCheck.Size = new System.Drawing.Size(83, 17);
			this.IgnoreCaseCheck.TabIndex = 2;
			this.IgnoreCaseCheck.Text = "Ignore Case";
			this.IgnoreCaseCheck.UseVisualStyleBackColor = true;
			// All three flag boxes share one handler, which rereads every flag.
			this.IgnoreCaseCheck.CheckedChanged += new System.EventHandler(this.MatchFlagChanged);
			//
			// MultilineCheck
			//
			this.MultilineCheck.AutoSize = true;
			this.MultilineCheck.Location = new System.Drawing.Point(76, 88);
			this.MultilineCheck.Name = "MultilineCheck";
			this.MultilineCheck.Size = new System.Drawing.Size(202, 17);
			this.MultilineCheck.TabIndex = 3;
			this.MultilineCheck.Text = "Multiline (match any line with ^ and $)";
			this.MultilineCheck.UseVisualStyleBackColor = true;
			this.MultilineCheck.CheckedChanged += new System.EventHandler(this.MatchFlagChanged);
			//
			// SingleLineCheck
			//
			this.SingleLineCheck.AutoSize = true;
			this.SingleLineCheck.Location = new System.Drawing.Point(76, 111);
			this.SingleLineCheck.Name = "SingleLineCheck";
			this.SingleLineCheck.Size = new System.Drawing.Size(224, 17);
			this.SingleLineCheck.TabIndex = 4;
			this.SingleLineCheck.Text = "Force Single Line ('.' matches newline too)";
			this.SingleLineCheck.UseVisualStyleBackColor = true;
			this.SingleLineCheck.CheckedChanged += new System.EventHandler(this.MatchFlagChanged);
			//
			// GroupsText
			//
			this.GroupsText.Location = new System.Drawing.Point(76, 134);
			this.GroupsText.Name = "GroupsText";
			this.GroupsText.Size = new System.Drawing.Size(437, 20);
			this.GroupsText.TabIndex = 5;
			this.GroupsText.TextChanged += new System.EventHandler(this.GroupsText_TextChanged);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(29, 137);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 21;
			this.label2.Text = "Groups";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(73, 157);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 13);
			this.label3.TabIndex = 22;
			this.label3.Text = "(use commas to separate)";
			//
			// NoMatchGroup
			//
			this.NoMatchGroup.Controls.Add(this.DoNothingRadioButton);
			this.NoMatchGroup.Controls.Add(this.label5);
			this.NoMatchGroup.Controls.Add(this.ActionRadioButton);
			this.NoMatchGroup.Controls.Add(this.NumericSkipControl);
			this.NoMatchGroup.Controls.Add(this.SkipRadioButton);
			this.NoMatchGroup.Controls.Add(this.StopRadioButton);
			this.NoMatchGroup.Controls.Add(this.ActionComboList);
			this.NoMatchGroup.Location = new System.Drawing.Point(32, 211);
			this.NoMatchGroup.Name = "NoMatchGroup";
			this.NoMatchGroup.Size = new System.Drawing.Size(481, 184);
			this.NoMatchGroup.TabIndex = 31;
			this.NoMatchGroup.TabStop = false;
			this.NoMatchGroup.Text = "If No Match Then ...";
			//
			// DoNothingRadioButton
			//
			this.DoNothingRadioButton.AutoSize = true;
			// Do Nothing is the default post action and has no CheckedChanged handler; choosing it
			// unchecks another radio button, whose handler then updates the enabled controls.
			this.DoNothingRadioButton.Checked = true;
			this.DoNothingRadioButton.Location = new System.Drawing.Point(44, 25);
			this.DoNothingRadioButton.Name = "DoNothingRadioButton";
			this.DoNothingRadioButton.Size = new System.Drawing.Size(79, 17);
			this.DoNothingRadioButton.TabIndex = 37;
			this.DoNothingRadioButton.TabStop = true;
			this.DoNothingRadioButton.Text = "Do Nothing";
			this.DoNothingRadioButton.UseVisualStyleBackColor = true;
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(135, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 13);
			this.label5.TabIndex = 36;
			this.label5.Text = "events";
			//
			// ActionRadioButton
			//
			this.ActionRadioButton.AutoSize = true;
			this.ActionRadioButton.Location = new System.Drawing.Point(44, 120);
			this.ActionRadioButton.Name = "ActionRadioButton";
			this.ActionRadioButton.Size = new System.Drawing.Size(75, 17);
			this.ActionRadioButton.TabIndex = 35;
			this.ActionRadioButton.Text = "Call Action";
			this.ActionRadioButton.UseVisualStyleBackColor = true;
			// Stop, Skip and Call Action share one handler, which enables the skip count and
			// action list to match the selection.
			this.ActionRadioButton.CheckedChanged += new System.EventHandler(this.NoMatchRadioButton_CheckedChanged);
			//
			// NumericSkipControl
			//
			this.NumericSkipControl.Enabled = false;
			this.NumericSkipControl.Location = new System.Drawing.Point(44, 94);
			// Minimum and starting value are both 1, so a skip count is never below one.
			this.NumericSkipControl.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.NumericSkipControl.Name = "NumericSkipControl";
			this.NumericSkipControl.Size = new System.Drawing.Size(85, 20);
			this.NumericSkipControl.TabIndex = 34;
			this.NumericSkipControl.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			//
			// SkipRadioButton
			//
			this.SkipRadioButton.AutoSize = true;
			this.SkipRadioButton.Location = new System.Drawing.Point(44, 71);
			this.SkipRadioButton.Name = "SkipRadioButton";
			this.SkipRadioButton.Size = new System.Drawing.Size(87, 17);
			this.SkipRadioButton.TabIndex = 33;
			this.SkipRadioButton.Text = "Skip Forward";
			this.SkipRadioButton.UseVisualStyleBackColor = true;
			this.SkipRadioButton.CheckedChanged += new System.EventHandler(this.NoMatchRadioButton_CheckedChanged);
			//
			// StopRadioButton
			//
			this.StopRadioButton.AutoSize = true;
			this.StopRadioButton.Location = new System.Drawing.Point(44, 48);
			this.StopRadioButton.Name = "StopRadioButton";
			this.StopRadioButton.Size = new System.Drawing.Size(102, 17);
			this.StopRadioButton.TabIndex = 32;
			this.StopRadioButton.Text = "Stop Processing";
			this.StopRadioButton.UseVisualStyleBackColor = true;
			this.StopRadioButton.CheckedChanged += new System.EventHandler(this.NoMatchRadioButton_CheckedChanged);
			//
			// ActionComboList
			//
			this.ActionComboList.Enabled = false;
			this.ActionComboList.FormattingEnabled = true;
			this.ActionComboList.Location = new System.Drawing.Point(44, 143);
			this.ActionComboList.Name = "ActionComboList";
			this.ActionComboList.Size = new System.Drawing.Size(431, 21);
			this.ActionComboList.TabIndex = 31;
			//
			// EmptyNoMatchCheck
			//
			this.EmptyNoMatchCheck.AutoSize = true;
			// The empty-clipboard-means-no-match option starts on.
			this.EmptyNoMatchCheck.Checked = true;
			this.EmptyNoMatchCheck.CheckState = CheckState.Checked;
			this.EmptyNoMatchCheck.Location = new System.Drawing.Point(76, 180);
			this.EmptyNoMatchCheck.Name = "EmptyNoMatchCheck";
			this.EmptyNoMatchCheck.Size = new System.Drawing.Size(161, 17);
			this.EmptyNoMatchCheck.TabIndex = 32;
			this.EmptyNoMatchCheck.Text = "Empty Clipboard = No Match";
			this.EmptyNoMatchCheck.UseVisualStyleBackColor = true;
			//
			// TestMatchButton
			//
			this.TestMatchButton.Location = new System.Drawing.Point(359, 65);
			this.TestMatchButton.Name = "TestMatchButton";
			this.TestMatchButton.Size = new System.Drawing.Size(154, 23);
			this.TestMatchButton.TabIndex = 33;
			this.TestMatchButton.Text = "Test Match >>";
			this.TestMatchButton.UseVisualStyleBackColor = true;
			// Toggles the test panel by resizing the window.
			this.TestMatchButton.Click += new System.EventHandler(this.TestMatchButton_Click);
			//
			// TestStringGroupBox
			//
			this.TestStringGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			// The group box is anchored to all four sides, so it grows with the window once
			// expanded; its left edge at X 522 is the collapsed client width.
			this.TestStringGroupBox.Controls.Add(this.label4);
			this.TestStringGroupBox.Controls.Add(this.TestOutputTextBox);
			this.TestStringGroupBox.Controls.Add(this.TestStringTextBox);
			this.TestStringGroupBox.Location = new System.Drawing.Point(522, 12);
			this.TestStringGroupBox.Name = "TestStringGroupBox";
			this.TestStringGroupBox.Size = new System.Drawing.Size(242, 383);
			this.TestStringGroupBox.TabIndex = 36;
			this.TestStringGroupBox.TabStop = false;
			this.TestStringGroupBox.Text = "Test String";
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 341);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Output";
			//
			// TestOutputTextBox
			//
			this.TestOutputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TestOutputTextBox.Location = new System.Drawing.Point(6, 357);
			this.TestOutputTextBox.Name = "TestOutputTextBox";
			// Read-only, since it only displays what GetMatch returned.
			this.TestOutputTextBox.ReadOnly = true;
			this.TestOutputTextBox.Size = new System.Drawing.Size(230, 20);
			this.TestOutputTextBox.TabIndex = 2;
			//
			// TestStringTextBox
			//
			this.TestStringTextBox.AcceptsReturn = true;
			this.TestStringTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TestStringTextBox.Location = new System.Drawing.Point(6, 19);
			// The sample accepts several lines and Enter, which is where the multiline and
			// single-line flags make a difference.
			this.TestStringTextBox.Multiline = true;
			this.TestStringTextBox.Name = "TestStringTextBox";
			this.TestStringTextBox.Size = new System.Drawing.Size(230, 319);
			this.TestStringTextBox.TabIndex = 1;
			// Editing the sample reruns the test action without changing any setting.
			this.TestStringTextBox.TextChanged += new System.EventHandler(this.TestStringTextBox_TextChanged);
			//
			// MatchLabel
			//
			this.MatchLabel.Location = new System.Drawing.Point(359, 89);
			this.MatchLabel.Name = "MatchLabel";
			this.MatchLabel.Size = new System.Drawing.Size(154, 23);
			this.MatchLabel.TabIndex = 37;
			this.MatchLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// InputText
			//
			this.InputText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.InputText.FormattingEnabled = true;
			this.InputText.Location = new System.Drawing.Point(76, 12);
			this.InputText.Name = "InputText";
			this.InputText.Size = new System.Drawing.Size(437, 21);
			this.InputText.TabIndex = 38;
			//
			// label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(35, 15);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(31, 13);
			this.label6.TabIndex = 39;
			this.label6.Text = "Input";
			//
			// REMatchForm
			//
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			// The full expanded size, which the constructor records before collapsing the form.
			this.ClientSize = new System.Drawing.Size(776, 431);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.InputText);
			this.Controls.Add(this.MatchLabel);
			this.Controls.Add(this.TestStringGroupBox);
			this.Controls.Add(this.TestMatchButton);
			this.Controls.Add(this.EmptyNoMatchCheck);
			this.Controls.Add(this.NoMatchGroup);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.GroupsText);
			this.Controls.Add(this.SingleLineCheck);
			this.Controls.Add(this.MultilineCheck);
			this.Controls.Add(this.IgnoreCaseCheck);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ExpressionText);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "REMatchForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Regular Expression Match";
			this.NoMatchGroup.ResumeLayout(false);
			this.NoMatchGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericSkipControl)).EndInit();
			this.TestStringGroupBox.ResumeLayout(false);
			this.TestStringGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		private void NoMatchRadioButton_CheckedChanged (object sender, System.EventArgs e)
		{
			// Reads both buttons rather than the sender, so one handler serves all three radio
			// buttons and any unchecking event leaves the controls consistent.
			NumericSkipControl.Enabled = SkipRadioButton.Checked;
			ActionComboList.Enabled = ActionRadioButton.Checked;
		}
		
		private void TestMatchButton_Click (object sender, System.EventArgs e)
		{
			// The same button collapses when the panel is shown and expands otherwise.
			if (m_expanded)
			{
				TestMatchButton.Text =  "Test Match >>";
				// Saves the current, possibly user-resized, size before shrinking, so the next
				// expansion restores it.
				m_expandedSize = this.Size;
				// The maximum is lowered to the collapsed size, which the following line then
				// applies.
				this.MaximumSize = m_fixedSize;
				this.Size =  m_fixedSize;
				m_expanded = false;
			}
			else
			{
				TestMatchButton.Text =  "Test Match <<";
				// The maximum must be raised before the size is set; otherwise the new size would
				// be clamped back to the collapsed maximum.
				this.MaximumSize = m_maximumSize;
				this.Size = m_expandedSize;
				m_expanded = true;
			}
		}

		private void ExpressionText_TextChanged (object sender, System.EventArgs e)
		{
			// Forwards to RegularExpressionChanged, which copies the text and refreshes the label.
			RegularExpressionChanged();
		}

		private void GroupsText_TextChanged (object sender, System.EventArgs e)
		{
			// Forwards to GroupsChanged, which copies the text and refreshes the label.
			GroupsChanged();
		}

		private void MatchFlagChanged (object sender, System.EventArgs e)
		{
			// Forwards to FlagsChanged whichever of the three boxes fired.
			FlagsChanged();
		}

		private void TestStringTextBox_TextChanged (object sender, System.EventArgs e)
		{
			// Only the label and output change here; the test action's settings stay as they are.
			ShowMatchStatus();
		}
	}
}
