/*
 * Maps the "litera" element to a paragraph whose number is plain and followed by ")". Formatting
 * comes from Builder.Options.Litera: the parameterless SetElementFormatting applies it, while
 * passing false only stores it in Format, using the built-in defaults when the options are null.
 * ExecuteNumber writes the number only when GetNumber returns one.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using System;

    [ElementName("litera")]
    public sealed class Litera : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// A new object is built on every read, so changing it leaves later defaults alone; the
        /// first line hangs 0.4 left of the 0.6 indent, starting at 0.2.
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
                    NrIsBold = false,
                    NrPrefix = string.Empty,
                    NrPostfix = ")",
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public Litera(XElement element, LegalActBuilder builder)
            : base("litera", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        public override void SetElementFormatting(bool useApplyFormatting) {
            // Options are applied as they are, even when null; defaults are used only on the
            // stored branch.
            if (useApplyFormatting) {
                this.ApplyElementFormatting(this.Builder.Options.Litera);
            } else {
                // Unlike the dash units, ProbablyEmpty options are kept here.
                this.Format = this.Builder.Options.Litera ?? this.DefaultFormatting;
            }
        }

        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            // With a null number nothing is written for this element.
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        #endregion
    }
}
