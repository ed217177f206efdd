using SkiaSharp;
using TorraLia.Display.Builder;
using TorraLia.Display.Dto;
using TorraLia.Display.Renderer;
using Xunit;

namespace TorraLia.Display.Tests
{
    public class BuilderTests
    {
        public static Cabinet Catalogue500() => new Cabinet
        {
            Id = 42, Name = "Test 500", PitchV = 2.5, PitchH = 2.5, Width = 500, Height = 500,
            Format = Format.Indoor, Weight = 8, AveragePowerConsumption = 300, MaxPowerConsumption = 800, CabinetPrice = 1000
        };

        public static IBuilderSpecialized NewBuilder(string kind) => kind == "DrawingCore" ? new BuilderDrawingCore() : new BuilderSkiaSharp();

        [Theory]
        [InlineData("DrawingCore")]
        [InlineData("SkiaSharp")]
        public void BuildItDrawsTheWallAndGivesItsFigures(string kind)
        {
            var builder = NewBuilder(kind);
            ((Builder.Builder)builder).SetCabinet(Catalogue500());
            ((Builder.Builder)builder).SetSize(600, 400);

            var (picture, infos, cabinetLink, sizeLink) = builder.BuildIt(3000, 2000);

            using (SKBitmap bitmap = SKBitmap.Decode(picture))
            {
                Assert.Equal(600, bitmap.Width);
                Assert.Equal(400, bitmap.Height);
                // The first row of cabinets is filled with the gradient's start colour.
                Assert.Equal(new SKColor(0xaa, 0xcc, 0x78), bitmap.GetPixel(550, 50));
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

            ((Builder.Builder)builder).SetCabinet(BaseCabinet.GetCustomizeCabinet(5, 500, 500));
            (picture, infos, cabinetLink, _) = builder.BuildIt(1000, 1500);

            Assert.NotNull(SKBitmap.Decode(picture));
            Assert.IsNotType<Infos>(infos);
            Assert.Equal(6, infos.ScreenQuantity.Value);
            Assert.Equal("200 x 300", infos.ScreenResolution.Value);
            Assert.EndsWith(":c:5:500:500:1000x1500", cabinetLink.ToString());
        }
    }
}
