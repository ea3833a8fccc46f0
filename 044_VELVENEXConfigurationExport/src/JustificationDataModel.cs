using System;

namespace VELVENEX.Configuration.Export
{
    [Serializable]
    public class AttachmentElementFormatting
    {
        /// <summary>
        /// Formatting for attachments; the justification and binary attachment settings extend it.
        /// </summary>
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
        /// When set, the justification is laid out like an attachment.
        /// </summary>
        public bool LikeAttachment { get; set; }

        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        /// <summary>
        /// Signed values: Condensed is -1, Normal 0, Expanded 1.
        /// </summary>
        public LetterSpacingType LetterSpacing { get; set; }
        
        /// <summary>
        /// When set, the justification is generated together with the main document.
        /// </summary>
        public bool GenerateJustificationWithMainDocument { get; set; }
    }
}
