using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Puts the cursor at a screen position.
    /// </summary>
    public class PositionMouseForm : OffsetActionForm
    {

        public PositionMouseForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(PositionMouseAction pma)
        {
            PopulateOffset(pma);
        }

        public PositionMouseAction GetPositionMouseAction()
        {
            // The form's Description names the new action, and SetupOffset copies the offset
            // fields into it before it is returned.
            return SetupOffset(new PositionMouseAction(Description));
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PositionMouseForm
            // 
            this.ClientSize = new Size(400, 136);
            this.Name = "PositionMouseForm";
            this.Text = "Position Mouse";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
