using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick {
    public class DonateForm : Form {
        private LinkLabel WebsiteLink;
        private Button OKButton;
        private Label label1;
        private Container components;

        public DonateForm() {
            try {
                this.InitializeComponent();
            } catch {
                base.Dispose(true);
                throw;
            }
        }

        private void DisposeComponents() {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DonateForm));
            this.WebsiteLink = new LinkLabel();
            this.OKButton = new Button();
            this.label1 = new Label();
            base.SuspendLayout();
            this.WebsiteLink.AutoSize = true;
            this.WebsiteLink.LinkArea = new LinkArea(13, 0x1f);
            this.WebsiteLink.Location = new Point(12, 0x29);
            this.WebsiteLink.Name = "WebsiteLink";
            this.WebsiteLink.Size = new Size(0x1a1, 0x11);
            this.WebsiteLink.TabIndex = 12;
            this.WebsiteLink.TabStop = true;
            this.WebsiteLink.Text = "Please visit www.mouseapp.example/donate.htm for more information about donating.";
            this.WebsiteLink.UseCompatibleTextRendering = true;
            this.WebsiteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.WebsiteLink_LinkClicked);
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.Cancel;
            this.OKButton.Location = new Point(0x15d, 0x49);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(0x4b, 0x17);
            this.OKButton.TabIndex = 13;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x19f, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "ClickyMate is completely free but $1 donations to pay for webspace are most welcome!";
            base.AcceptButton = this.OKButton;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.OKButton;
            base.ClientSize = new Size(0x1b4, 0x6c);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.OKButton);
            base.Controls.Add(this.WebsiteLink);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DonateForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Donate to ClickyMate ...";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void WebsiteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start(this.WebsiteLink.Text.Substring(this.WebsiteLink.LinkArea.Start, this.WebsiteLink.LinkArea.Length));
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.DisposeComponents();
                } finally {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
