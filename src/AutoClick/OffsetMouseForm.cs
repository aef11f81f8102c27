using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Moves the cursor by an offset from the last position set, or from where it is.
    /// </summary>
    public class OffsetMouseForm : OffsetActionForm
    {
        private CheckBox TransmitCheckbox;
        private CheckBox CumulativeCheckbox;

        public OffsetMouseForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(OffsetMouseAction oma)
        {
            PopulateOffset(oma);
            this.TransmitCheckbox.Checked = oma.GetTransmit();
            this.CumulativeCheckbox.Checked = oma.GetCumulative();
        }

        public OffsetMouseAction GetOffsetMouseAction()
        {
            return SetupOffset(new OffsetMouseAction(Description, this.TransmitCheckbox.Checked, this.CumulativeCheckbox.Checked));
        }

        private void InitializeComponent()
        {
            this.TransmitCheckbox = new CheckBox();
            this.CumulativeCheckbox = new CheckBox();
            this.SuspendLayout();
            // 
            // TransmitCheckbox
            // 
            this.TransmitCheckbox.AutoSize = true;
            this.TransmitCheckbox.Location = new Point(100, 98);
            this.TransmitCheckbox.Name = "TransmitCheckbox";
            this.TransmitCheckbox.TabIndex = 0;
            this.TransmitCheckbox.Text = "Transmit (send the move as mouse input)";
            this.TransmitCheckbox.UseVisualStyleBackColor = true;
            // 
            // CumulativeCheckbox
            // 
            this.CumulativeCheckbox.AutoSize = true;
            this.CumulativeCheckbox.Location = new Point(100, 121);
            this.CumulativeCheckbox.Name = "CumulativeCheckbox";
            this.CumulativeCheckbox.TabIndex = 1;
            this.CumulativeCheckbox.Text = "Cumulative (from where the cursor is)";
            this.CumulativeCheckbox.UseVisualStyleBackColor = true;
            // 
            // OffsetMouseForm
            // 
            this.ClientSize = new Size(400, 188);
            this.Controls.Add(this.TransmitCheckbox);
            this.Controls.Add(this.CumulativeCheckbox);
            this.Name = "OffsetMouseForm";
            this.Text = "Offset Mouse";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
