using System.Diagnostics;
using System.Windows.Forms;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// The help context of the console: a driver sets the topic that help shows next.
    /// </summary>
    public static class F1HelpFilter
    {
        private static Control helpControl;
        private static string helpFile;
        private static HelpNavigator helpNavigator;
        private static string helpTopic;

        /// <summary>
        /// Help shows the keyword's entry in the index of the driver's help.
        /// </summary>
        public static void SetDriverHelp(IdentityInfo id, Control control, string keyword)
        {
            helpControl = control;
            helpFile = id.HelpFile + ".chm";
            helpNavigator = HelpNavigator.KeywordIndex;
            helpTopic = keyword;
        }

        /// <summary>
        /// Help shows the page of one of the driver's alarms.
        /// </summary>
        public static void SetDriverAlarmHelp(IdentityInfo id, int alarmId)
        {
            helpFile = id.HelpFile + ".chm";
            helpNavigator = HelpNavigator.Topic;
            helpTopic = id.HelpSubFile + ".chm::/alarm_" + alarmId + ".htm";
        }

        /// <summary>
        /// Shows the help that was set last, and logs it.
        /// </summary>
        public static void ShowContextHelp()
        {
            TraceLog.Write(TraceLevel.Info, helpFile + " " + helpNavigator + " " + helpTopic, "Help");
            Help.ShowHelp(helpControl, helpFile, helpNavigator, helpTopic);
        }
    }
}
