using System;
using System.Collections.Generic;

using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using VELVENEX.Editor.Core.DocumentModel;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl
{
    /// <summary>
    /// Stanowi element opisujący podział strony.
    /// </summary>
    internal class PageBreakElement : DocumentElement
    {
        /// <summary>
        /// Pobiera rodzaj elementy dokumentu.
        /// </summary>
        public override DocumentElementType ElementType
        {
            // Carries only the page orientation; no text runs belong to it.
            get { return DocumentElementType.PageBreak; }
        }

        /// <summary>
        /// Pobiera orientacje strony 
        /// </summary>
        public bool Landscape { get; private set; }

        public override PieceTable PieceTable
        {
            get { return null; }
        }

        public override DocumentRange Range
        {
            get { return null; }
        }

        public override string Text
        {
            // A fixed marker text; the orientation is in Landscape.
            get { return "[podzial-strony]"; }
        }

        /// <summary>
        /// Tworzy instancję klasy.
        /// </summary>
        /// <param name="parentDocument">Dokument.</param>
        /// <param name="landscape">Orienytacja strony 
        /// <c>true</c> - strona pozioma , <c>false</c> - pionowa 
        /// </param>
        public PageBreakElement(ModelDocument parentDocument, bool landscape)
            : base(parentDocument)
        {
            // true means a landscape page follows the break, false a portrait one.
            Landscape = landscape;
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
