namespace EasyDigitalPhotoEditor
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Maps each 24bpp pixel's channels onto int_PosterizeLevel evenly spaced tones between 0 and
    /// 255; a level below 2 gives the 2 tones of level 2.
    /// </summary>
    internal class PosterizeFilterFactory
    {
        public int int_PosterizeLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PosterizeFilterFactory"/> class.
        /// </summary>
        public PosterizeFilterFactory()
        {
            this.int_PosterizeLevel = 0;
        }

        /// <summary>
        /// Processes the posterize filter.
        /// </summary>
        /// <param name="imageData">The image data.</param>
        /// <param name="outputdata">The outputdata.</param>
        protected unsafe void ProcessPosterizeFilter(BitmapData imageData, BitmapData outputdata)
        {
            int    width    = imageData.Width;
            int  height    = imageData.Height;

            // align
            int    imgOffset  = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 3);
            int    outOffset  = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 3);

            byte*  ptr  = (byte*)imageData.Scan0.ToPointer();
            byte*  outPtr  = (byte*)outputdata.Scan0.ToPointer();
            long POSTERIZE_LEVEL;

            decimal POST_DETAIL_ONE;
            decimal NUM_DIVISIONS;           // width of each input band
            byte[] POSTERIZE_VALUES_RED, POSTERIZE_VALUES_GREEN, POSTERIZE_VALUES_BLUE;      // holds the posterization map
            int i;                       // loop

            // Example with level 4: the output tones are 255/3 = 85 apart (0, 85, 170, 255), and
            // the input bands are 256/4 = 64 wide. One tone or none has no spacing, so at least 2.
            POSTERIZE_LEVEL = Math.Max(int_PosterizeLevel, 2);
            POST_DETAIL_ONE = new decimal(0xff) / (POSTERIZE_LEVEL - 1L);
            NUM_DIVISIONS = new decimal(256) / POSTERIZE_LEVEL;
            // Each table has one slot per tone, and the band index below never passes the last.
            POSTERIZE_VALUES_RED = new byte[POSTERIZE_LEVEL];
            POSTERIZE_VALUES_GREEN = new byte[POSTERIZE_LEVEL];
            POSTERIZE_VALUES_BLUE = new byte[POSTERIZE_LEVEL];

            i = 0;
            // Rounding each step gives the output tone for each band, so with level 4 the index
            // runs 0..3. Counted by index, because the summed steps can pass 255 by a hair
            // (level 8) and would leave the last tone out.
            for (decimal rT = 0; i < POSTERIZE_LEVEL; rT += POST_DETAIL_ONE)
            {
POSTERIZE_VALUES_RED[i] = (byte)(int)Math.Round(rT);
POSTERIZE_VALUES_GREEN[i] = (byte)(int)Math.Round(rT);
POSTERIZE_VALUES_BLUE[i] = (byte)(int)Math.Round(rT);
i++;
            }

            for (int y = 0; y < height; y++)         // height
            {
                for (int x = 0; x < width; x++)       	// width
                {
byte r, g, b;
// The cast truncates, so a channel of 200 with 64-wide bands lands in band 3 (200/64 = 3.125) and
// becomes 255.
r = (byte)((decimal)ptr[2] / Math.Ceiling(NUM_DIVISIONS));
g = (byte)((decimal)ptr[1] / Math.Ceiling(NUM_DIVISIONS));
b = (byte)((decimal)(*ptr) / Math.Ceiling(NUM_DIVISIONS));
outPtr[2] = POSTERIZE_VALUES_RED[r];
outPtr[1] = POSTERIZE_VALUES_GREEN[g];
outPtr[0] = POSTERIZE_VALUES_BLUE[b];

// Three bytes per pixel, stored blue, green, red.
ptr += 3;
outPtr += 3;
                }
                // Skips the row padding, because Stride can exceed width * 3.
                ptr += imgOffset;
                outPtr += outOffset;

            }
        }

        /// <summary>
        /// Creates the image after posterize filter1.
        /// </summary>
        /// <param name="bmp1">The BMP1.</param>
        /// <returns></returns>
        public System.Drawing.Image CreateImageAfterPosterizeFilter1(Bitmap bmp1)
        {
            // The lock converts the source to 24bpp, which is the layout ProcessPosterizeFilter
            // walks.
            BitmapData src = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            if (src.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException();
            }
            Bitmap dst = new Bitmap(bmp1.Width, bmp1.Height);
            BitmapData dst2 = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            if (dst2.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException();
            }
            // Both bitmaps must stay locked until processing ends, because the filter writes
            // through raw pointers.
            try
            {
                this.ProcessPosterizeFilter(src, dst2);
            }
            finally
            {
                bmp1.UnlockBits(src);
                dst.UnlockBits(dst2);
            }
            return dst;
        }
    }
}
