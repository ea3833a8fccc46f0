/*
 * Provides the editor command that inserts a big-letter unit, numbered with upper-case letters
 * that continue from the last big letter before the cursor. GetNewNumber uses a non-empty base
 * number if there is one; otherwise it hands CheckMethod to GetLastParagraphElement, which treats
 * big-letter text as a match and paragraph or article text as Break. The number found is turned
 * into an integer with ConvertStringDec, incremented and converted back. Formatting comes from the
 * WielkaLitera options, with fixed hanging-indent values if those fail.
 */
using Solmeren.Common.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using System;
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendBigLetterUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendBigLetterUnitEditorCommandId;

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.WielkaLitera.GetDescription();

        public AppendBigLetterUnit(EditorControl control)
            : base(control)
        {

        }

        /// <summary>
        /// If the configured options throw, the fallback sets single spacing and a 0.8504 hanging
        /// first line over a matching 0.8504 left indent.
        /// </summary>
        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.WielkaLitera);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.8504f;
                paragraph.LeftIndent = 0.8504f;
            }
        }

        /// <summary>
        /// A previous letter with a nonzero ConvertStringDec value is advanced by one through
        /// ConvertDecString(false); the lower-case letter command passes true here instead. With no
        /// previous letter, or a value of zero, the result is "A".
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
                BigLetterUnitLogicElement lastUnit = new BigLetterUnitLogicElement(part);
                string s = lastUnit.GetUnitNumber();
                if (s.ConvertStringDec() != 0)
                {
                    int newLetterUnitNumber = s.ConvertStringDec();
                    return (newLetterUnitNumber + 1).ConvertDecString(false);
                }
                return "A";
            }
            return "A";
        }

        /// <summary>
        /// The big-letter test runs first, so text that passes it counts as a match. Paragraph and
        /// article text return Break rather than False, and any other text returns False.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isBigLetter(text))
            {
                return CheckMethodResult.True;
            }

            if (isParagraph(text))
            {
                return CheckMethodResult.Break;
            }

            if (isArticle(text))
            {
                return CheckMethodResult.Break;
            }

            return CheckMethodResult.False;
        }

        private bool isBigLetter(string s)
        {
            return BigLetterUnitLogicElement.IsAs(s);
        }

        private bool isParagraph(string text)
        {
            return ParagraphUnitLogicElement.IsAs(text);
        }

        private bool isArticle(string text)
        {
            return ArticleUnitLogicElement.IsAs(text);
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // The prefix and postfix come from the WielkaLitera options with "[]" replaced by a
            // no-break space, and NrIsBold is passed as the bold flag.
            ExecuteUnit(
                Control.ZipxConf.DocumentOptions.WielkaLitera.NrPrefix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.WielkaLitera.NrPostfix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.WielkaLitera.NrIsBold);
        }
    }
}
