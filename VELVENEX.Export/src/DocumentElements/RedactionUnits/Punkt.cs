/*
 * Renders a "punkt" element whose default number has a ")" postfix, with formatting from
 * Builder.Options.Punkt. Execute has a separate path for an element that is the first node inside
 * an Ustep or Paragraf parent whose number sits before the text. In that case the number and
 * content are written into the builder's current paragraph; in all other cases the base Execute
 * does the work.
 */
namespace VELVENEX.Export.DocumentElements.RedactionUnits {
    using System.Xml.Linq;
    using Aspose.Words;
    using Solmeren.Common.Extensions;
    using CommonShared.Attributes;
    using CommonShared.Enumerations;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using System;

    [ElementName("punkt")]
    public sealed class Punkt : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new object on each read. The number is not bold, has no prefix and takes ")"
        /// after it.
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

        public Punkt(XElement element, LegalActBuilder builder)
            : base("punkt", element, builder) {
        }
        #endregion

        #region Metody
        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// With true, Options.Punkt is passed straight to ApplyElementFormatting, even when it is
        /// null. With false, Format is that option, or DefaultFormatting when it is null.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            if (useApplyFormatting) {
                this.ApplyElementFormatting(this.Builder.Options.Punkt);
            } else {
                this.Format = this.Builder.Options.Punkt ?? this.DefaultFormatting;
            }
        }

        public override void ExecuteNumber(Paragraph refChild) {
            // Applies the Remove extension with ")" to ElementNumber and stores the result back,
            // so anything reading ElementNumber afterwards sees the changed value.
            // DefaultFormatting supplies ")" as NrPostfix.
            this.ElementNumber = this.ElementNumber.Remove(")");

            var number = this.GetNumber();
            if (number.IsNotNull()) {
                this.ExecuteNumber(refChild, number);
            }
        }

        /// <summary>
        /// If ExecuteFirstInSubParagraph handled the element, the base Execute is skipped so
        /// nothing is written twice.
        /// </summary>
        public override DocumentElement Execute() {
            if (this.ExecuteFirstInSubParagraph() == false) {
                base.Execute();
            }

            return this;
        }

        private bool ExecuteFirstInSubParagraph() {
            if (this.Parent is Ustep || this.Parent is Paragraf) {
                // Here the test reads ParentNumberPosition rather than a builder option. The
                // element must be its parent's FirstNode, and FirstNode also counts text nodes, so
                // leading text defeats the check.
                if (this.ParentNumberPosition == NumberPosition.InDocumentRedactionBefore
                    && this.Element.IsNotNull()
                    && this.Element.Parent.IsNotNull()
                    && this.Element.Parent.FirstNode == this.Element) {
                    // This follows the same inline path as the Paragraf first-in-article case.
                    // Format is set without ApplyElementFormatting, the position is forced to
                    // before, the number runs join Builder.CurrentParagraph, and that paragraph
                    // becomes StartParagraph. Unlike Paragraf, no bookmark is inserted before
                    // ExecuteNodes.
                    this.SetElementFormatting(false);
                    this.RedactionElementFormat.NrPosition = NumberPosition.InDocumentRedactionBefore;
                    Node[] number = this.GetNumber();
                    if (number.IsNotNull()) {
                        foreach (Node node in number) {
                            this.Builder.CurrentParagraph.Runs.Add(node);
                        }

                    }
                    this.StartParagraph = this.Builder.CurrentParagraph;
                    this.ExecuteNodes();
                    this.SetComparativeFormatting();
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
