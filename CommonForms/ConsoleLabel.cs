/*
 * A Label that paints its own text with TextRenderer instead of the base drawing, so that the
 * offline state and the word-wrap choice decide how the text looks. The style setters apply their
 * effect as soon as they are set: the background colour comes from ConsoleStyles, and the font is
 * rebuilt in bold or regular weight. Offline and WordWrap only store the value and repaint.
 * OnPaint then reads both, together with TextAlign.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor
{
    /// <summary>
    /// A label in the console's style: greyed while its instrument is offline, and able to shorten
    /// its text with an ellipsis to its width.
    /// </summary>
    public class ConsoleLabel : Label, ISupportInitialize, IConsoleControl
    {
        public enum NumericFormatEnum
        {
            String
        }

        private const string Ellipsis = "...";

        private BackgroundStyleType consoleBackStyle;
        private FontStyleType consoleFontStyle;
        private bool offline;
        private bool wordWrap = true;

        public BackgroundStyleType ConsoleBackStyle
        {
            get
            {
                return consoleBackStyle;
            }
            set
            {
                consoleBackStyle = value;
                ConsoleStyles.ChangeBackground(this, value);
            }
        }

        public FontStyleType ConsoleFontStyle
        {
            get
            {
                return consoleFontStyle;
            }
            set
            {
                consoleFontStyle = value;
                // The new font keeps the current family and size. Normal and Emphasized both give
                // a regular weight.
                this.Font = new Font(this.Font, value == FontStyleType.Bold ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        public int DecimalPlaces
        {
            get;
            set;
        }

        public NumericFormatEnum NumericFormat
        {
            get;
            set;
        }

        public bool Exclusive
        {
            get;
            set;
        }

        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                offline = value;
                // Repainting makes OnPaint switch between the grey text colour and ForeColor.
                Invalidate();
            }
        }

        public bool WordWrap
        {
            get
            {
                return wordWrap;
            }
            set
            {
                wordWrap = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the text, cut short with an ellipsis where it is wider than the label.
        /// </summary>
        public string TruncatedText
        {
            set
            {
                // Text that already fits is set unchanged.
                if (TextRenderer.MeasureText(value, this.Font).Width > this.Width)
                {
                    string text = value;
                    // Drops one character at a time from the end, measuring again on each pass,
                    // until the text plus the ellipsis fits. If no prefix fits, the text becomes
                    // just the ellipsis.
                    while (text.Length > 0 && TextRenderer.MeasureText(text + Ellipsis, this.Font).Width > this.Width)
                        text = text.Substring(0, text.Length - 1);
                    value = text + Ellipsis;
                }

                this.Text = value;
            }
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
            TextFormatFlags flags = wordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;

            // ContentAlignment has one bit per cell: 0x111 left, 0x222 centre, 0x444 right column;
            // 0x007 top, 0x070 middle, 0x700 bottom row.
            int align = (int)this.TextAlign;
            // Left and top need no flag, because they are TextRenderer's defaults. For example,
            // MiddleRight (0x040) matches 0x444, which gives Right, and matches 0x070, which gives
            // VerticalCenter.
            if ((align & 0x444) != 0)
                flags |= TextFormatFlags.Right;
            else if ((align & 0x222) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            if ((align & 0x700) != 0)
                flags |= TextFormatFlags.Bottom;
            else if ((align & 0x070) != 0)
                flags |= TextFormatFlags.VerticalCenter;

            // When offline, ForeColor is ignored and the text is drawn in the system grey.
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, offline ? SystemColors.GrayText : this.ForeColor, flags);
        }
    }
}
