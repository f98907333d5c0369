/*
 * Returns a copy of an image in which every pixel keeps its color but gets one fixed alpha value.
 * The source is first redrawn into a 32bpp ARGB bitmap, so each pixel occupies 4 bytes in blue,
 * green, red, alpha order whatever the input format was. That intermediate and a new ARGB output
 * are locked, ProcessTransparentFilter copies the color bytes and writes the alpha, and then both
 * are unlocked. The intermediate bitmap is disposed, and the caller receives the output.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    class TransparentFilterFactory_last
    {
        /// <summary>
        /// Written into the alpha byte through a byte cast, so 0 is fully transparent, 255 is
        /// opaque and only the low 8 bits count (300 becomes 44).
        /// </summary>
        public int int_TransparentLevel;

        public TransparentFilterFactory_last()
        {
            int_TransparentLevel = 0;
        }

        protected unsafe void ProcessTransparentFilter(BitmapData imageData, BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;

            // At 4 bytes per pixel a 32bpp row is already a multiple of 4 bytes, so this pad
            // normally comes out as 0.
            int imageLinePad = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
            int outputLinePad = outputdata.Stride - (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

            byte* ptrMask, ptrOut;
     

            ptrMask = (byte*)imageData.Scan0.ToPointer();
            ptrOut = (byte*)outputdata.Scan0.ToPointer();
            for (int y = 0; y < height; ++y)
            {

                for (int x = 0; x < width; ++x)
                {
                    ptrOut[2] = ptrMask[2];
                    ptrOut[1] = ptrMask[1];
                    ptrOut[0] = ptrMask[0];
                    // Offset 3 is the alpha byte in 32bpp ARGB memory order.
                    ptrOut[3] = (byte)int_TransparentLevel;

                    ptrMask = ptrMask + 4;
                    ptrOut = ptrOut + 4;
                }
                   ptrMask += imageLinePad;
                ptrOut += outputLinePad;

            }
        }
       
            
          
        public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
            // Redrawing into a 32bpp ARGB bitmap makes the LockBits below get 4-byte pixels for
            // any source format. Nearest-neighbor drawing at the same size copies pixels without
            // blending.
            Bitmap bmp = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
            g.Dispose();

            BitmapData imageData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            if (imageData.PixelFormat != PixelFormat.Format32bppArgb)
              {
                throw new ArgumentException();
            }

            Bitmap output = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
            BitmapData outputdata = output.LockBits(new Rectangle(0, 0, output.Width, output.Height),
                  ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            ProcessTransparentFilter(imageData, outputdata);

            bmp.UnlockBits(imageData);
            output.UnlockBits(outputdata);
            // Only the intermediate bitmap is disposed here; bmp11 and the returned output stay
            // with the caller.
            bmp.Dispose();

            return output;
        }  }

}
