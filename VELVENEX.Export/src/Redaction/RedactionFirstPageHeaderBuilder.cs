/*
 * Builds pieces of a first-page header in an Aspose.Words document through a caller-supplied
 * DocumentBuilder. The public method inserts a widely spaced paragraph followed by a reset one.
 * Private helpers write the journal and publisher names into table cells with set fonts, borders
 * and alignment. CalculateTextSize measures text in points using WinForms text rendering. The
 * builder's current position and font are shared state, so each write lands wherever the caller
 * last left the builder, with the font the helper just set.
 */
using Aspose.Words;
using System;
using System.Drawing;
using Aspose.Words.Tables;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Security;
using Solmeren.Common.Extensions;
using System.Runtime.CompilerServices;
using CommonShared;
using Solmeren.CommonClasses.Extensions;
using Font = System.Drawing.Font;

namespace VELVENEX.Export.Redaction
{
    public class RedactionFirstPageHeaderBuilder : IDisposable
    {
        /// <summary>
        /// Font name and point sizes are shared by the journal-name writer and the width
        /// measurement, so the written and measured text use the same font.
        /// </summary>
        private string fontFamily = "Times New Roman";
        private int fontSizeJournalName = 30;
        private int fontSizePublisherName = 18;

        public RedactionFirstPageHeaderBuilder()
        {
        }

        /// <summary>
        /// Any exception is caught and only its message is printed to the console, so the caller is
        /// not told of a failure.
        /// </summary>
        public void GenerateRedactionVinieteHeader(IRedactionSettings redactionSettings, DocumentBuilder builder)
        {
            try
            {

                Paragraph p = builder.InsertParagraph();
                // The 135-point space after the first paragraph leaves vertical room at the top.
                // Clearing the second paragraph's formatting keeps that setting confined to the
                // first.
                p.ParagraphFormat.SpaceAfter = 135;
                Paragraph emptyParagraph = builder.InsertParagraph();
                emptyParagraph.ParagraphFormat.ClearFormatting();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// The builder's font size is set before writing, so the upper-cased genitive name is
        /// written at 18 points at the builder's current position. The cell also gets a double
        /// bottom border and a centered first paragraph.
        /// </summary>
        private void WritePublisherName( DocumentBuilder builder, Cell cName, IRedactionSettings settings)
        {
            builder.Font.Size = fontSizePublisherName;
            cName.CellFormat.Borders.Bottom.LineStyle = LineStyle.Double;
            cName.FirstParagraph.ParagraphFormat.SpaceAfter = 5;
            cName.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;

            string GenetiveName = settings.PrimaryIdentifier.GetGenetiveName().ToUpper();

            builder.Write(GenetiveName);
        }

        /// <summary>
        /// Returns the width in points of the upper-cased journal name at the journal font and
        /// size.
        /// </summary>
        private float GetJournalNameLenght(IRedactionSettings redSettings)
        {
            return CalculateTextSize(redSettings.JournalName.ToUpper(), fontFamily, fontSizeJournalName).Width;
        }
        private void WriteJournalName(DocumentBuilder builder, Cell cellJournalName, IRedactionSettings redSettings)
        {
            string journalName = redSettings.JournalName.ToUpper();

            builder.Font.Name = fontFamily;
            builder.Font.Size = fontSizeJournalName;
            builder.CellFormat.FitText = false;
            FontFamily fammi = new System.Drawing.FontFamily(fontFamily);
            cellJournalName.CellFormat.WrapText = false;
            cellJournalName.FirstParagraph.ParagraphFormat.SpaceBefore = 0;
            cellJournalName.FirstParagraph.ParagraphFormat.Alignment = ParagraphAlignment.Center;
            builder.Write(journalName);


        }

        /// <summary>
        /// Creates a cell at the builder's position and applies the given merges and width in one
        /// step.
        /// </summary>
        private Cell InsertCell(DocumentBuilder buildr, CellMerge varicalMarge, CellMerge horizontalMarge, float cellWidth)
        {
            Cell _cell = buildr.InsertCell();
            _cell.CellFormat.VerticalMerge = varicalMarge;
            _cell.CellFormat.HorizontalMerge = horizontalMarge;
            _cell.CellFormat.Width = cellWidth;
            return _cell;
        }

        /// <summary>
        /// The TextBox only supplies a Graphics for measuring and DPI, and the font, box and
        /// Graphics are all disposed on return.
        /// </summary>
        public static SizeF CalculateTextSize(string text, string fontFamily, int fontSize)
        {
            using (var font = new Font(fontFamily, fontSize))
            using (var textBox = new System.Windows.Forms.TextBox())
            using (System.Drawing.Graphics g = textBox.CreateGraphics())
            {
                // Null or empty text returns a zero size without measuring.
                if (string.IsNullOrEmpty(text))
                {
                    return System.Drawing.Size.Empty;
                }

                if (font.IsNull())
                {
                    throw new ArgumentNullException("Czcionka, na podstawie, której zostanie obliczony rozmiar tekstu nie może być pusta.");
                }

                // NoPrefix measures '&' literally rather than as a mnemonic marker, and NoPadding
                // drops TextRenderer's usual side padding so the width covers the glyphs alone.
                var flags = System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.PreserveGraphicsClipping | System.Windows.Forms.TextFormatFlags.NoPadding;
                var textSize = System.Windows.Forms.TextRenderer.MeasureText(g, text, font, new Size(short.MaxValue, short.MaxValue), flags);

                var sizeF = new System.Drawing.SizeF()
                {
                    Width = textSize.Width.ConvertToPoint(g.DpiX),
                    Height = textSize.Height.ConvertToPoint(g.DpiY)
                };

                return sizeF;
            }
        }

        public void Dispose()
        {

        }
    }
}
