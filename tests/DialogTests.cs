using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AutoClick.Tests
{
    /// <summary>
    /// The step dialogs show a step for editing and give it back.
    /// </summary>
    public class DialogTests
    {
        private static ExecuteAction Step(ExecuteAction step, params string[] saved)
        {
            return ConfigurationTests.Step(step, saved);
        }

        /// <summary>
        /// One step of each kind with values other than the defaults, so a field the dialog drops
        /// shows up. Edge values: a negative X, a count above Int32.MaxValue and a port above
        /// 65535, which must all come back unchanged.
        /// </summary>
        public static IEnumerable<object[]> Steps()
        {
            yield return new object[] { Step(new PositionMouseAction(), "Description", "here", "XY", "-10,20") };
            yield return new object[] { Step(new MoveMouseAction(), "Period", "300", "XY", "5,6") };
            yield return new object[] { Step(new OffsetMouseAction(), "Transmit", "True", "XY", "1,1") };
            yield return new object[] { Step(new ClickPositionAction(), "Description", "ok", "Delay", "40") };
            yield return new object[] { Step(new ClickAction(), "Delay", "25") };
            yield return new object[] { Step(new DoubleClickAction(), "Delay", "1", "ClickDelay", "2") };
            yield return new object[] { Step(new MegaClickAction(), "Count", "4000000000", "Delay", "3") };
            yield return new object[] { Step(new SleepAction(), "MilliSeconds", "0") };
            yield return new object[] { Step(new LongSleepAction(), "Seconds", "90") };
            yield return new object[] { Step(new CommentAction(), "Comment", "note") };
            yield return new object[] { Step(new PopupTextAction(), "Text", "Hi {Action}") };
            yield return new object[] { Step(new UdpMessageAction(), "Host", "localhost", "Port", "70000", "Text", "{Seen}") };
            yield return new object[] { Step(new SendTextAction(), "Text", "a\r\nb", "Transform", "CapitaliseAll", "Delay", "9", "HoldControl", "True") };
            yield return new object[] { Step(new CopyTextAction(), "Text", "{Match}", "Transform", "Camelcase", "Target", "{String2}") };
            // Only Text is given; the other fields keep their defaults.
            yield return new object[] { Step(new CopyTextAction(), "Text", "x") };
            yield return new object[] { Step(new CallEventsAction(), "ActionName", "Other", "AutoCount", "3") };
            yield return new object[] { Step(new SeenStringAction(), "Variable", "{Temp1}", "PostAction", "Skip", "SkipCount", "2") };
            yield return new object[] { Step(new SeenStringAction(), "Variable", "{Clipboard}", "PostAction", "CallAction", "CallAction", "Other") };
            yield return new object[] { Step(new SendKeyAction(), "Key", "SK_F5", "Delay", "7", "HoldShift", "True") };
            yield return new object[] { Step(new REMatchAction(), "InputString", "{Temp2}", "RegularExpression", "a+", "MultiLine", "True", "NoInputNoMatch", "False", "PostAction", "Stop") };
        }

        /// <summary>
        /// Opens the step's dialog as the editor does to edit it, and gives what OK would give.
        /// </summary>
        private static ExecuteAction Edit(ExecuteAction step)
        {
            var options = new SystemOptions();
            var current = new ActionItem("Play");
            var actions = new ListBox();
            actions.Items.Add(current);
            // A break row among the actions, so the action combos must cope with special rows.
            actions.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_BREAK));
            actions.Items.Add(new ActionItem("Other"));

            PositionMouseAction pma = step as PositionMouseAction;
            if (pma != null) { var f = new PositionMouseForm(); f.PopulateForm(pma); return f.GetPositionMouseAction(); }
            MoveMouseAction mma = step as MoveMouseAction;
            if (mma != null) { var f = new MoveMouseForm(); f.PopulateForm(mma); return f.GetMoveMouseAction(); }
            OffsetMouseAction oma = step as OffsetMouseAction;
            if (oma != null) { var f = new OffsetMouseForm(); f.PopulateForm(oma); return f.GetOffsetMouseAction(); }
            ClickPositionAction cpa = step as ClickPositionAction;
            if (cpa != null) { var f = new ClickPositionForm(); f.PopulateForm(cpa); return f.GetClickPositionAction(); }
            ClickAction ca = step as ClickAction;
            if (ca != null) { var f = new ClickActionForm(); f.PopulateForm(ca); return f.GetClickAction(); }
            DoubleClickAction dca = step as DoubleClickAction;
            if (dca != null) { var f = new DoubleClickActionForm(); f.PopulateForm(dca); return f.GetDoubleClickAction(); }
            MegaClickAction mca = step as MegaClickAction;
            if (mca != null) { var f = new MegaClickForm(); f.PopulateForm(mca); return f.GetMegaClickAction(); }
            SleepAction sa = step as SleepAction;
            if (sa != null) { var f = new SleepForm(); f.PopulateForm(sa); return f.GetSleepAction(); }
            LongSleepAction lsa = step as LongSleepAction;
            if (lsa != null) { var f = new LongSleepForm(); f.PopulateForm(lsa); return f.GetLongSleepAction(); }
            CommentAction cma = step as CommentAction;
            if (cma != null) { var f = new CommentForm(); f.PopulateForm(cma); return f.GetCommentAction(); }
            PopupTextAction pta = step as PopupTextAction;
            if (pta != null) { var f = new PopupTextForm(); f.AddSpecialStrings(options); f.PopulateForm(pta); return f.GetPopupTextAction(); }
            UdpMessageAction uma = step as UdpMessageAction;
            if (uma != null) { var f = new UDPMessageForm(); f.SetupForm(current, options); f.PopulateForm(uma); return f.GetUdpMessageAction(); }
            SendTextAction sta = step as SendTextAction;
            if (sta != null) { var f = new SendTextForm(); f.SetupForm(current, options); f.PopulateForm(sta); return f.GetSendTextAction(); }
            CopyTextAction cta = step as CopyTextAction;
            if (cta != null) { var f = new CopyTextForm(); f.SetupForm(current, options); f.PopulateForm(cta); return f.GetCopyTextAction(); }
            CallEventsAction cea = step as CallEventsAction;
            if (cea != null) { var f = new CallActionForm(); f.PopulateActionsCombo(actions.Items.GetEnumerator()); f.PopulateForm(cea); return f.GetCallEventsAction(); }
            SeenStringAction ssa = step as SeenStringAction;
            if (ssa != null) { var f = new SeenStringForm(); f.AddSpecialStrings(options); f.PopulateActionsCombo(actions.Items.GetEnumerator()); f.PopulateForm(ssa); return f.GetSeenStringAction(); }
            SendKeyAction ska = step as SendKeyAction;
            if (ska != null) { var f = new SendKeyForm(); f.PopulateForm(ska); return f.GetSendKeyAction(); }
            REMatchAction rma = step as REMatchAction;
            // Every other kind in Steps is matched above, so only REMatchAction steps reach here.
            var rf = new REMatchForm(); rf.AddSpecialStrings(options); rf.PopulateActionsCombo(actions.Items.GetEnumerator()); rf.PopulateForm(rma); return rf.GetREMatchAction();
        }

        [Theory]
        [MemberData(nameof(Steps))]
        public void DialogGivesBackTheStepItShows(ExecuteAction step)
        {
            ExecuteAction edited = Edit(step);
            // Type, description and saved form must all survive the dialog.
            Assert.Equal(step.GetType(), edited.GetType());
            Assert.Equal(step.ToString(), edited.ToString());
            Assert.Equal(StepModelTests.Written(step), StepModelTests.Written(edited));
        }

        [Fact]
        public void PositionDialogTakesTheRecordedPosition()
        {
            using (var form = new ClickPositionForm())
            {
                form.SetupRecorded(new Point(7, 8));
                form.PopulateForm(new ClickPositionAction());
                // PerformClick acts only on a control that can be selected, which needs the form
                // shown.
                form.Show();
                foreach (Control control in form.Controls)
                {
                    if (control.Name == "UseRecordedButton")
                    {
                        ((Button)control).PerformClick();
                    }
                }
                ClickPositionAction step = form.GetClickPositionAction();
                // Taking the recorded point calibrates the step.
                Assert.True(step.IsSetup());
                Assert.Equal(new Point(7, 8), new Point(step.GetXPos(), step.GetYPos()));
            }
        }

        [Fact]
        public void ShortcutStartsTheProgramOnTheLastConfiguration()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "autoclick-shortcut-" + System.Guid.NewGuid());
            System.IO.Directory.CreateDirectory(folder);
            var options = new SystemOptions();
            // The file need not exist. Its name gives work.lnk, and its folder gives the working
            // directory.
            options.LastConfiguration = "/home/me/work.cfg";
            var form = new SaveShortcutForm();
            form.Setup(options);
            foreach (Control control in form.Controls)
            {
                if (control.Name == "FolderTextBox")
                {
                    // Points the shortcut into the temporary folder.
                    control.Text = folder;
                }
            }
            form.SaveShortCut(options);

            string[] shortcut = System.IO.File.ReadAllLines(System.IO.Path.Combine(folder, "work.lnk"));
            // Deleted before the asserts, so a failing assert leaves no folder behind.
            System.IO.Directory.Delete(folder, true);
            Assert.Equal("TargetPath=" + typeof(SaveShortcutForm).Assembly.Location, shortcut[0]);
            // The path is quoted, so a path with spaces stays one argument.
            Assert.Equal("Arguments=\"/home/me/work.cfg\"", shortcut[1]);
            Assert.Equal("WorkingDirectory=/home/me", shortcut[2]);
        }

        [Fact]
        public void UncalibratedPositionStaysUncalibrated()
        {
            var form = new MoveMouseForm();
            form.SetupRecorded(new Point(7, 8));
            form.PopulateForm(new MoveMouseAction("d", 10));
            // Offering a recorded point does not calibrate the step; only the button takes it.
            Assert.False(form.GetMoveMouseAction().IsSetup());
        }
    }
}
