/*
 * A master picture is assigned to MainImage and then initImage is called. After that the picture
 * is on drawingBoard1, label8 shows the mosaic size in cells, and NEXT1 becomes enabled. NEXT1
 * adds the second tab and selects it, and PREV2 returns to the first tab without removing the
 * second one.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static belmedex.Tests.ProgramUnderTest;

namespace belmedex.Tests
{
    public class MasterPictureTests
    {
        [Fact]
        public void LoadedPictureShowsSizesTheMosaicAndOpensNextWhilePrevGoesBack()
        {
            MainForm form = Start();
            TabControl tabs = Field<TabControl>(form, "tabControl1");
            // NEXT1 stays disabled until a master picture is loaded.
            Assert.False(Tagged(form, "NEXT1").Enabled);

            form.MainImage = new Bitmap(300, 200);
            form.initImage();

            Assert.NotNull(Field<MyDrawingBoard>(form, "drawingBoard1").Image);
            Assert.True(form.is1MasterImageLoaded);
            // sqrt(1500 * 6 / 1.5) = 77.4 cells high, 1.5 times that wide.
            Assert.Equal("size = 116  77", Field<Label>(form, "label8").Text);
            Tagged(form, "NEXT1").PerformClick();

            Assert.Equal(2, tabs.TabPages.Count);
            Assert.Same(Field<TabPage>(form, "tabPage2"), tabs.SelectedTab);
            // NEXT2 is still disabled on the newly opened second page.
            Assert.False(Tagged(form, "NEXT2").Enabled);

            Tagged(form, "PREV2").PerformClick();

            Assert.Same(Field<TabPage>(form, "tabPage1"), tabs.SelectedTab);
            // Going back keeps both tab pages.
            Assert.Equal(2, tabs.TabPages.Count);
            Close(form);
        }
    }
}
