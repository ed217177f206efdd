/*
 * Checks, with the DrawingCore builder and again with the SkiaSharp builder, that a wall built
 * from a cabinet and a size in millimetres comes out as a PNG of the canvas size with the expected
 * colours, figures and links. NewBuilder makes a fresh builder and sets its cabinet, and BuildIt
 * reaches the drawing through IBuilderSpecialized. Pictures are decoded with SkiaSharp and single
 * pixels compared, so the same checks hold for both drawing libraries. A catalogue Cabinet gives a
 * full Infos, a custom BaseCabinet only BaseInfos, and a refused request gives four nulls.
 */
using SkiaSharp;
using TorraLia.Display.Builder;
using TorraLia.Display.Dto;
using TorraLia.Display.Renderer;
using Xunit;
using WallBuilder = TorraLia.Display.Builder.Builder;

namespace TorraLia.Display.Tests
{
    public class BuilderTests
    {
        private static readonly SKColor GradientStart = new SKColor(0xaa, 0xcc, 0x78);
        private static readonly SKColor Back = new SKColor(0x00, 0x96, 0xff);

        /// <summary>
        /// Catalogue cabinet of 500 x 500 mm at 2.5 mm pitch, so 200 x 200 pixels; its name ends up
        /// in the cabinet link.
        /// </summary>
        private static Cabinet Catalogue500() => new Cabinet
        {
            Id = 42, Name = "Test 500", PitchV = 2.5, PitchH = 2.5, Width = 500, Height = 500,
            Format = Format.Indoor, Weight = 8, AveragePowerConsumption = 300, MaxPowerConsumption = 800, CabinetPrice = 1000
        };

        private static WallBuilder NewBuilder(string kind, BaseCabinet cabinet)
        {
            WallBuilder builder = kind == "DrawingCore" ? new BuilderDrawingCore() : new BuilderSkiaSharp();
            builder.SetCabinet(cabinet);
            return builder;
        }

