using System.Drawing;
using System.IO;
using Talrelor;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void PanelOpensWithItsLayoutAndShowsNotConnectedWithoutAServer()
        {
            string logBefore = ReadLog();

            using (PanelHost host = new PanelHost())
            {
                // the constructor logs nothing when it builds the whole panel
                Assert.Equal(logBefore, ReadLog());
                Assert.Equal(new Size(250, 104), host.Panel.Size);
                Assert.Equal(new Point(22, 4), host.Label("consoleLabel1").Location);
                Assert.Equal("FLR Detector", host.Label("consoleLabel1").Text);

                Assert.False(host.Panel.ConnectToServer("localhost:" + InstrumentServerProcess.FreePort()));
                host.WaitForPoll(null);

                Assert.Equal("Not connected", host.Label("stateText").Text);
                Assert.True(host.Label("stateText").Offline);
                Assert.Equal(LED.Mode.Off, host.Field<ConsoleStatusLED>("consoleStatusLed").Mode);
            }
        }

        private static string ReadLog()
        {
            string log = Path.Combine(Path.GetTempPath(), "AcquityConsoleLog.txt");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }
    }
}
