using System.Drawing;
using System.Windows.Forms;

namespace belmedex
{
    /// <summary>
    /// A label that fills the part mVal / maxVal of its width as a progress bar behind its text.
    /// </summary>
    public class LabelWithBar : Label
    {
        private int m_mVal;
        private int m_maxVal;

        public LabelWithBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int mVal
        {
            get { return m_mVal; }
            set { m_mVal = value; Invalidate(); }
        }

        public int maxVal
        {
            get { return m_maxVal; }
            set { m_maxVal = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintBarAndText(e.Graphics, ClientRectangle, BackColor, ForeColor, Font, Text, TextAlign, m_mVal, m_maxVal);
        }

        /// <summary>
        /// Background, then the bar, then the text, so the text stays readable over the bar.
        /// </summary>
        internal static void PaintBarAndText(Graphics g, Rectangle r, Color back, Color fore, Font font,
            string text, ContentAlignment align, int value, int max)
        {
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, r);

            if (max > 0 && value > 0)
            {
                int w = (int)((long)r.Width * System.Math.Min(value, max) / max);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(110, SystemColors.Highlight)))
                    g.FillRectangle(b, r.X, r.Y, w, r.Height);
            }

            TextRenderer.DrawText(g, text, font, r, fore, GetTextFormatFlags(align));
        }

        private static TextFormatFlags GetTextFormatFlags(ContentAlignment align)
        {
            TextFormatFlags f = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;

            if ((align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
                f |= TextFormatFlags.Top;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                f |= TextFormatFlags.Bottom;
            else
                f |= TextFormatFlags.VerticalCenter;

            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                f |= TextFormatFlags.HorizontalCenter;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                f |= TextFormatFlags.Right;
            else
                f |= TextFormatFlags.Left;

            return f;
        }
    }

    /// <summary>
    /// The status strip form of LabelWithBar.
    /// </summary>
    public class ToolStripStatusLabelWithBar : ToolStripStatusLabel
    {
        private int m_mVal;
        private int m_maxVal;

        public int mVal
        {
            get { return m_mVal; }
            set { m_mVal = value; Invalidate(); }
        }

        public int maxVal
        {
            get { return m_maxVal; }
            set { m_maxVal = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            LabelWithBar.PaintBarAndText(e.Graphics, new Rectangle(Point.Empty, Size), BackColor, ForeColor, Font, Text, TextAlign, m_mVal, m_maxVal);
        }
    }
}
