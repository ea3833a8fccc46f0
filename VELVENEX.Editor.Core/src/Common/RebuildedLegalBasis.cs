/*
 * Rewrites the legal-basis paragraph of the document open in an EditorControl, using the fragments
 * held in the package's external relations. RebuildLegalBasis first calls
 * RemovePreviousLegalBasis. That method finds the existing paragraph and either deletes it or, in
 * tracking mode, marks it deleted and opens a fresh paragraph, then returns the offset where new
 * text starts. The caret is placed at that offset, and every later insertion goes through
 * InsertText, which returns the end of what it inserted so the caret advances piece by piece. The
 * rebuilt text then gets a closing formula, an optional paragraph break, and non-bold formatting
 * over the whole rebuilt range.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.Configuration.Models;
using Solmeren.Common.Enumerations.LegalAct;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using System.Linq;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using System.Text.RegularExpressions;
namespace VELVENEX.Editor.Core.Common
{
    /// <summary>
    /// Holds no state; each call works only on the EditorControl passed in.
    /// </summary>
    public sealed class RebuildedLegalBasis
    {
        /// <summary>
        /// Runs in two phases, removal then insertion, each wrapped in BeforeMarkAs/AfterMarkAs
        /// when the control tracks changes; the finally blocks make AfterMarkAs run even if a step
        /// throws. paragraphStart from the first phase is reused later to measure and format
        /// everything inserted in the second.
        /// </summary>
        public void RebuildLegalBasis(EditorControl control)
        {
            int paragraphStart;
            try
            {
                if (control.TrackingChanges)
                {
                    control.BeforeMarkAs();
                }
                // Assigned only here; if removal throws, the exception leaves the method before
                // the insertion phase can read it.
                paragraphStart = RemovePreviousLegalBasis(control);
                control.Document.CaretPosition = control.Document.CreatePosition(paragraphStart);
            }
            finally
            {
                if (control.TrackingChanges)
                {
                    control.AfterMarkAs();
                }
            }
            try
            {
                if (control.TrackingChanges)
                {
                    control.BeforeMarkAs();
                }
                EditorSettingsData Settings = control.ConfigFile.EditorSettings;
                var RebuildWithoutFootnoets = Settings.RebuildLegalBasisWithoutFootnotes;
                int FootnotesCount = Settings.RebuildLegalBasisWithoutFootnotesCount;
                // Fragment-by-fragment rebuilding is chosen only when the setting does not force
                // the plain path and at least one fragment has more journal references than
                // FootnotesCount. For example, with FootnotesCount 3 a fragment listing four
                // references selects it, while fragments with at most three fall back to the
                // default text below.
                bool Footnotes = false;
                if (!RebuildWithoutFootnoets)
                {
                    foreach (var item in control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments)
                    {
                        if (item.JournalReferences.IsNotNull() && item.JournalReferences.Count > FootnotesCount)
                        {
                            Footnotes = true;
                            break;
                        }
                    }
                }
                if (Footnotes)
                {
                    foreach (var fragment in control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments)
                    {
                        // A fragment that is only a line break contributes nothing and is skipped.
                        if (fragment.Text.Equals("\r\n"))
                        {
                            continue;
                        }
                        // A trailing CRLF is stripped, and TrimEnd also drops any other trailing
                        // whitespace, so the journal suffix follows the text on the same line.
                        if (fragment.Text.EndsWith("\r\n"))
                        {
                            fragment.Text = fragment.Text.TrimEnd();
                        }
                        var textFrag = fragment.Text.TrimStart();

                        string[] parts = { textFrag };
                        // Bracketed numeric markers such as "[2]" split the text; a part that
                        // still matches the pattern is written superscript with its brackets
                        // removed, and other parts are written as plain text.
                        if (fragment.Text.ContainsInPattern(@"\[[0-9]+\]"))
                        {
                            parts = Regex.Split(fragment.Text.TrimStart(), @"\[[0-9]+\]");
                        }
                        foreach (var part in parts)
                        {
                            if (part.ContainsInPattern(@"\[[0-9]+\]"))
                            {
                                control.Document.CaretPosition =
                                    InsertText(control.Document.CaretPosition, part.Remove("[", "]"), control, sup: true);
                            }
                            else
                            {
                                control.Document.CaretPosition =
                                    InsertText(control.Document.CaretPosition, part, control);
                            }
                        }

                        // Journal data is appended only when the fragment has a journal string: "
                        // (" first, then "t.j. " when the fragment is consolidated text and the
                        // setting asks for it, then the journal string itself.
                        if (fragment.LegalBasisJournalString.IsNotNullOrEmpty())
                        {
                            var publicationHead = " (";
                            if (fragment.IsConsolidationText && Settings.AppendConsolidationInfoWhenRebuildLegalBasis)
                            {
                                publicationHead += "t.j. ";
                            }
                            publicationHead += (fragment.LegalBasisJournalString);
                            control.Document.CaretPosition =
                                InsertText(control.Document.CaretPosition, publicationHead, control);
                            if (fragment.JournalReferencesString.IsNotNullOrEmpty())
                            {
                                // The footnote form is decided per fragment from this fragment's
                                // own reference count, so other fragments keep their references
                                // inline even in this branch.
                                var footnote = fragment.IsNotNull() && fragment.JournalReferences.IsNotNull() && fragment.JournalReferences.Count > FootnotesCount;
                                if (RebuildWithoutFootnoets)
                                {
                                    footnote = false;
                                }
                                if (footnote)
                                {
                                    // In the footnote form the references are not written inline:
                                    // a description text from settings is inserted, the footnote
                                    // text is handed to DoFootnoteMustAdd, and only then is the
                                    // bracket closed.
                                    string footnoteText = fragment.FootnoteJournalString;
                                    string publicationText = " " + Settings.AppendLegalBasisChangesInfoText.GetDescription();
                                    control.Document.CaretPosition =
                                        InsertText(control.Document.CaretPosition, publicationText, control);
                                    control.DoFootnoteMustAdd(footnoteText);

                                    publicationHead = GetEndBracket(fragment, control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments);
                                    control.Document.CaretPosition =
                                        InsertText(control.Document.CaretPosition, publicationHead, control);
                                }
                                else
                                {
                                    // Inline form: the link string and references follow the
                                    // journal string, then the bracket text from GetEndBracket.
                                    publicationHead = fragment.JournalLinkString + fragment.JournalReferencesString;
                                    publicationHead += GetEndBracket(fragment, control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments);
                                    control.Document.CaretPosition =
                                        InsertText(control.Document.CaretPosition, publicationHead, control);
                                }
                            }
                            else
                            {
                                publicationHead = fragment.JournalLinkString + fragment.JournalReferencesString;
                                publicationHead += GetEndBracket(fragment, control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments);
                                
                                control.Document.CaretPosition =
                                    InsertText(control.Document.CaretPosition, publicationHead, control);
                            }
                        }
                    }
                }
                else
                {
                    // Plain path: the preset default text is inserted whole. For consolidated text
                    // with the setting on, the first regex match of "Dz.\sU." gets "t.j. " before
                    // it and a non-breaking space between its parts.
                    string text = control.ZipxConf.ExternalRelations.SolmerenLegalBasis.DefaultLegalBasisText.Trim();
                    var firstFragment = control.ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments.FirstOrDefault();
                    if (firstFragment.IsNotNull() && firstFragment.IsConsolidationText && Settings.AppendConsolidationInfoWhenRebuildLegalBasis)
                    {
                        text = ReplaceFirstOccurance(text, "Dz.\\sU.", "t.j. Dz.\u00a0U.");
                    }
                    control.Document.CaretPosition = InsertText(control.Document.CaretPosition, text, control);

                }
                // The closing formula and paragraph break are added only when the links are not
                // marked as consolidation.
                if (!control.ZipxConf.ExternalRelations.Links.IsConsolidation)
                {
                    // The text inserted so far is read back; if it already ends with "następuje:"
                    // no formula is added.
                    DocumentRange r = control.Document.CreateRange(paragraphStart, control.Document.CaretPosition.ToInt() - paragraphStart);
                    string txt = control.Document.GetText(r);
                    if (txt.IsNotNullOrEmpty() && !txt.Trim().EndsWith("następuje:"))
                    {
                        string endText = string.Empty;
                        // Colon adds the legislative body name and the verb form of the act type;
                        // Semicolon adds only the verb with "się"; any other value leaves endText
                        // empty, so nothing visible is inserted.
                        switch (control.ConfigFileController.ConfigFile.EditorSettings.DefaultLegalBasisFinishText)
                        {
                            case DefaultLegalBasisFinishText.Colon:
                                endText = ", " + control.ZipxConf.Mark.FullTitle.GetLegislativeBodyNameNominative() + " " + control.ZipxConf.Mark.FullTitle.Type.GetVerbName() + ", co następuje: ";
                                break;
                            case DefaultLegalBasisFinishText.Semicolon:
                                endText = ", " + control.ZipxConf.Mark.FullTitle.Type.GetVerbName() + " się, co następuje: ";
                                break;
                            default:
                                break;
                        }
                        // If the text ends in a space, the caret steps back one position so the
                        // formula's leading comma is inserted right after the last word instead of
                        // after the space.
                        var previousCharacter = control.Document.GetText(control.Document.CreateRange(control.Document.CaretPosition.ToInt() - 1, 1));
                        if (previousCharacter == " ")
                        {
                            control.Document.CaretPosition = control.Document.CreatePosition(control.Document.CaretPosition.ToInt() - 1);
                        }
                        control.Document.CaretPosition = InsertText(control.Document.CaretPosition, endText, control);
                    }
                    // Outside tracking mode the paragraph is closed with an explicit break here;
                    // in tracking mode RemovePreviousLegalBasis already inserted a separate
                    // paragraph to write into.
                    if (!control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                    {
                        control.Document.CaretPosition = InsertText(control.Document.CaretPosition, "\r\n", control);
                    }
                }

                {
                    // Everything from paragraphStart to the final caret is set non-bold, covering
                    // all text this method inserted, whatever formatting it inherited.
                    DocumentRange r = control.Document.CreateRange(paragraphStart, control.Document.CaretPosition.ToInt() - paragraphStart);
                    {
                        CharacterProperties cp = control.Document.BeginUpdateCharacters(r);
                        cp.Bold = false;
                        control.Document.EndUpdateCharacters(cp);
                    }
                }
            }
            finally
            {
                if (control.TrackingChanges)
                {
                    control.AfterMarkAs();
                }
            }

        }
        /// <summary>
        /// findText is a regular expression, not literal text. The count of 1 limits Regex.Replace
        /// to the first match, and input with no match is returned unchanged.
        /// </summary>
        private string ReplaceFirstOccurance(string input, string findText, string replaceWith)
        {
            int replaceCount = 1;
            return new Regex(findText).Replace(input, replaceWith, replaceCount);
        }
        /// <summary>
        /// Chooses the text that closes a fragment's journal bracket. It returns ")" with no
        /// trailing space for the last fragment, or for the next-to-last one when the last
        /// fragment's text ends with "następuje:"; otherwise it returns ") ". For example, with
        /// three fragments where the third ends that way, the second gets ")". An empty list gives
        /// ") ", and so does any exception in the checks, which is swallowed.
        /// </summary>
        private string GetEndBracket(SolmerenCorrectLegalBasisTextFragment fragment, SolmerenCorrectLegalBasisTextFragments fragments)
        {
            var last = fragments.LastOrDefault();
            if (last.IsNotNull())
            {
                try
                {
                    if (fragment == last)
                        return ")";
                    if (last.Text.Trim().EndsWith("następuje:") && fragments.IndexOf(fragment) == fragments.Count - 2)
                        return ")";
                }
                catch { }
            }
            return ") ";
        }

        /// <summary>
        /// Inserts text at start and sets Superscript on exactly the inserted range to sup, so
        /// false also clears superscript inherited from neighbouring text. In tracking mode the
        /// range is marked as added. Returns the end of the inserted range; callers assign it to
        /// the caret so the next piece follows directly.
        /// </summary>
        private DocumentPosition InsertText(DocumentPosition start, string text, EditorControl control, bool sup = false)
        {
            DocumentRange r = control.Document.InsertText(start, text);
            SubDocument subDoc1 = control.Document.CaretPosition.BeginUpdateDocument();
            var c = subDoc1.BeginUpdateCharacters(r);
            c.Superscript = sup;
            control.Document.EndUpdateCharacters(c);
            control.Document.CaretPosition.EndUpdateDocument(subDoc1);
            if (control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
            {

                control.MarkAsAdded(r);
            }
            return r.End;
        }

        /// <summary>
        /// Finds the current legal-basis paragraph, clears it, and returns the offset where the
        /// rebuilt text should start.
        /// </summary>
        private int RemovePreviousLegalBasis(EditorControl control)
        {
            DocumentPosition paragraphStart = null;
            Paragraph currentPara = null;
            Paragraph moveToSolmeren = null;
            bool isOmittedSolmeren = false;
            // Tracking mode only. Scanning non-list paragraphs, the first legal-basis paragraph is
            // passed over, and a second one reached before any other non-list paragraph is
            // physically deleted. Such a pair can come from a tracked rebuild, which keeps the old
            // paragraph marked deleted and inserts a new one after it.
            if (control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
            {
                foreach (Paragraph paragraph in control.Document.Paragraphs)
                {
                    if (!paragraph.IsInList)
                    {
                        ILogicElement logicEl = ModelDocument.GetLogicElementClass(
                            new ParagraphElement(new ModelDocument(control, false), paragraph));
                        if (logicEl.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                        {
                            if (!isOmittedSolmeren)
                            {
                                isOmittedSolmeren = true;
                                continue;
                            }
                            else
                            {
                                moveToSolmeren = paragraph;
                                break;
                            }
                        }
                        else
                        {
                            if (isOmittedSolmeren) break;
                        }
                    }
                }
            }
            if (moveToSolmeren.IsNotNull())
            {
                try
                {
                    control.Document.BeginUpdate();
                    control.Document.Delete(moveToSolmeren.Range);
                }
                finally
                {
                    control.Document.EndUpdate();
                }
            }
            // After that cleanup, the first non-list paragraph classified as legal basis is the
            // one to replace.
            foreach (Paragraph paragraph in control.Document.Paragraphs)
            {
                if (!paragraph.IsInList)
                {
                    ILogicElement logicEl = ModelDocument.GetLogicElementClass(
                        new ParagraphElement(new ModelDocument(control, false), paragraph));
                    if (logicEl.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                    {
                        currentPara = paragraph;
                        break;
                    }
                }
            }
            // Fallback for an act of type ustawa whose links are marked as consolidation: the
            // first sub-paragraph unit paragraph is used, but only if its unit number is 1;
            // otherwise no paragraph is chosen.
            if (currentPara.IsNull() && control.ZipxConf.Mark.FullTitle.Type == Solmeren.Common.Enumerations.LegalAct.LegalActType.ustawa && control.ZipxConf.ExternalRelations.Links.IsConsolidation)
            {
                foreach (Paragraph paragraph in control.Document.Paragraphs)
                {
                    if (!paragraph.IsInList)
                    {
                        ILogicElement logicEl = ModelDocument.GetLogicElementClass(
                            new ParagraphElement(new ModelDocument(control, false), paragraph));
                        if (logicEl.CommandId == EditorCommandId.AppendSubParagraphUnitEditorCommandId)
                        {
                            var subParagraphLogic = logicEl as SubParagraphUnitLogicElement;
                            if (subParagraphLogic.GetUnitNumber().ToInt() != 1)
                            {
                                break;
                            }
                            currentPara = paragraph;
                            break;
                        }
                    }
                }
            }
            if (currentPara.IsNotNull())
            {
                paragraphStart = currentPara.Range.Start;
                var parText = currentPara.ToString(control.Document);
                // An empty paragraph is left in place and its start is returned, so the new text
                // goes straight into it.
                if (parText.IsNotNullOrEmpty())
                {
                    // Tracking mode keeps the old text as marked-deleted and non-bold. It inserts
                    // a new justified paragraph after it, with formatting reset to plain black
                    // text, and that paragraph's start becomes the insertion point.
                    if (control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                    {
                        control.MarkAsDeleted(currentPara.Range);
                        {
                            CharacterProperties cp = control.Document.BeginUpdateCharacters(currentPara.Range);
                            cp.Bold = false;
                            control.Document.EndUpdateCharacters(cp);
                        }
                        Paragraph p = control.Document.Paragraphs.Insert(currentPara.Range.End);
                        p.Alignment = ParagraphAlignment.Justify;
                        {
                            CharacterProperties cp = control.Document.BeginUpdateCharacters(p.Range);
                            cp.AllCaps = false;
                            cp.Bold = false;
                            cp.Underline = UnderlineType.None;
                            cp.Strikeout = StrikeoutType.None;
                            cp.ForeColor = System.Drawing.Color.Black;
                            cp.UnderlineColor = System.Drawing.Color.Empty;
                            control.Document.EndUpdateCharacters(cp);
                        }
                        paragraphStart = p.Range.Start;
                    }
                    else
                    {
                        // Without tracking, the old paragraph's range is removed outright and its
                        // former start is returned.
                        control.Document.Delete(currentPara.Range);
                    }
                }
            }            
            return paragraphStart.ToInt();
        }
    }
}
