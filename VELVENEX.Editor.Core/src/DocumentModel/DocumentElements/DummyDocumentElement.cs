using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using System.Collections.Generic;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements
{
    /// <summary>
    /// Dokument zawiera tylko tekst. 
    /// </summary>
    public sealed class DummyDocumentElement : DocumentElement
    {
        /// <summary>
        /// Tekst nagłówka.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Pobiera wartość tekstu zawartego w dokumencie.
        /// </summary>
        public override string Text
        {
            // Holds text only; there is no range or piece table behind it, so run-based methods
            // return null.
            get { return m_Text; }
        }

        /// <summary>
        /// Pobiera przedziały występuje w dokumencie.
        /// </summary>
        public override DocumentRange Range
        {
            get { return null; }
        }

        /// <summary>
        /// Pobiera grupę przedziałów.
        /// </summary>
        public override PieceTable PieceTable
        {
            get { return null; }
        }

        /// <summary>
        /// Tworzy instacje klasy.
        /// </summary>
        /// <param name="text">Wartość tekstu.</param>
        public DummyDocumentElement(string text)
            : base(null)
        {
            this.m_Text = text;
        }
        /// <summary>
        /// Zwraca rodzaj elenmentu
        /// </summary>
        public override DocumentElementType ElementType
        {
            get
            {
                // Reported as a paragraph so it can be handled like an ordinary paragraph element.
                return DocumentElementType.Paragraph;
            }
        }

        /// <summary>
        /// Zwraca tekst jednej linii.
        /// </summary>
        /// <returns>Tekst jednej linii.</returns>
        public override string GetSingleLineText()
        {
            return Text;
        }

        /// <summary>
        /// Zwraca sformatowany tekst.
        /// </summary>
        public override string GetText()
        {
            return Text;
        }

        /// <summary>
        /// Zwraca sformatowany tekst o określonej długości
        /// </summary>
        /// <param name="length">Ilościa znaków</param>
        public override string GetText(int length)
        {
            // Throws if length is greater than the text length or the text is null.
            return Text.Substring(0, length);
        }

        /// <summary>
        /// No runs exist; callers receive null, not an empty list.
        /// </summary>
        public override IList<TextRunBase> GetRuns()
        {
            return null;
        }
    }
}
