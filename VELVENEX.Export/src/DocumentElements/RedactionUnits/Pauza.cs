/*
 * Lays out the "pauza" element: default formatting, formatting taken from the builder's Tiret
 * options, and number output. It follows the same pattern as CyfraRzymska, except that its number
 * is neither bold nor followed by any postfix.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System.Xml.Linq;
using System;

namespace VELVENEX.Export.DocumentElements.RedactionUnits
{
    [ElementNameAttribute("pauza")]
    public sealed class Pauza : RedactionElement
    {

        /// <summary>
        /// A new instance is built per read, with a hanging indent of -0.4 inside a 0.6 left indent
        /// and an empty prefix and postfix around a non-bold number.
        /// </summary>
        public override RedactionElementFormatting DefaultFormatting
        {
            get
            {
                return new RedactionElementFormatting
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = -0.4,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.6,
                    RightIndent = 0.0,
                    LeftIndentWithPrior = true,
                    NrPosition = NumberPosition.Auto,
                    NrIsBold = false,
                    NrPrefix = string.Empty,
                    NrPostfix = string.Empty,
                    LineSpacing = LineSpacingValue.Line1,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0,
                };
            }
        }

        public Pauza(XElement element, LegalActBuilder builder)
            : base("pauza", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            SetElementFormatting(true);
        }

        public override void SetElementFormatting(bool useApplyFormatting)
        {
            // The option set read here is Tiret, not one named after this element. True applies it
            // through ApplyElementFormatting; false assigns it to Format, or DefaultFormatting
            // when it is null.
            if (useApplyFormatting)
            {
                ApplyElementFormatting(Builder.Options.Tiret);
            }
            else
            {
                Format = Builder.Options.Tiret ?? DefaultFormatting;
            }
        }

        public override void ExecuteNumber(Paragraph refChild)
        {
            Node[] number = GetNumber();
            // Skips number output when GetNumber returns null.
            if (number.IsNotNull())
            {
                ExecuteNumber(refChild, number);
            }
        }
    }
}
