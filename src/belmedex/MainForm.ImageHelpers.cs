using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace belmedex
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Lower-case hex MD5 of the file's bytes, or "" when the file cannot be read.
		/// </summary>
		public string GetMD5FromFileName(string strFullName)
		{
			try
			{
				using (FileStream fs = File.OpenRead(strFullName))
				using (MD5 md5 = MD5.Create())
				{
					byte[] hash = md5.ComputeHash(fs);
					StringBuilder sb = new StringBuilder(hash.Length * 2);
					foreach (byte b in hash)
						sb.Append(b.ToString("x2"));
					return sb.ToString();
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// The decoded picture for the formats GDI+ reads (BMP, GIF, JPG, PNG, TIF, ICO, WMF),
		/// else null. ext is the file's extension, with or without the dot. The picture is a
		/// copy, so the file is not kept open.
		/// </summary>
		public Image GetImageFromFileName2(string strFullName, string ext)
		{
			string e = (ext ?? "").TrimStart('.').ToUpperInvariant();
			if (!(ext_BMP.Contains(e) || ext_GIF.Contains(e) || ext_JPG.Contains(e) || ext_PNG.Contains(e)
				|| ext_TIF.Contains(e) || ext_ICO.Contains(e) || ext_WMF.Contains(e)))
			{
				return null;
			}
			try
			{
				using (FileStream fs = File.OpenRead(strFullName))
				using (Bitmap fromFile = new Bitmap(fs))
				{
					return new Bitmap(fromFile);
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// A new bitmap of exactly newWidth x newHeight with the whole image drawn into it at the
		/// best quality (ZoomMethods has only BestSlow). The source is left as it is.
		/// </summary>
		public Image GetResizedImageFromEnotherImage(Image inimage, int newWidth, int newHeight, ZoomMethods mode)
		{
			if (inimage == null) return null;
			if (newWidth < 1) newWidth = 1;
			if (newHeight < 1) newHeight = 1;

			Bitmap result = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			using (ImageAttributes attr = new ImageAttributes())
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.CompositingQuality = CompositingQuality.HighQuality;
				// Mirrored edges keep the border pixels from blending with transparent black.
				attr.SetWrapMode(WrapMode.TileFlipXY);
				g.DrawImage(inimage, new Rectangle(0, 0, newWidth, newHeight),
					0, 0, inimage.Width, inimage.Height, GraphicsUnit.Pixel, attr);
			}
			return result;
		}

		/// <summary>
		/// Unsharp mask: a Gaussian blur with standard deviation radius, then each colour channel
		/// gets amount * (original - blurred) added where that difference is above threshold.
		/// amount 1 adds the full difference. Returns a new bitmap; alpha is kept.
		/// </summary>
		public Image GetUnsharpMaskImageFromEnotherImage(Image inimage, float radius, float amount, int threshold)
		{
			if (inimage == null) return null;

			Bitmap result = new Bitmap(inimage.Width, inimage.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(inimage, new Rectangle(0, 0, result.Width, result.Height),
					0, 0, inimage.Width, inimage.Height, GraphicsUnit.Pixel);
			}
			if (radius <= 0 || amount == 0) return result;

			int w = result.Width;
			int h = result.Height;
			Rectangle rect = new Rectangle(0, 0, w, h);
			BitmapData bd = result.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			int stride = bd.Stride;
			byte[] src = new byte[stride * h];
			Marshal.Copy(bd.Scan0, src, 0, src.Length);

			// Normalised Gaussian kernel out to three standard deviations.
			int kr = Math.Max(1, (int)Math.Ceiling(radius * 3));
			float[] kernel = new float[2 * kr + 1];
			float sum = 0;
			for (int i = -kr; i <= kr; i++)
			{
				kernel[i + kr] = (float)Math.Exp(-(i * i) / (2.0 * radius * radius));
				sum += kernel[i + kr];
			}
			for (int i = 0; i < kernel.Length; i++) kernel[i] /= sum;

			// Separable blur of B, G and R: rows into tmp, then columns into blur. Edges repeat the
			// outermost pixel.
			float[] tmp = new float[w * h * 3];
			float[] blur = new float[w * h * 3];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					float b = 0, gg = 0, r = 0;
					for (int k = -kr; k <= kr; k++)
					{
						int xx = Math.Min(w - 1, Math.Max(0, x + k));
						int p = y * stride + xx * 4;
						float kv = kernel[k + kr];
						b += src[p] * kv;
						gg += src[p + 1] * kv;
						r += src[p + 2] * kv;
					}
					int t = (y * w + x) * 3;
					tmp[t] = b; tmp[t + 1] = gg; tmp[t + 2] = r;
				}
			}
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					float b = 0, gg = 0, r = 0;
					for (int k = -kr; k <= kr; k++)
					{
						int yy = Math.Min(h - 1, Math.Max(0, y + k));
						int t = (yy * w + x) * 3;
						float kv = kernel[k + kr];
						b += tmp[t] * kv;
						gg += tmp[t + 1] * kv;
						r += tmp[t + 2] * kv;
					}
					int o = (y * w + x) * 3;
					blur[o] = b; blur[o + 1] = gg; blur[o + 2] = r;
				}
			}

			byte[] dst = (byte[])src.Clone();
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int p = y * stride + x * 4;
					int o = (y * w + x) * 3;
					for (int c = 0; c < 3; c++)
					{
						float diff = src[p + c] - blur[o + c];
						if (Math.Abs(diff) > threshold)
						{
							int v = (int)Math.Round(src[p + c] + amount * diff);
							dst[p + c] = (byte)(v < 0 ? 0 : (v > 255 ? 255 : v));
						}
					}
				}
			}

			Marshal.Copy(dst, 0, bd.Scan0, dst.Length);
			result.UnlockBits(bd);
			return result;
		}

		/// <summary>
		/// The tile at its size in the saved mosaic: radius pixels for each cell it covers, so a
		/// landscape tile (3x2 cells) becomes 3*radius x 2*radius and a portrait one 2*radius x
		/// 3*radius. The tile comes already turned from GetBitmapWithTrans; raznost and
		/// strFullName do not change the picture.
		/// </summary>
		public Bitmap GetAdaptationHbitmapOfImage_EM(Bitmap tile, int radius, int raznost, string strFullName)
		{
			int cellsW = tile.Width >= tile.Height ? 3 : 2;
			int cellsH = tile.Width >= tile.Height ? 2 : 3;
			return (Bitmap)GetResizedImageFromEnotherImage(tile, cellsW * radius, cellsH * radius, ZoomMethods.BestSlow);
		}

		/// <summary>
		/// Megapixels of a w x h picture with one decimal and its unit, e.g. "6.0 MP".
		/// </summary>
		public string GetMegapixelSizeByVIO(int w, int h)
		{
			double mp = (double)w * h / 1000000.0;
			return mp.ToString("0.0") + " MP";
		}
	}
}
