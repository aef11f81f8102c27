using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// A pause in milliseconds.
    /// </summary>
    public class SleepForm : StepForm
    {
        private Label label1;
        private NumericUpDown MilliSecondsEdit;

        public SleepForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(SleepAction sa)
        {
            // Any uint timeout lies within the edit's range.
            this.MilliSecondsEdit.Value = sa.GetTimeout();
        }

        public SleepAction GetSleepAction()
        {
            // The range ends at uint.MaxValue, so ToUInt32 cannot overflow.
            return new SleepAction(decimal.ToUInt32(this.MilliSecondsEdit.Value));
        }

        /// <summary>
        /// A new step starts at 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.MilliSecondsEdit = new NumericUpDown();
            ((ISupportInitialize)this.MilliSecondsEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Milliseconds";
            // 
            // MilliSecondsEdit
            // 
            this.MilliSecondsEdit.Location = new Point(140, 12);
            this.MilliSecondsEdit.Name = "MilliSecondsEdit";
            this.MilliSecondsEdit.Size = new Size(120, 20);
            this.MilliSecondsEdit.TabIndex = 1;
            SetUIntRange(this.MilliSecondsEdit);
            this.MilliSecondsEdit.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // SleepForm
            // 
            this.ClientSize = new Size(400, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MilliSecondsEdit);
            this.Name = "SleepForm";
            this.Text = "Sleep";
            ((ISupportInitialize)this.MilliSecondsEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
