using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Talrelor.ACQUITY.Remote
{
    /// <summary>
    /// Reaches the instrument server over .NET Remoting on TCP. The console arguments name the
    /// server as "host:port".
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// The name under which the instrument server serves its system.
        /// </summary>
        public const string RemoteSystemUri = "RemoteSystem";

        private static readonly object sync = new object();

        /// <summary>
        /// A proxy of the server's system; it reaches the server on its first call.
        /// </summary>
        public IRemote CreateRemoteSystem(string consoleArgs)
        {
            lock (sync)
            {
                if (ChannelServices.GetChannel("tcp") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            }

            return (IRemote)Activator.GetObject(typeof(IRemote), "tcp://" + consoleArgs.Trim() + "/" + RemoteSystemUri);
        }

        /// <summary>
        /// Starts the console client, which stands beside the running program, with the arguments.
        /// </summary>
        public static bool LaunchConsoleClient(string consoleArgs)
        {
            ProcessStartInfo client = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CompanyBrand.ClientProcessName + ".exe"), consoleArgs);
            client.UseShellExecute = false;
            return Process.Start(client) != null;
        }
    }
}
