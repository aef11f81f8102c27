using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AutoClick.Tests
{
    /// <summary>
    /// The text, variable and flow steps as the run thread plays them.
    /// </summary>
    public class FlowTests
    {
        /// <summary>
        /// Goes through ConfigurationTests.Step, so these steps are built the same way as in the
        /// other test classes.
        /// </summary>
        private static ExecuteAction Step(ExecuteAction step, params string[] saved)
        {
            return ConfigurationTests.Step(step, saved);
        }

        private static ExecuteAction Key(string key)
        {
            return Step(new SendKeyAction(), "Key", key);
        }

        /// <summary>
        /// Plays "Play" beside an action "Other" that sends B then C; gives the keys that reached
        /// the stand-in, as letters.
        /// </summary>
        private static string Play(SystemOptions options, uint autorunCount, params ExecuteAction[] steps)
        {
            var list = new ListBox();
            var setup = new SystemSetup(options, list);
            ConfigurationTests.AddAction(list, setup, new ActionItem("Play"), steps);
            // 'Other' sends B then C, so a call to it shows up as "BC" ahead of the caller's own
            // keys.
            ConfigurationTests.AddAction(list, setup, new ActionItem("Other"), Key("SK_B"), Key("SK_C"));
            List<string> lines = StandIn.Capture(() =>
                new RunActionThread(options, setup, new RunTests.Callback(), "Play", Point.Empty, Keys.None, autorunCount).RunAction());
            string keys = "";
            foreach (string line in lines)
            {
                if (line.EndsWith(" down"))
                {
                    // Only key-down lines count, so each key pressed gives exactly one letter. For
                    // example, "key 0x41 down" has "41" at index 6, which read as hex is 0x41, the
                    // letter 'A'.
                    keys += (char)int.Parse(line.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                }
            }
            return keys;
        }

        private static string Play(params ExecuteAction[] steps)
        {
            return Play(new SystemOptions(), 0, steps);
        }

        private static ExecuteAction NoMatch(params string[] postAction)
        {
            var saved = new List<string> { "InputString", "{Temp1}", "RegularExpression", "^y" };
            saved.AddRange(postAction);
            return Step(new REMatchAction(), saved.ToArray());
        }

        [Fact]
        public void TextVariableAndMessageStepsPlayThroughTheRunThread()
        {
            // Port 0 lets the system pick a free port. The timeout makes Receive throw rather than
            // hang when no message arrives.
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)listener.Client.LocalEndPoint).Port;
                listener.Client.ReceiveTimeout = 5000;
                var options = new SystemOptions();
                Clipboard.SetText("old");

                // {Temp1} becomes "abc-123" and group 2 gives {Match} "123". With no Target,
                // "123!" is reversed onto the clipboard as "!321". The UDP text becomes "123
                // abc-123".
                Play(options, 0,
                    Step(new CopyTextAction(), "Text", "abc-123", "Target", "{Temp1}"),
                    Step(new REMatchAction(), "InputString", "{Temp1}", "RegularExpression", "([a-z]+)-(\\d+)", "MatchGroups", "2", "PostAction", "Stop"),
                    Step(new CopyTextAction(), "Text", "{Match}!", "Transform", "Reverse"),
                    Step(new UdpMessageAction(), "Host", "127.0.0.1", "Port", port.ToString(), "Text", "{Match} {Temp1}"));

                IPEndPoint from = null;
                Assert.Equal("123 abc-123", Encoding.UTF8.GetString(listener.Receive(ref from)));
                Assert.Equal("!321", Clipboard.GetText());
                // {Temp1} keeps its value in options after the run ends.
                Assert.Equal("abc-123", options.GetTransformedText(null, "{Temp1}"));

                // This second run uses the same options. The clipboard held "!321" just before, so
                // the empty text comes from this step.
                Play(options, 0, Step(new EmptyClipboardAction()));
                Assert.Equal("", Clipboard.GetText());
            }
        }

        /// <summary>
        /// Skip 9 runs past the last step and simply ends the run. Calling an unknown action is
        /// ignored and play goes on.
        /// </summary>
        [Theory]
        [InlineData(new[] { "PostAction", "DoNothing" }, "AD")]
        [InlineData(new[] { "PostAction", "Stop" }, "")]
        [InlineData(new[] { "PostAction", "Skip", "SkipCount", "1" }, "D")]
        [InlineData(new[] { "PostAction", "Skip", "SkipCount", "9" }, "")]
        [InlineData(new[] { "PostAction", "CallAction", "CallAction", "Other" }, "BCAD")]
        [InlineData(new[] { "PostAction", "CallAction", "CallAction", "Missing" }, "AD")]
        public void NoMatchRunsThePostAction(string[] postAction, string keys)
        {
            // {Temp1} is "x", so "^y" never matches and the post action always runs.
            var options = new SystemOptions();
            options.SetStringVariable("{Temp1}", "x");
            Assert.Equal(keys, Play(options, 0, NoMatch(postAction), Key("SK_A"), Key("SK_D")));
        }

        [Theory]
        [InlineData("True", "D")]
        [InlineData("False", "AD")]
        public void NoInputIsANoMatchOnlyWhenAskedFor(string noInputNoMatch, string keys)
        {
            // {Temp1} is never set here, so the match has no input. Only NoInputNoMatch True turns
            // that into a no-match, whose Skip drops A.
            Assert.Equal(keys, Play(NoMatch("PostAction", "Skip", "SkipCount", "1", "NoInputNoMatch", noInputNoMatch), Key("SK_A"), Key("SK_D")));
        }

        [Theory]
        [InlineData(new[] { "ActionName", "Other" }, 0u, "BCA")]
        [InlineData(new[] { "ActionName", "Other", "AutoCount", "3" }, 2u, "BCA")]
        [InlineData(new[] { "ActionName", "Other", "AutoCount", "3" }, 3u, "A")]
        [InlineData(new[] { "ActionName", "Other", "AutoCount", "3" }, 0u, "A")]
        public void CallActionPlaysTheOtherActionOnItsRuns(string[] call, uint autorunCount, string keys)
        {
            // With AutoCount 3, Other is called at autorunCount 2 but not at 0 or 3. With no
            // AutoCount, it is called whatever the count.
            Assert.Equal(keys, Play(new SystemOptions(), autorunCount, Step(new CallEventsAction(), call), Key("SK_A")));
        }

        [Fact]
        public void SeenStringRunsThePostActionTheSecondTime()
        {
            var options = new SystemOptions();
            options.SetStringVariable("{Temp1}", "v");
            ExecuteAction seen = Step(new SeenStringAction(), "Variable", "{Temp1}", "PostAction", "Skip", "SkipCount", "1");
            // The first run meets "v" unseen, plays A and records it. The second run sees it again
            // and skips A, without recording a second entry.
            Assert.Equal("A", Play(options, 0, seen, Key("SK_A")));
            Assert.Equal(1, options.InclusionCount);
            Assert.Equal("", Play(options, 0, seen, Key("SK_A")));
            Assert.Equal(1, options.InclusionCount);
        }
    }
}
