/*
 * Converts with Convert.ToInt32, which rounds halves to even (2.5 gives 2). Overflow or NaN gives
 * 0.
 */
using System;


namespace System
{
    public static class FloatExtensions
    {
        public static int ToInt(this float value)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

    }
}
