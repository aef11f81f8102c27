/*
 * Edits one action in a modal dialog: PopulateForm loads an ActionItem and the shared button size
 * into the controls, the user changes them while a preview button shows the result, and
 * GetActionItem and UpdateSystemOptions read the values back. The preview button holds the chosen
 * colours, icon and icon layout, so it both displays and stores them, while the m_custom flags
 * record whether each colour was picked in a dialog. The constructor must run before PopulateForm,
 * since it fills the icon position list and records the starting sizes used for resizing.
 */
using System;
using System.Windows.Forms;

namespace AutoClick
{
	public partial class EditActionForm : Form
	{
		private bool m_recordShortcut;
		private Keys m_shortcut;
		private bool m_customForeColor;
		private bool m_customBackColor;
		/// <summary>
		/// Captured once in the constructor; their difference is the margin the form keeps around
		/// the preview button when it grows.
		/// </summary>
		private int m_initialButtonHeight;
		private int m_initialFormHeight;
		private string m_iconPath;

		/// <summary>
		/// Wraps a TextImageRelation so the combo shows a readable name; Equals compares only the
		/// relation, which lets PopulateForm select an entry by passing a fresh instance.
		/// </summary>
		private class IconLocation
		{
			private TextImageRelation m_relation;

			public IconLocation(TextImageRelation relation)
			{
				m_relation = relation;
			}

			public override string ToString()
			{
				switch (m_relation)
				{
					case TextImageRelation.ImageAboveText:
						return "Icon Above Text";
					case TextImageRelation.TextAboveImage:
						return "Text Above Icon";
					case TextImageRelation.ImageBeforeText:
						return "Icon Before Text";
					case TextImageRelation.TextBeforeImage:
						return "Text Before Icon";
				}
				// Overlay, and any value not matched above, shows as Overlaid.
				return "Overlaid";
			}

			public override bool Equals(object obj)
			{
				IconLocation il = (IconLocation)obj;
				return (m_relation == il.m_relation);
			}

			public TextImageRelation GetRelation()
			{
				return m_relation;
			}
		}

		/// <summary>
		/// Stores the key and shows it in the read-only box, as ActionItem.KeyNameFromKey names it.
		/// Keys.None clears the box.
		/// </summary>
		private void RecordShortcutKey(Keys k)
		{
			m_shortcut = k;
			ShortcutKeyTextBox.Text = ActionItem.KeyNameFromKey(k);
		}

		/// <summary>
		/// Does not touch the width and height editors, the icon controls or EnabledCheckBox
		/// itself. The button name and colour controls stay off while Add Button is unchecked.
		/// </summary>
		private void EnableControls(bool f)
		{
			ActionNameTextBox.Enabled = f;
			SetShortcutButton.Enabled = f;
			RemoveShortcutButton.Enabled = f;
			AddButtonCheckBox.Enabled = f;
			ButtonNameTextBox.Enabled = f && AddButtonCheckBox.Checked;
			TextColourSelect.Enabled = f && AddButtonCheckBox.Checked;
			BackgroundColourSelect.Enabled = f && AddButtonCheckBox.Checked;
			ResetColours.Enabled = f && AddButtonCheckBox.Checked;
			PreviewButton.Enabled = f;
		}

		/// <summary>
		/// Grows the form only when the requested height exceeds the preview's starting height,
		/// keeping the same margin: if the preview starts 23 high, a value of 60 makes the form 37
		/// taller than at start.
		/// </summary>
		private void UpdatePreviewDimensions()
		{
			if (ButtonHeightEdit.Value > m_initialButtonHeight)
			{
				Height = decimal.ToInt32(ButtonHeightEdit.Value) + (m_initialFormHeight - m_initialButtonHeight);
			}
			PreviewButton.Width = decimal.ToInt32(ButtonWidthEdit.Value);
			PreviewButton.Height = decimal.ToInt32(ButtonHeightEdit.Value);
		}

