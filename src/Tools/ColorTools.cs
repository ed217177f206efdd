using TorraLia.Display.Dto;
using SkiaSharp;
using System;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Tools for colors
    /// </summary>
    public static class ColorTools
    {
        /// <summary>
        /// Convert to System.DrawingCore color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static System.DrawingCore.Color ToDCColor(MColor color) => System.DrawingCore.Color.FromArgb(color.A, color.R, color.G, color.B);

        /// <summary>
        /// Convert to SkiaSharp color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static SKColor ToSKColor(MColor color) => new SKColor(color.R, color.G, color.B, color.A);

        /// <summary>
        /// Color between start (ratio 0) and end (ratio 1), linear on each channel
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public static MColor Interpolate(MColor start, MColor end, double ratio)
        {
            return new MColor(Channel(start.A, end.A, ratio), Channel(start.R, end.R, ratio), Channel(start.G, end.G, ratio), Channel(start.B, end.B, ratio));
        }

        /// <summary>
        /// Color between start (ratio 0) and end (ratio 1), linear on each channel
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public static SKColor Interpolate(SKColor start, SKColor end, double ratio)
        {
            return new SKColor(Channel(start.Red, end.Red, ratio), Channel(start.Green, end.Green, ratio), Channel(start.Blue, end.Blue, ratio), Channel(start.Alpha, end.Alpha, ratio));
        }

        private static byte Channel(byte start, byte end, double ratio) => Convert.ToByte(Math.Round(start + (end - start) * ratio));
    }
}
