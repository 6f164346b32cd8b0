using System.Windows.Forms;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// The console's modal message box, with a Help button that opens the driver's help.
    /// </summary>
    public static class AcquityMessageBox
    {
        public enum MessageType
        {
            Caution
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type, IdentityInfo id, string helpKeyword)
        {
            // Caution is the only type so far; it shows the warning icon
            return MessageBox.Show(null, text, caption, buttons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0,
                id.HelpFile + ".chm", HelpNavigator.KeywordIndex, helpKeyword);
        }
    }
}
