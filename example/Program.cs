// The example host, which also stands in for the console client: shows the FLR control panel
// connected to an instrument server.
//
// usage: mono TalrelorConsole.exe HOST:PORT [INSTRUMENT_ID]
using System;
using System.Windows.Forms;

namespace Talrelor.ACQUITY.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            Form form = new Form();
            form.Text = "FLR Control Panel";

            AltusA10FLControlPanel panel = new AltusA10FLControlPanel();
            form.Controls.Add(panel);
            form.ClientSize = panel.Size;

            panel.ConnectToServer(args[0]);
            if (args.Length > 1)
                panel.SetConfig(args[1]);

            Application.Run(form);
        }
    }
}
