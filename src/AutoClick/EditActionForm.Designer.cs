namespace AutoClick
{
	partial class EditActionForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.ActionNameTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ShortcutKeyTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ButtonNameTextBox = new System.Windows.Forms.TextBox();
			this.EnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.AddButtonCheckBox = new System.Windows.Forms.CheckBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.SetShortcutButton = new System.Windows.Forms.Button();
			this.RemoveShortcutButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.TextColourSelect = new System.Windows.Forms.Button();
			this.BackgroundColourSelect = new System.Windows.Forms.Button();
			this.PreviewButton = new System.Windows.Forms.Button();
			this.ResetColours = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.ButtonWidthEdit = new System.Windows.Forms.NumericUpDown();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.ButtonHeightEdit = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.SetIconButton = new System.Windows.Forms.Button();
			this.IconDisplayBox = new System.Windows.Forms.PictureBox();
			this.IconOnlyCheckBox = new System.Windows.Forms.CheckBox();
			this.ClearIconButton = new System.Windows.Forms.Button();
			this.IconPositionCombo = new System.Windows.Forms.ComboBox();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ButtonWidthEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonHeightEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IconDisplayBox)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
			this.statusStrip1.Location = new System.Drawing.Point(0, 290);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(566, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// StatusLabel
			// 
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(46, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Name";
			// 
			// ActionNameTextBox
			// 
			this.ActionNameTextBox.Location = new System.Drawing.Point(87, 32);
			this.ActionNameTextBox.Name = "ActionNameTextBox";
			this.ActionNameTextBox.Size = new System.Drawing.Size(467, 20);
			this.ActionNameTextBox.TabIndex = 1;
			this.ActionNameTextBox.TextChanged += new System.EventHandler(this.UpdatePreviewButtonText);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Shortcut Key";
			// 
			// ShortcutKeyTextBox
			// 
			this.ShortcutKeyTextBox.Location = new System.Drawing.Point(87, 58);
			this.ShortcutKeyTextBox.Name = "ShortcutKeyTextBox";
			this.ShortcutKeyTextBox.ReadOnly = true;
			this.ShortcutKeyTextBox.Size = new System.Drawing.Size(237, 20);
			this.ShortcutKeyTextBox.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 110);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(62, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Button Text";
			// 
			// ButtonNameTextBox
			// 
			this.ButtonNameTextBox.Location = new System.Drawing.Point(87, 107);
			this.ButtonNameTextBox.Name = "ButtonNameTextBox";
			this.ButtonNameTextBox.Size = new System.Drawing.Size(237, 20);
			this.ButtonNameTextBox.TabIndex = 6;
			this.ButtonNameTextBox.TextChanged += new System.EventHandler(this.UpdatePreviewButtonText);
			// 
			// EnabledCheckBox
			// 
			this.EnabledCheckBox.AutoSize = true;
			this.EnabledCheckBox.Checked = true;
			this.EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.EnabledCheckBox.Location = new System.Drawing.Point(87, 9);
			this.EnabledCheckBox.Name = "EnabledCheckBox";
			this.EnabledCheckBox.Size = new System.Drawing.Size(65, 17);
			this.EnabledCheckBox.TabIndex = 12;
			this.EnabledCheckBox.Text = "Enabled";
			this.EnabledCheckBox.UseVisualStyleBackColor = true;
			this.EnabledCheckBox.CheckedChanged += new System.EventHandler(this.EnabledCheckBox_CheckedChanged);
			// 
			// AddButtonCheckBox
			// 
			this.AddButtonCheckBox.AutoSize = true;
			this.AddButtonCheckBox.Checked = true;
			this.AddButtonCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AddButtonCheckBox.Location = new System.Drawing.Point(87, 84);
			this.AddButtonCheckBox.Name = "AddButtonCheckBox";
			this.AddButtonCheckBox.Size = new System.Drawing.Size(79, 17);
			this.AddButtonCheckBox.TabIndex = 5;
			this.AddButtonCheckBox.Text = "Add Button";
			this.AddButtonCheckBox.UseVisualStyleBackColor = true;
			this.AddButtonCheckBox.CheckedChanged += new System.EventHandler(this.AddButtonCheckBox_CheckedChanged);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(398, 257);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 20;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(479, 257);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 21;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// SetShortcutButton
			// 
			this.SetShortcutButton.Location = new System.Drawing.Point(330, 57);
			this.SetShortcutButton.Name = "SetShortcutButton";
			this.SetShortcutButton.Size = new System.Drawing.Size(53, 20);
			this.SetShortcutButton.TabIndex = 3;
			this.SetShortcutButton.Text = "Set";
			this.SetShortcutButton.UseVisualStyleBackColor = true;
			this.SetShortcutButton.Click += new System.EventHandler(this.SetShortcutButton_Click);
			// 
			// RemoveShortcutButton
			// 
			this.RemoveShortcutButton.Location = new System.Drawing.Point(389, 57);
			this.RemoveShortcutButton.Name = "RemoveShortcutButton";
			this.RemoveShortcutButton.Size = new System.Drawing.Size(59, 20);
			this.RemoveShortcutButton.TabIndex = 4;
			this.RemoveShortcutButton.Text = "Remove";
			this.RemoveShortcutButton.UseVisualStyleBackColor = true;
			this.RemoveShortcutButton.Click += new System.EventHandler(this.RemoveShortcutButton_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(39, 139);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Colours";
			// 
			// TextColourSelect
			// 
			this.TextColourSelect.Location = new System.Drawing.Point(87, 134);
			this.TextColourSelect.Name = "TextColourSelect";
			this.TextColourSelect.Size = new System.Drawing.Size(75, 23);
			this.TextColourSelect.TabIndex = 7;
			this.TextColourSelect.Text = "Text";
			this.TextColourSelect.UseVisualStyleBackColor = true;
			this.TextColourSelect.Click += new System.EventHandler(this.TextColourSelect_Click);
			// 
			// BackgroundColourSelect
			// 
			this.BackgroundColourSelect.Location = new System.Drawing.Point(168, 134);
			this.BackgroundColourSelect.Name = "BackgroundColourSelect";
			this.BackgroundColourSelect.Size = new System.Drawing.Size(75, 23);
			this.BackgroundColourSelect.TabIndex = 8;
			this.BackgroundColourSelect.Text = "Background";
			this.BackgroundColourSelect.UseVisualStyleBackColor = true;
			this.BackgroundColourSelect.Click += new System.EventHandler(this.BackgroundColourSelect_Click);
			// 
			// PreviewButton
			// 
			this.PreviewButton.Location = new System.Drawing.Point(87, 215);
			this.PreviewButton.Name = "PreviewButton";
			this.PreviewButton.Size = new System.Drawing.Size(75, 23);
			this.PreviewButton.TabIndex = 14;
			this.PreviewButton.TabStop = false;
			this.PreviewButton.Text = "Preview";
			this.PreviewButton.UseVisualStyleBackColor = true;
			// 
			// ResetColours
			// 
			this.ResetColours.Location = new System.Drawing.Point(249, 134);
			this.ResetColours.Name = "ResetColours";
			this.ResetColours.Size = new System.Drawing.Size(75, 23);
			this.ResetColours.TabIndex = 9;
			this.ResetColours.Text = "Reset";
			this.ResetColours.UseVisualStyleBackColor = true;
			this.ResetColours.Click += new System.EventHandler(this.ResetColours_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(36, 220);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "Preview";
			// 
			// ButtonWidthEdit
			// 
			this.ButtonWidthEdit.Location = new System.Drawing.Point(87, 163);
			this.ButtonWidthEdit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.ButtonWidthEdit.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.ButtonWidthEdit.Name = "ButtonWidthEdit";
			this.ButtonWidthEdit.Size = new System.Drawing.Size(75, 20);
			this.ButtonWidthEdit.TabIndex = 10;
			this.ButtonWidthEdit.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.ButtonWidthEdit.ValueChanged += new System.EventHandler(this.ButtonWidthEdit_ValueChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(46, 165);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(35, 13);
			this.label19.TabIndex = 17;
			this.label19.Text = "Width";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(43, 191);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(38, 13);
			this.label20.TabIndex = 18;
			this.label20.Text = "Height";
			// 
			// ButtonHeightEdit
			// 
			this.ButtonHeightEdit.Location = new System.Drawing.Point(87, 189);
			this.ButtonHeightEdit.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.ButtonHeightEdit.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.ButtonHeightEdit.Name = "ButtonHeightEdit";
			this.ButtonHeightEdit.Size = new System.Drawing.Size(75, 20);
			this.ButtonHeightEdit.TabIndex = 11;
			this.ButtonHeightEdit.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.ButtonHeightEdit.ValueChanged += new System.EventHandler(this.ButtonHeightEdit_ValueChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(168, 165);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(75, 13);
			this.label6.TabIndex = 22;
			this.label6.Text = "(global setting)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(168, 191);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "(global setting)";
			// 
			// SetIconButton
			// 
			this.SetIconButton.Location = new System.Drawing.Point(389, 107);
			this.SetIconButton.Name = "SetIconButton";
			this.SetIconButton.Size = new System.Drawing.Size(75, 23);
			this.SetIconButton.TabIndex = 25;
			this.SetIconButton.Text = "Set Icon";
			this.SetIconButton.UseVisualStyleBackColor = true;
			this.SetIconButton.Click += new System.EventHandler(this.SetIconButton_Click);
			// 
			// IconDisplayBox
			// 
			this.IconDisplayBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.IconDisplayBox.Location = new System.Drawing.Point(474, 107);
			this.IconDisplayBox.Name = "IconDisplayBox";
			this.IconDisplayBox.Size = new System.Drawing.Size(80, 80);
			this.IconDisplayBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.IconDisplayBox.TabIndex = 24;
			this.IconDisplayBox.TabStop = false;
			// 
			// IconOnlyCheckBox
			// 
			this.IconOnlyCheckBox.AutoSize = true;
			this.IconOnlyCheckBox.Location = new System.Drawing.Point(389, 194);
			this.IconOnlyCheckBox.Name = "IconOnlyCheckBox";
			this.IconOnlyCheckBox.Size = new System.Drawing.Size(71, 17);
			this.IconOnlyCheckBox.TabIndex = 26;
			this.IconOnlyCheckBox.Text = "Icon Only";
			this.IconOnlyCheckBox.UseVisualStyleBackColor = true;
			this.IconOnlyCheckBox.CheckedChanged += new System.EventHandler(this.IconOnlyCheckBox_CheckedChanged);
			// 
			// ClearIconButton
			// 
			this.ClearIconButton.Location = new System.Drawing.Point(389, 134);
			this.ClearIconButton.Name = "ClearIconButton";
			this.ClearIconButton.Size = new System.Drawing.Size(75, 23);
			this.ClearIconButton.TabIndex = 28;
			this.ClearIconButton.Text = "Clear Icon";
			this.ClearIconButton.UseVisualStyleBackColor = true;
			this.ClearIconButton.Click += new System.EventHandler(this.ClearIconButton_Click);
			// 
			// IconPositionCombo
			// 
			this.IconPositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IconPositionCombo.FormattingEnabled = true;
			this.IconPositionCombo.Location = new System.Drawing.Point(389, 217);
			this.IconPositionCombo.Name = "IconPositionCombo";
			this.IconPositionCombo.Size = new System.Drawing.Size(165, 21);
			this.IconPositionCombo.TabIndex = 29;
			this.IconPositionCombo.SelectedIndexChanged += new System.EventHandler(this.IconPositionCombo_SelectedIndexChanged);
			// 
			// EditActionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(566, 312);
			this.Controls.Add(this.IconPositionCombo);
			this.Controls.Add(this.ClearIconButton);
			this.Controls.Add(this.IconOnlyCheckBox);
			this.Controls.Add(this.SetIconButton);
			this.Controls.Add(this.IconDisplayBox);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.ButtonHeightEdit);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.ButtonWidthEdit);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ResetColours);
			this.Controls.Add(this.PreviewButton);
			this.Controls.Add(this.BackgroundColourSelect);
			this.Controls.Add(this.TextColourSelect);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.RemoveShortcutButton);
			this.Controls.Add(this.SetShortcutButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.AddButtonCheckBox);
			this.Controls.Add(this.EnabledCheckBox);
			this.Controls.Add(this.ButtonNameTextBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ShortcutKeyTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ActionNameTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditActionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Action";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditActionForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditActionForm_KeyDown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ButtonWidthEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ButtonHeightEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IconDisplayBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button RemoveShortcutButton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button TextColourSelect;
		private System.Windows.Forms.Button BackgroundColourSelect;
		private System.Windows.Forms.Button PreviewButton;
		private System.Windows.Forms.Button ResetColours;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown ButtonWidthEdit;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown ButtonHeightEdit;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button SetIconButton;
		private System.Windows.Forms.PictureBox IconDisplayBox;
		private System.Windows.Forms.CheckBox IconOnlyCheckBox;
		private System.Windows.Forms.Button ClearIconButton;
		private System.Windows.Forms.ComboBox IconPositionCombo;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox ActionNameTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox ShortcutKeyTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox ButtonNameTextBox;
		private System.Windows.Forms.CheckBox EnabledCheckBox;
		private System.Windows.Forms.CheckBox AddButtonCheckBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button SetShortcutButton;
	}
}
