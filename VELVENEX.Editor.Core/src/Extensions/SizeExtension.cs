/*
 * Converts, rounds, scales and unit-converts sizes. The unit methods apply the FloatExtension
 * conversions to width and height at one dpi, and the Transform overloads supply the size part of
 * RectangleExtension.Transform.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Office.Utils;
using VELVENEX.Editor.Core.Common;


namespace VELVENEX.Editor.Core.Extensions
{
  internal static class SizeExtension
  {
    /// <summary>
    /// The casts truncate toward zero, so 10.9 becomes 10 and -1.5 becomes -1.
    /// </summary>
    public static Size ToSize(this SizeF size)
    {
      return new Size((int) size.Width, (int) size.Height);
    }

    public static SizeF ToSizeF(this Size size)
    {
      return new SizeF(size.Width, size.Height);
    }

    public static Point ToPoint(this Size size)
    {
      return new Point(size.Width, size.Height);
    }

    public static SizeF Round(this SizeF size)
    {
      return new SizeF((float) Math.Round(size.Width, 0), (float) Math.Round(size.Height, 0));
    }

    /// <summary>
    /// A clone of the matrix is reset to identity and given only the x and y scale factors,
    /// Elements[0] and Elements[3]. The caller's matrix stays unchanged, and translation, rotation
    /// and shear are dropped: a scale of 2 and 3 plus a translation of 5 turns 10 by 4 into 20 by
    /// 12.
    /// </summary>
    public static SizeF Transform(this SizeF size, Matrix transform)
    {
      var pts = new[] {size.ToPointF()};

      var tr = transform.Clone();
      tr.Reset();
      tr.Scale(transform.Elements[0], transform.Elements[3]);

      tr.TransformPoints(pts);

      return new SizeF(pts[0]);
    }

    public static Size Transform(this Size size, Matrix transform)
    {
      var pts = new[] {size.ToPoint()};

      var tr = transform.Clone();
      tr.Reset();
      tr.Scale(transform.Elements[0], transform.Elements[3]);

      tr.TransformPoints(pts);

      return new Size(pts[0]);
    }

    /// <summary>
    /// Width and height are converted independently with the same dpi, filling in a size that
    /// starts empty.
    /// </summary>
    public static SizeF ConvertCentimetersToPixels(this SizeF size, float dpi)
    {
      var pos = SizeF.Empty;
      pos.Width = size.Width.ConvertCentimetersToPixels(dpi);
      pos.Height = size.Height.ConvertCentimetersToPixels(dpi);

      return pos;
    }

    public static SizeF ConvertPointsToPixels(this SizeF size, float dpi)
    {
      var pos = SizeF.Empty;
      pos.Width = size.Width.ConvertPointToPixels(dpi);
      pos.Height = size.Height.ConvertPointToPixels(dpi);

      return pos;
    }

    public static SizeF ConvertPixelsToCentimeters(this SizeF size, float dpi)
    {
      var pos = SizeF.Empty;
      pos.Width = size.Width.ConvertPixelsToCentimeters(dpi);
      pos.Height = size.Height.ConvertPixelsToCentimeters(dpi);

      return pos;
    }

    public static SizeF ConvertPixelsToPoints(this SizeF size, float dpi)
    {
      var pos = SizeF.Empty;
      pos.Width = size.Width.ConvertPixelsToPoint(dpi);
      pos.Height = size.Height.ConvertPixelsToPoint(dpi);

      return pos;
    }
  }
}
