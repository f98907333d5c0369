/*
 * Captures the primary screen into a managed Bitmap through GDI. It gets the desktop DC, creates a
 * memory DC and a bitmap of the screen size compatible with it, and copies the screen into that
 * bitmap with BitBlt. The GDI bitmap is then turned into a Bitmap and the native handles are
 * released.
 */
using System;
using System.Drawing;

namespace belmedex
{
    public class CaptureScreen
    {
        public static Bitmap GetDesktopImage()
        {
            const int SM_CXSCREEN = 0;
            const int SM_CYSCREEN = 1;
            SIZE size;
            IntPtr hBitmap;
            IntPtr hDC = PlatformInvokeUSER32.GetDC(PlatformInvokeUSER32.GetDesktopWindow());
            IntPtr hMemDC = PlatformInvokeGDI32.CreateCompatibleDC(hDC);
            // System metrics 0 and 1 give the primary display's width and height in pixels.
            size.cx = PlatformInvokeUSER32.GetSystemMetrics(SM_CXSCREEN);
            size.cy = PlatformInvokeUSER32.GetSystemMetrics(SM_CYSCREEN);
            // A zero handle means the bitmap could not be created; in that case the method releases
            // both DCs and returns null.
            hBitmap = PlatformInvokeGDI32.CreateCompatibleBitmap(hDC, size.cx, size.cy);
            if (hBitmap != IntPtr.Zero)
            {
                // Selecting the bitmap into the memory DC makes it the BitBlt target. The previous
                // object is put back before the DC is deleted.
                IntPtr hOld = (IntPtr)PlatformInvokeGDI32.SelectObject(hMemDC, hBitmap);
                PlatformInvokeGDI32.BitBlt(hMemDC, 0, 0, size.cx, size.cy, hDC, 0, 0, PlatformInvokeGDI32.SRCCOPY);
                PlatformInvokeGDI32.SelectObject(hMemDC, hOld);
                PlatformInvokeGDI32.DeleteDC(hMemDC);
                PlatformInvokeUSER32.ReleaseDC(PlatformInvokeUSER32.GetDesktopWindow(), hDC);
                // FromHbitmap copies the pixels into a new GDI+ bitmap, so the GDI handle can be
                // deleted on the next line.
                Bitmap bmp = Bitmap.FromHbitmap(hBitmap);
                PlatformInvokeGDI32.DeleteObject(hBitmap);
                GC.Collect();
                return bmp;
            }
            PlatformInvokeGDI32.DeleteDC(hMemDC);
            PlatformInvokeUSER32.ReleaseDC(PlatformInvokeUSER32.GetDesktopWindow(), hDC);
            return null;
        }
    }
}
