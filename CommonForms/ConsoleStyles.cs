using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrelor
{
    /// <summary>
    /// The console's background styles.
    /// </summary>
    public enum BackgroundStyleType
    {
        PrimaryBackground,
        Style08
    }

    /// <summary>
    /// The console's font styles: Bold shows in a bold weight, Normal and Emphasized in a regular one.
    /// </summary>
    public enum FontStyleType
    {
        Normal,
        Bold,
        Emphasized
    }

    /// <summary>
    /// A control that shows whether its instrument is offline or held exclusively.
    /// </summary>
    public interface IConsoleControl
    {
        bool Offline
        {
            get;
            set;
        }

        bool Exclusive
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Colours and shapes shared by the console's controls.
    /// </summary>
    public static class ConsoleStyles
    {
        private const int CornerDiameter = 12;

        // the console's background colours, as its designer sets them
        private static readonly Dictionary<BackgroundStyleType, Color> backgrounds = new Dictionary<BackgroundStyleType, Color>
        {
            { BackgroundStyleType.PrimaryBackground, Color.FromArgb(226, 234, 243) },
            { BackgroundStyleType.Style08, Color.FromArgb(226, 234, 243) }
        };

        public static Color GetColor(BackgroundStyleType style)
        {
            return backgrounds[style];
        }

        public static void ChangeBackground(Control control, BackgroundStyleType style)
        {
            control.BackColor = GetColor(style);
        }

        /// <summary>
        /// The region of the bitmap's pixels that have the given colour (match true) or any other
        /// colour (match false).
        /// </summary>
        public static Region GetRegion(Bitmap mask, Color color, bool match)
        {
            GraphicsPath path = new GraphicsPath();
            int argb = color.ToArgb();

            for (int y = 0; y < mask.Height; y++)
            {
                int x = 0;
                while (x < mask.Width)
                {
                    int start = x;
                    while (x < mask.Width && (mask.GetPixel(x, y).ToArgb() == argb) == match)
                        x++;

                    if (x > start)
                        path.AddRectangle(new Rectangle(start, y, x - start, 1));
                    else
                        x++;
                }
            }

            return new Region(path);
        }

        public static void MakeRoundedCorners(Control control)
        {
            Rectangle r = control.ClientRectangle;
            GraphicsPath path = new GraphicsPath();

            path.AddArc(r.Left, r.Top, CornerDiameter, CornerDiameter, 180, 90);
            path.AddArc(r.Right - CornerDiameter, r.Top, CornerDiameter, CornerDiameter, 270, 90);
            path.AddArc(r.Right - CornerDiameter, r.Bottom - CornerDiameter, CornerDiameter, CornerDiameter, 0, 90);
            path.AddArc(r.Left, r.Bottom - CornerDiameter, CornerDiameter, CornerDiameter, 90, 90);
            path.CloseFigure();

            control.Region = new Region(path);
        }
    }
}
