/*
 * Holds two in-memory cabinet catalogues, imp and chi, and fills them lazily: each getter checks
 * its own list and, when it holds no items, awaits Update, which refreshes both lists together.
 * Update takes each catalogue from its main URL, then its safety URL, then a local cache file. It
 * replaces the lists only when both catalogues end up non-empty, and afterwards it rewrites both
 * cache files. SetUrls changes the download sources, and LastUpdate reports when the lists were
 * last replaced.
 */
using System;
using System.Collections.Generic;
using TorraLia.Display.Dto;
using System.Threading.Tasks;
using System.Linq;
using TorraLia.Tools;

namespace TorraLia.Display.Cache
{
    /// <summary>
    /// Cabinet cache
    /// </summary>
    public static class CabinetCache
    {
        #region Fields (9)

        /// <summary>
        /// Local copies of the catalogues. They are rewritten after every update that replaces the
        /// lists, and read only when both downloads for that catalogue return an empty list.
        /// </summary>
        private static string _impCacheFile = "imp_cabinet.crj";
        private static string _chiCacheFile = "chi_cabinet.crj";

        /// <summary>
        /// Each catalogue has a main source and a safety source. SetUrls overwrites all four.
        /// </summary>
        private static string _impCabinetsJsonUrl = "http://pribeno.ledscreens.example/data/imp_cabinets.json";
        private static string _impCabinetsJsonSafetyUrl = "http://203.0.113.10:8100/base/imp_cabinets.json";

        private static string _chiCabinetsJsonUrl = "http://pribeno.ledscreens.example/data/chi_cabinets.json";
        private static string _chiCabinetsJsonSafetyUrl = "http://203.0.113.10:8100/base/chi_cabinets.json";

        /// <summary>
        /// Both lists start empty, which makes the first getter call of either kind run Update.
        /// </summary>
        private static List<Cabinet> _impCabinetsList = new List<Cabinet>();
        private static List<Cabinet> _chiCabinetsList = new List<Cabinet>();

        /// <summary>
        /// Stays at MinValue until an Update replaces the lists, and is left unchanged when Update
        /// gives up.
        /// </summary>
        private static DateTime _lastUpdate = DateTime.MinValue;

        #endregion Fields 

        #region Properties (1) 

        public static DateTime LastUpdate => _lastUpdate;

        #endregion Properties 

        #region Methods (9) 

        // Public Methods (8) 

        /// <summary>
        /// Points the catalogue downloads at other servers: the base of the main URL and of the
        /// safety URL, each followed by the same file names.
        /// </summary>
        public static void SetUrls(string baseUrl, string safetyBaseUrl)
        {
            // Only the next Update reads these. Because getters call Update only while their list
            // is empty, new URLs take effect only if the cache has not been filled yet.
            _impCabinetsJsonUrl = $"{baseUrl}/imp_cabinets.json";
            _impCabinetsJsonSafetyUrl = $"{safetyBaseUrl}/imp_cabinets.json";
            _chiCabinetsJsonUrl = $"{baseUrl}/chi_cabinets.json";
            _chiCabinetsJsonSafetyUrl = $"{safetyBaseUrl}/chi_cabinets.json";
        }

        public static async Task<Cabinet> GetImpById(long id)
        {
            // Update only runs when the list has zero items. A filled list is never refreshed by
            // the getters.
            if (_impCabinetsList?.Count() == 0)
                await Update();

            return _impCabinetsList.FirstOrDefault(a => a.Id == id);
        }

        public static async Task<Cabinet> GetImpByName(string name)
        {
            if (_impCabinetsList?.Count() == 0)
                await Update();

            return _impCabinetsList.FirstOrDefault(a => a.Name == name);
        }

        public static async Task<List<Cabinet>> GetImpAll()
        {
            if (_impCabinetsList?.Count() == 0)
                await Update();

            return _impCabinetsList;
        }

        public static async Task<Cabinet> GetChiById(long id)
        {
            if (_chiCabinetsList?.Count() == 0)
                await Update();

            return _chiCabinetsList.FirstOrDefault(a => a.Id == id);
        }

        public static async Task<Cabinet> GetChiByName(string name)
        {
            if (_chiCabinetsList?.Count() == 0)
                await Update();

            return _chiCabinetsList.FirstOrDefault(a => a.Name == name);
        }

        public static async Task<List<Cabinet>> GetChiAll()
        {
            if (_chiCabinetsList?.Count() == 0)
                await Update();

            return _chiCabinetsList;
        }

        public static async Task<List<CabinetSize>> GetAllSizes()
        {
            // Sizes come from the chi catalogue alone, so this also triggers a full Update when
            // that list is empty.
            if (_chiCabinetsList?.Count() == 0)
                await Update();

            List<CabinetSize> ret = new List<CabinetSize>();
            // GroupBy keeps the first-seen order of keys, so cabinets of 500x500, 500x500 and
            // 500x1000 give two sizes: 500x500, then 500x1000.
            foreach (var size in _chiCabinetsList.GroupBy(a => new { a.Width, a.Height }))
                ret.Add(new CabinetSize(size.Key.Width, size.Key.Height));

            return ret;
        }

        // Private Methods (1) 

        /// <summary>
        /// Update both cabinet caches
        /// </summary>
        /// <returns></returns>
        private static async Task Update()
        {
            // download cabinet list
            // The primary URL is tried first; the second URL is tried only if the first gives an
            // empty list.
            List<Cabinet> impCabinets = await UrlTools.DownloadList<Cabinet>(_impCabinetsJsonUrl);
            // A download that comes back with no items counts as a failure, and the safety URL is
            // tried once.
            if (impCabinets.Count == 0)
                impCabinets = await UrlTools.DownloadList<Cabinet>(_impCabinetsJsonSafetyUrl);
            List<Cabinet> chiCabinets = await UrlTools.DownloadList<Cabinet>(_chiCabinetsJsonUrl);
            if (chiCabinets.Count == 0)
                chiCabinets = await UrlTools.DownloadList<Cabinet>(_chiCabinetsJsonSafetyUrl);

            // With both downloads empty, the cached file is used. If that is empty too, Update
            // returns before touching either list, even if chi downloaded fine.
            if (impCabinets?.Count == 0)
            {
                impCabinets = CacheList<Cabinet>.Load(_impCacheFile);
                if (impCabinets?.Count == 0)
                    return;
            }

            if (chiCabinets?.Count == 0)
            {
                chiCabinets = CacheList<Cabinet>.Load(_chiCacheFile);
                if (chiCabinets?.Count == 0)
                    return;
            }

            // Both lists are swapped in together, so the two catalogues always come from the same
            // Update.
            _impCabinetsList = impCabinets;
            _chiCabinetsList = chiCabinets;
            // Local time, and also set when the data came from the cache files rather than a
            // download.
            _lastUpdate = DateTime.Now;

            // save cache
            CacheList<Cabinet>.Save(_impCacheFile, _impCabinetsList);
            // Files are rewritten even when they were just loaded, which leaves their content the
            // same.
            CacheList<Cabinet>.Save(_chiCacheFile, _chiCabinetsList);
        }

        #endregion Methods 
    }
}
