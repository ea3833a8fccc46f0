/*
 * Renders a citation into the Aspose.Words document being built and wraps what its child nodes
 * write in opening and closing quotation marks. Execute picks or opens a starting paragraph and
 * saves its index. It lets the children write, then adds an opening mark at that index unless one
 * is already there. It appends a closing mark styled from the first formatting child or a
 * following "fragment" sibling, and indents the quoted paragraphs. Outside legislator formatting
 * mode it may add punctuation chosen from the element that follows the citation's ancestors.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Notes;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.RedactionUnits;
using System.Linq;
using System.Xml.Linq;
using System;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits;

/// <summary>
/// Element cytowania odwołujących się do poprzedniej zawartości.
/// </summary>
[ElementName("cytowanie")]
public class Cytowanie : SectionElement, IAmendmentElement
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="element">Element XElement.</param>
    /// <param name="builder">Builder.</param>
    public Cytowanie(XElement element, LegalActBuilder builder)
        : base("cytowanie", element, builder)
    {
    }

    /// <summary>
    /// Właściwość ustawień znacznika nowelizacyjnego.
    /// </summary>
    public ElementFormatting AmendmentElementFormatting => Builder.Options.Cytowanie;

    /// <summary>
    /// Metoda generująca element cytowania w docelowej postaci z zawartości poszczególnych elementów podrzędnych.
    /// </summary>
    /// <returns>Obiekt klasy DocumentElement reprezentujący cytowanie.</returns>
    public override DocumentElement Execute()
    {
        // Paragraph, section and cell break characters are stripped first, so a paragraph holding
        // only those marks counts as empty and is reused instead of leaving a blank paragraph
        // before the quote.
        string text = Builder.CurrentParagraph.GetText().TrimEnd(ControlChar.ParagraphBreakChar, ControlChar.SectionBreakChar, ControlChar.CellChar);
        Paragraph p = (string.IsNullOrEmpty(text)) ? Builder.CurrentParagraph : Builder.InsertParagraph();

        // The index is taken before the children write anything. Later steps find this paragraph
        // again by index to place the opening mark and to indent everything from here to the
        // closing mark's paragraph.
        int parIndex = Builder.Paragraphs.IndexOf(p);

        // In legislator mode, a citation whose value is empty or whitespace is written as two
        // paragraphs holding only the opening and closing marks, with no formatting, bookmark or
        // children.
        if (Builder.IsLegislatorApplyFormatingMode && Element.Value.IsNullOrWhiteSpace())
        {
            Builder.Writeln("„");
            Builder.Writeln("”");
            return this;
        }

        // Formatting and the bookmark are set up before the children run, so the children's
        // content is written after them into the chosen paragraph.
        SetElementFormatting();
        InsertBookmark();
        ExecuteNodes();

        // Each flag walks the chain of first child elements, so cytowanie > kursywa > text gives
        // italic true and bold false. A "fragment" met first answers from its own attribute
        // instead.
        bool boldPropagation = FindFirstChildByName(Element, "wytluszczenie");
        bool italicPropagation = FindFirstChildByName(Element, "kursywa");
        Underline underlinePropagation = FindFirstChildByName(Element, "podkreslenie") ?
            Underline.Thick : Underline.None;

        bool needsStartingQuotationMark = true;
        // The `as` cast yields null when the node at the saved index is not a Paragraph, and then
        // no opening mark is added.
        Paragraph par = Builder.Paragraphs[parIndex] as Paragraph;
        if (par.IsNotNull())
        {
            // When the first paragraph is inside a table cell and the paragraph before the table
            // has text, a new empty paragraph is inserted right after that one and takes the
            // opening mark, so the mark lands outside the table. The builder is then sent back to
            // the document end.
            if (par.IsInCell)
            {
                Paragraph parBefore = par.GetParagraphBeforeTable();
                if (parBefore.IsNotNull() && parBefore.GetText().IsNotNullOrEmpty())
                {
                    if (parBefore.LastChild.IsNotNull())
                        Builder.MoveTo(parBefore.LastChild);
                    else
                        Builder.MoveTo(parBefore);
                    par = new Paragraph(Builder.Document);
                    parBefore.ParentNode.InsertAfter(par, parBefore);
                    Builder.MoveToDocumentEnd();
                }

            }
            // A first run starting with "MERGEFIELD" stays first and the mark goes in as the
            // second run. A paragraph already starting with an opening mark of either form, or
            // with two commas, gets no second mark.
            if (par.Runs.Count > 0)
            {
                if (par.Runs[0].Text.StartsWith("MERGEFIELD"))
                {
                    par.Runs.Insert(1, new Run(Builder.Document, UnicodeCharacters.FirstQuotationMark.ToString()));
                    needsStartingQuotationMark = false;
                }
                else if (par.Runs[0].Text.StartsWith(UnicodeCharacters.FirstQuotationMark.ToString()) ||
                         par.Runs[0].Text.StartsWith("„") || par.Runs[0].Text.StartsWith(",,"))
                    needsStartingQuotationMark = false;
            }

            // The opening mark becomes the first run, with the propagated bold, italic and
            // thick-or-no underline.
            if (needsStartingQuotationMark)
                par.Runs.Insert(0, new Run(Builder.Document, UnicodeCharacters.FirstQuotationMark.ToString())
                {
                    Font =
                    {
                        Bold = boldPropagation,
                        Italic = italicPropagation,
                        Underline = underlinePropagation
                    }
                });
        }

        // If the builder's paragraph is empty after the children, for example after a trailing
        // paragraph break, the closing mark goes on the previous sibling paragraph so it follows
        // the last text.
        Paragraph currParagraph = Builder.CurrentParagraph;
        if (Builder.CurrentParagraph.Runs.Count == 0 && !(currParagraph is null))
        {
            Node previousSibling = currParagraph.PreviousSibling;
            if (previousSibling is not null && previousSibling.IsNotNull() && previousSibling is Paragraph)
            {
                currParagraph = previousSibling as Paragraph;
            }
        }
       
        RemoveLastHardSpace();

        Run run = new(Builder.Document, UnicodeCharacters.SecondQuotationMark.ToString());
        // A "fragment" directly after the citation overrides the closing mark's style with its own
        // attributes. A fragment whose kursywa alone equals the True description gives an italic,
        // non-bold, non-underlined mark.
        XElement nextElement = Element.ElementsAfterSelf().FirstOrDefault();
        if (nextElement.IsNotNull() && nextElement.Name.LocalName == "fragment")
        {
            boldPropagation = nextElement.Attribute("wytluszczenie").Value == BooleanValues.True.GetDescription();
            italicPropagation = nextElement.Attribute("kursywa").Value == BooleanValues.True.GetDescription();
            underlinePropagation = nextElement.Attribute("podkreslenie").Value == BooleanValues.True.GetDescription() ?
             Underline.Thick : Underline.None;
        }

        run.Font.Bold = boldPropagation;
        run.Font.Italic = italicPropagation;
        run.Font.Underline = underlinePropagation;

        // The closing mark is appended only when the last run, trimmed, does not already end in a
        // closing mark, alone or followed by ".", ";" or ",". If it does and the citation contains
        // nested citations, that mark belongs to an inner one. A mark is still added: in
        // legislator mode on a new paragraph through the builder, otherwise in the same paragraph.
        if (currParagraph.Runs.Count > 0)
        {
            if (!currParagraph.Runs[currParagraph.Runs.Count - 1].Text.Trim().EndsWith(UnicodeCharacters.SecondQuotationMark.ToString()) &&
                !currParagraph.Runs[currParagraph.Runs.Count - 1].Text.Trim().EndsWith($"{UnicodeCharacters.SecondQuotationMark}.") &&
                !currParagraph.Runs[currParagraph.Runs.Count - 1].Text.Trim().EndsWith($"{UnicodeCharacters.SecondQuotationMark};") &&
                !currParagraph.Runs[currParagraph.Runs.Count - 1].Text.Trim().EndsWith($"{UnicodeCharacters.SecondQuotationMark},")
            )
            {
                currParagraph.Runs.Add(run);
            }
            else
            {
                if (Element.Descendants().Where(x => x.Name.LocalName == "cytowanie").Count() > 0)
                {
                    
                    if (Builder.IsLegislatorApplyFormatingMode)
                    {
                        Builder.InsertParagraph();
                            Builder.Write(UnicodeCharacters.SecondQuotationMark.ToString());
                    }
                    else
                    {
                        currParagraph.Runs.Add(run);
                    }
                }
            }
        }

        else currParagraph.Runs.Add(run);

        // If the closing paragraph is not in the collection, IndexOf gives -1 and the indent loop
        // runs no iterations.
        SetParagraphsLeftIndent(parIndex, Builder.Paragraphs.IndexOf(currParagraph));

        // Postfix punctuation needs a parent element, legislator mode off and the option not
        // disabled.
        if (Parent.IsNotNull() && !Builder.IsLegislatorApplyFormatingMode && !Builder.Options.Cytowanie.DisablePostfixLogic)
        {
            

            // The element looked up is the next sibling of the nearest ancestor that has one, not
            // the citation's own sibling. Inside a punkt followed by another punkt it gives ";".
            // Inside the last punkt of a ustep followed by a ustep it gives ".". With no such
            // element it gives ".".
            XElement parent = GetParentNextElement(Element);
            if (parent.IsNotNull())
            {
                switch (parent.Name.LocalName)
                {
                    case("artykul"):
                    case ("paragraf"):
                    case ("ustep"):
                        currParagraph.Runs.Add(new Run(Builder.Document, "."));
                        break;
                    case ("punkt"):
                        currParagraph.Runs.Add(new Run(Builder.Document, ";"));
                        break;
                    case ("podpisy"):
                        currParagraph.Runs.Add(new Run(Builder.Document, "."));
                        break;
                    default:
                        currParagraph.Runs.Add(new Run(Builder.Document, ","));
                        break;
                }
            }
            else
                currParagraph.Runs.Add(new Run(Builder.Document, "."));
        }

        return this;
    }


    /// <summary>
    /// Returns parent's next element.
    /// </summary>
    /// <param name="e">XElement.</param>
    /// <returns></returns>
    private XElement GetParentNextElement(XElement e)
    {
        // Climbs one ancestor per call and returns the first next sibling element found. Once the
        // root's parent, null, is reached, null is returned.
        if (e.IsNotNull())
        {
            if (e.Parent.IsNotNull() && e.Parent.NextElement().IsNotNull())
                return e.Parent.NextElement();
            else
                return GetParentNextElement(e.Parent);
        }
        return null;
    }

    /// <summary>
    /// Ustawienie wcięcia lewego akapitów.
    /// </summary>
    /// <param name="startIndex">Indeks startowy.</param>
    /// <param name="endIndex">Indeks końcowy.</param>
    private void SetParagraphsLeftIndent(int startIndex, int endIndex)
    {
        // Base extra indent is 0.6 cm, about 17.0 pt, plus the previous paragraph's left and
        // first-line indents. With left 36 pt and first line -18 pt, the result is about 35.0 pt.
        double indent = 0.6.CentimetersToPoints();
        // A start index of 0 or less leaves every paragraph untouched, because the second check
        // below skips the loop.
        if (startIndex > 0)
        {
            Paragraph prevParagraph = Builder.Paragraphs[startIndex - 1] as Paragraph;
            indent += (prevParagraph.ParagraphFormat.LeftIndent + prevParagraph.ParagraphFormat.FirstLineIndent);
        }

        if (startIndex > 0)
        {

            for (int i = startIndex; i <= endIndex; i++)
            {
                Paragraph paragraph = Builder.Paragraphs[i] as Paragraph;
                // Paragraphs in table cells or footnotes keep their indentation.
                if (paragraph.IsInCell) continue;
                if (paragraph.ParentNode is Footnote) continue;
                string pText = paragraph.GetText().Trim();

                // A paragraph starting with the opening mark also has its first line moved 0.2 cm,
                // about 5.7 pt, further left.
                if (pText.StartsWith(UnicodeCharacters.FirstQuotationMark.ToString()))
                {
                    paragraph.ParagraphFormat.FirstLineIndent = paragraph.ParagraphFormat.FirstLineIndent -
                                                                0.2.CentimetersToPoints();
                    // The test reduces to indent > 0, so a negative sum from a deep hanging indent
                    // before the quote leaves the left indent unchanged.
                    if (paragraph.ParagraphFormat.LeftIndent + indent > paragraph.ParagraphFormat.LeftIndent)
                        paragraph.ParagraphFormat.LeftIndent += indent;
                }
                else
                {
                    if (paragraph.ParagraphFormat.LeftIndent + indent > paragraph.ParagraphFormat.LeftIndent)
                        paragraph.ParagraphFormat.LeftIndent += indent;
                }
            }
        }
    }

    public override void SetElementFormatting()
    {
        // Falls back to CitationElementFormatting.Default when the options hold no citation
        // formatting.
        Format = Builder.Options.Cytowanie;
        if (Format.IsNull())
            Format = CitationElementFormatting.Default;
    }

    /// <summary>
    /// Recursive method checking if citation child propagates the given formatting.
    /// </summary>
    /// <param name="e">XElement.</param>
    /// <returns></returns>
    private bool FindFirstChildByName(XElement e, string name)
    {
        // Only first nodes are followed, so a text node first ends the search with false. The
        // first match, either the name itself or a "fragment", decides the result, with a fragment
        // compared through its attribute against the True description.
        if (e.IsNotNull() && e.FirstNode is XElement)
        {
            if ((e.FirstNode as XElement).Name.LocalName == name ||
                (e.FirstNode as XElement).Name.LocalName == "fragment")
                return (e.FirstNode as XElement).Name.LocalName ==
                       "fragment"
                    ? (e.FirstNode as XElement).Attribute(name).Value == BooleanValues.True.GetDescription()
                    : true;

            return FindFirstChildByName(e.FirstNode as XElement, name);
        }

        return false;
    }

    /// <summary>
    /// Zwraca lewe wcięcie elementu nadrzędnego.
    /// </summary>
    /// <param name="firstLeftIndent">Czy wcięcie pierwszego wiersza.</param>
    /// <returns>Zawsze 0.</returns>
    public override double GetParentLeftIndent(bool firstLeftIndent) => 0d;
}
