/*
 * Shows a fixed-size About dialog with a picture, a title with a version number appended, a
 * tagline, web and mail links, and a license line. The constructor builds the layout.
 * SetSystemOption must be called before the dialog is shown to fill the license line, and each
 * link click passes a string to Process.Start.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
	public class AboutForm : Form
	{
		public void SetSystemOption(SystemOptions systemOptions)
		{
			LicenseText.Text = "Free (no restrictions)";
			// Characters 0 to 3 of the text, the word Free, become the clickable part.
			LinkArea linkArea = new LinkArea(0, 4);
			LicenseText.LinkArea = linkArea;
			this.m_licenseLink = "www.mouse-macro.example/releases.htm";
		}

		public AboutForm()
		{
			// If setup throws, the finally block disposes the half-built form before the exception
			// leaves the constructor.
			bool constructed = false;
			try
			{
				this.InitializeComponent();
				this.VersionLabel.Text = this.VersionLabel.Text + " 2.17";
				this.AboutImage.Image = Module1.Load_clickymate_sm_jpg();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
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
			this.OkButton = new Button();
			this.VersionLabel = new Label();
			this.WebsiteLink = new LinkLabel();
			this.EmailLink = new LinkLabel();
			this.AboutImage = new PictureBox();
			this.TaglineLabel = new Label();
			this.LicenseText = new LinkLabel();
			((global::System.ComponentModel.ISupportInitialize)this.AboutImage).BeginInit();
			base.SuspendLayout();
			this.OkButton.DialogResult = DialogResult.OK;
			Point location = new Point(244, 126);
			this.OkButton.Location = location;
			this.OkButton.Name = "OkButton";
			Size size = new Size(75, 23);
			this.OkButton.Size = size;
			this.OkButton.TabIndex = 0;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Point location2 = new Point(107, 12);
			this.VersionLabel.Location = location2;
			this.VersionLabel.Name = "VersionLabel";
			Size size2 = new Size(100, 24);
			this.VersionLabel.Size = size2;
			this.VersionLabel.TabIndex = 1;
			this.VersionLabel.Text = "ClickyMate";
			this.WebsiteLink.AutoSize = true;
			Point location3 = new Point(9, 131);
			this.WebsiteLink.Location = location3;
			this.WebsiteLink.Name = "WebsiteLink";
			Size size3 = new Size(114, 13);
			this.WebsiteLink.Size = size3;
			this.WebsiteLink.TabIndex = 3;
			this.WebsiteLink.TabStop = true;
			this.WebsiteLink.Text = "www.mouse-macro.example";
			this.WebsiteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.WebsiteLink_LinkClicked);
			this.EmailLink.AutoSize = true;
			this.EmailLink.LinkBehavior = LinkBehavior.NeverUnderline;
			Point location4 = new Point(9, 108);
			this.EmailLink.Location = location4;
			this.EmailLink.Name = "EmailLink";
			Size size4 = new Size(115, 13);
			this.EmailLink.Size = size4;
			this.EmailLink.TabIndex = 2;
			this.EmailLink.TabStop = true;
			this.EmailLink.Text = "contact@mouse-macro.example";
			this.EmailLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.EmailLink_LinkClicked);
			Point location5 = new Point(12, 12);
			this.AboutImage.Location = location5;
			this.AboutImage.Name = "AboutImage";
			Size size5 = new Size(90, 88);
			this.AboutImage.Size = size5;
			this.AboutImage.TabIndex = 4;
			this.AboutImage.TabStop = false;
			this.TaglineLabel.AutoSize = true;
			Point location6 = new Point(108, 45);
			this.TaglineLabel.Location = location6;
			this.TaglineLabel.Name = "TaglineLabel";
			Size size6 = new Size(170, 13);
			this.TaglineLabel.Size = size6;
			this.TaglineLabel.TabIndex = 5;
			this.TaglineLabel.Text = "Reliable automation for 1001 uses.";
			this.LicenseText.AutoSize = true;
			Point location7 = new Point(108, 69);
			this.LicenseText.Location = location7;
			this.LicenseText.Name = "LicenseText";
			Size size7 = new Size(0, 13);
			this.LicenseText.Size = size7;
			this.LicenseText.TabIndex = 1;
			this.LicenseText.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LicenseText_LinkClicked);
			base.AcceptButton = this.OkButton;
			SizeF autoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleDimensions = autoScaleDimensions;
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.OkButton;
			Size clientSize = new Size(331, 158);
			base.ClientSize = clientSize;
			base.Controls.Add(this.LicenseText);
			base.Controls.Add(this.TaglineLabel);
			base.Controls.Add(this.AboutImage);
			base.Controls.Add(this.EmailLink);
			base.Controls.Add(this.WebsiteLink);
			base.Controls.Add(this.VersionLabel);
			base.Controls.Add(this.OkButton);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "AboutForm";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			((global::System.ComponentModel.ISupportInitialize)this.AboutImage).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void WebsiteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			global::System.Diagnostics.Process.Start(this.WebsiteLink.Text);
		}

		private void EmailLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			global::System.Diagnostics.Process.Start("mailto:" + this.EmailLink.Text);
		}

		private void LicenseText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			global::System.Diagnostics.Process.Start(this.m_licenseLink);
		}

		private string m_licenseLink;

		private Button OkButton;

		private Label VersionLabel;

		private LinkLabel WebsiteLink;

		private LinkLabel EmailLink;

		private PictureBox AboutImage;

		private Label TaglineLabel;

		private LinkLabel LicenseText;

		private global::System.ComponentModel.IContainer components;
	}
}
