/*
 * Builds the text of an attachment's main header and stamps it near the top of the first PDF page.
 * GetHeaderText produces the attachment line in one of two ways: from a do-aktu element in the
 * attachment XML, with [DATA] and [NR] filled from the mark's full title, or from the attachment
 * number, its parent and the act's title. GetMinistryAutoHeaderText produces a separate multi-line
 * block naming the act. Add measures both texts together to choose one shared left margin. It then
 * stamps the ministry block first, when that option is on and the block has text, and stamps the
 * attachment header below it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using Aspose.Pdf;
using Aspose.Pdf.Facades;
using Aspose.Pdf.Text;
using VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.Extensions;
using Solmeren.Common.Enumerations.LegalAct;
using CommonShared.Extensions;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Odwzorowanie głównych nagłówków załączników.
    /// </summary>
    public class AttachmentHeaderStamper : StamperBase
	{
        /// <summary>
        /// Dodanie głównego nagłówka załącznika.
        /// </summary>
        /// <param name="doc">Dokument</param>
        /// <param name="formatting">Formatowanie pliku *.mar</param>
        /// <param name="text">Nagłówek załącznika</param>
        /// <param name="attachmentType">Typ załącznika</param>
        /// <param name="ministryAutoHeaderText">Informacja o załącznikach.</param>
        /// <param name="isRedactionalView">Informacje czy jest widok redakcyjny.</param>
        public void Add(Document doc, DocumentOptionsData formatting, string text, InternalRelationType attachmentType, string ministryAutoHeaderText, bool isRedactionalView)
        {
            // This font is used only to measure the header width for the left margin; the private
            // Add overload fetches its own font for stamping.
            Font font                      = GetFont(formatting);
            // The header starts 2 cm below the top edge, converted to points; the redactional view
            // moves it a further 15 points down.
            double topMargin               = System.DoubleExtensions.CentimetersToPoints(2);
            if (isRedactionalView)
            {
                topMargin += 15;
            }
            // mainHeader is only measured, never stamped: both blocks are joined so that one left
            // edge fits the widest line of either block.
            string mainHeader              = string.Empty;
            mainHeader += text;
            if (formatting.Zalacznik.MinistryAutoHeader && ministryAutoHeaderText.IsNotNullOrEmpty())
            {
                mainHeader = mainHeader + "\r\n" + ministryAutoHeaderText;
            }
            // Every line is measured at the attachment-type font size, including ministry lines
            // that are later stamped at MinistryAutoHeaderFontSize.
            double leftMargin              = GetLeftIdentInPoints(doc, formatting, mainHeader, font, attachmentType);
            // Only the first page receives the header.
            Page page                      = doc.Pages.First();

            if (formatting.Zalacznik.MinistryAutoHeader && ministryAutoHeaderText.IsNotNullOrEmpty()) // dodanie informacji o załączniku.
            {
                // The returned value is the lower edge of the ministry block; 30 more points leave
                // a gap before the attachment header.
                topMargin = Add(formatting, ministryAutoHeaderText, topMargin, leftMargin, formatting.Zalacznik.MinistryAutoHeaderFontSize, page);
                topMargin += 30;
            }

            // An empty attachment text stamps nothing, although the ministry block above may
            // already have been stamped.
            if (text.IsNotNullOrEmpty())
            {
                Add(formatting, text, topMargin, leftMargin, GetFontSize(formatting, attachmentType), page);
            }
        }


        /// <summary>
        /// Dodanie tekstu nagłówka na stronie.
        /// </summary>
        /// <param name="formatting">Formatowanie pliku *.mar.</param>
        /// <param name="text">Tekst do dodania.</param>
        /// <param name="topMargin">Margines górny.</param>
        /// <param name="leftMargin">Margines lewy.</param>
        /// <param name="fontSize">Rozmiar czcionki.</param>
        /// <param name="page">Strona pdf-a.</param>
        /// <returns>Zwraca margines górny powiększony o wysokość dodanego tekstu.</returns>
        private double Add(DocumentOptionsData formatting, string text, double topMargin, double leftMargin, float fontSize, Page page)
        {
            // The same spacing value goes both to each FormattedText line and to the stamp's
            // TextState.
            float linespacing               = GetLinespacing(formatting);
            // RemoveEmptyEntries drops blank lines, so "A\r\n\r\nB" is stamped as two lines with
            // no gap, and a trailing CRLF adds no line.
            string[] texts                  = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            FormattedText fText             = new FormattedText();

            foreach (string s in texts)
            {
                fText.AddNewLineText(s, linespacing);
            }

            // WordWrap is off, so long lines are not broken; the left margin from
            // GetLeftIdentInPoints is what keeps them on the page.
            TextStamp textStamp             = new TextStamp(fText)
                                              {
                                                  TopMargin           = topMargin,
                                                  LeftMargin          = leftMargin,
                                                  TextAlignment       = HorizontalAlignment.Left,
                                                  HorizontalAlignment = HorizontalAlignment.Left,
                                                  VerticalAlignment   = VerticalAlignment.Top,
                                                  WordWrap            = false
                                              };
            Font font                       = GetFont(formatting);
            textStamp.TextState.Font        = font;
            textStamp.TextState.FontSize    = fontSize;
            textStamp.TextState.HorizontalAlignment = HorizontalAlignment.Left;
            textStamp.TextState.LineSpacing         = linespacing;
            // The white background covers whatever page content lies under the header text.
            textStamp.TextState.BackgroundColor     = Aspose.Pdf.Color.White;
            page.AddStamp(textStamp);

            // Returns the top margin plus the measured text height, so a caller can place the next
            // block directly below this one.
            return topMargin + fText.TextHeight;
        }

        /// <summary>
        /// Pobranie tekstu załączniki dla podanego znacznika.
        /// </summary>
        /// <param name="formatting">Formatowanie pliku *.mar.</param>
        /// <param name="mark">Znacznik.</param>
        /// <param name="hasMoreThanOneAttachment">Czy występuje więcej niż jeden załącznik.</param>
        /// <returns>Zwraca tekst informacji o załącznikach.</returns>
        public string GetMinistryAutoHeaderText(DocumentOptionsData formatting, Mark mark, bool hasMoreThanOneAttachment)
        {
            // Both arguments are required; a null argument throws before any text is built.
            if(formatting.IsNull())
            {
                throw new ArgumentNullException("formatting");
            }
            if (mark.IsNull())
            {
                throw new ArgumentNullException("mark");
            }

            string headerText = string.Empty;
            if (mark.IsNotNull())
            {
                // The plural "Załączniki" is used when the act has more than one attachment, the
                // singular otherwise.
                if (hasMoreThanOneAttachment)
                {
                    headerText = "Załączniki do " + mark.FullTitle.Type.GetAmendmentGenitiveName();
                }
                else
                {
                    headerText = "Załącznik do " + mark.FullTitle.Type.GetAmendmentGenitiveName();
                }
                // A missing number is either left out or, when ShowAlways is set, padded:
                // NumberEmptySpaceCount 5 with Dot gives " Nr .....", and any other setting gives
                // five spaces.
                if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                {
                    headerText += " Nr " + mark.FullTitle.GetDefaultNumber();
                }
                else if (formatting.LegalActHeader.Number.ShowAlways)
                {
                    headerText += " Nr " + string.Empty.PadLeft(formatting.LegalActHeader.NumberEmptySpaceCount, formatting.LegalActHeader.NumberEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' ');
                }
                // The first line always ends with a line break, even when neither a body line nor
                // a date line follows.
                headerText += "\r\n";
                // The issuing body gets its own line only when a name exists and the body is set
                // to be visible.
                if (mark.FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty()  && formatting.LegalActHeader.LegislativeBody.Visible)
                {
                    headerText += mark.FullTitle.GetLegislativeBodyNameGenetive() + "\r\n";
                }
                // DateTime.MinValue marks a missing date.
                if (mark.FullTitle.Date != DateTime.MinValue)
                {
                    headerText += mark.FullTitle.Date.GetDateName("z dnia");
                }
                else if (formatting.LegalActHeader.Date.ShowAlways)
                {
                    // With no date, a placeholder is built. For example, a count of 8 with spaces
                    // gives "z dnia ", then 8 spaces, then a space and the current year.
                    headerText += "z dnia " + string.Empty.PadLeft(formatting.LegalActHeader.DateEmptySpaceCount, formatting.LegalActHeader.DateEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' ') + " " + DateTime.Now.Year.ToString();
                    // The suffix is " roku" when WithoutYearShortcut is set and " r." when it is
                    // not; when WithoutYearWhenDateIsEmpty is set, no suffix is added, but the
                    // year is still written.
                    if (formatting.LegalActHeader.Date.WithoutYearShortcut && !formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty)
                    {
                        headerText += " roku";
                    }
                    else if (!formatting.LegalActHeader.Date.WithoutYearShortcut && !formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty)
                    {
                        headerText += " r.";
                    }
                }
            }

            return headerText;
        }

        /// <summary>
        /// Pobranie nagłówka załączników
        /// </summary>
        /// <param name="info">Informacje o pliku xml załącznika.</param>
        /// <param name="formatting">Formatowanie pliku *.mar.</param>
        /// <param name="mark">Znacznik.</param>
        /// <param name="hasMoreThanOneAttachment">Czy występuje więcej niż jeden załącznik.</param>
        /// <returns>Zwraca tekst nagłówka.</returns>
        public string GetHeaderText(IXmlInfo info, DocumentOptionsData formatting, Mark mark, bool hasMoreThanOneAttachment)
        {
            string headerText              = string.Empty;
            if (formatting.IsNull())
            {
                throw new ArgumentNullException("formatting");
            }
            if (info.IsNull())
            {
                throw new ArgumentNullException("info");
            }
            if (info.Xml.IsNull())
            {
                throw new ArgumentNullException("info.Xml");
            }
            if (mark.IsNull())
            {
                throw new ArgumentNullException("mark");
            }
            // The do-aktu element is first looked for among the root's direct children; only Annex
            // attachments fall back to a search at any depth.
            XElement attachmentHeader      = info.Xml.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
            if (attachmentHeader.IsNull() && info.RelationType == InternalRelationType.Annex)
            {
                attachmentHeader = info.Xml.Descendants().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
            }
            // Header text defined in the XML wins over the generated form below.
            if (attachmentHeader.IsNotNull() && attachmentHeader.Value.IsNotNullOrEmpty()) // Informacja o załączniku jest zdefiniowana w xml
            {
                headerText                 = GetHeaderText(formatting, mark, headerText, attachmentHeader);
            }
            else
            {
                // Generated form: "Załącznik", then a number and either the act details or the
                // parent attachment.
                headerText += "Załącznik";

                // A top-level attachment has no parent.
                if (info.Parent.IsNull()) // Załącznik.
                {
                    // With the ministry header on, only "Załącznik Nr " and info.Number are
                    // written, because the act details are stamped separately in the ministry
                    // block.
                    if (formatting.Zalacznik.MinistryAutoHeader)
                    {
                        headerText += " Nr " + info.Number;
                    }
                    else
                    {
                        // Without the ministry header, the number appears only when it exists and
                        // there are several attachments; a single attachment reads "Załącznik do
                        // …".
                        if ((info.Number.IsNotNullOrEmpty() && hasMoreThanOneAttachment))
                        {
                            headerText += " Nr " + info.Number;
                        }
                        if (mark.IsNotNull())
                        {
                            // UpperFirstLetterLegalActType switches from the genitive act-type
                            // name to the type's category text.
                            headerText += " do " + (formatting.Zalacznik.UpperFirstLetterLegalActType ? mark.FullTitle.Type.GetCategory().ToString() : mark.FullTitle.Type.GetAmendmentGenitiveName());
                            if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                            {
                                headerText += " Nr " + mark.FullTitle.GetDefaultNumber();
                            }
                            else if (formatting.LegalActHeader.Number.ShowAlways)
                            {
                                // Uses the same number padding rule as GetMinistryAutoHeaderText,
                                // so both header forms read alike.
                                headerText += " Nr " + string.Empty.PadLeft(formatting.LegalActHeader.NumberEmptySpaceCount, formatting.LegalActHeader.NumberEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' ');
                            }
                            headerText += "\r\n";
                            if (mark.FullTitle.GetLegislativeBodyNameGenetive().IsNotNullOrEmpty() && formatting.LegalActHeader.LegislativeBody.Visible)
                            {
                                headerText += mark.FullTitle.GetLegislativeBodyNameGenetive() + "\r\n";
                            }
                            // The body and date lines follow the same rules as in
                            // GetMinistryAutoHeaderText.
                            if (mark.FullTitle.Date != DateTime.MinValue)
                            {
                                headerText += mark.FullTitle.Date.GetDateName("z dnia");
                            }
                            else if (formatting.LegalActHeader.Date.ShowAlways)
                            {
                                headerText += "z dnia " + string.Empty.PadLeft(formatting.LegalActHeader.DateEmptySpaceCount, formatting.LegalActHeader.DateEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' ') + " " + DateTime.Now.Year.ToString();
                                if (formatting.LegalActHeader.Date.WithoutYearShortcut && !formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty)
                                {
                                    headerText += " roku";
                                }
                                else if(!formatting.LegalActHeader.Date.WithoutYearShortcut && !formatting.LegalActHeader.Date.WithoutYearWhenDateIsEmpty)
                                {
                                    headerText += " r.";
                                }
                            }
                        }
                    }
                }
                else // Załącznik do załącznika.
                {
                    // An attachment to an attachment shows only the last segment of its dotted
                    // number.
                    if (info.Number.IsNotNullOrEmpty())
                    {
                        string attachmentNumber = info.Number;

                        if (attachmentNumber.Contains("."))
                        {
                            // For example, "2.3" becomes ".3" after Substring, and removing "."
                            // leaves "3".
                            attachmentNumber        = attachmentNumber.Substring(attachmentNumber.LastIndexOf(".")).Remove(new string[] { "." });
                        }
                        headerText             += " Nr " + attachmentNumber;
                    }
                    // This part is always written; the parent's number is appended when it exists,
                    // giving for example "Załącznik Nr 3 do Załącznika Nr 2".
                    headerText                 += " do Załącznika";
                    if (info.Parent.Number.IsNotNullOrEmpty())
                    {
                        string attachmentNumber = info.Parent.Number;

                        headerText             += " Nr " + attachmentNumber;
                    }
                }
            }

            return headerText;
        }

        /// <summary>
        /// Pobranie nagłówka załącznika.
        /// </summary>
        /// <param name="formatting">Formatowanie pliku maru.</param>
        /// <param name="mark">Znacznik.</param>
        /// <param name="text">Tekst nagłówka.</param>
        /// <param name="e">Element i node'y potomne do którego brane są dane.</param>
        /// <returns>Zwraca przetworzony node'y.</returns>
        private string GetHeaderText(DocumentOptionsData formatting, Mark mark, string text, XElement e)
        {
            // Walks the element's child nodes in document order, appending to the text passed in;
            // each nested element is processed by a recursive call that returns the grown text.
            foreach (XNode node in e.Nodes())
            {
                if (node is XText t)
                {
                    // Each text node is trimmed; whitespace at its edges is kept as a single space
                    // so words next to inline elements stay apart.
                    string raw = (node as XText).Value;
                    string value = raw.Trim();                    

                    // [DATA] becomes the title date with an empty prefix. With no date and
                    // ShowAlways set, it becomes the padding followed by " r.", with no year flags
                    // checked. Otherwise it is removed.
                    if (mark.FullTitle.Date > DateTime.MinValue)
                    {
                        value = value.Replace("[DATA]", mark.FullTitle.Date.GetDateName(""));
                    }
                    else if (formatting.IsNotNull() && formatting.LegalActHeader.Date.ShowAlways)
                    {
                        value = value.Replace("[DATA]", string.Empty.PadLeft(formatting.LegalActHeader.DateEmptySpaceCount, formatting.LegalActHeader.DateEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' ') + " r.");
                    }
                    else
                    {
                        value = value.Replace("[DATA]", string.Empty);
                    }
                    // [NR] becomes the title number, padding when ShowAlways is set, or nothing.
                    if (mark.FullTitle.GetDefaultNumber().IsNotNullOrEmpty())
                    {
                        value = value.Replace("[NR]", mark.FullTitle.GetDefaultNumber());
                    }
                    else if (formatting.IsNotNull() && formatting.LegalActHeader.Number.ShowAlways)
                    {
                        value = value.Replace("[NR]", string.Empty.PadLeft(formatting.LegalActHeader.NumberEmptySpaceCount, formatting.LegalActHeader.NumberEmptySpace == CommonShared.Enumerations.EmptySpaceType.Dot ? '.' : ' '));
                    }
                    else
                    {
                        value = value.Replace("[NR]", string.Empty);
                    }
                    // For example, if text ends in "ustawy" and raw is " Nr [NR] ", the node adds
                    // " Nr 5 ". No leading space is added after a CRLF, because "\n" counts as
                    // whitespace.
                    bool needsLeadingSpace  = raw.Length > 0 && char.IsWhiteSpace(raw[0]) && text.Length > 0 && !char.IsWhiteSpace(text[text.Length - 1]);
                    bool needsTrailingSpace = value.Length > 0 && char.IsWhiteSpace(raw[raw.Length - 1]);
                    text += (needsLeadingSpace ? " " : string.Empty) + value + (needsTrailingSpace ? " " : string.Empty);
                }
                else if (node is XElement)
                {
                    XElement ele = (node as XElement);

                    // An nl element adds a line break and contributes no content of its own.
                    if (ele.Name.LocalName == "nl")
                    {
                        text += "\r\n";
                    }
                    else if (ele.Name.LocalName != "przypis" && ele.Name.LocalName != "przypis-nowelizacyjny" && ele.Value.IsNotNullOrEmpty())
                    {
                        // Any other element with text is processed recursively; przypis and
                        // przypis-nowelizacyjny elements, and elements with empty Value, are
                        // skipped with all their content.
                        text = GetHeaderText(formatting, mark, text, ele);

                        // An akapit element is followed by a line break after its content.
                        if (ele.Name.LocalName == "akapit")
                        {
                            text += "\r\n";
                        }
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Pobranie odległości nagłówka od prawej strony i lewej krawędzi.
        /// </summary>
        /// <param name="doc">Dokument.</param>
        /// <param name="formatting">Formatowanie pliku *.mar.</param>
        /// <param name="text">Tekst do nagłówka.</param>
        /// <param name="font">Czcionka.</param>
        /// <param name="attachmentType">Typ aktu prawnego.</param>
        /// <returns>Zwraca lewy margines w punktach.</returns>
        private double GetLeftIdentInPoints(Document doc, DocumentOptionsData formatting, string text, Font font, InternalRelationType attachmentType)
        {
            // Splits the text the same way as the stamping Add overload, so the lines measured are
            // the lines stamped.
            string[] texts                 = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            double maxWidthInPoints        = 0;

            foreach (string s in texts)
            {
                // Each line is measured at the attachment-type font size, and the widest line
                // wins.
                double width               = font.MeasureString(s, GetFontSize(formatting, attachmentType));

                if (width > maxWidthInPoints)
                {
                    maxWidthInPoints       = width;
                }
            }

            // The first page's size is used, because that is the page the header is stamped on.
            Page page                      = doc.Pages.First();
            Rectangle pageRect             = page.GetPageRect(true);
            double leftIdent               = pageRect.Width - (maxWidthInPoints + 50);

            // Jeżeli występuje niezgodność to wykorzystuję informację o pliku z formatowaniem aby sprawdzić czy istnieje predefiniowany lewy margines dla tego rozmiaru strony.
            using (BinaryHeaderFormattingService binaryHeaderFormattingService = new BinaryHeaderFormattingService())
            {
                // A predefined margin for this page size is looked up in the formatting; 0 means
                // there is none.
                double leftMarginInPoints  = binaryHeaderFormattingService.GetLeftIdentInPoints(pageRect.Width, pageRect.Height, formatting);

                // The predefined margin is accepted only when it is below the computed one but
                // more than half of it. For example, 300 against 345 gives 340, while 150 keeps
                // 345.
                if (leftMarginInPoints != 0 && leftMarginInPoints < leftIdent && leftMarginInPoints * 2 > leftIdent)
                {
                    leftIdent              = leftMarginInPoints + 40;
                }
            }

            return leftIdent;
        }

        /// <summary>
        /// Pobranie wielkości interlinii linii.
        /// </summary>
        /// <param name="formatting">Formatowanie pliku *.mar.</param>
        /// <returns>Zwraca wielkość interlinii.</returns>
        private float GetLinespacing(DocumentOptionsData formatting)
        {
            // Spacing defaults to 1; that value is kept for Auto, for any unlisted enum value, and
            // when the cast or property access throws.
            float linespacing              = 1;

            try
            {
                // The five listed LineSpacingValue cases map to 1, 3, 7, 9 and 12.
                switch (((AttachmentElementFormatting)formatting.ZalacznikBinarny).LineSpacing)
                {
                    case CommonShared.Enumerations.LineSpacingValue.Auto:
                        linespacing        = 1;
                        break;
                    case CommonShared.Enumerations.LineSpacingValue.Exact:
                        linespacing        = 3;
                        break;
                    case CommonShared.Enumerations.LineSpacingValue.FullLine:
                        linespacing        = 7;
                        break;
                    case CommonShared.Enumerations.LineSpacingValue.OneAndHalfLine:
                        linespacing        = 9;
                        break;
                    case CommonShared.Enumerations.LineSpacingValue.TwoLines:
                        linespacing        = 12;
                        break;
                }
            }
            catch
            {
                //Zabezpieczenie, gdy XSD nie obsługuje tej właściwości
            }

            return linespacing;
        }
    }
}
