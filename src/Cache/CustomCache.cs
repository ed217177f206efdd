/*
 * Keeps the user-defined cabinets in a static list that is loaded lazily from one file and written
 * back after each change. Every accessor first reloads when the list is empty, so deleting the
 * last cabinet leads to the default set being seeded and saved on the next call. Updates to
 * entries happen in place on the shared list.
 */
using TorraLia.Display.Dto;
using System;
using System.Linq;
using System.Collections.Generic;

namespace TorraLia.Display.Cache
{
    public static class CustomCache
    {
        static string _customFile = "custom.crj";
        static DateTime _lastUpdate = DateTime.MinValue;
        static List<BaseCabinet> _customList = new List<BaseCabinet>();
        public static List<BaseCabinet> GetAll() {
            // An empty list triggers a load from file, or seeding. A null list does not, since
            // null compared with 0 is false.
            if (_customList?.Count() == 0) Update();
            return _customList;
        }

        /// <summary>
        /// Writes the list to the file and holds it in place of the current list; LastUpdate stays
        /// as it was.
        /// </summary>
        public static bool SetAllCustom(List<BaseCabinet> list)
        {
            if (list == null) return false;
            _customList = list;
            CacheList<BaseCabinet>.Save(_customFile, list);
            return true;
        }

        public static DateTime LastUpdate
        {
            get { return _lastUpdate; }
        }

        public static BaseCabinet GetById(long id)
        {
            if (_customList?.Count() == 0) Update();
            return _customList.FirstOrDefault(a => a.Id == id);
        }

        public static BaseCabinet GetByName(string name)
        {
            if (_customList?.Count() == 0) Update();
            return _customList.FirstOrDefault(a => a.Name == name);
        }

        public static bool Add(string name)
        {
            if (_customList?.Count() == 0) Update();
            _customList.Add(new BaseCabinet()
            {
                Id = DateTime.Now.Ticks,
                Name = name
            });

            CacheList<BaseCabinet>.Save(_customFile, _customList);
            return _customList.Exists(a => a.Name == name);
        }

        public static bool Del(long id)
        {
            if (_customList?.Count() == 0) Update();
            BaseCabinet cab = _customList.FirstOrDefault(a => a.Id == id);
            if (cab == null) return false;

            bool r = _customList.Remove(cab);

            CacheList<BaseCabinet>.Save(_customFile, _customList);
            return r;
        }

        public static bool Update(long id, string name, double pitch, int width, int height)
        {
            if (_customList?.Count() == 0) Update();
            BaseCabinet cab = _customList.FirstOrDefault(a => a.Id == id);
            if (cab == null) return false;

            IEnumerable<BaseCabinet> others = _customList.Where(a => a.Id != id);
            // Renaming fails when any other cabinet already has that name. The cabinet keeps its
            // own name freely.
            if (others.Count(a => a.Name == name) > 0) return false;

            cab.Name = name;
            // One pitch value sets both the horizontal and the vertical pitch.
            cab.PitchH = cab.PitchV = pitch;
            cab.Width = width;
            cab.Height = height;

            CacheList<BaseCabinet>.Save(_customFile, _customList);
            return true;
        }

        static void Update()
        {
            List<BaseCabinet> customLists = CacheList<BaseCabinet>.Load(_customFile);
            // When the file gives no cabinets, one 500 x 500 cabinet is made for each pitch in the
            // array, with ids 1 to 7 and names "Custom 1" to "Custom 7".
            if (customLists?.Count == 0)
            {
                double[] pitches = new double[] { 1.9, 2.3, 2.5, 2.9, 3.9, 4.8, 5.6 };
                customLists = new List<BaseCabinet>();

                for (int i = 1; i <= pitches.Length; i++)
                {
                    customLists.Add(new BaseCabinet()
                    {
                        Id = i,
                        Name = string.Format("Custom {0}", i),
                        Width = 500,
                        Height = 500,
                        PitchH = pitches[i - 1],
                        PitchV = pitches[i - 1]
                    });
                }
            }

            _customList = customLists;
            // LastUpdate changes only here, not in Add, Del, the other Update or SetAllCustom.
            _lastUpdate = DateTime.Now;

            CacheList<BaseCabinet>.Save(_customFile, _customList);
        }
    }
}
