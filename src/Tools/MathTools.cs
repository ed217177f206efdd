using System;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Calculation
    /// </summary>
    public static class MathTools
    {
        /// <summary>
        /// Hypotenuse = Sqrt(Height * Height + Width * Width)
        /// </summary>
        /// <param name="Height"></param>
        /// <param name="Width"></param>
        /// <returns></returns>
        public static double Pythagoras_Hypotenuse(double Height, double Width)
        {
            // Example: a height of 3 and a width of 4 give 5. The unit of the result is the unit
            // of the inputs.
            return Math.Sqrt(Height * Height + Width * Width);
        }

        /// <summary>
        /// Convert Mm to inch rounded to 2 decimals
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static double MillimeterToInch(double Value)
        {
            // There are 25.4 mm per inch. Example: 2540 mm gives 100.00, and 1000 mm gives 39.37.
            return Math.Round(Value / 25.4, 2);
        }
    }
}
