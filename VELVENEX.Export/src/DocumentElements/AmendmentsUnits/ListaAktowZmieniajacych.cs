/*
 * Writes the list of amending acts. A bold "Zmiany:" run goes into the current paragraph, followed
 * by one numbered paragraph per child. Each paragraph holds a hyperlink whose text is the child's
 * value and whose target is its "cel" attribute. All of it is in the footnote-text font, and two
 * paragraph breaks close the list.
 */
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared;
using CommonShared.Attributes;
using System;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits;

/// <summary>
/// Element listy aktów zmieniających.
/// </summary>
[ElementName("lista-aktow-zmieniajacych")]
public sealed class ListaAktowZmieniajacych : BlockElement
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="element">Element XElement.</param>
    /// <param name="builder">Builder.</param>
    public ListaAktowZmieniajacych(XElement element, LegalActBuilder builder)
        : base("lista-aktow-zmieniajacych", element, builder)
    {
    }

    /// <summary>
    /// Metoda generująca element bloku.
    /// </summary>
    /// <returns>Obiekt klasy DocumentElement reprezentujący element bloku.</returns>
    public override DocumentElement Execute()
    {
        // With no source element nothing is written, not even the label.
        if (Element.IsNotNull())
        {
            SetElementFormatting();

            // The label run takes its font name and size from this footnote formatting.
            var f = Format as FootNoteElementFormatting;

            Run run = new Run(Builder.Document, $"Zmiany:")
            {
                Font =
                {
                    Bold = true,
                    Name = f.FontFamily,
                    Size = f.FontSize
                }
            };
            Builder.CurrentParagraph.Runs.Add(run);

            populateFootNotes();


        }

        return this;
    }

    private void populateFootNotes()
    {
        // Numbers start at 1 and each is followed by a no-break space, so three children give
        // "1.", "2." and "3.".
        int numerator = 1;

        foreach (var element in Element.Elements())
        {
            Paragraph p = Builder.InsertParagraph();
            // Formatting is set again for each new paragraph before its number run and link are
            // written.
            SetElementFormatting();
            var f = Format as FootNoteElementFormatting;
            Run run = new Run(Builder.Document, $"{numerator}.{UnicodeCharacters.NoBreakingSpace}")
                      {
                          Font =
                          {
                              
                              Name = f.FontFamily,
                              Size = f.FontSize
                          }
                      };
            p.Runs.Add(run);
            // The builder font is saved and restored around the link, so the footnote font applies
            // only to the hyperlink text. The false argument makes the target a URL, not a
            // bookmark.
            Builder.PushFont();
            Builder.Font.Name = f.FontFamily;
            Builder.Font.Size = f.FontSize;
            
            Builder.InsertHyperlink(element.Value, element.Attribute("cel").Value, false);
            Builder.PopFont();
            numerator++;
        }

        // The first break ends the last list paragraph and the second leaves one empty paragraph
        // before following content.
        Builder.InsertBreak(BreakType.ParagraphBreak);
        Builder.InsertBreak(BreakType.ParagraphBreak);


    }

    /// <summary>
    /// Metoda ustawiająca formatowanie listy aktów zmieniających.
    /// </summary>
    public override void SetElementFormatting()
    {
        // Falls back to FootNoteElementFormatting.Empty when no footnote-text formatting is
        // configured.
        Format = Builder.Options.TrescPrzypisow;

        if (Format.IsNull())
            Format = FootNoteElementFormatting.Empty;

        ApplyElementFormatting();
    }
}
