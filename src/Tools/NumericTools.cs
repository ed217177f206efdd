using System;

namespace TorraLia.Display.Tools
{
    /// <summary>
    /// Tools for conversion
    /// </summary>
    public static class NumericTools
    {
        /// <summary>
        /// Convert to Int16
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short i16(this object value) => Convert.ToInt16(value);

        /// <summary>
        /// Convert to Int16
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static short ToInt16(this object value) => Convert.ToInt16(value);

        /// <summary>
        /// Convert to int32
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int i32(this object value) => Convert.ToInt32(value);

        /// <summary>
        /// Convert to int32
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToInt32(this object value) => Convert.ToInt32(value);

        /// <summary>
        /// Convert to int64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static long i64(this object value) => Convert.ToInt64(value);

        /// <summary>
        /// Convert to int64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static long ToInt64(this object value) => Convert.ToInt64(value);

        /// <summary>
        /// Convert to float
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float f32(this object value) => Convert.ToSingle(value);

        /// <summary>
        /// Convert to float
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float ToSingle(this object value) => Convert.ToSingle(value);

        /// <summary>
        /// Convert to double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double f64(this object value) => Convert.ToDouble(value);

        /// <summary>
        /// Convert to double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToDouble(this object value) => Convert.ToDouble(value);

        /// <summary>
        /// Convert to decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal f128(this object value) => Convert.ToDecimal(value);

        /// <summary>
        /// Convert to decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal ToDecimal(this object value) => Convert.ToDecimal(value);
    }
}
