/*
 * Reads and writes lists as either encrypted text or indented JSON, depending on process-wide
 * flags in MemoryCacheList. Those flags apply to every CacheList<T> at once, so changing them
 * affects every later load and save. Load falls back to an empty list, and Save reports errors to
 * the console instead of throwing.
 */
using TorraLia.Cryptography;
using TorraLia.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;

namespace TorraLia.Display.Cache
{
    public static class MemoryCacheList
    {
        private static bool _isEncryption = true;
        private static bool _forceReload = false;

        public static bool Encryption
        {
            get { return _isEncryption; }
        }

        public static bool ForceReload
        {
            get { return _forceReload; }
        }

        public static void SetEncryption(bool value)
        {
            _isEncryption = value;
        }

        public static void SetForceReload(bool value)
        {
            _forceReload = value;
        }
    }

    static public class CacheList<T>
    {
        public static List<T> Load(string file)
        {
            // While ForceReload is set, every load returns an empty list and ignores the file.
            if (MemoryCacheList.ForceReload) return new List<T>();
            if (!File.Exists(file)) return new List<T>();

            string fileData = File.ReadAllText(file);
            bool isJson = fileData.IsJson();
            List<T> myList = new List<T>();

            // Without encryption, text that is not JSON yields an empty list. With encryption, the
            // text is decrypted whether or not it looks like JSON.
            if (!MemoryCacheList.Encryption && isJson) myList = JsonConvert.DeserializeObject<List<T>>(fileData);
            if (MemoryCacheList.Encryption) myList = CryptoManager<List<T>>.DecryptFromString_Aes(fileData);

            return myList;
        }
        public static void Save(string file, List<T> list)
        {
            try
            {
                string tosave = string.Empty;
                if (MemoryCacheList.Encryption)
                {
                    tosave = CryptoManager<List<T>>.EncryptToString_Aes(list); //crytpo
                }
                else
                {
                    tosave = JsonConvert.SerializeObject(list, Formatting.Indented);
                }

                File.WriteAllText(file, tosave);
            }
            catch (Exception ex)
            {
                // Write errors are printed and swallowed, so the caller cannot tell a failed save
                // from a good one.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
