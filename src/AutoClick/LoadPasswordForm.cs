using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Asks for the password of an encrypted configuration file as it is loaded.
    /// </summary>
    public class LoadPasswordForm : Form
    {
        private Label label1;
        private TextBox PasswordTextBox;
        private Button OKButton;
        private Button ButtonCancel;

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
            this.OKButton = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Password";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new Point(71, 12);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new Size(236, 20);
            this.PasswordTextBox.TabIndex = 1;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(151, 45);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(232, 45);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // LoadPasswordForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(319, 80);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadPasswordForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configuration Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
