namespace System.Drawing
{
    /// <summary>
    /// Shades of a colour for headers and borders drawn on a background of that colour.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour 10% nearer to black; alpha is kept.
        /// </summary>
        public static Color Dark1(this Color color)
        {
            return Color.FromArgb(color.A, (int)(color.R * 0.9), (int)(color.G * 0.9), (int)(color.B * 0.9));
        }

        /// <summary>
        /// The colour 30% nearer to white; alpha is kept.
        /// </summary>
        public static Color Light(this Color color)
        {
            return Color.FromArgb(color.A, color.R + (int)((255 - color.R) * 0.3), color.G + (int)((255 - color.G) * 0.3), color.B + (int)((255 - color.B) * 0.3));
        }
    }
}
