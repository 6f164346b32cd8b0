using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrelor;
using Talrelor.ACQUITY;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The panel as the example host builds it, shown in a form, with a look at its polls.
    /// </summary>
    internal sealed class PanelHost : IDisposable
    {
        private static readonly object NoPoll = new object();

        public readonly Form Form = new Form();
        public readonly AltusA10FLControlPanel Panel = new AltusA10FLControlPanel();
        private object lastStatus = NoPoll;

        public PanelHost()
        {
            Form.Controls.Add(Panel);
            Form.ClientSize = Panel.Size;
            Form.Show();

            // runs after the panel's own handler, so a poll seen here has been shown
            Field<RealtimeThread>("realtimeThread").DisplayStatusDataEvent += status => lastStatus = status;
        }

        public static PanelHost ConnectedTo(InstrumentServerProcess server)
        {
            PanelHost host = new PanelHost();
            host.Panel.ConnectToServer(server.ConsoleArgs);
            return host;
        }

        public T Field<T>(string name)
        {
            return (T)typeof(AltusA10FLControlPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Panel);
        }

        public ConsoleLabel Label(string name)
        {
            return Field<ConsoleLabel>(name);
        }

        /// <summary>
        /// Waits until a poll has shown this status (null: not connected).
        /// </summary>
        public void WaitForPoll(string status)
        {
            lastStatus = NoPoll;
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!Equals(lastStatus, status))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("no poll showed " + status);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static string ReadLog()
        {
            string log = Path.Combine(Path.GetTempPath(), "AcquityConsoleLog.txt");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
