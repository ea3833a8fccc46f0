using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    /// <summary>
    /// Klasa reprezentuje logiczny element komentarza
    /// </summary>
    internal class CommentUnitLogicElement : UnitLogicElementBase
    {
        #region const

        /// <summary>
        /// The pattern is anchored with ^, so a section is recognised only when the text begins
        /// with "Komentarz:"; the parentheses make the whole label one capture group.
        /// </summary>
        private const string RE = @"(^Komentarz:)";

        #endregion

        #region static

        /// <summary>
        /// Metoda sprawdza czy dany tekst zawiera poprawny opis komentarza
        /// </summary>
        /// <param name="text">tekst do sprawdzenia</param>
        /// <returns></returns>
        public static bool IsAs(string text)
        {
            // The check uses only the single comment pattern, so any text whose start differs from
            // "Komentarz:", even by case or leading whitespace, is not treated as a comment.
            return IsAs(text, new[] { RE });
        }

        #endregion

        #region property's

        /// <summary>
        /// Metoda zwraca typ jednostki redakcyjnej
        /// </summary>
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.Komentarz; }
        }

        /// <summary>
        /// Nazwa jednostki redakcyjnej
        /// </summary>
        public override string UnitName
        {
            get { return "komentarz"; }
        }

        /// <summary>
        /// Id komendy
        /// </summary>
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendCommentUnitEditorCommandId; }
        }

        #endregion

        #region constructor's

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="documentElement">dokument zawierający logiczny element</param>
        public CommentUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        #endregion

        #region method's

        /// <summary>
        /// Oddzielenie tekstu właściwego (bez opisu jednostki) od opisu jednostki
        /// </summary>
        /// <returns>tekst właściwy</returns>
        public override string GetIsAsText()
        {
            // The same pattern as the recognition check is used, so the text split off here agrees
            // with what IsAs accepted.
            return GetMatchText(Text, new[] { RE });
        }

        /// <summary>
        /// Metoda pobiera numer opisu jednostki
        /// </summary>
        /// <returns>numer opisu jednostki</returns>
        public override string GetUnitNumber()
        {
            // The label and the colon are passed as separate pieces next to the pattern, so both
            // are removed from the matched text before the number is read.
            var re = @"Komentarz";
            var prefix = @":";
            return GetUnitNumber(Text, new[] { RE }, new[] { re, prefix });
        }

        /// <summary>
        /// The start text is found with the same anchored pattern, so it is tied to the
        /// "Komentarz:" label at the very beginning of Text.
        /// </summary>
        public override string GetStartText()
        {
            return GetStartText(Text, new[] { RE });
        }
        #endregion
    }
}
