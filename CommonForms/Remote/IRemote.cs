namespace Talrelor.ACQUITY.Remote
{
    /// <summary>
    /// The instrument server's system, reached over .NET Remoting.
    /// </summary>
    public interface IRemote
    {
        IRemoteSystem RemoteSystem
        {
            get;
        }

        /// <summary>
        /// The remote interface of the instrument with this id or instrument type; null where the
        /// system has none.
        /// </summary>
        object GetControlPanelRemoteInterface(string id);
    }

    /// <summary>
    /// The configuration of the instrument server's system.
    /// </summary>
    public interface IRemoteSystem
    {
        string SystemConfigXml
        {
            get;
        }

        string InstrumentList
        {
            get;
        }
    }

    /// <summary>
    /// A fluorescence (FLR) detector on the instrument server.
    /// </summary>
    public interface IRemoteFLR
    {
        string Name
        {
            get;
        }

        string StatusXml
        {
            get;
        }

        bool IsAvailable
        {
            get;
        }

        bool IsExclusive
        {
            get;
        }

        string LampState
        {
            get;
        }

        void SetLamp(bool on);

        void AutoZero();

        void ResetInstrument();
    }
}
