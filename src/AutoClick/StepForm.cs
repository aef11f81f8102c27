using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Base of the step dialogs and the other small ones: a fixed modal dialog with OK and Cancel at its bottom right. Each
    /// dialog adds the fields its step saves and sets its own size.
    /// </summary>
    public class StepForm : Form
    {
        protected Button OKButton;
        protected Button ButtonCancel;

        public StepForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK and Cancel go to the bottom right of the size the dialog has chosen.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // This runs in OnLoad, after each dialog has set its ClientSize. With the base 400 by
            // 148 area and 75 by 23 buttons, Cancel lands at (313, 113) and OK at (232, 113): 12
            // px from the edges and 6 px apart.
            int y = this.ClientSize.Height - this.OKButton.Height - 12;
            this.ButtonCancel.Location = new Point(this.ClientSize.Width - this.ButtonCancel.Width - 12, y);
            this.OKButton.Location = new Point(this.ButtonCancel.Left - this.OKButton.Width - 6, y);
            base.OnLoad(e);
        }

        /// <summary>
        /// The dialog is kept on the screen. Mono centres it on its parent without that, which
        /// puts it partly off the screen over the small run screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            Rectangle area = Screen.FromControl(this).WorkingArea;
            // Each coordinate is clamped into the working area. When the dialog is larger than the
            // area, the left or top edge wins.
            this.Location = new Point(Math.Max(area.Left, Math.Min(this.Left, area.Right - this.Width)),
                Math.Max(area.Top, Math.Min(this.Top, area.Bottom - this.Height)));
            base.OnShown(e);
        }

        /// <summary>
        /// A NumericUpDown over the whole range of a uint step setting.
        /// </summary>
        protected static void SetUIntRange(NumericUpDown edit)
        {
            // decimal holds uint.MaxValue exactly, so the values read back convert with
            // decimal.ToUInt32 without overflow.
            edit.Minimum = 0;
            edit.Maximum = uint.MaxValue;
        }

        /// <summary>
        /// Lists the actions a step can call (break and spacer rows left out) and selects the
        /// first.
        /// </summary>
        protected static void PopulateActions(ComboBox actionCombo, IEnumerator actions)
        {
            while (actions.MoveNext())
            {
                ActionItem ai = actions.Current as ActionItem;
                if (!ai.IsSpecial())
                    actionCombo.Items.Add(ai.Name);
            }
            // With no callable action, nothing is selected.
            if (actionCombo.Items.Count > 0)
                actionCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Puts the name of the variable chosen in the combo into the text where the caret is.
        /// </summary>
        protected static void InsertVariable(TextBox textBox, ComboBox variableCombo)
        {
            // This replaces any selected text. An empty combo inserts nothing.
            textBox.SelectedText = variableCombo.Text;
            textBox.Focus();
        }

        /// <summary>
        /// Lists every transform and selects none.
        /// </summary>
        protected static void PopulateTransforms(ComboBox transformCombo)
        {
            for (int i = 0; i < (int)TransformString.eTransformType.TRANSFORM_COUNT; i++)
            {
                // Item i holds transform type i, so the index and the type value agree.
                transformCombo.Items.Add(new TransformString(i));
            }
            transformCombo.SelectedIndex = 0;
        }

        protected static TransformString.eTransformType SelectedTransform(ComboBox transformCombo)
        {
            return ((TransformString)transformCombo.SelectedItem).GetTransformType();
        }

        /// <summary>
        /// The text as the current action would use it, transformed, with the variables that can
        /// be previewed standing as their values.
        /// </summary>
        protected static string PreviewText(SystemOptions so, ActionItem ai, string text, ComboBox transformCombo)
        {
            return TransformString.Transform(SelectedTransform(transformCombo), so.GetPreviewText(ai, text));
        }

        /// <summary>
        /// TabIndex 100 and 101 keep OK and Cancel after any field a dialog adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(232, 113);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 100;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(313, 113);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 101;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // StepForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(400, 148);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StepForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
