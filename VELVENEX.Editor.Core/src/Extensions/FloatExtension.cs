/*
 * Adds float extension methods that convert one measurement between points, centimeters and pixels
 * by passing it on to UnitConverter. Each conversion has two overloads, one taking a Graphics and
 * one taking an explicit dpi. Every method moves the extended value into the second argument of
 * the matching UnitConverter call.
 */
using VELVENEX.Editor.Core.Common;
using System.Drawing;


namespace VELVENEX.Editor.Core.Extensions
{
  internal static class FloatExtension
  {
    public static float ConvertPointToPixels(this float point, Graphics g)
    {
      return UnitConverter.ConvertPointToPixels(g, point);
    }

    /// <summary>
    /// The dpi overloads are the ones SizeExtension calls to convert width and height separately at
    /// one dpi.
    /// </summary>
    public static float ConvertPointToPixels(this float point, float dpi)
    {
      return UnitConverter.ConvertPointToPixels(dpi, point);
    }

    public static float ConvertCentimetersToPixels(this float centimeters, Graphics g)
    {
      return UnitConverter.ConvertCentimetersToPixels(g, centimeters);
    }

    public static float ConvertCentimetersToPixels(this float centimeters, float dpi)
    {
      return UnitConverter.ConvertCentimetersToPixels(dpi, centimeters);
    }

    public static float ConvertPixelsToCentimeters(this float pixels, Graphics g)
    {
      return UnitConverter.ConvertPixelsToCentimeters(g, pixels);
    }

    public static float ConvertPixelsToCentimeters(this float pixels, float dpi)
    {
      return UnitConverter.ConvertPixelsToCentimeters(dpi, pixels);
    }

    public static float ConvertPixelsToPoint(this float pixels, Graphics g)
    {
      return UnitConverter.ConvertPixelsToPoint(g, pixels);
    }

    public static float ConvertPixelsToPoint(this float pixels, float dpi)
    {
      return UnitConverter.ConvertPixelsToPoint(dpi, pixels);
    }
  }
}
