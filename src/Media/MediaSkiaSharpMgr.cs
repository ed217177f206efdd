using System.IO;
using SkiaSharp;

namespace TorraLia.Display.Media
{
    /// <summary>
    /// Manager for drawing resources for SkiaSharp
    /// </summary>
    public static class MediaSkiaSharpMgr
    {
        /// <summary>
        /// Get grid resource
        /// </summary>
        /// <returns></returns>
        public static SKBitmap GetGrid()
        {
            using Stream stream = MediaMgr.GetGrid();

            // SKBitmap.Decode returns null when the data cannot be decoded.
            return SKBitmap.Decode(stream);
        }

        /// <summary>
        /// Get man resource
        /// </summary>
        /// <returns></returns>
        public static SKBitmap GetMan()
        {
            using Stream stream = MediaMgr.GetMan();

            // The color is chosen inside MediaMgr.GetMan, so shuffle mode makes each call
            // independent.
            return SKBitmap.Decode(stream);
        }
    }
}
