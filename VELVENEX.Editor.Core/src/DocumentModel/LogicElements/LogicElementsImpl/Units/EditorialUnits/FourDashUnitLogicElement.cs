/*
 * Handles paragraphs that open with four hyphen or en dash marks as PoczworneTiret units. The unit
 * type, element name and number format come from that one enum member. The detection and
 * match-text pattern requires content after the dashes. The start-text pattern keeps only the
 * repeated dash group.
 */
using System;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class FourDashUnitLogicElement : UnitLogicElementBase
    {
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendFourDashUnitEditorCommandId; }
        }

        public override string UnitName
        {
            get { return RedactionalUnit.PoczworneTiret.GetElementName(); }
        }

        public override RedactionalUnit UnitType
        {
            get
            {
                return RedactionalUnit.PoczworneTiret;
            }
        }

        public FourDashUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public static bool IsAs(string text)
        {
            // Four hyphens or en dashes are needed, optionally spaced, before the content.
            return IsAs(text, "^(?<numer>((-|–)(\\s)?){4})\\s(.)+");
        }

        public override string GetIsAsText()
        {
            // On "– – – – tekst" the group ends after the fourth en dash, and the following space
            // and "tekst" complete the match.
            return GetMatchText(Text, "^(?<numer>((-|–)(\\s)?){4})\\s(.)+");
        }

        public override string GetUnitNumber()
        {
            // This is a fixed format value from the enum.
            return RedactionalUnit.PoczworneTiret.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            // The dashes may be mixed, so "- – - – " is a valid prefix here.
            return this.GetStartText(Text, "^(?<numer>((-|–)(\\s)?){4})");
        }
    }
}
