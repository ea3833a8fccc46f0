/*
 * Creates a DocumentBuilder over a new Aspose.Words document preset for reports: A4 portrait with
 * a 2.5 cm top margin and 1.5 cm on the other sides, Normal and Title styles using the configured
 * legal act font, and one locale id for every default font script. TrackingChangesReportController
 * starts from this builder before its part builders write into it.
 */
using Aspose.Words;
using System;

namespace VELVENEX.Export.Reports
{
    internal class BuilderCreator : IDisposable
    {
        public DocumentBuilder Create(Solmeren.Zipx.Package.Properties.IZipxConfiguration zipxConf)
        {
            ControllerLegislator.GetLicense();

            var documentBuilder = new DocumentBuilder(new Document());
            documentBuilder.Document.FirstSection.PageSetup.PaperSize = PaperSize.A4;
            documentBuilder.Document.FirstSection.PageSetup.Orientation = Orientation.Portrait;
            documentBuilder.Document.FirstSection.PageSetup.TopMargin = 2.5f.CentimetersToPoints();
            documentBuilder.Document.FirstSection.PageSetup.LeftMargin = 1.5f.CentimetersToPoints();
            documentBuilder.Document.FirstSection.PageSetup.BottomMargin = 1.5f.CentimetersToPoints();
            documentBuilder.Document.FirstSection.PageSetup.RightMargin = 1.5f.CentimetersToPoints();

            // Normal takes both family and size from the configuration, while Title takes only the
            // family and keeps a fixed 28 pt size with 0.5 pt character spacing.
            documentBuilder.Document.Styles[StyleIdentifier.Normal].Font.Name = zipxConf.DocumentOptions.LegalActFormatting.FontFamily;
            documentBuilder.Document.Styles[StyleIdentifier.Normal].Font.Size = zipxConf.DocumentOptions.LegalActFormatting.FontSize;
            documentBuilder.Document.Styles[StyleIdentifier.Title].Font.Name = zipxConf.DocumentOptions.LegalActFormatting.FontFamily;
            documentBuilder.Document.Styles[StyleIdentifier.Title].Font.Size = 28;
            documentBuilder.Document.Styles[StyleIdentifier.Title].Font.Spacing = 0.5;

            // The same locale id is given to the Latin, bidirectional and East Asian settings so
            // text in any script carries it.
            documentBuilder.Document.Styles.DefaultFont.LocaleId = 1045;
            documentBuilder.Document.Styles.DefaultFont.LocaleIdBi = 1045;
            documentBuilder.Document.Styles.DefaultFont.LocaleIdFarEast = 1045;
            return documentBuilder;
        }

        public void Dispose()
        {
        }
    }
}
