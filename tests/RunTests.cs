using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoClick.Tests
{
    /// <summary>
    /// Playing actions: the run screen and the steps' rules.
    /// </summary>
    public class RunTests : IDisposable
    {
        /// <summary>
        /// Runs after every test, so settings saved to the registry store do not carry into the
        /// next test.
        /// </summary>
        public void Dispose()
        {
            new RegistryConfigStore().DeleteAll();
        }

        /// <summary>
        /// Stands in for the run screen; the interrupt flag rises once InterruptAfter milliseconds
        /// have passed.
        /// </summary>
        internal class Callback : ActionThreadCallback
        {
            /// <summary>
            /// Timing starts when the callback is built, not when the action starts. At MaxValue
            /// the flag never rises.
            /// </summary>
            public long InterruptAfter = long.MaxValue;
            public bool Completed;
            private readonly Stopwatch m_stopwatch = Stopwatch.StartNew();

            public override void OnComplete(bool clearProgress, Point pt, Keys key) { Completed = true; }
            public override bool ActionProgress(uint elapsed, uint current, uint maximum) { return false; }
            public override void UpdateStatus1(string s) { }
            public override void UpdateStatus2(string s) { }
            public override bool CheckInterruptFlag() { return m_stopwatch.ElapsedMilliseconds >= InterruptAfter; }
            public override void ActivateCaller() { }
        }

        internal static ExecuteAction Step(ExecuteAction step, params string[] saved)
        {
            return ConfigurationTests.Step(step, saved);
        }

        internal static SystemSetup Setup(SystemOptions options, params ExecuteAction[] steps)
        {
            var list = new ListBox();
            var setup = new SystemSetup(options, list);
            // The last argument becomes the run screen's button text, "Play it".
            ConfigurationTests.AddAction(list, setup, new ActionItem(true, "Play", Keys.P, true, "Play it"), steps);
            return setup;
        }

        /// <summary>
        /// Plays the steps as the action "Play" and gives what reached the stand-in.
        /// </summary>
        internal static List<string> Play(SystemOptions options, Callback callback, params ExecuteAction[] steps)
        {
            SystemSetup setup = Setup(options, steps);
            return StandIn.Capture(() => new RunActionThread(options, setup, callback, "Play", Point.Empty, Keys.None, 0).RunAction());
        }

        internal static List<string> Play(params ExecuteAction[] steps)
        {
            return Play(new SystemOptions(), new Callback(), steps);
        }

        [Fact]
        public void RunScreenButtonPlaysTheActionsSteps()
        {
            var options = new SystemOptions();
            options.Interruptable = false;
            SystemSetup setup = Setup(options,
                Step(new PositionMouseAction(), "XY", "100,80"),
                Step(new ClickAction()),
                Step(new SendKeyAction(), "Key", "SK_A"),
                Step(new MoveMouseAction(), "XY", "20,10"),
                Step(new MouseDownAction()),
                Step(new OffsetMouseAction(), "XY", "5,5", "Cumulative", "True"),
                Step(new MouseUpAction()));
            using (var runForm = new RunForm())
            {
                runForm.Setup(new Completion(), "", "", setup, options);
                runForm.Show();
                Button button = null;
                // The action's button is the control tagged with an ActionItem. If several are
                // tagged, the last one wins.
                foreach (Control control in runForm.Controls)
                {
                    if (control.Tag is ActionItem)
                    {
                        button = (Button)control;
                    }
                }
                Assert.Equal("Play it", button.Text);

                // From (0,0), Position goes to (100,80), Move by (20,10) reaches (120,90), and the
                // cumulative Offset (5,5) ends at (125,95). Positioning and moving write no lines;
                // only button and key changes do.
                Cursor.Position = Point.Empty;
                List<string> lines = StandIn.Capture(() => button.PerformClick());
                Assert.Equal(new[] { "mouse left down", "mouse left up", "key 0x41 down", "key 0x41 up", "mouse left down", "mouse left up" }, lines);
                Assert.Equal(new Point(125, 95), Cursor.Position);
            }
        }

        private class Completion : RunFormCompletedCallback
        {
            public override void Completed() { }
        }

        private static void Handle(Form form, string handler, EventArgs e)
        {
            // Calls a private handler by name, with the form as sender. If the handler is renamed,
            // GetMethod returns null and the call throws.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        [Fact]
        public void ShortcutRecordedWithCtrlPlaysOnlyWithCtrl()
        {
            ActionItem recorded;
            using (var edit = new EditActionForm())
            {
                edit.PopulateForm(new ActionItem("Play"), 75, 23);
                // Ctrl+F is pressed between two clicks of the shortcut button, and the box then
                // reads "Ctrl + F".
                Handle(edit, "SetShortcutButton_Click", EventArgs.Empty);
                Handle(edit, "EditActionForm_KeyDown", new KeyEventArgs(Keys.Control | Keys.F));
                Handle(edit, "SetShortcutButton_Click", EventArgs.Empty);
                Assert.Equal("Ctrl + F", edit.Controls.Find("ShortcutKeyTextBox", true)[0].Text);
                recorded = edit.GetActionItem();
            }

            var options = new SystemOptions();
            options.Interruptable = false;
            var list = new ListBox();
            var setup = new SystemSetup(options, list);
            ConfigurationTests.AddAction(list, setup, recorded, Step(new ClickAction()));
            using (var runForm = new RunForm())
            {
                runForm.Setup(new Completion(), "", "", setup, options);
                runForm.Show();
                // Plain F is not the recorded shortcut, so nothing plays. Ctrl+F plays the click.
                Assert.Empty(StandIn.Capture(() => Handle(runForm, "RunForm_KeyDown", new KeyEventArgs(Keys.F))));
                Assert.Equal(new[] { "mouse left down", "mouse left up" },
                    StandIn.Capture(() => Handle(runForm, "RunForm_KeyDown", new KeyEventArgs(Keys.Control | Keys.F))));
            }
        }

        [Fact]
        public void StopProcessingEndsTheAction()
        {
            Assert.Equal(new[] { "mouse left down", "mouse left up" },
                Play(Step(new ClickAction()), Step(new StopProcessingAction()), Step(new ClickAction())));
        }

        [Fact]
        public void InterruptStopsALongSleepEarly()
        {
            // The interrupt rises after 100 ms of a 5 s sleep. The run must end well before 5 s,
            // never play the click that follows, and still report completion.
            var callback = new Callback { InterruptAfter = 100 };
            var stopwatch = Stopwatch.StartNew();
            List<string> lines = Play(new SystemOptions(), callback, Step(new LongSleepAction(), "Seconds", "5"), Step(new ClickAction()));
            Assert.InRange(stopwatch.ElapsedMilliseconds, 100, 2000);
            Assert.Empty(lines);
            Assert.True(callback.Completed);
        }

        [Fact]
        public void SendKeyHoldsShiftAndControlAroundTheKey()
        {
            // Shift goes down before Control, and both come up in reverse order around the Tab.
            Assert.Equal(new[] { "key 0x10 down", "key 0x11 down", "key 0x09 down", "key 0x09 up", "key 0x11 up", "key 0x10 up" },
                Play(Step(new SendKeyAction(), "Key", "SK_TAB", "HoldShift", "True", "HoldControl", "True")));
        }

        [Fact]
        public void SendTextTypesTheSubstitutedTransformedText()
        {
            var options = new SystemOptions();
            options.SetStringVariable("{String1}", "a;");
            // "a;" plus "b" is "a;b", reversed to "b;a". Each character is typed as one key,
            // followed by Return for SendReturn.
            List<string> lines = Play(options, new Callback(),
                Step(new SendTextAction(), "Text", "{String1}b", "Transform", "Reverse", "SendReturn", "True"));
            Assert.Equal(new[] { "key 0x42 down", "key 0x42 up", "key 0xBA down", "key 0xBA up", "key 0x41 down", "key 0x41 up", "key 0x0D down", "key 0x0D up" }, lines);

            // With HoldControl, Control wraps the Shift that the capital A needs.
            lines = Play(options, new Callback(), Step(new SendTextAction(), "Text", "A", "HoldControl", "True"));
            Assert.Equal(new[] { "key 0x11 down", "key 0x10 down", "key 0x41 down", "key 0x41 up", "key 0x10 up", "key 0x11 up" }, lines);
        }

        [Fact]
        public void MoveOverAPeriodEndsAtTheOffset()
        {
            var stopwatch = Stopwatch.StartNew();
            // (50,50) plus (30,-20) gives (80,30), reached after at least the 150 ms period.
            Play(Step(new PositionMouseAction(), "XY", "50,50"), Step(new MoveMouseAction(), "XY", "30,-20", "Period", "150"));
            Assert.True(stopwatch.ElapsedMilliseconds >= 150);
            Assert.Equal(new Point(80, 30), Cursor.Position);
        }

        [Theory]
        [InlineData("False", 110)]
        [InlineData("True", 120)]
        public void OffsetMouseIsFromTheLastPositionOrCumulative(string cumulative, int x)
        {
            // Without Cumulative, each offset is taken from the last set position, so 100 + 10 =
            // 110. Cumulative adds both offsets, giving 120.
            Play(Step(new PositionMouseAction(), "XY", "100,100"),
                Step(new OffsetMouseAction(), "XY", "10,0", "Cumulative", cumulative),
                Step(new OffsetMouseAction(), "XY", "10,0", "Cumulative", cumulative));
            Assert.Equal(new Point(x, 100), Cursor.Position);
        }

        [Fact]
        public void TransmittedOffsetIsSentAsMouseInput()
        {
            Cursor.Position = new Point(40, 40);
            // Transmit sends the offset as relative mouse input.
            Assert.Equal(new[] { "mouse move -3,7" }, Play(Step(new OffsetMouseAction(), "XY", "-3,7", "Transmit", "True", "Cumulative", "True")));
        }

        [Fact]
        public void RecordPositionKeepsTheCursorPosition()
        {
            var options = new SystemOptions();
            // RecordPosition stores the cursor position at that step in options.RecordedPosition.
            Play(options, new Callback(), Step(new PositionMouseAction(), "XY", "33,44"), Step(new RecordPositionAction()));
            Assert.Equal(new Point(33, 44), options.RecordedPosition);
        }
    }
}
