using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoClick.Tests
{
    /// <summary>
    /// Configuration files and the options kept between runs.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance per test, so each test gets its own file; File.Delete
        /// ignores a file that was never written.
        /// </summary>
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "autoclick-test-" + Guid.NewGuid() + ".cfg");

        public void Dispose()
        {
            File.Delete(m_file);
            // The options store is shared by every test, so it is wiped after each; this is also
            // why parallel runs are off.
            new RegistryConfigStore().DeleteAll();
        }

        internal static ExecuteAction Step(ExecuteAction step, params string[] saved)
        {
            // A pair the step refuses fails here, not later in a comparison.
            Assert.True(step.LoadElements(StepModelTests.Table(saved)));
            return step;
        }

        /// <summary>
        /// Adds an action with its steps as the editor does: a row in the list and its steps in the
        /// table.
        /// </summary>
        internal static void AddAction(ListBox list, SystemSetup setup, ActionItem action, params ExecuteAction[] steps)
        {
            list.Items.Add(action);
            setup.AddOrUpdate(action.Name, steps.GetEnumerator());
        }

        /// <summary>
        /// One line per row with its kept fields, then its steps indented, so two lists compare as
        /// one string. Break and spacer rows have no steps to look up.
        /// </summary>
        private static string Rows(ListBox list, SystemSetup setup)
        {
            string rows = "";
            foreach (ActionItem action in list.Items)
            {
                // CustomForeColour and the colour value share a field with no separator.
                rows += action + "|" + action.Enabled + "|" + action.ButtonEnabled + "|" + action.ButtonName + "|"
                    + action.CustomForeColour + action.ForeColour.ToArgb() + "|" + action.IconLocation + "\n";
                if (!action.IsSpecial())
                {
                    IEnumerator steps;
                    unsafe { steps = setup.GetEventEnumerator(action.Name, null); }
                    while (steps.MoveNext())
                    {
                        rows += "  " + steps.Current + "\n";
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Five rows: Fill with three steps, a break, disabled Off with one step, a spacer, and
        /// Empty with none.
        /// </summary>
        private static SystemSetup SavedConfiguration(out ListBox list)
        {
            list = new ListBox();
            var setup = new SystemSetup(new SystemOptions(), list);
            var fill = new ActionItem(true, "Fill", Keys.Control | Keys.F, true, "Fill in");
            fill.ForeColour = Color.Red;
            fill.IconLocation = TextImageRelation.TextAboveImage;
            AddAction(list, setup, fill,
                Step(new ClickPositionAction(), "Delay", "20", "XY", "100,200"),
                Step(new SendTextAction(), "Text", "Hello {String1}", "Delay", "5", "SendReturn", "True"),
                Step(new SleepAction(), "MilliSeconds", "100"));
            list.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_BREAK));
            AddAction(list, setup, new ActionItem(false, "Off", Keys.None, false, ""),
                Step(new CopyTextAction(), "Text", "{Clipboard}", "Transform", "Lowercase", "Target", "{Temp1}"));
            list.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_SPACE));
            AddAction(list, setup, new ActionItem("Empty"));
            return setup;
        }

        /// <summary>
        /// Answers the password prompt that loading an encrypted file opens, as a user would.
        /// </summary>
        private static void AnswerPasswordPrompt(string password)
        {
            // Load shows the prompt modally and blocks the test thread. This timer ticks inside
            // that dialog's message loop, so it must be started before Load.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is LoadPasswordForm)
                    {
                        // Stopped first, so one call answers exactly one prompt.
                        timer.Stop();
                        foreach (Control control in form.Controls)
                        {
                            if (control is TextBox)
                            {
                                control.Text = password;
                            }
                        }
                        // Setting DialogResult closes the modal prompt and returns from it.
                        form.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void SavedConfigurationLoadsIntoAFreshListAsItWas()
        {
            ListBox list;
            SystemSetup setup = SavedConfiguration(out list);
            // A null password writes plain XML.
            Assert.True(setup.Save(m_file, null));

            var doc = new XmlDocument();
            doc.Load(m_file);
            Assert.Equal("AutoClick", doc.DocumentElement.Name);

            var loadedList = new ListBox();
            var loaded = new SystemSetup(new SystemOptions(), loadedList);
            bool namesChanged;
            // Break and spacer rows count too: 5 rows, not 3 actions.
            Assert.Equal(5, loaded.Load(m_file, false, out namesChanged));
            Assert.False(namesChanged);
            Assert.Null(loaded.LoadPassword);
            Assert.Equal(Rows(list, setup), Rows(loadedList, loaded));
            Assert.Equal(Keys.Control | Keys.F, ((ActionItem)loadedList.Items[0]).Shortcut);
        }

        [Fact]
        public void PasswordProtectedFileLoadsOnlyWithItsPassword()
        {
            ListBox list;
            SystemSetup setup = SavedConfiguration(out list);
            Assert.True(setup.Save(m_file, "secret"));
            // The encrypted file is no longer readable as XML.
            Assert.Throws<XmlException>(() => new XmlDocument().Load(m_file));

            var wrongList = new ListBox();
            var wrong = new SystemSetup(new SystemOptions(), wrongList);
            bool namesChanged;
            AnswerPasswordPrompt("guess");
            // A wrong password fails the whole load and adds no rows.
            Assert.Equal(-1, wrong.Load(m_file, false, out namesChanged));
            Assert.Empty(wrongList.Items);

            var loadedList = new ListBox();
            var loaded = new SystemSetup(new SystemOptions(), loadedList);
            AnswerPasswordPrompt("secret");
            Assert.Equal(5, loaded.Load(m_file, false, out namesChanged));
            Assert.Equal("secret", loaded.LoadPassword);
            Assert.Equal(Rows(list, setup), Rows(loadedList, loaded));
        }

        [Fact]
        public void LoadFailsForAFileThatIsNoConfiguration()
        {
            var setup = new SystemSetup(new SystemOptions(), new ListBox());
            bool namesChanged;
            // A root named AutoClick is not enough; this file is still refused.
            File.WriteAllText(m_file, "<AutoClick><Action Name=\"A\" Enabled=\"True\" Shortcut=\"None\" ButtonEnabled=\"True\" ButtonName=\"\" IconOnly=\"False\" IconLocation=\"Overlay\"><Step Type=\"Sleep\" /></Action></AutoClick>");
            Assert.Equal(-1, setup.Load(m_file, false, out namesChanged));
            File.WriteAllText(m_file, "<Other />");
            Assert.Equal(-1, setup.Load(m_file, false, out namesChanged));
            // A missing file gives -1 rather than an exception.
            Assert.Equal(-1, setup.Load(m_file + ".missing", false, out namesChanged));
        }

        [Fact]
        public void MergingRenamesClashingActions()
        {
            var other = new ListBox();
            var otherSetup = new SystemSetup(new SystemOptions(), other);
            AddAction(other, otherSetup, new ActionItem("Fill"), Step(new SleepAction(), "MilliSeconds", "7"));
            AddAction(other, otherSetup, new ActionItem("New"));
            // An empty password must save unencrypted, since the load below has no prompt
            // answered.
            Assert.True(otherSetup.Save(m_file, ""));

            ListBox list;
            SystemSetup setup = SavedConfiguration(out list);
            // With Fill(1) taken, the clashing Fill must become Fill(2).
            list.Items.Add(new ActionItem("Fill(1)"));
            bool namesChanged;
            // Only the two merged rows are counted.
            Assert.Equal(2, setup.Load(m_file, true, out namesChanged));
            Assert.True(namesChanged);
            // Six rows before the merge plus two merged.
            Assert.Equal(8, list.Items.Count);
            Assert.Equal("Fill(2)", list.Items[6].ToString());
            Assert.Equal("New", list.Items[7].ToString());
            IEnumerator steps;
            unsafe { steps = setup.GetEventEnumerator("Fill(2)", null); }
            Assert.True(steps.MoveNext());
            Assert.Equal("Sleep for 7 milliseconds", steps.Current.ToString());
        }

        [Fact]
        public void OptionsAreReadBackAfterSave()
        {
            var options = new SystemOptions();
            options.Interruptable = false;
            options.ButtonWidth = 120;
            options.RepeatActionCount = 4;
            options.LastConfiguration = m_file;
            options.RecordedPosition = new Point(-3, 44);
            options.AutorunSize = new Size(300, 200);
            options.SetStringVariable("{String2}", "kept");
            // Temp variables are not kept, so {Temp1} reads back empty below.
            options.SetStringVariable("{Temp1}", "dropped");
            options.Save();

            var read = new SystemOptions();
            Assert.False(read.Interruptable);
            // ButtonWidth and RepeatActionCount are unsigned.
            Assert.Equal(120u, read.ButtonWidth);
            Assert.Equal(4u, read.RepeatActionCount);
            Assert.Equal(m_file, read.LastConfiguration);
            Assert.Equal(new Point(-3, 44), read.RecordedPosition);
            Assert.Equal(new Size(300, 200), read.AutorunSize);
            Assert.Equal("kept|", read.GetTransformedText(null, "{String2}|{Temp1}"));
        }

        [Fact]
        public void TransformedTextReplacesEachKindOfVariable()
        {
            var options = new SystemOptions();
            var action = new ActionItem(true, "Fill", Keys.None, true, "Fill in");
            options.SetStringVariable("{String1}", "one");
            options.SetStringVariable("{String3}", "three");
            options.SetStringVariable("{Temp2}", "temp");
            options.SetMatch("found");
            options.AddToInclusionList("a");
            options.AddToInclusionList("b");
            // A repeated entry is refused, so {Seen} below gives 2.
            Assert.False(options.AddToInclusionList("a"));
            Clipboard.SetText("clip");

            Assert.Equal("one,temp,found,clip,Fill,Fill in,2", options.GetTransformedText(action, "{String1},{Temp2},{Match},{Clipboard},{Action},{Button},{Seen}"));
            // Each use counts on, zero-padded to three digits.
            Assert.Equal("001 002", options.GetTransformedText(action, "{Counter} {Counter}"));
            // Cycles over the set strings only: String1, String3, then String1 again.
            Assert.Equal("one three one", options.GetTransformedText(action, "{Next} {Next} {Next}"));
            Assert.Contains(options.GetTransformedText(action, "{Random}"), new[] { "one", "three" });
            // Brace names give literal braces, so {x} is not read as a variable; an unknown name
            // is left as it stands.
            Assert.Equal("a\tb\r\n {x}{Unknown}", options.GetTransformedText(action, "a{Tab}b{Return}{NewLine}{Space}{OpenBrace}x{CloseBrace}{Unknown}"));
            // An action made from a name alone gives its name for {Button}.
            Assert.Equal("Fill", options.GetTransformedText(new ActionItem("Fill"), "{Button}"));

            options.ResetStringVariables();
            // The reset also empties the match and restarts the counter at 001.
            Assert.Equal("||001", options.GetTransformedText(action, "{String1}|{Match}|{Counter}"));
            options.ClearInclusionList();
            Assert.Equal(0, options.InclusionCount);
        }
    }
}
