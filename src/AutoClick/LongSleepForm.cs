using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// A pause in seconds.
    /// </summary>
    public class LongSleepForm : StepForm
    {
        private Label label1;
        private NumericUpDown SecondsEdit;

        public LongSleepForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(LongSleepAction lsa)
        {
            this.SecondsEdit.Value = (uint)lsa.GetTimeout();
        }

        public LongSleepAction GetLongSleepAction()
        {
            return new LongSleepAction(decimal.ToUInt32(this.SecondsEdit.Value));
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SecondsEdit = new NumericUpDown();
            ((ISupportInitialize)this.SecondsEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Seconds";
            // 
            // SecondsEdit
            // 
            this.SecondsEdit.Location = new Point(140, 12);
            this.SecondsEdit.Name = "SecondsEdit";
            this.SecondsEdit.Size = new Size(120, 20);
            this.SecondsEdit.TabIndex = 1;
            SetUIntRange(this.SecondsEdit);
            this.SecondsEdit.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // LongSleepForm
            // 
            this.ClientSize = new Size(400, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SecondsEdit);
            this.Name = "LongSleepForm";
            this.Text = "Long Sleep";
            ((ISupportInitialize)this.SecondsEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
