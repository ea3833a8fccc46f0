/*
 * Provides the editor command that inserts a title unit numbered in Roman numerals, aligned
 * through UnitAlignment.CenterWithTitle. GetNewNumber uses a non-empty base number if there is
 * one. Otherwise it finds the last title with GetLastParagraphElement and CheckMethod, reads its
 * number with ToInt and writes the successor through ArabicToRoman. Execute inserts the unit name
 * plus a no-break space as a bold prefix, with no postfix.
 */
using System.Text;
using System;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands.Units.EditorialUnits;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits;

namespace VELVENEX.Editor.Core.Commands.Units.HigherOrderUnits
{
    public sealed class AppendTitleUnit : AppendUnit
    {
        public override UnitAlignment UnitAlign => UnitAlignment.CenterWithTitle;

        public override string UnitName => "Tytuł";

        public override EditorCommandId Id => EditorCommandId.AppendTitleUnitEditorCommandId;

        public AppendTitleUnit(EditorControl control)
            : base(control)
        {

        }

        /// <summary>
        /// A last title read as 3 gives ArabicToRoman(4). No earlier title, or a number ToInt reads
        /// as zero, starts the numbering at "I".
        /// </summary>
        public override string GetNewNumber()
        {
            string number = base.GetNewNumber();
            if (!string.IsNullOrEmpty(number))
            {
                return number;
            }
            ParagraphElement part = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (part != null)
            {
                TitleUnitLogicElement lastUnit = new TitleUnitLogicElement(part);
                string s = lastUnit.GetUnitNumber();
                if (s.ToInt() != 0) 
                {
                    return (s.ToInt() + 1).ArabicToRoman();
                }
                return "I";
            }
            return "I";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            ExecuteUnit(UnitName + char.ConvertFromUtf32(0x00A0), string.Empty, true);
        }

        /// <summary>
        /// Only title text matches; all other text returns False, never Break.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isTitle(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isTitle(string text)
        {
            return TitleUnitLogicElement.IsAs(text);
        }
    }
}
