/*
 * Renders a "tiret" element with a single-dash marker. Formatting comes from
 * Builder.Options.Tiret, or from DefaultFormatting when that option is null or ProbablyEmpty.
 * Outside IsLegislatorApplyFormatingMode, Execute writes nothing for an element containing a link
 * of the Pmlt type. Every other element goes to the base Execute, and its number comes from the
 * overridden GetNumber through ExecuteNumber.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Common.LegalActXml.Enumerations;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;

    [ElementName("tiret")]
    public sealed class Tiret : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new instance per read. The marker is not bold and has no prefix or postfix.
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
                    NrPostfix = string.Empty,
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public Tiret(XElement element, LegalActBuilder builder)
            : base("tiret", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// The fallback is settled before branching, so both paths get a format that is neither
        /// null nor ProbablyEmpty.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            var redactionElementFormatting = this.Builder.Options.Tiret;
            if (redactionElementFormatting.IsNull() || redactionElementFormatting.ProbablyEmpty) {
                redactionElementFormatting = this.DefaultFormatting;
            }
            if (useApplyFormatting) {
                this.ApplyElementFormatting(redactionElementFormatting);
            } else {
                this.Format = redactionElementFormatting;
            }
        }

        public override DocumentElement Execute() {
            // The search covers all descendants at any depth. It matches the local name "link"
            // together with a "typ" attribute equal to
            // TypeAttribute.GetValue(LinkTypeValues.Pmlt). One match is enough to return this
            // without base.Execute, so neither the marker nor the content reaches the document.
            // When Element is null or the builder is in IsLegislatorApplyFormatingMode, the check
            // is skipped and the tiret is always rendered.
            if (this.Element.IsNotNull() && !this.Builder.IsLegislatorApplyFormatingMode) {
                IEnumerable<XElement> link = this.Element.Descendants().Where(x => x.Name.LocalName == "link" && x.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.Pmlt));
                if (link.Count() > 0) {
                    return this;
                }
            }

            return base.Execute();
        }

        /// <summary>
        /// The null check follows the base contract. GetNumber below always returns one run.
        /// </summary>
        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        /// <summary>
        /// The parameters are unused. In IsLegislatorApplyFormatingMode the marker is the
        /// GetNumberFormat value for RedactionalUnit.Pauzatiret. Otherwise it is one hyphen. A
        /// non-breaking space (U+00A0) follows either way, so the plain result is "-" plus U+00A0.
        /// </summary>
        protected override Node[] GetNumber(string prefix = null, string postfix = null, bool? isBold = null, NumberPosition? position = null) {
            if (this.Builder.IsLegislatorApplyFormatingMode) {
                return new Node[] { new Run(this.Builder.Document, RedactionalUnitExtensions.GetNumberFormat(RedactionalUnit.Pauzatiret).Value + '\u00A0') };
            }

            return new Node[] { new Run(this.Builder.Document, string.Format("{0}{1}", "-", '\u00A0')) };
        }

        #endregion
    }
}
