/*
 * Turns a "przypis" element into a Word footnote at the current position. The footnote body comes
 * from the matching content element elsewhere in the same XML. The static AddStandardFootnote does
 * the work, so callers can also choose another footnote type. After the footnote, the body text
 * gets a superscript ")" and, unless punctuation follows, a hard space.
 */
using Aspose.Words;
using Aspose.Words.Notes;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.ReferencesUnits
{
    [ElementName("przypis")]
    public class Footnote : DocumentElement
    {
        public Footnote(XElement xmlElement, DocumentElementBuilder builder) : base("przypis", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override bool AddNewParagraph()
        {
            return false;
        }

        /// <summary>
        /// The footnote number comes from the "nr" attribute and the id from getElementId. Both
        /// only serve to find the content element.
        /// </summary>
        public override DocumentElement Execute()
        {
            var footNoteID = getElementId();
            var footNoteNR = XmlElement.Attribute("nr").Value();

            AddStandardFootnote(Builder, this, footNoteID, footNoteNR, Aspose.Words.Notes.FootnoteType.Footnote);

            return this;
        }

        /// <summary>
        /// The content is looked up first through footNoteID. If that fails, it falls back to a
        /// "tresc-przypisu" element whose "nr" equals footNoteNR. With no match, no footnote is
        /// inserted, but the closing bracket and spacing are still written.
        /// </summary>
        public static void AddStandardFootnote(DocumentElementBuilder builder, DocumentElement sender, string footNoteID, string footNoteNR, FootnoteType footNoteType)
        {
            // Captured before the builder moves into the footnote, so trailing hard spaces are
            // later stripped from the body paragraph, not from the footnote.
            Paragraph currentParragraph = builder.CurrentParagraph;

            XElement refElement = builder.XmlDocument.GetDescendantWhereAttributeValue("ref", footNoteID);

            //jesli odnosnika nie udalo sie odnalezc po ref idnetyfiaktorze szukamy go na podstawie przypisu id
            if (refElement.IsNull())
            {
                refElement = builder.XmlDocument.GetDescendantWhereAttributeValue("tresc-przypisu", "nr", footNoteNR);
            }

            if (refElement.IsNotNull())
            {
                // With an empty reference mark, Aspose.Words numbers the footnote automatically.
                Aspose.Words.Notes.Footnote footnote = builder.InsertFootnote(footNoteType, string.Empty);
                footnote.Font.Style = (JaltavelStyles.Style_IG_indeks_górny.GetStyle(builder.Document));
                footnote.Font.Bold = false;

                // From here the builder writes inside the footnote. The ")" and tab go there
                // first, then ExecuteNodes writes the content after them.
                builder.MoveTo(footnote.FirstParagraph);

                footnote.FirstParagraph.ParagraphFormat.Style = JaltavelStyles.Style_024_Odnosnik_tresc_odnosnika.GetStyle(builder.Document);

                AddSuperscriptBracketToFootnoteCurentParragraph(builder, true);

                sender.ExecuteNodes(refElement);

                foreach (Paragraph paraghraph in footnote.Paragraphs)
                {
                    //UWAGA - nie modyfikowac ponizszej wartosci - BE 000010392 - zwiazane z zawieszaniem sie programu Word
                    paraghraph.ParagraphFormat.KeepTogether = true;
                }
                // The runs below go into builder.CurrentParagraph, so the cursor must have left
                // the footnote by this point.
                sender.EscapeFromFootnote();
            }

            sender.RemoveAllEndHardSpace(currentParragraph);

            var rightBracket = new Run(builder.Document, ")");
            rightBracket.Font.Superscript = true;
            rightBracket.Font.Bold = false;
            rightBracket.Font.Style = JaltavelStyles.Style_IG_indeks_górny.GetStyle(builder.Document);
            builder.CurrentParagraph.Runs.Add(rightBracket);

            var addSpace = true;
            //sprawdzamy czy po przypisie wystepuje znak oznaczajacy koniec zdania
            if (sender.GetNextNodeText(sender.XmlElement).StartsWith(true, ",", ")", ";", ".", "”", "\"", "^)"))
            {
                addSpace = false;
            }
            //jesli ząłożonego scenariusza nie znaleziono znaku konca zdania to dodajemy spacje po przypisie
            if (addSpace)
            {
                var hardSpace = new Run(builder.Document, '\u00A0'.ToString());
                builder.CurrentParagraph.Runs.Add(hardSpace);
            }
        }

        /// <summary>
        /// Adds a superscript ")" to the current paragraph, then a tab when
        /// addTabAfterFootnoteNumber is true, otherwise a hard space. The only call here passes
        /// true.
        /// </summary>
        private static void AddSuperscriptBracketToFootnoteCurentParragraph(DocumentElementBuilder builder, bool addTabAfterFootnoteNumber)
        {
            var superScriptleftBracket = new Run(builder.Document, ")");
            superScriptleftBracket.Font.Superscript = true;

            superScriptleftBracket.Font.Style = (JaltavelStyles.Style_IG_indeks_górny.GetStyle(builder.Document));
            superScriptleftBracket.Font.Bold = false;
            builder.CurrentParagraph.Runs.Add(superScriptleftBracket);

            var separatorToAdd = addTabAfterFootnoteNumber ? '\t' : '\u00A0';

            var tabAfterBracket = new Run(builder.Document, separatorToAdd.ToString());
            builder.CurrentParagraph.Runs.Add(tabAfterBracket);
        }
    }
}
