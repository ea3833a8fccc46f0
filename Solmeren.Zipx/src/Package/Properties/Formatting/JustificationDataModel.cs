/*
 * Defines the attachment layout options and two specialised forms: one adds a binary-header
 * switch, the other adds text styling and a generation flag for justification. Both derived types
 * inherit every attachment setting, including indents, spacing, page breaks and fonts. No class
 * here has a static default, so a new instance starts with zeros, false values and null strings.
 */
using System;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public class AttachmentElementFormatting
    {
        public TextAlignment Alignment { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public bool StartFromNewPage { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
        public bool RestartPageNumbering { get; set; }
        public bool MinistryAutoHeader { get; set; }
        public int MinistryAutoHeaderFontSize { get; set; }
        /// <summary>
        /// Body and header fonts; an empty family or a zero size means the document font.
        /// </summary>
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public string HeaderFontFamily { get; set; }
        public int HeaderFontSize { get; set; }
        /// <summary>
        /// When set, the act type in "Załącznik do ..." starts with a capital letter.
        /// </summary>
        public bool UpperFirstLetterLegalActType { get; set; }
    }

    [Serializable]
    public sealed class BinaryAttachmentElementFormatting : AttachmentElementFormatting
    {
        public bool DrawBinaryHeader { get; set; }
    }

    [Serializable]
    public sealed class JustificationElementFormatting : AttachmentElementFormatting
    {
        /// <summary>
        /// The only additions over attachment settings are this flag, bold, caps, letter spacing
        /// and the generation switch.
        /// </summary>
        public bool LikeAttachment { get; set; }

        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public LetterSpacingType LetterSpacing { get; set; }
        
        public bool GenerateJustificationWithMainDocument { get; set; }
    }
}
