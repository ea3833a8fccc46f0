/*
 * Renders a "popiatne-tiret" element, numbered by a fixed dash marker rather than a counted value.
 * Formatting comes from Builder.Options.PopiatneTiret, or from DefaultFormatting when that option
 * is null or ProbablyEmpty. ExecuteNumber passes the marker produced by the overridden GetNumber
 * to the base ExecuteNumber along with the reference paragraph.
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

    [ElementName("popiatne-tiret")]
    public sealed class PopiatneTiret : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new instance per read. The marker is not bold and has an empty prefix and
        /// postfix.
        /// </summary>
        public override RedactionElementFormatting DefaultFormatting {
            get {
                return new RedactionElementFormatting {
                    Alignment = TextAlignment.JustifyBothSides,
                    FirstLineIndent = -0.65,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.75,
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

        public PopiatneTiret(XElement element, LegalActBuilder builder)
            : base("popiatne-tiret", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// Choosing the fallback before the branch means neither ApplyElementFormatting nor Format
        /// can receive a null or ProbablyEmpty option from this method.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            var redactionElementFormatting = this.Builder.Options.PopiatneTiret;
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
        /// Kept for the base contract. GetNumber here always yields exactly one run, so the branch
        /// is always taken.
        /// </summary>
        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        /// <summary>
        /// The parameters are not read. In IsLegislatorApplyFormatingMode the marker is the
        /// GetNumberFormat value for RedactionalUnit.Pietatiret. Otherwise it is five hyphens. A
        /// non-breaking space (U+00A0) closes either form so the marker stays joined to the
        /// following text. In plain mode the result is "-----" plus U+00A0, six characters.
        /// </summary>
        protected override Node[] GetNumber(string prefix = null, string postfix = null, bool? isBold = null, NumberPosition? position = null) {
            if (this.Builder.IsLegislatorApplyFormatingMode) {
                return new Node[] { new Run(this.Builder.Document, RedactionalUnitExtensions.GetNumberFormat(RedactionalUnit.Pietatiret).Value + '\u00A0') };
            }

            return new Node[] { new Run(this.Builder.Document, string.Format("{0}{1}{2}{3}{4}{5}", "-", "-", "-", "-", "-", '\u00A0')) };
        }

        #endregion
    }
}
