using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AutoClick.Tests
{
    /// <summary>
    /// The editor's jobs, through AutoClickForm's own handlers, with its dialogs answered as a
    /// user would answer them.
    /// </summary>
    public class EditorTests : IDisposable
    {
        private readonly AutoClickForm m_form;
        private readonly List<string> m_messages = new List<string>();
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "autoclick-editor-" + Guid.NewGuid() + ".cfg");

        /// <summary>
        /// Shown so the controls have handles and the handlers run as they would in a visible
        /// window.
        /// </summary>
        public EditorTests()
        {
            m_form = new AutoClickForm();
            m_form.SetSystemOptions(new SystemOptions());
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Dispose();
            File.Delete(m_file);
            // Options saved by the form go to the shared store, so it is wiped after each test.
            new RegistryConfigStore().DeleteAll();
        }

        private void Handle(string handler, EventArgs e = null)
        {
            // The handlers are private, so they are called by reflection with the form as sender.
            // A misspelt name makes GetMethod return null and the call throw. A missing argument
            // becomes EventArgs.Empty.
            typeof(AutoClickForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, new object[] { m_form, e ?? EventArgs.Empty });
        }

        private void Key(Keys key)
        {
            // Down then up, as a real key press gives both.
            Handle("AutoClickForm_KeyDown", new KeyEventArgs(key));
            Handle("AutoClickForm_KeyUp", new KeyEventArgs(key));
        }

        private T Field<T>(string name)
        {
            return (T)typeof(AutoClickForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        private ListBox Actions { get { return m_form.actionsListBox; } }

        private ListBox Steps { get { return Field<ListBox>("eventsListBox"); } }

        private string Rows(ListBox list)
        {
            var rows = new List<string>();
            foreach (object item in list.Items)
            {
                rows.Add(item.ToString());
            }
            return string.Join("|", rows);
        }

        /// <summary>
        /// Answers the next dialog the match picks out as it opens.
        /// </summary>
        private void Answer(Func<Form, bool> match, Action<Form> answer)
        {
            // The dialog opens modally and blocks the handler that opened it. Polling from this
            // timer answers it from inside that dialog's loop, so call this before the handler.
            var timer = new System.Windows.Forms.Timer { Interval = 30 };
            timer.Tick += delegate
            {
                // A copy, since answering can close a form while OpenForms is being walked.
                foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
                {
                    if (form != m_form && match(form))
                    {
                        // Stopped first, so each call answers one dialog only.
                        timer.Stop();
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes the next message box, keeping its caption.
        /// </summary>
        private void AnswerMessage()
        {
            // The caption is kept so a test can check which messages appeared and in what order.
            Answer(f => f.GetType().Name == "MessageBoxForm", f => { m_messages.Add(f.Text); f.DialogResult = DialogResult.OK; });
        }

        private void AnswerFileDialog(string file)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                foreach (Control control in f.Controls)
                {
                    // Fills only the file name box. The exact-type check skips ComboBox
                    // subclasses, and a "*" marks the filter box.
                    if (control is ComboBox && !(control.Text.Contains("*")) && control.GetType() == typeof(ComboBox))
                    {
                        control.Text = file;
                    }
                }
                foreach (Control control in f.Controls)
                {
                    if (control is Button && (control.Text == "Save" || control.Text == "Open"))
                    {
                        ((Button)control).PerformClick();
                    }
                }
            });
        }

        private void AddAction(string name)
        {
            Field<TextBox>("newActionName").Text = name;
            Handle("AddActionButton_Click");
        }

        /// <summary>
        /// A kind not in the list leaves the selection as it was, and the append still runs.
        /// </summary>
        private void AddStep(string kind)
        {
            ComboBox kinds = Field<ComboBox>("eventComboBox");
            foreach (object item in kinds.Items)
            {
                if (item.ToString() == kind)
                {
                    kinds.SelectedItem = item;
                }
            }
            Handle("AppendEventButton_Click");
        }

        private void Select(params int[] rows)
        {
            // Cleared first, so exactly the given rows end up selected.
            Actions.ClearSelected();
            foreach (int row in rows)
            {
                Actions.SetSelected(row, true);
            }
        }

        [Fact]
        public void ActionsAreAddedDuplicatedMovedEnabledAndDeleted()
        {
            AddAction("Fill");
            AddStep("Mouse Down");
            Handle("addBreakToolStripMenuItem_Click");
            Handle("addSpacerToolStripMenuItem_Click");
            AddAction("Other");
            Assert.Equal("Fill|<break>|<spacer>|Other", Rows(Actions));

            Select(0);
            Handle("PopupDuplicateActionMenuItem_Click");
            Assert.Equal("Fill|<break>|<spacer>|Other|Fill(1)", Rows(Actions));
            Select(4);
            Assert.Equal("Mouse Down", Rows(Steps));
            // The duplicate gets its own copy of the steps, not shared objects.
            Assert.NotSame(Steps.Items[0], GetFirstStep("Fill"));

            Select(3, 4);
            Handle("moveUpToolStripMenuItem_Click");
            // Rows 3 and 4 each move one up past the spacer.
            Assert.Equal("Fill|<break>|Other|Fill(1)|<spacer>", Rows(Actions));
            Select(0);
            Handle("moveDownToolStripMenuItem_Click");
            // Moving Fill down swaps it with the break.
            Assert.Equal("<break>|Fill|Other|Fill(1)|<spacer>", Rows(Actions));

            Select(1, 2);
            Handle("PopupEnableActionMenuItem_Click");
            Assert.False(((ActionItem)Actions.Items[1]).Enabled || ((ActionItem)Actions.Items[2]).Enabled);
            // The same item toggles, so a second use enables both again.
            Handle("PopupEnableActionMenuItem_Click");
            Assert.True(((ActionItem)Actions.Items[1]).Enabled && ((ActionItem)Actions.Items[2]).Enabled);

            Select(0, 2);
            Handle("PopupDeleteActionMenuItem_Click");
            // The break and Other go; Fill keeps its steps.
            Assert.Equal("Fill|Fill(1)|<spacer>", Rows(Actions));
            Select(0);
            Assert.Equal("Mouse Down", Rows(Steps));
        }

        [Fact]
        public void MovedActionsStaySelectedAndKeepTheirSteps()
        {
            AddAction("Alpha");
            AddStep("Mouse Down");
            AddAction("Beta");
            AddStep("Mouse Up");
            AddAction("Gamma");
            AddStep("Empty Clipboard");
            Select(2);
            Handle("moveUpToolStripMenuItem_Click");
            Handle("moveUpToolStripMenuItem_Click");
            Assert.Equal("Gamma|Alpha|Beta", Rows(Actions));
            // The selection follows the moved row to the top.
            Assert.Equal(new[] { 0 }, Actions.SelectedIndices.Cast<int>());
            AddStep("Mouse Up");
            Select(1);

            // Each file dialog is answered before the handler that opens it, since it blocks.
            AnswerFileDialog(m_file);
            Handle("saveConfigurationAsToolStripMenuItem_Click");
            AnswerFileDialog(m_file);
            Handle("loadConfigurationToolStripMenuItem_Click");
            Assert.Equal("Gamma|Alpha|Beta", Rows(Actions));
            // After reload each action must still have its own steps, including the step added
            // after the moves.
            Assert.Equal(new[] { "Empty Clipboard|Mouse Up", "Mouse Down", "Mouse Up" }, Enumerable.Range(0, 3).Select(row => { Select(row); return Rows(Steps); }));

            Select(0, 1);
            Handle("moveDownToolStripMenuItem_Click");
            Assert.Equal("Beta|Gamma|Alpha", Rows(Actions));
            // Both moved rows stay selected at their new places.
            Assert.Equal(new[] { 1, 2 }, Actions.SelectedIndices.Cast<int>());
        }

        private object GetFirstStep(string action)
        {
            System.Collections.IEnumerator steps;
            // Steps are kept in the setup, apart from the rows in the list.
            unsafe { steps = Field<SystemSetup>("m_systemSetup").GetEventEnumerator(action, null); }
            steps.MoveNext();
            return steps.Current;
        }

        [Fact]
        public void StepIsAddedAndEditedThroughItsDialog()
        {
            AddAction("Fill");
            // The Sleep dialog opens as the step is appended.
            Answer(f => f is SleepForm, f => { ((NumericUpDown)f.Controls.Find("MilliSecondsEdit", false)[0]).Value = 250; f.DialogResult = DialogResult.OK; });
            AddStep("Sleep");
            Assert.Equal("Sleep for 250 milliseconds", Rows(Steps));

            Steps.SelectedIndex = 0;
            Answer(f => f is SleepForm, f => { ((NumericUpDown)f.Controls.Find("MilliSecondsEdit", false)[0]).Value = 75; f.DialogResult = DialogResult.OK; });
            // A double click edits the selected step in place.
            Handle("eventsListBox_DoubleClick");
            Assert.Equal("Sleep for 75 milliseconds", Rows(Steps));
        }

        [Fact]
        public void SavedConfigurationLoadsAndMerges()
        {
            AddAction("Fill");
            AddStep("Mouse Down");
            AddAction("Other");
            AnswerFileDialog(m_file);
            Handle("saveConfigurationAsToolStripMenuItem_Click");
            Assert.True(File.Exists(m_file));
            // Saving to a file enables saving a shortcut to it.
            Assert.True(Field<ToolStripMenuItem>("saveShortcutToolStripMenuItem").Enabled);

            AddAction("Extra");
            AnswerFileDialog(m_file);
            // Loading replaces the list, so Extra is gone.
            Handle("loadConfigurationToolStripMenuItem_Click");
            Assert.Equal("Fill|Other", Rows(Actions));

            AnswerFileDialog(m_file);
            // Merging renames Fill and Other to Fill(1) and Other(1), and says so in a message.
            AnswerMessageLater();
            Handle("mergeConfigurationToolStripMenuItem_Click");
            Assert.Equal("Fill|Other|Fill(1)|Other(1)", Rows(Actions));
            Assert.Equal(new[] { "Actions Renamed" }, m_messages);
            Select(2);
            Assert.Equal("Mouse Down", Rows(Steps));
        }

        /// <summary>
        /// Answers a message box that opens after the dialog now being answered has closed.
        /// </summary>
        private void AnswerMessageLater()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate { timer.Stop(); AnswerMessage(); };
            timer.Start();
        }

        [Fact]
        public void RunSetupRecordsThePointerWhenSpaceIsPressed()
        {
            AddAction("Fill");
            Answer(f => f is ClickPositionForm, f => f.DialogResult = DialogResult.OK);
            AddStep("Click Position");
            Assert.Equal("Click Position (uncalibrated)", Rows(Steps));

            Handle("runSetupToolStripMenuItem_Click");
            // The list stays disabled until setup ends.
            Assert.False(Actions.Enabled);
            Cursor.Position = new Point(321, 123);
            // Gives the pointer move time to take effect before Space reads its position.
            Thread.Sleep(200);
            // Space ends setup with a modal "Setup Complete" box, so it is answered first.
            AnswerMessage();
            Key(Keys.Space);
            Assert.Equal("Click Position (321,123)", Rows(Steps));
            Assert.Equal(new[] { "Setup Complete" }, m_messages);
            Assert.True(Actions.Enabled);
        }

        [Fact]
        public void RecordMovesAddsTheMovesAndButtons()
        {
            AddAction("Fill");
            Handle("PopupRecordMovesEventAction_Click");
            Cursor.Position = new Point(100, 100);
            Thread.Sleep(200);
            Key(Keys.Space);
            Cursor.Position = new Point(130, 90);
            Thread.Sleep(200);
            Key(Keys.Space);
            Key(Keys.D);
            Key(Keys.C);
            Key(Keys.Escape);
            // The first Space marks 100,100 and the second gives the move 130-100 = 30, 90-100 =
            // -10. D adds Mouse Down, C adds a comment and Escape ends recording.
            Assert.Equal("Move Mouse (30,-10 instantly)|Mouse Down|Comment: \"Move Comment\"", Rows(Steps));
        }

        [Fact]
        public void DuplicateAndBlankNamesAreRefused()
        {
            AddAction("Fill");
            AnswerMessage();
            // Each refused name opens a message and leaves the list unchanged.
            AddAction("Fill");
            AnswerMessage();
            AddAction(" ");
            Assert.Equal("Fill", Rows(Actions));
            Assert.Equal(new[] { "Duplicate Action", "Blank Action Name" }, m_messages);
        }

        [Fact]
        public void StepsStayWithTheirActionWhenTheSelectionChanges()
        {
            AddAction("Fill");
            AddStep("Mouse Down");
            AddAction("Other");
            AddStep("Mouse Up");
            Select(0);
            Assert.Equal("Mouse Down", Rows(Steps));
            Select(1);
            Assert.Equal("Mouse Up", Rows(Steps));
        }

        [Fact]
        public void GoRefusesADuplicatedShortcut()
        {
            var setup = Field<SystemSetup>("m_systemSetup");
            // Added past the editor's checks, so two actions share F2.
            ConfigurationTests.AddAction(Actions, setup, new ActionItem(true, "A", Keys.F2, true, ""));
            ConfigurationTests.AddAction(Actions, setup, new ActionItem(true, "B", Keys.F2, true, ""));
            AnswerMessage();
            Handle("GoButton_Click");
            Assert.Equal(new[] { "Shortcut Duplicated!" }, m_messages);
            // The form stays open; the run does not start.
            Assert.True(m_form.Visible);
        }
    }
}
