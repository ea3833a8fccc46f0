/*
 * Formats its element either with the configured Srodtytul format or with a built-in centred bold
 * format, then applies it through the parameterless base method.
 */
using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;
using System;

namespace VELVENEX.Export.DocumentElements.SectionUnits
{
    /// <summary>
    /// Implementacja obsługi elementu środtytułu.
    /// </summary>
    [ElementName("srodtytul", TextAlignment.Default)]
    public sealed class Srodtytul : SectionElement
    {
        /// <summary>
        /// Tworzy nową instancję obiektu środtytuł.
        /// </summary>
        /// <param name="element">Obiekt XML źródła.</param>
        public Srodtytul(XElement element, LegalActBuilder builder)
            : base("srodtytul", element, builder)
        {
        }

        /// <summary>
        /// Ustawia formatowanie elementu.
        /// </summary>
        public override void SetElementFormatting()
        {
            // The configured format is used only when it exists and is bold. A non-bold or missing
            // one is replaced by the built-in default, so this element is always formatted bold.
            if (Builder.Options.Srodtytul.IsNotNull())
            {
                if (!Builder.Options.Srodtytul.IsBold)
                {
                    SetDefaultFormatting();
                }
                else
                {
                    Format = Builder.Options.Srodtytul;
                }
            }
            else
            {
                SetDefaultFormatting();
            }
            // Format is set directly and applied without prepareFormatting, so the alignment this
            // element reports is not recalculated here.
            ApplyElementFormatting();
        }

        private void SetDefaultFormatting()
        {
            // The built-in default is centred, bold, without caps, with normal line spacing and 6
            // points before and after.
            Format = new ElementFormatting
            {
                Alignment = TextAlignment.Center,
                FirstLineIndent = 0,
                IsBold = true,
                IsCaps = false,
                KeepTogether = false,
                KeepWithNext = false,
                LeftIndent = 0,
                LeftIndentWithPrior = false,
                LineSpacing = LineSpacingValue.Normal,
                RightIndent = 0,
                SpaceAfter = 6,
                SpaceBefore = 6
            };
        }

    }
}
