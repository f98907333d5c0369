/*
 * Lowers the alpha of a source image by the green channel of a mask image and returns the result
 * as a new 32bpp ARGB bitmap. CreateImageAfterProcessMaskedImage redraws both inputs into ARGB
 * bitmaps of the source's size, locks them together with an empty output bitmap, and calls
 * ProcessMaskedImage, which writes each output pixel. The two intermediate bitmaps are disposed,
 * and the caller owns the returned one.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor
{
	class MaskedImage
	{

		public MaskedImage()
		{
		}
		//----------------------------------------------------------------------

		protected unsafe void ProcessMaskedImage(BitmapData inimage,
			BitmapData transparentMask,
			BitmapData data_outbmp)
		{
			// image information
			int width = inimage.Width;
			int height = inimage.Height;
			// Each bitmap's row padding, taken from its own stride, so the three pointers stay
			// aligned to row starts.
			int n_offset = data_outbmp.Stride - ((data_outbmp.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;
			int n_imageoffset = inimage.Stride - ((inimage.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;
			int n_maskOffset = transparentMask.Stride - ((transparentMask.PixelFormat==PixelFormat.Format8bppIndexed) ? width : width*4) ;

			// pointers
			byte* ptr_out;
			byte* ptr_image;
			byte* ptrMask;

			int x, y;
			int n_a;

			ptr_out = (byte*) data_outbmp.Scan0.ToPointer();
			ptr_image = (byte*) inimage.Scan0.ToPointer();
			ptrMask = (byte*) transparentMask.Scan0.ToPointer();

			for(y = 0; y < height; y++)
			{
				// Walks the mask with the source width and height; the mask copy is made at the
				// source's size, so a smaller mask leaves the rest of the source's alpha as it was.
				for(x = 0; x < width; x++, ptr_out += 4, ptr_image+=4, ptrMask +=4)
				{
					// get three image values
					ptr_out[2] = ptr_image[2];
					ptr_out[1] = ptr_image[1];
					ptr_out[0] = ptr_image[0];
					// Mask green is subtracted from source alpha and floored at 0: alpha 255 with
					// green 100 gives 155, and alpha 200 with green 255 gives 0.
					n_a = ptr_image[3] - ptrMask[1];
					if (n_a < 0)
						n_a = 0;
					ptr_out[3] = (byte) n_a;
				}

				ptr_out += n_offset;
				ptr_image += n_imageoffset;
				ptrMask += n_maskOffset;
			}
		}

		//-----------------------------------
		public Image CreateImageAfterProcessMaskedImage(Bitmap sourceImage,Bitmap MaskImage)
		{
			// create image
			Bitmap bmp11 = new Bitmap(sourceImage.Width, sourceImage.Height,
				PixelFormat.Format32bppArgb);
			Graphics g  = Graphics.FromImage(bmp11);
			// Nearest-neighbour interpolation copies pixels without blending neighbours.
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			g.DrawImage(sourceImage, 0, 0, sourceImage.Width, sourceImage.Height);
			g.Dispose();

			Bitmap Mask = new Bitmap(sourceImage.Width, sourceImage.Height,PixelFormat.Format32bppArgb);
			g  = Graphics.FromImage(Mask);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			// The mask is drawn at its own size, not stretched to the source's size.
			g.DrawImage(MaskImage, 0, 0, MaskImage.Width, MaskImage.Height);
			g.Dispose();

			Bitmap bmp2 = new Bitmap(sourceImage.Width, sourceImage.Height,
				PixelFormat.Format32bppArgb);

			BitmapData bmpData1 = bmp11.LockBits(
				new Rectangle(0, 0, bmp11.Width, bmp11.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			BitmapData bmpData2 = Mask.LockBits(
				new Rectangle(0, 0, Mask.Width, Mask.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			BitmapData bmpData3 = bmp2.LockBits(
				new Rectangle(0, 0, bmp2.Width, bmp2.Height),
				ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			ProcessMaskedImage(bmpData1,bmpData2,bmpData3);

			// Unlocks all three before the intermediates are disposed and bmp2 is returned.
			bmp2.UnlockBits(bmpData3);
			Mask.UnlockBits(bmpData2);
			bmp11.UnlockBits(bmpData1);

			bmp11.Dispose();
			Mask.Dispose();
			return bmp2;
		}
	}
}
