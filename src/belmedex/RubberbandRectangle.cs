/*
 * Draws outline rectangles, a dotted grid and composition guides directly onto a Graphics surface
 * through GDI, using a raster mode set with SetROP2. Each drawing method follows the same order:
 * take the HDC, create a pen, select it and the stock null brush, draw, reselect the old objects,
 * delete the pen and release the HDC. The Graphics takes no other drawing between GetHdc and
 * ReleaseHdc.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace belmedex
{
	public class RubberbandRectangle
	{
        int NULL_BRUSH = 5;
        int R2_XORPEN = 7;

		private PenStyles penStyle;
		/// <summary>
		/// Passed as the pen colour; a COLORREF of 0 is black.
		/// </summary>
		private int BLACK_PEN=0;

		public RubberbandRectangle()
		{
			this.penStyle = PenStyles.PS_SOLID;
		}

		/// <summary>
		/// Pen style for DrawXORRectangle and DrawXORRectangleWithSize; the grid methods use fixed
		/// styles.
		/// </summary>
		public PenStyles PenStyle
		{
			get
			{
				return this.penStyle;
			}
			set
			{
				this.penStyle = value;
			}
		}

		[DllImport("gdi32.dll")]
		private static extern int SetROP2(IntPtr hdc, int enDrawMode);

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreatePen(PenStyles enPenStyle, int nWidth, int crColor);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);

		[DllImport("gdi32.dll")]
		private static extern void Rectangle(IntPtr hdc, int X1, int Y1, int X2, int Y2);

		[DllImport("gdi32.dll")]
		private static extern IntPtr GetStockObject(int brStyle);

		public void DrawXORRectangle(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hDC = grp.GetHdc();
			IntPtr hPen = CreatePen(this.penStyle, 1, this.BLACK_PEN);

			SetROP2(hDC, 10);
			IntPtr oldPen = SelectObject(hDC, hPen);
			// The stock null brush keeps Rectangle from filling the interior, so only the outline
			// is drawn.
			IntPtr oldBrush = SelectObject(hDC, GetStockObject(NULL_BRUSH));

			Rectangle(hDC, X1, Y1, X2, Y2);

			// The old objects go back in first, because a pen still selected into a DC must not be
			// deleted.
			SelectObject(hDC, oldBrush);
			SelectObject(hDC, oldPen);

			DeleteObject(hPen);

			grp.ReleaseHdc(hDC);

		}
		[DllImport("gdi32.dll")]
		private static extern void LineTo(IntPtr hdc,
		   int X,
		   int Y);
		[DllImport("gdi32.dll")]
		private static extern void MoveToEx(IntPtr hdc,
		   int X,
		   int Y,
		   IntPtr lpPoint);

		#region dot grid
		/// <summary>
		/// Draws dotted lines every 40 pixels over the area from (0, 0) to (X2, Y2).
		/// </summary>
		public void DrawXORDashLineGrid(Graphics grp, int X1, int Y1, int X2, int Y2)
		{
			IntPtr hDC = grp.GetHdc();
			IntPtr hPen = CreatePen(PenStyles.PS_DOT, 1, this.BLACK_PEN);

			SetROP2(hDC, 10);
			IntPtr oldPen = SelectObject(hDC, hPen);
			IntPtr oldBrush = SelectObject(hDC, GetStockObject(NULL_BRUSH));

			IntPtr dwPoint=new IntPtr();;

			int tw,th;
			int intValWid=40;
			tw=(int)(((float)X2/(float)intValWid)*intValWid);
			th=(int)(((float)Y2/(float)intValWid)*intValWid);

			tw=X2-tw;
			th=Y2-th;

			int xcorr,ycorr;

			xcorr=tw/2;
			ycorr=th/2;
			// Vertical lines start at xcorr and step by 40 while i stays below X2, each spanning
			// height Y2; the next loop does the same for horizontal lines.
			for ( int i = 0; i < X2; i+= intValWid )
			{
				MoveToEx( hDC,i+xcorr, 0,dwPoint);
				LineTo( hDC, (i+xcorr), Y2 );
			}
			for ( int i = 0; i < Y2; i+= intValWid )
			{
				MoveToEx( hDC, 0 ,i+ycorr ,dwPoint);
				LineTo( hDC, X2 , (i+ycorr) );
			}
			SelectObject(hDC, oldBrush);
			SelectObject(hDC, oldPen);

			DeleteObject(hPen);

			grp.ReleaseHdc(hDC);

		}
		#endregion
		#region two lines
		/// <summary>
		/// Outlines selrect with a solid pen, then switches to a dotted pen for the guides each
		/// flag turns on; boolFlip mirrors the golden triangles.
		/// </summary>
		public void DrawXORDashLineGrid2(Graphics grp,Rectangle selrect,bool boolGoldenSections,bool boolGoldenTriangles,bool boolRuleOfThirds,bool boolFlip)
		{
			IntPtr hDC = grp.GetHdc();
			IntPtr hPen = CreatePen(PenStyles.PS_SOLID, 1, this.BLACK_PEN);

			SetROP2(hDC, 10);
			IntPtr oldPen = SelectObject(hDC, hPen);
			IntPtr oldBrush = SelectObject(hDC, GetStockObject(NULL_BRUSH));
			
			

			Rectangle(hDC, selrect.X, selrect.Y,selrect.X+selrect.Width, selrect.Y+selrect.Height);

			// The solid pen is deselected and deleted before the dotted one is made; that
			// SelectObject returns the DC's original pen again, so the final restore is still
			// correct.
			SelectObject(hDC, oldPen);
			DeleteObject(hPen);


			hPen = CreatePen(PenStyles.PS_DOT, 1, this.BLACK_PEN);
			oldPen = SelectObject(hDC, hPen);

	
		IntPtr dwPoint=new IntPtr();

		// A zero lpPoint tells MoveToEx not to report the previous position.
		dwPoint = (IntPtr) 0;


		double goldenRatio=1.6180339;
		int btx,bty;

		// A 300-pixel width gives btx = (int)(300/1.618...) = 185, so the vertical guides sit at
		// X+185 and X+115, one from each side.
		btx=(int)(selrect.Width/goldenRatio);
		bty=(int)(selrect.Height/goldenRatio);

		int lxt,rxt;
		lxt=selrect.X+btx;
		rxt=selrect.X+selrect.Width-btx;
		int lxb,rxb;
		lxb=selrect.Y+bty;
		rxb=selrect.Y+selrect.Height-bty;

		if (boolGoldenSections)
		{


		
			MoveToEx( hDC,lxt, selrect.Y,dwPoint);
			LineTo( hDC, (lxt), (selrect.Y+selrect.Height) );

			MoveToEx( hDC,rxt, selrect.Y,dwPoint);
			LineTo( hDC, (rxt), (selrect.Y+selrect.Height) );

			MoveToEx( hDC,selrect.X, lxb,dwPoint);
			LineTo( hDC, (selrect.X+selrect.Width), (lxb) );

			MoveToEx( hDC,selrect.X, rxb,dwPoint);
			LineTo( hDC, (selrect.X+selrect.Width), (rxb) );
		}

		if (boolGoldenTriangles)
		{

			if (boolFlip)
			{

				// Draws a diagonal from top-left to bottom-right, plus lines from the other two
				// corners to the opposite edge, btx in from the left and from the right.
				MoveToEx( hDC,selrect.X, selrect.Y,dwPoint);
				LineTo( hDC, (selrect.X+selrect.Width),selrect.Y+selrect.Height );

				MoveToEx(hDC,selrect.X, selrect.Y+selrect.Height, dwPoint);
				LineTo(hDC, (selrect.X+btx),selrect.Y );

		
				MoveToEx(hDC,selrect.X+selrect.Width, selrect.Y, dwPoint);
				LineTo(hDC, (selrect.X+selrect.Width-btx),selrect.Y+selrect.Height );
		
			}
			else
			{

				// Draws a diagonal from bottom-left to top-right, then a line from top-left to the
				// bottom edge btx from the left, and one from the top edge btx from the right to
				// bottom-right.
				MoveToEx(hDC,selrect.X, selrect.Y+selrect.Height, dwPoint);
				LineTo(hDC, (selrect.X+selrect.Width),selrect.Y );

				MoveToEx(hDC,selrect.X, selrect.Y, dwPoint);
				LineTo(hDC, (selrect.X+btx),selrect.Y+selrect.Height );
		
				MoveToEx(hDC,selrect.X+selrect.Width-btx, selrect.Y, dwPoint);
				LineTo(hDC, (selrect.X+selrect.Width),selrect.Y+selrect.Height );
			}
		}


		// "Rules of thirds "
		if (boolRuleOfThirds)
		{
			double thirds=1.5;
			int btxT,btyT;

			// Dividing by 1.5 puts the lines at thirds: a width of 300 gives btxT = 200, so guides
			// fall at X+200 and X+100.
			btxT=(int)(selrect.Width/thirds);
			btyT=(int)(selrect.Height/thirds);

			int lxtT,rxtT;
			lxtT=selrect.X+btxT;
			rxtT=selrect.X+selrect.Width-btxT;
			int lxbT,rxbT;
			lxbT=selrect.Y+btyT;
			rxbT=selrect.Y+selrect.Height-btyT;



		
			MoveToEx( hDC,lxtT, selrect.Y,dwPoint);
			LineTo( hDC, (lxtT), (selrect.Y+selrect.Height) );

			MoveToEx( hDC,rxtT, selrect.Y,dwPoint);
			LineTo( hDC, (rxtT), (selrect.Y+selrect.Height) );

			MoveToEx( hDC,selrect.X, lxbT,dwPoint);
			LineTo( hDC, (selrect.X+selrect.Width), (lxbT) );

			MoveToEx( hDC,selrect.X, rxbT,dwPoint);
			LineTo( hDC, (selrect.X+selrect.Width), (rxbT) );
		}

		SelectObject(hDC, oldBrush);
		SelectObject(hDC, oldPen);

		DeleteObject(hPen);

		grp.ReleaseHdc(hDC);
		}
		#endregion
		/// <summary>
		/// Same as DrawXORRectangle, but the pen width comes from sizeofPen.
		/// </summary>
		public void DrawXORRectangleWithSize(Graphics grp, int X1, int Y1, int X2, int Y2,int sizeofPen)
		{
			IntPtr hDC = grp.GetHdc();

			IntPtr hPen = CreatePen(this.penStyle, sizeofPen, this.BLACK_PEN);

			SetROP2(hDC, 10);
			IntPtr oldPen = SelectObject(hDC, hPen);
			IntPtr oldBrush = SelectObject(hDC, GetStockObject(NULL_BRUSH));

			Rectangle(hDC, X1, Y1, X2, Y2);

			SelectObject(hDC, oldBrush);
			SelectObject(hDC, oldPen);

			DeleteObject(hPen);

			grp.ReleaseHdc(hDC);

		}


		/// <summary>
		/// Packs a GDI COLORREF with red in the low byte: RGB(255, 0, 0) is 0x0000FF and RGB(0, 0,
		/// 255) is 0xFF0000.
		/// </summary>
		private static int RGB(int R,int G,int B)
		{
			return (R|(G<<8)|(B<<16));
		}





	}
}
