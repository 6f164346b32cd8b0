using System;
using System.Windows.Forms;
using Talrelor.ACQUITY.Remote;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// Launches the console client from a control panel, with the arguments the panel connected
    /// with; optionally as a button on the panel.
    /// </summary>
    public class CPConsoleButton
    {
        public CPConsoleButton(Control owner, bool showButton)
        {
            if (showButton)
            {
                Button button = new Button();
                button.Text = "Console";
                button.Click += new EventHandler(LaunchConsoleMenuEvent);
                owner.Controls.Add(button);
            }
        }

        public string ConsoleArgs
        {
            get;
            set;
        }

        public void LaunchConsoleMenuEvent(object sender, EventArgs e)
        {
            Connection.LaunchConsoleClient(ConsoleArgs);
        }
    }
}
