using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Base of the four position dialogs: the step's description and its position, which stays
    /// uncalibrated unless one is entered or the recorded position is taken.
    /// </summary>
    public class OffsetActionForm : StepForm
    {
        private Label label1;
        private TextBox DescriptionTextBox;
        private CheckBox SetPositionCheckbox;
        private Label label2;
        private NumericUpDown XEdit;
        private Label label3;
        private NumericUpDown YEdit;
        private Button UseRecordedButton;

        private Point m_recorded;

        public OffsetActionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The position the last Record Position step kept, which the button offers.
        /// </summary>
        public void SetupRecorded(Point recorded)
        {
            m_recorded = recorded;
            this.UseRecordedButton.Text = "Use Recorded Position (" + recorded.X + "," + recorded.Y + ")";
        }

        protected void PopulateOffset(OffsetAction oa)
        {
            this.DescriptionTextBox.Text = oa.GetDescription();
            if (oa.IsSetup())
            {
                this.XEdit.Value = oa.GetXPos();
                this.YEdit.Value = oa.GetYPos();
            }
            this.SetPositionCheckbox.Checked = oa.IsSetup();
        }

        protected string Description
        {
            get { return this.DescriptionTextBox.Text; }
        }

        /// <summary>
        /// Gives the step the position in the form, when one has been entered or taken;
        /// otherwise the step stays uncalibrated.
        /// </summary>
        protected T SetupOffset<T>(T oa) where T : OffsetAction
        {
            if (this.SetPositionCheckbox.Checked)
            {
                oa.Setup(decimal.ToInt32(this.XEdit.Value), decimal.ToInt32(this.YEdit.Value));
            }
            return oa;
        }

        private void UseRecordedButton_Click(object sender, EventArgs e)
        {
            this.XEdit.Value = m_recorded.X;
            this.YEdit.Value = m_recorded.Y;
            this.SetPositionCheckbox.Checked = true;
        }

        private void PositionValueChanged(object sender, EventArgs e)
        {
            this.SetPositionCheckbox.Checked = true;
        }

        private void SetPositionCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            this.XEdit.Enabled = this.SetPositionCheckbox.Checked;
            this.YEdit.Enabled = this.SetPositionCheckbox.Checked;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.DescriptionTextBox = new TextBox();
            this.SetPositionCheckbox = new CheckBox();
            this.label2 = new Label();
            this.XEdit = new NumericUpDown();
            this.label3 = new Label();
            this.YEdit = new NumericUpDown();
            this.UseRecordedButton = new Button();
            ((ISupportInitialize)this.XEdit).BeginInit();
            ((ISupportInitialize)this.YEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Description";
            // 
            // DescriptionTextBox
            // 
            this.DescriptionTextBox.Location = new Point(100, 12);
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            this.DescriptionTextBox.Size = new Size(288, 20);
            this.DescriptionTextBox.TabIndex = 1;
            // 
            // SetPositionCheckbox
            // 
            this.SetPositionCheckbox.AutoSize = true;
            this.SetPositionCheckbox.Location = new Point(12, 40);
            this.SetPositionCheckbox.Name = "SetPositionCheckbox";
            this.SetPositionCheckbox.TabIndex = 2;
            this.SetPositionCheckbox.Text = "Position";
            this.SetPositionCheckbox.UseVisualStyleBackColor = true;
            this.SetPositionCheckbox.CheckedChanged += new EventHandler(this.SetPositionCheckbox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(100, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "X";
            // 
            // XEdit
            // 
            this.XEdit.Location = new Point(120, 40);
            this.XEdit.Name = "XEdit";
            this.XEdit.Size = new Size(90, 20);
            this.XEdit.TabIndex = 4;
            this.XEdit.Minimum = int.MinValue;
            this.XEdit.Maximum = int.MaxValue;
            this.XEdit.ValueChanged += new EventHandler(this.PositionValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(220, 43);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Y";
            // 
            // YEdit
            // 
            this.YEdit.Location = new Point(240, 40);
            this.YEdit.Name = "YEdit";
            this.YEdit.Size = new Size(90, 20);
            this.YEdit.TabIndex = 6;
            this.YEdit.Minimum = int.MinValue;
            this.YEdit.Maximum = int.MaxValue;
            this.YEdit.ValueChanged += new EventHandler(this.PositionValueChanged);
            // 
            // UseRecordedButton
            // 
            this.UseRecordedButton.Location = new Point(100, 66);
            this.UseRecordedButton.Name = "UseRecordedButton";
            this.UseRecordedButton.Size = new Size(288, 23);
            this.UseRecordedButton.TabIndex = 7;
            this.UseRecordedButton.Text = "Use Recorded Position";
            this.UseRecordedButton.UseVisualStyleBackColor = true;
            this.UseRecordedButton.Click += new EventHandler(this.UseRecordedButton_Click);
            // 
            // OffsetActionForm
            // 
            this.ClientSize = new Size(400, 126);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DescriptionTextBox);
            this.Controls.Add(this.SetPositionCheckbox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.XEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.YEdit);
            this.Controls.Add(this.UseRecordedButton);
            this.Name = "OffsetActionForm";
            this.Text = "Position";
            ((ISupportInitialize)this.XEdit).EndInit();
            ((ISupportInitialize)this.YEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
