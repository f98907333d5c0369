/*
 * Builds a mosaic through MosaicTests.CreateMosaic, checks the pixel size the window shows, then
 * runs the program's saving method directly with its save dialog preset and checks the files it
 * writes. Save gives the dialog and FileNameToSavePhotomosaic the same new temp path, so the
 * written file is found wherever the method takes the name from. The PNG is compared tile by tile
 * with each tile's cached picture. The JPEG is checked only for its header and size. A final save
 * runs after one cached tile picture is deleted.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MB.Controls;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class SavingTests
    {
        private static string Save(MainForm form, string name, int filterIndex)
        {
            string path = Path.Combine(NewFolder(), name);
            SaveFileDialog dialog = Field<SaveFileDialog>(form, "saveFileDialog1");
            // SaveFileDialog counts FilterIndex from 1, so this order makes 1 JPEG and 4 PNG, as
            // the callers pass.
            dialog.Filter = "JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|TIF (*.tif)|*.tif|PNG (*.png)|*.png";
            dialog.FilterIndex = filterIndex;
            dialog.FileName = path;
            form.FileNameToSavePhotomosaic = path;
            // The dialog timer ticks inside any modal loop the save opens, and setting
            // DialogResult closes that dialog with OK.
            AnsweringDialogs(() => form.methodSavingOfMosaic(0), d => d.DialogResult = DialogResult.OK);
            return path;
        }

        [Fact]
        public void SaveStaysDisabledUnregisteredAndTheSavingWorkerWritesTheTilesAtTheShownSize()
        {
            MainForm form = MosaicTests.CreateMosaic();
            // The program is unregistered, so bSave stays disabled and the test calls the saving
            // method itself.
            Assert.False(form.boolIsProgramRegistered);
            Assert.False(Field<Button>(form, "bSave").Enabled);

            MasterImage source = Field<MasterImage>(form, "source");
            int first = Field<ColorSlider>(form, "colorSlider_quality").Value;
            // The label starts with the pixel size: 4 columns and 2 rows of source cells are
            // dropped and each cell is quality pixels wide. For a 40 x 30 source at quality 20 it
            // reads "720*560".
            Assert.StartsWith((source.width - 4) * first + "*" + (source.height - 2) * first, Field<Label>(form, "labelSizeInPixels").Text);
            Field<ColorSlider>(form, "colorSlider_quality").Value = 20;
            Size size = new Size((source.width - 4) * 20, (source.height - 2) * 20);
            Assert.StartsWith(size.Width + "*" + size.Height, Field<Label>(form, "labelSizeInPixels").Text);

            // PNG keeps exact colours for the tile comparison, and JPEG is checked separately.
            string png = Save(form, "mosaic.png", 4);
            string jpg = Save(form, "mosaic.jpg", 1);

            using (Bitmap saved = Load(png))
            {
                Assert.Equal(size, saved.Size);
                OutputImage[] tiles = Field<OutputImage[]>(form, "OutputImages");
                int checkedTiles = 0;
                for (int i = 0; i < source.numberOfImages; i++)
                {
                    OutputImage tile = tiles[i];
                    using (Bitmap picture = tile.pikofoutputimage.GetBitmapWithTrans())
                    {
                        // Each tile covers 3 x 2 or 2 x 3 cells, shifted 2 cells left; the border
                        // cells fall outside the saved picture.
                        Rectangle area = new Rectangle((tile.X - 2) * 20, tile.Y * 20, picture.Width * 20 / 100, picture.Height * 20 / 100);
                        // Tiles near the edges map outside the picture: a tile at X = 1 starts at
                        // (1 - 2) * 20 = -20 and is skipped.
                        if (!new Rectangle(Point.Empty, size).Contains(area))
                        {
                            continue;
                        }
                        checkedTiles++;
                        // Mean skips 2 pixels at each edge, and the tolerance of under 12 per
                        // channel allows for the scaling of each tile from its picture to cells of
                        // 20 pixels.
                        Color want = Mean(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                        Color got = Mean(saved, area);
                        Assert.True(System.Math.Abs(want.R - got.R) < 12 && System.Math.Abs(want.G - got.G) < 12 && System.Math.Abs(want.B - got.B) < 12, want + " " + got);
                    }
                }
                // Requiring over 40 tiles keeps the test from passing when almost every tile was
                // skipped.
                Assert.True(checkedTiles > 40);
            }
            using (FileStream fs = File.OpenRead(jpg))
            {
                // Every JPEG file begins with the start-of-image marker FF D8.
                Assert.Equal(0xFF, fs.ReadByte());
                Assert.Equal(0xD8, fs.ReadByte());
            }
            using (Bitmap saved = Load(jpg))
            {
                Assert.Equal(size, saved.Size);
            }

            // A tile whose cached picture is gone is left out; the rest is still written.
            File.Delete(Field<OutputImage[]>(form, "OutputImages")[0].pikofoutputimage.fullname);
            Assert.True(File.Exists(Save(form, "gap.png", 4)));
            Close(form);
        }
    }
}
