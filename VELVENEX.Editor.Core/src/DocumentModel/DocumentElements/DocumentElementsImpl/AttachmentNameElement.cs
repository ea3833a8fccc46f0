using System;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraRichEdit.Services;
using VELVENEX.Editor.Core.DocumentModel;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    /// <summary>
    /// Stanowi element opisujący nazwe aktu.
    /// </summary>
    internal class AttachmentNameElement : DocumentElement
    {
        /// <summary>
        /// Tabela dzieląca tekst na fragmenty opisujące znakami.
        /// </summary>
        private PieceTable m_PieceTable;

        /// <summary>
        /// Pobiera indeks ostatniego fragmentu dokumentu.
        /// </summary>
        public RunIndex LastRunIndex { get; private set; }

        /// <summary>
        /// Pobiera rodzaj elementu dokumentu.
        /// </summary>
        public override DocumentElementType ElementType
        {
            // The actual name is kept in NameText; Text returns only a fixed marker.
            get { return DocumentElementType.AttachmentName; }
        }

        public override PieceTable PieceTable
        {
            get { return m_PieceTable; }
        }

        public override DocumentRange Range
        {
            get { return null; }
        }

        /// <summary>
        /// Pobiera tekst elementu.
        /// </summary>
        public override string Text
        {
            get { return "[do-aktu]"; }
        }

        /// <summary>
        /// Pobiera tekst elementu redukcji w dokumencie.
        /// </summary>
        public string NameText { get; private set; }

        /// <summary>
        /// Inicjuje nową instancję klasy.
        /// </summary>
        /// <param name="parentDocument">Dokument.</param>
        /// <param name="name">Nazwa załącznika</param>
        public AttachmentNameElement(ModelDocument parentDocument, string name)
            : base(parentDocument)
        {
            // The name is stored before the piece table lookup, so it is kept even if that lookup
            // fails.
            NameText = name;
            try
            {
                // Takes the piece table of the first paragraph; an empty document or any failure
                // here leaves it null.
                if (Document.InnerDocument.Paragraphs.Count > 0)
                {
                    DevExpress.XtraRichEdit.API.Native.Paragraph paragraph = Document.InnerDocument.Paragraphs[0];
                    this.m_PieceTable = (paragraph as NativeParagraph).InnerParagraph.PieceTable;
                }
            }
            catch  
            {

            }
        }

        /// <summary>
        /// Tworzy indeks ostatniego fragmentu dokumentu.
        /// </summary>
        /// <param name="index">Indeks fragmentu redakcyjnego.</param>
        public void SetLastRunIndex(RunIndex index)
        {
            // Stored as given, with no check against the piece table.
            LastRunIndex = index;
        }

        /// <summary>
        /// Zwraca kolekcje fragmentów tekstu.
        /// </summary>
        /// <returns>Kolekcja fragmentów tekstu.</returns>
        public override IList<TextRunBase> GetRuns()
        {
            return null;
        }
    }
}
