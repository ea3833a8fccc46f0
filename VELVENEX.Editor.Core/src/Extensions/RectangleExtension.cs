/*
 * Builds new rectangles from existing ones by converting between float and integer forms,
 * rounding, applying a matrix, and adjusting chosen fields by RectangleCoordinate flags or a
 * Thickness inset. Location and size go through PointExtension and SizeExtension separately, so
 * the two parts of one rectangle can be treated differently.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Office.Utils;
using VELVENEX.Editor.Core.Common;


namespace VELVENEX.Editor.Core.Extensions
{
  internal static class RectangleExtension
  {
    /// <summary>
    /// The location rounds up but the size truncates, so (0.5, 0.5, 10.9, 10.9) becomes (1, 1, 10,
    /// 10) and the right edge moves from 11.4 to 11.
    /// </summary>
    public static Rectangle ToRectangle(this RectangleF rect)
    {
      return new Rectangle(rect.Location.ToPoint(), rect.Size.ToSize());
    }

    public static RectangleF Round(this RectangleF rect)
    {
      return new RectangleF(rect.Location.Round(), rect.Size.Round());
    }

    /// <summary>
    /// The location gets the whole matrix including translation, while the size is only scaled by
    /// the matrix's diagonal elements, so rotation or shear does not show in the size.
    /// </summary>
    public static Rectangle Transform(this Rectangle rect, Matrix transform)
    {
      return new Rectangle(rect.Location.Transform(transform), rect.Size.Transform(transform));
    }

    public static RectangleF Transform(this RectangleF rect, Matrix transform)
    {
      return new RectangleF(rect.Location.Transform(transform), rect.Size.Transform(transform));
    }

    /// <summary>
    /// Each flag set in coordinate takes value off that field, and flags can be combined: (10, 10,
    /// 50, 20) with X and WIDTH and value 2 gives (8, 10, 48, 20).
    /// </summary>
    public static RectangleF Minus(this RectangleF rect, float value, RectangleCoordinate coordinate)
    {
      return new RectangleF(
        rect.X - (((coordinate & RectangleCoordinate.X) == RectangleCoordinate.X) ? value : 0),
        rect.Y - (((coordinate & RectangleCoordinate.Y) == RectangleCoordinate.Y) ? value : 0),
        rect.Width - (((coordinate & RectangleCoordinate.WIDTH) == RectangleCoordinate.WIDTH) ? value : 0),
        rect.Height - (((coordinate & RectangleCoordinate.HEIGHT) == RectangleCoordinate.HEIGHT) ? value : 0)
      );
    }

    public static RectangleF Plus(this RectangleF rect, float value, RectangleCoordinate coordinate)
    {
      return new RectangleF(
        rect.X + (((coordinate & RectangleCoordinate.X) == RectangleCoordinate.X) ? value : 0),
        rect.Y + (((coordinate & RectangleCoordinate.Y) == RectangleCoordinate.Y) ? value : 0),
        rect.Width + (((coordinate & RectangleCoordinate.WIDTH) == RectangleCoordinate.WIDTH) ? value : 0),
        rect.Height + (((coordinate & RectangleCoordinate.HEIGHT) == RectangleCoordinate.HEIGHT) ? value : 0)
      );
    }

    /// <summary>
    /// Every field whose flag is set receives the same value, so combining X and WIDTH gives both
    /// one number.
    /// </summary>
    public static RectangleF ChangeCoordinate(this RectangleF rect, float value, RectangleCoordinate coordinate)
    {
      if ((coordinate & RectangleCoordinate.X) == RectangleCoordinate.X)
        rect.X = value;

      if ((coordinate & RectangleCoordinate.Y) == RectangleCoordinate.Y)
        rect.Y = value;

      if ((coordinate & RectangleCoordinate.WIDTH) == RectangleCoordinate.WIDTH)
        rect.Width = value;

      if ((coordinate & RectangleCoordinate.HEIGHT) == RectangleCoordinate.HEIGHT)
        rect.Height = value;

      return rect;
    }

    /// <summary>
    /// Rectangle is a struct, so the changes apply to the local copy and the result must be taken
    /// from the return value.
    /// </summary>
    public static Rectangle ChangeCoordinate(this Rectangle rect, int value, RectangleCoordinate coordinate)
    {
      if ((coordinate & RectangleCoordinate.X) == RectangleCoordinate.X)
        rect.X = value;

      if ((coordinate & RectangleCoordinate.Y) == RectangleCoordinate.Y)
        rect.Y = value;

      if ((coordinate & RectangleCoordinate.WIDTH) == RectangleCoordinate.WIDTH)
        rect.Width = value;

      if ((coordinate & RectangleCoordinate.HEIGHT) == RectangleCoordinate.HEIGHT)
        rect.Height = value;

      return rect;
    }

    /// <summary>
    /// Left and Top move the origin inward and each pair of opposite sides comes off the size: (0,
    /// 0, 100, 50) with Left 2, Top 3, Right 4, Bottom 5 gives (2, 3, 94, 42). Width or height goes
    /// negative when the insets exceed it.
    /// </summary>
    public static RectangleF SubstractThickness(this RectangleF rect, Thickness thickness)
    {
      return new RectangleF(rect.X + thickness.Left,
                            rect.Y + thickness.Top,
                            rect.Width - (thickness.Left + thickness.Right),
                            rect.Height - (thickness.Top + thickness.Bottom));
    }

    /// <summary>
    /// Offsets are truncated one at a time but each opposite pair is summed before truncating, so
    /// Left and Right of 1.5 move X by 1 yet take 3 off the width.
    /// </summary>
    public static Rectangle SubstractThickness(this Rectangle rect, Thickness thickness)
    {
      return new Rectangle(rect.X + (int) thickness.Left,
                           rect.Y + (int) thickness.Top,
                           rect.Width - (int) (thickness.Left + thickness.Right),
                           rect.Height - (int) (thickness.Top + thickness.Bottom));
    }
  }
}
