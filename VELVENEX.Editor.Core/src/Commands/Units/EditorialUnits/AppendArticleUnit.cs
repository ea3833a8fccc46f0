/*
 * Provides the editor command that inserts an article unit, numbered from the nearest earlier
 * article and formatted from the article options in Control.ZipxConf. GetNewNumber first uses the
 * base class's number, then hands CheckMethod to GetLastParagraphElement to find the last article
 * and adds one to its number. Execute runs base.Execute and then ExecuteUnit with the configured
 * prefix, postfix and bold flag. FormatParagraph applies the article options on top of the base
 * formatting.
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using DevExpress.XtraRichEdit.API.Native;
using System;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendArticleUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendArticleUnitEditorCommandId;

        /// <summary>
        /// The unit is centered when the configured number position is Before; any other position
        /// gives Left alignment.
        /// </summary>
        public override UnitAlignment UnitAlign
        {
            get
            {
                if (Control.ZipxConf.DocumentOptions.Artykul.NrPosition == NumberPosition.Before)
                {
                    return UnitAlignment.Center;
                }
                return UnitAlignment.Left;
            }
        }

        public override string UnitName => "Artykuł";

        public AppendArticleUnit(EditorControl control)
            : base(control)
        {

        }

        /// <summary>
        /// A non-empty base result is returned as is. Otherwise, a last article whose number ToInt
        /// reads as 7 gives "8". No earlier article, or a number ToInt reads as zero, gives "1".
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
                ArticleUnitLogicElement lastUnit = new ArticleUnitLogicElement(part);
                string s = lastUnit.GetUnitNumber();
                if (s.ToInt() != 0) 
                {
                   return ((s.ToInt() + 1)).ToString();
                }
                return "1";
            }
            return "1";
        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // If applying the configured article options throws, the fallback sets single spacing
            // and a 0.38 indented first line, so the paragraph is still formatted.
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.Artykul);
            }
            catch
            {
                paragraph.LineSpacingType =  ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Indented;
                paragraph.FirstLineIndent = 0.38f;
            }
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // Each "[]" in the configured prefix and postfix becomes a no-break space (U+00A0)
            // before the number is inserted.
            ExecuteUnit(
                Control.ZipxConf.DocumentOptions.Artykul.NrPrefix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Artykul.NrPostfix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Artykul.NrIsBold);
        }

        /// <summary>
        /// Only article text counts as a match; every other text returns False, never Break.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isArticle(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isArticle(string text)
        {
            return ArticleUnitLogicElement.IsAs(text);
        }
    }
}
