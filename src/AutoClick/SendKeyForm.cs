/*
 * Dialog for editing one send-key action. The constructor builds the controls and then fills the
 * key list, so items exist before PopulateForm or GetSendKeyAction runs. A caller can load an
 * existing action with PopulateForm, show the dialog, and read the edited settings back with
 * GetSendKeyAction. OK and Cancel close the dialog with matching results.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    public class SendKeyForm : Form
    {
        private Label label1;
        private ComboBox KeyComboBox;
        private Label label2;
        private NumericUpDown InterCharacterDelay;
        private Button OKButton;
        private Button ButtonCancel;
        private CheckBox HoldControlCheckbox;
        private CheckBox HoldShiftCheckbox;
        private Container components;

        public SendKeyForm()
        {
            InitializeComponent();
            PopulateCombo();
        }
        public void PopulateCombo()
        {
            // Walks every enum value from zero through SK_LAST inclusive and skips keys with an
            // empty friendly name, so a combo index need not equal its key value.
            for (uint key = 0; key <= (uint)SendKeyAction.eSendKey.SK_LAST; key++)
            {
                string name = SendKeyAction.FriendlyKeyNameFromKey((SendKeyAction.eSendKey)key);
                if (name != "")
                {
                    this.KeyComboBox.Items.Add(new SendKeyItem(name, key));
                }
            }
            if (this.KeyComboBox.Items.Count > 0)
                this.KeyComboBox.SelectedIndex = 0;
        }

        public SendKeyAction GetSendKeyAction()
        {
            SendKeyItem sendKeyItem = this.KeyComboBox.SelectedItem as SendKeyItem;
            // The delay spinner holds whole numbers from 1 to 1000, so the cast to uint keeps its
            // value.
            return new SendKeyAction(sendKeyItem.GetKey(), (uint)this.InterCharacterDelay.Value, this.HoldShiftCheckbox.Checked, this.HoldControlCheckbox.Checked);
        }

        public void PopulateForm(SendKeyAction ska)
        {
            for (int i = 0; i < this.KeyComboBox.Items.Count; i++)
            {
                // Matches by key rather than index because skipped names shift indexes; if nothing
                // matches, the previous selection stays.
                if ((this.KeyComboBox.Items[i] as SendKeyItem).GetKey() == ska.GetKey())
                {
                    this.KeyComboBox.SelectedIndex = i;
                    break;
                }
            }
            // NumericUpDown throws if this value falls outside its 1 to 1000 range.
            this.InterCharacterDelay.Value = ska.GetDelay();
            this.HoldShiftCheckbox.Checked = ska.GetHoldShift();
            this.HoldControlCheckbox.Checked = ska.GetHoldControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.KeyComboBox = new ComboBox();
            this.label2 = new Label();
            this.InterCharacterDelay = new NumericUpDown();
            this.OKButton = new Button();
            this.ButtonCancel = new Button();
            this.HoldControlCheckbox = new CheckBox();
            this.HoldShiftCheckbox = new CheckBox();
            ((ISupportInitialize)this.InterCharacterDelay).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Send Key";
            // 
            // KeyComboBox
            // 
            this.KeyComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.KeyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.KeyComboBox.FormattingEnabled = true;
            this.KeyComboBox.Location = new Point(71, 9);
            this.KeyComboBox.Name = "KeyComboBox";
            this.KeyComboBox.Size = new Size(317, 21);
            this.KeyComboBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(31, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(34, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Delay";
            // 
            // InterCharacterDelay
            // 
            this.InterCharacterDelay.Location = new Point(71, 36);
            this.InterCharacterDelay.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.InterCharacterDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.InterCharacterDelay.Name = "InterCharacterDelay";
            this.InterCharacterDelay.Size = new Size(120, 20);
            this.InterCharacterDelay.TabIndex = 2;
            this.InterCharacterDelay.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(232, 113);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(313, 113);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 6;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // HoldControlCheckbox
            // 
            this.HoldControlCheckbox.AutoSize = true;
            this.HoldControlCheckbox.Location = new Point(71, 85);
            this.HoldControlCheckbox.Name = "HoldControlCheckbox";
            this.HoldControlCheckbox.Size = new Size(84, 17);
            this.HoldControlCheckbox.TabIndex = 4;
            this.HoldControlCheckbox.Text = "Hold Control";
            this.HoldControlCheckbox.UseVisualStyleBackColor = true;
            // 
            // HoldShiftCheckbox
            // 
            this.HoldShiftCheckbox.AutoSize = true;
            this.HoldShiftCheckbox.Location = new Point(71, 62);
            this.HoldShiftCheckbox.Name = "HoldShiftCheckbox";
            this.HoldShiftCheckbox.Size = new Size(72, 17);
            this.HoldShiftCheckbox.TabIndex = 3;
            this.HoldShiftCheckbox.Text = "Hold Shift";
            this.HoldShiftCheckbox.UseVisualStyleBackColor = true;
            // 
            // SendKeyForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(400, 148);
            this.Controls.Add(this.HoldControlCheckbox);
            this.Controls.Add(this.HoldShiftCheckbox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.InterCharacterDelay);
            this.Controls.Add(this.KeyComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendKeyForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Send Key";
            ((ISupportInitialize)this.InterCharacterDelay).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
