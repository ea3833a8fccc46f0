using System.Drawing;

namespace Solmeren.CommonClasses.Extensions {
    /// <summary>
    /// Converts between pixels, points (1/72 inch) and centimetres (2.54 per inch). The Graphics
    /// overloads use only the horizontal DpiX.
    /// </summary>
    public static class UnitConverter {

        /// <summary>
        /// Konwertuje px na Point (inch)
        /// </summary>
        public static float ConvertPixelsToPoint(Graphics g, float pixels) {
            return ConvertPixelsToPoint(g.DpiX, pixels);
        }

        /// <summary>
        /// Konwertuje px na Point (inch)
        /// </summary>
        public static float ConvertPixelsToPoint(float dpi, float pixels) {
            // 96 px at 96 dpi is 1 inch, which is 72 pt. A dpi of zero gives infinity or NaN,
            // since this is float division.
            return (pixels / dpi) * 72;
        }

        /// <summary>
        /// Konwertuje Point (inch) na px
        /// </summary>
        public static float ConvertPointToPixels(Graphics g, float points) {
            return ConvertPointToPixels(g.DpiX, points);
        }

        /// <summary>
        /// Konwertuje Point (inch) na px
        /// </summary>
        public static float ConvertPointToPixels(float dpi, float points) {
            // 12 pt at 96 dpi is 16 px.
            return (points * dpi / 72);
        }

        /// <summary>
        /// Konwertuje cm na mm
        /// </summary>
        public static float ConvertCentimeterToMilimeters(double centimeters) {
            return (float)(centimeters * 10);
        }

        /// <summary>
        /// Konwertuje px na cm
        /// </summary>
        public static float ConvertPixelsToCentimeters(Graphics g, float pixels) {
            return ConvertPixelsToCentimeters(g.DpiX, pixels);
        }

        public static float ConvertPixelsToCentimeters(float dpi, float pixels) {
            // 96 px at 96 dpi is 1 inch, which is 2.54 cm.
            return (pixels / dpi) * 2.54f;
        }

        /// <summary>
        /// Konwertuje cm na px
        /// </summary>
        public static float ConvertCentimetersToPixels(Graphics g, float centimeters) {
            return ConvertCentimetersToPixels(g.DpiX, centimeters);
        }

        public static float ConvertCentimetersToPixels(float dpi, float centimeters) {
            return (centimeters / 2.54f) * dpi;
        }

        /// <summary>
        /// Konwertuje cm na Point (inch)
        /// </summary>
        public static float ConvertCentimetersToPoint(float dpi, float centimeters) {
            // The dpi cancels out through the pixel step, so 2.54 cm is 72 pt at any dpi except
            // zero.
            return ConvertPixelsToPoint(dpi, ConvertCentimetersToPixels(dpi, centimeters));
        }

        /// <summary>
        /// Konwertuje Point na CM
        /// </summary>
        internal static float ConvertPointToCentimeters(float dpi, float point) {
            return ConvertPixelsToCentimeters(dpi, ConvertPointToPixels(dpi, point));
        }

        #region [Extensions]

        /// <summary>
        /// The int receiver widens to float implicitly.
        /// </summary>
        public static float ConvertToPoint(this int pixels, Graphics g) {
            return ConvertPixelsToPoint(g, pixels);
        }

        public static float ConvertToPoint(this int pixels, float dpi) {
            return ConvertPixelsToPoint(dpi, pixels);
        }

        #endregion
    }
}
