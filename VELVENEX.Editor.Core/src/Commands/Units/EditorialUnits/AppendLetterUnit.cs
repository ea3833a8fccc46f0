/*
 * Provides the editor command that inserts a lower-case letter unit, numbered after the last
 * letter found before the cursor. GetNewNumber returns a non-empty base number as is. Otherwise it
 * passes CheckMethod to GetLastParagraphElement, where letter text is a match and point,
 * sub-paragraph, paragraph or article text returns Break. The letter found goes through
 * ConvertStringDec, is incremented, and comes back through ConvertDecString(true). Execute and
 * FormatParagraph take the prefix, postfix, bold flag and layout from the Litera options.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using DevExpress.XtraRichEdit.API.Native;
using System;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendLetterUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendLetterUnitEditorCommandId;

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Litera.GetDescription();

        public AppendLetterUnit(EditorControl control)
            : base(control)
        {

        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // If the configured formatting fails, the fallback sets single spacing and a 0.38
            // hanging first line over a 0.38 left indent.
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.Litera);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.38f;
                paragraph.LeftIndent = 0.38f;
            }
        }

        /// <summary>
        /// A previous letter with a nonzero ConvertStringDec value gives the next letter. A missing
        /// previous letter, or a value of zero, starts the sequence at "a".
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
                LetterUnitLogicElement lastUnit = new LetterUnitLogicElement(part);
                string s = lastUnit.GetUnitNumber();
                if (s.ConvertStringDec() != 0)
                {
                    int newLetterUnitNumber = s.ConvertStringDec();
                    return (newLetterUnitNumber + 1).ConvertDecString(true);
                }
                return "a";
            }
            return "a";
        }

        /// <summary>
        /// The letter test runs first, so text that passes it counts as a match. Text of the four
        /// other unit kinds tested below returns Break, and anything else returns False.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (LetterUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.True;
            }

            if (PointUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.Break;
            }

            if (SubParagraphUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.Break;
            }

            if (ParagraphUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.Break;
            }

            if (ArticleUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.Break;
            }

            return CheckMethodResult.False;
        }

        private bool isLetter(string s)
        {
            return LetterUnitLogicElement.IsAs(s);
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // Each "[]" in the Litera prefix and postfix becomes a no-break space before
            // ExecuteUnit inserts the number.
            ExecuteUnit(
                Control.ZipxConf.DocumentOptions.Litera.NrPrefix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Litera.NrPostfix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Litera.NrIsBold);
        }
    }
}
