using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Asked as a configuration is saved when encrypted configurations are allowed: Save answers Yes
    /// with the password typed, Cancel declines.
    /// </summary>
    public class SavePasswordForm : StepForm
    {
        private Label label1;
        private TextBox PasswordTextBox;
        private Label label2;

        public SavePasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The password to encrypt the configuration with; empty for none.
        /// </summary>
        public string SavePassword()
        {
            // The text is returned as typed, not trimmed. A password of only spaces is therefore
            // not empty and is used.
            return this.PasswordTextBox.Text;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.PasswordTextBox = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Password";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.UseSystemPasswordChar = true;
            this.PasswordTextBox.Location = new Point(80, 12);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new Size(308, 20);
            this.PasswordTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(80, 41);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Leave the password empty to save without encryption.";
            // 
            // SavePasswordForm
            // 
            this.ClientSize = new Size(400, 106);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.label2);
            this.OKButton.DialogResult = DialogResult.Yes;
            this.OKButton.Text = "Save";
            this.Name = "SavePasswordForm";
            this.Text = "Save Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
