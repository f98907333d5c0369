using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EffectFactories;
using Xunit;

namespace belmedex.Tests
{
    /// <summary>
    /// Each filter gets a few pixels of known colour; the expected values follow from the filter's own
    /// formula for those inputs.
    /// </summary>
    public class ImageFilterTests
    {
        /// <summary>
        /// A 32bpp ARGB bitmap of the given width, filled row by row with the pixels.
        /// A width of 1 gives 24bpp rows of 3 bytes in a 4-byte stride, so the row padding is walked too.
        /// </summary>
        static Bitmap Make(int width, params Color[] pixels)
        {
            var bmp = new Bitmap(width, pixels.Length / width, PixelFormat.Format32bppArgb);
            for (int i = 0; i < pixels.Length; i++)
                bmp.SetPixel(i % width, i / width, pixels[i]);
            return bmp;
        }

        static void AssertPixel(Image image, int x, int y, int a, int r, int g, int b)
        {
            Assert.Equal(Color.FromArgb(a, r, g, b), ((Bitmap)image).GetPixel(x, y));
        }

        [Fact]
        public void Sepia_AddsRedAndTakesGreenAndBlueFromTheGreyLevel()
        {
            var input = Make(1, Color.FromArgb(200, 100, 50), Color.FromArgb(250, 240, 230), Color.FromArgb(10, 0, 0));
            // Level 45: red + 45*0.956 = 43.02, green - 45*0.272 = 12.24, blue - 45*1.105 = 49.725.
            var output = new SepiaFilterFactory { int_SepiaLevel = 45 }.CreateImageAfterSepiaFilter_last(input);

            // grey (byte)(59.8 + 58.7 + 5.7) = 124: 167.02, 111.76, 74.275 truncated.
            AssertPixel(output, 0, 0, 255, 167, 111, 74);
            // grey (byte)(74.75 + 140.88 + 26.22) = 241: 241 > 255 - 43.02 gives red 255; 228.76, 191.275.
            AssertPixel(output, 0, 1, 255, 255, 228, 191);
            // grey (byte)2.99 = 2: red 45.02; 2 is below 12.24 and 49.725, so green and blue are 0.
            AssertPixel(output, 0, 2, 255, 45, 0, 0);
        }

        [Fact]
        public void Sepia222_WritesBlack()
        {
            var input = Make(1, Color.FromArgb(200, 100, 50), Color.FromArgb(10, 20, 30));
            var output = new SepiaFilterFactory222 { int_SepiaLevel = 20 }.CreateImageAfterSepiaFilter1(input);

            AssertPixel(output, 0, 0, 255, 0, 0, 0);
            AssertPixel(output, 0, 1, 255, 0, 0, 0);
        }

        [Fact]
        public void Posterize_MapsEachChannelOntoItsBandTone()
        {
            var input = Make(1, Color.FromArgb(200, 100, 85), Color.FromArgb(86, 172, 171));
            // Level 3: tones Round(0, 127.5, 255) = 0, 128, 255 (127.5 rounds to even);
            // bands Ceiling(256 / 3) = 86 wide, band index = channel / 86 truncated.
            var output = new PosterizeFilterFactory { int_PosterizeLevel = 3 }.CreateImageAfterPosterizeFilter1(input);

            // 200/86 = 2, 100/86 = 1, 85/86 = 0.
            AssertPixel(output, 0, 0, 255, 255, 128, 0);
            // 86/86 = 1, 172/86 = 2, 171/86 = 1.
            AssertPixel(output, 0, 1, 255, 128, 255, 128);
        }

        [Theory]
        // The default level 0 and level 1 give the two tones of level 2: 128/128 = 1 -> 255.
        [InlineData(0, 255)]
        [InlineData(1, 255)]
        // Level 8: tones 255/7 apart, 128/32 = 4 -> 145.71 -> 146, and white still 255.
        [InlineData(8, 146)]
        // Level 20, more than 16 tones: 128/13 = 9 -> 9*255/19 = 120.79 -> 121.
        [InlineData(20, 121)]
        public void Posterize_AnyLevelKeepsBlackAndWhite(int level, int grey)
        {
            var input = Make(1, Color.FromArgb(255, 255, 255), Color.FromArgb(0, 0, 0), Color.FromArgb(128, 128, 128));
            var output = new PosterizeFilterFactory { int_PosterizeLevel = level }.CreateImageAfterPosterizeFilter1(input);

            AssertPixel(output, 0, 0, 255, 255, 255, 255);
            AssertPixel(output, 0, 1, 255, 0, 0, 0);
            AssertPixel(output, 0, 2, 255, grey, grey, grey);
        }

        [Fact]
        public void Brightness_MovesChannelsTowardWhiteOrBlack()
        {
            // The first pixel is half transparent: the filter writes alpha 255 whatever the input.
            var input = Make(2, Color.FromArgb(128, 100, 200, 3), Color.FromArgb(100, 200, 3));

            // Level 51: v + (255 - v) * 51 / 255 in integers: 100 + 31, 200 + 11, 3 + 50.
            var brighter = new BrightnessFilterFactory(51).CreateImageAfterTransparentFilter1(input);
            AssertPixel(brighter, 1, 0, 255, 131, 211, 53);
            Assert.Equal(255, ((Bitmap)brighter).GetPixel(0, 0).A);

            // Level -51: v + v * -51 / 255 in integers: 100 - 20, 200 - 40, 3 - 0 (-153 / 255 truncates to 0).
            var darker = new BrightnessFilterFactory(-51).CreateImageAfterTransparentFilter1(input);
            AssertPixel(darker, 1, 0, 255, 80, 160, 3);
        }

