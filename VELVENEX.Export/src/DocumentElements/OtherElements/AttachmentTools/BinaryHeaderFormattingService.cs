/*
 * Computes the left indent of an attachment header, in points, from the paper size and the
 * attachment options.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools
{
    using Solmeren.Common.Attributes;
    using Solmeren.Common.Enumerations;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using System;
    using System.Drawing.Printing;

    internal class BinaryHeaderFormattingService : IDisposable
    {
        /// <summary>
        /// There is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns 0 when MinistryAutoHeader is set. Otherwise the paper kind is looked up from the
        /// width and height, and for a landscape kind its width minus its height is added to the
        /// difference from A4 width, the attachment left indent and the page's left margin.
        /// </summary>
        public double GetLeftIdentInPoints(double width, double height, DocumentOptionsData formattingOptions)
        {
            double leftIndent = 0.0;
            if (!formattingOptions.Zalacznik.MinistryAutoHeader)
            {
                double landscapeDifference = 0.0;
                Solmeren.Common.Attributes.PaperKindSizeAttribute paperKindSizeBySizeInPoints = Solmeren.Common.Enumerations.PaperSizeAttributeExtensions.GetPaperKindSizeBySizeInPoints(width, height);
                if (paperKindSizeBySizeInPoints.Orientation == CommonShared.Enumerations.PageOrientationOptions.Landscape)
                {
                    landscapeDifference = paperKindSizeBySizeInPoints.Width - paperKindSizeBySizeInPoints.Height;
                }
                AttachmentElementFormatting zalacznik = formattingOptions.Zalacznik;
                leftIndent = ((landscapeDifference + paperKindSizeBySizeInPoints.GetDiffrenceBetweenA4WidthAndPaperKindWidth()) + zalacznik.LeftIndent) + formattingOptions.PageSetup.Margins.Left;
            }
            // The sum is converted from centimetres to points, so every term above is taken to be
            // in centimetres.
            return leftIndent.CentimetersToPoints();
        }
    }
}
