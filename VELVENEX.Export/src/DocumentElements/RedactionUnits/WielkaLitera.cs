/*
 * Renders a "wielka-litera" element as a numbered redaction unit whose default number is bold and
 * followed by ".". Formatting is taken from Builder.Options.WielkaLitera. The number comes from
 * the base GetNumber, which this class does not override, and is written by the base
 * ExecuteNumber.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using System;

    /// <summary>
    /// The attribute and the base constructor carry the same element name string.
    /// </summary>
    [ElementName("wielka-litera")]
    public sealed class WielkaLitera : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new object on each read, so changes to one result leave the defaults intact.
        /// There is no prefix.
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
                    NrPrefix = string.Empty,
                    NrPostfix = ".",
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public WielkaLitera(XElement element, LegalActBuilder builder)
            : base("wielka-litera", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// With true, Options.WielkaLitera goes unchanged to ApplyElementFormatting, even when it
        /// is null. With false, Format takes that option or, when it is null, DefaultFormatting.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            if (useApplyFormatting) {
                this.ApplyElementFormatting(this.Builder.Options.WielkaLitera);
            } else {
                this.Format = this.Builder.Options.WielkaLitera ?? this.DefaultFormatting;
            }
        }

        /// <summary>
        /// When the base GetNumber returns null, no number is written and the method does nothing.
        /// </summary>
        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        #endregion
    }
}
