/*
 * Renders a "paragraf" XML element with a bold "§" number, formatting from
 * Builder.Options.Paragraf, and numbering through the base class. The "symbol-wysrodkowany"
 * attribute can switch the number to InDocumentRedactionMiddle, but only while the builder has no
 * RedactionSettings. Execute has a separate path for the first child of an Artykul whose
 * configured number position is InDocumentRedactionBefore. In that case the number and content go
 * into the builder's current paragraph instead of through the base Execute.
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

    [ElementName("paragraf")]
    public sealed class Paragraf : RedactionElement {
        #region Konstruktory

        /// <summary>
        /// Returns a new object on each read. It differs from the Artykul defaults only in its "§"
        /// prefix.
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
                    NrPrefix = "§",
                    NrPostfix = ".",
                    LineSpacing = LineSpacingValue.OnLine,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public Paragraf(XElement element, LegalActBuilder builder)
            : base("paragraf", element, builder) {
        }
        #endregion

        #region Metody

        public override void SetElementFormatting() {
            this.SetElementFormatting(true);
        }

        /// <summary>
        /// With true, the option object is passed to ApplyElementFormatting unchanged, even when it
        /// is null. With false, Format is the option or, when that is null, DefaultFormatting.
        /// </summary>
        public override void SetElementFormatting(bool useApplyFormatting) {
            if (useApplyFormatting) {
                this.ApplyElementFormatting(this.Builder.Options.Paragraf);
            } else {
                this.Format = this.Builder.Options.Paragraf ?? this.DefaultFormatting;
            }
        }

        public override void ExecuteNumber(Paragraph refChild) {
            var number = this.GetNumber();
            if (number.IsNotNull()) {
                try {
                    // The switch to the middle position below happens only when RedactionSettings
                    // is null. Otherwise the attribute is ignored and the current position stays.
                    var isEditor = this.Builder.RedactionSettings.IsNull();
                    if ((this.Format as RedactionElementFormatting).NrPosition !=
                            NumberPosition.InDocumentRedactionMiddle &&
                        this.Element.Attribute("symbol-wysrodkowany").Value("nie") ==
                        NumberAlignmentAttribute.GetValue(true) && isEditor) {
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

        /// <summary>
        /// ExecuteFirstInArticle does all the writing when its conditions hold. Only when it
        /// returns false does the base Execute run, so the element is never rendered by both paths.
        /// </summary>
        public override DocumentElement Execute() {
            if (this.ExecuteFirstInArticle() == false) {
                base.Execute();
            }
            return this;
        }

        private bool ExecuteFirstInArticle() {
            // All conditions must hold: the parent DocumentElement is an Artykul, the Artykul
            // option places numbers before the text, and this XML element is its parent's
            // FirstNode. FirstNode counts text nodes too, so any text node ahead of the element
            // makes the check fail.
            if (this.Parent is Artykul
               && this.Builder.Options.Artykul.NrPosition == NumberPosition.InDocumentRedactionBefore
               && this.Element.IsNotNull()
               && this.Element.Parent.IsNotNull()
               && this.Element.Parent.FirstNode == this.Element) {
                // Format is set directly instead of through ApplyElementFormatting, and the number
                // position is forced to InDocumentRedactionBefore before GetNumber runs. The
                // number runs are then appended to Builder.CurrentParagraph. That paragraph
                // becomes StartParagraph before the bookmark, the child nodes and the comparative
                // formatting are written, so no new paragraph is started here.
                this.SetElementFormatting(false);
                this.RedactionElementFormat.NrPosition = NumberPosition.InDocumentRedactionBefore;
                Node[] number = this.GetNumber();
                if (number.IsNotNull()) {
                    foreach (Node node in number) {
                        this.Builder.CurrentParagraph.Runs.Add(node);
                    }

                }
                this.StartParagraph = this.Builder.CurrentParagraph;
                this.InsertBookmark();
                this.ExecuteNodes();
                this.SetComparativeFormatting();
                return true;
            }

            return false;
        }
        #endregion
    }
}
