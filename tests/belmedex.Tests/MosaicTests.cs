/*
 * IndexAndLoadMaster indexes generated pictures and loads a master that is red on the left and
 * blue on the right. CreateMosaic then presses button8 on tab page 3 and pumps messages until the
 * creation flags settle. The tests read private fields such as OutputImages, source and goodImages
 * to check the mosaic. One test checks that tiles match their colours and don't repeat nearby, and
 * another checks choosing an alternative through the mouse handlers and rejecting a picture. A
 * third builds a mosaic from only 12 pictures, and the last re-measures the Lab values of every
 * turned variant.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class MosaicTests
    {
        /// <summary>
        /// Indexes 120 pictures (or the number given) of assorted colours, a third of them reddish,
        /// and loads a master picture that is red on its left half and blue on its right half.
        /// </summary>
        internal static MainForm IndexAndLoadMaster(int pictures = 120)
        {
            MainForm form = Start();
            string folder = NewFolder();
            // A fixed seed gives the same picture set on every run.
            Random random = new Random(7);
            for (int i = 0; i < pictures; i++)
            {
                // Every third picture (40 of 120) is reddish, with red 180..254 and green and blue
                // 0..59. The others take uniform random colours.
                Color c = i % 3 == 0
                    ? Color.FromArgb(180 + random.Next(75), random.Next(60), random.Next(60))
                    : Color.FromArgb(random.Next(256), random.Next(256), random.Next(256));
                // Pictures with an even index are 320 x 240 landscape and those with an odd index
                // are 240 x 320 portrait.
                Picture(folder, "p" + i + ".jpg", i % 2 == 0 ? 320 : 240, i % 2 == 0 ? 240 : 320, c);
            }
            AddFolder(form, folder);
            WaitForTheQueue(form);

            Bitmap master = new Bitmap(300, 200);
            using (Graphics g = Graphics.FromImage(master))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 150, 200);
            }
            form.MainImage = master;
            form.initImage();
            Field<NumericUpDown>(form, "numericUpDown1").Value = 100;
            return form;
        }

        /// <summary>
        /// Creates the mosaic of IndexAndLoadMaster with the Create button.
        /// </summary>
        internal static MainForm CreateMosaic()
        {
            MainForm form = IndexAndLoadMaster();
            form.intSelectedTabPage = 3;
            form.CheckTabPages();
            Field<Button>(form, "button8").PerformClick();
            // Both running flags must be clear as well as is3MosaicCreated, so the mosaic is not
            // read while creation is still in progress.
            PumpUntil(() => form.is3MosaicCreated && !form.boolStartCreationOfMosaicFactoryRunning && !form.boolStartCreationOfMosaicFactoryRunning3);
            return form;
        }

        [Fact]
        public void EveryTileGetsAMatchingPictureThatDoesNotRepeatNearby()
        {
            MainForm form = CreateMosaic();
            OutputImage[] tiles = Field<OutputImage[]>(form, "OutputImages");
            MasterImage source = Field<MasterImage>(form, "source");
            int radius = Field<int>(form, "iRadius");

            Assert.Same(Field<TabPage>(form, "tabPage4"), Field<TabControl>(form, "tabControl1").SelectedTab);
            Assert.True(source.numberOfImages > 50);
            int redTiles = 0;
            for (int i = 0; i < source.numberOfImages; i++)
            {
                Assert.False(string.IsNullOrEmpty(tiles[i].pikofoutputimage.MD5));
                Assert.True(File.Exists(tiles[i].pikofoutputimage.fullname));
                for (int j = i + 1; j < source.numberOfImages; j++)
                {
                    if (tiles[i].pikofoutputimage.MD5 == tiles[j].pikofoutputimage.MD5)
                    {
                        // The later of the two was refused the picture when the earlier one's
                        // anchor lay in its window, radius cells around it, outside the 3 x 3
                        // cells from its own anchor.
                        int dx = tiles[i].X - tiles[j].X, dy = tiles[i].Y - tiles[j].Y;
                        // Two tiles count as sharing cells when each offset is 0..2 or each is
                        // -2..0, that is, when one anchor lies in the 3 x 3 block that starts at
                        // the other. For example, (10,4) and (12,6) give dx -2 and dy -2 and are
                        // allowed. (10,4) and (13,4) give dx -3 and fail whenever the radius is 3
                        // or more.
                        bool inOwnCells = (dx >= 0 && dx <= 2 && dy >= 0 && dy <= 2) || (dx <= 0 && dx >= -2 && dy <= 0 && dy >= -2);
                        Assert.False(Math.Abs(dx) <= radius && Math.Abs(dy) <= radius && !inOwnCells);
                    }
                }
                // Tiles wholly on the red half of the master (cells 2..width/2 - 3).
                if (tiles[i].X + 3 < source.width / 2 - 1)
                {
                    using (Bitmap picture = tiles[i].pikofoutputimage.GetBitmapWithTrans())
                    {
                        Color mean = Mean(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                        // The mean red of the whole picture must exceed both green and blue by
                        // more than 60.
                        Assert.True(mean.R > mean.G + 60 && mean.R > mean.B + 60, mean.ToString());
                    }
                    redTiles++;
                }
            }
            Assert.True(redTiles > 10);
            Close(form);
        }

        [Fact]
        public void ChosenAlternativeReplacesTheTileAndARejectedPictureStaysOutOfTheNextMosaic()
        {
            MainForm form = CreateMosaic();
            OutputImage[] tiles = Field<OutputImage[]>(form, "OutputImages");
            MasterImage source = Field<MasterImage>(form, "source");
            Panel mosaic = Field<Panel>(form, "panel1_main");
            // k converts cells into panel pixels. The click lands at cell (X+1, Y+1) of the tile,
            // shifted by AutoScrollPosition (zero or negative) so it still hits the scrolled
            // panel.
            int k = 100 / Field<int>(form, "delitelOfOutputZoomedImage");
            OutputImage tile = tiles[source.numberOfImages / 2];

            // A right click selects the tile, and the alternatives list in panel3 is then clicked.
            Call(form, "panel1_MouseDown", mosaic, new MouseEventArgs(MouseButtons.Right, 1, tile.X * k + k + mosaic.AutoScrollPosition.X, tile.Y * k + k + mosaic.AutoScrollPosition.Y, 0));
            Assert.Equal(1, tile.selected);
            MasterImagePixel alternative = source.goodImages[3];
            int height = (int)(alternative.CurrentCellImage.GetBitmapWithTrans().Height / 2.5);
            // Rows of the list are taken as height + 2 pixels apart from a 2-pixel start, and the
            // click hits the middle of row 3. For example, a 200-pixel high bitmap gives a height
            // of 80 and y = 3*82 + 2 + 40 = 288.
            Call(form, "panel3_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 3 * (height + 2) + 2 + height / 2, 0));

            Assert.Equal(3, tile.NumberOfGoodImage);
            Assert.Equal(alternative.CurrentCellImage.MD5, tile.pikofoutputimage.MD5);
            Assert.Equal(alternative.fullname, tile.fullname);

            string rejected = tile.pikofoutputimage.MD5;
            Field<ContextMenuStrip>(form, "contextMenuStrip1").Items["toolStripMenuItem6"].PerformClick();
            // toolStripMenuItem6 marks the tile's current picture as rejected.
            Assert.Equal(1, tile.pikofoutputimage.rejected);

            Field<CheckBox>(form, "checkBox8").Checked = false;
            form.intSelectedTabPage = 3;
            form.CheckTabPages();
            Field<Button>(form, "button8").PerformClick();
            // This wait checks only the first running flag, unlike the one in CreateMosaic.
            PumpUntil(() => form.is3MosaicCreated && !form.boolStartCreationOfMosaicFactoryRunning);
            tiles = Field<OutputImage[]>(form, "OutputImages");
            for (int i = 0; i < Field<MasterImage>(form, "source").numberOfImages; i++)
            {
                // The rejected picture must appear in no tile of the new mosaic.
                Assert.NotEqual(rejected, tiles[i].pikofoutputimage.MD5);
            }
            Close(form);
        }

        [Fact]
        public void FewerThanAHundredPicturesStillFillEveryTile()
        {
            MainForm form = IndexAndLoadMaster(12);
            // The creation method is called directly with 0 here instead of through button8.
            form.methodCreationOfMosaic(0);
            OutputImage[] tiles = Field<OutputImage[]>(form, "OutputImages");
            MasterImage source = Field<MasterImage>(form, "source");

            // With 12 indexed pictures, slot 12 of goodImages stays empty, which shows as id -1.
            Assert.Equal(-1, source.goodImages[12].id);
            for (int i = 0; i < source.numberOfImages; i++)
            {
                Assert.True(File.Exists(tiles[i].pikofoutputimage.fullname));
            }

            // A click on an empty row of the alternatives list leaves the selected tile as it is.
            Panel mosaic = Field<Panel>(form, "panel1_main");
            int k = 100 / Field<int>(form, "delitelOfOutputZoomedImage");
            OutputImage tile = tiles[source.numberOfImages / 2];
            Call(form, "panel1_MouseDown", mosaic, new MouseEventArgs(MouseButtons.Left, 1, tile.X * k + k + mosaic.AutoScrollPosition.X, tile.Y * k + k + mosaic.AutoScrollPosition.Y, 0));
            CellImage chosen = tile.pikofoutputimage;
            int height = (int)(source.goodImages[0].CurrentCellImage.GetBitmapWithTrans().Height / 2.5);
            // Row 20 is past the filled alternatives, so the tile must keep the very same
            // CellImage object.
            Call(form, "panel3_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 20 * (height + 2) + 2 + height / 2, 0));
            Assert.Same(chosen, tile.pikofoutputimage);
            Close(form);
        }

        [Fact]
        public void TurnedPictureShowsTheTurnedLabValues()
        {
            MainForm form = Start();
            string path = Path.Combine(NewFolder(), "six.png");
            using (Bitmap b = new Bitmap(300, 200))
            using (Graphics g = Graphics.FromImage(b))
            {
                // Six distinct colours in a 3 x 2 grid, so every turn or mirror moves them to
                // different regions.
                Color[] colours = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Magenta, Color.Black };
                for (int i = 0; i < 6; i++)
                {
                    g.FillRectangle(new SolidBrush(colours[i]), (i % 3) * 100, (i / 3) * 100, 100, 100);
                }
                b.Save(path, ImageFormat.Png);
            }
            CARCIElement original;
            // The picture is measured after a round trip through the PNG file.
            using (Bitmap b = Load(path))
            {
                original = new CARCIElement(b, new QueueElement(), "00");
            }
            ArrayList variants = form.AddToArrayListAllVariants(new ArrayList(), original);

            foreach (CARCIElement v in variants)
            {
                // Each variant's Lab values and turn flags go into a CellImage, and
                // GetBitmapWithTrans renders the turned bitmap. Measuring that bitmap again must
                // give the variant's own 18 values.
                CellImage cell = new CellImage(path, 0, 0, 0, v.L1, v.L2, v.L3, v.L4, v.L5, v.L6, v.A1, v.A2, v.A3, v.A4, v.A5, v.A6,
                    v.B1, v.B2, v.B3, v.B4, v.B5, v.B6, 0, 0, "00", v.OrientationCurrent, v.OrientationOrig, v.Mirror, v.L90, v.R90, v.R180, 0);
                using (Bitmap turned = cell.GetBitmapWithTrans())
                {
                    CARCIElement seen = new CARCIElement(turned, new QueueElement(), "00");
                    Assert.Equal(new[] { v.L1, v.A1, v.B1, v.L2, v.A2, v.B2, v.L3, v.A3, v.B3, v.L4, v.A4, v.B4, v.L5, v.A5, v.B5, v.L6, v.A6, v.B6 },
                        new[] { seen.L1, seen.A1, seen.B1, seen.L2, seen.A2, seen.B2, seen.L3, seen.A3, seen.B3, seen.L4, seen.A4, seen.B4, seen.L5, seen.A5, seen.B5, seen.L6, seen.A6, seen.B6 });
                }
            }
            Close(form);
        }
    }
}
