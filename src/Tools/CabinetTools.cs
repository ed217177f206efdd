using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Tools for cabinets
    /// </summary>
    public static class CabinetTools
    {
        /// <summary>
        /// Id from a kind name and the cabinet's pitch and size: the same inputs give the same
        /// positive id in every process.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pitch"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static long GetId(string name, double pitch, int width, int height)
        {
            string key = string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", name, pitch, width, height);
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            return BitConverter.ToInt64(hash, 0) & long.MaxValue;
        }
    }
}
