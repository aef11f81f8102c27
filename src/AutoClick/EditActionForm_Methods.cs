/*
 * Handles the dialog's control events, wired in InitializeComponent, by updating the form's state
 * fields and calling the shared helpers EnableControls, RecordShortcutKey, SetupButtonIcon and the
 * preview updaters. Shortcut capture is a two-click mode: the first click of Set turns on
 * m_recordShortcut so KeyDown stores each key pressed, and the second click turns it off. Icon and
 * Icon Only changes refresh the preview text because whether text shows depends on an image being
 * present.
 */
using System;
using System.Windows.Forms;

namespace AutoClick
{
	partial class EditActionForm
	{
		private void EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls(EnabledCheckBox.Checked);
		}

		/// <summary>
		/// Only an OK close is checked; a blank action name cancels the close so the dialog stays
		/// open with the user's input, while Cancel and the close box pass unchecked.
		/// </summary>
		private void EditActionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				if (string.IsNullOrWhiteSpace(ActionNameTextBox.Text))
				{
					MessageBox.Show(this, "Please enter action name!", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
				}
			}
		}

		private void SetShortcutButton_Click(object sender, EventArgs e)
		{
			if (m_recordShortcut)
			{
				StatusLabel.Text = "";
				m_recordShortcut = false;
				// Leaving recording restores the controls according to the Enabled box.
				EnableControls(EnabledCheckBox.Checked);
				EnabledCheckBox.Enabled = true;
			}
			else
			{
				// EnableControls(false) also disables Set, so it is re-enabled below to let the
				// user end recording.
				StatusLabel.Text = "Set shortcut key - push button again when complete";
				m_recordShortcut = true;
				EnableControls(false);
				EnabledCheckBox.Enabled = false;
				SetShortcutButton.Enabled = true;
			}
		}

		/// <summary>
		/// KeyPreview routes keys here first. Marking the key as handled stops it from reaching the
		/// focused control. Ctrl and Alt are kept with the key, as the run screen matches them.
		/// </summary>
		private void EditActionForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (m_recordShortcut)
			{
				// Shift is dropped, so Ctrl+Shift+F5 is stored as Control|F5; each key pressed
				// replaces the last, so the final one before Set is clicked again wins.
				RecordShortcutKey(e.KeyCode | (e.Modifiers & (Keys.Control | Keys.Alt)));
				e.Handled = true;
			}
		}

		private void RemoveShortcutButton_Click(object sender, EventArgs e)
		{
			RecordShortcutKey(Keys.None);
		}

		private void TextColourSelect_Click(object sender, EventArgs e)
		{
			var cd = new ColorDialog();
			cd.Color = PreviewButton.ForeColor;
			// The flag is set only on OK, so cancelling leaves both colour and flag as they were.
			if (cd.ShowDialog() == DialogResult.OK)
			{
				m_customForeColor = true;
				PreviewButton.ForeColor = cd.Color;
			}
			cd.Dispose();
		}

		private void BackgroundColourSelect_Click(object sender, EventArgs e)
		{
			var cd = new ColorDialog();
			cd.Color = PreviewButton.BackColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				m_customBackColor = true;
				PreviewButton.BackColor = cd.Color;
			}
			cd.Dispose();
		}

		private void ResetColours_Click(object sender, EventArgs e)
		{
			// Clearing the flags stops GetActionItem from copying these system colours into the
			// action.
			m_customForeColor = false;
			m_customBackColor = false;
			PreviewButton.ForeColor = System.Drawing.SystemColors.ControlText;
			PreviewButton.BackColor = System.Drawing.SystemColors.Control;
		}

		private void UpdatePreviewButtonText(object sender, EventArgs e)
		{
			UpdatePreviewText();
		}

		/// <summary>
		/// Sets its controls from Add Button alone, and also covers the size and icon controls that
		/// EnableControls leaves untouched.
		/// </summary>
		private void AddButtonCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			var f = AddButtonCheckBox.Checked;
			ButtonNameTextBox.Enabled = f;
			TextColourSelect.Enabled = f;
			BackgroundColourSelect.Enabled = f;
			ResetColours.Enabled = f;
			ButtonWidthEdit.Enabled = f;
			ButtonHeightEdit.Enabled = f;
			IconDisplayBox.Enabled = f;
			SetIconButton.Enabled = f;
			ClearIconButton.Enabled = f;
			IconOnlyCheckBox.Enabled = f;
			IconPositionCombo.Enabled = f;
		}

		private void ButtonWidthEdit_ValueChanged(object sender, EventArgs e)
		{
			UpdatePreviewDimensions();
		}

		private void ButtonHeightEdit_ValueChanged(object sender, EventArgs e)
		{
			UpdatePreviewDimensions();
		}

		private void SetIconButton_Click(object sender, EventArgs e)
		{
			var od = new OpenFileDialog();
			od.Title = "Select Icon";
			od.Filter = "Icon Files (*.ico)|*.ico|All files (*.*)|*.*";
			od.FilterIndex = 1;
			od.RestoreDirectory = true;

			// Opens the dialog on the current icon when one is set.
			if (!String.IsNullOrWhiteSpace(m_iconPath))
			{
				od.FileName = m_iconPath;
			}

			if (od.ShowDialog() == DialogResult.OK)
			{
				SetupButtonIcon(od.FileName);
				// Refreshed because Icon Only blanks the text only while an image is present.
				UpdatePreviewText();
			}
			od.Dispose();

		}

		/// <summary>
		/// Shows the icon at path in IconDisplayBox and on PreviewButton and keeps the path; an
		/// empty path clears them.
		/// </summary>
		private void SetupButtonIcon(string path)
		{
			m_iconPath = path;
			System.Drawing.Image image = Module1.LoadButtonIcon(path);
			IconDisplayBox.Image = image;
			PreviewButton.Image = image;
		}

		private void ClearIconButton_Click(object sender, EventArgs e)
		{
			SetupButtonIcon(String.Empty);
			// With the image gone, Icon Only no longer blanks the text, so the preview text is
			// rebuilt.
			UpdatePreviewText();
		}

		private void IconOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdatePreviewText();
		}

		private void IconPositionCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdatePreviewText();
		}
	}
}
