/*
 * Lays out a mosaic by covering a small bitmap with six-cell tiles chosen from candidate images,
 * where each pixel of the bitmap is one grid cell. The constructor converts every pixel to CIE Lab
 * and stores it in masterImagePixels, the grid that every later method reads and several of them
 * write. It also builds nearest-neighbour enlargements of the bitmap. MathMultiPhoto fills the
 * grid row by row with 2-wide, 3-tall (portrait) and 3-wide, 2-tall (album) tiles, picking the
 * smallest squared Lab distance, and records each tile on its top-left anchor cell.
 * GetFullMiddleColorForRGBCorrection must run before GetRGBraznost; CreateArrayOfOutputImages then
 * lists the tiles by raznost and points each cell at its tile's index, which GetPermission uses to
 * detect repeated images nearby.
 */
namespace belmedex
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Drawing.Imaging;
	
	public class MasterImage
	{
		public string    fullname;

		/// <summary>
		/// Grid size in cells, equal to the pixel size of the bitmap given to the constructor;
		/// masterImagePixels has exactly these dimensions.
		/// </summary>
		public int width;
        public int height;
		public Bitmap data;

		/// <summary>
		/// Five copies of data enlarged by 1, 2, 4, 8 and 16 in each direction; index i holds scale
		/// 2^i.
		/// </summary>
		public Bitmap[] dataWithZoom;

		public int 		id;
		/// <summary>
		/// Per-cell state indexed [x, y]: Lab colour in middleR/middleG/middleB, the busy flag, the
		/// tile anchored here and, after CreateArrayOfOutputImages, the output index in numberOfOi.
		/// </summary>
		public MasterImagePixel[,] masterImagePixels; 
		/// <summary>
		/// Ranked alternatives written by GetArrayOfGoodImages; a slot whose id is -1 holds no
		/// candidate.
		/// </summary>
		public MasterImagePixel[] goodImages;
		public int numberOfGoodImages;
    
		/// <summary>
		/// Tile counts set by MathMultiPhoto; their sum becomes numberOfImages, which sizes the
		/// array built in CreateArrayOfOutputImages.
		/// </summary>
		public int numberOfOutputImages2x3; 
		public int numberOfOutputImages3x2;
		public int numberOfImages;// the number of all output images 

		public System.Drawing.Bitmap bmpFullSizeBitmap;

		/// <summary>
		/// Capacity of goodImages; GetArrayOfGoodImages resets and scans every one of these slots
		/// on each call.
		/// </summary>
		public 			int intGoodImages100 = 100;

		/// <summary>
		/// Reads the small bitmap with GetPixel once per cell for the Lab grid and again for each
		/// of the five enlargements, so the cost grows with width * height times the enlargement
		/// areas.
		/// </summary>
		public MasterImage(Bitmap bmpname, Bitmap bmpFullSizeBitmap_)
		{
            bmpFullSizeBitmap = bmpFullSizeBitmap_;

			data = bmpname;
            width = data.Width;
            height = data.Height;
            masterImagePixels = new MasterImagePixel[width, height];
			// Fixed capacity of the ranked candidate list; GetArrayOfGoodImages fills up to 100
			// slots.
			goodImages = new MasterImagePixel[intGoodImages100];

			for (int i = 0; i < width; i++)
			{
				for (int j = 0; j < height; j++)
				{
                    Color col = data.GetPixel(i, j);

					masterImagePixels[i, j] = new MasterImagePixel();
					masterImagePixels[i, j].fullname = "";
					//---- RGB-> LAB ---
					double R = col.R;
					double G = col.G;
					double B = col.B;

					// sRGB decoding: each channel is scaled to 0..1, passed through the piecewise
					// gamma curve to linear light, then scaled to 0..100.
					R = R / 255;
					G = G / 255;
					B = B / 255;

					if (R > 0.04045)
					{
						R = Math.Pow((R + 0.055) / 1.055, 2.4);
					}
					else
					{
						R = R / 12.92;
					}

					if (G > 0.04045)
					{
						G = Math.Pow((G + 0.055) / 1.055, 2.4);
					}
					else
					{
						G = G / 12.92;
					}

					if (B > 0.04045)
					{
						B = Math.Pow((B + 0.055) / 1.055, 2.4);
					}
					else
					{
						B = B / 12.92;
					}

					R = R * 100;
					G = G * 100;
					B = B * 100;

					double Q = 1.0 / 3.0;
					// Linear RGB to XYZ with the sRGB matrix; for white (255, 255, 255) every
					// channel is 100, giving X 95.05, Y 100 and Z 108.9.
					double X = R * 0.4124 + G * 0.3576 + B * 0.1805;
					double Y = R * 0.2126 + G * 0.7152 + B * 0.0722;
					double Z = R * 0.0193 + G * 0.1192 + B * 0.9505;

	
					// D65 reference white; dividing by it puts white at about 1 on each axis.
					double ReferenceX = 95.047;
					double ReferenceY = 100.000;
					double ReferenceZ = 108.883;

					double VarX = X / ReferenceX;
					double VarY = Y / ReferenceY;
					double VarZ = Z / ReferenceZ;

					// Cube root above the 0.008856 threshold and the linear segment below it, as
					// the CIE Lab formula requires; for black VarY becomes 16/116, so CIE_L comes
					// out exactly 0.
					if (VarX > 0.008856)
					{
						VarX = Math.Pow(VarX, Q);
					}
					else
					{
						VarX = (7.787 * VarX) + (16.0 / 116.0);
					}

					if (VarY > 0.008856)
					{
						VarY = Math.Pow(VarY, Q);
					}
					else
					{
						VarY = (7.787 * VarY) + (16.0 / 116.0);
					}

					if (VarZ > 0.008856)
					{
						VarZ = Math.Pow(VarZ, Q);
					}
					else
					{
						VarZ = (7.787 * VarZ) + (16.0 / 116.0);
					}

					double CIE_L = ( 116.0 * VarY ) - 16.0;
					double CIE_A = 500.0 * ( VarX - VarY );
					double CIE_B = 200.0 * ( VarY - VarZ );

					// L, a and b go into the fields named middleR, middleG and middleB. The short
					// cast truncates toward zero, so for white L is 100 and a and b, about 0.005
					// and -0.01, both become 0.
					masterImagePixels[i, j].middleR = (short) CIE_L;
					masterImagePixels[i, j].middleG = (short) CIE_A;
					masterImagePixels[i, j].middleB = (short) CIE_B;

					masterImagePixels[i, j].NumberOfGoodImage = 0;
				}
			}

			// Slots are created once here and GetArrayOfGoodImages only overwrites their fields,
			// so goodImages holds no null entries after construction.
			for (int ii = 0; ii < intGoodImages100; ii++)
			{
				goodImages[ii] = new MasterImagePixel();
			}

			int nZoom = 5; 

			dataWithZoom = new Bitmap[nZoom];

			for (int i = 0; i < nZoom; i++)
			{
				int k;

				// k doubles at each level: 1, 2, 4, 8, 16; a 40x30 source gives a 640x480 bitmap
				// at index 4.
				k = (int) Math.Pow(2, i);

				dataWithZoom[i] = new Bitmap(width * k, height * k);

                for (int x = 0; x < width; x++)
				{
					for (int y = 0; y < height; y++)
					{
						Color col = data.GetPixel(x, y);
						
						for (int xi = 0; xi < k; xi++)
						{
							for (int yi = 0; yi < k; yi++)
							{
								// Nearest-neighbour enlargement: each source pixel becomes a k by
								// k block whose top-left corner is (x*k, y*k).
								dataWithZoom[i].SetPixel(x * k + xi, y * k + yi, col);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Greedy tiling: within each row it repeatedly places the single best tile over every free
		/// position and both shapes, then rescans until the row counts as filled. Distances come
		/// from GetDecartovoLength2x3 and GetDecartovoLength3x2, and the resulting counts set
		/// numberOfImages.
		/// </summary>
		public void MathMultiPhoto(ArrayList piks2x3, ArrayList piks3x2, System.Windows.Forms.ProgressBar progressbar)
		{
			numberOfOutputImages2x3 = 0; 
			numberOfOutputImages3x2 = 0;
			// Случайная мешанина
			Random random = new Random();
			// конец случайной мешанины

			double cur_minimum = 0;
			int cur_index_of_pik_min = 0;
			int cur_type= 0;
			int cur_x=0, cur_y=0;
			double dec_current=0;

			int counter = 0;
			// Each tile covers six cells, so the progress maximum is one step per six cells of a
			// grid padded by 2 in each direction; a 40x30 grid gives 42 * 32 / 6 = 224.
			MainForm.Instance.progressbarCreation_max = ((height + 2) * (width + 2)) / 6;

			if (MainForm.Instance.intMasterImageSizeInCells > MainForm.Instance.progressbarCreation_max)
			{
				MainForm.Instance.progressbarCreation_max = MainForm.Instance.intMasterImageSizeInCells;
			}


			// Rows stop at height-3 because a portrait tile reaches down to j+2. Tiles placed in
			// row j mark cells in rows j+1 and j+2 busy, and later rows skip those cells.
			for (int j = 0 ; j < height - 2; j++)
			{
				int rowFilled = 0; // при каждом просмотре линии происходит обновление переменной для остановки

				while (rowFilled == 0)
				{

					// Sentinel: a candidate whose distance is 9999999 or more is never chosen.
					cur_minimum = 9999999;

					for (int i = 1; i < width - 2; i++)// в каждой точке пытаемся вставить изображение
					{
						
						// IsItGoodInsertingVertical writes busy flags and restores them before
						// returning, so the candidate loop sees the grid unchanged.
						if (masterImagePixels[i, j].busy == 0 & masterImagePixels[i + 1, j].busy == 0 && IsItGoodInsertingVertical(i, j))
						{
							for (int n = 0; n < piks2x3.Count; n++)// перебираем все фотографии
							{
								counter++;
                                dec_current = GetDecartovoLength2x3(i, j, (CellImage)piks2x3[n]);
								// Strict < keeps the first minimum: among equal distances the
								// leftmost position wins, and a portrait found in the first scan
								// beats an album with the same distance.
								if (dec_current < cur_minimum)
								{
									cur_index_of_pik_min = n;
									cur_type = (int)PikaImageTypes.Portrait;
									cur_x = i;
									cur_y = j;
									cur_minimum = dec_current;
								}
							}						
						}
					}

					// Album tiles may start at column 0 and need three free cells in row j.
					for (int i = 0; i < width - 2; i++)
					{
						if (masterImagePixels[i, j].busy == 0 & 
							masterImagePixels[i + 1, j].busy == 0 & 
							masterImagePixels[i + 2, j].busy == 0 && 
							IsItGoodInsertingHorizontal(i, j))
						{
							for (int n = 0; n < piks3x2.Count; n++)
							{
								counter++;

								dec_current = GetDecartovoLength3x2(i, j, (CellImage)piks3x2[n]);
								if (dec_current < cur_minimum)
								{
									cur_index_of_pik_min = n;
									cur_type = (int)PikaImageTypes.Album;
									cur_x = i;
									cur_y = j;
									cur_minimum = dec_current;
								}
							}
						}
					}


					// cur_type stays 0 when no position passed the checks or no distance fell
					// below the sentinel, and then nothing is placed in this pass.
					if (cur_type == (int)PikaImageTypes.Portrait)
					{
						numberOfOutputImages2x3++;
						// Only the anchor (top-left) cell records the chosen image; the other five
						// cells just become busy. Later passes find anchors by a nonzero
						// intCurrentIdOfMain.
						masterImagePixels[cur_x, cur_y].intCurrentIdOfMain = ((CellImage)piks2x3[cur_index_of_pik_min]).id;
						masterImagePixels[cur_x, cur_y].id = ((CellImage)piks2x3[cur_index_of_pik_min]).id;
						masterImagePixels[cur_x, cur_y].fullname = ((CellImage)piks2x3[cur_index_of_pik_min]).fullname;

						// Portrait footprint: columns x to x+1, rows y to y+2.
						masterImagePixels[cur_x, cur_y].busy = 1;
						masterImagePixels[cur_x + 1, cur_y].busy = 1;
						masterImagePixels[cur_x, cur_y + 1].busy = 1;
						masterImagePixels[cur_x + 1, cur_y + 1].busy = 1;
						masterImagePixels[cur_x, cur_y + 2].busy = 1;
						masterImagePixels[cur_x + 1, cur_y + 2].busy = 1;

						masterImagePixels[cur_x, cur_y].numberOfMassive = (int)PikaImageTypes.Portrait;
						masterImagePixels[cur_x, cur_y].CurrentCellImage = (CellImage)piks2x3[cur_index_of_pik_min];
					}

					if (cur_type == (int)PikaImageTypes.Album)
					{
						numberOfOutputImages3x2++;
						masterImagePixels[cur_x, cur_y].intCurrentIdOfMain = ((CellImage)piks3x2[cur_index_of_pik_min]).id;
						masterImagePixels[cur_x, cur_y].id = ((CellImage)piks3x2[cur_index_of_pik_min]).id;
						masterImagePixels[cur_x, cur_y].fullname = ((CellImage)piks3x2[cur_index_of_pik_min]).fullname;

						// Album footprint: columns x to x+2, rows y to y+1.
						masterImagePixels[cur_x, cur_y].busy = 1;
						masterImagePixels[cur_x + 1, cur_y].busy = 1;
						masterImagePixels[cur_x, cur_y + 1].busy = 1;
						masterImagePixels[cur_x + 1, cur_y + 1].busy = 1;
						masterImagePixels[cur_x + 2, cur_y].busy = 1;
						masterImagePixels[cur_x + 2, cur_y + 1].busy = 1;

						masterImagePixels[cur_x, cur_y].numberOfMassive = (int)PikaImageTypes.Album;
						masterImagePixels[cur_x, cur_y].CurrentCellImage = (CellImage)piks3x2[cur_index_of_pik_min];
					}

					// Clears the choice so the next pass cannot reuse it; cur_minimum is set back
					// to the sentinel at the top of the loop.
					cur_minimum = 0;
					cur_index_of_pik_min = 0;
					cur_type= 0;
					cur_x=0;
					cur_y=0;
					dec_current=0;

					// The row counts as filled when every cell from column 2 to width-3 is busy;
					// columns 0, 1, width-2 and width-1 are not required.
					rowFilled = 1;
					for (int i = 2; i < width - 2; i++)
					{
						if (masterImagePixels[i, j].busy == 0)
						{
							rowFilled = 0;
						}
					}

					MainForm.Instance.progressbarCreation_current = numberOfOutputImages3x2 + numberOfOutputImages2x3;
				}
			}
			
			numberOfImages = numberOfOutputImages3x2 + numberOfOutputImages2x3;
		}


		/// <summary>
		/// Fills goodImages with the first 100 candidates, in MyComparer order, that have distinct
		/// MD5 values, for a tile of type 2 or 3 placed at x, y; with fewer, the other slots keep
		/// id -1. Any other type leaves goodImages as it was.
		/// </summary>
		public void GetArrayOfGoodImages(int x, int y, int type, ArrayList piks2x3, ArrayList piks3x2, System.Windows.Forms.ProgressBar progressbar)
		{
			numberOfGoodImages = 0;

			if (type == (int)PikaImageTypes.Portrait)
			{
                // One entry per candidate holding its name, its distance to the cells at x, y, its
                // id and a ClonePik of its CellImage; sorting mybest leaves the order of piks2x3
                // untouched.
                MasterImagePixel[] mybest = new MasterImagePixel[piks2x3.Count];

				for (int i = 0; i < piks2x3.Count; i++)
				{
					mybest[i] = new MasterImagePixel(((CellImage)piks2x3[i]).fullname);
                    mybest[i].dec_min = GetDecartovoLength2x3(x, y, (CellImage)piks2x3[i]);
                    mybest[i].id = ((CellImage)piks2x3[i]).id;
                    mybest[i].CurrentCellImage = new CellImage();
                    mybest[i].CurrentCellImage = ((CellImage)piks2x3[i]).ClonePik();
				}

                System.Array.Sort(mybest, new MyComparer());

				// Clearing every slot first stops entries from an earlier call from blocking
				// candidates in the MD5 check below.
				for (int i = 0; i < intGoodImages100; i++)
				{
					goodImages[i].id = -1;
					goodImages[i].CurrentCellImage = new CellImage();
				}

				int counterOfGoodImages = 0;
				bool boolMatched = false;
				int i2 = 0;
				// Stops after 100 candidates with distinct MD5 values or at the end of mybest; with
				// fewer, the remaining slots keep id -1.
				while (counterOfGoodImages < intGoodImages100 && i2 < mybest.Length)
				{
					boolMatched = false;
					// Cleared slots have id -1 and never match. Example: if the first three sorted
					// candidates share an MD5 and the fourth differs, slot 0 gets the first and
					// slot 1 gets the fourth.
					for (int i = 0; i < intGoodImages100; i++)
					{
						if ((goodImages[i].id >= 0) && (goodImages[i].CurrentCellImage.MD5 == mybest[i2].CurrentCellImage.MD5))
						{
							boolMatched = true;
						}
					}

					if (!boolMatched)
					{
						goodImages[counterOfGoodImages].fullname = mybest[i2].fullname;
						goodImages[counterOfGoodImages].dec_min = mybest[i2].dec_min;
						goodImages[counterOfGoodImages].id = mybest[i2].id;
						goodImages[counterOfGoodImages].CurrentCellImage = new CellImage();
						goodImages[counterOfGoodImages].CurrentCellImage = mybest[i2].CurrentCellImage.ClonePik();

						counterOfGoodImages++;
					}
					i2++;
				}
			}

			if (type == (int)PikaImageTypes.Album)
			{
                // Same steps as the portrait branch, using 3x2 distances over piks3x2.
                MasterImagePixel[] mybest = new MasterImagePixel[piks3x2.Count];

				for (int i = 0; i < piks3x2.Count; i++)
				{
					mybest[i] = new MasterImagePixel(((CellImage)piks3x2[i]).fullname);
                    mybest[i].dec_min = GetDecartovoLength3x2(x, y, (CellImage)piks3x2[i]);
                    mybest[i].id = ((CellImage)piks3x2[i]).id;
					mybest[i].CurrentCellImage = new CellImage();
					mybest[i].CurrentCellImage = ((CellImage)piks3x2[i]).ClonePik();
				}


                System.Array.Sort(mybest, new MyComparer());

				for (int i = 0; i < intGoodImages100; i++)
				{
					goodImages[i].id = -1;
					goodImages[i].CurrentCellImage = new CellImage();
				}

				int counterOfGoodImages = 0;
				bool boolMatched = false;
				int i2 = 0;
				while (counterOfGoodImages < intGoodImages100 && i2 < mybest.Length)
				{
					boolMatched = false;
					for (int i = 0; i < intGoodImages100; i++)
					{
						if ((goodImages[i].id >= 0) && (goodImages[i].CurrentCellImage.MD5 == mybest[i2].CurrentCellImage.MD5))
						{
							boolMatched = true;
						}
					}

					if (!boolMatched)
					{
						goodImages[counterOfGoodImages].fullname = mybest[i2].fullname;
						goodImages[counterOfGoodImages].dec_min = mybest[i2].dec_min;
						goodImages[counterOfGoodImages].id = mybest[i2].id;
						goodImages[counterOfGoodImages].CurrentCellImage = new CellImage();
						goodImages[counterOfGoodImages].CurrentCellImage = mybest[i2].CurrentCellImage.ClonePik();

						counterOfGoodImages++;
					}
					i2++;
				}
			}
		}


		/// <summary>
		/// Squared Euclidean distance in Lab between the six cells of a 2-wide, 3-tall block at x,
		/// y and the six per-cell values of p; no square root is taken, which leaves the ranking of
		/// candidates unchanged. Cells are numbered row by row: 1 at (0,0), 2 at (1,0), 3 at (0,1),
		/// 4 at (1,1), 5 at (0,2), 6 at (1,2). Needs x+1 &lt; width and y+2 &lt; height.
		/// </summary>
		public double GetDecartovoLength2x3(int x, int y, CellImage p)
		{
			
			int length_L1 = masterImagePixels[x + 0, y + 0].middleR - p.L1;
			int length_L2 = masterImagePixels[x + 1, y + 0].middleR - p.L2;
			int length_L3 = masterImagePixels[x + 0, y + 1].middleR - p.L3;
			int length_L4 = masterImagePixels[x + 1, y + 1].middleR - p.L4;
			int length_L5 = masterImagePixels[x + 0, y + 2].middleR - p.L5;
			int length_L6 = masterImagePixels[x + 1, y + 2].middleR - p.L6;

			int length_A1 = masterImagePixels[x + 0, y + 0].middleG - p.A1; 
			int length_A2 = masterImagePixels[x + 1, y + 0].middleG - p.A2; 
			int length_A3 = masterImagePixels[x + 0, y + 1].middleG - p.A3; 
			int length_A4 = masterImagePixels[x + 1, y + 1].middleG - p.A4; 
			int length_A5 = masterImagePixels[x + 0, y + 2].middleG - p.A5; 
			int length_A6 = masterImagePixels[x + 1, y + 2].middleG - p.A6; 

			int length_B1 = masterImagePixels[x + 0, y + 0].middleB - p.B1; 
			int length_B2 = masterImagePixels[x + 1, y + 0].middleB - p.B2; 
			int length_B3 = masterImagePixels[x + 0, y + 1].middleB - p.B3; 
			int length_B4 = masterImagePixels[x + 1, y + 1].middleB - p.B4; 
			int length_B5 = masterImagePixels[x + 0, y + 2].middleB - p.B5; 
			int length_B6 = masterImagePixels[x + 1, y + 2].middleB - p.B6; 

			// Example: if only cell 1 differs, by 3 in L and 4 in a, the result is 9 + 16 = 25.
			// The sum is formed in int and converted to double on return.
			return 
			(
				length_L1 * length_L1 +
				length_L2 * length_L2 +
				length_L3 * length_L3 +
				length_L4 * length_L4 +
				length_L5 * length_L5 +
				length_L6 * length_L6 +
				length_A1 * length_A1 +
				length_A2 * length_A2 +
				length_A4 * length_A4 +
				length_A5 * length_A5 +
				length_A3 * length_A3 +
				length_A6 * length_A6 +
				length_B1 * length_B1 +
				length_B2 * length_B2 +
				length_B3 * length_B3 +
				length_B4 * length_B4 +
				length_B5 * length_B5 +
				length_B6 * length_B6
			);
		}


		/// <summary>
		/// Same distance for a 3-wide, 2-tall block: cells 1 to 3 run along row y and cells 4 to 6
		/// along row y+1. Needs x+2 &lt; width and y+1 &lt; height.
		/// </summary>
		public double GetDecartovoLength3x2(int x, int y, CellImage p)
		{
			int length_L1 = masterImagePixels[x + 0, y + 0].middleR - p.L1;
			int length_L2 = masterImagePixels[x + 1, y + 0].middleR - p.L2;
			int length_L3 = masterImagePixels[x + 2, y + 0].middleR - p.L3;
			int length_L4 = masterImagePixels[x + 0, y + 1].middleR - p.L4;
			int length_L5 = masterImagePixels[x + 1, y + 1].middleR - p.L5;
			int length_L6 = masterImagePixels[x + 2, y + 1].middleR - p.L6;

			int length_A1 = masterImagePixels[x + 0, y + 0].middleG - p.A1; 
			int length_A2 = masterImagePixels[x + 1, y + 0].middleG - p.A2; 
			int length_A3 = masterImagePixels[x + 2, y + 0].middleG - p.A3; 
			int length_A4 = masterImagePixels[x + 0, y + 1].middleG - p.A4; 
			int length_A5 = masterImagePixels[x + 1, y + 1].middleG - p.A5; 
			int length_A6 = masterImagePixels[x + 2, y + 1].middleG - p.A6; 

			int length_B1 = masterImagePixels[x + 0, y + 0].middleB - p.B1; 
			int length_B2 = masterImagePixels[x + 1, y + 0].middleB - p.B2; 
			int length_B3 = masterImagePixels[x + 2, y + 0].middleB - p.B3; 
			int length_B4 = masterImagePixels[x + 0, y + 1].middleB - p.B4; 
			int length_B5 = masterImagePixels[x + 1, y + 1].middleB - p.B5; 
			int length_B6 = masterImagePixels[x + 2, y + 1].middleB - p.B6; 

			// Each square is taken in double here, whereas the 2x3 version sums in int.
			return 
			(
				(double)length_L1 * length_L1 +
				(double)length_L2 * length_L2 +
				(double)length_L3 * length_L3 +
				(double)length_L4 * length_L4 +
				(double)length_L5 * length_L5 +
				(double)length_L6 * length_L6 +
				(double)length_A1 * length_A1 +
				(double)length_A2 * length_A2 +
				(double)length_A4 * length_A4 +
				(double)length_A5 * length_A5 +
				(double)length_A3 * length_A3 +
				(double)length_A6 * length_A6 +
				(double)length_B1 * length_B1 +
				(double)length_B2 * length_B2 +
				(double)length_B3 * length_B3 +
				(double)length_B4 * length_B4 +
				(double)length_B5 * length_B5 +
				(double)length_B6 * length_B6
			);
		}



		/// <summary>
		/// Reports whether covering x and x+1 in row y would leave that row with a lone free cell
		/// between two busy ones, a gap no 2- or 3-wide tile could fill.
		/// </summary>
		public bool IsItGoodInsertingVertical(int x, int y)
		{
			bool result;
			result = true;

            int busy00 = masterImagePixels[x + 0, y].busy;
            int busy10 = masterImagePixels[x + 1, y].busy;
			// The marks are set on the shared grid only for the scan and are restored below.
			masterImagePixels[x + 0, y].busy = 1;
			masterImagePixels[x + 1, y].busy = 1;

			// Any such cell in columns 1 to width-2 gives false, not only one next to x. Example,
			// width 7, row 1 0 0 0 0 0 0 and x = 2: after marking, 1 0 1 1 0 0 0 has column 1 free
			// between busy cells, so the result is false.
			for (int i = 1; i < width - 1; i++) 
			{
				if (masterImagePixels[i + 0, y].busy == 0 & 
					masterImagePixels[i + 1, y].busy == 1 & 
					masterImagePixels[i - 1, y].busy == 1)
				{
					result = false;
				}
			}

			masterImagePixels[x + 0, y].busy = busy00;
			masterImagePixels[x + 1, y].busy = busy10;		

			return result;
		}



        /// <summary>
        /// Stores on each anchor cell the mean L, a and b of the six cells its tile covers, using
        /// the album or portrait footprint according to numberOfMassive; GetRGBraznost reads these
        /// means, so this must run first.
        /// </summary>
        public void GetFullMiddleColorForRGBCorrection()
        {
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Only anchors, marked by a nonzero intCurrentIdOfMain, get a mean; covered
                    // cells that are not anchors are left as they are.
                    if (masterImagePixels[i, j].intCurrentIdOfMain != 0)
                    {
                        if (masterImagePixels[i, j].numberOfMassive == (int)PikaImageTypes.Album) 
                        { 
							int fullmiddleR = 0;
							int fullmiddleG = 0;
							int fullmiddleB = 0;
                        						
							fullmiddleR += masterImagePixels[i + 0, j + 0].middleR;
							fullmiddleR += masterImagePixels[i + 1, j + 0].middleR;
							fullmiddleR += masterImagePixels[i + 0, j + 1].middleR;
							fullmiddleR += masterImagePixels[i + 1, j + 1].middleR;
							fullmiddleR += masterImagePixels[i + 2, j + 0].middleR;
							fullmiddleR += masterImagePixels[i + 2, j + 1].middleR;

							fullmiddleG += masterImagePixels[i + 0, j + 0].middleG;
							fullmiddleG += masterImagePixels[i + 1, j + 0].middleG;
							fullmiddleG += masterImagePixels[i + 0, j + 1].middleG;
							fullmiddleG += masterImagePixels[i + 1, j + 1].middleG;
							fullmiddleG += masterImagePixels[i + 2, j + 0].middleG;
							fullmiddleG += masterImagePixels[i + 2, j + 1].middleG;

							fullmiddleB += masterImagePixels[i + 0, j + 0].middleB;
							fullmiddleB += masterImagePixels[i + 1, j + 0].middleB;
							fullmiddleB += masterImagePixels[i + 0, j + 1].middleB;
							fullmiddleB += masterImagePixels[i + 1, j + 1].middleB;
							fullmiddleB += masterImagePixels[i + 2, j + 0].middleB;
							fullmiddleB += masterImagePixels[i + 2, j + 1].middleB; 
                        
							// Integer division truncates toward zero: L values 50, 51, 52, 50, 51,
							// 52 sum to 306 and give 51, while an a sum of -7 gives -1.
							fullmiddleR = fullmiddleR / 6;
							fullmiddleG = fullmiddleG / 6;
							fullmiddleB = fullmiddleB / 6;

							masterImagePixels[i, j].fullmiddleR = fullmiddleR;
							masterImagePixels[i, j].fullmiddleG = fullmiddleG;
							masterImagePixels[i, j].fullmiddleB = fullmiddleB;
                        }
                        else
                        {
							// Any numberOfMassive other than album is treated as portrait: two
							// wide, three tall.
							int fullmiddleR = 0;
							int fullmiddleG = 0;
							int fullmiddleB = 0;

							fullmiddleR += masterImagePixels[i + 0, j + 0].middleR;
							fullmiddleR += masterImagePixels[i + 1, j + 0].middleR;
							fullmiddleR += masterImagePixels[i + 0, j + 1].middleR;
							fullmiddleR += masterImagePixels[i + 1, j + 1].middleR;
							fullmiddleR += masterImagePixels[i + 0, j + 2].middleR;
							fullmiddleR += masterImagePixels[i + 1, j + 2].middleR;

							fullmiddleG += masterImagePixels[i + 0, j + 0].middleG;
							fullmiddleG += masterImagePixels[i + 1, j + 0].middleG;
							fullmiddleG += masterImagePixels[i + 0, j + 1].middleG;
							fullmiddleG += masterImagePixels[i + 1, j + 1].middleG;
							fullmiddleG += masterImagePixels[i + 0, j + 2].middleG;
							fullmiddleG += masterImagePixels[i + 1, j + 2].middleG;

							fullmiddleB += masterImagePixels[i + 0, j + 0].middleB;
							fullmiddleB += masterImagePixels[i + 1, j + 0].middleB;
							fullmiddleB += masterImagePixels[i + 0, j + 1].middleB;
							fullmiddleB += masterImagePixels[i + 1, j + 1].middleB;
							fullmiddleB += masterImagePixels[i + 0, j + 2].middleB;
							fullmiddleB += masterImagePixels[i + 1, j + 2].middleB; 
                       
							fullmiddleR = fullmiddleR / 6;
							fullmiddleG = fullmiddleG / 6;
							fullmiddleB = fullmiddleB / 6;
							
							masterImagePixels[i, j].fullmiddleR = fullmiddleR;
							masterImagePixels[i, j].fullmiddleG = fullmiddleG;
							masterImagePixels[i, j].fullmiddleB = fullmiddleB;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Scores how uneven each tile's region is: the sum over its six cells of the Lab distance
        /// from the tile mean to that cell, truncated to int and stored in raznost on the anchor.
        /// </summary>
        public void GetRGBraznost()
        {
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (masterImagePixels[i, j].intCurrentIdOfMain != 0)
                    {
                        if (masterImagePixels[i, j].numberOfMassive == (int)PikaImageTypes.Album)
                        {
                            int fullmiddleR = masterImagePixels[i, j].fullmiddleR;
                            int fullmiddleG = masterImagePixels[i, j].fullmiddleG;
                            int fullmiddleB = masterImagePixels[i, j].fullmiddleB;

                            // In this branch the digits give column then row offset, so R20 is the
                            // cell at (i+2, j).
                            int fullmiddleR00 = masterImagePixels[i + 0, j + 0].middleR;
                            int fullmiddleR10 = masterImagePixels[i + 1, j + 0].middleR;
                            int fullmiddleR01 = masterImagePixels[i + 0, j + 1].middleR;
                            int fullmiddleR11 = masterImagePixels[i + 1, j + 1].middleR;
                            int fullmiddleR20 = masterImagePixels[i + 2, j + 0].middleR;
                            int fullmiddleR21 = masterImagePixels[i + 2, j + 1].middleR;

                            int fullmiddleG00 = masterImagePixels[i + 0, j + 0].middleG;
                            int fullmiddleG10 = masterImagePixels[i + 1, j + 0].middleG;
                            int fullmiddleG01 = masterImagePixels[i + 0, j + 1].middleG;
                            int fullmiddleG11 = masterImagePixels[i + 1, j + 1].middleG;
                            int fullmiddleG20 = masterImagePixels[i + 2, j + 0].middleG;
                            int fullmiddleG21 = masterImagePixels[i + 2, j + 1].middleG;

                            int fullmiddleB00 = masterImagePixels[i + 0, j + 0].middleB;
                            int fullmiddleB10 = masterImagePixels[i + 1, j + 0].middleB;
                            int fullmiddleB01 = masterImagePixels[i + 0, j + 1].middleB;
                            int fullmiddleB11 = masterImagePixels[i + 1, j + 1].middleB;
                            int fullmiddleB20 = masterImagePixels[i + 2, j + 0].middleB;
                            int fullmiddleB21 = masterImagePixels[i + 2, j + 1].middleB;

                            // Example: a mean of (51, 0, 0) and cells with L 50, 51, 52, 50, 51,
                            // 52 and a, b of 0 give distances 1, 0, 1, 1, 0, 1 and a raznost of 4;
                            // a uniform region scores 0.
                            double raz =
							Math.Sqrt((fullmiddleR - fullmiddleR00) * (fullmiddleR - fullmiddleR00) +
										(fullmiddleG - fullmiddleG00) * (fullmiddleG - fullmiddleG00) +
										(fullmiddleB - fullmiddleB00) * (fullmiddleB - fullmiddleB00)) +

							Math.Sqrt((fullmiddleR - fullmiddleR10) * (fullmiddleR - fullmiddleR10) +
										(fullmiddleG - fullmiddleG10) * (fullmiddleG - fullmiddleG10) +
										(fullmiddleB - fullmiddleB10) * (fullmiddleB - fullmiddleB10)) +

							Math.Sqrt((fullmiddleR - fullmiddleR01) * (fullmiddleR - fullmiddleR01) +
										(fullmiddleG - fullmiddleG01) * (fullmiddleG - fullmiddleG01) +
										(fullmiddleB - fullmiddleB01) * (fullmiddleB - fullmiddleB01)) +

							Math.Sqrt((fullmiddleR - fullmiddleR11) * (fullmiddleR - fullmiddleR11) +
										(fullmiddleG - fullmiddleG11) * (fullmiddleG - fullmiddleG11) +
										(fullmiddleB - fullmiddleB11) * (fullmiddleB - fullmiddleB11)) +

							Math.Sqrt((fullmiddleR - fullmiddleR20) * (fullmiddleR - fullmiddleR20) +
										(fullmiddleG - fullmiddleG20) * (fullmiddleG - fullmiddleG20) +
										(fullmiddleB - fullmiddleB20) * (fullmiddleB - fullmiddleB20)) +

							Math.Sqrt((fullmiddleR - fullmiddleR21) * (fullmiddleR - fullmiddleR21) +
										(fullmiddleG - fullmiddleG21) * (fullmiddleG - fullmiddleG21) +
										(fullmiddleB - fullmiddleB21) * (fullmiddleB - fullmiddleB21));


                            masterImagePixels[i, j].raznost = (int)raz;
                        }
                        else
                        {
                            int fullmiddleR = masterImagePixels[i, j].fullmiddleR;
                            int fullmiddleG = masterImagePixels[i, j].fullmiddleG;
                            int fullmiddleB = masterImagePixels[i, j].fullmiddleB;

                            int fullmiddleR00 = masterImagePixels[i + 0, j + 0].middleR;
                            int fullmiddleR10 = masterImagePixels[i + 1, j + 0].middleR;
                            int fullmiddleR01 = masterImagePixels[i + 0, j + 1].middleR;
                            int fullmiddleR11 = masterImagePixels[i + 1, j + 1].middleR;
                            // Here the names ending in 20 and 21 hold the bottom row, the cells at
                            // (i, j+2) and (i+1, j+2).
                            int fullmiddleR20 = masterImagePixels[i + 0, j + 2].middleR;
                            int fullmiddleR21 = masterImagePixels[i + 1, j + 2].middleR;

                            int fullmiddleG00 = masterImagePixels[i + 0, j + 0].middleG;
                            int fullmiddleG10 = masterImagePixels[i + 1, j + 0].middleG;
                            int fullmiddleG01 = masterImagePixels[i + 0, j + 1].middleG;
                            int fullmiddleG11 = masterImagePixels[i + 1, j + 1].middleG;
                            int fullmiddleG20 = masterImagePixels[i + 0, j + 2].middleG;
                            int fullmiddleG21 = masterImagePixels[i + 1, j + 2].middleG;

                            int fullmiddleB00 = masterImagePixels[i + 0, j + 0].middleB;
                            int fullmiddleB10 = masterImagePixels[i + 1, j + 0].middleB;
                            int fullmiddleB01 = masterImagePixels[i + 0, j + 1].middleB;
                            int fullmiddleB11 = masterImagePixels[i + 1, j + 1].middleB;
                            int fullmiddleB20 = masterImagePixels[i + 0, j + 2].middleB;
                            int fullmiddleB21 = masterImagePixels[i + 1, j + 2].middleB;

                           double raz =
							Math.Sqrt((fullmiddleR - fullmiddleR00) * (fullmiddleR - fullmiddleR00) +
										(fullmiddleG - fullmiddleG00) * (fullmiddleG - fullmiddleG00) +
										(fullmiddleB - fullmiddleB00) * (fullmiddleB - fullmiddleB00)) +

							Math.Sqrt((fullmiddleR - fullmiddleR10) * (fullmiddleR - fullmiddleR10) +
										(fullmiddleG - fullmiddleG10) * (fullmiddleG - fullmiddleG10) +
										(fullmiddleB - fullmiddleB10) * (fullmiddleB - fullmiddleB10)) +

							Math.Sqrt((fullmiddleR - fullmiddleR01) * (fullmiddleR - fullmiddleR01) +
										(fullmiddleG - fullmiddleG01) * (fullmiddleG - fullmiddleG01) +
										(fullmiddleB - fullmiddleB01) * (fullmiddleB - fullmiddleB01)) +

							Math.Sqrt((fullmiddleR - fullmiddleR11) * (fullmiddleR - fullmiddleR11) +
										(fullmiddleG - fullmiddleG11) * (fullmiddleG - fullmiddleG11) +
										(fullmiddleB - fullmiddleB11) * (fullmiddleB - fullmiddleB11)) +

							Math.Sqrt((fullmiddleR - fullmiddleR20) * (fullmiddleR - fullmiddleR20) +
										(fullmiddleG - fullmiddleG20) * (fullmiddleG - fullmiddleG20) +
										(fullmiddleB - fullmiddleB20) * (fullmiddleB - fullmiddleB20)) +

							Math.Sqrt((fullmiddleR - fullmiddleR21) * (fullmiddleR - fullmiddleR21) +
										(fullmiddleG - fullmiddleG21) * (fullmiddleG - fullmiddleG21) +
										(fullmiddleB - fullmiddleB21) * (fullmiddleB - fullmiddleB21));


                            masterImagePixels[i, j].raznost = (int)raz;
                        }
                    }
                }
            }
        }





		/// <summary>
		/// Builds one OutputImage per placed tile, sorts them by raznost from highest to lowest and
		/// leaves each covered cell's numberOfOi pointing at its tile's index in the returned
		/// array. The incoming oi is replaced rather than filled, so callers must use the return
		/// value.
		/// </summary>
		public OutputImage[] CreateArrayOfOutputImages(OutputImage[] oi, System.Windows.Forms.ProgressBar progressbar)
		{
			// Sized by numberOfImages from MathMultiPhoto, so the anchors found below must number
			// exactly that many.
			oi = new OutputImage[numberOfImages];

			for (int i = 0; i < numberOfImages; i++)
			{
				oi[i] = new OutputImage();
			}

			int numerator = 0; // нумератор


			// Anchors are met column by column (x outer, y inner), which fixes the order before
			// sorting.
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					if (masterImagePixels[x, y].intCurrentIdOfMain != 0)
					{
                        oi[numerator].pikofoutputimage = masterImagePixels[x, y].CurrentCellImage.ClonePik();
                        // The anchor cell's own Lab values are copied here, not the tile mean held
                        // in fullmiddleR.
                        oi[numerator].fullmiddleR = masterImagePixels[x, y].middleR;
                        oi[numerator].fullmiddleG = masterImagePixels[x, y].middleG;
                        oi[numerator].fullmiddleB = masterImagePixels[x, y].middleB;
                        oi[numerator].X = x;
                        oi[numerator].Y = y;
                        oi[numerator].width = masterImagePixels[x, y].width;
                        oi[numerator].height = masterImagePixels[x, y].height;
						oi[numerator].fullname = masterImagePixels[x, y].fullname;
						oi[numerator].id = masterImagePixels[x, y].id;
						oi[numerator].raznost = masterImagePixels[x, y].raznost;
						oi[numerator].selected = masterImagePixels[x, y].selected;
                        									
						if (masterImagePixels[x, y].numberOfMassive == (int)PikaImageTypes.Album)
						{
							// This first numbering is overwritten after the sort below.
							masterImagePixels[x + 0, y + 0].numberOfOi = numerator;
							masterImagePixels[x + 1, y + 0].numberOfOi = numerator;
							masterImagePixels[x + 0, y + 1].numberOfOi = numerator;
							masterImagePixels[x + 1, y + 1].numberOfOi = numerator;
							masterImagePixels[x + 2, y + 0].numberOfOi = numerator;
							masterImagePixels[x + 2, y + 1].numberOfOi = numerator;

							oi[numerator].type = (int)PikaImageTypes.Album;
							numerator++;
						}
						else
						{
							masterImagePixels[x + 0, y + 0].numberOfOi = numerator;
							masterImagePixels[x + 1, y + 0].numberOfOi = numerator;
							masterImagePixels[x + 0, y + 1].numberOfOi = numerator;
							masterImagePixels[x + 1, y + 1].numberOfOi = numerator;
							masterImagePixels[x + 0, y + 2].numberOfOi = numerator;
							masterImagePixels[x + 1, y + 2].numberOfOi = numerator;
							
							oi[numerator].type = (int)PikaImageTypes.Portrait;
							numerator++;
						}
					}
				}
			}


			// нумератор становится больше нуля равно всей пачке изображений
			int m;
			int nr = 0;

			// Selection sort, descending: each step moves the largest raznost among positions i
			// onward to position i. Because of >=, the last of equal maxima is taken: [3, 7, 7, 1]
			// first swaps positions 0 and 2, giving [7, 7, 3, 1].
			for (int i = 0; i < numberOfImages; i++)
			{
				m = oi[i].raznost;
				
				for (int j = i; j < numberOfImages; j++)
				{
					if (oi[j].raznost >= m)
					{
						m = oi[j].raznost;
						nr = j;
					}
				}

                OutputImage p = new OutputImage();
				p = oi[i];
				oi[i] = oi[nr];
				oi[nr] = p;
			}


			// Points all six cells of every tile at its sorted index; GetPermission relies on
			// these values.
			for (int i = 0; i < numberOfImages; i++)
			{
				int xx = oi[i].X;
				int yy = oi[i].Y;

				if (oi[i].type == (int)PikaImageTypes.Album) 
				{
					masterImagePixels[xx + 0, yy + 0].numberOfOi = i;
					masterImagePixels[xx + 1, yy + 0].numberOfOi = i;
					masterImagePixels[xx + 0, yy + 1].numberOfOi = i;
					masterImagePixels[xx + 1, yy + 1].numberOfOi = i;
					masterImagePixels[xx + 2, yy + 0].numberOfOi = i;
					masterImagePixels[xx + 2, yy + 1].numberOfOi = i;
				}
				else 
				{
					masterImagePixels[xx + 0, yy + 0].numberOfOi = i;
					masterImagePixels[xx + 1, yy + 0].numberOfOi = i;
					masterImagePixels[xx + 0, yy + 1].numberOfOi = i;
					masterImagePixels[xx + 1, yy + 1].numberOfOi = i;
					masterImagePixels[xx + 0, yy + 2].numberOfOi = i;
					masterImagePixels[xx + 1, yy + 2].numberOfOi = i;
				}
			}

			return oi;
		}



		/// <summary>
		/// Same lone-cell test as IsItGoodInsertingVertical, with the three cells x to x+2 of row y
		/// marked during the scan and restored afterwards.
		/// </summary>
		public bool IsItGoodInsertingHorizontal(int x, int y)
		{
			bool result;
			result = true;

            int busy00 = masterImagePixels[x + 0, y].busy;
            int busy10 = masterImagePixels[x + 1, y].busy;
            int busy20 = masterImagePixels[x + 2, y].busy;
			masterImagePixels[x + 0, y].busy = 1;
			masterImagePixels[x + 1, y].busy = 1;
			masterImagePixels[x + 2, y].busy = 1;

			for (int i = 1; i < width - 1; i++) 
			{
				if (masterImagePixels[i + 0, y].busy == 0 & 
					masterImagePixels[i + 1, y].busy == 1 & 
					masterImagePixels[i - 1, y].busy == 1)
				{
					result = false;
				}
			}

			masterImagePixels[x + 0, y].busy = busy00;
			masterImagePixels[x + 1, y].busy = busy10;		
			masterImagePixels[x + 2, y].busy = busy20;

			return result;
		}



		/// <summary>
		/// Returns 1 when no cell in a window around tile number shows an image with the same MD5,
		/// and 0 otherwise. It finds each cell's tile through numberOfOi, so it needs the indices
		/// CreateArrayOfOutputImages left for this same oi array.
		/// </summary>
		public int GetPermission(int number, OutputImage[] oi, int numberOfTry, int radius)
		{	
			int result = 0;

			int x = oi[number].X;
			int y = oi[number].Y;
			string md5 = oi[number].pikofoutputimage.MD5;
			string fullname = oi[number].fullname;
		
			result = 1;

			// The window runs from radius cells before the anchor to radius + 3 after it, both
			// ends inclusive, and is clamped to columns 2 to width-3 and rows 0 to height-3.
			// Example: radius 2, anchor (10, 5) and a 40x30 grid give columns 8 to 15 and rows 3
			// to 10, 64 cells.
			int xstart = x - radius;
			int ystart = y - radius;

			int xend = x + radius + 3;
			int yend = y + radius + 3;

			if (xstart < 2)
			{
				xstart = 2;
			}

			if (ystart < 0)
			{
				ystart = 0;
			}

			if (xend > width - 3)
			{
				xend = width - 3;
			}

			if (yend > height - 3)
			{
				yend = height - 3;
			}


            int jump = 1;

			for (int i = xstart; i <= xend; i += jump)
			{
				for (int j = ystart; j <= yend; j += jump)
				{
					// The skipped 3x3 box holds either footprint, so besides the tile's own six
					// cells it also skips three cells beside it.
					if ((i >= (x) & i <= (x + 2) & j >= (y) & j <= (y + 2)))
					{
						// пропускаем - это родной квадрат
					}
					else
					{
						// Compared by content hash, so a different tile showing the same picture
						// counts as a repeat; one match is enough for 0, though the scan still
						// runs to the end.
						if (oi[masterImagePixels[i, j].numberOfOi].pikofoutputimage.MD5 == md5) 
						{	
							result = 0; 
						}
					}

				}
			}

			return result;
		}


	}

}
