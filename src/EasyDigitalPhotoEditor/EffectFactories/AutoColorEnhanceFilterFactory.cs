/*
 * Stretches the colour strength of a bitmap over the full range and blends the result over a copy
 * of the source. Each pixel is inverted, and its smallest channel is taken out as a grey part. The
 * rest goes through HSV and back. CollectInformation first scans the whole image for the lowest
 * and highest V, and ProcessAutoColorFilter then maps each V linearly onto 0–1 before it rebuilds
 * the pixel. RGBtoHSV and HSVtoRGB pass values only through the shared h, s and v fields, so each
 * conversion must follow its partner for the same pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor.EffectFactories
{
	internal class  AutoColorEnhanceFilterFactory
	{

		/// <summary>
		/// Percentage scaled by 2.55 in CreateImageAfterTransparentFilter1 into the 0–255 level
		/// given to TransparentFilterFactory_last.
		/// </summary>
		public int intPercentIntensivity=100;
		private double FLT_EPSILON = 1.192092896e-07; /* smallest such that 1.0+FLT_EPSILON != 1.0 */
        /// <summary>
        /// Highest and lowest V over the whole image, set by CollectInformation and read by
        /// ProcessAutoColorFilter; the starting values 0 and 1 let the first pixel replace both.
        /// </summary>
        private double m_vhi;
        private double m_vlo;
        /// <summary>
        /// Scratch results of RGBtoHSV, each in 0–1, read and overwritten by the V stretch and
        /// HSVtoRGB.
        /// </summary>
        private double h,s,v;

		public AutoColorEnhanceFilterFactory()
		  {
		  }

		/// <summary>
		/// Converts channels in 0–255 to HSV. Traced: (200, 50, 0) gives v = 200/255, s = 1 and
		/// delta = 200/255; red is largest, so h = (50/255)/(200/255) = 0.25, then 0.25/6 ≈ 0.042.
		/// </summary>
		public void RGBtoHSV(double r_,double g_,double b_)
		  {
			int max=(int) Math.Max(r_,Math.Max(g_,b_));
			int min=(int) Math.Min(r_,Math.Min(g_,b_));
			double r = r_/255;
			double g = g_/255;
			double b = b_/255;

			double delta=((max-min)/255d);

			v=(max/255d);             

			// Equal channels have no hue, so s and h are zeroed and v alone carries the level.
			if(max==min)
			{
			  s=0;
			  h=0;
			  return;
			}
			else 
			{ 
			  // Both callers have already subtracted the minimum, so min is 0 here and s is 1 for
			  // every non-grey input.
			  s=(double)(max-min)/max;             
			}

			// The largest channel picks the hue sector (red near 0, green near 2, blue near 4),
			// offset by the scaled difference of the other two; on ties the first match wins.
			if(r_==max)
				h=(g-b)/delta;              
			else if(g_==max)
				h=2+(b-r)/delta;              
			else if(b_==max)
				h=4+(r-g)/delta;              

			h=h/6;             
			// Wraps h into 0–1; a negative result from the red branch gains 1.
			if(h<0)      
			{       
				h+=1; 
			} 
			else if(h>1)           	
			{       
				h-=1; 
			}

		  }

      /// <summary>
      /// Must run before ProcessAutoColorFilter: it walks every pixel with the same inversion and
      /// grey removal, only to record the V range.
      /// </summary>
      protected unsafe void CollectInformation(BitmapData imageData)
        {
           
            m_vhi = 0; // maximum value of V in whole image
            m_vlo = 1; // minimum value of V in whole image

            int width  = imageData.Width;
            int height = imageData.Height;
			// Padding bytes at the end of each row, added after the inner loop so src starts the
			// next row.
			int offset = imageData.Stride - ( imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

            byte * src = (byte*) imageData.Scan0.ToPointer( );

          
            int x, y;
            int r, g, b,min;
          

            for ( y = 0; y < height; y++)
            {
                for ( x = 0; x < width; x++)
                {
                    // Channels are inverted, and the smallest one is taken off so the hue part is
                    // measured without its grey part.
                    r = 255 - src[0];
                    g = 255 - src[1];
                    b = 255 - src[2];

                    min = r;

                    if (g<min)
                    {
                        min = g;
                    }
                    if (b<min)
                    {
                        min = b;
                    }

                    RGBtoHSV(r-min, g-min, b-min);

                    if (v > m_vhi)
                    {
                        m_vhi = v;
                    }
                    if (v < m_vlo)
                    {
                        m_vlo = v;
                    }

                    src += 4;
                        
                
                }
                src += offset;
            }

        
        }

        /// <summary>
        /// Traced: h ≈ 0.042, s = 1 and v = 200/255 give h*6 = 0.25, i = 0, f = 0.25, p = 0 and t =
        /// v*0.25, so case 0 returns about (200, 50, 0). Because h is scaled in place, each
        /// RGBtoHSV result supports one call.
        /// </summary>
        public RGB HSVtoRGB()
          {
            double p,q,t;
            double f;
            int i;
 
            if ( s < FLT_EPSILON)
            {
				return __DoubleRGB_to_RGB(v,v,v);
            }
            else
            {
                // An h of exactly 1 would give sector 6; resetting it to 0 keeps i in 0–5.
                if (h == 1)
                {
                    h = 0;
                }

                h *= 6;
                i = (int) h;
                f = h - i;

                p =  v * (1 - s);
                q = v * (1 - (s * f));
                t = v * (1 - (s * (1 - f)));

                switch( i)
                {
                    case 0:
                        return __DoubleRGB_to_RGB(v,t,p);

                    case 1:
                        return __DoubleRGB_to_RGB(q,v,p);

                    case 2:
                        return __DoubleRGB_to_RGB(p,v,t);

                    case 3:
                        return __DoubleRGB_to_RGB(p,q,v);

                    case 4:
                        return __DoubleRGB_to_RGB(t,p,v);

                    case 5:
                        return __DoubleRGB_to_RGB(v,p,q);
                    default:

                        return __DoubleRGB_to_RGB(0,0,0);
                
                }
            }
          }
        /// <summary>
        /// Scales each 0–1 value by 255 and truncates it, then passes it through
        /// FClamp.GetFClamp0255 before the byte cast.
        /// </summary>
        public RGB __DoubleRGB_to_RGB(double r,double g,double b)
        {
			RGB t = new RGB();

			FClamp fc=new FClamp();
			t.Red=(byte) fc.GetFClamp0255((int)(r*255));
			t.Green= (byte) fc.GetFClamp0255((int)(g*255));
			t.Blue= (byte) fc.GetFClamp0255((int)(b*255));
			return t;
        }


		/// <summary>
		/// Both buffers need 4 bytes per pixel and the same size, because both pointers step 4
		/// bytes across imageData's width and height.
		/// </summary>
		protected unsafe void ProcessAutoColorFilter(BitmapData imageData, BitmapData outputdata)
		{
			int width  = imageData.Width;
			int height = imageData.Height;
			int offset = imageData.Stride - ( imageData.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);
			int offset_out = outputdata.Stride - ( outputdata.PixelFormat == PixelFormat.Format8bppIndexed ? width : width * 4);

			byte * src = (byte*) imageData.Scan0.ToPointer( );
			byte * dst =(byte*) outputdata.Scan0.ToPointer( );

            int x, y;
            int r, g, b,min;
            RGB t;

            for ( y = 0; y < height; y++)
            {
                for ( x = 0; x < width; x++)
                {
                    r = 255 - src[0];
                    g = 255 - src[1];
                    b = 255 - src[2];

                    min = r;

					if (g<min)
					{
						min = g;
					}
					if (b<min)
					{
						min = b;
					}

                     RGBtoHSV(r-min, g-min, b-min);

                    // Linear stretch: with m_vlo = 0.2 and m_vhi = 0.6, v = 0.4 becomes 0.5. An
                    // image with one V throughout keeps V as it is and avoids a division by zero.
                    if (m_vhi!=m_vlo)
                    {
                        v = (v - m_vlo) / (m_vhi - m_vlo);
                    }

                    t = HSVtoRGB();


                   

                    r = t.Red;
                    g = t.Green;
                    b = t.Blue;

                    // Adds the grey part back, caps at 255, then undoes the inversion; alpha is
                    // written as fully opaque.
                    r += min;
                    if ( r > 255)
                        r = 255;

                    g += min;
                    if ( g > 255)
                        g = 255;

                    b += min;
                    if ( b > 255)
                        b = 255;
                    

                    dst[0] = (byte)( 255 - r );
                    dst[1] = (byte)( 255 - g );
                    dst[2] = (byte)( 255 - b );
                    dst[3] = 255;



                    src += 4;
                    dst += 4;
                }

                src += offset;
                dst += offset_out;
            }


		}


		/// <summary>
		/// Returns a new 32bppPArgb copy of bmp11 with the processed image blended over it; the
		/// caller owns the result.
		/// </summary>
		public System.Drawing.Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
		{
			Rectangle rect=new Rectangle(0,0,bmp11.Width,bmp11.Height);
			Bitmap bmp1=bmp11.Clone(rect,PixelFormat.Format32bppPArgb);

			// Redrawing bmp11 into a fresh 32bppArgb bitmap gives the pixel loops a 4-byte layout
			// whatever format the source has.
			Bitmap mbmp1=new Bitmap(bmp11.Width,bmp11.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
           
			Graphics gg=Graphics.FromImage(mbmp1);
			gg.DrawImage(bmp11,0,0,bmp11.Width,bmp11.Height);
			gg.Dispose();

				  
			System.Drawing.Imaging.BitmapData myBitmapData1 = mbmp1.LockBits(new Rectangle(0, 0, mbmp1.Width, mbmp1.Height),
				System.Drawing.Imaging.ImageLockMode.ReadWrite, mbmp1.PixelFormat);

			if(myBitmapData1.PixelFormat!=PixelFormat.Format32bppArgb)
				throw new ArgumentException();


			Bitmap mbmp4 = new Bitmap(mbmp1.Width, mbmp1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			BitmapData data4 = mbmp4.LockBits( new Rectangle(0, 0, mbmp4.Width, mbmp4.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

 




			this.CollectInformation(myBitmapData1);
		 
				   


			this.ProcessAutoColorFilter(myBitmapData1,data4);

					

			// Both bitmaps are unlocked before Graphics or the blend filter use them.
			mbmp1.UnlockBits(myBitmapData1);
			mbmp4.UnlockBits(data4);


            int intValdevice = (int)(2.55f * intPercentIntensivity);

			TransparentFilterFactory_last tt=new TransparentFilterFactory_last();
			tt.int_TransparentLevel=intValdevice;
			Graphics grmerge=Graphics.FromImage( bmp1);
			using (Image blended = tt.CreateImageAfterTransparentFilter1(mbmp4))
				grmerge.DrawImage(blended,0,0,mbmp4.Width,mbmp4.Height);
			grmerge.Dispose();
			mbmp1.Dispose();
			mbmp4.Dispose();

					

			return bmp1;





		}

		


	}
}
