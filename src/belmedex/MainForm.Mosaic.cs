/*
 * Builds, previews, edits and saves a photo mosaic. A build runs on a low-priority background
 * thread. It resizes the main picture into a new master image held in `source`, loads an index,
 * and creates the output cell array. Then it gives each cell the best-ranked candidate that
 * GetPermission accepts. OutputImages, outputImagesReadyFlag and numberOfSelectedImage are shared
 * between that thread and the UI handlers, which select a cell in the preview, list its ranked
 * alternatives in panel3_goodImages and swap in a different one. Saving runs on its own thread: it
 * draws every cell into one bitmap at the slider's scale, lowers the scale when allocation fails,
 * and writes the format picked in the save dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace belmedex
{
    public partial class MainForm : Form
    {

        #region OutputImageview mouse down handling

        /// <summary>
        /// Selects the mosaic cell under the cursor in the preview and loads its ranked
        /// alternatives. Only acts once a mosaic exists (outputImagesReadyFlag == 1). Other buttons fall through to
        /// the repaint.
        /// </summary>
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // OutputImages is only read after a build has set the flag; button8_Click clears the
            // flag again before a new build replaces the array.
            if (outputImagesReadyFlag == 1)
            {
                // AutoScrollPosition is negative when the panel is scrolled, so subtracting it
                // turns control coordinates into content coordinates. For example, a click at y =
                // 30 with the view scrolled down 120 px gives y = 150.
                int x = e.X - panel_preview.AutoScrollPosition.X;
                int y = e.Y - panel_preview.AutoScrollPosition.Y;

                switch (e.Button)
                {
                    case MouseButtons.Left:
                        // Stays 0 unless some cell contains the click, and in that case the
                        // alternatives list below is not reloaded.
                        iSelectedImage = 0;
                        // Every cell is tested, and each cell that misses the click has its
                        // selected flag cleared, so the previous selection is dropped.
                        for (int i = 0; i < source.numberOfImages; i++)
                        {
                            // A portrait cell spans 2 units across and 3 down in master-image
                            // units, scaled by SourceZoomFactor. With X = 10 and a factor of 4, x
                            // must lie strictly between 40 and 48. Because the comparisons are
                            // strict, a click exactly on a border selects nothing.
                            if (OutputImages[i].type == (int)PikaImageTypes.Portrait)
                                if ((x > OutputImages[i].X * SourceZoomFactor) & (x < (OutputImages[i].X * SourceZoomFactor + 2 * SourceZoomFactor)) & (y > OutputImages[i].Y * SourceZoomFactor) & (y < (OutputImages[i].Y * SourceZoomFactor + 3 * SourceZoomFactor)))
                                {
                                    OutputImages[i].selected = 1;
                                    numberOfSelectedImage = i;
                                    iSelectedImage = 1;
                                }
                                else
                                {
                                    OutputImages[i].selected = 0;
                                }

                            // An album cell is the transpose of a portrait cell: 3 units across
                            // and 2 down.
                            if (OutputImages[i].type == (int)PikaImageTypes.Album)
                                if ((x > OutputImages[i].X * SourceZoomFactor) & (x < (OutputImages[i].X * SourceZoomFactor + 3 * SourceZoomFactor)) & (y > OutputImages[i].Y * SourceZoomFactor) & (y < (OutputImages[i].Y * SourceZoomFactor + 2 * SourceZoomFactor)))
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

                        // numberOfSelectedImage holds the index of the last cell hit in the loop
                        // above.
                        if (outputImagesReadyFlag == 1 && iSelectedImage != 0 && numberOfSelectedImage >= 0)
                        {
                                // Refills source.goodImages with ranked candidates for this cell's
                                // position and type. panel3_Paint and panel3_MouseDown then read
                                // that array to draw and pick alternatives.
                                source.GetArrayOfGoodImages(OutputImages[numberOfSelectedImage].X, OutputImages[numberOfSelectedImage].Y, OutputImages[numberOfSelectedImage].type, cellImages_2x3, cellImages_3x2, progressBar1);
                                panel3_goodImages.Refresh();
                        }
                    break;
                    case MouseButtons.None: break;
                    case MouseButtons.Right: break;
                    case MouseButtons.Middle: break;
                    case MouseButtons.XButton1: break;
                    case MouseButtons.XButton2: break;
                }

                // Both views repaint so they show the changed selected flags.
                panel1_main.Refresh();
                panel_preview.Refresh();
            }
        }
        #endregion


        #region old select mouse reg image paint event


        /// <summary>
        /// Draws the ranked alternatives for the selected cell as one vertical column of
        /// thumbnails. The tile the cell currently uses gets a dashed red frame, and each rejected
        /// candidate gets a delete icon. The portrait and album branches use the same layout.
        /// </summary>
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
                Pen p1 = new Pen(Color.Red, 3.0F);
                p1.DashStyle = DashStyle.Dash;

                // After button8_Click the index is reset to 0, so the selected flag checked in
                // each branch decides whether anything is drawn.
                if (outputImagesReadyFlag == 1 & numberOfSelectedImage >= 0)
                {
                    if (OutputImages[numberOfSelectedImage].type == (int)PikaImageTypes.Portrait & OutputImages[numberOfSelectedImage].selected == 1)
                    {

                        // The first candidate's bitmap sets the thumbnail size for every row,
                        // reduced by p3delitel and truncated. For example, 120x180 with p3delitel
                        // 1.5 gives 80x120.
                        Bitmap bm = source.goodImages[0].CurrentCellImage.GetBitmapWithTrans();
                        int cifullsize_w = bm.Width;
                        int cifullsize_h = bm.Height;
                        bm.Dispose();
                        int cisize_w = (int)(cifullsize_w / p3delitel);
                        int cisize_h = (int)(cifullsize_h / p3delitel);

                        // Sets the scrollable area to the thumbnail width plus 4 and to 4 +
                        // cisize_h per row. Rows are placed cisize_h + 2 apart, so the area ends
                        // below the last row.
                        Size ss = new Size(cisize_w + 4, intNumberOfVariantImages * (4 + cisize_h));
                        panel3_goodImages.AutoScrollMargin = ss;
                        panel3_goodImages.AutoScrollMinSize = ss;

                        for (int i = 0; i < intNumberOfVariantImages; i++)
                        {
                            // Adding the negative scroll offset moves the rows up as the list is
                            // scrolled down.
                            int x = 2 + panel3_goodImages.AutoScrollPosition.X;
                            int y = 2 + panel3_goodImages.AutoScrollPosition.Y + i*(cisize_h + 2);

                           


                            // Only rows that overlap the visible band are decoded and drawn: a
                            // row's bottom edge must reach the scroll offset and its top must not
                            // pass offset plus panel height. With cisize_h 100, scrolled 250 and
                            // height 300, row 1 (bottom 204) is skipped and row 2 (206 to 306) is
                            // drawn.
                            if ((((i+1) * (cisize_h + 2)) >= -panel3_goodImages.AutoScrollPosition.Y) && ((2 + i * (cisize_h + 2)) <= (-panel3_goodImages.AutoScrollPosition.Y + panel3_goodImages.Height)))
                            {
                                // Each row's bitmap is created here and disposed right after it is
                                // drawn.
                                Bitmap bm1 = source.goodImages[i].CurrentCellImage.GetBitmapWithTrans();

                                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

                                if (bm1 != null)
                                {
                                    e.Graphics.DrawImage(bm1, x, y, cisize_w, cisize_h);
                                    bm1.Dispose();
                                }

                                // NumberOfGoodImage is the goodImages index the cell uses now; the
                                // frame sits 2 px outside the thumbnail.
                                if (OutputImages[numberOfSelectedImage].NumberOfGoodImage == i)
                                    e.Graphics.DrawRectangle(p1, x - 2, y - 2, cisize_w + 3, cisize_h + 3);

                                if (source.goodImages[i].CurrentCellImage.rejected == 1)
                                    e.Graphics.DrawImage(Resource.delete, x, y);
                            }
                        }
                        // The pen is disposed here because the early return skips the dispose at
                        // the end.
                        p1.Dispose();
                        return;
                       
                    }

                    // Same drawing as the portrait branch, for album cells.
                    if (OutputImages[numberOfSelectedImage].type == (int)PikaImageTypes.Album & OutputImages[numberOfSelectedImage].selected == 1)
                    {

                        Bitmap bm = source.goodImages[0].CurrentCellImage.GetBitmapWithTrans();
                        int cifullsize_w = bm.Width;
                        int cifullsize_h = bm.Height;
                        bm.Dispose();
                        int cisize_w = (int)(cifullsize_w / p3delitel);
                        int cisize_h = (int)(cifullsize_h / p3delitel);


                        Size ss = new Size(cisize_w + 4, intNumberOfVariantImages * (4 + cisize_h));
                        panel3_goodImages.AutoScrollMargin = ss;
                        panel3_goodImages.AutoScrollMinSize = ss;


                        for (int i = 0; i < intNumberOfVariantImages; i++)
                        {
                            int x = 2 + panel3_goodImages.AutoScrollPosition.X;
                            int y = 2 + panel3_goodImages.AutoScrollPosition.Y + i*(2 + cisize_h);

                            if ((((i+1) * (cisize_h + 2)) >= -panel3_goodImages.AutoScrollPosition.Y) && ((2 + i * (cisize_h + 2)) <= (-panel3_goodImages.AutoScrollPosition.Y + panel3_goodImages.Height)))
                            {
                                Bitmap bm1 = source.goodImages[i].CurrentCellImage.GetBitmapWithTrans();

                                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

                                if (bm1 != null)
                                {
                                    e.Graphics.DrawImage(bm1, x, y, cisize_w, cisize_h);
                                    bm1.Dispose();
                                }

                                if (OutputImages[numberOfSelectedImage].NumberOfGoodImage == i)
                                    e.Graphics.DrawRectangle(p1, x - 2, y - 2, cisize_w + 3, cisize_h + 3);

                                if (source.goodImages[i].CurrentCellImage.rejected == 1)
                                    e.Graphics.DrawImage(Resource.delete, x, y);
                            }
                        }
                    }
                }
                // Reached when no portrait branch returned early, including when nothing is
                // selected.
                p1.Dispose();
        }

        #endregion


        #region old select mouse down event

        /// <summary>
        /// Maps a click in the alternatives column to a row and makes that candidate the selected
        /// cell's tile, then rebuilds the cell's zoomed data.
        /// </summary>
        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            if (outputImagesReadyFlag == 1)
            {
                // Thumbnail size is computed exactly as in panel3_Paint, so the hit rows match the
                // drawn rows.
                Bitmap bm = source.goodImages[0].CurrentCellImage.GetBitmapWithTrans();
                int cifullsize_w = bm.Width;
                int cifullsize_h = bm.Height;
                bm.Dispose();
                int cisize_w = (int)(cifullsize_w / p3delitel);
                int cisize_h = (int)(cifullsize_h / p3delitel);

                // Converts to content coordinates the same way as the preview handler, which keeps
                // clicks right while the list is scrolled.
                int x = e.X - panel3_goodImages.AutoScrollPosition.X;
                int y = e.Y - panel3_goodImages.AutoScrollPosition.Y;
                if (numberOfSelectedImage >= 0 && OutputImages[numberOfSelectedImage].selected == 1)
                {
                    // Left and right buttons both pick an alternative, for a selected cell only.
                    if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                    {
                        iSelectedImage = 0;

                        // The portrait and album branches apply the same row test.
                        if (OutputImages[numberOfSelectedImage].type == (int)PikaImageTypes.Portrait)
                        {
                            for (int i = 0; i < intNumberOfVariantImages; i++)
                            {
                                // Row i covers y from i*(cisize_h+2)+2 up to cisize_h more, and x
                                // from 2 to cisize_w+2, all exclusive. With cisize_h 100, y = 215
                                // falls in row 2 (206 to 306). Clicks in the 2 px gaps match no
                                // row, and slots with id -1 are ignored.
                                if (y > (i * (cisize_h + 2) + 2) & y < (i * (cisize_h + 2) + 2 + cisize_h) & x > 2 & x < (cisize_w + 2) & source.goodImages[i].id != -1)
                                {
                                    OutputImages[numberOfSelectedImage].NumberOfGoodImage = i;
                                    OutputImages[numberOfSelectedImage].fullname = source.goodImages[i].fullname;
                                    // Stores the result of ClonePik, whereas the build loop
                                    // assigns CurrentCellImage directly.
                                    OutputImages[numberOfSelectedImage].pikofoutputimage = source.goodImages[i].CurrentCellImage.ClonePik();
                                    OutputImages[numberOfSelectedImage].id = source.goodImages[i].id;
                                    // Rebuilds only this cell's zoomed data so the main view shows
                                    // the new tile.
                                    CreateOneZoomedImage(delitelOfOutputZoomedImage, numberOfSelectedImage);
                                    iSelectedImage = 1;
                                }
                            }
                        }
                        if (OutputImages[numberOfSelectedImage].type == (int)PikaImageTypes.Album)
                        {
                            for (int i = 0; i < intNumberOfVariantImages; i++)
                            {
                                if (y > (i * (cisize_h + 2) + 2) & y < (i * (cisize_h + 2) + 2 + cisize_h) & x > 2 & x < (cisize_w + 2) & source.goodImages[i].id != -1)
                                {
                                    OutputImages[numberOfSelectedImage].NumberOfGoodImage = i;
                                    OutputImages[numberOfSelectedImage].fullname = source.goodImages[i].fullname;
                                    OutputImages[numberOfSelectedImage].pikofoutputimage = source.goodImages[i].CurrentCellImage.ClonePik();
                                    OutputImages[numberOfSelectedImage].id = source.goodImages[i].id;
                                    CreateOneZoomedImage(delitelOfOutputZoomedImage, numberOfSelectedImage);
                                    iSelectedImage = 1;
                                }
                            }
                        }
                        {
                            panel3_goodImages.Refresh();
                        }
                    }
                    // Both views repaint after any click while a cell is selected, whether or not
                    // a row was hit.
                    panel1_main.Refresh();
                    panel_preview.Refresh();
                }
            }
        }

        #endregion

        /// <summary>
        /// Zoom levels 1 to 4 map to divisors 50, 20, 10 and 5 in OutputViewZoom_Click, so PutData
        /// runs only at those levels. At levels 5 and 6 nothing is prepared here.
        /// </summary>
        private void CreateOneZoomedImage(int delitel, int i)
        {
            if (indexOfOutputZoomedImage <= 4)
            {
                OutputImages[i].PutData(delitel);
            }
        }

        /// <summary>
        /// Runs on thread_mainCreation. Each step writes a status text and progress values into
        /// shared fields before it starts, and the steps must run in this order because each one
        /// works on what the previous step built.
        /// </summary>
        public void methodCreationOfMosaic(object objNewFileToAdd)
        {
            #region create resized master image from Original in memory
                   // ReCreateResizedSourceImage replaces `source`, so every call below works on
                   // the new master image.
                   strStatusOfCreationOfMosaic = GS("str_Step1");
                   progressbarCreation_max = 1;
                   progressbarCreation_current = 0;
                   ReCreateResizedSourceImage();
              #endregion
            

               #region create cash index of cell images in memory
                     strStatusOfCreationOfMosaic = GS("str_Step2");            
                     progressbarCreation_max = 1;
                     progressbarCreation_current = 0;
                     LoadIndexFile();
              #endregion
            

             #region split source image on small blocks and create array for mosaic

                     strStatusOfCreationOfMosaic = GS("str_Step3");

                     progressbarCreation_max = 1;
                     progressbarCreation_current = 0;

                     // These three calls on `source` run on the new master image before the output
                     // array is created from it.
                     source.MathMultiPhoto(cellImages_2x3, cellImages_3x2, progressBar1);
                     source.GetFullMiddleColorForRGBCorrection();
                     source.GetRGBraznost();


             #endregion


             #region Create array of Output Images
                     // The old array is passed in, and the returned array is what gets stored.
                     OutputImages = source.CreateArrayOfOutputImages(OutputImages,progressBar1);
             #endregion

                 // outputImagesReadyFlag becomes 1 before tiles are assigned, so the paint and mouse handlers
                 // already treat OutputImages as live while the loop below fills it.
                 outputImagesReadyFlag = 1;

            #region Save To XML
                 // The flag was set just above, so this block always runs.
                 if (outputImagesReadyFlag == 1)
                 {

                     strStatusOfCreationOfMosaic = GS("str_Step4");
                     // Progress here counts cells.
                     progressbarCreation_max = source.numberOfImages;
                     progressbarCreation_current = 0;

                     // Clears every cell first. That way cells not yet filled hold id -1, an empty
                     // MD5 and rejected 0, instead of the previous build's values, when
                     // GetPermission reads the array during the second pass.
                     for (int i = 0; i < source.numberOfImages; i++)
                     {
                         OutputImages[i].selected = 0;
                         OutputImages[i].fullname = "";
                         OutputImages[i].id = -1;
                         OutputImages[i].NumberOfGoodImage = 0;

                         OutputImages[i].pikofoutputimage.MD5 = "";
                         OutputImages[i].pikofoutputimage.rejected = 0;
                     }

                     // Cells are filled in index order, and each one reloads its own candidate
                     // list.
                     for (int j = 0; j < source.numberOfImages; j++)
                     {
                         progressbarCreation_current = j;

                         // Overwrites source.goodImages, which is also the list the alternatives
                         // panel shows.
                         source.GetArrayOfGoodImages(OutputImages[j].X, OutputImages[j].Y, OutputImages[j].type, cellImages_2x3, cellImages_3x2, progressBar1);

                         // Walks the ranked candidates from best to worst. The candidate's id, MD5
                         // and rejected flag are written into cell j before GetPermission runs,
                         // because that check reads them from OutputImages. k is incremented after
                         // the check, so the accepted candidate is k - 1. When every filled slot is
                         // refused, the last one tried is kept.
                         int k = 0;
                         int availability = 0;
                         // The loop stops on acceptance, at the end of the array, or at the first
                         // empty slot (id -1). For example, if candidates 0 and 1 are refused and
                         // 2 is accepted, it exits with k = 3 and the cell takes candidate 2.
                         while (availability == 0 && k < source.goodImages.Length && source.goodImages[k].id != -1)
                         {
                             OutputImages[j].id = source.goodImages[k].id;
                             OutputImages[j].pikofoutputimage.MD5 = source.goodImages[k].CurrentCellImage.MD5;
                             OutputImages[j].pikofoutputimage.rejected = source.goodImages[k].CurrentCellImage.rejected;
                             availability = source.GetPermission(j, OutputImages, k, iRadius);
                             k++;
                         }
                         OutputImages[j].NumberOfGoodImage = k - 1;
                         OutputImages[j].fullname = source.goodImages[k - 1].fullname;
                         // The candidate's CurrentCellImage is assigned directly here, while
                         // panel3_MouseDown stores ClonePik().
                         OutputImages[j].pikofoutputimage = source.goodImages[k - 1].CurrentCellImage;

                         // Builds this cell's zoomed data right after its tile is chosen.
                         CreateOneZoomedImage(delitelOfOutputZoomedImage, j);

                     }
                 }
                    #endregion
             // Clearing this lets button8_Click start another build and lets updateinfo and
             // CheckPrevNext enable buttons again.
             boolStartCreationOfMosaicFactoryRunning = false;
        }

        #region Create hight quality small Master Image
        /// <summary>
        /// Resizes MainImage to the computed proportions plus 4 units across and 2 down. Saving and
        /// UpdateLabelWithSize subtract that margin again with -4 and -2. The result is sharpened
        /// and wrapped, together with a separate 700x700 resize, in a new MasterImage.
        /// </summary>
        public void ReCreateResizedSourceImage()
        {
            Image imgSrc_orig = GetResizedImage_EasyMethod(MainImage, intResizedMasterImageProportions_w + 4, intResizedMasterImageProportions_h + 2, ENUM_SPEED_MODES.BESTQUALITYANDSLOW);
            Image imgSrc_resized = imgSrc_orig;
            // The sharpened image replaces imgSrc_orig and goes into MasterImage. Only the
            // unsharpened intermediate is disposed.
            imgSrc_orig = GetUnsharpMaskImageFromEnotherImage(imgSrc_resized, 1, 1, 0);
            imgSrc_resized.Dispose();
            source = new MasterImage((Bitmap)imgSrc_orig, (Bitmap)GetResizedImage_EasyMethod(MainImage, 700, 700, ENUM_SPEED_MODES.BESTQUALITYANDSLOW));
        }
        #endregion

        #region Create mosaic BUTTON
        /// <summary>
        /// Starts a mosaic build on a background thread. outputImagesReadyFlag drops to 0 first, so the view
        /// handlers ignore OutputImages while it is rebuilt. The result tabs are removed until
        /// then.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            button8.Enabled = false;

            outputImagesReadyFlag = 0;
            // Resets the selection index to 0 because the cells it referred to are about to be
            // replaced.
            numberOfSelectedImage = 0;
            if (tabControl1.TabPages.Contains(tabPage4)) { tabControl1.TabPages.Remove(tabPage4); }
            if (tabControl1.TabPages.Contains(tabPage5)) { tabControl1.TabPages.Remove(tabPage5); }
            is3MosaicCreated = false;

            // Recomputes the master proportions from numericUpDown1 before the build thread reads
            // them in ReCreateResizedSourceImage.
            GetProportionsForMasterImage();
            ShowNumberOfSelectedOriginals();

                               
             // Only one build thread runs at a time; a second click while one runs does nothing.
             if (!(boolStartCreationOfMosaicFactoryRunning))
             {
                 boolStartCreationOfMosaicFactoryRunning = true;
                 // Called after the running flag is set, so CheckPrevNext disables the page
                 // buttons for the whole build.
                 CheckPrevNext();
                 button8.Enabled = false;
                 thread_mainCreation = new Thread(methodCreationOfMosaic);
                 // As a background thread it does not keep the process alive after the form
                 // closes.
                 thread_mainCreation.IsBackground = true;
                 thread_mainCreation.Priority = ThreadPriority.Lowest;
                 thread_mainCreation.Start(0);
             }    
        }
        #endregion

        /// <summary>
        /// Runs on thread_SavePhotomosaic. It draws every cell's adapted tile into one bitmap whose
        /// cell size is the quality slider value, then writes it to the file opened through
        /// saveFileDialog1.
        /// </summary>
        public void methodSavingOfMosaic(object objNewFileToAdd)
        {
            if (FileNameToSavePhotomosaic != "")
            {
                progressbarSaving_max = source.numberOfImages;

                // Removes the 4 extra columns and 2 extra rows that ReCreateResizedSourceImage
                // added to the master image.
                int widthBasePhotoMosaic = source.width - 4;
                int heightBasePhotoMosaic = source.height - 2;
                radius = colorSlider_quality.Value;
                int radiusCurrent = radius;

                // GetBitmapMaxQ may lower radiusCurrent when a bitmap of the full size cannot be
                // allocated.
                Bitmap mosaicBitmap = GetBitmapMaxQ(widthBasePhotoMosaic, heightBasePhotoMosaic, ref radiusCurrent);

                bool saveConfirmed = true;
                // When the scale was lowered, the user is shown both sizes and confirms. For
                // example, 300x200 units at radius 20 is 6000x4000, and at a reduced radius of 15
                // it is 4500x3000.
                if (radiusCurrent != radius)
                {
                    string s = GS("str_ItIsNotImpossibleToSave") + " " + 
                        (widthBasePhotoMosaic*radius).ToString() + "x" + (heightBasePhotoMosaic*radius).ToString() +
                        GS("dlg_exp_pixels") + " " + GS("str_YouCanSaveAtthisSize") + ":" +
                        (widthBasePhotoMosaic * radiusCurrent).ToString() + "x" + (heightBasePhotoMosaic * radiusCurrent).ToString() +
                        GS("dlg_exp_pixels") + " (" + GS("str_Recommend") + ") " + GS("str_Saveconfirmation1");

                    DialogResult dialogResult = MessageBox.Show(s, GS("str_Saveconfirmation1") ?? "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.OK)
                    {
                        saveConfirmed = true;
                    }
                    else { saveConfirmed = false; }
                }
                if (saveConfirmed)
                {



                    Graphics g = Graphics.FromImage(mosaicBitmap);

                    // Nearest-neighbour drawing with no smoothing copies the adapted tiles pixel
                    // for pixel.
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.SmoothingMode = SmoothingMode.None;
                    g.PixelOffsetMode = PixelOffsetMode.None;
                    g.CompositingQuality = CompositingQuality.HighSpeed;
                    for (int i = 0; i < source.numberOfImages; i++)
                    {
                        progressbarSaving_current = i;
                        Bitmap bm2 = OutputImages[i].pikofoutputimage.GetBitmapWithTrans();
                        if (bm2 != null)
                        {
                            // Each tile is shifted left by 2 units to match the left margin of the
                            // master image, and Y is not shifted. With X = 2 and radius 10, the
                            // tile lands at x = 0. The using block disposes the adapted bitmap.
                            using (Bitmap adapted = GetAdaptationHbitmapOfImage_EM(bm2, radiusCurrent, OutputImages[i].raznost, OutputImages[i].fullname))
                                g.DrawImage(adapted, OutputImages[i].X * radiusCurrent - 2 * radiusCurrent, OutputImages[i].Y * radiusCurrent);
                            bm2.Dispose();
                        }
                    }
                    // Opens the file the user picked in bSave_Click; FileNameToSavePhotomosaic
                    // only acts as the go-ahead check above.
                    Stream stream = saveFileDialog1.OpenFile();
                    ImageCodecInfo info = GetEncoder(ImageFormat.Jpeg);
                    // FilterIndex is 1-based and follows the filter order set in bSave_Click:
                    // JPEG, BMP, TIF, PNG.
                    switch (saveFileDialog1.FilterIndex)
                    {
                        case 1:
                            System.Drawing.Imaging.EncoderParameters epJPG = new System.Drawing.Imaging.EncoderParameters(1);
                            // JPEG quality comes from intOutputJPEGQuality through the standard
                            // Quality encoder parameter.
                            epJPG.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)intOutputJPEGQuality);
                            mosaicBitmap.Save(stream, info, epJPG);
                            break;

                        case 2:
                            mosaicBitmap.Save(stream, ImageFormat.Bmp);
                            break;

                        case 3:
                            mosaicBitmap.Save(stream, ImageFormat.Tiff);
                            break;

                        case 4:
                            mosaicBitmap.Save(stream, ImageFormat.Png);
                            break;
                    }

                    stream.Close();
                    stream.Dispose();
                    g.Dispose();
                    MessageBox.Show(GS("str_PhotoMosaicSavedToFileOk") + " " + saveFileDialog1.FileName + "", GS("str_PhotoMosaicSavedOk") ?? "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                mosaicBitmap.Dispose();
            }
            // Cleared whether or not the file was written, so another save can be started.
            boolStartSavingOfMosaicFactoryRunning = false;
        }


        #region Create ZoomedList

        /// <summary>
        /// Starts methodCreationOfMosaic3 on a low-priority background thread unless one is already
        /// running; that thread reads delitelOfOutputZoomedImage itself.
        /// </summary>
        private void CreateZoomedImages(int tds)
        {
            if (!boolStartCreationOfMosaicFactoryRunning3)
            {

                boolStartCreationOfMosaicFactoryRunning3 = true;
                thread_createCash = new Thread(methodCreationOfMosaic3);
                thread_createCash.IsBackground = true;
                thread_createCash.Priority = ThreadPriority.Lowest;
                thread_createCash.Start(0);


            }
        }

        /// <summary>
        /// Rebuilds every cell's zoomed data with the current divisor, only at zoom levels 1 to 4,
        /// and reports progress through the *3 fields.
        /// </summary>
        public void methodCreationOfMosaic3(object obj)
        {
            if (indexOfOutputZoomedImage <= 4)
            {
                progressbarCreation_max3 = source.numberOfImages;
                for (int i = 0; i < source.numberOfImages; i++)
                {
                    progressbarCreation_current3 = i;
                    OutputImages[i].PutData(delitelOfOutputZoomedImage);
                }
            }

            boolStartCreationOfMosaicFactoryRunning3 = false;
        }

        #endregion

        /// <summary>
        /// Maps a button Tag to a zoom level from 1 to 6 and its divisor: 1→50, 2→20, 3→10, 4→5,
        /// 5→2, 6→1. ZOOMIN works only up to level 6 and ZOOMOUT only down to 1. For example,
        /// ZOOMIN at level 3 gives level 4 with divisor 5. The direct-level buttons do nothing when
        /// that level is already set.
        /// </summary>
        private void OutputViewZoom_Click(object sender, EventArgs e)
        {
            strStatusOfCreationOfMosaic3 = GS("str_Createpreviewelements");
                string s = (sender as Button).Tag.ToString();

                switch (s)
                {
                    case "ZOOMIN":
                        if (indexOfOutputZoomedImage <= 5)
                        {
                            indexOfOutputZoomedImage++;
                            if (indexOfOutputZoomedImage == 6)
                            {
                                delitelOfOutputZoomedImage = 1;
                            }
                            if (indexOfOutputZoomedImage == 5)
                            {
                                delitelOfOutputZoomedImage = 2;
                            }

                            if (indexOfOutputZoomedImage == 4)
                            {
                                delitelOfOutputZoomedImage = 5;
                            }

                            if (indexOfOutputZoomedImage == 3)
                            {
                                delitelOfOutputZoomedImage = 10;
                            }

                            if (indexOfOutputZoomedImage == 2)
                            {
                                delitelOfOutputZoomedImage = 20;
                            }
                            if (indexOfOutputZoomedImage == 1)
                            {
                                delitelOfOutputZoomedImage = 50;
                            }
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "ZOOMOUT":
                        if (indexOfOutputZoomedImage > 1)
                        {
                            indexOfOutputZoomedImage--;
                            if (indexOfOutputZoomedImage == 6)
                            {
                                delitelOfOutputZoomedImage = 1;
                            }
                            if (indexOfOutputZoomedImage == 5)
                            {
                                delitelOfOutputZoomedImage = 2;
                            }

                            if (indexOfOutputZoomedImage == 4)
                            {
                                delitelOfOutputZoomedImage = 5;
                            }

                            if (indexOfOutputZoomedImage == 3)
                            {
                                delitelOfOutputZoomedImage = 10;
                            }

                            if (indexOfOutputZoomedImage == 2)
                            {
                                delitelOfOutputZoomedImage = 20;
                            }
                            if (indexOfOutputZoomedImage == 1)
                            {
                                delitelOfOutputZoomedImage = 50;
                            }
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "MIN":
                        if (indexOfOutputZoomedImage != 1)
                        {
                            indexOfOutputZoomedImage = 1;
                            delitelOfOutputZoomedImage = 50;
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "MAX":
                        if (indexOfOutputZoomedImage != 6)
                        {
                            indexOfOutputZoomedImage = 6;
                            delitelOfOutputZoomedImage = 1;
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "ZOOM2":
                        if (indexOfOutputZoomedImage != 2)
                        {
                            indexOfOutputZoomedImage = 2;
                            delitelOfOutputZoomedImage = 20;
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "ZOOM3":
                        if (indexOfOutputZoomedImage != 3)
                        {
                            indexOfOutputZoomedImage = 3;
                            delitelOfOutputZoomedImage = 10;
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "ZOOM4":
                        if (indexOfOutputZoomedImage != 4)
                        {
                            indexOfOutputZoomedImage = 4;
                            delitelOfOutputZoomedImage = 5;
                            CreateZoomedImages(delitelOfOutputZoomedImage);
                        }
                        break;
                    case "ZOOM5":
                            if (indexOfOutputZoomedImage != 5)
                            {
                                indexOfOutputZoomedImage = 5;
                                delitelOfOutputZoomedImage = 2;
                                CreateZoomedImages(delitelOfOutputZoomedImage);
                            }
                        break;
                }
                // Repaints at once, while zoomed data may still be rebuilding on the background
                // thread.
                panel1_main.Refresh();   
        }

        #region Input preview image Zoom Buttons
        /// <summary>
        /// Halves the preview zoom, but only while it is at least 2, so from 1, 2, 4 or 8 it never
        /// drops below 1.
        /// </summary>
        private void SrcViewZoomOut_Click(object sender, EventArgs e)
        {
            if (SourceZoomFactor >= 2)
            {
                indexOfSourceZoomedImage--;
                SourceZoomFactor = SourceZoomFactor/2;
                lZoomInfo.Refresh();
                panel_preview.Refresh();
            }
        }

        private void SrcViewZoomIn_Click(object sender, EventArgs e)
        {
            // Doubles the zoom only while it is at most 4, so starting from 1 it stops at 8;
            // indexOfSourceZoomedImage moves one step each time.
            if (SourceZoomFactor <= 4)
            {
                indexOfSourceZoomedImage++;
                SourceZoomFactor = SourceZoomFactor * 2;
                lZoomInfo.Refresh();
                panel_preview.Refresh();
            }
        }

        /// <summary>
        /// Jumps straight to the largest step: zoom factor 8, index 3.
        /// </summary>
        private void bmaxZoom_Click(object sender, EventArgs e)
        {
            indexOfSourceZoomedImage = 3;
            SourceZoomFactor = 8;
            lZoomInfo.Refresh();
            panel_preview.Refresh();
        }
        #endregion

        private void InterpolationEnabled_Click(object sender, EventArgs e)
        {
            panel_preview.Refresh();
        }

        private void checkBoxShowBoxes_Click(object sender, EventArgs e)
        {
            panel_preview.Refresh();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // At least one cell variant stays checked: if all five are cleared, Originals is
            // checked again.
            if (!(checkBox3.Checked) & !(checkBox4.Checked) & !(checkBox5.Checked) & !(checkBox6.Checked) & !(checkBox7.Checked)) { checkBox3.Checked = true; }
            GetCheckedCellVariants();
            updateinfo();
        }

        /// <summary>
        /// The build button is enabled only when the cell-image count reaches intMinNumberOfBaseImages and no build
        /// is running. The count is always set to 11000 here.
        /// </summary>
        public void updateinfo()
        {
            intCellImagesCnumber = 11000;

            label_sizeOfBaseCellImages.Text = intCellImagesCnumber.ToString();
            // With the count fixed at 11000, the result depends only on intMinNumberOfBaseImages
            // and whether a build is running.
            if (intCellImagesCnumber >= intMinNumberOfBaseImages)
            {
                if (boolStartCreationOfMosaicFactoryRunning)
                {
                    button8.Enabled = false;
                }
                else
                {
                    button8.Enabled = true;
                }
            }
            else
            {
                button8.Enabled = false;
            }

        }

        /// <summary>
        /// Copies the stored variant flags into the five checkboxes and refreshes the build button;
        /// GetCheckedCellVariants does the reverse.
        /// </summary>
        public void SetCheckedCellVariants()
        {

            checkBox3.Checked = bool_CIvariants_Originals;
            checkBox4.Checked = bool_CIvariants_Mirror;
            checkBox5.Checked = bool_CIvariants_R90;
            checkBox6.Checked = bool_CIvariants_L90;
            checkBox7.Checked = bool_CIvariants_R180;

            updateinfo();
        }

        public void GetCheckedCellVariants()
        {
            bool_CIvariants_Originals = checkBox3.Checked;
            bool_CIvariants_Mirror = checkBox4.Checked;
            bool_CIvariants_R90 = checkBox5.Checked;
            bool_CIvariants_L90 = checkBox6.Checked;
            bool_CIvariants_R180 = checkBox7.Checked;
        }

        /// <summary>
        /// Chooses master dimensions in units with MainImage's aspect ratio so that width times
        /// height is about six times the cell count, the area of one 2x3 or 3x2 cell. For 1000
        /// cells and a 1.5 ratio, h = sqrt(6000/1.5) ≈ 63.25 and w ≈ 94.87, stored as 94 and 63.
        /// Width is taken from the untruncated height.
        /// </summary>
        public void GetProportionsForMasterImage()
        {
            intMasterImageSizeInCells = (int)numericUpDown1.Value;
            // Without a main image, only the cell count is updated and nothing is written to the
            // ini file.
            if (MainImage != null)
            {
                double origProportionsWidthToHeight = (double)MainImage.Width / (double)MainImage.Height;

                double sourcesizeH = System.Math.Sqrt((double)intMasterImageSizeInCells * 6 / origProportionsWidthToHeight);
                double sourcesizeW = origProportionsWidthToHeight * sourcesizeH;
                label8.Text = "size = " + ((int)sourcesizeW).ToString() + "  " + ((int)sourcesizeH).ToString();
                intResizedMasterImageProportions_w = (int)sourcesizeW;
                intResizedMasterImageProportions_h = (int)sourcesizeH;
                if (iniFileWorker_Options != null) { iniFileWorker_Options.IniWriteValue("Others", "intMasterImageSizeInCells", intMasterImageSizeInCells.ToString()); }
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            GetProportionsForMasterImage();
        }

        private void button2_Click(object sender, EventArgs e)
        {
           DialogResult dialogResult = MessageBox.Show(GS("str_AreyoushureremoveselectedFolder"), GS("str_CellImagesFolderdeletionconfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                // Only the folder at SelectedIndex is deleted, and then the list is reloaded.
                if (checkedListBox1.SelectedItems.Count >= 1)
                {
                    FolderNode fn = (FolderNode)checkedListBox1.Items[checkedListBox1.SelectedIndex];
                    Instance.dm_local.DeleteFolder(fn.IdFolders);
                    FillListOfFolders();
                }
            }
        }

        /// <summary>
        /// Deleting a folder is allowed only while an item is selected and stackForNewAddedFiles is
        /// empty.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkedListBox1.SelectedItems.Count >= 1)
            {
                if (stackForNewAddedFiles.Count > 0)
                {
                    button2.Enabled = false;
                }
                else
                {
                    button2.Enabled = true;
                }
            }
            else
            {
                button2.Enabled = false;
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            FillListOfFolders();
        }

        /// <summary>
        /// Tries a width*q by height*q bitmap and lowers the scale by 1 after each failed
        /// allocation. After any failure it allocates once more about 10% smaller and reports that
        /// scale back through q. For example, with q = 20, tries at 20 and 19 fail and 18 succeeds;
        /// the bitmap is then rebuilt at 17, and q becomes 17. If the first try succeeds, q is
        /// unchanged.
        /// </summary>
        public Bitmap GetBitmapMaxQ(int width, int height, ref int q)
        {
            int radiusCurrent = q;
            bool bmcreate = false;
            // A 1x1 placeholder that is replaced by the first successful allocation.
            Bitmap bm1 = new Bitmap(1, 1);
            bool dec = false;
            while (!bmcreate)
            {
                try
                {
                    bm1 = new Bitmap(width * radiusCurrent, height * radiusCurrent);
                    if (dec)
                    {
                        
                        // The cast truncates, so for scales below 10 the reduction is 0 and tmp
                        // equals radiusCurrent.
                        int tmp = radiusCurrent - (int)(radiusCurrent / 10.0f);
                        if (bm1 != null)
                        {
                            bm1.Dispose();
                        }
                        bm1 = new Bitmap(width * tmp, height * tmp);
                        q = tmp;
                    }
                    
                    bmcreate = true;
                }
                catch
                {
                    dec = true;
                    radiusCurrent--;
                }
            }
           return bm1;
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click, reopening in the last export folder when that
            // folder still exists.
            saveFileDialog1 = new SaveFileDialog();

            if (System.IO.Directory.Exists(global_strLastSelectedFolderForExport))
            {
                try
                {
                    saveFileDialog1.InitialDirectory = global_strLastSelectedFolderForExport;
                }
                catch
                { }
            }

            saveFileDialog1.Filter = "JPEG " + GS("str_File") + "(*.jpg)|*.jpg|" +
                                    "Bitmap " + GS("str_File") + "(*.bmp)|*.bmp|" +
                                    "TIF " + GS("str_File") + "(*.tif)|*.tif|" +
                                    "PNG " + GS("str_File") + "(*.png)|*.png";

            saveFileDialog1.Title = GS("str_SavetheFile");
            // The dialog result is not checked; a cancelled dialog leaves FileName empty, which
            // the test below catches.
            saveFileDialog1.ShowDialog();
            string fileName = saveFileDialog1.FileName;
            if (saveFileDialog1.FileName != "")
            {

                
                    // An existing file is never overwritten: the user gets a message and no save
                    // starts.
                    if (File.Exists(fileName) == false)
                    {
                        try
                        {
                            global_strLastSelectedFolderForExport = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName);
                        }
                        catch (Exception)
                        {

                        }
                        // methodSavingOfMosaic only checks that this name is not empty; the file
                        // itself is opened through saveFileDialog1.OpenFile().
                        FileNameToSavePhotomosaic = fileName;
                        bSave.Enabled = false;
                        {
                            // Only one save thread runs at a time; CheckPrevNext runs after the
                            // flag is set so page buttons stay disabled while saving.
                            if (!(boolStartSavingOfMosaicFactoryRunning))
                            {
                                        boolStartSavingOfMosaicFactoryRunning = true;
                                        CheckPrevNext();
                                        button21.Enabled = false;
                                        thread_SavePhotomosaic = new Thread(methodSavingOfMosaic);
                                        thread_SavePhotomosaic.IsBackground = true;
                                        thread_SavePhotomosaic.Priority = ThreadPriority.Lowest;
                                        thread_SavePhotomosaic.Start(0);
                            

                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(GS("str_Thisfilealreadyexists"));
                    }
                
            }
        }
       
        /// <summary>
        /// Maps a button Tag to the wizard page to show. NEXT5 stays on page 5, and PREV1 and PREV2
        /// both go to page 1.
        /// </summary>
        private void buttonPrevNext_Click(object sender, EventArgs e)
        {
            string s = (sender as Button).Tag.ToString();

            switch (s)
            {
                case "NEXT1":
                    intSelectedTabPage = 2;
                    break;
                case "NEXT2":
                    intSelectedTabPage = 3;
                    break;
                case "NEXT3":
                    intSelectedTabPage = 4;
                    break;
                case "NEXT4":
                    intSelectedTabPage = 5;
                    break;
                case "NEXT5":
                    intSelectedTabPage = 5;
                    break;
                case "PREV1":
                    intSelectedTabPage = 1;
                    break;
                case "PREV2":
                    intSelectedTabPage = 1;
                    break;
                case "PREV3":
                    intSelectedTabPage = 2;
                    break;
                case "PREV4":
                    intSelectedTabPage = 3;
                    break;
                case "PREV5":
                    intSelectedTabPage = 4;
                    break;
            }
            CheckTabPages();
        }

        /// <summary>
        /// Enables each page's NEXT only when its step is done: the master picture (page 1), at
        /// least intMinNumberOfBaseImages selected photos (page 2), a created mosaic (pages 3 and 4). While a mosaic
        /// is created or saved, no page button is enabled.
        /// </summary>
        public void CheckPrevNext()
        {
            bool busy = boolStartCreationOfMosaicFactoryRunning || boolStartSavingOfMosaicFactoryRunning;
            // Buttons whose Tag is not NEXT1 to NEXT4 are enabled whenever no build or save is
            // running.
            foreach (Button b in new Button[] { button13, button14, button15, button16, button17, button18, button19, button20, button21 })
            {
                string tag = Convert.ToString(b.Tag);
                bool done = true;
                if (tag == "NEXT1") done = is1MasterImageLoaded;
                else if (tag == "NEXT2") done = is2IsBaseMoreThen150Photos;
                else if (tag == "NEXT3" || tag == "NEXT4") done = is3MosaicCreated;
                b.Enabled = done && !busy;
            }
        }

        /// <summary>
        /// Puts pages 1 to intSelectedTabPage back into tabControl1, in order, and selects
        /// intSelectedTabPage.
        /// </summary>
        public void CheckTabPages()
        {
            TabPage[] pages = { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 };
            // Inserting at index i keeps the order because pages 1 to i are already present; pages
            // after intSelectedTabPage are not removed here.
            for (int i = 0; i < intSelectedTabPage; i++)
            {
                if (!tabControl1.TabPages.Contains(pages[i]))
                {
                    tabControl1.TabPages.Insert(i, pages[i]);
                }
            }
            // intSelectedTabPage must lie between 1 and 5 for this index.
            tabControl1.SelectedTab = pages[intSelectedTabPage - 1];
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state in bool_ShowPreviewThumbnail.
            bool_ShowPreviewThumbnail = checkBox1.Checked;
        }

        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            // Stores whether rejected images are included, in boolincludeRejectedImages.
            boolincludeRejectedImages = checkBox8.Checked;
        }

        private void Purchase_Click(object sender, EventArgs e)
        {
            Purchase();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tableLayoutPanel9_Paint(object sender, PaintEventArgs e)
        {
        }

        private void button21_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows the output size in pixels using the same margin removal and scale as
        /// methodSavingOfMosaic. A 98x65 master image at radius 30 shows 2820*1890.
        /// </summary>
        public void UpdateLabelWithSize()
        {
            if (source != null) {


                // Also stores the slider value in radius, which methodSavingOfMosaic sets the same
                // way.
                radius = colorSlider_quality.Value;
                int w = (source.width - 4) * radius;
                int h = (source.height - 2) * radius;
                labelSizeInPixels.Text = w.ToString() + "*" + h.ToString() + GS("dlg_exp_pixels") + "(" + GetMegapixelSizeByVIO(w, h) + ")";
                }
        }

        /// <summary>
        /// Refreshes the size label when this slider changes; the size itself is read from
        /// colorSlider_quality.
        /// </summary>
        private void colorSlider_Zoom_ValueChanged(object sender, EventArgs e)
        {
            UpdateLabelWithSize();
            }
    }
}
