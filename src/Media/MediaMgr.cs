using TorraLia.Display.Tools;
using System;
using System.IO;
using System.Reflection;

namespace TorraLia.Display.Media
{
    /// <summary>
    /// Manager for drawing resources
    /// </summary>
    public static class MediaMgr
    {
        /// <summary>
        /// Define that the color is Shuffle or not
        /// </summary>
        public static bool _isShuffle = true;

        /// <summary>
        /// Define the current man color
        /// </summary>
        public static ManColor _manColor = ManColor.Shuffle;

        /// <summary>
        /// Set the man color to Shuffle
        /// </summary>
        public static void SetShuffle()
        {
            // Both fields are set together so that GetColor and _manColor agree.
            _isShuffle = true;
            _manColor = ManColor.Shuffle;
        }

        /// <summary>
        /// Set the man to a particular color
        /// </summary>
        /// <param name="color"></param>
        public static void SetColor(ManColor color)
        {
            _isShuffle = color == ManColor.Shuffle;
            _manColor = color;
        }

        /// <summary>
        /// Get color by current color or shuffle color
        /// </summary>
        /// <returns></returns>
        public static int GetColor()
        {
            // The enum's integer value is used directly as the resource suffix, so it must match
            // an embedded man_N.png file.
            if (!_isShuffle) return _manColor.i32();
            else
            {
                // Shuffle mode picks a value from 0 to 9 based on the clock ticks. Calls made
                // within one tick return the same color.
                long ticks = DateTime.Now.Ticks;
                return (ticks % 10).i32();
            }
        }


        /// <summary>
        /// Get grid as Stream
        /// </summary>
        /// <returns></returns>
        public static Stream GetGrid()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The manifest name is the default namespace plus the folder path plus the file name.
            // Renaming the folder or file changes it.
            var resourceName = "TorraLia.Display.Media.Resource.grid.png";

            return assembly.GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// Get man as stream
        /// </summary>
        /// <returns></returns>
        public static Stream GetMan()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var color = GetColor();
            // The color number forms the file name, so man_0.png to man_9.png must all be embedded
            // for shuffle mode.
            var resourceName = $"TorraLia.Display.Media.Resource.man_{color}.png";

            // GetManifestResourceStream returns null when no resource has this name.
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
