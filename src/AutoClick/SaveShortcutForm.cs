using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace AutoClick
{
    /// <summary>
    /// Saves a Windows shortcut that starts the program on the last saved configuration, with the
    /// name and in the folder the user picks.
    /// </summary>
    public class SaveShortcutForm : StepForm
    {
        private Label label1;
        private TextBox NameTextBox;
        private Label label2;
        private TextBox FolderTextBox;
        private Button BrowseButton;

        public SaveShortcutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Offers the last configuration's name, on the desktop.
        /// </summary>
        public void Setup(SystemOptions so)
        {
            // LastConfiguration holds a path. The proposed name drops its folder and extension.
            this.NameTextBox.Text = Path.GetFileNameWithoutExtension(so.LastConfiguration);
            this.FolderTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        /// <summary>
        /// Writes a shortcut with the chosen name and folder that starts this program on the last
        /// configuration, which opens that configuration's run screen.
        /// </summary>
        public void SaveShortCut(SystemOptions so)
        {
            // .lnk is always added to the typed name, so the user types the name without an
            // extension.
            string pathLink = Path.Combine(this.FolderTextBox.Text, this.NameTextBox.Text + ".lnk");
            try
            {
                IWshShortcut shortcut = (IWshShortcut)new WshShell().CreateShortcut(pathLink);
                // The shortcut targets this program's own executable.
                shortcut.TargetPath = Assembly.GetExecutingAssembly().Location;
                // The path is quoted so that one containing spaces reaches Main whole as args[0].
                shortcut.Arguments = "\"" + so.LastConfiguration + "\"";
                // Starts in the configuration's folder.
                shortcut.WorkingDirectory = Path.GetDirectoryName(so.LastConfiguration);
                shortcut.Save();
            }
            catch (Exception)
            {
                // Any failure is reported here and not passed on, so the caller is never told that
                // no shortcut was written.
                MessageBox.Show(this, "Failed to save shortcut '" + pathLink + "'", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // Browsing starts at the folder currently typed.
            fbd.SelectedPath = this.FolderTextBox.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.FolderTextBox.Text = fbd.SelectedPath;
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.NameTextBox = new TextBox();
            this.label2 = new Label();
            this.FolderTextBox = new TextBox();
            this.BrowseButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new Point(80, 12);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new Size(308, 20);
            this.NameTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Folder";
            // 
            // FolderTextBox
            // 
            this.FolderTextBox.Location = new Point(80, 38);
            this.FolderTextBox.Name = "FolderTextBox";
            this.FolderTextBox.Size = new Size(227, 20);
            this.FolderTextBox.TabIndex = 3;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new Point(313, 37);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new Size(75, 23);
            this.BrowseButton.TabIndex = 4;
            this.BrowseButton.Text = "Browse ...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // SaveShortcutForm
            // 
            this.ClientSize = new Size(400, 106);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FolderTextBox);
            this.Controls.Add(this.BrowseButton);
            this.Name = "SaveShortcutForm";
            this.Text = "Save Shortcut";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
