using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Text typed into the active window: variables in it are replaced and the transform applied,
    /// with a delay between characters, an optional Return, and Shift or Control held.
    /// </summary>
    public class SendTextForm : StepForm
    {
        private Label label1;
        private TextBox SendTextBox;
        private Label label2;
        private ComboBox VariableCombo;
        private Button InsertButton;
        private Label label3;
        private ComboBox TransformCombo;
        private Label label4;
        private NumericUpDown DelayEdit;
        private CheckBox SendReturnCheckbox;
        private CheckBox HoldShiftCheckbox;
        private CheckBox HoldControlCheckbox;
        private Label label5;
        private TextBox PreviewTextBox;

        private ActionItem m_action;
        private SystemOptions m_systemOptions;

        public SendTextForm()
        {
            InitializeComponent();
            // Filling the combo selects its first transform, which raises TextSettingChanged
            // before SetupForm has given the options; the null check there covers that.
            PopulateTransforms(this.TransformCombo);
        }

        /// <summary>
        /// Lists the variables the text can name; the preview shows the text as the action
        /// current would type it.
        /// </summary>
        public void SetupForm(ActionItem current, SystemOptions so)
        {
            m_action = current;
            m_systemOptions = so;
            so.PopulateTextVariables(this.VariableCombo);
            // Fills the preview now that the options are known.
            TextSettingChanged(this, EventArgs.Empty);
        }

        public void PopulateForm(SendTextAction sta)
        {
            // Each assignment to the text or transform raises TextSettingChanged, so the preview
            // follows the loaded step.
            this.SendTextBox.Text = sta.GetText();
            this.TransformCombo.SelectedItem = new TransformString(sta.GetTransformType());
            this.DelayEdit.Value = sta.GetDelay();
            this.SendReturnCheckbox.Checked = sta.GetSendReturn();
            this.HoldShiftCheckbox.Checked = sta.GetHoldShift();
            this.HoldControlCheckbox.Checked = sta.GetHoldControl();
        }

        public SendTextAction GetSendTextAction()
        {
            // DelayEdit's range ends at uint.MaxValue, so decimal.ToUInt32 cannot overflow.
            return new SendTextAction(this.SendTextBox.Text, SelectedTransform(this.TransformCombo), decimal.ToUInt32(this.DelayEdit.Value),
                this.SendReturnCheckbox.Checked, this.HoldShiftCheckbox.Checked, this.HoldControlCheckbox.Checked);
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            InsertVariable(this.SendTextBox, this.VariableCombo);
        }

        /// <summary>
        /// Hooked only to the text and the transform; the delay and the checkboxes do not change
        /// the preview.
        /// </summary>
        private void TextSettingChanged(object sender, EventArgs e)
        {
            if (m_systemOptions != null)
            {
                this.PreviewTextBox.Text = PreviewText(m_systemOptions, m_action, this.SendTextBox.Text, this.TransformCombo);
            }
        }

        /// <summary>
        /// SendTextBox accepts Return, so Enter there adds a line instead of pressing OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SendTextBox = new TextBox();
            this.label2 = new Label();
            this.VariableCombo = new ComboBox();
            this.InsertButton = new Button();
            this.label3 = new Label();
            this.TransformCombo = new ComboBox();
            this.label4 = new Label();
            this.DelayEdit = new NumericUpDown();
            this.SendReturnCheckbox = new CheckBox();
            this.HoldShiftCheckbox = new CheckBox();
            this.HoldControlCheckbox = new CheckBox();
            this.label5 = new Label();
            this.PreviewTextBox = new TextBox();
            ((ISupportInitialize)this.DelayEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Text";
            // 
            // SendTextBox
            // 
            this.SendTextBox.Multiline = true;
            this.SendTextBox.ScrollBars = ScrollBars.Vertical;
            this.SendTextBox.AcceptsReturn = true;
            this.SendTextBox.Location = new Point(80, 12);
            this.SendTextBox.Name = "SendTextBox";
            this.SendTextBox.Size = new Size(308, 60);
            this.SendTextBox.TabIndex = 1;
            this.SendTextBox.TextChanged += new EventHandler(this.TextSettingChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 83);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Variable";
            // 
            // VariableCombo
            // 
            this.VariableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VariableCombo.FormattingEnabled = true;
            this.VariableCombo.Location = new Point(80, 80);
            this.VariableCombo.Name = "VariableCombo";
            this.VariableCombo.Size = new Size(227, 21);
            this.VariableCombo.TabIndex = 3;
            // 
            // InsertButton
            // 
            this.InsertButton.Location = new Point(313, 79);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new Size(75, 23);
            this.InsertButton.TabIndex = 4;
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new EventHandler(this.InsertButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 109);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Transform";
            // 
            // TransformCombo
            // 
            this.TransformCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TransformCombo.FormattingEnabled = true;
            this.TransformCombo.Location = new Point(80, 106);
            this.TransformCombo.Name = "TransformCombo";
            this.TransformCombo.Size = new Size(227, 21);
            this.TransformCombo.TabIndex = 6;
            this.TransformCombo.SelectedIndexChanged += new EventHandler(this.TextSettingChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 135);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Delay (ms)";
            // 
            // DelayEdit
            // 
            this.DelayEdit.Location = new Point(80, 132);
            this.DelayEdit.Name = "DelayEdit";
            this.DelayEdit.Size = new Size(120, 20);
            this.DelayEdit.TabIndex = 8;
            SetUIntRange(this.DelayEdit);
            // 
            // SendReturnCheckbox
            // 
            this.SendReturnCheckbox.AutoSize = true;
            this.SendReturnCheckbox.Location = new Point(80, 158);
            this.SendReturnCheckbox.Name = "SendReturnCheckbox";
            this.SendReturnCheckbox.TabIndex = 9;
            this.SendReturnCheckbox.Text = "Send Return";
            this.SendReturnCheckbox.UseVisualStyleBackColor = true;
            // 
            // HoldShiftCheckbox
            // 
            this.HoldShiftCheckbox.AutoSize = true;
            this.HoldShiftCheckbox.Location = new Point(80, 181);
            this.HoldShiftCheckbox.Name = "HoldShiftCheckbox";
            this.HoldShiftCheckbox.TabIndex = 10;
            this.HoldShiftCheckbox.Text = "Hold Shift";
            this.HoldShiftCheckbox.UseVisualStyleBackColor = true;
            // 
            // HoldControlCheckbox
            // 
            this.HoldControlCheckbox.AutoSize = true;
            this.HoldControlCheckbox.Location = new Point(200, 181);
            this.HoldControlCheckbox.Name = "HoldControlCheckbox";
            this.HoldControlCheckbox.TabIndex = 11;
            this.HoldControlCheckbox.Text = "Hold Control";
            this.HoldControlCheckbox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 210);
            this.label5.Name = "label5";
            this.label5.TabIndex = 12;
            this.label5.Text = "Preview";
            // 
            // PreviewTextBox
            // 
            this.PreviewTextBox.Multiline = true;
            this.PreviewTextBox.ReadOnly = true;
            this.PreviewTextBox.Location = new Point(80, 207);
            this.PreviewTextBox.Name = "PreviewTextBox";
            this.PreviewTextBox.Size = new Size(308, 40);
            this.PreviewTextBox.TabIndex = 13;
            // 
            // SendTextForm
            // 
            this.ClientSize = new Size(400, 290);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SendTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.VariableCombo);
            this.Controls.Add(this.InsertButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TransformCombo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DelayEdit);
            this.Controls.Add(this.SendReturnCheckbox);
            this.Controls.Add(this.HoldShiftCheckbox);
            this.Controls.Add(this.HoldControlCheckbox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PreviewTextBox);
            this.Name = "SendTextForm";
            this.Text = "Send Text";
            ((ISupportInitialize)this.DelayEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
