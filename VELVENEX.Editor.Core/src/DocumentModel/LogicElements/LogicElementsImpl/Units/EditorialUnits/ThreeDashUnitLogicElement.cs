/*
 * Recognises the triple-dash unit, whose text starts with three dashes, hyphen or en dash, each
 * optionally followed by one whitespace character. IsAs and GetIsAsText also need whitespace and
 * some text after the dashes, while GetStartText matches the dashes alone. The unit number is a
 * fixed format taken from the enumeration, not read from the text.
 */
using System;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Common.Commands;
using Solmeren.Common.Extensions;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits
{
    /// <summary>
    /// logiczny element wiersza pomiędzy powyższym wierszem i tekstem.
    /// </summary>
    internal class ThreeDashUnitLogicElement : UnitLogicElementBase
    {
        /// <inheritdoc/>
        public override EditorCommandId CommandId
        {
            get { return EditorCommandId.AppendThreeDashUnitEditorCommandId; }
        }

        /// <inheritdoc/>
        public override string UnitName
        {
            get { return RedactionalUnit.PotrojneTiret.GetElementName(); }
        }

        /// <inheritdoc/>
        public override RedactionalUnit UnitType
        {
            get { return RedactionalUnit.PotrojneTiret; }
        }

        public ThreeDashUnitLogicElement(DocumentElement documentElement) : base(documentElement)
        {
        }

        /// <summary>
        /// Czy sprawdzony tekst zawiera linie
        /// </summary>
        /// <param name="text">Tekst, który będzie sprawdzony</param>
        /// <returns>True - jeśli sprawdzony tekst zawiera linie</returns>
        public static bool IsAs(string text)
        {
            // For "- - - tekst" the third dash cannot keep its space because \s must follow, so
            // the number group is "- - -"; "---" alone fails for lack of text.
            return IsAs(text, @"^(?<numer>((-|–)(\s)?){3})\s(.)+");
        }

        /// <inheritdoc/>
        public override string GetIsAsText()
        {
            return GetMatchText(Text, @"^(?<numer>((-|–)(\s)?){3})\s(.)+");
        }

        /// <inheritdoc/>
        public override string GetUnitNumber()
        {
            // Every triple-dash unit gets the same number value, whatever its text.
            return RedactionalUnit.PotrojneTiret.GetNumberFormat().Value;
        }

        /// <inheritdoc/>
        public override string GetStartText()
        {
            return GetStartText(Text, @"^(?<numer>((-|–)(\s)?){3})");
        }
    }
}