        private static (byte[] Picture, BaseInfos Infos, CabinetLink cabinetlink, SizeLink sizelink) BuildIt(WallBuilder builder, int width, int height)
        {
            return ((IBuilderSpecialized)builder).BuildIt(width, height);
        }

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void BuildItDrawsTheWallAndGivesItsFigures(string kind)
        {
            var builder = NewBuilder(kind, Catalogue500());
            builder.SetSize(600, 400);

            // 3000 x 2000 mm of 500 mm cabinets is 6 x 4 = 24 cabinets, 1200 x 800 pixels at 200
            // each; over 6 m², 300 and 800 W/m² and a price of 1000 a m² give 1800, 4800 and 6000,
            // and 8 kg a cabinet gives 192 kg.
            var (picture, infos, cabinetLink, sizeLink) = BuildIt(builder, 3000, 2000);

            using (SKBitmap bitmap = SKBitmap.Decode(picture))
            {
                // The 600 x 400 canvas shows the 6 x 4 wall at 100 pixels a cabinet, so pixel
                // (550, 50) lies in the last cabinet of the first row.
                Assert.Equal(600, bitmap.Width);
                Assert.Equal(400, bitmap.Height);
                // The first row of cabinets is filled with the gradient's start colour.
                Assert.Equal(GradientStart, bitmap.GetPixel(550, 50));
            }
            Infos full = Assert.IsType<Infos>(infos);
            Assert.Equal(24, full.ScreenQuantity.Value);
            Assert.Equal("1200 x 800", full.ScreenResolution.Value);
            Assert.StartsWith("3/2 (", full.ScreenRatio.Value);
            Assert.Equal(1800, full.ScreenAveragePower.Value);
            Assert.Equal(4800, full.ScreenMaxPower.Value);
            Assert.Equal(192, full.ScreenWeight.Value);
            Assert.Equal(6000, full.ScreenPrice.Value);
            Assert.EndsWith(":Test 500:3000x2000", cabinetLink.ToString());
            Assert.EndsWith(":s:500:500:3000x2000", sizeLink.ToString());

            // 5 x 3 cabinets of 500 x 1000 mm: 300 W/m² over 7.5 m², a product single precision misses.
            Cabinet tall = Catalogue500();
            tall.Height = 1000;
            builder.SetCabinet(tall);
            Assert.Equal(2250, ((Infos)BuildIt(builder, 2600, 3100).Infos).ScreenAveragePower.Value);

            // A 5 mm pitch makes a 100 x 100 pixel cabinet; 1000 x 1500 mm takes 2 x 3 = 6 of
            // them, 200 x 300 pixels, and only BaseInfos comes back, not Infos.
            builder.SetCabinet(BaseCabinet.GetCustomizeCabinet(5, 500, 500));
            (picture, infos, cabinetLink, _) = BuildIt(builder, 1000, 1500);

            Assert.NotNull(SKBitmap.Decode(picture));
            Assert.IsNotType<Infos>(infos);
            Assert.Equal(6, infos.ScreenQuantity.Value);
            Assert.Equal("200 x 300", infos.ScreenResolution.Value);
            Assert.EndsWith(":c:5:500:500:1000x1500", cabinetLink.ToString());
        }

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void GridAndBackgroundImageShowThroughTheCabinets(string kind)
        {
            // 25 x 25 pixel cabinets, 4 across: the 64-pixel grid and the 100-pixel image both
            // reach past the figure standing at the left, to the second cabinet.
            var builder = NewBuilder(kind, BaseCabinet.GetCustomizeCabinet(20, 500, 500));
            builder.SetSize(400);
            builder.SetGrid();
            // The first build has the grid on and no image; the second turns the grid off and sets
            // a red image, and the same pixel turns from grey to red.
            using (SKBitmap bitmap = SKBitmap.Decode(BuildIt(builder, 2000, 500).Picture))
                Assert.Equal(new SKColor(128, 128, 128), bitmap.GetPixel(170, 50));

            using (SKBitmap red = new SKBitmap(100, 100))
            {
                red.Erase(SKColors.Red);
                builder.SetImage(red.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            }
            builder.SetGrid(false);
            using (SKBitmap bitmap = SKBitmap.Decode(BuildIt(builder, 2000, 500).Picture))
                Assert.Equal(SKColors.Red, bitmap.GetPixel(170, 50));
        }

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void WallOnANonSquareCanvasStaysInside(string kind)
        {
            var builder = NewBuilder(kind, Catalogue500());
            // At 225 pixels a cabinet, x = 600 is in the third column, and x = 700 lies past the
            // wall's 675 pixels, where the background colour shows.
            builder.SetSize(800, 450);

            // 3 x 2 cabinets fitted to the height: 675 x 450 pixels.
            using (SKBitmap bitmap = SKBitmap.Decode(BuildIt(builder, 1500, 1000).Picture))
            {
                Assert.Equal(GradientStart, bitmap.GetPixel(600, 100));
                Assert.Equal(Back, bitmap.GetPixel(700, 100));
            }
        }

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void FiguresKeepDecimalsAndTakeEachPitchForItsAxis(string kind)
        {
            // Each axis takes its own pitch: the 5 mm pitch sets the width, 500 / 5 = 100 pixels,
            // and the 2.5 mm pitch the height, 500 / 2.5 = 200, so 7 x 3 cabinets give 700 x 600.
            var builder = NewBuilder(kind, BaseCabinet.GetCustomizeCabinet(2.5, 5, 500, 500));

            var infos = BuildIt(builder, 3500, 1500).Infos;

            Assert.StartsWith("3.5 (W) x 1.5 (H)", infos.ScreenSize.Value);
            Assert.Equal(5.25, infos.ScreenArea.Value);
            Assert.Equal("100 x 200", infos.CabinetResolution.Value);
            Assert.Equal("700 x 600", infos.ScreenResolution.Value);
        }

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void BuildItRefusesAZeroSizeNoCabinetOrACabinetLargerThanTheRequest(string kind)
        {
            // Three refusals, each giving four nulls: no cabinet, a zero width, and a height of
            // 400 mm, below the 500 mm cabinet.
            Assert.Equal((null, null, null, null), BuildIt(NewBuilder(kind, null), 3000, 2000));

            var builder = NewBuilder(kind, Catalogue500());
            Assert.Equal((null, null, null, null), BuildIt(builder, 0, 2000));
            Assert.Equal((null, null, null, null), BuildIt(builder, 3000, 400));
        }
    }
}
