using System;
using System.Collections.Generic;

using DevExpress.XtraRichEdit;

using VELVENEX.Editor.Core.DocumentModel;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    /// <summary>
    /// Stanowi element opisujący załącznik.
    /// </summary>
    internal class AttachmentElement : DocumentElement
    {
        /// <summary>
        /// Pobiera rodzaj elementu dokumentu.
        /// </summary>
        public override DocumentElementType ElementType
        {
            // Has no text runs; the element stands for the attachment as a whole.
            get { return DocumentElementType.Attachment; }
        }

        public override PieceTable PieceTable
        {
            get { return null; }
        }

        public override DocumentRange Range
        {
            get { return null; }
        }

        /// <summary>
        /// The attachment number as given to the constructor; it may be replaced within the
        /// assembly.
        /// </summary>
        public string Number { get; internal set; }

        /// <summary>
        /// Pobiera tekst elementu redakcyjnego.
        /// </summary>
        public override string Text
        {
            // A fixed marker text, not the content of the document.
            get { return "[zalacznik]"; }
        }

        public bool IsConsolidation { get; internal set; }

        /// <summary>
        /// Tworzy instancję klasy.
        /// </summary>
        /// <param name="parentDocument">Dokument.</param>
        /// <param name="nr">Numer załącznika.</param>
        public AttachmentElement(ModelDocument parentDocument, string nr)
            : base(parentDocument)
        {
            Number = nr;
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
