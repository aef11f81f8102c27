using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoClick
{
    /// <summary>
    /// Text shown in a message box while the action plays; variables in it are replaced.
    /// </summary>
    public class PopupTextForm : StepForm
    {
        private Label label1;
        private TextBox PopupTextBox;
        private Label label2;
        private ComboBox VariableCombo;
        private Button InsertButton;

        public PopupTextForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the variables the text can name.
        /// </summary>
        public void AddSpecialStrings(SystemOptions so)
        {
            so.PopulateTextVariables(this.VariableCombo);
        }

        public void PopulateForm(PopupTextAction pta)
        {
            this.PopupTextBox.Text = pta.GetText();
        }

        public PopupTextAction GetPopupTextAction()
        {
            // Only the typed text is kept. The variables in it are replaced when the action plays,
            // not when it is saved here.
            return new PopupTextAction(this.PopupTextBox.Text);
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            // The variable list is a drop-down list, so only listed names can be inserted into the
            // text.
            InsertVariable(this.PopupTextBox, this.VariableCombo);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.PopupTextBox = new TextBox();
            this.label2 = new Label();
            this.VariableCombo = new ComboBox();
            this.InsertButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Text";
            // 
            // PopupTextBox
            // 
            this.PopupTextBox.Multiline = true;
            this.PopupTextBox.ScrollBars = ScrollBars.Vertical;
            this.PopupTextBox.AcceptsReturn = true;
            this.PopupTextBox.Location = new Point(80, 12);
            this.PopupTextBox.Name = "PopupTextBox";
            this.PopupTextBox.Size = new Size(308, 60);
            this.PopupTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 83);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Variable";
            // 
            // VariableCombo
            // 
            this.VariableCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.VariableCombo.FormattingEnabled = true;
            this.VariableCombo.Location = new Point(80, 80);
            this.VariableCombo.Name = "VariableCombo";
            this.VariableCombo.Size = new Size(227, 21);
            this.VariableCombo.TabIndex = 3;
            // 
            // InsertButton
            // 
            this.InsertButton.Location = new Point(313, 79);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new Size(75, 23);
            this.InsertButton.TabIndex = 4;
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new EventHandler(this.InsertButton_Click);
            // 
            // PopupTextForm
            // 
            this.ClientSize = new Size(400, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PopupTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.VariableCombo);
            this.Controls.Add(this.InsertButton);
            this.Name = "PopupTextForm";
            this.Text = "Popup Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
