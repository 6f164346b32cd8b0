// Stand-in for the instrument server (a device server, not rebuilt): a console program that serves
// the remote system over .NET Remoting on a loopback TCP port, with one FLR detector whose status
// document is loaded from an XML file.
//
// usage: mono InstrumentServer.exe PORT STATUS.xml
using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security;
using System.Threading;
using System.Xml;
using Talrelor.ACQUITY.Remote;

namespace Talrelor.ACQUITY.InstrumentServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // bound to this machine; the proxies it hands out name it as localhost
            Hashtable properties = new Hashtable();
            properties["port"] = int.Parse(args[0]);
            properties["bindTo"] = IPAddress.Loopback.ToString();
            properties["machineName"] = "localhost";
            ChannelServices.RegisterChannel(new TcpServerChannel(properties, null), false);

            RemotingServices.Marshal(new InstrumentSystem(new FLRDetector(args[1])), Connection.RemoteSystemUri);

            Console.WriteLine("Instrument server listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// The system: one FLR detector.
    /// </summary>
    public class InstrumentSystem : MarshalByRefObject, IRemote
    {
        private readonly FLRDetector detector;
        private readonly SystemConfiguration configuration;

        public InstrumentSystem(FLRDetector detector)
        {
            this.detector = detector;
            this.configuration = new SystemConfiguration(detector);
        }

        /// <summary>
        /// An object of its own: a client keeps the proxy of an object by its name, and every
        /// server names its system alike, so a client that reaches a new server would otherwise
        /// be handed the proxy of an old one.
        /// </summary>
        public IRemoteSystem RemoteSystem
        {
            get
            {
                return configuration;
            }
        }

        /// <summary>
        /// The detector, asked for by its instrument type or its id; null for any other id.
        /// </summary>
        public object GetControlPanelRemoteInterface(string id)
        {
            return id == detector.Read("InstrumentType") || id == detector.Read("InstrumentId") ? detector : null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class SystemConfiguration : MarshalByRefObject, IRemoteSystem
    {
        private readonly FLRDetector detector;

        public SystemConfiguration(FLRDetector detector)
        {
            this.detector = detector;
        }

        public string SystemConfigXml
        {
            get
            {
                return "<SystemConfig Type=\"LC\">" + detector.InstrumentXml() + "</SystemConfig>";
            }
        }

        public string InstrumentList
        {
            get
            {
                return "<InstrumentList Type=\"LC\">" + detector.InstrumentXml() + "</InstrumentList>";
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// The detector: its status is the document of the status file, changed by its commands.
    /// </summary>
    public class FLRDetector : MarshalByRefObject, IRemoteFLR
    {
        private readonly string statusFile;
        private XmlDocument status;

        public FLRDetector(string statusFile)
        {
            this.statusFile = statusFile;
            ResetInstrument();
        }

        public string Name
        {
            get
            {
                return Read("Name");
            }
        }

        public string StatusXml
        {
            get
            {
                lock (this)
                    return status.OuterXml;
            }
        }

        public bool IsAvailable
        {
            get
            {
                return Read("IsAvailable") == "true";
            }
        }

        public bool IsExclusive
        {
            get
            {
                return Read("IsExclusive") == "true";
            }
        }

        public string LampState
        {
            get
            {
                return Read("Lamp");
            }
        }

        public void SetLamp(bool on)
        {
            lock (this)
                status.DocumentElement["Lamp"].InnerText = Resources.GetICSEnumeration("tLampState", on ? "LampOn_3" : "LampOff_0");
        }

        /// <summary>
        /// Zeroes channel A's signal.
        /// </summary>
        public void AutoZero()
        {
            lock (this)
                status.DocumentElement["ChannelA"]["Emission"].InnerText = "0.0";
        }

        /// <summary>
        /// Back to the power-on status: the status file as it is now.
        /// </summary>
        public void ResetInstrument()
        {
            XmlDocument powerOn = new XmlDocument();
            powerOn.Load(statusFile);

            lock (this)
                status = powerOn;
        }

        public string InstrumentXml()
        {
            return string.Format("<Instrument><Id>{0}</Id><Type>{1}</Type><Name>{2}</Name></Instrument>",
                SecurityElement.Escape(Read("InstrumentId")), SecurityElement.Escape(Read("InstrumentType")), SecurityElement.Escape(Name));
        }

        public string Read(string element)
        {
            lock (this)
                return status.DocumentElement[element].InnerText;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
