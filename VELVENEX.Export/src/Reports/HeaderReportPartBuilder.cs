/*
 * Writes the opening block of the tracking changes report: up to two title lines in Title style, a
 * bold underlined label, then the document title and current version name indented in Normal
 * style. Render must be the entry point, since it stores the builder and configuration that render
 * reads.
 */
using Solmeren.Zipx.Package.Properties;
using Aspose.Words;
using System;

namespace VELVENEX.Export.Reports
{
    internal class HeaderReportPartBuilder : IHeaderReportPartBuilder
    {
        public DocumentBuilder Builder { get; private set; }

        public IZipxConfiguration ZipxConf { get; private set; }

        /// <summary>
        /// HeaderSecondLine has no default, so only this line prints unless a caller also sets the
        /// second.
        /// </summary>
        public string HeaderFirstLine { get; set; } = "Raport trybu śledzenia zmian";

        public string HeaderSecondLine { get; set; }

        public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf)
        {
            Builder = builder;
            ZipxConf = zipxConf;
            render();
        }

        /// <summary>
        /// Measured in points, as Aspose.Words paragraph indents are; it stays on the builder's
        /// paragraph format for text written after this part unless a later part resets it.
        /// </summary>
        private double leftIndent = 4.0;

        private void render()
        {
            if (HeaderFirstLine.IsNotNullOrEmpty())
            {
                Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Title;
                Builder.Writeln(HeaderFirstLine);
            }

            if (HeaderSecondLine.IsNotNullOrEmpty())
            {
                Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Title;
                Builder.Writeln(HeaderSecondLine);
            }

            Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            Builder.Bold = true;
            Builder.Underline = Underline.Single;
            Builder.Writeln("Dotyczy: ");
            Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            Builder.ParagraphFormat.LeftIndent = leftIndent;
            // Clears the bold and underline set for the label so the title and version lines come
            // out plain.
            Builder.Font.ClearFormatting();
            Builder.Writeln(ZipxConf.Mark.FullTitle.GetFullTitleText());
            Builder.Writeln("Aktualna wersja dokumentu: " + ZipxConf.UnitTrackingChanges.VersionName);
            Builder.Writeln();
        }
    }
}
