/*
 * Renders an "add" amendment. It reuses the current paragraph when its plain-text form is blank,
 * otherwise opens a new one, then applies amendment-marker formatting and a bookmark. It runs only
 * the children named "element" and wraps their output in quotation marks. Punctuation is appended
 * from the parent unit: "." after paragraf or artykul, otherwise ";" or ".".
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Drawing;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Extensions;
using VELVENEX.Export.DocumentElements.RedactionUnits;
using System.Xml.Linq;
using System;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits;

/// <summary>
/// Element dodający.
/// </summary>
[ElementName("dodaj")]
public sealed class Dodaj : SectionElement, IAmendmentElement
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="element">Element XElement.</param>
    /// <param name="builder">Builder.</param>
    public Dodaj(XElement element, LegalActBuilder builder)
        : base("zastap", element, builder)
    {
    }

    /// <summary>
    /// Metoda generująca element dodający w docelowej postaci.
    /// </summary>
    /// <returns>Obiekt klasy <see cref="DocumentElement"/>.</returns>
    public override DocumentElement Execute()
    {
        // Blankness is judged on the paragraph exported as plain text and trimmed, so a paragraph
        // holding only whitespace or breaks is reused.
        var p = Builder.CurrentParagraph.ToString(SaveFormat.Text).Trim() == string.Empty
            ? Builder.CurrentParagraph
            : Builder.InsertParagraph();

        SetElementFormatting();

        InsertBookmark();

        // Children with any other name are ignored and produce no output.
        foreach (var it in Element.Elements())
        {
            if (it.Name.LocalName == "element")
                ExecuteNodes(it);
        }

        bool needsStartingQuotationMark = true;

        // When the first run starts with "MERGEFIELD", that run stays first and the opening mark
        // becomes the second run.
        if (p.Runs.Count > 0 && p.Runs[0].Text.StartsWith("MERGEFIELD"))
        {
            p.Runs.Insert(1, new Run(Builder.Document, UnicodeCharacters.FirstQuotationMark.ToString()));
            needsStartingQuotationMark = false;
        }
        if (needsStartingQuotationMark)
            p.Runs.Insert(0, new Run(Builder.Document, UnicodeCharacters.FirstQuotationMark.ToString()));


        // Paragraph-level marker formatting is applied to the first paragraph only when
        // FirstSubElementIsHigherOrderUnit returns false.
        if (!FirstSubElementIsHigherOrderUnit()) SetElementFormatting(p);

        Builder.CurrentParagraph.Runs.Add(new Run(Builder.Document, UnicodeCharacters.SecondQuotationMark.ToString()));

        // A parent with a following XML node of any kind gets ";", and the parent's last child
        // gets ".". With no parent at all, ";" is used.
        if (Parent is Paragraf || Parent is Artykul)
            Builder.CurrentParagraph.Runs.Add(new Run(Builder.Document, "."));
        else if (Parent.IsNotNull())
        {
            if (Parent.Element.NextNode.IsNotNull())
                Builder.CurrentParagraph.Runs.Add(new Run(Builder.Document, ";"));
            else
                Builder.CurrentParagraph.Runs.Add(new Run(Builder.Document, "."));
        }
        else
            Builder.CurrentParagraph.Runs.Add(new Run(Builder.Document, ";"));

        return this;
    }

    /// <summary>
    /// Metoda ustawiająca formatowanie znacznika nowelizacyjnego.
    /// </summary>
    public override void SetElementFormatting() => ApplyElementFormatting(Builder.Options.ZnacznikNowelizacyjny);

    /// <summary>
    /// Metoda ustawiająca formatowanie elementu.
    /// </summary>
    /// <param name="p">Akapit.</param>
    public void SetElementFormatting(Paragraph p)
    {
        ApplyElementFormatting(Builder.Options.ZnacznikNowelizacyjny, p);
    }

    /// <summary>
    /// Właściwość ustawień znacznika nowelizacyjnego.
    /// </summary>
    public ElementFormatting AmendmentElementFormatting => Builder.Options.ZnacznikNowelizacyjny;
}
