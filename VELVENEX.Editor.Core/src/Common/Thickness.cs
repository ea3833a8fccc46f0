/*
 * Represents four side lengths (top, right, bottom, left) tagged with a GraphicsUnit, which
 * defaults to Pixel when no unit is given. Values can be changed in place through the properties,
 * Clear and SetUniformLength. GetInUnit, Add and Clone each return a new instance and leave the
 * original untouched. Unit conversion goes through pixels at a dpi supplied by the caller.
 */
using VELVENEX.Editor.Core.Extensions;
using System;
using System.Drawing;

namespace VELVENEX.Editor.Core.Common
{
    internal class Thickness : ICloneable
    {
        private enum Border
        {
            TOP,
            RIGHT,
            BOTTOM,
            LEFT
        }

        /// <summary>
        /// Side lengths, read in the unit held by the unit field.
        /// </summary>
        private float top;
        private float right;
        private float bottom;
        private float left;
        /// <summary>
        /// Set only by constructors; with no setter, changing the unit means getting a new instance
        /// from GetInUnit.
        /// </summary>
        private GraphicsUnit unit;

        /// <summary>
        /// Constructors without a unit argument chain to here, so they produce Pixel thicknesses.
        /// </summary>
        public Thickness()
        {
            unit = GraphicsUnit.Pixel;
        }

        public Thickness(GraphicsUnit unit)
        {
            this.unit = unit;
        }

        public Thickness(float uniformLength)
            : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        public Thickness(float uniformLength, GraphicsUnit unit)
            : this(uniformLength, uniformLength, uniformLength, uniformLength, unit)
        {
        }

        public Thickness(float top, float right, float bottom, float left)
            : this()
        {
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.left = left;
        }

        public Thickness(float top, float right, float bottom, float left, GraphicsUnit unit)
            : this(unit)
        {
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.left = left;
        }

        /// <summary>
        /// Copy constructor; all fields are value types, so the result shares no state with other.
        /// </summary>
        public Thickness(Thickness other)
            : this(other.Top, other.Right, other.Bottom, other.Left, other.Unit)
        {

        }

        #region Fields

        public float Top
        {
            get { return top; }
            set { top = value; }
        }
        public float Right
        {
            get { return right; }
            set { right = value; }
        }
        public float Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }
        public float Left
        {
            get { return left; }
            set { left = value; }
        }

        /// <summary>
        /// Returns a new zero Pixel instance on every access, so a caller can change it without
        /// affecting other users.
        /// </summary>
        public static Thickness Empty
        {
            get { return new Thickness(); }
        }

        /// <summary>
        /// Ignores the unit, so a zero thickness counts as empty whatever its unit.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return (top == 0 && right == 0 && bottom == 0 && left == 0);
            }
        }

        public GraphicsUnit Unit
        {
            get { return unit; }
        }

        #endregion

        /// <summary>
        /// Zeros the sides in place but keeps the unit.
        /// </summary>
        internal void Clear()
        {
            top = 0;
            right = 0;
            bottom = 0;
            left = 0;
        }

        internal void SetUniformLength(float uniformLength)
        {
            top = uniformLength;
            right = uniformLength;
            bottom = uniformLength;
            left = uniformLength;
        }

        /// <summary>
        /// Returns a copy labelled with the target unit. When the units differ, values are first
        /// turned into pixels and then into the target unit. Only Point and Millimeter are
        /// converted in each stage; other units pass through that stage unchanged. Example: 25 mm
        /// becomes 2.5 cm for the centimetre converter, and a Millimeter target multiplies the
        /// centimetre result by ten.
        /// </summary>
        public Thickness GetInUnit(GraphicsUnit unit, float dpi)
        {
            Thickness t = new Thickness(top, right, bottom, left, unit);
            if (this.unit != unit)
            {
                //Delivered to pixels
                switch (this.unit)
                {
                    case GraphicsUnit.Point:
                        t.top = t.top.ConvertPointToPixels(dpi);
                        t.right = t.right.ConvertPointToPixels(dpi);
                        t.bottom = t.bottom.ConvertPointToPixels(dpi);
                        t.left = t.left.ConvertPointToPixels(dpi);
                        break;
                    // Millimeter values go through the centimetre converters after division by
                    // ten.
                    case GraphicsUnit.Millimeter:
                        t.top = (t.top / 10f).ConvertCentimetersToPixels(dpi);
                        t.right = (t.right / 10f).ConvertCentimetersToPixels(dpi);
                        t.bottom = (t.bottom / 10f).ConvertCentimetersToPixels(dpi);
                        t.left = (t.left / 10f).ConvertCentimetersToPixels(dpi);
                        break;
                    default:
                        break;
                }
                //Delivered to others unit
                switch (unit)
                {
                    case GraphicsUnit.Point:
                        t.top = t.top.ConvertPixelsToPoint(dpi);
                        t.right = t.right.ConvertPixelsToPoint(dpi);
                        t.bottom = t.bottom.ConvertPixelsToPoint(dpi);
                        t.left = t.left.ConvertPixelsToPoint(dpi);
                        break;
                    case GraphicsUnit.Millimeter:
                        t.top = t.top.ConvertPixelsToCentimeters(dpi) * 10f;
                        t.right = t.right.ConvertPixelsToCentimeters(dpi) * 10f;
                        t.bottom = t.bottom.ConvertPixelsToCentimeters(dpi) * 10f;
                        t.left = t.left.ConvertPixelsToCentimeters(dpi) * 10f;
                        break;
                    default:
                        break;
                }
            }
            return t;
        }

        public object Clone()
        {
            return new Thickness(top, right, bottom, left, unit);
        }

        public Thickness Add(Thickness other)
        {
            // Both operands must share a unit; no conversion is attempted, so mixed units throw
            // ArithmeticException. The sum is a new instance in that unit.
            if (other.Unit != this.Unit)
                throw new ArithmeticException("Nie można dodać innej grubości, jeżeli jednostki są grubości są różne.");
            return new Thickness(
                this.Top + other.Top,
                this.Right + other.Right,
                this.Bottom + other.Bottom,
                this.Left + other.Left,
                this.Unit
                );
        }

        public override string ToString()
        {
            return string.Format("[Thickness(Top:{0}, Right:{1}, Bottom:{2}, Left:{3}, Unit: {4})]", top, right, bottom, left, unit);
        }

        /// <summary>
        /// Equal only for another Thickness with exactly equal float sides and the same unit, so a
        /// 10 mm thickness never equals a Point thickness of the same physical size.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is Thickness)
            {
                Thickness other = obj as Thickness;
                if (other.Top != this.Top)
                    return false;
                if (other.Right != this.Right)
                    return false;
                if (other.Bottom != this.Bottom)
                    return false;
                if (other.Left != this.Left)
                    return false;
                if (other.Unit != this.Unit)
                    return false;
                return true;
            }
            return false;
        }
    }
}
