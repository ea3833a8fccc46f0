/*
 * Static float conversions between pixels and points, centimetres and twips at a given number of
 * dots per inch; the Graphics overloads use the device's horizontal DpiX.
 */
using System.Drawing;

namespace VELVENEX.Editor.Core.Common
{
    public static class UnitConverter
    {
        public static float ConvertPixelsToPoint(Graphics g, float pixels)
        {
            return ConvertPixelsToPoint(g.DpiX, pixels);
        }

        public static float ConvertPixelsToPoint(float dpi, float pixels)
        {
            // 72 points per inch: 96 pixels at 96 dpi give 72 points.
            return pixels / dpi * 72.0F;
        }

        public static float ConvertPointToPixels(Graphics g, float points)
        {
            return ConvertPointToPixels(g.DpiX, points);
        }

        public static float ConvertPointToPixels(float dpi, float points)
        {
            return points * dpi / 72.0F;
        }

        public static float ConvertPixelsToCentimeters(Graphics g, float pixels)
        {
            return ConvertPixelsToCentimeters(g.DpiX, pixels);
        }

        public static float ConvertPixelsToCentimeters(float dpi, float pixels)
        {
            // 2.54 centimetres per inch: 96 pixels at 96 dpi give 2.54 cm.
            return pixels / dpi * 2.54F;
        }

        public static float ConvertCentimetersToPixels(Graphics g, float centimeters)
        {
            return ConvertCentimetersToPixels(g.DpiX, centimeters);
        }

        public static float ConvertCentimetersToPixels(float dpi, float centimeters)
        {
            return centimeters / 2.54F * dpi;
        }

        public static float ConvertTwipsToPixels(float dpi, float twips)
        {
            // The factor is 1/1440, the size of a twip in inches: 1440 twips at 96 dpi give 96
            // pixels.
            return twips * 0.00069444445F * dpi;
        }

        public static float ConvertPixelsToTwips(float dpi, float pixels)
        {
            return pixels / (0.00069444445F * dpi);
        }
    }
}
