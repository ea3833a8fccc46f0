namespace System
{
    /// <summary>
    /// Length conversions for page and paragraph layout (1 inch = 2.54 cm = 72 points).
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>A length in centimetres as pixels at the given resolution (dots per inch).</summary>
        public static float CentimetersToPixels(this float centimeters, float dpi)
        {
            return (float)(centimeters / 2.54 * dpi);
        }

        public static double CentimetersToPoints(this double centimeters)
        {
            return centimeters * 72.0 / 2.54;
        }

        public static float CentimetersToPoints(this float centimeters)
        {
            return (float)((double)centimeters).CentimetersToPoints();
        }
    }
}
