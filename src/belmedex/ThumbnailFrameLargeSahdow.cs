/*
 * Builds a frame bitmap of any requested size by copying the four corner quadrants of the bundled
 * frame image into a new bitmap at 1:1 scale. The constructor stores that image in static src and
 * sets Instance, so one must be constructed before GetFrame is called.
 */
using System.Drawing;
namespace belmedex
{
    class ThumbnailFrameLargeSahdow
    {
        public static ThumbnailFrameLargeSahdow Instance;

        public static Bitmap src;
        public int frame_add_left = 10;
        int frame_add_right = 14;
        public int frame_add_top = 10;
        int frame_add_bottom = 14;

        public int width_add;
        public int height_add;

        public ThumbnailFrameLargeSahdow()
        {
            src = belmedex.Resource.framelarge;
            Instance = this;
            // The frame adds 24 pixels to width (10 left plus 14 right) and 24 to height.
            width_add = frame_add_left + frame_add_right;
            height_add = frame_add_top + frame_add_bottom;
        }

        public Bitmap GetFrame(int width, int height)
        {
            int w = width;
            int h = height;
            Bitmap dim = new Bitmap(w, h);
            // For odd sizes, the right and bottom halves take the extra pixel: width 101 gives wL
            // 50 and wR 51.
            int wL = w / 2;
            int wR = (w - wL);


            int hL = h / 2;
            int hD = h - hL;

            Rectangle r1 = new Rectangle(0, 0, wL, hL);
            Rectangle r2 = new Rectangle(wL, 0, wR, hL);

            Rectangle r3 = new Rectangle(0, hL, wL, hD);
            Rectangle r4 = new Rectangle(wL, hL, wR, hD);

            Graphics f = Graphics.FromImage(dim);

            f.DrawImage(src, r1, 0, 0, wL, hL, GraphicsUnit.Pixel);
            // Right and bottom quadrants are read from the source's far edges, so its borders land
            // on the new bitmap's edges.
            f.DrawImage(src, r2, src.Width-wR, 0, wR, hL, GraphicsUnit.Pixel);

            f.DrawImage(src, r3, 0,src.Height-hD, wL, hD, GraphicsUnit.Pixel);
            f.DrawImage(src, r4, src.Width - wR, src.Height-hD, wR, hD, GraphicsUnit.Pixel);

            f.Dispose();

            return dim;
        }


    }
}
