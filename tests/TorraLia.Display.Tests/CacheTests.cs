/*
 * Exercises CustomCache, the list of custom cabinets, by reading custom.crj back through CacheList
 * after each change, and tests CacheList itself with encryption on and off. The custom list and
 * its file are shared by the whole process, so the first three tests begin by replacing the list.
 * The MemoryCacheList switches are put back in a finally block.
 */
using TorraLia.Display.Cache;
using TorraLia.Display.Dto;
using TorraLia.Display.Tools;
using Xunit;

namespace TorraLia.Display.Tests
{
    public class CacheTests
    {
        private static List<BaseCabinet> File() => CacheList<BaseCabinet>.Load("custom.crj");

        [Fact]
        public void CustomCacheKeepsItsCabinetsInTheFile()
        {
            // An empty list brings the seven defaults back on the next read.
            CustomCache.SetAllCustom(new List<BaseCabinet>());
            Assert.Equal(Enumerable.Range(1, 7).Select(i => $"Custom {i}"), CustomCache.GetAll().Select(c => c.Name));
            Assert.All(CustomCache.GetAll(), c => Assert.Equal((500, 500), (c.Width, c.Height)));
            Assert.NotEqual(DateTime.MinValue, CustomCache.LastUpdate);
            Assert.Equal(7, File().Count);

            // Add takes only a name and returns true; the new cabinet's id is looked up by name,
            // and the file grows from 7 to 8 entries.
            Assert.True(CustomCache.Add("Mine"));
            long mine = CustomCache.GetByName("Mine").Id;
            Assert.Equal(8, File().Count);

            // Update is refused when the new name belongs to another cabinet and accepted when the
            // cabinet keeps its own name; the saved entry then holds the new pitch and width.
            Assert.False(CustomCache.Update(mine, "Custom 2", 3.9, 640, 480));
            Assert.True(CustomCache.Update(mine, "Mine", 3.9, 640, 480));
            BaseCabinet saved = File().Single(c => c.Id == mine);
            Assert.Equal((3.9, 640), (saved.PitchH, saved.Width));

            // Id 1 is one of the defaults; after Del it is gone from the cache and from the file.
            Assert.True(CustomCache.Del(1));
            Assert.Null(CustomCache.GetById(1));
            Assert.DoesNotContain(File(), c => c.Id == 1);

            var two = CustomCache.GetAll().Take(2).ToList();
            Assert.True(CustomCache.SetAllCustom(two));
            Assert.Equal(two, CustomCache.GetAll());
            Assert.Equal(2, File().Count);
        }

        [Fact]
        public void CustomCacheReadsTheFileBeforeItChangesIt()
        {
            // The held list is empty while custom.crj holds cabinets, as in a new process.
            CustomCache.SetAllCustom(new List<BaseCabinet>());
            CacheList<BaseCabinet>.Save("custom.crj", new List<BaseCabinet>
            {
                new BaseCabinet { Id = 1, Name = "Custom 1", Width = 500, Height = 500, PitchH = 2.5, PitchV = 2.5 },
                new BaseCabinet { Id = 2, Name = "Custom 2", Width = 500, Height = 500, PitchH = 3.9, PitchV = 3.9 }
            });

            // Del works on the two cabinets in the file, not on the empty held list, and leaves
            // only id 2.
            Assert.True(CustomCache.Del(1));
            Assert.Equal(new long[] { 2 }, File().Select(c => c.Id));

            CustomCache.SetAllCustom(new List<BaseCabinet>());
            CacheList<BaseCabinet>.Save("custom.crj", new List<BaseCabinet> { new BaseCabinet { Id = 2, Name = "Custom 2" } });
            // Add also starts from the file, so the new cabinet comes after the saved one.
            Assert.True(CustomCache.Add("Mine"));
            Assert.Equal(new[] { "Custom 2", "Mine" }, File().Select(c => c.Name));
        }

        [Fact]
        public void GetSizeFromResolutionCustomFindsTheCustomCabinetByName()
        {
            CustomCache.SetAllCustom(new List<BaseCabinet> { BaseCabinet.GetCustomizeCabinet(5, 500, 500) });

            // At 100 pixels a cabinet, 640 x 480 needs 7 x 5 cabinets, 3500 x 2500 mm; a name
            // missing from the custom list gives (0, 0).
            Assert.Equal((3500, 2500), ResolutionTools.GetSizeFromResolutionCustom("Cs_5.000_500_500", "VGA (640 x 480)"));
            Assert.Equal((0, 0), ResolutionTools.GetSizeFromResolutionCustom("Cs_9.000_500_500", "VGA (640 x 480)"));
        }

        [Fact]
        public void CacheListSavesAndLoadsWithAndWithoutEncryption()
        {
            var list = new List<BaseCabinet> { BaseCabinet.GetCustomizeCabinet(2.5, 500, 500) };
            try
            {
                MemoryCacheList.SetEncryption(true);
                CacheList<BaseCabinet>.Save("list.crj", list);
                // Encrypted, the name does not appear in the file text; unencrypted, it appears as
                // indented JSON, and both forms load back.
                Assert.DoesNotContain("Cs_2.500_500_500", System.IO.File.ReadAllText("list.crj"));
                Assert.Equal("Cs_2.500_500_500", CacheList<BaseCabinet>.Load("list.crj").Single().Name);

                MemoryCacheList.SetEncryption(false);
                CacheList<BaseCabinet>.Save("list.crj", list);
                Assert.Contains("\"Name\": \"Cs_2.500_500_500\"", System.IO.File.ReadAllText("list.crj"));
                Assert.Equal("Cs_2.500_500_500", CacheList<BaseCabinet>.Load("list.crj").Single().Name);

                System.IO.File.WriteAllText("list.crj", "not json");
                Assert.Empty(CacheList<BaseCabinet>.Load("list.crj"));

                CacheList<BaseCabinet>.Save("list.crj", list);
                MemoryCacheList.SetForceReload(true);
                // With force reload on, the test expects an empty list even for the file just
                // saved.
                Assert.Empty(CacheList<BaseCabinet>.Load("list.crj"));
            }
            finally
            {
                // Sets encryption back on and force reload back off, whichever assert failed
                // above.
                MemoryCacheList.SetEncryption(true);
                MemoryCacheList.SetForceReload(false);
            }
        }
    }
}
