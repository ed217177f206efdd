namespace TorraLia.Display.Dto
{
    /// <summary>
    /// Represents color.
    /// </summary>
    public class MColor
    {
        #region Properties (4)

        /// <summary>
        /// Gets alpha.
        /// </summary>
        public byte A { get; set; }

        /// <summary>
        /// Gets red.
        /// </summary>
        public byte R { get; set; }

        /// <summary>
        /// Gets green.
        /// </summary>
        public byte G { get; set; }

        /// <summary>
        /// Gets blue.
        /// </summary>
        public byte B { get; set; }

        #endregion Properties 

        #region Constructors (3)

        /// <summary>
        /// Initializes a new instance of the <see cref="MColor"/> class.
        /// </summary>
        public MColor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MColor"/> class.
        /// </summary>
        /// <param name="red">Red</param>
        /// <param name="green">Green</param>
        /// <param name="blue">Blue</param>
        public MColor(byte red, byte green, byte blue)
        {
            // The three-argument constructor always makes the colour fully opaque.
            this.A = 255;
            this.R = red;
            this.G = green;
            this.B = blue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MColor"/> class.
        /// </summary>
        /// <param name="alpha">Alpha</param>
        /// <param name="red">Red</param>
        /// <param name="green">Green</param>
        /// <param name="blue">Blue</param>
        public MColor(byte alpha, byte red, byte green, byte blue)
        {
            // The argument order is alpha first, then red, green and blue, which matches FromArgb.
            this.A = alpha;
            this.R = red;
            this.G = green;
            this.B = blue;
        }

        #endregion Constructors 

        #region Methods (2)

        /// <summary>
        /// Create MColor with alpha and rgb
        /// </summary>
        /// <param name="alpha">Alpha 0 - 255</param>
        /// <param name="red">Red 0 - 255</param>
        /// <param name="green">Green 0 - 255</param>
        /// <param name="blue">Blue 0 - 255</param>
        public static MColor FromArgb(byte alpha, byte red, byte green, byte blue)
        {
            // Same as the four-byte constructor; kept as a named factory that shows the argument
            // order.
            return new MColor(alpha, red, green, blue);
        }

        /// <summary>
        /// Create MColor from RGB color
        /// </summary>
        /// <param name="red">Red 0 - 255</param>
        /// <param name="green">Green 0 - 255</param>
        /// <param name="blue">Blue 0 - 255</param>
        public static MColor FromRgb(byte red, byte green, byte blue)
        {
            // Alpha is fixed at 255 by the three-argument constructor.
            return new MColor(red, green, blue);
        }

        #endregion Methods 

        #region Predefines (22)

        /// <summary>
        /// Gets transparent color.
        /// </summary>
        public static MColor Transparent { get { return new MColor(0, 0, 0, 0); } }

        /// <summary>
        /// Gets black color.
        /// </summary>
        public static MColor Black { get { return new MColor(255, 0, 0, 0); } }

        /// <summary>
        /// Gets white color.
        /// </summary>
        public static MColor White { get { return new MColor(255, 255, 255, 255); } }

        /// <summary>
        /// Gets red color.
        /// </summary>
        public static MColor Red { get { return new MColor(255, 244, 67, 54); } }

        /// <summary>
        /// Gets pink color.
        /// </summary>
        public static MColor Pink { get { return new MColor(255, 233, 30, 99); } }

        /// <summary>
        /// Gets purple color.
        /// </summary>
        public static MColor Purple { get { return new MColor(255, 156, 39, 176); } }

        /// <summary>
        /// Gets deep purple color.
        /// </summary>
        public static MColor DeepPurple { get { return new MColor(255, 103, 58, 183); } }

        /// <summary>
        /// Gets indigo color.
        /// </summary>
        public static MColor Indigo { get { return new MColor(255, 63, 81, 181); } }

        /// <summary>
        /// Gets blue color.
        /// </summary>
        public static MColor Blue { get { return new MColor(255, 33, 150, 243); } }

        /// <summary>
        /// Gets light blue color.
        /// </summary>
        public static MColor LightBlue { get { return new MColor(255, 3, 169, 244); } }

        /// <summary>
        /// Gets cyan color.
        /// </summary>
        public static MColor Cyan { get { return new MColor(255, 0, 188, 212); } }

        /// <summary>
        /// Gets teal color.
        /// </summary>
        public static MColor Teal { get { return new MColor(255, 0, 150, 136); } }

        /// <summary>
        /// Gets green color.
        /// </summary>
        public static MColor Green { get { return new MColor(255, 76, 175, 80); } }

        /// <summary>
        /// Gets light green color.
        /// </summary>
        public static MColor LightGreen { get { return new MColor(255, 139, 195, 74); } }

        /// <summary>
        /// Gets lime color.
        /// </summary>
        public static MColor Lime { get { return new MColor(255, 205, 220, 57); } }

        /// <summary>
        /// Gets yellow color.
        /// </summary>
        public static MColor Yellow { get { return new MColor(255, 255, 235, 59); } }

        /// <summary>
        /// Gets amber color.
        /// </summary>
        public static MColor Amber { get { return new MColor(255, 255, 193, 7); } }

        /// <summary>
        /// Gets orange color.
        /// </summary>
        public static MColor Orange { get { return new MColor(255, 255, 152, 0); } }

        /// <summary>
        /// Gets deep orange color.
        /// </summary>
        public static MColor DeepOrange { get { return new MColor(255, 255, 87, 34); } }

        /// <summary>
        /// Gets brown color.
        /// </summary>
        public static MColor Brown { get { return new MColor(255, 121, 85, 72); } }

        /// <summary>
        /// Gets grey color.
        /// </summary>
        public static MColor Grey { get { return new MColor(255, 158, 158, 158); } }

        /// <summary>
        /// Gets blue grey color.
        /// </summary>
        public static MColor BlueGrey { get { return new MColor(255, 96, 125, 139); } }

        #endregion Predefines
    }
}
