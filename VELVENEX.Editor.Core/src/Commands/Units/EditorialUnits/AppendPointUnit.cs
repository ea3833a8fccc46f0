/*
 * Provides the editor command that inserts a point unit, numbered after the last point before the
 * cursor. GetLastParagraphElement finds that point using CheckMethod, where point text matches and
 * paragraph, article or sub-paragraph text returns Break. Without change tracking the count
 * continues. With tracking, a numeric number gains a letter suffix, and a number that already ends
 * in letters has those letters advanced. Execute and FormatParagraph take the prefix, postfix,
 * bold flag and layout from the Punkt options.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Text.RegularExpressions;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    public sealed class AppendPointUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendPointUnitEditorCommandId;

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName => Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Punkt.GetDescription();

        public AppendPointUnit(EditorControl control)
            : base(control)
        {

        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // If the configured options throw, the fallback sets single spacing and a 0.38 hanging
            // first line with no left indent.
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.Punkt);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.38f;
                paragraph.LeftIndent = 0f;
            }
        }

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
                PointUnitLogicElement lastUnit = new PointUnitLogicElement(part);
                string sNumber = lastUnit.GetUnitNumber();
                if (sNumber.ToInt() != 0)
                {
                    // Under change tracking a numeric point gets "a" appended, so "4" gives "4a".
                    // Unlike the paragraph command, this does not look at the following paragraph.
                    if (Control.IsNotNull() && Control.TrackingChanges)
                    {
                        return sNumber + "a";
                    }
                    // Without tracking, the next point is the plain successor, so "4" gives "5".
                    return (sNumber.ToInt() + 1).ToString();   
                }

                // Reached when ToInt reads the number as zero. With tracking on and a non-empty
                // number, the regex splits it; otherwise the result is "1".
                if (sNumber.IsNotNullOrEmpty() && Control.TrackingChanges)
                {
                    string pattern = @"(?<number>[0-9]+)(?<letter>[a-z]+)";
                    Regex r = new Regex(pattern);
                    // On "4a" the unanchored pattern gives number "4" and letter "a". The letter
                    // goes through ConvertStringDec, has one added, passes through
                    // ConvertDecString(true), and is appended to "4". A failed match falls through
                    // to "1".
                    Match m = r.Match(sNumber.Trim());
                
                    if (m.IsNotNull() && m.Success && (m.Groups["letter"]).IsNotNull() && m.Groups["letter"].Success)
                    {
                        int letter = m.Groups["letter"].Value.ConvertStringDec();
                        string letterString = string.Empty;
                        letterString = (letter + 1).ConvertDecString(true);

                        return m.Groups["number"].Value + letterString;
                    }
                }
                else
                {
                    return "1";
                }
            }
            return "1";            
        }

        private CheckMethodResult CheckMethod(string text)
        {
            if (isPoint(text))
            {
                return CheckMethodResult.True;
            }
            // These three unit kinds share one Break result; all other non-point text returns
            // False.
            if (ParagraphUnitLogicElement.IsAs(text) || ArticleUnitLogicElement.IsAs(text) || SubParagraphUnitLogicElement.IsAs(text))
            {
                return CheckMethodResult.Break;
            }

            return CheckMethodResult.False;
        }

        private bool isPoint(string s)
        {
            return PointUnitLogicElement.IsAs(s);
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            ExecuteUnit(
                 Control.ZipxConf.DocumentOptions.Punkt.NrPrefix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Punkt.NrPostfix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Punkt.NrIsBold);
        }
    }
}
