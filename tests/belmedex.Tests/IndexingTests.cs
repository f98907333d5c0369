/*
 * Each test starts a MainForm through the shared helpers and checks it through its own fields. The
 * first test indexes a folder of generated pictures and checks the "Originals" and "CARCI" row
 * counts, the cached crops and the folder list entry. It then adds the same folder again and
 * removes it with button2, after which the rows and the cache file are gone. The second test
 * checks the Lab values that CARCIElement reads from the coloured regions of one bitmap.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class IndexingTests
    {
        [Fact]
        public void FolderIsIndexedIntoCachedCropsAndLabRowsSkippingWhatCannotBeUsedAndRemovedAgain()
        {
            MainForm form = Start();
            form.intSelectedTabPage = 2;
            form.CheckTabPages();
            string folder = NewFolder();
            // Only these three pictures are expected to count: the 8 x 6 picture and the text file
            // named broken.jpg stay out of every count below.
            string[] pictures =
            {
                Picture(folder, "red.jpg", 640, 480, Color.Red),
                Picture(folder, "green.jpg", 480, 640, Color.Green),
                Picture(folder, "blue.png", 500, 500, Color.Blue),
            };
            Picture(folder, "tiny.jpg", 8, 6, Color.White);
            File.WriteAllText(Path.Combine(folder, "broken.jpg"), "not a picture");

            AddFolder(form, folder);
            WaitForTheQueue(form);

            // Each usable picture gives one "Originals" row and 16 "CARCI" rows, so 3 pictures
            // give 48.
            Assert.Equal(3, form.dm_local.ReadCountOfAllRows("Originals"));
            Assert.Equal(3 * 16, form.dm_local.ReadCountOfAllRows("CARCI"));
            foreach (string picture in pictures)
            {
                // The cache name is derived from the picture's MD5. Landscape, portrait and square
                // sources all give a 300 x 200 "_h" crop and a 200 x 300 "_v" crop.
                string md5 = form.GetMD5FromFileName(picture);
                using (Bitmap h = Load(form.GetFullNameOfCashedFile(md5, "_h")))
                using (Bitmap v = Load(form.GetFullNameOfCashedFile(md5, "_v")))
                {
                    Assert.Equal(new Size(300, 200), h.Size);
                    Assert.Equal(new Size(200, 300), v.Size);
                }
            }
            CheckedListBox list = Field<CheckedListBox>(form, "checkedListBox1");
            Assert.Single(list.Items);
            // The folder's single list entry counts only the three usable pictures.
            Assert.Equal(3, ((FolderNode)list.Items[0]).NumberOfImages);

            // The same folder again indexes nothing twice.
            AddFolder(form, folder);
            WaitForTheQueue(form);
            Assert.Equal(3, form.dm_local.ReadCountOfAllRows("Originals"));

            // The path is worked out before the removal so the deleted file can still be checked
            // afterwards.
            string redCache = form.GetFullNameOfCashedFile(form.GetMD5FromFileName(pictures[0]), "_h");
            list.SelectedIndex = 0;
            // button2 acts on the selected folder and opens a dialog, which is answered Yes.
            AnsweringDialogs(() => Field<Button>(form, "button2").PerformClick(), dialog => dialog.DialogResult = DialogResult.Yes);

            Assert.Empty(list.Items);
            Assert.Equal(0, form.dm_local.ReadCountOfAllRows("Originals"));
            Assert.Equal(0, form.dm_local.ReadCountOfAllRows("CARCI"));
            Assert.False(File.Exists(redCache));
            Close(form);
        }

        [Fact]
        public void LabValuesOfEachRegionFollowTheirColours()
        {
            MainForm form = Start();
            // The white 300 x 200 canvas is split into a 3 x 2 grid of 100-pixel squares. The top
            // row is red, white and blue, and the bottom row is black, green (0,255,0) and white.
            // Regions 1 to 5 are read row by row from the top left, and the sixth is not checked.
            using (Bitmap b = new Bitmap(300, 200))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
                g.FillRectangle(new SolidBrush(Color.FromArgb(0, 0, 255)), 200, 0, 100, 100);
                g.FillRectangle(new SolidBrush(Color.FromArgb(0, 255, 0)), 100, 100, 100, 100);
                g.FillRectangle(Brushes.Black, 0, 100, 100, 100);

                CARCIElement c = new CARCIElement(b, new QueueElement(), "00");

                // sRGB to Lab (D65), truncated: red 53.2/80.1/67.2, white 100/0/0, blue
                // 32.3/79.2/-107.9, black 0/0/0, green 87.7/-86.2/83.2.
                Assert.Equal(new short[] { 53, 80, 67 }, new[] { c.L1, c.A1, c.B1 });
                Assert.Equal(new short[] { 100, 0, 0 }, new[] { c.L2, c.A2, c.B2 });
                Assert.Equal(new short[] { 32, 79, -107 }, new[] { c.L3, c.A3, c.B3 });
                Assert.Equal(new short[] { 0, 0, 0 }, new[] { c.L4, c.A4, c.B4 });
                Assert.Equal(new short[] { 87, -86, 83 }, new[] { c.L5, c.A5, c.B5 });
                // 300 wide by 200 high gives Horizontal.
                Assert.Equal(ENUM_ORIENTATION.Horizontal, c.OrientationCurrent);
            }
            Close(form);
        }
    }
}
