using System;
using System.Collections.Generic;
using System.Text;

using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;
using Paragraph = DevExpress.XtraRichEdit.API.Native.Paragraph;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    /// <summary>
    /// <para>
    /// Reprezentuje element dokumentu, który jest akapitem.
    /// </para>
    /// <para>
    /// Represents element of <see cref="Document"/>, which is a paragraph; its text is read from the runs of the
    /// paragraph, without the paragraph mark.
    /// </para>
    /// </summary>
    public class ParagraphElement : DocumentElement
    {
        public override DocumentElementType ElementType => DocumentElementType.Paragraph;

        /// <summary>
        /// The paragraph of the editor's document.
        /// </summary>
        public Paragraph ParagraphImpl { get; private set; }

        /// <summary>
        /// The paragraph of the document model behind ParagraphImpl; null for a paragraph of another implementation.
        /// </summary>
        public DevExpress.XtraRichEdit.Model.Paragraph InnerParagraph { get; private set; }

        public override PieceTable PieceTable => InnerParagraph?.PieceTable;

        public override DocumentRange Range => ParagraphImpl?.Range;

        public override string Text => GetText();

        public override string NumberingListText
        {
            get
            {
                if (InnerParagraph != null && InnerParagraph.HasNumberingListIndex())
                {
                    return InnerParagraph.GetNumberingListTextEx();
                }
                return string.Empty;
            }
        }

        public ParagraphElement(ModelDocument parentDocument, Paragraph paragraph)
            : base(parentDocument)
        {
            ParagraphImpl = paragraph;
            InnerParagraph = (paragraph as NativeParagraph)?.InnerParagraph;
        }

        public override IList<TextRunBase> GetRuns()
        {
            if (InnerParagraph == null)
            {
                return new List<TextRunBase>();
            }
            return GetRuns(InnerParagraph.FirstRunIndex, InnerParagraph.LastRunIndex);
        }

        public override string GetText()
        {
            var text = new StringBuilder();
            foreach (TextRunBase run in GetRuns())
            {
                text.Append(GetRunText(run));
            }
            return text.ToString().TrimEnd('\r', '\n');
        }

        public override string GetText(int length)
        {
            string text = GetText();
            return length < text.Length ? text.Substring(0, Math.Max(length, 0)) : text;
        }

        /// <summary>
        /// The text with its line breaks turned into spaces.
        /// </summary>
        public override string GetSingleLineText()
        {
            return GetText().Replace("\r\n", " ").Replace('\v', ' ').Replace('\n', ' ').Replace('\r', ' ');
        }
    }
}
