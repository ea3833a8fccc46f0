/*
 * Measures and wraps text for PDF stamping: it looks up a font with a Times New Roman fallback,
 * finds the widest line, and halves lines that exceed a width until all of them fit or can no
 * longer be split.
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Pdf.Text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Export.Stampers
{
    public class TextToLinesSpliter : IDisposable
    {
        public void Dispose()
        {
        }

        public Font GetFont(DocumentOptionsData formatting)
        {
            // Same side effect as StamperBase.GetFont: an empty header font family in formatting
            // is replaced by the legal act family and stays that way.
            if (formatting.Zalacznik.HeaderFontFamily.IsNullOrEmpty())
            {
                formatting.Zalacznik.HeaderFontFamily = formatting.LegalActFormatting.FontFamily;
            }

            // Unlike StamperBase, this does not register the system Fonts folder.
            Font arialFont = null;

            // Lookup errors are swallowed, and a null result falls back to Times New Roman.
            try
            {
                arialFont = FontRepository.FindFont(formatting.Zalacznik.HeaderFontFamily, FontStyles.Regular);
            }
            catch
            {
            }

            if (arialFont.IsNull())
            {
                arialFont = FontRepository.FindFont("Times New Roman", FontStyles.Regular);
            }

            return arialFont;
        }

        public Font GetFont(string fontFamilyName)
        {
            Font arialFont = null;

            try
            {
                arialFont = FontRepository.FindFont(fontFamilyName, FontStyles.Regular);
            }
            catch
            {
            }

            if (arialFont.IsNull())
            {
                arialFont = FontRepository.FindFont("Times New Roman", FontStyles.Regular);
            }

            return arialFont;
        }

        /// <summary>
        /// Returns the width of the widest line at fontSize, or 0.0 for an empty array.
        /// </summary>
        public double GetMaxTextLineWidth(Font font, string[] textTable, int fontSize)
        {
            double maxWidth = 0.0;
            foreach (var line in textTable)
            {
                var currentWidth = font.MeasureString(line, fontSize);
                if (currentWidth > maxWidth)
                {
                    maxWidth = currentWidth;
                }
            }
            return maxWidth;
        }

        public string[] SplitTextToSeparateLinesifTooLong(string text, Font font, float pageSizeWidth, float fontSize)
        {
            // Splits only on CRLF and drops empty entries, so blank lines disappear and lines
            // separated by a bare LF stay one line.
            string[] linesTable = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lines = new List<string>(linesTable);
            bool lineWasSplit = true;
            // Each pass splits the first over-wide line into halves, puts the second half right
            // after it and restarts from the top; the loop ends on a pass with no split. Example:
            // with width 500, a line measuring 900 becomes two halves, and if one still measures
            // over 500 the next pass halves it again.
            while (lineWasSplit)
            {
                lineWasSplit = false;
                // A width of zero or less turns splitting off and returns the CRLF-split lines as
                // they are.
                if (pageSizeWidth > 0)
                {
                    var linesCount = lines.Count;
                    for (var lineNumber = 0; lineNumber < linesCount; lineNumber++)
                    {
                        var line = lines[lineNumber];
                        var lineWidth = font.MeasureString(line, fontSize);
                        if (lineWidth > pageSizeWidth)
                        {
                            var lineSplit = line.SplitHalf();
                            // A line for which SplitHalf returns null stays over-wide and is
                            // passed over, so it does not by itself keep the loop running.
                            if (lineSplit.IsNotNull())
                            {
                                lines[lineNumber] = lineSplit[0];
                                // Both branches put the second half directly after the first; Add
                                // covers the case where the split line was the last one.
                                if (lineNumber + 1 < linesCount)
                                {
                                    lines.Insert(lineNumber + 1, lineSplit[1]);
                                }
                                else
                                {
                                    lines.Add(lineSplit[1]);
                                }
                                lineWasSplit = true;
                                break;
                            }
                        }
                    }
                }
            }

            linesTable = lines.ToArray();
            return linesTable;
        }
    }
}
