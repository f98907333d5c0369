/*
 * Produces a tinted copy of a bitmap by pointer arithmetic over locked pixel buffers. Each public
 * method locks the source and a new output bitmap as 24bpp, hands both BitmapData objects to its
 * protected loop, then unlocks both and returns the output. In SepiaFilterFactory the loop turns
 * each pixel into a luminance gray and shifts its channels by offsets scaled from int_SepiaLevel.
 * In SepiaFilterFactory222 the loop writes zero into every channel instead. The source pixels are
 * only read, never written.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    class SepiaFilterFactory
    {
        /// <summary>
        /// Tint strength, read on every pixel; 0 gives plain gray. With 20 the offsets are red
        /// +19.12, green -5.44 and blue -22.1, so a gray of 100 becomes R 119, G 94, B 77 after
        /// truncation to byte.
        /// </summary>
        public int int_SepiaLevel;

        public SepiaFilterFactory()
        {
            int_SepiaLevel = 0;
        }

        protected unsafe void ProcessSepiaFilter(BitmapData imageData, BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;

            // Stride is the byte length of one row in the buffer and can exceed the pixel bytes.
            // For 24bpp a row holds width*3 bytes, so width 10 with stride 32 leaves a pad of 2
            // bytes to skip at each row end.
            int imageLinePad = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 3);
            int outputLinePad = outputdata.Stride - (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 3);

            byte* ptrMask, ptrOut;
            byte gray;

            ptrMask = (byte*)imageData.Scan0.ToPointer();
            ptrOut = (byte*)outputdata.Scan0.ToPointer();

            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    // These offsets depend only on int_SepiaLevel, not on the pixel, so every
                    // pixel gets the same shift.
                    double red = int_SepiaLevel * 0.956;
                    double green = int_SepiaLevel * 0.272;
                    double blue = int_SepiaLevel * 1.105;

                    // compute gray level
                    gray = (byte)(0.299 * ptrMask[2] + 0.587 * ptrMask[1] + 0.114 * ptrMask[0]);

                    // In 24bpp memory the byte order is blue, green, red, so [2] is red. Red is
                    // clamped at 255 and the other two channels at 0, which keeps the sums inside
                    // a byte. Example: gray 250 with red offset 19.12 gives 255, not an overflowed
                    // value.
                    ptrOut[2] = (byte)((gray > 255 - red) ? 255 : gray + red);
                    ptrOut[1] = (byte)((gray < green) ? 0 : gray - green);
                    ptrOut[0] = (byte)((gray < blue) ? 0 : gray - blue);

                    //set pointers
                    ptrMask = ptrMask + 3;
                    ptrOut = ptrOut + 3;
                }
                // Skips the row padding so both pointers land on the first pixel of the next row.
                ptrMask += imageLinePad;
                ptrOut += outputLinePad;
            }
        }

        /// <summary>
        /// The source is locked as 24bpp ReadWrite; GDI+ converts to that layout if the bitmap is
        /// stored differently. The Scan0 pointers used by the loop stay valid only between LockBits
        /// and UnlockBits, so processing must run between them.
        /// </summary>
        public Image CreateImageAfterSepiaFilter_last(Bitmap bmp1)
        {
            BitmapData imageData = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

           
            if (imageData.PixelFormat != PixelFormat.Format24bppRgb)
            {
                 throw new ArgumentException();
            }
          
            // The output is created in the default pixel format but locked as 24bpp, so the loop
            // can write 3-byte pixels. GDI+ converts them back on UnlockBits.
            Bitmap output = new Bitmap(bmp1.Width, bmp1.Height);
            BitmapData outputdata = output.LockBits(new Rectangle(0, 0, output.Width, output.Height),
                  ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            if (outputdata.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException();
            }
            
            ProcessSepiaFilter(imageData, outputdata);

            bmp1.UnlockBits(imageData);
            output.UnlockBits(outputdata);

            return output;
        }  }




    /// <summary>
    /// Uses the same locking and row-walking path as SepiaFilterFactory, but every output pixel is
    /// set to 0,0,0. The result is a black image the size of the source, and int_SepiaLevel is
    /// never read.
    /// </summary>
    class SepiaFilterFactory222
    {
        public int int_SepiaLevel;

        public SepiaFilterFactory222()
        {
            int_SepiaLevel = 0;
        }

        protected unsafe void ProcessSepiaFilter222(BitmapData imageData, BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;

            int imageLinePad = imageData.Stride - (imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 3);
            int outputLinePad = outputdata.Stride - (outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 3);

            byte* ptrMask, ptrOut;
            ptrMask = (byte*)imageData.Scan0.ToPointer();
            ptrOut = (byte*)outputdata.Scan0.ToPointer();
            for (int y = 0; y < height; ++y)
            {
                
                for (int x = 0; x < width; ++x)
                    {
                        ptrOut[2] =(byte)0;
                        ptrOut[1] = (byte)0;
                        ptrOut[0] = (byte)0;

                        ptrMask = ptrMask + 3;
                        ptrOut = ptrOut + 3;
                    }
                    ptrMask += imageLinePad;
                    ptrOut += outputLinePad;
                }
        
        }
        public Image CreateImageAfterSepiaFilter1(Bitmap bmp1)
        {
            BitmapData imageData = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            if (imageData.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException();
            }
            Bitmap output = new Bitmap(bmp1.Width, bmp1.Height);
            BitmapData outputdata = output.LockBits(new Rectangle(0, 0, output.Width, output.Height),
                  ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            if (outputdata.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new ArgumentException();
            }
            
         
            ProcessSepiaFilter222(imageData, outputdata);

            bmp1.UnlockBits(imageData);
            output.UnlockBits(outputdata);
         
            return output;
        }
    }
}
