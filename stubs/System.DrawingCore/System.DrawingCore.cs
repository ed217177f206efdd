// Stand-in for System.DrawingCore, whose package is not served here. It holds only the members
// that TorraLia.Display calls, and each hands on to System.Drawing.Common, which on Linux needs
// libgdiplus and the runtime option System.Drawing.EnableUnixSupport=true in the running program.
using System.DrawingCore.Drawing2D;
using System.DrawingCore.Imaging;
using System.IO;

namespace System.DrawingCore
{
    /// <summary>
    /// ARGB colour
    /// </summary>
    public struct Color
    {
        internal System.Drawing.Color Inner;

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return new Color { Inner = System.Drawing.Color.FromArgb(alpha, red, green, blue) };
        }
    }

    /// <summary>
    /// Rectangle in pixels
    /// </summary>
    public struct Rectangle
    {
        internal System.Drawing.Rectangle Inner;

        public Rectangle(int x, int y, int width, int height)
        {
            Inner = new System.Drawing.Rectangle(x, y, width, height);
        }
    }

    /// <summary>
    /// Brush
    /// </summary>
    public abstract class Brush : IDisposable
    {
        internal System.Drawing.Brush Inner;

        public void Dispose() => Inner.Dispose();
    }

    /// <summary>
    /// Brush of one colour
    /// </summary>
    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Inner = new System.Drawing.SolidBrush(color.Inner);
        }
    }

    /// <summary>
    /// Pen
    /// </summary>
    public class Pen : IDisposable
    {
        internal System.Drawing.Pen Inner;

        public void Dispose() => Inner.Dispose();

        /// <summary>
        /// A null brush fails here with NullReferenceException on brush.Inner, where the library's
        /// Pen constructor throws ArgumentNullException.
        /// </summary>
        public Pen(Brush brush, float width)
        {
            Inner = new System.Drawing.Pen(brush.Inner, width);
        }
    }

    /// <summary>
    /// Image
    /// </summary>
    public class Image : IDisposable
    {
        internal System.Drawing.Image Inner;

        public void Dispose() => Inner.Dispose();

        public int Width => Inner.Width;

        public int Height => Inner.Height;

        /// <summary>
        /// Gives a plain Image wrapper, while System.DrawingCore, like System.Drawing, returns a
        /// Bitmap from FromStream, so a test such as "is Bitmap" is false here.
        /// </summary>
        public static Image FromStream(Stream stream)
        {
            return new Image { Inner = System.Drawing.Image.FromStream(stream) };
        }

        public void Save(Stream stream, ImageFormat format)
        {
            Inner.Save(stream, format.Inner);
        }
    }

    /// <summary>
    /// Bitmap
    /// </summary>
    public class Bitmap : Image
    {
        public Bitmap(int width, int height, PixelFormat format)
        {
            Inner = new System.Drawing.Bitmap(width, height, (System.Drawing.Imaging.PixelFormat)format);
        }
    }

    /// <summary>
    /// Drawing surface of an image
    /// </summary>
    public class Graphics : IDisposable
    {
        private System.Drawing.Graphics _inner;

        public void Dispose() => _inner.Dispose();

        public CompositingQuality CompositingQuality
        {
            get { return (CompositingQuality)_inner.CompositingQuality; }
            set { _inner.CompositingQuality = (System.Drawing.Drawing2D.CompositingQuality)value; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return (SmoothingMode)_inner.SmoothingMode; }
            set { _inner.SmoothingMode = (System.Drawing.Drawing2D.SmoothingMode)value; }
        }

        public static Graphics FromImage(Image image)
        {
            return new Graphics { _inner = System.Drawing.Graphics.FromImage(image.Inner) };
        }

        public void Clear(Color color) => _inner.Clear(color.Inner);

        public void DrawImage(Image image, Rectangle rect) => _inner.DrawImage(image.Inner, rect.Inner);

        public void DrawRectangle(Pen pen, Rectangle rect) => _inner.DrawRectangle(pen.Inner, rect.Inner);

        public void FillRectangle(Brush brush, Rectangle rect) => _inner.FillRectangle(brush.Inner, rect.Inner);
    }
}

namespace System.DrawingCore.Drawing2D
{
    /// <summary>
    /// Each enum here holds a single member with System.Drawing's value, unlike the library's
    /// enums, which name every mode.
    /// </summary>
    public enum CompositingQuality
    {
        HighQuality = (int)System.Drawing.Drawing2D.CompositingQuality.HighQuality
    }

    public enum SmoothingMode
    {
        HighQuality = (int)System.Drawing.Drawing2D.SmoothingMode.HighQuality
    }
}

namespace System.DrawingCore.Imaging
{
    public enum PixelFormat
    {
        Format32bppArgb = (int)System.Drawing.Imaging.PixelFormat.Format32bppArgb
    }

    /// <summary>
    /// Image file format
    /// </summary>
    public class ImageFormat
    {
        internal System.Drawing.Imaging.ImageFormat Inner;

        public static ImageFormat Png => new ImageFormat { Inner = System.Drawing.Imaging.ImageFormat.Png };
    }
}
