using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrelor
{
    /// <summary>
    /// The modes of a status LED.
    /// </summary>
    public class LED
    {
        public enum Mode
        {
            Off,
            Green,
            Yellow,
            Red
        }
    }

    /// <summary>
    /// A round status LED that shows the colour of its mode.
    /// </summary>
    public class ConsoleStatusLED : Control, ISupportInitialize
    {
        private const int BitmapSize = 14;

        private LED.Mode mode = LED.Mode.Off;

        public ConsoleStatusLED()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public LED.Mode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The LED of a mode: a disc of the mode's colour (black for Off) on a white ground; every
        /// mode's bitmap has the same size.
        /// </summary>
        public Bitmap LEDBitmap(LED.Mode mode)
        {
            Bitmap bitmap = new Bitmap(BitmapSize, BitmapSize);

            // every mode but Off is named after its colour
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(mode == LED.Mode.Off ? Color.Black : Color.FromName(mode.ToString())))
            {
                graphics.SmoothingMode = SmoothingMode.None;
                graphics.Clear(Color.White);
                graphics.FillEllipse(brush, 0, 0, BitmapSize - 1, BitmapSize - 1);
            }

            return bitmap;
        }

        /// <summary>
        /// The mode that a status names, e.g. "Green"; the case is ignored.
        /// </summary>
        public LED.Mode StringToMode(string text)
        {
            return (LED.Mode)Enum.Parse(typeof(LED.Mode), text, true);
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Bitmap bitmap = LEDBitmap(mode))
                e.Graphics.DrawImage(bitmap, 0, 0);
        }
    }
}
