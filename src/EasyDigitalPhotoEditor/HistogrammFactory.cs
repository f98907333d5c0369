/*
 * Counts how many pixels take each byte value in red, green, blue and a weighted grey, then draws
 * those four counts as line graphs on a new image. CreateBaseForHistogramm locks the bitmap as
 * 24bpp RGB, fills the four public arrays through GetHistogramm, and only then sets ready.
 * PrepareImageHistogramm draws the background for any state but draws the grid, markers and curves
 * only once ready is true. All curves share one vertical scale taken from the largest count of any
 * channel, either linear or log10. The begin and end levels mark an interval whose curve parts are
 * drawn with thicker pens.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor
{
	internal class HistogrammFactory
	{
		/// <summary>
		/// Set only after the arrays have been filled; PrepareImageHistogramm reads the arrays only
		/// when this is true.
		/// </summary>
		public bool  ready = false;
		public long[] Red;
		public long[] Green;
		public long[] Blue;
		public long[] Grey;

		public void CreateBaseForHistogramm(Bitmap bmp1)
		{
			// Locking with Format24bppRgb gives 3 bytes per pixel in B, G, R order, which is the
			// layout GetHistogramm walks.
			BitmapData bmpData1 = bmp1.LockBits(
				new Rectangle(0, 0, bmp1.Width, bmp1.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

			if (bmpData1.PixelFormat != PixelFormat.Format24bppRgb)
			{
				throw new ArgumentException();
			}

			// do histogram
			GetHistogramm(bmpData1);

			// unlock
			bmp1.UnlockBits(bmpData1);
			ready = true;
		}

		public Image PrepareImageHistogramm(int width, int height,
			bool bool_r, bool bool_g, bool bool_b, bool bool_all, bool bool_grey,
			bool log,int begin,int end)
		{
			Image image = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(image);
			// Maps the levels begin and end (0..255) to pixel columns; for example, width 510 and
			// begin 64 give (510/255)*64 = 128.
			int beginX = (int)(((float)width)/255 *begin);

			int endX=(int)(((float) width)/255*end);

			g.FillRectangle(new SolidBrush(Color.FromArgb(250,250, 250)), 0, 0, width, height);

			if (ready)
			{
				// find max according which log will be calculated
				long max = 0;
				// One maximum across all four channels, so the curves stay comparable on a shared
				// scale.
				for (int i = 0; i < 256; i++)
				{
					if (Red[i] > max)
						max = Red[i];
					if (Green[i] > max)
						max = Green[i];
					if (Blue[i] > max)
						max = Blue[i];
					if (Grey[i] > max)
						max = Grey[i];
				}

				float logMax = 0;
				if (log == true)
				{
					// In log mode the largest count reaches the full height, while a count of 1
					// (log10 = 0) sits on the bottom edge.
					logMax = (float)height / (float)Math.Log10((float)max);
				}
				else
				{
					logMax = (float)height / (float)max;
				}

				// Horizontal width of one bin.
				float w = (width / 256.0f);

				// liner axis
				for(int i = 0; i<256; i+=16)
				{
					g.DrawLine(new Pen(Color.FromArgb(210, 235,255), 1),
						(i*w), 0, (i*w), height);
					g.DrawLine(new Pen(Color.FromArgb(210, 235,255), 1),
						0, (i*height/256.0f), width, (i*height/256.0f));
				}

				// interval rectangle
				if (end != 255)
				{
					g.DrawLine(new Pen(Color.FromArgb(60, 50, 50), 1),
						endX, 0, endX, height);
				}
				if (begin!=0)
				{
					g.DrawLine(new Pen(Color.FromArgb(60, 50, 50), 1),
						beginX, 0, beginX, height);
				}

				// for antialiasing
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				Pen penRed = new Pen(Color.FromArgb(255, 51, 0), 2);
				Pen penRedLight = new Pen(Color.FromArgb(255, 219, 157), 1);

				Pen penGreen = new Pen(Color.FromArgb(0, 153, 0), 2);
				Pen penGreenLight = new Pen(Color.FromArgb(204, 255, 204), 1);

				Pen penBlue = new Pen(Color.FromArgb(0, 102, 204), 2);
				Pen penBlueLight = new Pen(Color.FromArgb(153, 204, 255), 1);

				Pen penGray = new Pen(Color.FromArgb(130, 130, 130), 2);
				Pen penGrayLight = new Pen(Color.FromArgb(130, 130, 130), 1);

				Pen penRed2 = new Pen(Color.FromArgb(255, 51, 0), 1);
				Pen penGreen2 = new Pen(Color.FromArgb(0, 153, 0), 1);
				Pen penBlue2 = new Pen(Color.FromArgb(0, 102, 204), 1);
				Pen penGray2 = new Pen(Color.FromArgb(170, 170, 170), 1);

				long newValueR;
				long newValueG;
				long newValueB;
				long newValueGrey;
				long lastY;
				long lastY2;
				long lastY3;
				long lastY4;
				// last values
				if (log == true)
				{
					newValueR = height - (long)(Math.Log10((float)Red[0]) * logMax);
					newValueG = height - (long)(Math.Log10((float)Green[0]) * logMax);
					newValueB = height - (long)(Math.Log10((float)Blue[0]) * logMax);
					newValueGrey = height - (long)(Math.Log10((float)Grey[0]) * logMax);

					lastY = Red[0] == 0 ? height : height - (long)(Math.Log10((float)Red[0]) * logMax);
					lastY2 = Green[0] == 0 ? height : height - (long)(Math.Log10((float)Green[0]) * logMax);
					lastY3 = Blue[0] == 0 ? height : height - (long)(Math.Log10((float)Blue[0]) * logMax);
					lastY4 = Grey[0] == 0 ? height : height - (long)(Math.Log10((float)Grey[0]) * logMax);
				}
				else
				{
					newValueR = height - (long)(Red[0]*logMax);
					newValueG = height - (long)(Green[0]*logMax);
					newValueB = height - (long)(Blue[0]*logMax);
					newValueGrey = height - (long)(Grey[0]*logMax);

					lastY = height - (long)(Red[0]*logMax);
					lastY2 = height - (long)(Green[0]*logMax);
					lastY3 = height - (long)(Blue[0]*logMax);
					lastY4 = height - (long)(Grey[0]*logMax);
				}

				// Previous x starts at 1 while bin 0 sits at x 0, so the first segment of each
				// curve is a short stub from x 1 to x 0.
				long lastX = 1;
				long xValue=1;


				long lastX2 = 1;
				long xValue2=1;
				long lastX3 = 1;
				long xValue3=1;
				long lastX4 = 1;
				long xValue4=1;

				for (int i = 0; i < 256; i++)
				{
					xValue=(long)(i * w);
					xValue2=(long)(i * w);
					xValue3=(long)(i * w);
					xValue4=(long)(i * w);

					if (log == true)
					{
						// In log mode a zero count is drawn on the bottom edge, since Log10(0) has
						// no finite value.
						newValueR=height; 
						newValueG=height; 
						newValueB=height; 
						newValueGrey=height;

						if (Red[i] != 0)
							newValueR = height - (long)(Math.Log10((float)Red[i]) * logMax);
						if (Green[i] != 0)
							newValueG = height - (long)(Math.Log10((float)Green[i]) * logMax);
						if (Blue[i] != 0)
							newValueB = height - (long)(Math.Log10((float)Blue[i]) * logMax);
						if (Grey[i] != 0)
							newValueGrey = height - (long)(Math.Log10((float)Grey[i]) * logMax);
					}
					else
					{
						// Linear example: height 100 and max 400 give a scale of 0.25, so a count
						// of 200 is drawn at y = 100 - 50 = 50.
						newValueR = height - (long)(Red[i] * logMax);
						newValueG = height - (long)(Green[i] * logMax);
						newValueB = height - (long)(Blue[i] * logMax);
						newValueGrey = height - (long)(Grey[i] * logMax);
					}

					// Any drawing exception is swallowed; the previous point still advances below,
					// so the next segment starts from this bin.
					try
					{
						// chosen interval for white and black
						if (end!=255 || begin!=0)
						{
							// Strict comparisons, so bins exactly on beginX or endX use the thin
							// pens.
							if ( (xValue > beginX) &&
								(xValue < endX) )
							{
								// all in Interval
								if (bool_r == true || bool_all == true)
									g.DrawLine(penRed, lastX, lastY,
										xValue, newValueR);
								if (bool_g == true || bool_all == true)
									g.DrawLine(penGreen, lastX2,
										lastY2, xValue2,
										newValueG);
								if (bool_b == true || bool_all == true)
									g.DrawLine(penBlue, lastX3, lastY3,
										xValue3, newValueB);
								if (bool_grey == true || bool_all == true)
									g.DrawLine(penGray, lastX4, lastY4,
										xValue4, newValueGrey);
							}
							else
							{
								if (bool_r == true || bool_all == true)
									g.DrawLine(penRed2, lastX, lastY,
										xValue, newValueR);
								if (bool_g == true || bool_all == true)
									g.DrawLine(penGreen2, lastX2, lastY2,
										xValue2, newValueG);
								if (bool_b == true || bool_all == true)
									g.DrawLine(penBlue2, lastX3, lastY3,
										xValue3, newValueB);
								if (bool_grey == true || bool_all == true)
									g.DrawLine(penGray2, lastX4, lastY4,
										xValue4, newValueGrey);
							}
						}
						else
						{
							//regular mode, no interval
							if (bool_r == true || bool_all == true)
								g.DrawLine(penRed, lastX, lastY, xValue, newValueR);
							if (bool_g == true || bool_all == true)
								g.DrawLine(penGreen, lastX2, lastY2, xValue2, newValueG);
							if (bool_b == true || bool_all == true)
								g.DrawLine(penBlue, lastX3, lastY3, xValue3, newValueB);
							if (bool_grey == true || bool_all == true)
								g.DrawLine(penGray, lastX4, lastY4, xValue4, newValueGrey);
						}
					}
					catch
					{
					}

					// Each segment joins the previous bin's point to this bin's point.
					lastX = xValue;
					lastY = newValueR;
					lastX2 = xValue2;
					lastY2 = newValueG;
					lastX3 = xValue3;
					lastY3 = newValueB;
					lastX4 = xValue4;
					lastY4 = newValueGrey;
				}
			}
			g.Dispose();
			return image;
		}

		//--------------------------------------------------------------------
		private unsafe void GetHistogramm(BitmapData imageData)
		{
			Red = new long[256];
			Green = new long[256];
			Blue = new long[256];
			Grey = new long[256];

			for (int i = 0; i < 256; i++)
			{
				Red[i] = 0;
				Green[i] = 0;
				Blue[i] = 0;
				Grey[i] = 0;
			}

			// do calculation
			int width = imageData.Width;
			int height = imageData.Height;
			// Padding after the width*3 pixel bytes of each row, skipped to reach the next row.
			int offset = imageData.Stride - width * 3;
			byte* pt = (byte*)imageData.Scan0.ToPointer();

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++,pt+=3)
				{
					// increase pixel count of r,g,b values
					Red[pt[2]]++;
					Green[pt[1]]++;
					Blue[pt[0]]++;
					// Weights sum to 1024, so the result stays within 0..255 and the byte cast
					// never wraps.
					Grey[(byte)(
						(pt[0]*117 + pt[1]*601 + pt[2]*306) / 1024)]++;
				}
				pt += offset;
			}
		}
	}
}
