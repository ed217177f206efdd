using System;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Reduced fraction of a decimal value, such as 89/50 for 1.78
    /// </summary>
    public class Fraction
    {
        private readonly long _numerator;
        private readonly long _denominator = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Value with a few decimals</param>
        public Fraction(double value)
        {
            // Scales by ten until the value is whole, then divides both terms by their greatest
            // common divisor.
            while (_denominator < 1000000000 && Math.Abs(Math.Round(value * _denominator) - value * _denominator) > 1e-9)
                _denominator *= 10;

            _numerator = Convert.ToInt64(Math.Round(value * _denominator));

            long a = Math.Abs(_numerator), b = _denominator;
            while (b != 0) (a, b) = (b, a % b);
            if (a > 1)
            {
                _numerator /= a;
                _denominator /= a;
            }
        }

        /// <summary>
        /// Numerator/Denominator
        /// </summary>
        /// <returns></returns>
        public override string ToString() => $"{_numerator}/{_denominator}";
    }
}
