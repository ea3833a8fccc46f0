using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Drawing;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.RedactionUnits;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits;

/// <summary>
/// Element do cytowania w tekście zwykłym..
/// </summary>
[ElementName("cytuj")]
public class Cytuj : InlineTextElement
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="element">Element XElement.</param>
    /// <param name="builder">Builder.</param>
    public Cytuj(XElement element, LegalActBuilder builder)
        : base("cytuj", element, builder)
    {
    }

    /// <summary>
    /// Metoda generująca element cytuj w tekście zwykłym, na podstawie sub elementów elementu cytuj.
    /// </summary>
    /// <returns>Obiekt klasy <see cref="DocumentElement"/>opakowujący element cytuj.</returns>
    public override DocumentElement Execute()
    {
        // With no current paragraph a new one is inserted so the inline quote has a place to go.
        Paragraph p = Builder.CurrentParagraph;
        if (p.IsNull())
            p = Builder.InsertParagraph();


        var boldPropagation = FindFirstChildByName(Element, "wytluszczenie");
        var italicPropagation = FindFirstChildByName(Element, "kursywa");
        var underlinePropagation = FindFirstChildByName(Element, "podkreslenie") ? Underline.Thick : Underline.None;

        // The leading space separates the quote from preceding text in the same paragraph.
        Run run = new Run(Builder.Document, " " + UnicodeCharacters.FirstQuotationMark.ToString())
        {
            Font =
            {
                Bold = boldPropagation,
                Italic = italicPropagation,
                Underline = underlinePropagation
            }
        };
        p.Runs.Add(run);
        ExecuteNodes();

        run = new Run(Builder.Document, UnicodeCharacters.SecondQuotationMark.ToString())
        {
            Font =
            {
                Bold = boldPropagation,
                Italic = italicPropagation,
                Underline = underlinePropagation
            }
        };
        // The closing mark goes to the builder's current paragraph, which may be a different one
        // from p if the child nodes inserted paragraphs.
        Builder.CurrentParagraph.Runs.Add(run);

        return this;
    }

    /// <summary>
    /// Recursive method checking if citation child with the given name exists.
    /// </summary>
    /// <param name="e">XElement.</param>
    /// <returns></returns>
    private bool FindFirstChildByName(XElement e, string name)
    {
        // Only the chain of first children is checked; a matching tag found deeper among later
        // siblings does not count.
        if (e.IsNotNull() && e.FirstNode is XElement)
        {
            if ((e.FirstNode as XElement).Name.LocalName == name)
                return true;

            return FindFirstChildByName(e.FirstNode as XElement, name);
        }

        return false;
    }

}
