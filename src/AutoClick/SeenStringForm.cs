using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Looks for a variable's value in the seen list: a new value is added to the list, one seen
    /// before runs the post action.
    /// </summary>
    public class SeenStringForm : StepForm
    {
        private Label label1;
        private ComboBox VariableCombo;
        private GroupBox SeenGroup;
        private RadioButton DoNothingRadioButton;
        private RadioButton StopRadioButton;
        private RadioButton SkipRadioButton;
        private NumericUpDown NumericSkipControl;
        private Label label2;
        private RadioButton ActionRadioButton;
        private ComboBox ActionComboList;

        public SeenStringForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the variables whose value can be looked for in the seen list.
        /// </summary>
        public void AddSpecialStrings(SystemOptions so)
        {
            so.PopulateREInputStrings(this.VariableCombo);
        }

        /// <summary>
        /// Lists the actions that can be called (break and spacer rows left out) and selects the
        /// first.
        /// </summary>
        public void PopulateActionsCombo(IEnumerator myEnum)
        {
            PopulateActions(this.ActionComboList, myEnum);
        }

        public void PopulateForm(SeenStringAction ssa)
        {
            // Only a variable in the drop-down list can be selected this way.
            this.VariableCombo.SelectedItem = ssa.GetStringVariable();
            switch (ssa.GetPostAction())
            {
                case PostEventAction.ePostAction.PA_STOP_PROCESSING:
                    this.StopRadioButton.Checked = true;
                    break;
                case PostEventAction.ePostAction.PA_SKIP_FORWARD:
                    this.SkipRadioButton.Checked = true;
                    // Only the skip case sets the count. Otherwise it keeps its designer value of
                    // 1.
                    this.NumericSkipControl.Value = ssa.GetSkipCount();
                    break;
                case PostEventAction.ePostAction.PA_CALL_ACTION:
                    this.ActionRadioButton.Checked = true;
                    // Text is set rather than SelectedItem, so the name of a called action that is
                    // no longer listed still shows.
                    this.ActionComboList.Text = ssa.GetCallAction();
                    break;
                // Covers PA_DO_NOTHING and any other value.
                default:
                    this.DoNothingRadioButton.Checked = true;
                    break;
            }
        }

        public SeenStringAction GetSeenStringAction()
        {
            PostEventAction.ePostAction postAction;
            if (this.StopRadioButton.Checked)
                postAction = PostEventAction.ePostAction.PA_STOP_PROCESSING;
            else if (this.SkipRadioButton.Checked)
                postAction = PostEventAction.ePostAction.PA_SKIP_FORWARD;
            else if (this.ActionRadioButton.Checked)
                postAction = PostEventAction.ePostAction.PA_CALL_ACTION;
            else
                postAction = PostEventAction.ePostAction.PA_DO_NOTHING;
            // The skip count and called action are stored whichever choice is checked. postAction
            // decides which one is used. SetUIntRange keeps the count within what ToUInt32
            // accepts.
            return new SeenStringAction(this.VariableCombo.Text, postAction, decimal.ToUInt32(this.NumericSkipControl.Value), this.ActionComboList.Text);
        }

        /// <summary>
        /// Only Stop, Skip and Action raise this event. Choosing Do Nothing unchecks one of them,
        /// which raises it too, so both fields are disabled again.
        /// </summary>
        private void SeenRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.NumericSkipControl.Enabled = this.SkipRadioButton.Checked;
            this.ActionComboList.Enabled = this.ActionRadioButton.Checked;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.VariableCombo = new ComboBox();
            this.SeenGroup = new GroupBox();
            this.DoNothingRadioButton = new RadioButton();
            this.StopRadioButton = new RadioButton();
            this.SkipRadioButton = new RadioButton();
            this.NumericSkipControl = new NumericUpDown();
            this.label2 = new Label();
            this.ActionRadioButton = new RadioButton();
            this.ActionComboList = new ComboBox();
            ((ISupportInitialize)this.NumericSkipControl).BeginInit();
            this.SeenGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Variable";
            // 
            // VariableCombo
            // 
            this.VariableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VariableCombo.FormattingEnabled = true;
            this.VariableCombo.Location = new Point(80, 12);
            this.VariableCombo.Name = "VariableCombo";
            this.VariableCombo.Size = new Size(308, 21);
            this.VariableCombo.TabIndex = 1;
            // 
            // SeenGroup
            // 
            this.SeenGroup.Controls.Add(this.DoNothingRadioButton);
            this.SeenGroup.Controls.Add(this.StopRadioButton);
            this.SeenGroup.Controls.Add(this.SkipRadioButton);
            this.SeenGroup.Controls.Add(this.NumericSkipControl);
            this.SeenGroup.Controls.Add(this.label2);
            this.SeenGroup.Controls.Add(this.ActionRadioButton);
            this.SeenGroup.Controls.Add(this.ActionComboList);
            this.SeenGroup.Location = new Point(12, 44);
            this.SeenGroup.Name = "SeenGroup";
            this.SeenGroup.Size = new Size(376, 124);
            this.SeenGroup.TabIndex = 2;
            this.SeenGroup.Text = "If Seen Before Then ...";
            this.SeenGroup.TabStop = false;
            // 
            // DoNothingRadioButton
            // 
            this.DoNothingRadioButton.AutoSize = true;
            this.DoNothingRadioButton.Location = new Point(12, 20);
            this.DoNothingRadioButton.Name = "DoNothingRadioButton";
            this.DoNothingRadioButton.TabIndex = 3;
            this.DoNothingRadioButton.Text = "Do Nothing";
            this.DoNothingRadioButton.UseVisualStyleBackColor = true;
            this.DoNothingRadioButton.Checked = true;
            // 
            // StopRadioButton
            // 
            this.StopRadioButton.AutoSize = true;
            this.StopRadioButton.Location = new Point(12, 43);
            this.StopRadioButton.Name = "StopRadioButton";
            this.StopRadioButton.TabIndex = 4;
            this.StopRadioButton.Text = "Stop Processing";
            this.StopRadioButton.UseVisualStyleBackColor = true;
            this.StopRadioButton.CheckedChanged += new EventHandler(this.SeenRadioButton_CheckedChanged);
            // 
            // SkipRadioButton
            // 
            this.SkipRadioButton.AutoSize = true;
            this.SkipRadioButton.Location = new Point(12, 66);
            this.SkipRadioButton.Name = "SkipRadioButton";
            this.SkipRadioButton.TabIndex = 5;
            this.SkipRadioButton.Text = "Skip Forward";
            this.SkipRadioButton.UseVisualStyleBackColor = true;
            this.SkipRadioButton.CheckedChanged += new EventHandler(this.SeenRadioButton_CheckedChanged);
            // 
            // NumericSkipControl
            // 
            this.NumericSkipControl.Enabled = false;
            this.NumericSkipControl.Location = new Point(140, 64);
            this.NumericSkipControl.Name = "NumericSkipControl";
            this.NumericSkipControl.Size = new Size(80, 20);
            this.NumericSkipControl.TabIndex = 6;
            SetUIntRange(this.NumericSkipControl);
            this.NumericSkipControl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(226, 67);
            this.label2.Name = "label2";
            this.label2.TabIndex = 7;
            this.label2.Text = "steps";
            // 
            // ActionRadioButton
            // 
            this.ActionRadioButton.AutoSize = true;
            this.ActionRadioButton.Location = new Point(12, 92);
            this.ActionRadioButton.Name = "ActionRadioButton";
            this.ActionRadioButton.TabIndex = 8;
            this.ActionRadioButton.Text = "Call Action";
            this.ActionRadioButton.UseVisualStyleBackColor = true;
            this.ActionRadioButton.CheckedChanged += new EventHandler(this.SeenRadioButton_CheckedChanged);
            // 
            // ActionComboList
            // 
            this.ActionComboList.Enabled = false;
            this.ActionComboList.Location = new Point(140, 90);
            this.ActionComboList.Name = "ActionComboList";
            this.ActionComboList.Size = new Size(224, 21);
            this.ActionComboList.TabIndex = 9;
            // 
            // SeenStringForm
            // 
            this.ClientSize = new Size(400, 214);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.VariableCombo);
            this.Controls.Add(this.SeenGroup);
            this.Name = "SeenStringForm";
            this.Text = "Seen String";
            ((ISupportInitialize)this.NumericSkipControl).EndInit();
            this.SeenGroup.ResumeLayout(false);
            this.SeenGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
