using System;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Extensions;

using CommonShared.Extensions;
using System.Text.RegularExpressions;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    /// <summary>
    /// logiczny element ustępu
    /// </summary>
    internal class SubParagraphUnitLogicElement : UnitLogicElementBase
    {
        // Może mieć postać:
        // 1. Dziełczych liczebnkowi - TAK
        // 2. Dziesiątek wielokrotnych setki - TAK
        // 3. Setki wielokrotnej setki - TAK (np. 37b, 37c - to się zdarzyło w VELVENEX Forms)

        /// <summary>
        /// ustęp
        /// </summary>
        private const string RE = @"^(?<numer>[0-9]+\w?)(\.)(?<noway>[0-9])?";

        /// <summary>
        /// paragraf z ustępem  
        /// </summary>
        private const string PARAGRAPH_WITH_SUB = @"(^\§\s?[0-9]+\w?\.(\s+)?(?<numer>[0-9]\w?)\.?)";

        #region METHODS

        /// <summary>
        /// Returns true when the text, after trimming leading spaces, begins with a number and a
        /// dot, e.g. "3." or "3a."; a digit right after the dot, as in "101.1", means a decimal
        /// value, not a sub-paragraph, and gives false.
        /// </summary>
        public static bool IsAs(string text)
        {
            var re = new Regex(RE);
            foreach (Match _m in re.Matches(text.TrimStartSpaces()))
            {
                // The pattern is anchored at the start, so at most the first match is relevant; an
                // empty match is ignored.
                if (_m.Success && !string.IsNullOrEmpty(_m.Value))
                {
                    if (_m.Groups["noway"] != null && _m.Groups["noway"].Success && !string.IsNullOrEmpty(_m.Groups["noway"].Value))
                    {
                        return false;  // "101.1"; "102.3" to nie będzie ustęp jeśli zawiera jakieś znaki po kropce
                    }
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// rodzaj jednostki redakcyjnej
        /// </summary>
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.Ustep; }
        }

        /// <summary>
        /// nazwa jednostki redakcyjnej
        /// </summary>
        public override string UnitName
        {
            get { return "ustep"; }
        }

        /// <summary>
        /// indentyfikator polecenia
        /// </summary>
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendSubParagraphUnitEditorCommandId; }
        }

        public SubParagraphUnitLogicElement(DocumentElement documentElement) : base(documentElement)
        {
        }

        /// <summary>
        /// tekst rozpoznany jako oznaczenie elementu
        /// </summary>
        /// <returns></returns>
        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }

        /// <summary>
        /// numer enumeratora
        /// </summary>
        /// <returns></returns>
        public override string GetUnitNumber()
        {
            // The plain form "2." is tried with the combined form "§ 1. 2.", so both yield the
            // sub-paragraph number; the dot is stripped.
            return GetUnitNumber(new[] { RE, PARAGRAPH_WITH_SUB }, new[] { "." });
        }

        /// <summary>
        /// numer jednostki redakcyjnej
        /// </summary>
        /// <returns></returns>
        public override string GetStartText()
        {
            return GetStartText(Text , RE);
        }
    }
}
