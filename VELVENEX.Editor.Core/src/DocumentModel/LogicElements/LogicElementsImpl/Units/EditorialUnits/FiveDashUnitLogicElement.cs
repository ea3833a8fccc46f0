/*
 * Handles paragraphs that open with five hyphen or en dash marks as PopiatneTiret units. The
 * command id, element name and number format come from the enum rather than the text. IsAs and
 * GetIsAsText use one pattern that requires whitespace and content after the dashes. GetStartText
 * drops that tail, so it matches only the dash prefix.
 */
using System;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    internal class FiveDashUnitLogicElement : UnitLogicElementBase
    {
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendFiveDashUnitEditorCommandId; }
        }

        public override string UnitName
        {
            get { return RedactionalUnit.PopiatneTiret.GetElementName(); }
        }

        public override RedactionalUnit UnitType
        {
            get
            {
                return RedactionalUnit.PopiatneTiret;
            }
        }

        public FiveDashUnitLogicElement(DocumentElement documentElement)
            : base(documentElement)
        {
        }

        public static bool IsAs(string text)
        {
            // Five dash marks are required. Since dashes are counted in order, a longer run can
            // still satisfy the shorter dash patterns.
            return IsAs(text, "^(?<numer>((-|–)(\\s)?){5})\\s(.)+");
        }

        public override string GetIsAsText()
        {
            // With "- - - - - tekst" the numer group takes five marks, the last one without its
            // space, and the following space satisfies \s.
            return GetMatchText(Text, "^(?<numer>((-|–)(\\s)?){5})\\s(.)+");
        }

        public override string GetUnitNumber()
        {
            // This is a fixed format value from the enum.
            return RedactionalUnit.PopiatneTiret.GetNumberFormat().Value;
        }

        public override string GetStartText()
        {
            // No trailing content is required here, so a text made only of five dashes still
            // yields a start text.
            return this.GetStartText(Text, "^(?<numer>((-|–)(\\s)?){5})");
        }
    }
}
