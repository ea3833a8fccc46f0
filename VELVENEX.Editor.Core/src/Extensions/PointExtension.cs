/*
 * Converts, rounds and matrix-transforms single points; RectangleExtension uses these for
 * rectangle locations.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Office.Utils;


namespace VELVENEX.Editor.Core.Extensions
{
  internal static class PointExtension
  {
    /// <summary>
    /// Rounds each coordinate up rather than truncating, so (1.2, -1.7) becomes (2, -1).
    /// </summary>
    public static Point ToPoint(this PointF point)
    {
      return new Point((int) Math.Ceiling(point.X), (int) Math.Ceiling(point.Y));
    }

    /// <summary>
    /// Math.Round without a mode sends midpoints to the even integer, so 2.5 gives 2 and 3.5 gives
    /// 4.
    /// </summary>
    public static PointF Round(this PointF point)
    {
      return new PointF((float) Math.Round(point.X, 0), (float) Math.Round(point.Y, 0));
    }

    public static Point Transform(this Point point, Matrix transform)
    {
      // TransformPoints works on an array in place, so the point is wrapped in a one-element array
      // and read back; the full matrix applies, translation included.
      var pts = new[] {point};

      transform.TransformPoints(pts);

      return pts[0];
    }

    public static PointF Transform(this PointF point, Matrix transform)
    {
      var pts = new[] {point};

      transform.TransformPoints(pts);

      return pts[0];
    }
  }
}
