/*
 * Wraps a rich-edit model table as a document element of type Table. The constructor copies the
 * table's first and last paragraph indices, and the first read of Range turns them into a native
 * range that is then cached. That range is built by invoking a non-public constructor through
 * reflection. Text is a fixed placeholder and GetRuns returns null.
 */
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;
using Table = DevExpress.XtraRichEdit.Model.Table;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    /// <summary>
    /// <para>
    /// Reprezentuje element dokumentu, który jest tabelą.
    /// </para>
    /// <para>
    /// Represents element of <see cref="Document"/>, which is in fact a table 
    /// </para>
    /// </summary>
    internal class TableElement : DocumentElement
    {
        /// <summary>
        /// Both indices stay zero when innerTable is null, so the range then covers paragraph zero
        /// only.
        /// </summary>
        private ParagraphIndex StartParagraphIndex = ParagraphIndex.Zero;
        private ParagraphIndex EndParagraphIndex = ParagraphIndex.Zero;
        /// <summary>
        /// Built lazily by getRange and reused on later reads; it is not rebuilt, since the
        /// paragraph indices never change after construction.
        /// </summary>
        private NativeDocumentRange m_Range = null;

        public int TableIndex { get; private set; }

        public override DocumentElementType ElementType => DocumentElementType.Table;
        /// <summary>
        /// Null when no inner table was given.
        /// </summary>
        public override PieceTable PieceTable => InnerTable?.PieceTable;

        public override DocumentRange Range
        {
            get
            {
                if (m_Range == null)
                {
                    m_Range = getRange();
                }
                return m_Range;
            }
        }

        public Table InnerTable { get; private set; }

        public override string Text
        {
            get
            {
                return "[tabela]";
            }
        }

        public TableElement(ModelDocument parentDocument, Table innerTable, int tableIndex) : base(parentDocument)
        {
            TableIndex = tableIndex;
            InnerTable = innerTable;
            if (InnerTable != null)
            {
                StartParagraphIndex = InnerTable.StartParagraphIndex;
                EndParagraphIndex = InnerTable.EndParagraphIndex;
            }
        }

        public override IList<TextRunBase> GetRuns()
        {
            return null;
        }

        private NativeDocumentRange getRange()
        {
            // The range runs from the start of the table's first paragraph to the end of its last.
            var start = DocumentModelPosition.FromParagraphStart(PieceTable, StartParagraphIndex);
            var end = DocumentModelPosition.FromParagraphEnd(PieceTable, EndParagraphIndex);

            // Looks up the instance constructor that takes a sub-document and two positions,
            // including non-public ones.
            var sub = typeof(NativeDocumentRange).GetConstructor(
                BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new Type[]
                {
                    typeof(NativeSubDocument),
                    typeof(DocumentModelPosition),
                    typeof(DocumentModelPosition)
                },
                null);
            var result = sub.Invoke(new object[] { Document.InnerDocument, start, end });

            // The as cast yields null instead of throwing if the result has another type.
            return result as NativeDocumentRange;
        }

    }
}
