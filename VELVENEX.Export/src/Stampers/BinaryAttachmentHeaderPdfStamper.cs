/*
 * Stamps a header onto the first page of an attachment PDF, naming the attachment and the legal
 * act it belongs to. The constructor opens the input reader and output file through static
 * helpers, which close any reader or stream left open by a previous instance, so only one stamping
 * job can be active at a time. DrawHeader builds the text in GetHeaderText, measures each line
 * with a font resolved through the Windows font registry, and writes the lines onto page 1's
 * over-content layer. Dispose closes the stamper, which writes the output file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Configuration.Export;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using Rectangle = iTextSharp.text.Rectangle;
using Font = iTextSharp.text.Font;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Stamps an attachment header, right-aligned at the top of page 1, naming the act the
    /// attachment belongs to.
    /// </summary>
    internal class BinaryAttachmentHeaderPdfStamper : PdfStamper, IDisposable
    {
        private DocumentOptionsData Formatting;

        /// <summary>
        /// Static, so they outlive each instance and are shared by every instance; the next
        /// constructor closes and replaces them.
        /// </summary>
        public static PdfReader InputReader { get; private set; }
        public static System.IO.FileStream OutputStream { get; private set; }
        public static BaseFont BaseFontToDraw { get; private set; }

        #region Constructor

        /// <summary>
        /// C# evaluates base arguments left to right, so the previous reader is closed and the new
        /// one opened before the output file is created with FileMode.Create, which overwrites any
        /// existing file.
        /// </summary>
        public BinaryAttachmentHeaderPdfStamper( string inputPath, string outputPath, DocumentOptionsData formatting )
            : base( getInputReader( inputPath ), getOutputStream( outputPath ) )
        {
            Formatting = formatting;
            // Resolved once from the first instance's formatting and reused by later instances,
            // even if their font size differs.
            if (BaseFontToDraw.IsNull())
                BaseFontToDraw = GetBaseFontTimeNewRomanForHeader(formatting);
        }

        #endregion Constructor

        public void DrawHeader(IXmlInfo info, LegalActMark legalActMark, bool hasOtherAttachments)
        {
            string text = GetHeaderText(info, legalActMark, hasOtherAttachments);

            // Nie ma nic do wstawienia - koniec!
            if ( text.IsNotNullOrEmpty() )
            {
                // The drawing font is looked up by the configured family name, so it can differ
                // from the cached Times New Roman font.
                BaseFont bf = GetFontBaseFont( Formatting.LegalActFormatting.FontFamily, Formatting.LegalActFormatting.FontSize );

                // Empty entries are dropped, so blank lines in the header text are not drawn.
                string[] lines = text.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );

                // Both values start at zero, so an empty line list leaves the text x at width
                // minus 25 pt.
                float maxStringWidth = 0;
                float lineHeight = 0;
                foreach ( string line in lines )
                {
                    // Line height comes from GDI at screen pixels, while widths come from the PDF
                    // font in points; only the last line's height is kept.
                    Size sizeOfRowInPoint = TextRenderer.MeasureText( line, new System.Drawing.Font(Formatting.LegalActFormatting.FontFamily, Formatting.LegalActFormatting.FontSize) );
                    float stringWidth = bf.GetWidthPoint( line, Formatting.LegalActFormatting.FontSize );
                    lineHeight = sizeOfRowInPoint.Height;
                    if ( stringWidth > maxStringWidth )
                    {
                        maxStringWidth = stringWidth;
                    }
                }

                // The size accounts for page rotation, so a landscape first page uses its rotated
                // width and height.
                Rectangle pageSize = Reader.GetPageSizeWithRotation( 1 );
                PdfContentByte over = GetOverContent( 1 );

                if ( over.IsNotNull() )
                {
                    // All lines start at one x, so the widest line ends 25 pt from the right edge
                    // and the header reads left-aligned within its block.
                    float d = pageSize.Width - (maxStringWidth + 25);
                    // First baseline is 80 pt below the top; each next line is lineHeight+2 lower.
                    float y = 80;
                    foreach ( string stringInPdf in lines )
                    {
                        over.BeginText();
                        over.SetFontAndSize( bf, Formatting.LegalActFormatting.FontSize );
                        // PDF coordinates have their origin at the bottom-left, so height minus y
                        // places the line y points below the top; on an 842 pt page the first
                        // baseline is at 762, and with a 19 px line height the next is at 741.
                        over.SetTextMatrix( d, pageSize.Height - y );
                        over.ShowText(stringInPdf);
                        over.EndText();
                        y += (lineHeight + 2);
                    }
                }
            }
        }

        private string GetHeaderText(IXmlInfo info, LegalActMark legalActMark, bool hasOtherAttachments)
        {
            string headerText = string.Empty;

            // An explicit do-aktu element replaces the generated text; each non-text child node
            // becomes a line break.
            XElement doAktu = info.Xml.GetChildElement("do-aktu");
            // An element that holds only child elements has an empty Value, so the generated text
            // is used instead.
            if (doAktu.IsNotNull() && doAktu.Value.IsNotNullOrEmpty())
            {
                foreach (XNode node in doAktu.Nodes())
                {
                    // Child elements add only a line break and their own text is not copied, so
                    // markup such as a line-break element separates lines.
                    if (node is XText)
                        headerText += (node as XText).Value;
                    else
                        headerText += "\r\n";
                }
            }
            else
            {
                // With number "2", other attachments present and an act numbered "15", this yields
                // the fixed word, " Nr 2", " do " with the capitalised genitive act type, then "
                // Nr 15".
                headerText += "Załącznik";
                // The attachment number is shown only when other attachments exist.
                if (info.Number.IsNotNullOrEmpty())
                    if (hasOtherAttachments)
                        headerText += " Nr " + info.Number;

                if (legalActMark.IsNotNull())
                {
                    headerText += " do " + legalActMark.Type.GetAmendmentGenitiveName().UppercaseFirst();
                    if (legalActMark.Number.IsNotNullOrEmpty())
                        headerText += " Nr " + legalActMark.Number;
                    else if (Formatting.LegalActHeader.Number.ShowAlways)
                        headerText += " Nr " + string.Empty.PadLeft(Formatting.LegalActHeader.EmptySpaceCount, Formatting.LegalActHeader.EmptySpace == EmptySpaceType.Dot ? '.' : ' ');

                    // Ends the first line so the legislative body and the date each start a new
                    // line; the split in DrawHeader then draws them separately.
                    headerText += "\r\n";

                    if (legalActMark.LegislativeBodyGenetive.IsNotNullOrEmpty() && Formatting.LegalActHeader.LegislativeBody.Visible)
                        headerText += legalActMark.LegislativeBodyGenetive + "\r\n";

                    // DateTime.MinValue marks an unset date; in that case the blank is followed by
                    // the current year rather than a stored one.
                    if (legalActMark.Date != DateTime.MinValue)
                        headerText += legalActMark.Date.GetDateName("z dnia");
                    else if (Formatting.LegalActHeader.Date.ShowAlways)
                    {
                        // Jesli data nie ustawiona -> format daty taki sam jak konstytucyjna data aktu
                        headerText += "z dnia " + string.Empty.PadLeft(Formatting.LegalActHeader.EmptySpaceCount, Formatting.LegalActHeader.EmptySpace == EmptySpaceType.Dot ? '.' : ' ') + " " + DateTime.Now.Year.ToString();
                        // The year suffix is " roku" or "r." depending on the two date options;
                        // when WithoutYearWhenDateIsEmpty is set, neither is added.
                        if (Formatting.LegalActHeader.Date.WithoutYearShortcut && Formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty == false)
                            headerText += " roku";
                        else if ( (Formatting.LegalActHeader.Date.WithoutYearShortcut == false) && (Formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty == false) )
                            headerText += "r.";
                    }
                }
            }

            return headerText;
        }

        #region Private Static methods

        private static Stream getOutputStream( string outputPath )
        {
            // Closing the previous stream first releases the file handle held by an earlier
            // instance before a new file is opened.
            if (OutputStream.IsNotNull())
            {
                OutputStream.Close();
                OutputStream = null;
            }
            OutputStream = new FileStream( outputPath, FileMode.Create );
            return OutputStream;
        }

        private static PdfReader getInputReader( string inputPath )
        {
            if (InputReader.IsNotNull())
            {
                InputReader.Close();
                InputReader = null;
            }
            InputReader = new PdfReader( inputPath );
            return InputReader;
        }

        /// <summary>
        /// Registers the system Times New Roman file and returns its base font at the configured
        /// size, with Cp1250 encoding and embedding requested.
        /// </summary>
        private static BaseFont GetBaseFontTimeNewRomanForHeader(DocumentOptionsData formatting)
        {
            Font f = GetFontTimeNewRoman(formatting.LegalActFormatting.FontSize);
            BaseFont fo = f.GetCalculatedBaseFont(false);
            return fo;
        }

        private static Font GetFontTimeNewRoman(float fontSize)
        {
            string Times = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The Fonts folder is taken as the sibling of the system folder, for example the
            // system folder's parent joined with "Fonts".
            string fonts = Path.Combine(Path.GetDirectoryName(Times), @"Fonts");
            string fullFontName = Path.Combine(fonts, @"times.ttf");
            FontFactory.Register(fullFontName, "sanskrit");
            Font SansKrit_r = FontFactory.GetFont("sanskrit", "Cp1250", true, fontSize);
            return SansKrit_r;
        }

        private static BaseFont GetFontBaseFont(string fontFamily, float fontSize)
        {
            string fontFileName = GetFontFileName(fontFamily);
            string Times = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string fonts = Path.Combine(Path.GetDirectoryName(Times), @"Fonts");
            string fullFontName = Path.Combine(fonts, fontFileName);

            // The font file is registered under the family name itself, so the following GetFont
            // call finds it by that alias.
            FontFactory.Register(fullFontName, fontFamily);
            Font SansKrit_r = FontFactory.GetFont(fontFamily, "Cp1250", true, fontSize);

            return SansKrit_r.GetCalculatedBaseFont(false);
        }

        /// <summary>
        /// Reads the installed-fonts registry key, first by the plain family name and then with the
        /// " (TrueType)" suffix that registry entries commonly carry.
        /// </summary>
        private static string GetFontFileName(string fontFamily)
        {
            try
            {
                RegistryKey user = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", false);
                object value = user.GetValue(fontFamily);
                if (value.IsNull())
                {
                    value = user.GetValue(fontFamily + " (TrueType)");
                }

                if (value.IsNotNull())
                {
                    // Registry values are usually bare file names, which Path.Combine joins onto
                    // the Fonts folder; an absolute path would replace that folder.
                    return value.ToString();
                }
            }
            catch
            {
            }
            // Reached when neither entry exists or any registry access throws, so every font
            // lookup falls back to the Times New Roman file.
            return "times.ttf";
        }

        #endregion Private Static methods

        /// <summary>
        /// Unlike SolmerenPdfStamper, this leaves the static reader and stream set; the next constructor
        /// closes them.
        /// </summary>
        public void Dispose()
        {
            // Closing the stamper writes the stamped PDF to the output stream.
            Close();
        }
    }
}
