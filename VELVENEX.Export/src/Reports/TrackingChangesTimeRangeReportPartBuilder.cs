/*
 * Writes a bold, underlined duration heading and two indented lines with the earliest start and
 * latest end taken over every user change in the configuration's tracking changes, then resets
 * paragraph formatting.
 */
using System;
using System.Linq;

using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties;

using Aspose.Words;

namespace VELVENEX.Export.Reports
{
    class TrackingChangesTimeRangeReportPartBuilder : IReportPartBuilder
    {
        public DocumentBuilder Builder { get; private set; }
        public IZipxConfiguration ZipxConf { get; private set; }

        /// <summary>
        /// Keeps the builder and configuration in the properties that the private Render reads, so
        /// they are set before any text is written.
        /// </summary>
        public void Render(DocumentBuilder builder, IZipxConfiguration zipxConf)
        {
            Builder = builder;
            ZipxConf = zipxConf;

            Render();
        }

        private void Render()
        {
            Builder.ParagraphFormat.StyleIdentifier = StyleIdentifier.Normal;
            Builder.ParagraphFormat.LeftIndent = 0;

            Builder.Bold = true;
            Builder.Underline = Underline.Single;
            Builder.Writeln("Czas trwania konsultacji: ");

            Builder.Writeln();
            // Clearing the font here stops the heading's bold and underline from carrying into the
            // date lines.
            Builder.Font.ClearFormatting();
            Builder.ParagraphFormat.LeftIndent = 4;

            // The tab separates each label from its date.
            Builder.Writeln(
                $"rozpoczęcie konsultacji:\t{ZipxConf.UnitTrackingChanges.UsersChanges.Min(x => x.StartDate).ToShortDateTimeStringPLOrEmpty()}");
            Builder.Writeln(
                $"zakończenie konsultacji:\t{ZipxConf.UnitTrackingChanges.UsersChanges.Max(x => x.EndDate).ToShortDateTimeStringPLOrEmpty()}");
            Builder.Writeln();
            // Clears the indent of 4 so it does not carry into later output.
            Builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
        }
    }
}
