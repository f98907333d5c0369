using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace belmedex
{
    /// <summary>
    /// Shows one image as large as fits in the control, keeping its proportions and centred on
    /// the control's background.
    /// </summary>
    public class MyDrawingBoard : Control
    {
        private Image image;
        private Rectangle fittedRect = Rectangle.Empty;

        public MyDrawingBoard()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The image shown. Call fittoscreen after setting it.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Works out where the image fits in the control and repaints.
        /// </summary>
        public void fittoscreen()
        {
            fittedRect = Rectangle.Empty;
            if (image != null && image.Width > 0 && image.Height > 0 && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                double zoom = System.Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height);
                int w = System.Math.Max(1, (int)(image.Width * zoom));
                int h = System.Math.Max(1, (int)(image.Height * zoom));
                fittedRect = new Rectangle((ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
            }
            Invalidate();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            fittoscreen();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (image != null && fittedRect.Width > 0)
            {
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                e.Graphics.DrawImage(image, fittedRect);
            }
            base.OnPaint(e);
        }
    }
}
