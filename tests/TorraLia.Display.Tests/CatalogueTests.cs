/*
 * Tests that need the catalogues over HTTP: the Catalogue collection gives them the
 * CatalogueServer fixture, which serves stubs/catalogue on a loopback port and sets both
 * CabinetCache URLs before any test here runs. They check that CabinetCache reads both catalogues
 * and writes their cache files, that a builder finds a cabinet by name, that links read back into
 * cabinets, and that a resolution turns into a wall size.
 */
using System.Globalization;
using TorraLia.Display.Builder;
using TorraLia.Display.Cache;
using TorraLia.Display.Dto;
using TorraLia.Display.Renderer;
using TorraLia.Display.Tools;
using Xunit;

namespace TorraLia.Display.Tests
{
    [Collection("Catalogue")]
    public class CatalogueTests
    {
        [Fact]
        public async Task CabinetCacheReadsBothCataloguesAndWritesTheCacheFiles()
        {
            // GetImpById returns the very object GetImpByName gave, so both lookups use one cached
            // list.
            Cabinet studio = await CabinetCache.GetImpByName("NikoLight Studio 2.5");
            Assert.Equal(101, studio.Id);
            Assert.Equal(Format.Indoor, studio.Format);
            Assert.Same(studio, await CabinetCache.GetImpById(101));
            Assert.Equal(2, (await CabinetCache.GetImpAll()).Count);

            Assert.Equal(Maintenance.FrontAndRear, (await CabinetCache.GetChiByName("Vela 3.9")).Maintenance);
            Assert.Equal("Orsa 5.9", (await CabinetCache.GetChiById(203)).Name);
            Assert.Equal(3, (await CabinetCache.GetChiAll()).Count);
            // GetAllSizes yields three sizes from the five cabinets, in this order.
            Assert.Equal(new[] { "500x500", "500x1000", "960x960" }, (await CabinetCache.GetAllSizes()).Select(s => $"{s.Width}x{s.Height}"));
            Assert.NotEqual(DateTime.MinValue, CabinetCache.LastUpdate);

            Assert.Equal(2, CacheList<Cabinet>.Load("imp_cabinet.crj").Count);
            Assert.Equal(3, CacheList<Cabinet>.Load("chi_cabinet.crj").Count);
        }

        [Fact]
        public async Task SetCabinetByNameSearchesTheCatalogueTheNameChooses()
        {
            var builder = new BuilderDrawingCore();

            // Street 4.8 comes from the imp catalogue: two cabinets on 1000 x 1000 mm and 30 kg,
            // so 15 kg each.
            await builder.SetCabinet("NikoLight Street 4.8");
            var infos = (Infos)builder.BuildIt(1000, 1000).Infos;
            Assert.Equal(2, infos.ScreenQuantity.Value);
            Assert.Equal(30, infos.ScreenWeight.Value);

            await builder.SetCabinet("Vela 2.5");
            // Vela 2.5 comes from the chi catalogue: four cabinets, and a price of 700 on 1 m².
            infos = (Infos)builder.BuildIt(1000, 1000).Infos;
            Assert.Equal(4, infos.ScreenQuantity.Value);
            Assert.Equal(700, infos.ScreenPrice.Value);

            // A name found in neither catalogue still leaves the builder with a cabinet, id 201,
            // not null.
            await builder.SetCabinet("No Such Cabinet");
            Assert.Equal(201, builder.GetCabinet().Id);
        }

        [Fact]
        public async Task BuildLinkFromReadsCatalogueAndCustomLinks()
        {
            Cabinet street = await CabinetCache.GetImpByName("NikoLight Street 4.8");
            var (cabinet, width, height) = await CabinetLink.BuildLinkFrom(new CabinetLink(street, 3000, 2000).ToString());
            Assert.Same(street, cabinet);
            Assert.Equal((3000, 2000), (width, height));

            (cabinet, width, height) = await CabinetLink.BuildLinkFrom("c:2.5:500:500:3000x2000");
            Assert.Equal("Cs_2.500_500_500", cabinet.Name);
            Assert.Equal(2.5, cabinet.PitchH);
            Assert.Equal((3000, 2000), (width, height));

            // The whole custom link, as ToString writes it, and a decimal point read under a
            // decimal-comma culture (an async test's culture ends with it).
            (cabinet, width, _) = await CabinetLink.BuildLinkFrom(new CabinetLink(BaseCabinet.GetCustomizeCabinet(2.9, 500, 500), 3000, 2000).ToString());
            Assert.Equal(("Cs_2.900_500_500", 3000), (cabinet?.Name, width));
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Assert.Equal(2.5, (await CabinetLink.BuildLinkFrom("c:2.5:500:500:3000x2000")).cabinet.PitchV);

            Assert.Equal((null, 0, 0), await CabinetLink.BuildLinkFrom("http://base.ledscreens.example/pribeno:Vela 9.9:3000x2000"));
        }

        [Fact]
        public async Task GetSizeFromResolutionCoversTheResolutionWithCatalogueCabinets()
        {
            // Vela 2.5 gives 200 pixels per 500 mm: 1920 / 200 = 9.6 rounds up to 10 columns, 5000
            // mm, and 1080 / 200 = 5.4 rounds up to 6 rows, 3000 mm.
            Assert.Equal((5000, 3000), await ResolutionTools.GetSizeFromResolution("Vela 2.5", "FHD (FULL HD) (1920 x 1080)"));
            Assert.Equal((0, 0), await ResolutionTools.GetSizeFromResolution("Vela 9.9", "FHD (FULL HD) (1920 x 1080)"));
        }
    }
}
