/*
 * Handles paragraphs that open with two hyphen or en dash marks as PodwojneTiret units. The
 * element name, command id and number format all come from the enum member. Detection and match
 * text share one pattern. Start text uses that pattern without the trailing whitespace-and-content
 * part, so only the dash prefix is matched.
 */
using System;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class DoubleDashUnitLogicElement : UnitLogicElementBase
    {
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendDoubleDashUnitEditorCommandId; }
        }

        public override string UnitName
        {
            get { return RedactionalUnit.PodwojneTiret.GetElementName(); }
        }

        public override RedactionalUnit UnitType
        {
            get
            {
                return RedactionalUnit.PodwojneTiret;
            }
        }

        public DoubleDashUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public static bool IsAs(string text)
        {
            // Exactly two hyphens or en dashes are needed, each optionally followed by one
            // whitespace, then whitespace and content.
            return IsAs(text, "^(?<numer>((-|–)(\\s)?){2})\\s(.)+");
        }

        public override string GetIsAsText()
        {
            // For "- - - x" the group takes "- -", the \s takes the next space and "- x" becomes
            // the content, so a run of three marks also matches here.
            return GetMatchText(Text, "^(?<numer>((-|–)(\\s)?){2})\\s(.)+");
        }

        public override string GetUnitNumber()
        {
            // The number is a fixed format value and does not come from the text.
            return RedactionalUnit.PodwojneTiret.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            // On "- - tekst" this greedy prefix pattern takes "- - " with the trailing space,
            // while the detection pattern gives that space to its \s.
            return this.GetStartText(Text, "^(?<numer>((-|–)(\\s)?){2})");
        }
    }
}