		private void UpdatePreviewText()
		{
			// Icon Only blanks the text only while an image is loaded; a blank button text falls
			// back to the action name.
			if (IconOnlyCheckBox.Checked && (PreviewButton.Image != null))
			{
				PreviewButton.Text = String.Empty;
			}
			else if (string.IsNullOrWhiteSpace(ButtonNameTextBox.Text))
			{
				PreviewButton.Text = ActionNameTextBox.Text;
			}
			else
			{
				PreviewButton.Text = ButtonNameTextBox.Text;
			}
			// The cast relies on the constructor having filled the combo and selected an item.
			IconLocation il = (IconLocation)IconPositionCombo.SelectedItem;
			PreviewButton.TextImageRelation = il.GetRelation();
		}

		public EditActionForm()
		{
			InitializeComponent();

			IconPositionCombo.Items.Add(new IconLocation(TextImageRelation.ImageBeforeText));
			IconPositionCombo.Items.Add(new IconLocation(TextImageRelation.TextBeforeImage));
			IconPositionCombo.Items.Add(new IconLocation(TextImageRelation.ImageAboveText));
			IconPositionCombo.Items.Add(new IconLocation(TextImageRelation.TextAboveImage));
			IconPositionCombo.Items.Add(new IconLocation(TextImageRelation.Overlay));
			// Selecting here also raises SelectedIndexChanged, and from now on SelectedItem is
			// never null for UpdatePreviewText.
			IconPositionCombo.SelectedIndex = 0;

			// Read after InitializeComponent and before any resizing, so they hold the laid-out
			// starting sizes.
			m_initialButtonHeight = PreviewButton.Height;
			m_initialFormHeight = Height;
			m_recordShortcut = false;
			m_shortcut = Keys.None;
			m_customForeColor = false;
			m_customBackColor = false;
		}

		public void PopulateForm(ActionItem ai, UInt32 bw, UInt32 bh)
		{
			m_shortcut = ai.Shortcut;
			EnabledCheckBox.Checked = ai.Enabled;
			ActionNameTextBox.Text = ai.Name;
			ShortcutKeyTextBox.Text = ActionItem.KeyNameFromKey(m_shortcut);
			AddButtonCheckBox.Checked = ai.ButtonEnabled;
			ButtonNameTextBox.Text = ai.ButtonName;
			// NumericUpDown throws ArgumentOutOfRangeException for values outside its 10 to 1000
			// range, so bw and bh must lie within it.
			ButtonWidthEdit.Value = bw;
			ButtonHeightEdit.Value = bh;
			// The colours go onto the preview whatever the flags say; the flags decide whether
			// GetActionItem passes them back.
			PreviewButton.ForeColor = ai.ForeColour;
			PreviewButton.BackColor = ai.BackColour;
			m_customForeColor = ai.CustomForeColour;
			m_customBackColor = ai.CustomBackColour;
			IconOnlyCheckBox.Checked = ai.IconOnly;
			SetupButtonIcon(ai.IconPath);
			// Matches an existing entry through IconLocation.Equals; the two calls after it sync
			// the preview even when no setter raised a change event.
			IconPositionCombo.SelectedItem = new IconLocation(ai.IconLocation);
			UpdatePreviewDimensions();
			UpdatePreviewText();
		}

		public ActionItem GetActionItem()
		{
			ActionItem ai = new ActionItem(EnabledCheckBox.Checked, ActionNameTextBox.Text, m_shortcut, AddButtonCheckBox.Checked, ButtonNameTextBox.Text);
			// Colours are copied only when picked in a dialog; after Reset, or when never picked,
			// the new item keeps whatever its constructor gives it.
			if (m_customForeColor)
			{
				ai.ForeColour = PreviewButton.ForeColor;
			}
			if (m_customBackColor)
			{
				ai.BackColour = PreviewButton.BackColor;
			}
			ai.IconOnly = IconOnlyCheckBox.Checked;
			ai.IconPath = m_iconPath;
			// Read from the preview, which UpdatePreviewText keeps in step with the combo
			// selection.
			ai.IconLocation = PreviewButton.TextImageRelation;
			return ai;
		}

		/// <summary>
		/// Width and height apply to all buttons, so they go to the shared options rather than the
		/// action; the editors' minimum of 10 keeps the conversion to UInt32 in range.
		/// </summary>
		public void UpdateSystemOptions(SystemOptions so)
		{
			so.ButtonWidth = decimal.ToUInt32(ButtonWidthEdit.Value);
			so.ButtonHeight = decimal.ToUInt32(ButtonHeightEdit.Value);
		}
	}
}
