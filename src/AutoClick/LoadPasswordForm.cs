using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Asks for the password of an encrypted configuration file as it is loaded.
    /// </summary>
    public class LoadPasswordForm : StepForm
    {
        private Label label1;
        private TextBox PasswordTextBox;

        public LoadPasswordForm()
        {
            InitializeComponent();
        }

        public string LoadPassword()
        {
            return this.PasswordTextBox.Text;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.PasswordTextBox = new TextBox();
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
            // LoadPasswordForm
            // 
            this.ClientSize = new Size(400, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PasswordTextBox);
            this.Name = "LoadPasswordForm";
            this.Text = "Configuration Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
