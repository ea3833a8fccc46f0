/*
 * Lays out an element named "cyfra-rzymska": it supplies default paragraph formatting, takes
 * formatting from the builder's CyfraRzymska options, and writes its number into a given
 * paragraph. When those options are null, the non-applying formatting path falls back to
 * DefaultFormatting.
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
    [ElementNameAttribute("cyfra-rzymska")]
    public sealed class CyfraRzymska : RedactionElement
    {
        /// <summary>
        /// A new object is built on every read, so a caller can change it without affecting later
        /// reads. The negative first-line indent set against a 0.6 left indent gives a hanging
        /// layout, with the number printed bold and followed by a period.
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
                    NrIsBold = true,
                    NrPrefix = string.Empty,
                    NrPostfix = ".",
                    LineSpacing = LineSpacingValue.Line1,
                    SpaceAfter = 0.0,
                    SpaceBefore = 0.0,
                };
            }
        }

        public CyfraRzymska(XElement element, LegalActBuilder builder)
            : base("cyfra-rzymska", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            SetElementFormatting(true);
        }

        public override void SetElementFormatting(bool useApplyFormatting)
        {
            // With true the options go through ApplyElementFormatting; with false they replace
            // Format directly, or DefaultFormatting is used when no options are set.
            if (useApplyFormatting)
            {
                ApplyElementFormatting(Builder.Options.CyfraRzymska);
            }
            else
            {
                Format = Builder.Options.CyfraRzymska ?? DefaultFormatting;
            }
        }

        public override void ExecuteNumber(Paragraph refChild)
        {
            Node[] number = GetNumber();
            // Nothing is written when GetNumber returns null.
            if (number.IsNotNull())
            {
                ExecuteNumber(refChild, number);
            }
        }
    }
}
