/*
 * Holds fixed tables of aspect ratios and named screen resolutions and answers size questions from
 * them. Each resolution points at its ratio through GetRatioById, which runs while the resolution
 * list is being built, so the ratio list must be declared and filled first. GetSizeFromResolution
 * comes in three forms: two fetch a cabinet from a cache by name and hand it to the third. The
 * third counts the cabinets needed to cover a named resolution and scales the cabinet's size by
 * those counts. Every size lookup returns (0, 0) when the cabinet or the resolution cannot be
 * found.
 */
using TorraLia.Display.Cache;
using TorraLia.Display.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Resolutions Dictionnary
    /// https://en.wikipedia.org/wiki/Display_resolution
    /// </summary>
    public static class ResolutionTools
    {
        // Hardware datas
        private static List<Ratio> _ratios = new List<Ratio>()
        {
            new Ratio() { Id = 1, Name = "Cinemascope (2,39)", Description = "Cinemascope (2,39)", Value = 2.390 },
            new Ratio() { Id = 2, Name = "UltraWide 21:9 (2,333)", Description = "UltraWide 21:9 (2,333)", Value = 21.0 / 9 },
            new Ratio() { Id = 3, Name = "Video 17:9 (1,889)", Description = "Video 17:9 (1,889)", Value = 17.0 / 9 },
            new Ratio() { Id = 4, Name = "Cinema (1,85)", Description = "Cinema (1,85)", Value = 1.8500 },
            new Ratio() { Id = 5, Name = "Video 16:9 (1,778)", Description = "Video 16:9 (1,778)", Value = 16.0 / 9 },
            new Ratio() { Id = 6, Name = "Computer 16:10 (1,6)", Description = "Computer 16:10 (1,6)", Value = 1.6 },
            new Ratio() { Id = 7, Name = "Computer 4:3 (1,333)", Description = "Computer 4:3 (1,333)", Value = 4.0 / 3 },
            new Ratio() { Id = 8, Name = "TV CCTV (1,25)", Description = "TV CCTV (1,25)", Value = 1.2500 },
            new Ratio() { Id = 9, Name = "Carré 1:1 (1)", Description = "Carré 1:1 (1)", Value = 1 }
        };

        /// <summary>
        /// Static fields initialize in textual order, so _ratios is already filled when each
        /// GetRatioById call here runs; with this field placed above _ratios, the lookup would run
        /// on a null list and type initialization would throw. The Group comes from the id passed,
        /// not from the enclosing region, as with WSXGA+, which sits among the 4:3 entries but
        /// points at ratio 6.
        /// </summary>
        private static List<Resolution> _resolutions = new List<Resolution>()
        {
#region Group 2
            new Resolution() { Id = 62, Group = GetRatioById(2), Name = "UW10K", Description = "UW10K", Width = 10240, Height = 4320 },
            new Resolution() { Id = 61, Group = GetRatioById(2), Name = "UWQHD", Description = "UWQHD (Ultra-Wide Quad HD)",  Width = 3440, Height = 1440 },
            new Resolution() { Id = 60, Group = GetRatioById(2), Name = "UWHD", Description = "UWHD (Ultra-Wide HD)", Width = 2560, Height = 1080 },

#endregion
#region Group 3
            new Resolution() { Id = 51, Group = GetRatioById(3), Name = "DCI 4K", Description = "DCI 4K, IMAX Digital 3D",  Width = 4096, Height = 2160 },
            new Resolution() { Id = 50, Group = GetRatioById(3), Name = "DCI 2K", Description = "DCI 2K",  Width = 2048, Height = 1080 },

#endregion
#region Group 5

            new Resolution() { Id = 41, Group = GetRatioById(5), Name = "UHDTV2 (8K)", Description = "UHDTV2 (8K), 8K UHD",  Width = 7680, Height = 4320 },
            new Resolution() { Id = 40, Group = GetRatioById(5), Name = "UHD+ (5K)", Description = "UHD+ (5K)",  Width = 5120, Height = 2880 },
            new Resolution() { Id = 39, Group = GetRatioById(5), Name = "UHDTV1 (ULTRA HD)", Description = "UHDTV1 (ULTRA HD), UHD1, 4K UHD, 2160p",  Width = 3840, Height = 2160 },
            new Resolution() { Id = 38, Group = GetRatioById(5), Name = "QHD+", Description = "QHD+ (Quad HD+)",  Width = 3200, Height = 1800 },
            new Resolution() { Id = 37, Group = GetRatioById(5), Name = "QHD", Description = "QHD (Quad HD), WQHD (Wide Quad HD)",  Width = 2560, Height = 1440 },
            new Resolution() { Id = 36, Group = GetRatioById(5), Name = "FHD (FULL HD)", Description = "FHD (FULL HD) 1080p",  Width = 1920, Height = 1080 },
            new Resolution() { Id = 35, Group = GetRatioById(5), Name = "HD+", Description = "HD+",  Width = 1600, Height = 900 },
            new Resolution() { Id = 34, Group = GetRatioById(5), Name = "HD (READY)", Description = "HD (READY)",  Width = 1280, Height = 720 },
            new Resolution() { Id = 33, Group = GetRatioById(5), Name = "qHD", Description = "qHD (quarter HD)",  Width = 960, Height = 540 },
            new Resolution() { Id = 32, Group = GetRatioById(5), Name = "PAL", Description = "PAL",  Width = 768, Height = 576 },
            new Resolution() { Id = 31, Group = GetRatioById(5), Name = "NTSC", Description = "NTSC",  Width = 720, Height = 480 },
            new Resolution() { Id = 30, Group = GetRatioById(5), Name = "nHD", Description = "nHD (ninth HD)",  Width = 640, Height = 360 },
#endregion
#region Group 6
            new Resolution() { Id = 27, Group = GetRatioById(6), Name = "WHUXGA", Description = "WHUXGA",  Width = 7680, Height = 4800 },
            new Resolution() { Id = 26, Group = GetRatioById(6), Name = "WHXGA", Description = "WHXGA",  Width = 5120, Height = 3200 },
            new Resolution() { Id = 25, Group = GetRatioById(6), Name = "WQUXGA", Description = "WQUXGA",  Width = 3840, Height = 2400 },
            new Resolution() { Id = 24, Group = GetRatioById(6), Name = "WQXGA", Description = "WQXGA",  Width = 2560, Height = 1600 },
            new Resolution() { Id = 23, Group = GetRatioById(6), Name = "WUXGA", Description = "WUXGA",  Width = 1920, Height = 1200 },
            new Resolution() { Id = 22, Group = GetRatioById(6), Name = "WXGA+", Description = "WXGA+",  Width = 1440, Height = 900 },
            new Resolution() { Id = 21, Group = GetRatioById(6), Name = "WXGA", Description = "WXGA",  Width = 1280, Height = 800 },
            new Resolution() { Id = 20, Group = GetRatioById(6), Name = "CGA", Description = "CGA",  Width = 320, Height = 200 },
#endregion
#region Group 7
            new Resolution() { Id = 16, Group = GetRatioById(7), Name = "H2XGA", Description = "H2XGA",  Width = 16384, Height = 12288 },
            new Resolution() { Id = 15, Group = GetRatioById(7), Name = "QHXGA", Description = "QHXGA",  Width = 8192, Height = 6144 },
            new Resolution() { Id = 14, Group = GetRatioById(7), Name = "HUXGA", Description = "HUXGA",  Width = 6400, Height = 4800 },
            new Resolution() { Id = 13, Group = GetRatioById(7), Name = "HXGA", Description = "HXGA",  Width = 4096, Height = 3072 },
            new Resolution() { Id = 12, Group = GetRatioById(7), Name = "QUXGA", Description = "QUXGA",  Width = 3200, Height = 2400 },
            new Resolution() { Id = 11, Group = GetRatioById(7), Name = "QXGA", Description = "QXGA",  Width = 2048, Height = 1536 },
            new Resolution() { Id = 10, Group = GetRatioById(7), Name = "UXGA", Description = "UXGA",  Width = 1600, Height = 1200 },
            new Resolution() { Id = 9, Group = GetRatioById(6), Name = "WSXGA+", Description = "WSXGA+",  Width = 1680, Height = 1050 },
            new Resolution() { Id = 8, Group = GetRatioById(7), Name = "SXGA+", Description = "SXGA+",  Width = 1400, Height = 1050 },
            new Resolution() { Id = 7, Group = GetRatioById(7), Name = "SXGA", Description = "SXGA",  Width = 1280, Height = 1024 },
            new Resolution() { Id = 6, Group = GetRatioById(7), Name = "XGA+", Description = "XGA+",  Width = 1152, Height = 864 },
            new Resolution() { Id = 5, Group = GetRatioById(7), Name = "XGA", Description = "XGA",  Width = 1024, Height = 768 },
            new Resolution() { Id = 4, Group = GetRatioById(7), Name = "SVGA", Description = "SVGA",  Width = 800, Height = 600 },
            new Resolution() { Id = 3, Group = GetRatioById(7), Name = "VGA", Description = "VGA",  Width = 640, Height = 480 },
            new Resolution() { Id = 2, Group = GetRatioById(7), Name = "SIF", Description = "SIF",  Width = 384, Height = 288 },
            new Resolution() { Id = 1, Group = GetRatioById(7), Name = "QVGA", Description = "QVGA",  Width = 320, Height = 240 },
#endregion
#region Group 8
            new Resolution() { Id = 110, Group = GetRatioById(8), Name = "D1", Description = "D1",  Width = 720, Height = 576 },
#endregion
#region Group 9
            new Resolution() { Id = 103, Group = GetRatioById(9), Name = "16CIF", Description = "16CIF", Width = 1408, Height = 1152 },
            new Resolution() { Id = 102, Group = GetRatioById(9), Name = "9CIF", Description = "9CIF",  Width = 1056, Height = 864 },
            new Resolution() { Id = 101, Group = GetRatioById(9), Name = "4CIF", Description = "4CIF", Width = 704, Height = 576 },
            new Resolution() { Id = 100, Group = GetRatioById(9), Name = "CIF", Description = "CIF",  Width = 352, Height = 288 }
#endregion
        };

        #region Static methode
        /// <summary>
        /// Lookups scan the lists in order and return the first match, or null when none matches;
        /// ids and names are not checked for uniqueness, so a duplicate is shadowed by the earlier
        /// entry.
        /// </summary>
        private static Ratio GetRatioById(int id) => _ratios.FirstOrDefault(a => a.Id == id);

        private static Ratio GetRatioByName(string name) => _ratios.FirstOrDefault(a => a.Name == name);

        private static Resolution GetResolutionById(int id) => _resolutions.FirstOrDefault(a => a.Id == id);

        private static Resolution GetResolutionByName(string name) => _resolutions.FirstOrDefault(a => a.Name == name);

        /// <summary>
        /// Matches on NameComplete rather than Name; this is the key GetSizeFromResolution uses for
        /// its resolution argument.
        /// </summary>
        private static Resolution GetResolutionByNameComplete(string name) => _resolutions.FirstOrDefault(a => a.NameComplete == name);
        #endregion Static methode

        /// <summary>
        /// Both properties hand out the live lists, so adding or removing items through them
        /// changes what every lookup in this class finds.
        /// </summary>
        public static List<Ratio> GetRatios { get => _ratios; }
        public static List<Resolution> GetResolutions { get => _resolutions; }

        /// <summary>
        /// GetHeightForThisRatio(1, 1920);
        /// </summary>
        /// <param name="ratioId"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static int GetHeightForThisRatio(int ratioId, int width)
        {
            // The id must match an entry in _ratios, since the lookup gives null for an unknown
            // id.
            Ratio ratio = GetRatioById(ratioId);

            // Height is width divided by the ratio, and i32 goes through Convert.ToInt32, which
            // rounds to the nearest whole number instead of truncating. For ratio 5 (16/9) and
            // width 1920 this gives 1080; for ratio 1 (2.39) it gives 803.35, rounded to 803.
            int height = (width.f32() / ratio.Value).i32();

            return height;
        }

        /// <summary>
        /// Calculer le nombre de cabinets à afficher en fonction de la taille de l'écran
        /// </summary>
        /// <param name="cabinetName"></param>
        /// <param name="resolutionName"></param>
        /// <returns></returns>
        public static async Task<(int Width, int Height)> GetSizeFromResolution(string cabinetName, string resolutionName)
        {
            BaseCabinet cabinet;
            // Cabinet names containing the marker text are read through GetImpByName and all
            // others through GetChiByName; the one-argument string.Contains used here is
            // case-sensitive.
            if (cabinetName.Contains("NikoLight")) cabinet = await CabinetCache.GetImpByName(cabinetName);
            else cabinet = await CabinetCache.GetChiByName(cabinetName);

            // A name the chosen cache does not know yields (0, 0), the same result as an unknown
            // resolution, so callers cannot tell the two apart.
            if (cabinet == null) return (0, 0);

            return GetSizeFromResolution(cabinet, resolutionName);
        }

        /// <summary>
        /// Calculer le nombre de cabinets à afficher en fonction de la taille de l'écran
        /// </summary>
        /// <param name="cabinetName"></param>
        /// <param name="resolutionName"></param>
        /// <returns></returns>
        public static (int Width, int Height) GetSizeFromResolutionCustom(string cabinetName, string resolutionName)
        {
            // This form reads synchronously from CustomCache instead of the two awaited caches,
            // then shares the same calculation.
            BaseCabinet cabinet = CustomCache.GetByName(cabinetName);
            if (cabinet == null) return (0, 0);

            return GetSizeFromResolution(cabinet, resolutionName);
        }

        /// <summary>
        /// Calculer le nombre de cabinets à afficher en fonction de la taille de l'écran
        /// </summary>
        /// <param name="cabinet"></param>
        /// <param name="resolutionName"></param>
        /// <returns></returns>
        public static (int Width, int Height) GetSizeFromResolution(BaseCabinet cabinet, string resolutionName)
        {
            // A null cabinet returns (0, 0) here too, so every overload gives the same answer for
            // missing input.
            if (cabinet == null) return (0, 0);

            // The argument must equal a resolution's NameComplete; no match on Name alone is
            // attempted.
            Resolution resolution = GetResolutionByNameComplete(resolutionName);
            if (resolution == null) return (0, 0);

            // Cabinets per row and per column are rounded up with Ceiling, so a partial cabinet
            // counts as a whole one and the wall covers the full resolution. For a 1920 × 1080
            // resolution and a cabinet of 128 × 128 pixels, that is 15 columns and ceil(8.4375) =
            // 9 rows.
            double cabinet_columns = Math.Ceiling(Convert.ToDouble(resolution.Width) / cabinet.HorizontalResolution);
            double cabinet_rows = Math.Ceiling(Convert.ToDouble(resolution.Height) / cabinet.VerticalResolution);

            // The counts scale the cabinet's own Width and Height, so the result is in the
            // cabinet's size units, not pixels; with a cabinet 500 × 500 in size, the example
            // above gives (7500, 4500). The conversion to int rounds to nearest.
            return ((cabinet.Width * cabinet_columns).i32(), (cabinet.Height * cabinet_rows).i32());
        }

        /// <summary>
        /// Finds the largest listed resolution that fits inside the given width and height, both
        /// limits inclusive. With the current table it returns null exactly when width is under 320
        /// or height is under 200.
        /// </summary>
        public static Resolution GetResolution(double width, double height)
        {
            // OrderByDescending is stable, so when two candidates share the same PixelsCount the
            // one listed first wins. For width 2000 and height 1200, both WUXGA (1920 × 1200) and
            // FHD (1920 × 1080) pass the filters, and PixelsCount decides between them.
            return _resolutions.Where(a => a.Width <= width).Where(a => a.Height <= height).OrderByDescending(a => a.PixelsCount).FirstOrDefault();
        }
    }
}
