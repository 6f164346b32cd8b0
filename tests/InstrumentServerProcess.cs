using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Talrelor.ACQUITY.Remote;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The instrument server stand-in, started as a program on a free loopback port with its own
    /// copy of the sample status file.
    /// </summary>
    public sealed class InstrumentServerProcess : IDisposable
    {
        private static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FLRStatus.xml");

        public readonly string StatusFile = Path.GetTempFileName();
        public readonly string ConsoleArgs;
        private readonly Process process;

        public InstrumentServerProcess()
        {
            File.Copy(Sample, StatusFile, true);

            int port = FreePort();
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstrumentServer.exe"), port, StatusFile));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.StandardOutput.ReadLine();   // listening

            ConsoleArgs = "localhost:" + port;
        }

        /// <summary>
        /// The detector, reached as the panel reaches it.
        /// </summary>
        public IRemoteFLR Detector
        {
            get
            {
                return (IRemoteFLR)new Connection().CreateRemoteSystem(ConsoleArgs).GetControlPanelRemoteInterface("FLR");
            }
        }

        /// <summary>
        /// Writes the sample status with these changes to the status file and resets the detector
        /// to it; returns the detector's new status.
        /// </summary>
        public string SetStatus(params string[] pathsAndValues)
        {
            XmlDocument status = new XmlDocument();
            status.Load(Sample);
            for (int i = 0; i < pathsAndValues.Length; i += 2)
                status.DocumentElement.SelectSingleNode(pathsAndValues[i]).InnerText = pathsAndValues[i + 1];
            status.Save(StatusFile);

            Detector.ResetInstrument();
            return Detector.StatusXml;
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(StatusFile);
        }
    }

    /// <summary>
    /// Tests that share one instrument server; each starts from the sample status.
    /// </summary>
    public abstract class InstrumentServerTests : IClassFixture<InstrumentServerProcess>
    {
        protected readonly InstrumentServerProcess server;

        protected InstrumentServerTests(InstrumentServerProcess server)
        {
            this.server = server;
            server.SetStatus();
        }
    }
}
