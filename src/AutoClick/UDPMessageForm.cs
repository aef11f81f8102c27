using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Text sent as one UDP datagram to a host and port; variables in it are replaced.
    /// </summary>
    public class UDPMessageForm : StepForm
    {
        private Label label1;
        private TextBox HostTextBox;
        private Label label2;
        private NumericUpDown PortEdit;
        private Label label3;
        private TextBox MessageTextBox;
        private Label label4;
        private ComboBox VariableCombo;
        private Button InsertButton;

        public UDPMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the variables the text can name.
        /// </summary>
        public void SetupForm(ActionItem current, SystemOptions so)
        {
            so.PopulateTextVariables(this.VariableCombo);
        }

        public void PopulateForm(UdpMessageAction uma)
        {
            this.HostTextBox.Text = uma.GetHost();
            this.PortEdit.Value = uma.GetPort();
            this.MessageTextBox.Text = uma.GetText();
        }

        public UdpMessageAction GetUdpMessageAction()
        {
            // The edit's uint range keeps decimal.ToUInt32 from overflowing.
            return new UdpMessageAction(this.HostTextBox.Text, decimal.ToUInt32(this.PortEdit.Value), this.MessageTextBox.Text);
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            // Only the message text takes variables; the host is used as typed.
            InsertVariable(this.MessageTextBox, this.VariableCombo);
        }

        /// <summary>
        /// A new step starts with port 9000. Enter in the message box adds a line rather than
        /// pressing OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.HostTextBox = new TextBox();
            this.label2 = new Label();
            this.PortEdit = new NumericUpDown();
            this.label3 = new Label();
            this.MessageTextBox = new TextBox();
            this.label4 = new Label();
            this.VariableCombo = new ComboBox();
            this.InsertButton = new Button();
            ((ISupportInitialize)this.PortEdit).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Host";
            // 
            // HostTextBox
            // 
            this.HostTextBox.Location = new Point(80, 12);
            this.HostTextBox.Name = "HostTextBox";
            this.HostTextBox.Size = new Size(308, 20);
            this.HostTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Port";
            // 
            // PortEdit
            // 
            this.PortEdit.Location = new Point(80, 38);
            this.PortEdit.Name = "PortEdit";
            this.PortEdit.Size = new Size(120, 20);
            this.PortEdit.TabIndex = 3;
            SetUIntRange(this.PortEdit);
            this.PortEdit.Value = new decimal(new int[] { 9000, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Text";
            // 
            // MessageTextBox
            // 
            this.MessageTextBox.Multiline = true;
            this.MessageTextBox.ScrollBars = ScrollBars.Vertical;
            this.MessageTextBox.AcceptsReturn = true;
            this.MessageTextBox.Location = new Point(80, 64);
            this.MessageTextBox.Name = "MessageTextBox";
            this.MessageTextBox.Size = new Size(308, 60);
            this.MessageTextBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 135);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Variable";
            // 
            // VariableCombo
            // 
            this.VariableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VariableCombo.FormattingEnabled = true;
            this.VariableCombo.Location = new Point(80, 132);
            this.VariableCombo.Name = "VariableCombo";
            this.VariableCombo.Size = new Size(227, 21);
            this.VariableCombo.TabIndex = 7;
            // 
            // InsertButton
            // 
            this.InsertButton.Location = new Point(313, 131);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new Size(75, 23);
            this.InsertButton.TabIndex = 8;
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new EventHandler(this.InsertButton_Click);
            // 
            // UDPMessageForm
            // 
            this.ClientSize = new Size(400, 204);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.HostTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PortEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.MessageTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.VariableCombo);
            this.Controls.Add(this.InsertButton);
            this.Name = "UDPMessageForm";
            this.Text = "UDP Message";
            ((ISupportInitialize)this.PortEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
