namespace Talrelor.ACQUITY
{
    /// <summary>
    /// Who an instrument driver is: its instrument type and its help files.
    /// </summary>
    public class IdentityInfo
    {
        public IdentityInfo(string instrumentType, string helpFile, string helpSubFile)
        {
            InstrumentType = instrumentType;
            HelpFile = helpFile;
            HelpSubFile = helpSubFile;
        }

        public string InstrumentType
        {
            get;
            private set;
        }

        /// <summary>
        /// The console's help file, without ".chm".
        /// </summary>
        public string HelpFile
        {
            get;
            private set;
        }

        /// <summary>
        /// The driver's own help file within the console's, without ".chm".
        /// </summary>
        public string HelpSubFile
        {
            get;
            private set;
        }

        /// <summary>
        /// The help index keyword of one of the driver's topics, e.g. "FLR_control_panel".
        /// </summary>
        public string HelpKeyword(string topic)
        {
            return InstrumentType + "_" + topic;
        }
    }
}
