/*
 * Renders one "artykul" XML element as a numbered redaction unit. It supplies a default format
 * with a bold "Art." number, takes its formatting from Builder.Options.Artykul and writes the
 * number through the base class. Before the number is written, the element's "symbol-wysrodkowany"
 * attribute can move the number to InDocumentRedactionMiddle.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System;
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;

    [ElementName("artykul")]
    public sealed class Artykul : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Builds a new object on each read, so a caller that changes the result does not alter
        /// later defaults. The number is bold, with "Art." before it and "." after it.
        /// </summary>
        public override RedactionElementFormatting DefaultFormatting {
            get {
                return new RedactionElementFormatting {
                    Alignment = TextAlignment.JustifyBothSides,
                    FirstLineIndent = -0.4,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.6,
                    RightIndent = 0,
                    LeftIndentWithPrior = true,
                    NrPosition = NumberPosition.InDocumentRedactionBefore,
                    NrIsBold = true,
                    NrPrefix = "Art.",
                    NrPostfix = ".",
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public Artykul(XElement element, LegalActBuilder builder)
            : base("artykul", element, builder) {
        }
        #endregion

        #region Metody

        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// With true, Builder.Options.Artykul goes to ApplyElementFormatting as it is. With false,
        /// Format takes that same object, or DefaultFormatting when the option is null.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            if (useApplyFormatting) {
                this.ApplyElementFormatting(this.Builder.Options.Artykul);
            } else {
                this.Format = this.Builder.Options.Artykul ?? this.DefaultFormatting;
            }
        }

        /// <summary>
        /// When GetNumber yields null, no number is written at all.
        /// </summary>
        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                try {
                    // The attribute is read with "nie" as its fallback. If it equals
                    // NumberAlignmentAttribute.GetValue(true), the position switches to middle.
                    // Any exception is swallowed and the number is still written with the
                    // unchanged position. One such case is Format not being a
                    // RedactionElementFormatting, since the as cast then yields null.
                    if ((this.Format as RedactionElementFormatting).NrPosition !=
                           NumberPosition.InDocumentRedactionMiddle &&
                        this.Element.Attribute("symbol-wysrodkowany").Value("nie") ==
                        NumberAlignmentAttribute.GetValue(true)) {
                        (this.Format as RedactionElementFormatting).NrPosition =
                            NumberPosition.InDocumentRedactionMiddle;
                    }
                }
                catch {
                    // ignored
                }

                this.ExecuteNumber(refChild, number);
            }
        }

        #endregion
    }
}
