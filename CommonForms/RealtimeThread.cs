using System;
using System.Threading;
using System.Windows.Forms;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// A background thread that, while updates are enabled, fetches its owner's status about once
    /// a second and hands it to the owner's UI thread to show. It ends with its owner.
    /// </summary>
    public class RealtimeThread
    {
        public delegate void RealTimeThreadHandler(out Object statusObject);
        public delegate void DisplayStatusDataHandler(Object statusObject);

        /// <summary>
        /// Fetches the status, on the background thread.
        /// </summary>
        public event RealTimeThreadHandler RealTimeThreadEvent;

        /// <summary>
        /// Shows the status, on the owner's UI thread.
        /// </summary>
        public event DisplayStatusDataHandler DisplayStatusDataEvent;

        private const int Period = 1000;

        private readonly Control owner;
        private volatile bool enableUpdates;

        public RealtimeThread(Control owner)
        {
            this.owner = owner;

            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "RealtimeThread";
            thread.Start();
        }

        public bool EnableUpdates
        {
            get
            {
                return enableUpdates;
            }
            set
            {
                enableUpdates = value;
            }
        }

        private void Run()
        {
            while (!owner.IsDisposed)
            {
                // the owner's UI thread can only be reached once its handle exists
                if (enableUpdates && owner.IsHandleCreated)
                {
                    Object status = null;
                    RealTimeThreadHandler fetch = RealTimeThreadEvent;
                    if (fetch != null)
                        fetch(out status);

                    DisplayStatusDataHandler display = DisplayStatusDataEvent;
                    if (display != null)
                    {
                        try
                        {
                            owner.Invoke(display, status);
                        }
                        catch (InvalidOperationException)
                        {
                            // the owner's handle went away meanwhile
                        }
                    }
                }

                Thread.Sleep(Period);
            }
        }
    }
}
