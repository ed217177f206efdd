using System.IO;
using System.DrawingCore;
using System.DrawingCore.Drawing2D;
using System.DrawingCore.Imaging;

namespace TorraLia.Display.Media
{
    /// <summary>
    /// Manager for drawing resources for drawing.core
    /// </summary>
    public static class MediaDrawingCoreMgr
    {
        /// <summary>
        /// Get grid resource
        /// </summary>
        /// <returns></returns>
        public static Image GetGrid()
        {
            // The stream comes from the embedded resource and may be null if the resource name
            // does not match.
            Stream stream = MediaMgr.GetGrid();

            // System.DrawingCore needs the stream to stay open for the life of the Image, so it is
            // not disposed here.
            return Image.FromStream(stream);
        }

        /// <summary>
        /// Get man resource
        /// </summary>
        /// <returns></returns>
        public static Image GetMan()
        {
            // The image color comes from MediaMgr.GetColor, so with shuffle on, repeated calls can
            // return different figures.
            Stream stream = MediaMgr.GetMan();

            return Image.FromStream(stream);
        }
    }
}
