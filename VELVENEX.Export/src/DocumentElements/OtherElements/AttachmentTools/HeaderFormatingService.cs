/*
 * Sets the paragraph format of an attachment header: left and right indents, line spacing, spacing
 * before and after, first-line indent and alignment. The current overload places the header so
 * that its widest line, measured in the header font, ends a fixed distance before the right edge
 * of the text area on the attachment's paper. It reads the lines through
 * AnalyzeAttachmentHeaderNodes and measures them with TextToLinesSpliter. The obsolete overload
 * instead stores the builder in a field and lets SetHeaderLeftIndent shift the indent by the
 * difference between the page sides.
 */
namespace VELVENEX.Export.DocumentElements.OtherElements.AttachmentTools
{
    using Solmeren.Common.Attributes;
    using Solmeren.Common.LegalActXml;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using Aspose.Words;
    using CommonShared.Enumerations;
    using VELVENEX.Export.Stampers;
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    internal class HeaderFormatingService : IDisposable
    {
        /// <summary>
        /// This field is set only by the obsolete SetHeaderFormatting overload and is read by
        /// SetHeaderLeftIndent, so that overload has to run first.
        /// </summary>
        private LegalActBuilder Builder;
        public const float CONST = 40f;

        /// <summary>
        /// Flattens the header into text lines. Each text node starts a new entry, except that a
        /// text node right after an "nbsp" element is joined to the last entry with a space, so
        /// "A", nbsp, "B" gives ["A B"]. "fragment" children are walked recursively, and the shared
        /// out flag carries their final nbsp state back, so an nbsp that closes a fragment joins
        /// the text after it. Other elements and their text are skipped.
        /// </summary>
        private void AnalyzeAttachmentHeaderNodes(XElement e, ref List<string> textTable, out bool addToPrevious)
        {
            addToPrevious = false;
            foreach (XNode node in e.Nodes())
            {
                if (node.NodeType == XmlNodeType.Text)
                {
                    if (addToPrevious)
                    {
                        addToPrevious = false;
                        string str = textTable[textTable.Count - 1] + " " + node.Value("");
                        textTable[textTable.Count - 1] = str;
                    }
                    else
                    {
                        textTable.Add(node.Value(""));
                    }
                }
                else if ((node.NodeType == XmlNodeType.Element) && ((XElement) node).Name.LocalName.Equals("nbsp"))
                {
                    addToPrevious = true;
                }
                else if ((node.NodeType == XmlNodeType.Element) && ((XElement) node).Name.LocalName.Equals("fragment"))
                {
                    this.AnalyzeAttachmentHeaderNodes((XElement) node, ref textTable, out addToPrevious);
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Without a "do-aktu" child, or in legislator apply-formatting mode, the configured left
        /// indent is used as it is. Otherwise the orientation is landscape only when the
        /// "podzial-strony" element found has orientacja set to landscape. The paper is A3 only
        /// when "rozmiar-papieru" is exactly "A3", and A4 in every other case, including when the
        /// attribute is missing.
        /// </summary>
        public ParagraphFormat SetHeaderFormatting(ParagraphFormat format, LegalActBuilder builder, XElement attachmentXml)
        {
            XElement childElement = attachmentXml.GetChildElement(new string[] { "do-aktu" });
            if (!childElement.IsNotNull() || builder.IsLegislatorApplyFormatingMode)
            {
                format.LeftIndent = builder.Options.Zalacznik.LeftIndent.CentimetersToPoints();
            }
            else
            {
                PageOrientationOptions orientation;
                XElement anyElement = attachmentXml.GetAnyElement(new string[] { "podzial-strony" });
                if (anyElement.IsNotNull() && anyElement.Attribute("orientacja").Value().Equals(Solmeren.Common.LegalActXml.OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape)))
                {
                    orientation = PageOrientationOptions.Landscape;
                }
                else
                {
                    orientation = PageOrientationOptions.Portrait;
                }
                PaperKindSizeAttribute attribute = new PaperKindSizeAttribute((attachmentXml.Attribute("rozmiar-papieru").Value("A4") == "A3") ? PaperKind.A3 : PaperKind.A4, orientation);
                // A missing header size or family is written back into the shared options, so
                // later headers and AttachmentTitleGenerator see the legal act values as well.
                if (builder.Options.Zalacznik.HeaderFontSize == 0)
                {
                    builder.Options.Zalacznik.HeaderFontSize = builder.Options.LegalActFormatting.FontSize;
                }
                if (builder.Options.Zalacznik.HeaderFontFamily.IsNullOrEmpty())
                {
                    builder.Options.Zalacznik.HeaderFontFamily = builder.Options.LegalActFormatting.FontFamily;
                }
                // The text width is the paper width converted from centimetres, minus the current
                // section's left and right margins.
                double textWidth = attribute.Width.CentimetersToPoints() - (builder.CurrentSection.PageSetup.LeftMargin + builder.CurrentSection.PageSetup.RightMargin);
                TextToLinesSpliter spliter = new TextToLinesSpliter();
                List<string> headerLines = new List<string>();
                bool addToPrevious = false;
                this.AnalyzeAttachmentHeaderNodes(childElement, ref headerLines, out addToPrevious);
                double maxTextLineWidth = spliter.GetMaxTextLineWidth(spliter.GetFont(builder.Options.Zalacznik.HeaderFontFamily), headerLines.ToArray(), builder.Options.Zalacznik.HeaderFontSize);
                // The widest line ends 40 points short of the text width. For example, a paper
                // width of 595 points and margins summing to 142 give a text width of 453, and a
                // widest line of 200 points then gives a left indent of 453 - 240 = 213.
                format.LeftIndent = textWidth - (maxTextLineWidth + 40.0);
            }
            // Both branches get the right indent, line spacing, spacing before and after, and a
            // zero first-line indent.
            format.RightIndent = builder.Options.Zalacznik.RightIndent.CentimetersToPoints();
            format.LineSpacing = DocumentElement.GetLineSpacing(builder.Options.Zalacznik.LineSpacing);
            format.SpaceAfter = builder.Options.Zalacznik.SpaceAfter;
            format.SpaceBefore = builder.Options.Zalacznik.SpaceBefore;
            format.FirstLineIndent = 0.0;
            // Legislator mode always aligns left. Otherwise the configured alignment is mapped,
            // and any unlisted value leaves the format's alignment as it was.
            if (builder.IsLegislatorApplyFormatingMode)
            {
                format.Alignment = ParagraphAlignment.Left;
                return format;
            }
            switch (builder.Options.Zalacznik.Alignment)
            {
                case TextAlignment.Left:
                    format.Alignment = ParagraphAlignment.Left;
                    return format;

                case TextAlignment.Center:
                    format.Alignment = ParagraphAlignment.Center;
                    return format;

                case TextAlignment.Right:
                    format.Alignment = ParagraphAlignment.Right;
                    return format;

                case TextAlignment.Justified:
                    format.Alignment = ParagraphAlignment.Justify;
                    return format;
            }
            return format;
        }

        /// <summary>
        /// This overload takes the formatting and the orientation string from the caller and stores
        /// the builder for SetHeaderLeftIndent, which sets the left indent itself.
        /// </summary>
        [Obsolete]
        public ParagraphFormat SetHeaderFormatting(ParagraphFormat format, LegalActBuilder builder, AttachmentElementFormatting atElementFormating, string pageOrientation)
        {
            this.Builder = builder;
            bool leftIndent = true;
            this.SetHeaderLeftIndent(ref format, ref leftIndent, pageOrientation, atElementFormating);
            if (leftIndent)
            {
                format.LeftIndent = atElementFormating.LeftIndent.CentimetersToPoints();
            }
            format.RightIndent = atElementFormating.RightIndent.CentimetersToPoints();
            format.LineSpacing = DocumentElement.GetLineSpacing(atElementFormating.LineSpacing);
            format.SpaceAfter = atElementFormating.SpaceAfter;
            format.SpaceBefore = atElementFormating.SpaceBefore;
            format.FirstLineIndent = 0.0;
            if (builder.IsLegislatorApplyFormatingMode)
            {
                format.Alignment = ParagraphAlignment.Left;
                return format;
            }
            switch (atElementFormating.Alignment)
            {
                case TextAlignment.Left:
                    format.Alignment = ParagraphAlignment.Left;
                    return format;

                case TextAlignment.Center:
                    format.Alignment = ParagraphAlignment.Center;
                    return format;

                case TextAlignment.Right:
                    format.Alignment = ParagraphAlignment.Right;
                    return format;

                case TextAlignment.Justified:
                    format.Alignment = ParagraphAlignment.Justify;
                    return format;
            }
            return format;
        }

        /// <summary>
        /// The orientation value "Portait" keeps the configured indent, and any other value,
        /// including null, adds the section's long side minus its short side. For example, on a
        /// landscape section of 842 by 595 points with a 2 cm indent, the result is 247 plus about
        /// 56.7 points.
        /// </summary>
        private void SetHeaderLeftIndent(ref ParagraphFormat format, ref bool _leftIndent, string orientation, AttachmentElementFormatting atElementFormating)
        {
            double sizeDifference = 0.0;
            if (this.Builder.CurrentSection.PageSetup.Orientation == Orientation.Landscape)
            {
                if (orientation == Solmeren.Common.LegalActXml.OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Portait))
                {
                    format.LeftIndent = atElementFormating.LeftIndent.CentimetersToPoints();
                    _leftIndent = false;
                    return;
                }
                sizeDifference = this.Builder.CurrentSection.PageSetup.PageWidth - this.Builder.CurrentSection.PageSetup.PageHeight;
            }
            else
            {
                // A portrait attachment on a portrait section uses just the configured indent.
                if (orientation == Solmeren.Common.LegalActXml.OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Portait))
                {
                    format.LeftIndent = atElementFormating.LeftIndent.CentimetersToPoints();
                    _leftIndent = false;
                    return;
                }
                // Otherwise on a portrait section the height-minus-width difference is added.
                sizeDifference = this.Builder.CurrentSection.PageSetup.PageHeight - this.Builder.CurrentSection.PageSetup.PageWidth;
            }
            format.LeftIndent = sizeDifference + atElementFormating.LeftIndent.CentimetersToPoints();
            _leftIndent = false;
        }
    }
}
