using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Moves the cursor by an offset, over a period.
    /// </summary>
    public class MoveMouseForm : OffsetActionForm
    {
        private Label label4;
        private NumericUpDown PeriodEdit;

        public MoveMouseForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(MoveMouseAction mma)
        {
            PopulateOffset(mma);
            this.PeriodEdit.Value = mma.GetPeriod();
        }

        public MoveMouseAction GetMoveMouseAction()
        {
            return SetupOffset(new MoveMouseAction(Description, decimal.ToUInt32(this.PeriodEdit.Value)));
        }

        private void InitializeComponent()
        {
            this.label4 = new Label();
            this.PeriodEdit = new NumericUpDown();
            ((ISupportInitialize)this.PeriodEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 101);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = "Over (ms)";
            // 
            // PeriodEdit
            // 
            this.PeriodEdit.Location = new Point(100, 98);
            this.PeriodEdit.Name = "PeriodEdit";
            this.PeriodEdit.Size = new Size(120, 20);
            this.PeriodEdit.TabIndex = 1;
            SetUIntRange(this.PeriodEdit);
            // 
            // MoveMouseForm
            // 
            this.ClientSize = new Size(400, 166);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PeriodEdit);
            this.Name = "MoveMouseForm";
            this.Text = "Move Mouse";
            ((ISupportInitialize)this.PeriodEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
