/*
 * Declares the gdi32 functions that the screen capture calls to create and delete device contexts,
 * create and select bitmaps, and copy pixels with BitBlt. SRCCOPY is the raster operation for a
 * plain copy.
 */
using System;
using System.Runtime.InteropServices;

namespace belmedex
{
	public class PlatformInvokeGDI32
	{
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr DeleteDC(IntPtr hDc);

		/// <summary>
		/// Accepts any GDI object handle, whatever the parameter name says; the screen capture
		/// passes a bitmap handle.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr DeleteObject(IntPtr hDc);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		
		/// <summary>
		/// Returns the object that was selected before, so the caller can put it back before
		/// deleting the DC.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);
		
		public const int SRCCOPY = 0x00CC0020; // BitBlt dwRop parameter
	}
}
