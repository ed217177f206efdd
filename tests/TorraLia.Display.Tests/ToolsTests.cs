/*
 * Tests of the library's helpers that need no server: custom cabinet names and ids, links,
 * resolution lookups, the lines and JSON of the figures, translation under the current culture,
 * and the figure and grid images. InCulture sets a culture for one block and puts the old one back
 * even when an assert throws, and the media test ends in shuffle mode whatever colour it reached.
 */
using System.Globalization;
using TorraLia.Display.Builder;
using TorraLia.Display.Dto;
using TorraLia.Display.Language;
using TorraLia.Display.Media;
using TorraLia.Display.Renderer;
using TorraLia.Display.Tools;
using Xunit;

namespace TorraLia.Display.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Catalogue cabinet whose price is the only input; a price of 0 gives the figures without
        /// the price lines.
        /// </summary>
        private static Cabinet Vela(double price) => new Cabinet
        {
            Name = "Vela 2.5", PitchV = 2.5, PitchH = 2.5, Width = 500, Height = 500, Format = Format.Indoor,
            Weight = 7, AveragePowerConsumption = 240, MaxPowerConsumption = 680, CabinetPrice = price
        };

        private static void InCulture(string name, Action action)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo(name);
                action();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetCustomizeCabinetNamesTheCabinetAndGivesAnIdOfItsInputsOnly()
        {
            BaseCabinet cabinet = BaseCabinet.GetCustomizeCabinet(2.5, 500, 500);

            // Custom names carry the pitch with three decimals, then the width and height in mm.
            Assert.Equal("Cs_2.500_500_500", cabinet.Name);
            // The same value in every process: the id is kept in links and files.
            Assert.Equal(3309749687390771778L, cabinet.Id);
            // The one-pitch form equals the same pitch given twice, and another pitch gives
            // another id.
            Assert.Equal(cabinet.Id, BaseCabinet.GetCustomizeCabinet(2.5, 2.5, 500, 500).Id);
            Assert.NotEqual(cabinet.Id, BaseCabinet.GetCustomizeCabinet(2.9, 500, 500).Id);
        }

        [Fact]
        public void LinksNameTheCabinetOrItsPitchAndSize()
        {
            // A catalogue cabinet is linked by name, a custom one by c: with pitch and size, and a
            // bare size by s:; each link ends with the wall's width x height.
            Assert.Equal("http://base.ledscreens.example/pribeno:Vela 2.5:3000x2000", new CabinetLink(Vela(700), 3000, 2000).ToString());
            Assert.Equal("http://base.ledscreens.example/pribeno:c:2.5:500:500:3000x2000", new CabinetLink(BaseCabinet.GetCustomizeCabinet(2.5, 500, 500), 3000, 2000).ToString());
            Assert.Equal("http://base.ledscreens.example/pribeno:s:500:500:3000x2000", new SizeLink(500, 500, 3000, 2000).ToString());
        }

        [Fact]
        public void ResolutionToolsFindHeightsResolutionsAndWallSizes()
        {
            Assert.Equal(1080, ResolutionTools.GetHeightForThisRatio(5, 1920));
            Assert.Equal(803, ResolutionTools.GetHeightForThisRatio(1, 1920));
            Assert.All(ResolutionTools.GetRatios, r => Assert.Equal(r.Name, r.Description));

            // GetResolution gives a named resolution that fits the size: 2000 x 1100 holds FHD,
            // while 319 x 200 is one pixel too narrow even for CGA at 320 x 200 and gives null.
            Assert.Equal("FHD (FULL HD)", ResolutionTools.GetResolution(2000, 1100).Name);
            Assert.Equal("CGA", ResolutionTools.GetResolution(320, 200).Description);
            Assert.Null(ResolutionTools.GetResolution(319, 200));

            // 6.4 x 4.8 cabinets of 100 x 100 pixels are rounded up to 7 x 5.
            Assert.Equal((3500, 2500), ResolutionTools.GetSizeFromResolution(BaseCabinet.GetCustomizeCabinet(5, 500, 500), "VGA (640 x 480)"));
            Assert.Equal((0, 0), ResolutionTools.GetSizeFromResolution(BaseCabinet.GetCustomizeCabinet(5, 500, 500), "VGA"));
        }

        [Fact]
        public void InfosToolsWriteTheFiguresInTheirLayout()
        {
            var builder = new BuilderSkiaSharp();
            builder.SetCabinet(BaseCabinet.GetCustomizeCabinet(2.5, 500, 500));
            string[] tech = builder.BuildIt(1000, 1000).Infos.ToArray();
            builder.SetCabinet(Vela(0));
            string[] noPrice = builder.BuildIt(1000, 1000).Infos.ToArray();
            builder.SetCabinet(Vela(700));
            BaseInfos priced = builder.BuildIt(1000, 1000).Infos;
            string[] pricedLines = priced.ToArray();

            // Custom cabinet 16 lines, catalogue cabinet without a price 22, with a price 28, so
            // the price adds six lines; 28 kg is 7 kg times 4 cabinets, and 700 is the price on 1
            // m².
            Assert.Equal(16, tech.Length);
            Assert.Equal("Vertical quantity : 2 cabinets", tech[15]);
            Assert.Equal(22, noPrice.Length);
            Assert.Equal("Weight : 28 Kg", noPrice[21]);
            Assert.Equal(28, pricedLines.Length);
            Assert.Equal("Screen price : 700 €", pricedLines[23]);
            // ToArray on a null BaseInfos gives one empty line instead of throwing, and an empty
            // Infos has the 22 lines of an unpriced cabinet.
            Assert.Equal(new[] { string.Empty }, ((BaseInfos)null).ToArray());
            Assert.Equal(22, new Infos().ToArray().Length);

            // ToJson writes each figure as label, value and unit, and the price keeps its decimal
            // point.
            Assert.Contains("\"ScreenPrice\":{\"Label\":\"Screen price\",\"Value\":700.0,\"Unit\":\"€\"}", priced.ToJson());
        }

        [Fact]
        public void WordTranslatesUnderFrenchAndKeepsEnglishOtherwise()
        {
            InCulture("fr-FR", () =>
            {
                // French words come in three forms: whole, Short with three letters and a dot, and
                // First with one letter; the Format and Maintenance values are translated too.
                Assert.Equal("Hauteur", i18n.Word("Height"));
                Assert.Equal("heures", i18n.Word("hours"));
                Assert.Equal("Hau.", i18n.Word("Height", LanguageType.Short));
                Assert.Equal("L", i18n.Word("Width", LanguageType.First));
                Assert.Equal("Location Intérieur/Extérieur", i18n.Word(Format.Rental_Indoor_Outdoor));
                Assert.Equal("Par l'arrière", i18n.Word(Maintenance.Rear));
            });
            InCulture("en-US", () =>
            {
                Assert.Equal("Height", i18n.Word("Height"));
                Assert.Equal("Hei.", i18n.Word("Height", LanguageType.Short));
                Assert.Equal("W", i18n.Word("Width", LanguageType.First));
                Assert.Equal("Indoor/Outdoor", i18n.Word(Format.Indoor_Outdoor));
                Assert.Equal("Front and rear", i18n.Word(Maintenance.FrontAndRear));
                // Cabinet.ToString gives the name, then P with the pitch and the format in
                // brackets.
                Assert.Equal("Vela 2.5 (P2.5 (Indoor))", Vela(700).ToString());
            });
        }

        [Fact]
        public void MediaGivesTheGridAndTheManInEachColour()
        {
            try
            {
                // Every colour but Shuffle: GetColor gives the colour's number, and both media
                // managers give a figure 18 pixels high.
                foreach (ManColor color in Enum.GetValues<ManColor>().Where(c => c != ManColor.Shuffle))
                {
                    MediaMgr.SetColor(color);
                    Assert.Equal((int)color, MediaMgr.GetColor());
                    Assert.Equal(18, MediaSkiaSharpMgr.GetMan().Height);
                    Assert.Equal(18, MediaDrawingCoreMgr.GetMan().Height);
                }
                MediaMgr.SetShuffle();
                // Shuffle picks a colour number from 0 to 9.
                Assert.InRange(MediaMgr.GetColor(), 0, 9);
                // Shuffle given as a colour, as a saved setting gives it back, shuffles too.
                MediaMgr.SetColor(ManColor.Shuffle);
                Assert.InRange(MediaMgr.GetColor(), 0, 9);
                Assert.NotNull(MediaSkiaSharpMgr.GetMan());

                Assert.NotNull(MediaSkiaSharpMgr.GetGrid());
                Assert.NotNull(MediaDrawingCoreMgr.GetGrid());
            }
            finally
            {
                MediaMgr.SetShuffle();
            }
        }
    }
}
