/*
 * Formats and renders the "ustep" redaction unit. Formatting comes from Builder.Options.Ustep,
 * with DefaultFormatting used only on the non-applying path. Execute first tries a special path
 * for a unit that opens its parent Artykul or Paragraf when the parent's number is on the left.
 * That path writes the number and content into the parent's current paragraph. Otherwise it falls
 * back to base.Execute.
 */
using System;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using System.Xml.Linq;

namespace VELVENEX.Export.DocumentElements.RedactionUnits
{
    [ElementName("ustep", TextAlignment.Left)]
    public sealed class Ustep : RedactionElement
    {
        /// <summary>
        /// A new instance is built on every read, so callers can change it without affecting later
        /// reads. The first line starts 0.40 left of the 0.60 body indent, which hangs the number
        /// (suffixed with ".").
        /// </summary>
        public override RedactionElementFormatting DefaultFormatting
        {
            get
            {
                return new RedactionElementFormatting
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = -0.40,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0.60,
                    RightIndent = 0,
                    LeftIndentWithPrior = true,
                    NrPosition = NumberPosition.Left,
                    NrIsBold = false,
                    NrPrefix = string.Empty,
                    NrPostfix = ".",
                    LineSpacing = LineSpacingValue.Single,
                    SpaceAfter = 0,
                    SpaceBefore = 0
                };
            }
        }

        public Ustep(XElement element, LegalActBuilder builder)
            : base("ustep", element, builder)
        {
        }

        public override void SetElementFormatting()
        {
            SetElementFormatting(true);
        }

        public override void SetElementFormatting(bool useApplyFormatting)
        {
            RedactionElementFormatting formatting = Builder.Options.Ustep;

            // In the applying path, the options value goes straight to ApplyElementFormatting. The
            // fallback to DefaultFormatting applies only when the formatting is stored in Format.
            if (useApplyFormatting)
            {
                ApplyElementFormatting(formatting);
                return;
            }

            formatting = formatting ?? DefaultFormatting;
            Format = formatting;
        }

        public override void ExecuteNumber(Paragraph refChild)
        {
            var numberNodes = GetNumber();
            // When GetNumber returns null, no number is written.
            if (numberNodes.IsNotNull())
            {
                ExecuteNumber(refChild, numberNodes);
            }
        }

        public override DocumentElement Execute()
        {
            // base.Execute runs only when the special first-in-parent path did not render the
            // element.
            bool isExecuted = ExecuteFirstInArticleOrParagraph();
            if (!isExecuted)
            {
                base.Execute();
            }
            return this;
        }

        #region Private Methods

        private bool ExecuteFirstInArticleOrParagraph()
        {
            bool isExecuted = false;
            /// jeżeli element jest pierwszy w Artykule lub Paragrafie 
            /// to żadne poprzedzające przypisy nie powinny go zmieniać
            if (Parent is Artykul || Parent is Paragraf)
            {
                // The unit must have an XML parent, because the scan below walks the parent's
                // child nodes.
                if (ParentNumberPosition == NumberPosition.Left && Element.IsNotNull() && Element.Parent.IsNotNull())
                {
                    // Skips leading text nodes that are only whitespace. It stops at the first
                    // element or non-blank text, and ends as null if every child is blank text.
                    XNode xNodeParent = Element.Parent.FirstNode;
                    while (xNodeParent.IsNotNull())
                    {
                        if (!(xNodeParent is XText) || string.Empty != (xNodeParent as XText).Value.Trim())
                        {
                            break;
                        }
                        xNodeParent = xNodeParent.NextNode;
                    }
                    // True when the node directly before this element is a "przypis" element and
                    // the parent's first meaningful child is also "przypis". Example: children
                    // [whitespace, przypis, ustep] make this true. Whitespace between the przypis
                    // and ustep makes PreviousNode a text node, so this is false.
                    bool isSecondFootnote = Element.PreviousNode.IsNotNull() && (Element.PreviousNode as XElement).IsNotNull()
                        && (Element.PreviousNode as XElement).Name.LocalName == "przypis"
                        && xNodeParent.IsNotNull() && (xNodeParent as XElement).IsNotNull() && (xNodeParent as XElement).Name.LocalName == "przypis";
                    if (xNodeParent == Element || isSecondFootnote)
                    {
                        // The formatting is stored without being applied and the number is forced
                        // to the left. The number runs are then appended to
                        // Builder.CurrentParagraph instead of a new paragraph, so the unit
                        // continues the parent's line. StartParagraph is set before ExecuteNodes
                        // so that the comparative formatting covers this paragraph.
                        SetElementFormatting(false);
                        RedactionElementFormat.NrPosition = NumberPosition.Left;
                        var numberNodes = GetNumber();
                        if (numberNodes.IsNotNull())
                        {
                            foreach (Node n in numberNodes)
                            {
                                Builder.CurrentParagraph.Runs.Add(n);
                            }
                        }
                        StartParagraph = Builder.CurrentParagraph;
                        ExecuteNodes();
                        SetComparativeFormatting();
                        isExecuted = true;
                    }
                }
            }
            // False tells Execute to fall back to base.Execute.
            return isExecuted;
        }

        #endregion
    }
}
