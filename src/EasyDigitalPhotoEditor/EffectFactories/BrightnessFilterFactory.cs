/*
 * Brightens or darkens a bitmap through a 256-entry lookup table built in the constructor from the
 * given level. CreateImageAfterTransparentFilter1 redraws the source into a 32bpp ARGB copy and
 * locks it with a new destination bitmap. ProcessBrightnessFilter then maps each colour byte
 * through the table and writes full opacity. Changing m_nLevel later has no effect unless the
 * table is rebuilt.
 */
namespace EasyDigitalPhotoEditor.EffectFactories
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Windows.Forms;

    internal class BrightnessFilterFactory
    {
        /// <summary>
        /// Positive values push channels toward 255. Zero leaves them unchanged. Negative values
        /// scale them toward 0.
        /// </summary>
        public int m_nLevel;
        private int intMaxValue = 255;
        private int[] m_LUT = new int[256];


        /// <summary>
        /// Initializes a new instance of the <see cref="BrightnessFilterFactory"/> class.
        /// </summary>
        /// <param name="bright">The bright.</param>
        public BrightnessFilterFactory(int bright)
        {
            this.intMaxValue = this.intMaxValue;
            this.m_nLevel = bright;

            // create the LUT table for the values 0..255
            for (int i = 0; i <= 255; i++)
            {
                this.m_LUT[i] = this.InitLUTtable(i);
            }
        }
        
        /// <summary>
        /// Inits the LUT table.
        /// </summary>
        /// <param name="nLUTIndex">The LUT index.</param>
        /// <returns></returns>
        public int InitLUTtable(int nLUTIndex)
        {
            int n = -1;

            if (this.m_nLevel <= 0)
            {
                FClamp fClamp1 = new FClamp();
                // Integer division truncates toward zero. For example, level -100 and index 200
                // give 200 + (-20000/255) = 200 - 78 = 122, and level -255 maps every index to 0.
                n = fClamp1.GetFClamp0255(nLUTIndex + ((nLUTIndex * this.m_nLevel)) / this.intMaxValue);

            }
            else
            {
                FClamp fClamp1 = new FClamp();
                // The value moves up in proportion to its distance from 255. For example, level
                // 100 and index 100 give 100 + 155*100/255 = 100 + 60 = 160.
                n = fClamp1.GetFClamp0255(nLUTIndex + (255 - nLUTIndex) * this.m_nLevel / this.intMaxValue);
            }

            return n;
        }



        /// <summary>
        /// Processes the brightness filter.
        /// </summary>
        /// <param name="imageData">The image data.</param>
        /// <param name="outputdata">The outputdata.</param>
        protected unsafe void ProcessBrightnessFilter(BitmapData imageData, BitmapData outputdata)
        {
            int    width    = imageData.Width;
            int  height    = imageData.Height;

            // align
            int imgOffset = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);
            // Padding at each row end assumes 4 bytes per pixel unless the format is 8bpp indexed,
            // so the loop fits the 32bpp data the caller supplies.
            int outOffset = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);

            byte* ptr = (byte*)imageData.Scan0.ToPointer();
            byte* outPtr = (byte*)outputdata.Scan0.ToPointer();

            for (int y = 0; y < height; y++)         // height
            {
                // Bytes sit in blue, green, red, alpha order, so offset 2 is red. Alpha is forced
                // to 255, which drops any source transparency.
                for (int x = 0; x < width; x++)       	// width
                {
//R
outPtr[2] = (byte)this.m_LUT[ptr[2]];
//G
outPtr[1] = (byte)this.m_LUT[ptr[1]];
//B
outPtr[0] = (byte)this.m_LUT[*ptr];
//Alpha
outPtr[3] = 255;             

ptr += 4;
outPtr += 4;

                }
                ptr += imgOffset;
                outPtr += outOffset;

            }
        }
        public System.Drawing.Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
            // draw the source onto a 32bpp ARGB bitmap
            Bitmap bmpx = new Bitmap(bmp11.Width, bmp11.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Redrawing converts any source pixel format into the 32bpp ARGB layout the pixel loop
            // expects.
            Graphics g = Graphics.FromImage(bmpx);
            g.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
            g.Dispose();

            BitmapData src = bmpx.LockBits(new Rectangle(0, 0, bmpx.Width, bmpx.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            if (src.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new ArgumentException();
            }
            Bitmap dstbmp = new Bitmap(bmpx.Width, bmpx.Height, PixelFormat.Format32bppArgb);
            BitmapData dst = dstbmp.LockBits(new Rectangle(0, 0, dstbmp.Width, dstbmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            // Both bitmaps stay locked until the loop ends because it works on raw Scan0 pointers.
            this.ProcessBrightnessFilter(src, dst);
            bmpx.UnlockBits(src);
            dstbmp.UnlockBits(dst);
            bmpx.Dispose();
            return dstbmp;
        }
  
    }
}
