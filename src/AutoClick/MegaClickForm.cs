using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// A run of left clicks: how many, how long each holds the button, and the pause between them.
    /// </summary>
    public class MegaClickForm : StepForm
    {
        private Label label1;
        private NumericUpDown CountEdit;
        private Label label2;
        private NumericUpDown DelayEdit;
        private Label label3;
        private NumericUpDown ClickDelayEdit;

        public MegaClickForm()
        {
            InitializeComponent();
        }

        public void PopulateForm(MegaClickAction mca)
        {
            this.CountEdit.Value = mca.GetCount();
            this.DelayEdit.Value = mca.GetDelay();
            this.ClickDelayEdit.Value = mca.GetClickDelay();
        }

        public MegaClickAction GetMegaClickAction()
        {
            return new MegaClickAction(decimal.ToUInt32(this.CountEdit.Value), decimal.ToUInt32(this.DelayEdit.Value), decimal.ToUInt32(this.ClickDelayEdit.Value));
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.CountEdit = new NumericUpDown();
            this.label2 = new Label();
            this.DelayEdit = new NumericUpDown();
            this.label3 = new Label();
            this.ClickDelayEdit = new NumericUpDown();
            ((ISupportInitialize)this.CountEdit).BeginInit();
            ((ISupportInitialize)this.DelayEdit).BeginInit();
            ((ISupportInitialize)this.ClickDelayEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Clicks";
            // 
            // CountEdit
            // 
            this.CountEdit.Location = new Point(140, 12);
            this.CountEdit.Name = "CountEdit";
            this.CountEdit.Size = new Size(120, 20);
            this.CountEdit.TabIndex = 1;
            SetUIntRange(this.CountEdit);
            this.CountEdit.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Button held (ms)";
            // 
            // DelayEdit
            // 
            this.DelayEdit.Location = new Point(140, 38);
            this.DelayEdit.Name = "DelayEdit";
            this.DelayEdit.Size = new Size(120, 20);
            this.DelayEdit.TabIndex = 3;
            SetUIntRange(this.DelayEdit);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Between clicks (ms)";
            // 
            // ClickDelayEdit
            // 
            this.ClickDelayEdit.Location = new Point(140, 64);
            this.ClickDelayEdit.Name = "ClickDelayEdit";
            this.ClickDelayEdit.Size = new Size(120, 20);
            this.ClickDelayEdit.TabIndex = 5;
            SetUIntRange(this.ClickDelayEdit);
            // 
            // MegaClickForm
            // 
            this.ClientSize = new Size(400, 132);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CountEdit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DelayEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ClickDelayEdit);
            this.Name = "MegaClickForm";
            this.Text = "Mega Click";
            ((ISupportInitialize)this.CountEdit).EndInit();
            ((ISupportInitialize)this.DelayEdit).EndInit();
            ((ISupportInitialize)this.ClickDelayEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