        [Fact]
        public void AutoLevels_StretchesEachChannelBetweenItsClipPoints()
        {
            // With 4 pixels one pixel is 25% of a channel, so the 0.6% search stops at the first and
            // last used level: red 50..200, green 30..130, blue 5..245.
            var input = Make(4,
                Color.FromArgb(50, 30, 5), Color.FromArgb(100, 40, 53),
                Color.FromArgb(150, 90, 101), Color.FromArgb(200, 130, 245));
            var output = new AutoLevelsFilterFactory { intPercentIntensivity = 100 }.CreateImageAfterTransparentFilter1(input);

            // FRound((v - low) / (high - low) * 255), e.g. red 100: 50/150*255 = 85, green 40:
            // 10/100*255 = 25.5 rounds up to 26, blue 53: 48/240*255 = 51.
            AssertPixel(output, 0, 0, 255, 0, 0, 0);
            AssertPixel(output, 1, 0, 255, 85, 26, 51);
            AssertPixel(output, 2, 0, 255, 170, 153, 102);
            AssertPixel(output, 3, 0, 255, 255, 255, 255);
        }

        [Fact]
        public void AutoColorEnhance_StretchesTheColouredPartOfTheInvertedPixels()
        {
            // Each pixel is inverted in B,G,R order (255-B, 255-G, 255-R), less its minimum, all with hue 3.5:
            // (55,155,255) -> (0,100,200), min 0, v 200/255; (105,155,205) -> (0,50,100), min 50, v 100/255;
            // (55,130,205) -> (0,75,150), min 50, v 150/255. So v is stretched from 100/255..200/255 to 0..1.
            var input = Make(3, Color.FromArgb(55, 155, 255), Color.FromArgb(105, 155, 205), Color.FromArgb(55, 130, 205));
            var output = new AutoColorEnhanceFilterFactory { intPercentIntensivity = 100 }.CreateImageAfterTransparentFilter1(input);

            // v 1, sector 3, f 0.5: (p, q, v) = (0, 0.5, 1) -> (0, 127, 255) truncated; 255 - that, back in B,G,R order.
            AssertPixel(output, 0, 0, 255, 0, 128, 255);
            // v 0: (0, 0, 0), plus 50 -> 255 - 50 = 205 in all channels.
            AssertPixel(output, 1, 0, 255, 205, 205, 205);
            // v 0.5: (0, 0.25, 0.5) -> (0, 63, 127), plus 50 -> (50, 113, 177); 255 - that, in B,G,R order.
            AssertPixel(output, 2, 0, 255, 78, 142, 205);
        }

        [Fact]
        public void Transparent_KeepsColourAndSetsAlpha()
        {
            var input = Make(2, Color.FromArgb(200, 100, 50), Color.FromArgb(10, 20, 30));
            var output = new TransparentFilterFactory_last { int_TransparentLevel = 100 }.CreateImageAfterTransparentFilter1(input);

            AssertPixel(output, 0, 0, 100, 200, 100, 50);
            AssertPixel(output, 1, 0, 100, 10, 20, 30);
        }

        [Fact]
        public void Histogramm_CountsChannelsAndWeightedGrey()
        {
            var input = Make(1, Color.FromArgb(200, 100, 50), Color.FromArgb(200, 20, 30), Color.FromArgb(10, 20, 30),
                Color.FromArgb(255, 255, 255));
            var histogramm = new HistogrammFactory();
            histogramm.CreateBaseForHistogramm(input);

            Assert.True(histogramm.ready);
            Assert.Equal(2, histogramm.Red[200]);
            Assert.Equal(1, histogramm.Red[255]);
            Assert.Equal(1, histogramm.Red[10]);
            Assert.Equal(1, histogramm.Green[100]);
            Assert.Equal(2, histogramm.Green[20]);
            Assert.Equal(1, histogramm.Blue[50]);
            Assert.Equal(2, histogramm.Blue[30]);
            // (B*117 + G*601 + R*306) / 1024: (5850 + 60100 + 61200) / 1024 = 124,
            // (3510 + 12020 + 61200) / 1024 = 74, (3510 + 12020 + 3060) / 1024 = 18, white 255.
            Assert.Equal(1, histogramm.Grey[124]);
            Assert.Equal(1, histogramm.Grey[74]);
            Assert.Equal(1, histogramm.Grey[18]);
            Assert.Equal(1, histogramm.Grey[255]);
            Assert.Equal(4, histogramm.Grey.Sum());
        }

        [Fact]
        public void MaskedImage_TakesMaskGreenFromAlpha()
        {
            var source = Make(2, Color.FromArgb(255, 200, 100, 50), Color.FromArgb(100, 10, 20, 30));
            var mask = Make(2, Color.FromArgb(10, 80, 250), Color.FromArgb(0, 200, 0));
            var output = new MaskedImage().CreateImageAfterProcessMaskedImage(source, mask);

            // 255 - 80 = 175, colour of the source kept.
            AssertPixel(output, 0, 0, 175, 200, 100, 50);
            // 100 - 200 is below 0, so alpha 0.
            Assert.Equal(0, ((Bitmap)output).GetPixel(1, 0).A);
        }

        [Fact]
        public void MaskedImage_SmallerMaskLeavesTheRestOfTheAlpha()
        {
            var source = Make(2, Color.Red, Color.Red, Color.Red, Color.Red);
            // One column: the second source column has no mask pixel, so its alpha stays 255.
            var mask = Make(1, Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 0));
            var output = (Bitmap)new MaskedImage().CreateImageAfterProcessMaskedImage(source, mask);

            Assert.Equal(new[] { 255, 255, 0, 255 }, new[] { output.GetPixel(0, 0).A, output.GetPixel(1, 0).A,
                output.GetPixel(0, 1).A, output.GetPixel(1, 1).A }.Select(a => (int)a));
        }
    }
}
