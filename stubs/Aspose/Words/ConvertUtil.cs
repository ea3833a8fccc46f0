// Stand-in for Aspose.Words, written for this project from its callers: unit conversions.
namespace Aspose.Words
{
    public static class ConvertUtil
    {
        /// <summary>Millimetres to points (72 points to the inch, 25.4 mm to the inch).</summary>
        public static double MillimeterToPoint(double millimeters)
        {
            return millimeters * 72.0 / 25.4;
        }

        /// <summary>Pixels at the given resolution (dots per inch) to points.</summary>
        public static double PixelToPoint(double pixels, double resolution)
        {
            return pixels * 72.0 / resolution;
        }

        /// <summary>Pixels at the screen resolution of 96 dpi to points.</summary>
        public static double PixelToPoint(double pixels)
        {
            return PixelToPoint(pixels, 96.0);
        }
    }
}
