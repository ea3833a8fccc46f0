/*
 * Provides the editor command that inserts a paragraph unit, with numbering that changes when the
 * editor tracks changes. GetNewNumber uses a non-empty base number if there is one, then finds the
 * last paragraph unit before the cursor through GetLastParagraphElement and CheckMethod. Without
 * change tracking the number simply continues, so "3" gives "4". With tracking, a unit inserted
 * before an existing paragraph unit gets a letter suffix, and a number that already carries
 * letters has its letter part advanced. Alignment, prefix, postfix, bold flag and formatting all
 * follow the Paragraf options.
 */
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using CommonShared.Enumerations;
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
    public sealed class AppendParagraphUnit : AppendUnit
    {
        public override EditorCommandId Id => EditorCommandId.AppendParagraphUnitEditorCommandId;

        /// <summary>
        /// The unit is centered when the Paragraf number position is Before, and left-aligned for
        /// any other value.
        /// </summary>
        public override UnitAlignment UnitAlign
        {
            get
            {
                if (Control.ZipxConf.DocumentOptions.Paragraf.NrPosition == NumberPosition.Before)
                {
                    return UnitAlignment.Center;
                }
                return UnitAlignment.Left;
            }
        }

        public override string UnitName => "Paragraf";

        public AppendParagraphUnit(EditorControl control)
            : base(control)
        {

        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            // If the Paragraf options throw, the fallback sets single spacing and a 0.38 indented
            // first line.
            try
            {
                FormatParagraph(paragraph,Control.ZipxConf.DocumentOptions.Paragraf);
            }
            catch
            {
                paragraph.LineSpacingType =  ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Indented;
                paragraph.FirstLineIndent = 0.38f;
            }
        }

        public override string GetNewNumber()
        {
            string number = base.GetNewNumber();
            if (number.IsNotNullOrEmpty())
            {
                return number;
            }

            Paragraph currentParagraph = GetCurrentParagraph();
            ParagraphElement part = GetLastParagraphElement(currentParagraph, CheckMethod);
            if (part != null)
            {
                ParagraphUnitLogicElement lastUnit = new ParagraphUnitLogicElement(part);
                string s = lastUnit.GetUnitNumber();
                // A numeric last number takes this branch; text that ToInt reads as zero goes to
                // the letter-suffix handling below.
                if (s.ToInt() != 0)
                {
                    if (Control.IsNotNull() && Control.TrackingChanges)
                    {
                        int currentParagraphIndex = currentParagraph.Index;
                        // The next paragraph is read only if one exists; for the document's last
                        // paragraph, the else branch returns the plain next number.
                        if (currentParagraphIndex < Control.Document.Paragraphs.Count - 1)
                        {
                            Paragraph nextParagraph = Control.Document.Paragraphs[currentParagraphIndex + 1];
                            // The next paragraph is wrapped in a ParagraphElement over a new
                            // ModelDocument so that CheckMethod can test its text.
                            ParagraphElement nextParagraphElement = new ParagraphElement(new ModelDocument(Control, false), nextParagraph);
                            // If the next paragraph is not a paragraph unit, no unit follows the
                            // new one and the plain next number is returned.
                            if (nextParagraphElement.IsNotNull() && CheckMethod(nextParagraphElement.GetText()) != CheckMethodResult.True)
                            {
                                return (s.ToInt() + 1).ToString();
                            }
                        }
                        else
                            return (s.ToInt() + 1).ToString();
                        // Otherwise the new unit sits before an existing one and a letter is added,
                        // e.g. "3" becomes "3a".
                        return s + "a";
                    }
                    // Without change tracking the count simply continues, so "3" gives "4".
                    return (s.ToInt() + 1).ToString();

                }

                // Under change tracking, a non-empty number that ToInt reads as zero is split into
                // digits and trailing lower-case letters. An empty number, or tracking turned off,
                // gives "1".
                if (s.IsNotNullOrEmpty() && Control.TrackingChanges)
                {
                    string pattern = @"(?<number>[0-9]+)(?<letter>[a-z]+)";
                    Regex r = new Regex(pattern);
                    // The pattern is unanchored, so on "12b" Match yields number "12" and letter
                    // "b". Text with no digit-then-letter run fails to match and falls through to
                    // return "1".
                    Match m = r.Match(s.Trim());
                
                    if (m.IsNotNull() && m.Success && (m.Groups["letter"]).IsNotNull() && m.Groups["letter"].Success)
                    {
                        // The letter part goes through ConvertStringDec, is increased by one and
                        // rendered with ConvertDecString(true), then rejoined to the unchanged
                        // digits.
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

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            ExecuteUnit(
                 Control.ZipxConf.DocumentOptions.Paragraf.NrPrefix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Paragraf.NrPostfix.Replace("[]", char.ConvertFromUtf32(0x00A0))
                , Control.ZipxConf.DocumentOptions.Paragraf.NrIsBold);
        }

        private CheckMethodResult CheckMethod(string text)
        {
            if (isParagraph(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isParagraph(string text)
        {
            return ParagraphUnitLogicElement.IsAs(text);
        }
    }
}
