using System;
using System.Drawing.Printing;
using CommonShared.Enumerations;

namespace Solmeren.Common.Attributes
{
    /// <summary>
    /// Size of a sheet of paper (A4 or A3) in centimetres, as laid in the given orientation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PaperKindSizeAttribute : Attribute
    {
        private const double A4Width = 21.0;
        private const double A4Height = 29.7;

        public PaperKindSizeAttribute(PaperKind kind, PageOrientationOptions orientation)
        {
            Kind = kind;
            Orientation = orientation;
        }

        public PaperKind Kind { get; private set; }

        public PageOrientationOptions Orientation { get; private set; }

        private bool IsLandscape
        {
            get { return Orientation != PageOrientationOptions.Portrait && Orientation != PageOrientationOptions.Unknown; }
        }

        /// <summary>Width of the sheet standing upright: 21 cm for A4, 29.7 cm for A3.</summary>
        private double PortraitWidth
        {
            get { return Kind == PaperKind.A3 ? A4Height : A4Width; }
        }

        private double PortraitHeight
        {
            get { return Kind == PaperKind.A3 ? 42.0 : A4Height; }
        }

        public double Width
        {
            get { return IsLandscape ? PortraitHeight : PortraitWidth; }
        }

        public double Height
        {
            get { return IsLandscape ? PortraitWidth : PortraitHeight; }
        }

        /// <summary>
        /// How much wider than an A4 sheet the paper is when upright (0 for A4).
        /// </summary>
        public double GetDiffrenceBetweenA4WidthAndPaperKindWidth()
        {
            return PortraitWidth - A4Width;
        }
    }
}

namespace Solmeren.Common.Enumerations
{
    using Solmeren.Common.Attributes;

    public static class PaperSizeAttributeExtensions
    {
        /// <summary>
        /// The paper a page of the given size in points is printed on: A3 when its longer side is
        /// longer than an A4 sheet's (842 pt), else A4; landscape when it is wider than high.
        /// </summary>
        public static PaperKindSizeAttribute GetPaperKindSizeBySizeInPoints(double width, double height)
        {
            double longer = Math.Max(width, height);
            var kind = longer > 850 ? PaperKind.A3 : PaperKind.A4;
            return new PaperKindSizeAttribute(kind, width > height ? PageOrientationOptions.Landscape : PageOrientationOptions.Portrait);
        }
    }
}
