/*
 * Renders a "zalacznik-opisowy" element: it inserts a RestartPageNumbering merge field, separates
 * itself from the previous content with a paragraph break where needed, then renders its children
 * through ExecuteElements with "tytul", "nazwa" and "do-aktu".
 */
using System.Xml.Linq;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("zalacznik-opisowy", CommonShared.Enumerations.TextAlignment.Default)]
    public sealed class ZalacznikOpisowy : DocumentElement
    {
        public ZalacznikOpisowy(XElement element, Aspose.Words.LegalActBuilder builder)
            : base("zalacznik", element, builder)
        { }

        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                Builder.InsertField(@"MERGEFIELD RestartPageNumbering \* MERGEFORMAT", "");

                var previous = RealPreviousElement;
                // The break is skipped when the preceding real element is a "tabela" or "podpisy",
                // and inserted when there is no preceding element.
                if (!previous.IsNotNull() || (previous.Name.LocalName != "tabela" && previous.Name.LocalName != "tabela" && previous.Name.LocalName != "podpisy"))
                {
                    Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
                }

                ExecuteElements("tytul", "nazwa", "do-aktu");
            }

            return this;
        }
    }
}
