using System;
using System.Diagnostics;
using System.Xml;

namespace Talrelor.ACQUITY.Remote
{
    /// <summary>
    /// What every control panel of the console shares: the instrument server it is connected to.
    /// </summary>
    public static class Globals
    {
        // the mass spectrometry host, which lists the instruments itself
        private const string MassSpecHostProcessName = "MSHost";

        public static IRemote Remote;

        public static SystemStyle systemStyle = new SystemStyle();

        public static bool MassLynxIsRunning()
        {
            return Process.GetProcessesByName(MassSpecHostProcessName).Length > 0;
        }
    }

    /// <summary>
    /// The type of system that the console is connected to.
    /// </summary>
    public class SystemStyle
    {
        public string SystemType
        {
            get;
            private set;
        }

        /// <summary>
        /// Takes the type from the Type attribute of a system configuration or instrument list.
        /// </summary>
        public void SetType(string systemConfig)
        {
            XmlDocument config = new XmlDocument();
            config.LoadXml(systemConfig);
            SystemType = config.DocumentElement.GetAttribute("Type");
        }
    }

    public static class InstrumentGlobals<T> where T : class
    {
        /// <summary>
        /// Whether the connected instrument server answers for the instrument with this id.
        /// </summary>
        public static bool IsOnline(string id)
        {
            try
            {
                return id != null && Globals.Remote.GetControlPanelRemoteInterface(id) is T;
            }
            catch (Exception)
            {
                // no server connected, or it no longer answers
                return false;
            }
        }
    }
}
