/*
 * Renders a "poczworne-tiret" element, whose number is a fixed dash marker rather than a counted
 * value. Formatting comes from Builder.Options.PoczworneTiret, with DefaultFormatting as the
 * fallback when that option is null or ProbablyEmpty. ExecuteNumber takes the marker from the
 * overridden GetNumber and passes it to the base ExecuteNumber together with the reference
 * paragraph.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml.Enumerations;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using System;

    [ElementName("poczworne-tiret")]
    public sealed class PoczworneTiret : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new instance on each read. The marker is not bold and has an empty prefix and
        /// postfix.
        /// </summary>
        public override RedactionElementFormatting DefaultFormatting {
            get {
                return new RedactionElementFormatting {
                    Alignment = TextAlignment.JustifyBothSides,
                    FirstLineIndent = -0.55,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.65,
                    RightIndent = 0,
                    LeftIndentWithPrior = true,
                    NrPosition = NumberPosition.InDocumentRedactionBefore,
                    NrIsBold = false,
                    NrPrefix = string.Empty,
                    NrPostfix = string.Empty,
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public PoczworneTiret(XElement element, LegalActBuilder builder)
            : base("poczworne-tiret", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// The fallback is chosen once, before branching. As a result, ApplyElementFormatting and
        /// Format never receive a null or ProbablyEmpty option here.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            var redactionElementFormatting = this.Builder.Options.PoczworneTiret;
            if (redactionElementFormatting.IsNull() || redactionElementFormatting.ProbablyEmpty) {
                redactionElementFormatting = this.DefaultFormatting;
            }
            if (useApplyFormatting) {
                this.ApplyElementFormatting(redactionElementFormatting);
            } else {
                this.Format = redactionElementFormatting;
            }
        }

        /// <summary>
        /// The null check is kept for the base contract. This class's GetNumber always returns one
        /// run.
        /// </summary>
        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        /// <summary>
        /// None of the parameters are read. In IsLegislatorApplyFormatingMode the marker is the
        /// GetNumberFormat value for RedactionalUnit.Ósemkatiret. Otherwise it is four hyphens.
        /// Both forms end with a non-breaking space (U+00A0) so the marker cannot be split from the
        /// text after it. For example, the plain form is "----" followed by U+00A0, five characters
        /// in total.
        /// </summary>
        protected override Node[] GetNumber(string prefix = null, string postfix = null, bool? isBold = null, NumberPosition? position = null) {
            if (this.Builder.IsLegislatorApplyFormatingMode) {
                return new Node[] { new Run(this.Builder.Document, RedactionalUnitExtensions.GetNumberFormat(RedactionalUnit.Ósemkatiret).Value + '\u00A0') };
            }

            return new Node[] { new Run(this.Builder.Document, string.Format("{0}{1}{2}{3}{4}", "-", "-", "-", "-", '\u00A0')) };
        }

        #endregion
    }
}
