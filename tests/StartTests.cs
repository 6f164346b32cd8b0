/*
 * Covers the panel's start-up and connection life cycle. The tests check its layout straight after
 * construction, a failed connection to an unused port, a live server, choosing a detector by id,
 * and losing the server. A poll that shows a null status marks the not-connected display, which
 * WaitForPoll(null) waits for.
 */
using System.Drawing;
using System.Windows.Forms;
using Talrelor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// These tests start their own server, or none, instead of sharing one, since they connect to
    /// it, switch it or stop it themselves.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void PanelOpensWithItsLayoutAndShowsNotConnectedWithoutAServer()
        {
            string logBefore = PanelHost.ReadLog();

            using (PanelHost host = new PanelHost())
            {
                // the constructor logs nothing when it builds the whole panel
                Assert.Equal(logBefore, PanelHost.ReadLog());
                Assert.Equal(new Size(250, 104), host.Panel.Size);
                Assert.Equal(new Point(22, 4), host.Label("consoleLabel1").Location);
                Assert.Equal("FLR Detector", host.Label("consoleLabel1").Text);

                // FreePort returns a loopback port that was just free, so nothing listens there
                // and the connection fails.
                Assert.False(host.Panel.ConnectToServer("localhost:" + InstrumentServerProcess.FreePort()));
                host.WaitForPoll(null);

                Assert.Equal("Not connected", host.Label("stateText").Text);
                Assert.True(host.Label("stateText").Offline);
                ConsoleStatusLED led = host.Field<ConsoleStatusLED>("consoleStatusLed");
                Assert.Equal(LED.Mode.Off, led.Mode);
                // The LED's region is round: the corner point (0, 0) lies outside it and (7, 7)
                // lies inside.
                Assert.False(led.Region.IsVisible(0, 0));
                Assert.True(led.Region.IsVisible(7, 7));
            }
        }

        [Fact]
        public void ConnectToServerShowsTheDetectorOnline()
        {
            using (InstrumentServerProcess server = new InstrumentServerProcess())
            using (PanelHost host = new PanelHost())
            {
                Assert.True(host.Panel.ConnectToServer(server.ConsoleArgs));
                host.WaitForPoll(server.Detector.StatusXml);

                // The sample status's state is Running, and it shows once the first poll has
                // landed.
                Assert.Equal("Running", host.Label("stateText").Text);
                Assert.False(host.Label("stateText").Offline);
                Assert.True(host.Field<Control>("lampButton").Enabled);
            }
        }

        [Fact]
        public void SetConfigShowsTheDetectorOfItsIdAndNotConnectedForAnotherId()
        {
            using (InstrumentServerProcess server = new InstrumentServerProcess())
            using (PanelHost host = new PanelHost())
            {
                host.Panel.ConnectToServer(server.ConsoleArgs);

                host.Panel.SetConfig("FLR1");
                host.WaitForPoll(server.Detector.StatusXml);
                Assert.Equal("Running", host.Label("stateText").Text);
                Assert.False(host.Label("stateText").Offline);

                // An id that matches no detector gives null polls and the not-connected text.
                host.Panel.SetConfig("FLR2");
                host.WaitForPoll(null);
                Assert.Equal("Not connected", host.Label("stateText").Text);
            }
        }

        [Fact]
        public void StoppedServerShowsNotConnected()
        {
            using (PanelHost host = new PanelHost())
            {
                using (InstrumentServerProcess server = new InstrumentServerProcess())
                {
                    host.Panel.ConnectToServer(server.ConsoleArgs);
                    host.WaitForPoll(server.Detector.StatusXml);
                }

                // Disposing the server kills its process, so later polls find no server and show
                // not connected with the LED off.
                host.WaitForPoll(null);
                Assert.Equal("Not connected", host.Label("stateText").Text);
                Assert.Equal(LED.Mode.Off, host.Field<ConsoleStatusLED>("consoleStatusLed").Mode);
            }
        }
    }
}
