/*
 * Crops dark borders from bitmaps, writes settings to an ini store when the form closes, polls
 * background-job state on a timer to drive four progress displays, and paints and hit-tests the
 * mosaic and source-preview panels. The timer handler reads flags and counters on Instance that
 * other code sets. Each of its sections latches a local first-start flag when its job is seen
 * running, then calls a matching ImportIsCompleted method once that job's indicator clears. Both
 * panels read the shared OutputImages array, where a mouse click sets selected on one tile, so
 * both views outline that tile on their next repaint. Tile positions and source dimensions are in
 * cells: the mosaic panel scales them by k = 100 / delitelOfOutputZoomedImage, and the preview
 * scales them by SourceZoomFactor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;

namespace belmedex
{
	public partial class MainForm : Form
	{
		#region Global destination
		/// <summary>
		/// Removes dark borders. For each side it scans lines inward until it finds one whose
		/// summed R+G+B passes the threshold, then crops to the lines between. On every side that
		/// had a border, that first bright line is dropped too. If the outermost line of a side is
		/// already bright, that side is not cut. If no line passes, the bound for that side stays
		/// at the image edge. Returns a new bitmap and leaves the input as it was.
		/// </summary>
		public Bitmap CutBlackLines(Bitmap bmp)
		{
			int width = bmp.Width;
			int height = bmp.Height;
			int x_1 = 0;
			int x_2 = width;
			int y_1 = 0;
			int y_2 = height;

			double sum = 0;
			int iAddOneToCut = 1;

			Bitmap bmp2;

			// A line passes only when its channel total exceeds 3 channels times 4 per pixel. A
			// column 200 pixels high must total more than 2400, an average R+G+B above 12 per
			// pixel.
			double black_sum_max_1 = height * 3 * 4;
			double black_sum_max_2 = width * 3 * 4;


			bool flag = false;
			Color pix;

			// The flag stops the scan at the first bright column. With columns 0 to 9 dark and
			// column 10 bright, x_1 becomes 11, so column 10 is cut as well. A bright column 0
			// leaves x_1 at 0.
			for (int i = 0; i < width && !flag; i++)
			{
				sum = 0;
				for (int j = 0; j < height; j++)
				{
					pix = bmp.GetPixel(i, j);
					sum = sum + pix.R + pix.G + pix.B;
				} 
				if (sum > black_sum_max_1) 
				{
					flag = true;
					if (i != 0)
					{
						x_1 = i + iAddOneToCut;
					}
				}
			}

			flag = false;
			// Because of i > 0, this scan never tests column 0. If it finds no bright column, x_2
			// keeps the full width.
			for (int i = width - 1; i > 0 && !flag; i--)
			{
				sum = 0;
				for (int j = 0; j < height; j++)
				{
					pix = bmp.GetPixel(i, j);
					sum = sum + pix.R + pix.G + pix.B;
				} 
				if (sum > black_sum_max_1)
				{
					flag = true;
					if (i != width - 1)
					{
						// x_2 is an exclusive bound, so the kept columns are x_1 through x_2 - 1.
						// As on the left, one extra line is cut: content ending at column 90 gives
						// x_2 = 90, which keeps columns up to 89.
						x_2 = i + 1 - iAddOneToCut;
					}
				}
			}

			flag = false;

			// Same scan over rows from the top, using the width-based threshold; y_1 becomes the
			// first kept row.
			for (int j = 0; j < height && !flag; j++)
			{
				sum = 0;
				for (int i = 0; i < width; i++)
				{
					pix = bmp.GetPixel(i, j);
					sum = sum + pix.R + pix.G + pix.B;
				} 
				if (sum > black_sum_max_2)
				{
					flag = true;
					if (j != 0)
					{
						y_1 = j + iAddOneToCut;
					}
				}
			}

			flag = false;


			// Bottom rows, mirroring the right-side scan: y_2 is an exclusive bound, and this scan
			// never tests row 0.
			for (int i = height - 1; i > 0 && !flag; i--)
			{
				sum = 0;
				for (int j = 0; j < width; j++)
				{
					pix = bmp.GetPixel(j, i);
					sum = sum + pix.R + pix.G + pix.B;
				} 
				if (sum > black_sum_max_2)
				{
					flag = true;
					if (i != height - 1)
					{
						y_2 = i + 1 - iAddOneToCut;
					}
				}
			}
			// r is the destination at the new bitmap's origin and cropArea is the same-sized
			// source rectangle in bmp, so pixels are copied one to one without scaling.
			Rectangle r = new Rectangle(0, 0, x_2 - x_1, y_2 - y_1);

			// new Bitmap throws ArgumentException when x_2 - x_1 or y_2 - y_1 is zero or negative.
			// That happens when content is fewer than three lines wide with black on both sides,
			// e.g. a single content column at i gives x_1 = i + 1 and x_2 = i.
			bmp2 = new Bitmap(x_2 - x_1, y_2 - y_1);

			Graphics g = Graphics.FromImage(bmp2);
			Rectangle cropArea = new Rectangle(x_1, y_1, x_2 - x_1, y_2 - y_1);
			if (bmp != null) g.DrawImage(bmp, r, cropArea, GraphicsUnit.Pixel);

			g.Dispose();

			return bmp2;
		}
		#endregion

		#region Save / Load Ini
		/// <summary>
		/// Stores each remembered folder and option in iniFileWorker_Options as section, key and
		/// string value. Booleans go through BoolToString and numbers through ToString.
		/// </summary>
		public void SaveIniParams()
		{
			iniFileWorker_Options.IniWriteValue("LastOpenedFolder", "Value", global_strLastSelectedFolder);
			iniFileWorker_Options.IniWriteValue("LastOpenedFolderOther", "Value", global_strLastSelectedFolderOther);
			iniFileWorker_Options.IniWriteValue("LastOpenedFolderWithSourceImages", "Value", global_strLastOpenedFolderWithSourceImages);
			iniFileWorker_Options.IniWriteValue("LastOpenedSourceImage", "Value", global_strLastOpenedSourceImage);
			iniFileWorker_Options.IniWriteValue("LastOpenedImagesFolder", "Value", global_LastOpenedImagesFolder);
			iniFileWorker_Options.IniWriteValue("LastSelectedFolderForExport", "Value", global_strLastSelectedFolderForExport);
			// The stored run count is one more than the current one, so with intnumberofRuns at 4
			// the file gets 5.
			iniFileWorker_Options.IniWriteValue("NumberOfRun", "Value", string.Format("{0}", intnumberofRuns + 1));
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "IsAddSubfolders", BoolToString(IsAddSubfolders));
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "IsBaseFolderSelectedByDefault", BoolToString(IsBaseFolderSelectedByDefault));
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "includeRejectedImages", BoolToString(boolincludeRejectedImages));
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "strBaseFolderOther", strBaseFolderOther);
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "long_Save_CashQuality", long_Save_CashQuality.ToString());
			iniFileWorker_Options.IniWriteValue("BaseOfImages", "intOutputJPEGQuality", intOutputJPEGQuality.ToString());

			iniFileWorker_Options.IniWriteValue("Others", "intMasterImageSizeInCells", intMasterImageSizeInCells.ToString());

		}

		/// <summary>
		/// Settings are written before the database calls, so they are kept even if VACUUM or close
		/// throws.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveIniParams();
			Instance.dm_local.VACUUM();
			dm_local.close();
		}
		#endregion

		#region For ProgressBars
		/// <summary>
		/// Polls four background jobs, one section each: database import, mosaic creation, cache
		/// creation and saving. On the first tick that sees a job running, its section shows the
		/// controls and sets its flag. Later ticks copy that job's counters into its bar. The first
		/// tick after the running indicator clears calls the matching completion method, which
		/// resets the flag. A job that starts and ends between two ticks is never shown.
		/// </summary>
		private void timer3_progressbar_Tick(object sender, EventArgs e)
		{
			// Import counts as running while int_forstatus_N_stackForNewAddedFiles is non-zero.
			// The next block runs in the same tick, so the bar is filled at once.
			if (!bool_firstStart && Instance.int_forstatus_N_stackForNewAddedFiles != 0)
			{
				//Reading database progress bar
				linkLabel2.AutoSize = true;
				linkLabel2.Visible = true;
				bool_firstStart = true;
				bool_firstStart = true;
				label4.Visible = true;
				label_FileName.Visible = true;
				progressBar1.Visible = true;
				checkBox1.Visible = true;
				pictureBox1.Visible = true;
				toolStripStatusLabel_NumberOfImages.Text = "";
			}
			if (bool_firstStart)
			{
				//Reading database progress bar
				int count = Instance.intCountOfStackForNewAddedFiles - Instance.stackForNewAddedFiles.Count;
				label4.Text = Instance.GS("dlg_waiter_Readingfile") + " " + count.ToString() + " " + Instance.GS("other_of") + " " + Instance.intCountOfStackForNewAddedFiles.ToString();
				// Maximum is set before Value because ProgressBar throws
				// ArgumentOutOfRangeException when Value is above Maximum.
				progressBar1.Maximum = Instance.intCountOfStackForNewAddedFiles;
				progressBar1.Value = count;
				label_FileName.Text = Instance.GS("dlg_waiter_from") + " " + Instance.strForWaiterCurrentFileNameToAdd;

				toolStripStatusLabel_NumberOfImages.Text = GS("str_AddingOfFile") + " " + strForWaiterCurrentFileNameToAdd + " " + GS("str_ToTheProgremDatabase") + " (" + count.ToString() + "/" + intCountOfStackForNewAddedFiles.ToString() + ")";

				// Completion is checked after the final counts are drawn; ImportIsCompleted then
				// hides these controls.
				if (Instance.int_forstatus_N_stackForNewAddedFiles == 0)
				{
					ImportIsCompleted();
				}
			}

			// Mosaic creation, tracked by boolStartCreationOfMosaicFactoryRunning. Its counters
			// progressbarCreation_current and progressbarCreation_max are shown both next to the
			// bar and in the status strip.
			if (!bool_firstStart2 && Instance.boolStartCreationOfMosaicFactoryRunning)
			{
				//Creating Mosaic 1 and 2
				toolStripStatusLabel_NumberOfImages.Text = "";
				button1.Refresh();
				button2.Enabled = false;
				button2.Refresh();
				bool_firstStart2 = true;
				progressBar_CreationOfMosaic.Value = 0;
				progressBar_CreationOfMosaic.Visible = true;
				label_creationOfMosaicStatus.Visible = true;
				label_creationOfMosaicStatus.Text = strStatusOfCreationOfMosaic;
			}
			if (bool_firstStart2)
			{
				// Maximum comes first here too, for the same reason as on the import bar.
				progressBar_CreationOfMosaic.Maximum = progressbarCreation_max;
				progressBar_CreationOfMosaic.Value = progressbarCreation_current;
				label_creationOfMosaicStatus.Text = strStatusOfCreationOfMosaic + " (" + progressbarCreation_current.ToString() + "/" + progressbarCreation_max.ToString() + ")";
				toolStripStatusLabel_NumberOfImages.Text = strStatusOfCreationOfMosaic + " (" + progressbarCreation_current.ToString() + "/" + progressbarCreation_max.ToString() + ")";

				if (!Instance.boolStartCreationOfMosaicFactoryRunning)
				{
					ImportIsCompleted2();
				}
			}

			// Cache creation uses its own bar, label, text and counters, all ending in 3, and
			// finishes through ImportIsCompleted3.
			if (!bool_firstStart3 && Instance.boolStartCreationOfMosaicFactoryRunning3)
			{
				label_createCashesStatus.Visible = true;
				progressBar2.Visible = true;
				bool_firstStart3 = true;
				progressBar2.Value = 0;
				progressBar2.Visible = true;
				label_createCashesStatus.Text = strStatusOfCreationOfMosaic3;
			}
			if (bool_firstStart3)
			{
				progressBar2.Maximum = progressbarCreation_max3;
				progressBar2.Value = progressbarCreation_current3;
				label_createCashesStatus.Text = strStatusOfCreationOfMosaic3 + " (" + progressbarCreation_current3.ToString() + "/" + progressbarCreation_max3.ToString() + ")";
				toolStripStatusLabel_NumberOfImages.Text = strStatusOfCreationOfMosaic3 + " (" + progressbarCreation_current3.ToString() + "/" + progressbarCreation_max3.ToString() + ")";

				if (!Instance.boolStartCreationOfMosaicFactoryRunning3)
				{
					ImportIsCompleted3();
				}
			}

			// Saving updates only progressBar_SavingProcess, with no label or status text.
			if (!bool_firstStart_sp && Instance.boolStartSavingOfMosaicFactoryRunning)
			{
				bool_firstStart_sp = true;
				progressBar_SavingProcess.Value = 0;
			}
			if (bool_firstStart_sp)
			{
				progressBar_SavingProcess.Maximum = progressbarSaving_max;
				progressBar_SavingProcess.Value = progressbarSaving_current;

				if (!Instance.boolStartSavingOfMosaicFactoryRunning)
				{
					ImportIsCompleted_sp();
				}
			}
		}

		/// <summary>
		/// bSave's Enabled is set from boolIsProgramRegistered, so on an unregistered copy the
		/// button is disabled when saving ends.
		/// </summary>
		public void ImportIsCompleted_sp()
		{
			bool_firstStart_sp = false;
			progressBar_SavingProcess.Value = 0;
			bSave.Enabled = Instance.boolIsProgramRegistered;
		}


		/// <summary>
		/// panel1_Paint draws nothing while boolStartCreationOfMosaicFactoryRunning3 is set, so the
		/// main panel is repainted when the cache job ends.
		/// </summary>
		public void ImportIsCompleted3()
		{
			panel1_main.Refresh();
			bool_firstStart3 = false;
			label_createCashesStatus.Visible = false;
			progressBar2.Visible = false;
			strStatusOfCreationOfMosaic3 = "";
			label_createCashesStatus.Text = strStatusOfCreationOfMosaic3;
		}

		/// <summary>
		/// Runs once when mosaic creation ends. It repaints the three panels, sets
		/// is3MosaicCreated, and sets intSelectedTabPage to 4 before calling CheckTabPages. It then
		/// rebuilds the zoomed tiles at step 3 with divisor 10, which makes k = 10 pixels per cell
		/// in panel1_Paint.
		/// </summary>
		public void ImportIsCompleted2()
		{
			panel1_main.Refresh();
			panel_preview.Refresh();
			panel3_goodImages.Refresh();
			button8.Enabled = true;
			bool_firstStart2 = false;
			progressBar_CreationOfMosaic.Visible = false;
			label_creationOfMosaicStatus.Visible = false;
			is3MosaicCreated = true;
			strStatusOfCreationOfMosaic = "";
			label_creationOfMosaicStatus.Text = strStatusOfCreationOfMosaic;
			intSelectedTabPage = 4;
			CheckTabPages();
			indexOfOutputZoomedImage = 3;
			delitelOfOutputZoomedImage = 10;
			CreateZoomedImages(delitelOfOutputZoomedImage);
			// Set again after CreateZoomedImages so CheckPrevNext sees step 3 and divisor 10
			// whatever that call left in them.
			indexOfOutputZoomedImage = 3;
			delitelOfOutputZoomedImage = 10;
			CheckPrevNext();
			UpdateLabelWithSize();
		}

		/// <summary>
		/// Hides the controls shown by the import section of the timer and clears its flag, so a
		/// later import is picked up again.
		/// </summary>
		public void ImportIsCompleted()
		{
			toolStripStatusLabel_NumberOfImages.Text = "";
			linkLabel2.AutoSize = false;
			linkLabel2.Visible = false;
			//Reading database progress bar
			bool_firstStart = false;
			label4.Visible = false;
			label_FileName.Visible = false;
			progressBar1.Visible = false;
			checkBox1.Visible = false;
			pictureBox1.Visible = false;
		}
		#endregion

		#region Panel 1
		/// <summary>
		/// Draws the visible part of the mosaic. Nothing is drawn while the cache job runs or
		/// before outputImagesReadyFlag is 1.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			if (!boolStartCreationOfMosaicFactoryRunning3)
			{
				// r and flag_r keep the last selected tile that was drawn, so its frame is added
				// after all tiles and lies on top of them.
				Rectangle r = new Rectangle();
				bool flag_r = false;

				int p1width = panel1_main.Width;
				int p1Height = panel1_main.Height;

				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

				if (outputImagesReadyFlag == 1)
				{
					// Pixels per cell at this zoom, by integer division: divisor 10 gives k = 10
					// and divisor 3 gives 33. A divisor of 0 throws here. A divisor above 100
					// makes k zero, so 100 / k throws in the branch for steps above 4.
					int k = 100 / delitelOfOutputZoomedImage;

					// The scroll area is the mosaic size in cells times k. AutoScrollPosition is
					// negative while scrolled, so its negation is the scroll offset used in the
					// tests below.
					Size diff = new Size(source.width * k, source.height * k);

					panel1_main.AutoScrollMargin = diff;
					panel1_main.AutoScrollMinSize = diff;

					Pen p1 = new Pen(Color.Red, 3);
					Pen p2 = new Pen(Color.Red, 7);
					p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					p2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

					// Steps up to 4 draw the prescaled dataForZoomView bitmaps unchanged. Higher
					// steps shrink each tile's GetBitmapWithTrans result by 100 / k.
					if (indexOfOutputZoomedImage <= 4)
					{
						for (int i = 0; i < source.numberOfImages; i++)
						{
							progressBar1.Increment(1);

							// Draws only tiles near the view. A tile spans up to three cells, so
							// it may start 3k pixels left of or above the view and still show.
							// With k = 10, an offset of 500 and a panel 800 wide, tiles with X
							// from 47 to 130 pass the horizontal test. The & operator evaluates
							// all four comparisons.
							if ((OutputImages[i].X * k >= (-panel1_main.AutoScrollPosition.X - k * 3))
								& (OutputImages[i].X * k <= -panel1_main.AutoScrollPosition.X + p1width)
								& (OutputImages[i].Y * k >= (-panel1_main.AutoScrollPosition.Y - 3 * k))
								& (OutputImages[i].Y * k <= -panel1_main.AutoScrollPosition.Y + p1Height))
							{

								if (OutputImages[i].selected == 1)
								{
									// The selected tile is drawn from a copy of its bitmap, and
									// its screen rectangle is kept for the frame.
									Bitmap temp_bmp = new Bitmap(OutputImages[i].dataForZoomView);
									if (temp_bmp != null)
									{
										Graphics tg = Graphics.FromImage(temp_bmp);
										tg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
										tg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
										tg.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
										tg.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
										r = new Rectangle(OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y, temp_bmp.Width, temp_bmp.Height);
										flag_r = true;
										e.Graphics.DrawImage(temp_bmp, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y);
										// A rejected tile gets the delete icon, inset 2 pixels
										// from its top-left corner.
										if (OutputImages[i].pikofoutputimage.rejected == 1)
										{
											e.Graphics.DrawImage(Resource.delete, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X + 2, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y + 2);
										}
										tg.Dispose();
										temp_bmp.Dispose();
									}
								}
								else
								{
									if (OutputImages[i].dataForZoomView != null)
									{
										e.Graphics.DrawImage(OutputImages[i].dataForZoomView, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y);

										// Watermarks appear only when boolIsShowWatermarks is set
										// on an unregistered copy. Even then they appear only on
										// tiles whose MD5 string passes a per-step limit on its
										// first one or two characters, compared by char code. At
										// step 4 a hash starting with '1' qualifies and one
										// starting with '3' does not.
										if (boolIsShowWatermarks && !Instance.boolIsProgramRegistered)
										{
											bool isDrawing = false;
											if (indexOfOutputZoomedImage == 4
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '2')
											{
												isDrawing = true;
											}
											if (indexOfOutputZoomedImage == 3
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '1'
												&& OutputImages[i].pikofoutputimage.MD5[1] <= '5')
											{
												isDrawing = true;
											}
											if (indexOfOutputZoomedImage == 2
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '2'
												&& OutputImages[i].pikofoutputimage.MD5[1] <= '1')
											{
												isDrawing = true;
											}
											if (indexOfOutputZoomedImage == 1
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '0'
												&& OutputImages[i].pikofoutputimage.MD5[1] <= '1')
											{
												isDrawing = true;
											}
											if (isDrawing)
											{
												// Both images are drawn at a third of their size,
												// the second one cell (k pixels) below the first.
												// GetImageByLanguageAndName is called again for each
												// position and size.
												e.Graphics.DrawImage(GetImageByLanguageAndName("evlalin_com"),
															OutputImages[i].X * k + panel1_main.AutoScrollPosition.X,
															OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y,
															GetImageByLanguageAndName("evlalin_com").Width / 3,
															GetImageByLanguageAndName("evlalin_com").Height / 3);
												e.Graphics.DrawImage(GetImageByLanguageAndName("UnregisteredVersion"),
													OutputImages[i].X * k + panel1_main.AutoScrollPosition.X,
													k + OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y,
													GetImageByLanguageAndName("UnregisteredVersion").Width / 3,
													GetImageByLanguageAndName("UnregisteredVersion").Height / 3);
											}
										}
										if (OutputImages[i].pikofoutputimage.rejected == 1)
										{
											e.Graphics.DrawImage(Resource.delete, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X + 2, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y + 2);
										}
									}
								}
							}
						}
					}
					else
					{
						for (int i = 0; i < source.numberOfImages; i++)
						{
							progressBar1.Increment(1);

							if ((OutputImages[i].X * k >= (-panel1_main.AutoScrollPosition.X - k * 3))
								& (OutputImages[i].X * k <= -panel1_main.AutoScrollPosition.X + p1width)
								& (OutputImages[i].Y * k >= (-panel1_main.AutoScrollPosition.Y - 3 * k))
								& (OutputImages[i].Y * k <= -panel1_main.AutoScrollPosition.Y + p1Height))
							{
								if (OutputImages[i].selected == 1)
								{
									Bitmap temp_bmp = OutputImages[i].pikofoutputimage.GetBitmapWithTrans();
									if (temp_bmp != null)
									{
										Graphics tg = Graphics.FromImage(temp_bmp);
										tg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
										tg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
										tg.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
										tg.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

										// At these steps the full bitmap is shrunk by 100 / k.
										// With k = 50 that is 2, so a bitmap 300 pixels wide is
										// drawn 150 wide; the quotient is an integer, so k = 33
										// shrinks by 3.
										e.Graphics.DrawImage(temp_bmp, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y, temp_bmp.Width / (100 / k), temp_bmp.Height / (100 / k));
										// The frame rectangle uses the same scaled size, so it
										// matches the drawn tile.
										r = new Rectangle(OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y, temp_bmp.Width / (100 / k), temp_bmp.Height / (100 / k));
										flag_r = true;

										if (OutputImages[i].pikofoutputimage.rejected == 1)
										{
											e.Graphics.DrawImage(Resource.delete, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X + 2, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y + 2);
										}
									}
								}
								else
								{
									Bitmap temp_bmp = OutputImages[i].pikofoutputimage.GetBitmapWithTrans();
									if (temp_bmp != null)
									{
										e.Graphics.DrawImage(temp_bmp, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y, temp_bmp.Width / (100 / k), temp_bmp.Height / (100 / k));

										if (boolIsShowWatermarks && !Instance.boolIsProgramRegistered)
										{
											bool isDrawing = false;
											// Steps 6 and 5 test only the first hash character and
											// draw both images at half size.
											if (indexOfOutputZoomedImage == 6
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '5')
											{
												isDrawing = true;
											}
											if (indexOfOutputZoomedImage == 5
												&& OutputImages[i].pikofoutputimage.MD5[0] <= '2')
											{
												isDrawing = true;
											}

											if (isDrawing)
											{
												e.Graphics.DrawImage(GetImageByLanguageAndName("evlalin_com"),
															OutputImages[i].X * k + panel1_main.AutoScrollPosition.X,
															OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y,
															GetImageByLanguageAndName("evlalin_com").Width / 2,
															GetImageByLanguageAndName("evlalin_com").Height / 2
														   );
												e.Graphics.DrawImage(GetImageByLanguageAndName("UnregisteredVersion"),
													OutputImages[i].X * k + panel1_main.AutoScrollPosition.X,
													k + OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y,
													GetImageByLanguageAndName("UnregisteredVersion").Width / 2,
													GetImageByLanguageAndName("UnregisteredVersion").Height / 2
													);
											}
										}
										if (OutputImages[i].pikofoutputimage.rejected == 1)
										{
											e.Graphics.DrawImage(Resource.delete, OutputImages[i].X * k + panel1_main.AutoScrollPosition.X + 2, OutputImages[i].Y * k + panel1_main.AutoScrollPosition.Y + 2);
										}

									}
								}
							}
						}
					}
				}

				// Frames the last selected tile drawn with a red line just outside it and a white
				// one outside that. Steps above 4 use wider pens and gaps.
				if (flag_r)
				{
					if (indexOfOutputZoomedImage <= 4)
					{
						Pen p1 = new Pen(Color.Red, 2);
						Pen p2 = new Pen(Color.White, 2);

						e.Graphics.DrawRectangle(p1, r.Left - 1, r.Top - 1, r.Width + 2, r.Height + 2);
						e.Graphics.DrawRectangle(p2, r.Left - 3, r.Top - 3, r.Width + 6, r.Height + 6);
					}
					else
					{
						Pen p1 = new Pen(Color.Red, 4);
						Pen p2 = new Pen(Color.White, 4);

						e.Graphics.DrawRectangle(p1, r.Left - 2, r.Top - 2, r.Width + 4, r.Height + 4);
						e.Graphics.DrawRectangle(p2, r.Left - 4, r.Top - 4, r.Width + 8, r.Height + 8);
					}
				}
			}
		}

		/// <summary>
		/// Returns true only for a zero pointer. Its signature matches Graphics.DrawImageAbort,
		/// where returning true stops the drawing.
		/// </summary>
		private bool DrawImageCallback(IntPtr callBackData)
		{
			if (callBackData == IntPtr.Zero)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Selects the tile under a left or right click. The click is turned into mosaic pixels by
		/// subtracting the negative AutoScrollPosition.
		/// </summary>
		private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			if (!boolStartCreationOfMosaicFactoryRunning3)
			{
				if (outputImagesReadyFlag == 1)
				{
					// With k = 10 and the view scrolled 200 pixels right, a click at e.X = 35
					// gives x = 235. That hits a portrait tile at X = 22, since 220 < 235 < 240.
					int x = e.X - panel1_main.AutoScrollPosition.X;
					int y = e.Y - panel1_main.AutoScrollPosition.Y;
					int k = 100 / delitelOfOutputZoomedImage;


					if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
					{
						// Every Portrait and Album tile gets selected rewritten: 1 if the click is
						// strictly inside it, 0 otherwise. Portrait tiles cover 2 by 3 cells and
						// Album tiles 3 by 2, and a click exactly on a border misses. If tiles
						// overlap, the highest index becomes numberOfSelectedImage. Tiles of other
						// types keep their flag.
						iSelectedImage = 0;
						for (int i = 0; i < source.numberOfImages; i++)
						{
							if (OutputImages[i].type == (int)PikaImageTypes.Portrait)
							{
								if ((x > k * OutputImages[i].X)
								&& (x < k * OutputImages[i].X + 2 * k)
								&& (y > k * OutputImages[i].Y)
								&& (y < k * OutputImages[i].Y + 3 * k)
							   )
								{
									OutputImages[i].selected = 1;
									iSelectedImage = 1;
									numberOfSelectedImage = i;
								}
								else
								{
									OutputImages[i].selected = 0;
								}
							}

							if (OutputImages[i].type == (int)PikaImageTypes.Album)
							{
								if ((x > k * OutputImages[i].X)
								&& (x < k * OutputImages[i].X + 3 * k)
								&& (y > k * OutputImages[i].Y)
								&& (y < k * OutputImages[i].Y + 2 * k)
							   )
								{
									OutputImages[i].selected = 1;
									numberOfSelectedImage = i;
									iSelectedImage = 1;
								}
								else
								{
									OutputImages[i].selected = 0;
								}
							}
						}

						// Runs only when a tile was hit, so a click on empty space leaves
						// cellImages_2x3 and cellImages_3x2 as they were.
						if (outputImagesReadyFlag == 1 && iSelectedImage != 0)
						{
							source.GetArrayOfGoodImages(OutputImages[numberOfSelectedImage].X, OutputImages[numberOfSelectedImage].Y, OutputImages[numberOfSelectedImage].type, cellImages_2x3, cellImages_3x2, progressBar1);
							panel3_goodImages.Refresh();
						}
					}
					// Runs for any button, including the middle one. The path label uses
					// numberOfSelectedImage, which keeps its earlier value when the click hits no
					// tile, and looks up the original file by that tile's MD5.
					panel1_main.Refresh();
					label16.Text = GS("str_Thepathtotheoriginalimage") + ": " + dm_local.SelectFullNameFromOriginalByMD5(OutputImages[numberOfSelectedImage].pikofoutputimage.MD5);
				}
			}
		}

		/// <summary>
		/// Rebuilds the two cell lists for the current selection, under the same conditions as a
		/// click on a tile.
		/// </summary>
		private void CheckBoxShowImages_Click(object sender, EventArgs e)
		{
			if (outputImagesReadyFlag == 1 && iSelectedImage != 0 && numberOfSelectedImage >= 0)
			{
				source.GetArrayOfGoodImages(OutputImages[numberOfSelectedImage].X, OutputImages[numberOfSelectedImage].Y, OutputImages[numberOfSelectedImage].type, cellImages_2x3, cellImages_3x2, progressBar1);
				panel3_goodImages.Refresh();
			}
		}

		/// <summary>
		/// Marks the selected tile's picture as excluded (1); the next handler clears the mark (0).
		/// </summary>
		private void toolStripMenuItem6_Click(object sender, EventArgs e)
		{
			SetExcludedOfSelectedImage(1);
		}

		private void toolStripMenuItem7_Click(object sender, EventArgs e)
		{
			SetExcludedOfSelectedImage(0);
		}

		/// <summary>
		/// Sets Excluded of the selected tile's picture in the database, and rejected on every tile
		/// and cell image that shows that picture.
		/// </summary>
		private void SetExcludedOfSelectedImage(int value)
		{
			// Updates the database first, then every in-memory copy with the same MD5: both cell
			// lists, all mosaic tiles including duplicates of the picture, and only the first
			// intGoodImages100 entries of goodImages. The repaints below then show the new state.
			if (outputImagesReadyFlag == 1 && iSelectedImage != 0 && numberOfSelectedImage >= 0)
			{
				string md5 = OutputImages[numberOfSelectedImage].pikofoutputimage.MD5;
				dm_local.UpdateCARCISetExcludedCellImages(md5, value);
				foreach (ArrayList cellImages in new ArrayList[] { cellImages_2x3, cellImages_3x2 })
				{
					foreach (CellImage ci in cellImages)
					{
						if (ci.MD5 == md5) ci.rejected = value;
					}
				}
				for (int i = 0; i < source.numberOfImages; i++)
				{
					if (OutputImages[i].pikofoutputimage.MD5 == md5) OutputImages[i].pikofoutputimage.rejected = value;
				}
				for (int i = 0; i < source.intGoodImages100; i++)
				{
					if (source.goodImages[i].CurrentCellImage.MD5 == md5) source.goodImages[i].CurrentCellImage.rejected = value;
				}
				panel1_main.Refresh();
				panel3_goodImages.Refresh();
			}
		}
		#endregion

		#region Panel 2
		/// <summary>
		/// Paints the source preview with tile outlines. Without interpolation it uses the
		/// prescaled source.dataWithZoom[indexOfSourceZoomedImage]. With interpolation, DrawImage
		/// scales bmpFullSizeBitmap to the size in cells times SourceZoomFactor. Either way the
		/// result is drawn at the scroll offset.
		/// </summary>
		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			if (sourceWasLoadedFlag == 1)
			{
				Size diff = new Size(source.width * SourceZoomFactor, source.height * SourceZoomFactor);
				panel_preview.AutoScrollMargin = diff;
				panel_preview.AutoScrollMinSize = diff;

				if (!InterpolationEnabled.Checked)
				{
					if (checkBoxShowBoxes.Checked)
					{
						Pen p1 = new Pen(Color.Gray, 1);
						Pen p2 = new Pen(Color.Red, 2);

						// new Bitmap(image) makes a copy, so outlines never build up in
						// dataWithZoom across repaints.
						Bitmap temp = new Bitmap(source.dataWithZoom[indexOfSourceZoomedImage]);
						Graphics tg = Graphics.FromImage(temp);

						// Outlines use cells times SourceZoomFactor: 2 by 3 for Portrait and 3 by
						// 2 for Album. The selected tile gets a 2-pixel red pen and all others a
						// 1-pixel grey one.
						for (int i = 0; i < source.numberOfImages; i++)
						{
							if (OutputImages[i].type == (int)PikaImageTypes.Portrait)
							{
								if (OutputImages[i].selected == 1)
								{
									tg.DrawRectangle(p2, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 2 * SourceZoomFactor, 3 * SourceZoomFactor);
								}
								else
								{
									tg.DrawRectangle(p1, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 2 * SourceZoomFactor, 3 * SourceZoomFactor);
								}
							}
							if (OutputImages[i].type == (int)PikaImageTypes.Album)
							{
								if (OutputImages[i].selected == 1)
								{
									tg.DrawRectangle(p2, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 3 * SourceZoomFactor, 2 * SourceZoomFactor);
								}
								else
								{
									tg.DrawRectangle(p1, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 3 * SourceZoomFactor, 2 * SourceZoomFactor);
								}
							}
						}
						if (temp != null)
							e.Graphics.DrawImage(temp, panel_preview.AutoScrollPosition.X, panel_preview.AutoScrollPosition.Y);
						tg.Dispose();
						temp.Dispose();
					}
					else
					{
						if (source.dataWithZoom[indexOfSourceZoomedImage] != null)
							e.Graphics.DrawImage(source.dataWithZoom[indexOfSourceZoomedImage], panel_preview.AutoScrollPosition.X, panel_preview.AutoScrollPosition.Y);
					}
				}
				else
				{
					if (checkBoxShowBoxes.Checked)
					{
						Pen p1 = new Pen(Color.Gray, 1);
						Pen p2 = new Pen(Color.Red, 2);
						// Starts as a blank bitmap at the zoomed size, so if bmpFullSizeBitmap is
						// null only the outlines appear.
						Bitmap temp = new Bitmap(SourceZoomFactor * source.width, SourceZoomFactor * source.height);
						Graphics tg = Graphics.FromImage(temp);
						if (source.bmpFullSizeBitmap != null)
						{
							tg.DrawImage(source.bmpFullSizeBitmap, 0, 0, source.width * SourceZoomFactor, source.height * SourceZoomFactor);
						}

						for (int i = 0; i < source.numberOfImages; i++)
						{
							if (OutputImages[i].type == (int)PikaImageTypes.Portrait)
							{
								if (OutputImages[i].selected == 1)
								{
									tg.DrawRectangle(p2, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 2 * SourceZoomFactor, 3 * SourceZoomFactor);
								}
								else
								{
									tg.DrawRectangle(p1, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 2 * SourceZoomFactor, 3 * SourceZoomFactor);
								}
							}
							if (OutputImages[i].type == (int)PikaImageTypes.Album)
							{
								if (OutputImages[i].selected == 1)
								{
									tg.DrawRectangle(p2, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 3 * SourceZoomFactor, 2 * SourceZoomFactor);
								}
								else
								{
									tg.DrawRectangle(p1, OutputImages[i].X * SourceZoomFactor, OutputImages[i].Y * SourceZoomFactor, 3 * SourceZoomFactor, 2 * SourceZoomFactor);
								}
							}
						}

						if (temp != null)
							e.Graphics.DrawImage(temp, panel_preview.AutoScrollPosition.X, panel_preview.AutoScrollPosition.Y);
						tg.Dispose();
						temp.Dispose();
					}
					else
					{
						// Without outlines the full bitmap is scaled straight onto the panel, and
						// no temporary bitmap is made.
						if (source.bmpFullSizeBitmap != null)
							e.Graphics.DrawImage(source.bmpFullSizeBitmap, panel_preview.AutoScrollPosition.X, panel_preview.AutoScrollPosition.Y, source.width * SourceZoomFactor, source.height * SourceZoomFactor);
					}
				}
			}
		}
		#endregion

	}

}
