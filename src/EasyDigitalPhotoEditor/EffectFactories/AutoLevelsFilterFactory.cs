/*
 * Stretches each colour channel of a bitmap so that about 0.6% of its pixels clip at each end of
 * that channel's histogram. It then draws the result of TransparentFilterFactory_last over a
 * premultiplied-alpha copy of the original. CreateImageAfterTransparentFilter1 redraws the input
 * as 32bpp ARGB and locks it. It then calls CollectInformation, which fills the histograms and the
 * per-channel input levels, and after that ProcessAutoLevelsFilter, which reads those levels to
 * remap every pixel into a second bitmap. The level arrays are shared state indexed by byte
 * position in the pixel (0 blue, 1 green, 2 red), so the two calls must run in that order.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor.EffectFactories
{
	class AutoLevelsFilterFactory
	{
		#region Own Members
		/// <summary>
		/// Low and high input levels per channel, indexed by the pixel's byte position (0 blue, 1
		/// green, 2 red); written by AutoColorLevelChannel_R/G/B and read by
		/// ProcessAutoLevelsFilter.
		/// </summary>
		int[] m_nInputLow = new int[3];
		int[] m_nInputHigh = new int[3];
		int m_nOutputLow, m_nOutputHigh;

		bool m_bAuto;

		bool m_bChannelR = false;
		bool m_bChannelG = false;
		bool m_bChannelB = false;

		/// <summary>
		/// One count per byte value 0..255, cleared at the start of every CollectInformation call.
		/// </summary>
		int[] m_HisGray = new int[256];
		int[] m_HisRed = new int[256];
		int[] m_HisGreen = new int[256];
		int[] m_HisBlue = new int[256];

		/// <summary>
		/// Bin range summed by GetCountR/G/B; CollectInformation sets it to 0..255, so the totals
		/// cover every bin and equal the pixel count.
		/// </summary>
		int m_nStart, m_nEnd;
		int m_nPixelNum;
		#endregion
		/// <summary>
		/// Strength as a percentage; 100 maps to a transparency level of 255 in
		/// CreateImageAfterTransparentFilter1.
		/// </summary>
		public int intPercentIntensivity=100;

		#region Constructor
		public AutoLevelsFilterFactory()
		{
			m_nOutputLow = 0;
			m_nOutputHigh = 255;
		}
		#endregion
		#region Own Methods
		/// <summary>
		/// Parameter order is R, B, G, and the caller passes pt[2], pt[0], pt[1] to match. The
		/// weights sum to 100, so the result stays within 0..255; for example R=G=B=200 gives 200.
		/// </summary>
		byte GetGrayscale(int R, int B, int G)
		{
			return (byte)((30.0f*R + 59.0f*G + 11.0f*B) / 100.0f);
		}
		/// <summary>
		/// Runs on the 32bpp ARGB data locked in CreateImageAfterTransparentFilter1 and steps 4
		/// bytes per pixel.
		/// </summary>
		protected unsafe void CollectInformation(BitmapData imageData)
		{
			m_nStart = 0;
			m_nEnd = 255;
			m_nPixelNum = 0;

			// inialize the arrays
			for (int i = 0; i < 256; i++)
				m_HisGray[i] = m_HisRed[i] = m_HisGreen[i] = m_HisBlue[i] = 0;

			// get image dimension
			int width = imageData.Width;
			int height = imageData.Height;
			m_nPixelNum = width*height;
			// align
			int offset = imageData.Stride - ((imageData.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;

			byte* pt = (byte*) imageData.Scan0.ToPointer();

			// do the job
			for (int y = 0; y < height; y++)
			{
				for ( int x = 0; x < width; x ++, pt+=4)
				{
					// Format32bppArgb stores each pixel in memory as B, G, R, A, so byte 0 is blue
					// and byte 2 is red.
					m_HisBlue[pt[0]]++;
					m_HisGreen[pt[1]]++;
					m_HisRed[pt[2]]++;
					m_HisGray[GetGrayscale(pt[2],pt[0],pt[1])]++;
				}
				pt += offset;
			}

			// Each argument is the channel's byte index, which becomes the slot in m_nInputLow and
			// m_nInputHigh.
			AutoColorLevelChannel_R(2);
			AutoColorLevelChannel_G(1);
			AutoColorLevelChannel_B(0);
		}
		int GetCountR()
		{
			int count = 0;
			for(int i = m_nStart; i<= m_nEnd; i++)
				count += m_HisRed[i];
			return count;
		}
		//---------------------------------------
		int GetCountG()
		{
			int count = 0;
			for(int i = m_nStart; i<= m_nEnd; i++)
				count += m_HisGreen[i];

			return count;
		}
		//---------------------------------------
		int GetCountB()
		{
			int count = 0;
			for(int i = m_nStart; i<= m_nEnd; i++)
				count += m_HisBlue[i];

			return count;
		}
		//---------------------------------------
		int GetValueCount_R(int nValue)
		{
			// The callers only pass 0..255, because their loops stop at i<255 and i>0 before
			// looking one bin ahead or behind.
			FClamp clamp = new FClamp();
			return m_HisRed[clamp.GetFClamp0255(nValue)];
		}
		//---------------------------------------
		int GetValueCount_G(int nValue)
		{
			FClamp clamp = new FClamp();
			return m_HisGreen[clamp.GetFClamp0255(nValue)];
		}
		//---------------------------------------
		int GetValueCount_B(int nValue)
		{
			FClamp clamp = new FClamp();
			return m_HisBlue[clamp.GetFClamp0255(nValue)];

		}
		//---------------------------------------
		public void AutoColorLevelChannel_R(int nIndex)
		{
			int total = GetCountR();
			if (0 == total)
			{
				// A zero total happens only for an image with no pixels; both levels become 0, and
				// the remap then skips its division.
				m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
				return;
			}

			// Full-range defaults, kept only if a loop below finishes without breaking.
			m_nInputLow[nIndex] = 0;
			m_nInputHigh[nIndex] = 255;

			int n = 0;
			int i = 0;

			// the low-input
			for (i = 0; i < 255; i++)
			{
				n += GetValueCount_R(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_R(i+1) ) / (double)total;

				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputLow[nIndex] = (i+1);
					break;
				}
			}

			// the high-input
			n = 0;
			i = 255;

			for (; i > 0; i--)
			{
				n += GetValueCount_R(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_R(i-1) ) / (double)total;
				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputHigh[nIndex] = (i-1);
					break;
				}
			}
		}

		//---------------------------------------
		public void AutoColorLevelChannel_G(int nIndex)
		{
			int total = GetCountG();
			if (0 == total)
			{
				m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
				return;
			}

			m_nInputLow[nIndex] = 0;
			m_nInputHigh[nIndex] = 255;

			int n = 0;
			int i = 0;
			// the low-input
			for (i = 0; i < 255; i++)
			{
				n += GetValueCount_G(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_G(i+1) ) / (double)total;
				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputLow[nIndex] = (i+1);
					break;
				}
			}

			// the high-input
			n = 0;
			i = 255;

			for (; i > 0; i--)
			{
				n += GetValueCount_G(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_G(i-1) ) / (double)total;
				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputHigh[nIndex] = (i-1);
					break;
				}
			}
		}

		//---------------------------------------
		public void AutoColorLevelChannel_B(int nIndex)
		{
			int total = GetCountB();
			if (0 == total)
			{
				m_nInputLow[nIndex] = m_nInputHigh[nIndex] = 0;
				return;
			}

			m_nInputLow[nIndex] = 0;
			m_nInputHigh[nIndex] = 255;

			int n = 0;
			int i = 0;
			// the low-input
			for (i = 0; i < 255; i++)
			{
				n += GetValueCount_B(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_B(i+1) ) / (double)total;
				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputLow[nIndex] = (i+1);
					break;
				}
			}

			// the high-input
			n = 0;
			i = 255;

			for (; i > 0; i--)
			{
				n += GetValueCount_B(i);
				double low = (double) n / (double)total;
				double high = (double) ( n + GetValueCount_B(i-1) ) / (double)total;

				if (System.Math.Abs(low-0.006) < System.Math.Abs(high-0.006))
				{
					m_nInputHigh[nIndex] = (i-1);
					break;
				}
			}
		}

		/// <summary>
		/// Remaps each channel as (p - low) / (high - low) * 255, rounded and passed through
		/// GetFClamp0255 before the byte cast. Example: low 20, high 220, p 120 gives 0.5 * 255 =
		/// 127.5, which rounds to 128. When high equals low, the division is skipped and v stays p
		/// - low.
		/// </summary>
		protected unsafe void ProcessAutoLevelsFilter(BitmapData imageData,BitmapData outputdata)
		{
			int width = imageData.Width;
			int height = imageData.Height;
			// Each offset comes from its own bitmap's stride, so the two pointers advance
			// independently at row ends.
			int n_offset = imageData.Stride - ((imageData.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;
			int n_outputoffset = outputdata.Stride - ((outputdata.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;

			byte* pt;
			byte* ptr_result;

			pt = (byte*)imageData.Scan0.ToPointer();
			ptr_result = (byte*) outputdata.Scan0.ToPointer();

			FClamp clamp = new FClamp();

			for ( int y = 0; y < height; y++ )
			{
				for (int x = 0; x < width; x++,pt+=4, ptr_result+=4)
				{
					double v = pt[2] - m_nInputLow[2];
					if (m_nInputHigh[2] != m_nInputLow[2])
						v /= (m_nInputHigh[2] - m_nInputLow[2]);

					clamp = new FClamp();
					ptr_result[2] = (byte)clamp.GetFClamp0255(FRound(v*255.0));

					v = pt[1] - m_nInputLow[1];
					if (m_nInputHigh[1] != m_nInputLow[1])
						v /= (m_nInputHigh[1] - m_nInputLow[1]);

					clamp = new FClamp();
					ptr_result[1] = (byte)clamp.GetFClamp0255(FRound(v*255.0));

					v = pt[0] - m_nInputLow[0];
					if (m_nInputHigh[0] != m_nInputLow[0])
						v /= (m_nInputHigh[0] - m_nInputLow[0]);

					clamp = new FClamp();
					ptr_result[0] = (byte)clamp.GetFClamp0255(FRound(v*255.0));
					// Alpha is always written as 255, so the output is opaque whatever the source
					// alpha.
					ptr_result[3] = 255;
				}

				pt += n_offset;
				ptr_result += n_outputoffset;
			}
		}

		/// <summary>
		/// Rounds half away from zero: 2.5 gives 3 and -2.5 gives -3; 0 takes the second branch and
		/// (int)(-0.5) gives 0.
		/// </summary>
		public int FRound(double x)
		{
			if (x>0.0) 
				return (int)(x+0.5);			

			return (int)(x-0.5);
		}
		#endregion	
        /// <summary>
        /// Returns Clone, a new bitmap owned by the caller; bmp2 and bmp3 are disposed here.
        /// </summary>
        public Image CreateImageAfterTransparentFilter1(Bitmap bmp11)
        {
            int width = bmp11.Width;
            int height = bmp11.Height;
            Rectangle vRect = new Rectangle(0, 0, bmp11.Width, bmp11.Height);
            System.Drawing.Bitmap Clone = bmp11.Clone(vRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Redrawing into a fresh Format32bppArgb bitmap ensures the pixel loops see 4 bytes
            // per pixel.
            Bitmap bmp2 = new Bitmap(bmp11.Width, bmp11.Height, PixelFormat.Format32bppArgb);
            Graphics g2 = Graphics.FromImage(bmp2);
            g2.DrawImage(bmp11, 0, 0, bmp11.Width, bmp11.Height);
            g2.Dispose();
            BitmapData bmpData1 = bmp2.LockBits(
                new Rectangle(0, 0, bmp2.Width, bmp2.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // lock
            if (bmpData1.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new System.ArgumentException();
            }


            // create new image
            Bitmap bmp3 = new Bitmap(bmp2.Width, bmp2.Height,
                PixelFormat.Format32bppArgb);
            BitmapData bmpData2 = bmp3.LockBits(
                new Rectangle(0, 0, bmp3.Width, bmp3.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // CollectInformation must come first, because it sets the input levels that
            // ProcessAutoLevelsFilter reads.
            CollectInformation(bmpData1);
            ProcessAutoLevelsFilter(bmpData1, bmpData2);

            // unlock
            bmp2.UnlockBits(bmpData1);
            // bmp3 is unlocked before it is handed to the transparency step and drawn.
            bmp3.UnlockBits(bmpData2);

            // Scales the percentage to 0..255; for example 50 gives (int)(2.55 * 50) = (int)127.5
            // = 127.
            int int_transparentlevel=(int)(255f/100f*intPercentIntensivity);
            TransparentFilterFactory_last tfFactory= new TransparentFilterFactory_last();
            tfFactory.int_TransparentLevel=int_transparentlevel;
            Graphics g = Graphics.FromImage(Clone);
            using (Image overlay = tfFactory.CreateImageAfterTransparentFilter1(bmp3))
                g.DrawImage(overlay, 0, 0, bmp3.Width, bmp3.Height);
            g.Dispose();

            bmp2.Dispose();
            bmp3.Dispose();
            // Forces a collection after the temporary bitmaps are released.
            System.GC.Collect();

            return Clone;
        }
    }
}
