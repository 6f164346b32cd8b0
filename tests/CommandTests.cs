/*
 * Drives the panel's commands against the shared instrument server process: the lamp button, the
 * context menu entries, the alarm help icon, the long name, the rounded corners and COM
 * registration. The tests check each command's effect on the server's detector, on the panel's
 * controls or on the console log file. Each test builds a connected PanelHost and reaches private
 * fields and protected handlers through reflection. Where a command changes the detector, the test
 * waits for a poll that shows the new status before it checks the display. The base constructor
 * resets the server to the sample status, so every test starts from the same state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;
using Talrelor.ACQUITY;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The panel's commands, through the instrument server stand-in.
    /// </summary>
    public class CommandTests : InstrumentServerTests
    {
        public CommandTests(InstrumentServerProcess server) : base(server)
        {
        }

        [Fact]
        public void LampButtonAsksAndSwitchesTheLampOnlyOnYes()
        {
            // The sample status starts with the lamp on, so the first click asks to turn it off.
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                Button lamp = host.Field<Button>("lampButton");

                // Answering No must leave the lamp as it was, and the next line checks that on the
                // server itself.
                Assert.Equal("Turn the lamp off?", Answer("No", lamp.PerformClick));
                Assert.Equal("On", server.Detector.LampState);

                Answer("Yes", lamp.PerformClick);
                Assert.Equal("Off", server.Detector.LampState);
                // The button's image changes only once a poll has shown the new status, so the
                // check waits for that poll first.
                host.WaitForPoll(server.Detector.StatusXml);
                Assert.Same(host.Field<Bitmap>("lampOff"), lamp.Image);

                // Once the lamp is off, the same button asks the opposite question.
                Assert.Equal("Turn the lamp on?", Answer("Yes", lamp.PerformClick));
                Assert.Equal("On", server.Detector.LampState);
            }
        }

        [Fact]
        public void RightClickOpensTheMenuAtThePointer()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                Control gain = host.Label("gain");
                // RightClick sends (5, 6) in the label's own coordinates. The menu should open
                // there, so the expected spot is the label's position in the panel plus (5, 6),
                // turned into screen coordinates.
                ContextMenuStrip menu = RightClick(host, gain);

                Assert.True(menu.Visible);
                Assert.Equal(host.Panel.PointToScreen(new Point(gain.Left + 5, gain.Top + 6)), menu.Location);
                // An entry with no text sits between Auto Zero and the other three entries.
                Assert.Equal(new[] { "Auto Zero", "", "Launch Console", "Reset", "Help" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
            }
        }

        [Fact]
        public void AutoZeroZeroesTheSignalAndIsEnabledOnlyWhileAvailable()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                MenuItem(host, "Auto Zero").PerformClick();
                host.WaitForPoll(server.Detector.StatusXml);
                // The sample status shows 125.3 here, so 0.0 appears only after Auto Zero has
                // acted and a poll has shown the result.
                Assert.Equal("0.0", host.Label("emissionUnits").Text);

                // MenuItem reopens the menu on each call, and the enabled state is checked right
                // after the status change, with no wait for a poll.
                server.SetStatus("IsAvailable", "false");
                Assert.False(MenuItem(host, "Auto Zero").Enabled);
            }
        }

        [Fact]
        public void ResetRestoresThePowerOnStatusAndIsEnabledOnlyWhileNotExclusive()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                // The lamp is switched off on the server directly, so only Reset can bring back
                // the sample's lamp-on state.
                server.Detector.SetLamp(false);
                MenuItem(host, "Reset").PerformClick();
                Assert.Equal("On", server.Detector.LampState);

                server.SetStatus("IsExclusive", "true");
                Assert.False(MenuItem(host, "Reset").Enabled);
            }
        }

        [Fact]
        public void MenuCommandsAreDisabledWithoutAServer()
        {
            using (PanelHost host = new PanelHost())
            {
                Assert.False(MenuItem(host, "Auto Zero").Enabled);
                Assert.False(MenuItem(host, "Reset").Enabled);
            }
        }

        [Fact]
        public void HelpShowsThePanelsHelpTopic()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                MenuItem(host, "Help").PerformClick();
                // The log file lives in the temp directory and grows across tests, so only its
                // last line is checked.
                Assert.EndsWith("ConsoleHelp.chm KeywordIndex HelpID_ControlLamp" + Environment.NewLine, PanelHost.ReadLog());
            }
        }

        [Fact]
        public void LaunchConsoleStartsTheConsoleClientWithTheConsoleArguments()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                MenuItem(host, "Launch Console").PerformClick();

                // the client's command line: the program, then the console arguments
                string launched = "TalrelorConsole.exe\0" + server.ConsoleArgs + "\0";
                Process client = null;
                // The client starts on its own time, so the process list is searched again and
                // again for up to ten seconds. If no match appears, client stays null and the
                // assert fails.
                for (DateTime end = DateTime.Now.AddSeconds(10); client == null && DateTime.Now < end; )
                    client = Process.GetProcesses().FirstOrDefault(process => CommandLine(process).Contains(launched));

                Assert.NotNull(client);
                // The launched client is killed so that it does not outlive the test.
                client.Kill();
            }
        }

        [Fact]
        public void AlarmHelpIconShowsTheAlarmsTopicOnlyDuringAnAlarm()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                Control alarmHelp = host.Field<Control>("alarmHelpPictureBox");

                // The help topic's file name is built from the alarm's type value: 42 gives
                // alarm_42.htm.
                host.WaitForPoll(server.SetStatus("State", "Error", "LedAlarm/Text", "Lamp failure", "LedAlarm/TypeValue", "42"));
                Click(alarmHelp);
                Assert.Contains("ConsoleHelp.chm Topic FLRDetector.chm::/alarm_42.htm" + Environment.NewLine, PanelHost.ReadLog());

                // This is the same Error state but without alarm text or type, so the icon does
                // nothing and clicking leaves the log unchanged.
                host.WaitForPoll(server.SetStatus("State", "Error"));
                string log = PanelHost.ReadLog();
                Click(alarmHelp);
                Assert.Equal(log, PanelHost.ReadLog());
            }
        }

        [Fact]
        public void UseLongNameShowsTheInstrumentsNameAndRoundedCornersShapeThePanel()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                host.Panel.UseLongName = true;
                Assert.Equal("FLR Detector 1", host.Label("consoleLabel1").Text);

                host.Panel.RoundedCorners = true;
                // The panel is 250 by 104, so (125, 52) is its centre, which stays inside the
                // rounded shape, while the corner point (0, 0) is cut away. Layout is forced
                // before the region is read.
                host.Panel.PerformLayout();
                Assert.False(host.Panel.Region.IsVisible(0, 0));
                Assert.True(host.Panel.Region.IsVisible(125, 52));
            }
        }

        [Fact]
        public void ComRegistrationMarksTheControlSafeForScriptingAndUnregistrationRemovesIt()
        {
            // The key sits under the panel's CLSID in HKEY_CLASSES_ROOT. Both functions are static
            // and take the type, so no PanelHost is needed.
            string safeForScripting = @"CLSID\{81761797-315B-407E-9896-97A533902D5F}\Implemented Categories\{7DD95801-9882-11CF-9FA9-00AA006C42C4}";

            AltusA10FLControlPanel.RegisterFunction(typeof(AltusA10FLControlPanel));
            Assert.NotNull(Registry.ClassesRoot.OpenSubKey(safeForScripting));

            AltusA10FLControlPanel.UnregisterFunction(typeof(AltusA10FLControlPanel));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(safeForScripting));
        }

        /// <summary>
        /// Right-clicks the control at (5, 6) and returns the menu that opens.
        /// </summary>
        private static ContextMenuStrip RightClick(PanelHost host, Control control)
        {
            // OnMouseUp is protected, so reflection raises the right-button release that a real
            // click would.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 6, 0) });
            // The menu strip is private to PopupMenu, and the panel holds that PopupMenu in its
            // popup field. Reading the strip lets tests check its position and its items.
            return (ContextMenuStrip)typeof(PopupMenu).GetField("strip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Field<PopupMenu>("popup"));
        }

        private static ToolStripItem MenuItem(PanelHost host, string text)
        {
            // Single throws unless exactly one entry has this text, so a renamed or duplicated
            // entry fails the test.
            return RightClick(host, host.Panel).Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        private static string CommandLine(Process process)
        {
            try
            {
                // On Linux the command line is read from /proc. A process that exits between
                // listing and reading throws an IOException, which counts here as no match.
                return File.ReadAllText("/proc/" + process.Id + "/cmdline");
            }
            catch (IOException)
            {
                return "";
            }
        }

        private static void Click(Control control)
        {
            // Control has no public way to raise Click on any control, so the protected OnClick is
            // invoked.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Does what opens a message box, answers the box with the button of that text, and
        /// returns the box's message.
        /// </summary>
        private static string Answer(string button, Action open)
        {
            string message = null;
            // open() blocks in the message box's modal loop. This Windows Forms timer ticks inside
            // that loop every 100 ms, finds the box by its button and clicks that button, which
            // ends the loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // ToList copies the open forms, because clicking the answer closes the box while
                // the loop is still running.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                    if (answer != null)
                    {
                        // The timer is stopped first, so a later tick cannot answer another box.
                        timer.Stop();
                        // Mono's message box keeps its message here
                        message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        answer.PerformClick();
                    }
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            // message stays null unless a tick found a box with a matching button.
            return message;
        }
    }
}
