using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;

using Solmeren.Common.Extensions;

using CommonShared.Extensions;
using CommonShared;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    /// <summary>
    /// logiczny element punktu
    /// </summary>
    internal class PointUnitLogicElement : UnitLogicElementBase
    {
        // Może mieć postać:
        // 1. Dziełczych liczebnkowi - TAK
        // 2. Dziesiątek wielokrotnych setki - TAK 
        // 3. Setki wielokrotnej setki - TAK (np. 37b, 37c - to się zdarzyło w VELVENEX Forms)

        /// <summary>
        /// punkt
        /// </summary>
        private const string RE = @"(^(?<numer>[0-9]+(([a-z]?)|([a-z]+)))(\)))";

        /// <summary>
        /// sprawdza czy element zaczyna się od punktu
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsAs(string text)
        {
            // Matches a number with optional letters followed by a closing bracket, e.g. "3)" or
            // "12ab)"; a dot after the number does not match.
            return IsAs(text, RE);
        }

        /// <summary>
        /// rodzaj elementu edycyjnego
        /// </summary>
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.Punkt; }
        }

        /// <summary>
        /// nazwa jednostki redakcyjnej
        /// </summary>
        public override string UnitName
        {
            get { return "punkt"; }
        }

        /// <summary>
        /// polecenie
        /// </summary>
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendPointUnitEditorCommandId; }
        }

        public PointUnitLogicElement(DocumentElement documentElement) : base(documentElement)
        {
        }

        /// <summary>
        /// tekst rozpoznany jako oznaczenie elementu
        /// </summary>
        /// <returns></returns>
        public override string GetIsAsText()
        {
            return GetMatchText(Text , RE);
        }

        /// <summary>
        /// numer enumeratora
        /// </summary>
        /// <returns></returns>
        public override string GetUnitNumber()
        {
            // Removes the closing bracket so "4a)" yields "4a".
            return GetUnitNumber(new[] { RE }, new[] { ")" });
        }

        /// <summary>
        /// zwraca numer jednostki redakcyjnej
        /// </summary>
        /// <returns></returns>
        public override string GetStartText()
        {
            // The start text is the numbering prefix matched by the point pattern.
            return GetStartText(Text , RE);
        }
    }
}
