/*
 * Checks how a poll turns the detector's status into the panel's display: state text, alarm icon,
 * gain, wavelengths, signal, LED, lamp image and data mode. Each case changes a few status values
 * on the shared server and waits, through Show, for a poll that has shown them. Every value not
 * set comes from the sample status, since SetStatus starts from the sample each time.
 */
using System.Drawing;
using System.Windows.Forms;
using Talrelor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The display rules of the panel's poll, on status that the instrument server returns.
    /// </summary>
    public class DisplayTests : InstrumentServerTests
    {
        public DisplayTests(InstrumentServerProcess server) : base(server)
        {
        }

        [Fact]
        public void StateTextFollowsStateFunctionAndAlarm()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                ConsoleLabel state = host.Label("stateText");
                Control alarmHelp = host.Field<Control>("alarmHelpPictureBox");

                // The alarm text is longer than the label, so it is cut to fit with an ellipsis
                // and shown in bold beside the alarm help icon.
                Show(host, "State", "Error", "LedAlarm/Text", "Lamp failure: no ignition after three attempts", "LedAlarm/TypeValue", "42");
                Assert.StartsWith("Lamp failure", state.Text);
                Assert.EndsWith("...", state.Text);
                Assert.True(TextRenderer.MeasureText(state.Text, state.Font).Width <= state.Width);
                Assert.True(state.Font.Bold);
                Assert.True(alarmHelp.Visible);
                Assert.Equal(42, host.Field<int>("alarmId"));
                // With the icon showing, the label starts 18 px further right (22 against 4) and
                // is 15 px narrower (170 against 185).
                Assert.Equal(new Rectangle(22, 24, 170, 16), state.Bounds);

                // An error without alarm text falls back to a fixed message, hides the icon and
                // sets alarmId to -1.
                Show(host, "State", "Error");
                Assert.Equal("FLR error", state.Text);
                Assert.False(alarmHelp.Visible);
                Assert.Equal(-1, host.Field<int>("alarmId"));
                Assert.Equal(new Rectangle(4, 24, 185, 16), state.Bounds);

                // While the detector is running, the function and its text ID are joined as
                // "function: text". The next cases drop one part at a time, down to the bare state
                // name.
                Show(host, "State", "Running", "Function", "Scan", "FunctionTextID", "Step 2");
                Assert.Equal("Scan: Step 2", state.Text);
                Assert.False(state.Font.Bold);

                Show(host, "State", "Running", "Function", "Scan");
                Assert.Equal("Scan", state.Text);

                Show(host, "State", "Running");
                Assert.Equal("Running", state.Text);

                // In Getting Ready the text ID is shown alone. Idle shows nothing even when a text
                // ID is set.
                Show(host, "State", "Getting Ready", "FunctionTextID", "Warming up");
                Assert.Equal("Warming up", state.Text);

                Show(host, "State", "Idle", "FunctionTextID", "Warming up");
                Assert.Equal("", state.Text);
            }
        }

        [Fact]
        public void GainWavelengthsSignalAndLed()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                // Gain 0 reads as Off, and wavelengths are rounded to whole numbers: 350.4 gives
                // 350 and 449.6 gives 450. The signal value 125.3 is not set here and comes from
                // the sample.
                Show(host, "Gain", "0", "ChannelA/ExcitationWavelength", "350.4", "ChannelA/EmissionWavelength", "449.6", "LedState", "Red");
                Assert.Equal("Off", host.Label("gain").Text);
                Assert.Equal("350", host.Label("excitationWavelength").Text);
                Assert.Equal("450", host.Label("emissionWavelength").Text);
                Assert.Equal("125.3", host.Label("emissionUnits").Text);
                Assert.Equal("Ch A EU", host.Label("emissionUnitsLabel").Text);
                Assert.Equal(new Point(160, 44), host.Label("emissionUnits").Location);
                Assert.Equal(LED.Mode.Red, host.Field<ConsoleStatusLED>("consoleStatusLed").Mode);

                // Gain 0.456 shows with two decimals as 0.46, while 12.6 below shows as 13. The
                // Energy data type renames the units label and moves the value 20 px right, from x
                // 160 to 180.
                Show(host, "Gain", "0.456", "ChannelA/DataType", "Energy");
                Assert.Equal("0.46", host.Label("gain").Text);
                Assert.Equal("Ch A Energy", host.Label("emissionUnitsLabel").Text);
                Assert.Equal(new Point(180, 44), host.Label("emissionUnits").Location);

                Show(host, "Gain", "12.6");
                Assert.Equal("13", host.Label("gain").Text);
            }
        }

        [Fact]
        public void LampImageAndButtonFollowLampStateAndExclusiveAccess()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                Button lamp = host.Field<Button>("lampButton");

                // An Off lamp leaves the button enabled. A fault text shows the error image and
                // disables the button.
                Show(host, "Lamp", "Off");
                Assert.Same(host.Field<Bitmap>("lampOff"), lamp.Image);
                Assert.True(lamp.Enabled);

                Show(host, "Lamp", "Ignition fault");
                Assert.Same(host.Field<Bitmap>("lampError"), lamp.Image);
                Assert.False(lamp.Enabled);

                // Exclusive access keeps the sample's lamp-on image but disables the button, and
                // sets Exclusive on every console control in the panel.
                Show(host, "IsExclusive", "true");
                Assert.Same(host.Field<Bitmap>("lampOn"), lamp.Image);
                Assert.False(lamp.Enabled);
                foreach (Control control in host.Panel.Controls)
                    if (control is IConsoleControl)
                        Assert.True(((IConsoleControl)control).Exclusive);
            }
        }

        [Fact]
        public void DataModeShowsItsNameAndOnly3DScanHidesTheWavelengths()
        {
            using (PanelHost host = PanelHost.ConnectedTo(server))
            {
                string[,] modes =
                {
                    { "Single", "Single wavelength" }, { "Dual", "Dual wavelength" }, { "Triple", "Triple wavelength" },
                    { "Quadruple", "Quadruple wavelength" }, { "3D Scan", "3D scan" }
                };

                // The first four modes keep the wavelength and units labels visible; only the
                // fifth, 3D Scan, hides them.
                for (int i = 0; i < modes.GetLength(0); i++)
                {
                    Show(host, "DataMode", modes[i, 0]);
                    Assert.Equal(modes[i, 1], host.Label("mode").Text);
                    Assert.Equal(i < 4, host.Label("excitationWavelength").Visible);
                    Assert.Equal(i < 4, host.Label("emissionUnitsLabel").Visible);
                }

                // A mode name outside the table leaves the mode text empty and the wavelengths
                // hidden.
                Show(host, "DataMode", "Unknown");
                Assert.Equal("", host.Label("mode").Text);
                Assert.False(host.Label("excitationWavelength").Visible);
            }
        }

        /// <summary>
        /// SetStatus returns the status the detector now holds, so the wait ends only when a poll
        /// has shown exactly these changes.
        /// </summary>
        private void Show(PanelHost host, params string[] pathsAndValues)
        {
            host.WaitForPoll(server.SetStatus(pathsAndValues));
        }
    }
}
