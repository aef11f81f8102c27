using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace AutoClick.Tests
{
    /// <summary>
    /// The step kinds' saved settings, read back as the configuration loader hands them over.
    /// </summary>
    public class StepModelTests
    {
        /// <summary>
        /// Pairs of element name and text, as in a saved step.
        /// </summary>
        internal static Dictionary<string, string> Table(params string[] pairs)
        {
            var table = new Dictionary<string, string>();
            // An odd count throws on the last name. A repeated name keeps its last text.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                table[pairs[i]] = pairs[i + 1];
            }
            return table;
        }

        /// <summary>
        /// What WriteXmlConfiguration writes, turned back into a table of element name to text.
        /// </summary>
        internal static Dictionary<string, string> Written(ExecuteAction step)
        {
            var text = new StringWriter();
            using (var w = new XmlTextWriter(text))
            {
                // Wraps the step's output in one root element, so the text loads as a single
                // document.
                w.WriteStartElement("Step");
                step.WriteXmlConfiguration(w);
                w.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            var table = new Dictionary<string, string>();
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
            {
                // Add throws on a repeated element name, so a step that writes one element twice
                // fails here.
                table.Add(e.Name, e.InnerText);
            }
            return table;
        }

        public static IEnumerable<object[]> SavedSteps()
        {
            // Each row holds a fresh step, its expected ToString, and the saved name/text pairs.
            // Absent values show as defaults: no XY is "uncalibrated", no Period is "instantly",
            // and no Delay on a key or text shows "(0)".
            yield return new object[] { new PositionMouseAction(), "Position Mouse (120,45)", new[] { "Description", "Target", "XY", "120,45" } };
            yield return new object[] { new PositionMouseAction(), "Position Mouse (uncalibrated)", new[] { "Description", "Target" } };
            yield return new object[] { new MoveMouseAction(), "Move Mouse (10,-20 over 500ms)", new[] { "Period", "500", "XY", "10,-20" } };
            yield return new object[] { new MoveMouseAction(), "Move Mouse (10,20 instantly)", new[] { "XY", "10,20" } };
            yield return new object[] { new OffsetMouseAction(), "Offset Mouse (-5,5)", new[] { "Transmit", "True", "Cumulative", "True", "XY", "-5,5" } };
            yield return new object[] { new ClickPositionAction(), "Click Position (1,2)", new[] { "Delay", "30", "XY", "1,2" } };
            yield return new object[] { new ClickAction(), "Click Mouse (250)", new[] { "Delay", "250" } };
            yield return new object[] { new ClickAction(), "Click Mouse", new string[0] };
            yield return new object[] { new DoubleClickAction(), "Double Click Mouse (0,100)", new[] { "ClickDelay", "100" } };
            yield return new object[] { new MegaClickAction(), "Mega Click Mouse x5 (0,20)", new[] { "Count", "5", "ClickDelay", "20" } };
            yield return new object[] { new SleepAction(), "Sleep for 1500 milliseconds", new[] { "MilliSeconds", "1500" } };
            yield return new object[] { new LongSleepAction(), "Sleep for 3 seconds", new[] { "Seconds", "3" } };
            yield return new object[] { new SendKeyAction(), "Send Key : Shift+Ctrl+Tab (100)", new[] { "Key", "SK_TAB", "Delay", "100", "HoldShift", "True", "HoldControl", "True" } };
            yield return new object[] { new SendKeyAction(), "Send Key : A Key (0)", new[] { "Key", "SK_A" } };
            yield return new object[] { new CallEventsAction(), "Call Action: \"Other\" (automated x3)", new[] { "ActionName", "Other", "AutoCount", "3" } };
            yield return new object[] { new CallEventsAction(), "Call Action: \"Other\"", new[] { "ActionName", "Other" } };
            yield return new object[] { new REMatchAction(), "RE Match: \"a(b)c\"", new[] { "InputString", "Clipboard", "RegularExpression", "a(b)c", "IgnoreCase", "True", "MatchGroups", "1", "PostAction", "Skip", "SkipCount", "2" } };
            yield return new object[] { new SeenStringAction(), "Seen String: \"String1\"", new[] { "Variable", "String1", "PostAction", "CallAction", "CallAction", "Other" } };
            yield return new object[] { new CommentAction(), "Comment: \"note\"", new[] { "Comment", "note" } };
            yield return new object[] { new UdpMessageAction(), "UDP Message: Send \"hi\" to \"localhost\" (9000)", new[] { "Host", "localhost", "Port", "9000", "Text", "hi" } };
            yield return new object[] { new MouseDownAction(), "Mouse Down", new string[0] };
            yield return new object[] { new SendTextAction(), "Send Text: Shift+Ctrl+\"Hi {Tab}\" (50)", new[] { "Text", "Hi {Tab}", "Transform", "Uppercase", "Delay", "50", "SendReturn", "True", "HoldShift", "True", "HoldControl", "True" } };
            yield return new object[] { new SendTextAction(), "Send Text: \"x\" (0)", new[] { "Text", "x" } };
            yield return new object[] { new CopyTextAction(), "Copy Text: \"{Match}\" to \"{Temp1}\"", new[] { "Text", "{Match}", "Transform", "Reverse", "Target", "{Temp1}" } };
            yield return new object[] { new CopyTextAction(), "Copy Text: \"\"", new[] { "Text", "" } };
            yield return new object[] { new PopupTextAction(), "Popup Text: \"Done\"", new[] { "Text", "Done" } };
        }

        [Theory]
        [MemberData(nameof(SavedSteps))]
        public void SavedStepLoadsAndWritesBackTheSameStep(ExecuteAction step, string shown, string[] saved)
        {
            Assert.True(step.LoadElements(Table(saved)));
            Assert.Equal(shown, step.ToString());

            // The fresh copy needs a parameterless constructor. Loading what the first step wrote
            // must give the same text and write the same elements.
            var fresh = (ExecuteAction)System.Activator.CreateInstance(step.GetType());
            Assert.True(fresh.LoadElements(Written(step)));
            Assert.Equal(shown, fresh.ToString());
            Assert.Equal(Written(step), Written(fresh));
        }

        [Fact]
        public void AbsentElementsGiveTheDocumentedDefaults()
        {
            var match = new REMatchAction();
            // An empty InputString still loads. When absent, NoInputNoMatch is true and the regex
            // flags are off.
            Assert.True(match.LoadElements(Table("InputString", "", "RegularExpression", "x", "PostAction", "DoNothing")));
            Assert.True(match.NoInputNoMatch);
            Assert.False(match.IgnoreCase || match.MultiLine || match.SingleLine);

            var call = new CallEventsAction();
            Assert.True(call.LoadElements(Table("ActionName", "A")));
            // Without AutoCount the call is unconditional.
            Assert.Equal(CallEventsAction.eCallCondition.CC_ALWAYS, call.GetCallCondition());

            var offset = new OffsetMouseAction();
            // An empty table still loads but leaves the offset not set up.
            Assert.True(offset.LoadElements(Table()));
            Assert.False(offset.IsSetup() || offset.GetTransmit() || offset.GetCumulative());
        }

        /// <summary>
        /// Each row lacks a needed element, names an unknown one, or holds a value that does not
        /// parse. These include a negative count, a word for a number, XY without its second part,
        /// an unknown post action, and Skip without SkipCount.
        /// </summary>
        [Theory]
        [InlineData("Sleep", new[] { "Other", "1" })]
        [InlineData("LongSleep", new[] { "Seconds", "-1" })]
        [InlineData("MegaClick", new[] { "Delay", "1" })]
        [InlineData("Click", new[] { "Delay", "soon" })]
        [InlineData("PositionMouse", new[] { "XY", "12" })]
        [InlineData("SendKey", new[] { "Delay", "1" })]
        [InlineData("Comment", new string[0])]
        [InlineData("UDPMessage", new[] { "Host", "h", "Text", "t" })]
        [InlineData("REMatch", new[] { "InputString", "Clipboard", "PostAction", "Stop" })]
        [InlineData("REMatch", new[] { "InputString", "i", "RegularExpression", "r", "PostAction", "Skip" })]
        [InlineData("SeenString", new[] { "Variable", "v", "PostAction", "Later" })]
        [InlineData("CallAction", new[] { "AutoCount", "2" })]
        [InlineData("SendText", new[] { "Delay", "1" })]
        public void MissingOrUnreadableValueFailsTheLoad(string kind, string[] saved)
        {
            ExecuteAction step;
            switch (kind)
            {
                case "Sleep": step = new SleepAction(); break;
                case "LongSleep": step = new LongSleepAction(); break;
                case "MegaClick": step = new MegaClickAction(); break;
                case "Click": step = new ClickAction(); break;
                case "PositionMouse": step = new PositionMouseAction(); break;
                case "SendKey": step = new SendKeyAction(); break;
                case "Comment": step = new CommentAction(); break;
                case "UDPMessage": step = new UdpMessageAction(); break;
                case "REMatch": step = new REMatchAction(); break;
                case "SeenString": step = new SeenStringAction(); break;
                case "SendText": step = new SendTextAction(); break;
                // "CallAction" falls to this branch.
                default: step = new CallEventsAction(); break;
            }
            Assert.False(step.LoadElements(Table(saved)));
        }

        /// <summary>
        /// An empty group list gives the whole match. "host, 1" joins the named group and then
        /// group 1, "home" followed by "bob". An expression that does not parse gives "" rather
        /// than throwing.
        /// </summary>
        [Theory]
        [InlineData("(\\w+)@(\\w+)", "", false, false, false, "mail bob@home now", "bob@home")]
        [InlineData("(\\w+)@(?<host>\\w+)", "host, 1", false, false, false, "bob@home", "homebob")]
        [InlineData("BOB", "", true, false, false, "bob", "bob")]
        [InlineData("BOB", "", false, false, false, "bob", "")]
        [InlineData("^two$", "", false, true, false, "one\ntwo", "two")]
        [InlineData("^two$", "", false, false, false, "one\ntwo", "")]
        [InlineData("a.b", "", false, false, true, "a\nb", "a\nb")]
        [InlineData("a.b", "", false, false, false, "a\nb", "")]
        [InlineData("(unclosed", "", false, false, false, "(unclosed", "")]
        public void GetMatchGivesTheMatchOrTheChosenGroups(string expression, string groups, bool ignoreCase, bool multiLine, bool singleLine, string input, string expected)
        {
            var match = new REMatchAction("Clipboard", expression, groups, ignoreCase, multiLine, singleLine, true,
                PostEventAction.ePostAction.PA_DO_NOTHING, 0, null);
            Assert.Equal(expected, match.GetMatch(input));
        }

        [Fact]
        public void GetMatchFollowsAChangedExpression()
        {
            var match = new REMatchAction();
            // A change to the expression or a flag must take effect on the next call, so a built
            // Regex cannot be kept across changes.
            match.RegularExpression = "a";
            Assert.Equal("a", match.GetMatch("cab"));
            match.RegularExpression = "b";
            Assert.Equal("b", match.GetMatch("cab"));
            match.IgnoreCase = true;
            Assert.Equal("B", match.GetMatch("CAB"));
        }

        /// <summary>
        /// CamelCase alternates case over letters only. The space is not counted, so "world" starts
        /// lower: "HeLlO wOrLd".
        /// </summary>
        [Theory]
        [InlineData(TransformString.eTransformType.TRANSFORM_NONE, "hELLO wORLD", "hELLO wORLD")]
        [InlineData(TransformString.eTransformType.TRANSFORM_LOWERCASE, "hELLO wORLD", "hello world")]
        [InlineData(TransformString.eTransformType.TRANSFORM_UPPERCASE, "hELLO wORLD", "HELLO WORLD")]
        [InlineData(TransformString.eTransformType.TRANSFORM_CAPITALISE_FIRST, "hELLO wORLD", "Hello world")]
        [InlineData(TransformString.eTransformType.TRANSFORM_CAPITALISE_ALL, "hELLO wORLD", "Hello World")]
        [InlineData(TransformString.eTransformType.TRANSFORM_CAMELCASE, "hello world", "HeLlO wOrLd")]
        [InlineData(TransformString.eTransformType.TRANSFORM_REVERSE, "abc", "cba")]
        public void TransformChangesTheText(TransformString.eTransformType transform, string input, string expected)
        {
            Assert.Equal(expected, TransformString.Transform(transform, input));
            // Each transform must survive a trip through its configuration string.
            Assert.Equal(transform, TransformString.FromConfigurationString(TransformString.ToConfigurationString(transform)));
        }

        [Fact]
        public void ListBoxFindsAnActionByItsName()
        {
            var list = new ListBox();
            // IndexOf finds the items by a name string, so an ActionItem compares equal to its
            // name, and the break item matches no name. ToString adds the shortcut in brackets.
            list.Items.Add(new ActionItem(ActionItem.eSpecialAction.SA_BREAK));
            list.Items.Add(new ActionItem(true, "Fill", Keys.Control | Keys.F, true, "Go"));
            list.Items.Add(new ActionItem("Other"));

            Assert.Equal(1, list.Items.IndexOf("Fill"));
            Assert.Equal(2, list.Items.IndexOf("Other"));
            Assert.Equal(-1, list.Items.IndexOf("Missing"));
            Assert.Equal("Fill [Ctrl + F]", list.Items[1].ToString());
        }
    }
}
