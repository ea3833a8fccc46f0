/*
 * Recognises book headings that begin with "Księga" or "KSIĘGA" and reports their number in Arabic
 * form. IsAs matches RE and then rejects some matches by the captured number. GetUnitNumber
 * returns digits as written and otherwise tries a Roman conversion.
 */
using System.Text;
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits
{
    internal class BookUnitLogicElement : UnitLogicElementBase, IOrderUnit
    {
        public override RedactionalUnit UnitType { get { return RedactionalUnit.Ksiega; } }
        /// <summary>
        /// Zdefiniowanie pola tekstowego elelemntu.
        /// </summary>
        public override string UnitName
        {
            get { return "ksiega"; }
        }
        /// <summary>
        /// The numeral, digits and dot are all optional, so any text that begins with the heading
        /// word followed by whitespace matches. Unlike the title pattern, this one has no numer
        /// group.
        /// </summary>
        private const string RE = @"^(Księga|KSIĘGA)(\s+)(M{0,4}(CM|CD|D?C{0,3})(XC|XL|L?X{0,3})(IX|IV|V?I{0,3}))([0-9]+)?(\.)?";
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendBookUnitEditorCommandId; }
        }
        public static bool IsAs(string text)
        {
            var number = string.Empty;
            var match = IsAs(text, ref number, RE);
            // A match is rejected when the captured number, trimmed and lower-cased, equals the
            // lower-cased Ksiega description.
            if (number.IsNotNullOrEmpty() && number.Trim().ToLower() == RedactionalUnit.Ksiega.GetDescription().ToLower())
            {
                return false;
            }
            return match;
        }

        public BookUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public override string GetIsAsText()
        {
            return GetMatchText(Text, RE);
        }
        public override string GetUnitNumber()
        {
            var nr = GetUnitNumber(RE, "Księga", "KSIĘGA", ".");
            // A value that ToInt reads as nonzero, such as "12", is returned unchanged. Otherwise
            // RomanToArabic is tried, and a zero result falls back to the raw text.
            if (nr.ToInt() != 0)
            {
                return nr;
            }
            var arabic = nr.RomanToArabic();
            return arabic != 0 ? arabic.ToString() : nr;
        }

        public override string GetStartText()
        {
            return this.GetStartText(Text, RE);
        }
    }
}
