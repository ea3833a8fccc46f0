/*
 * Rebuilds the hyperlinks over journal citations in the paragraph just before the caret's
 * paragraph, but only when that paragraph is recognized as a legal-basis paragraph. Execute first
 * removes links in that paragraph that point at the configured navigate URL and clears the
 * control's legal bases. It then parses the paragraph text into LegalBasisJournalInfo entries,
 * finds each entry's range from its character offset, and creates one hyperlink per entry,
 * reporting each entry to the control. The base URL is read from configuration once and cached.
 * When the URL is empty, no links are removed or added, but the legal bases are still cleared and
 * the caret is still moved.
 */
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Configuration;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace VELVENEX.Editor.Core.Commands.Units.Other.LegalBasis
{
    [Guid("46D0877B-0BF5-41D2-AC78-D25D20EE2587")]
    public sealed class InsertLegalBasisHyperlinksToPreviousParagraf : EditorCommand
    {
        #region Queryable Properties
        public override EditorCommandId Id
        {
            get { return EditorCommandId.InsertLegalBasisHyperlinksPrevParagrafCommandId; }
        }
        #endregion
        public InsertLegalBasisHyperlinksToPreviousParagraf(VELVENEX.Editor.Core.Controls.EditorControl control)
            : base(control)
        {
        }
        /// <summary>
        /// Null means the URL has not been read yet. It is set to an empty string when no settings
        /// exist, so the lookup runs at most once per command instance.
        /// </summary>
        private string sollalorNavigateUrl;
        protected string SollalorNavigateUrl
        {
            get
            {
                if (sollalorNavigateUrl == null)
                {
                    if (ConfigFile.GetSollalorSettingsData() != null)
                    {
                        sollalorNavigateUrl = ConfigFile.GetSollalorSettingsData().SollalorNavigateUrl;
                    }
                    else
                    {
                        sollalorNavigateUrl = "";
                    }
                }
                return sollalorNavigateUrl;
            }
        }
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            var p = GetLegalBasisParagraphElement();
            if (p != null)
            {
                // Removal comes first, so links and legal bases from an earlier run are dropped
                // before the new ones are added.
                RemoveHyperlinks(p);
                AddHyperlinks();
            }
        }
        private void AddHyperlinks()
        {
            ParagraphElement paragraph = GetLegalBasisParagraphElement();
            if (paragraph != null)
            {
                var text = paragraph.Text;
                if (!String.IsNullOrEmpty(text))
                {
                    var infos = LegalBasisJournalInfo.GetInfos(text);
                    if (infos.Count() > 0)
                    {
                        // Every range is located before any hyperlink is created.
                        var d = new Dictionary<LegalBasisJournalInfo, DocumentRange>();
                        foreach (var info in infos)
                        {
                            d.Add(info, GetRange(paragraph, info));
                        }
                        foreach (var item in d)
                        {
                            AddHyperlink(item.Value, item.Key);
                        }
                    }
                }
            }
            // The caret goes to the start of the current paragraph in every case, even when no
            // paragraph qualified or no links were added.
            Control.Document.CaretPosition = Control.CurrentParagraph.Range.Start;
        }
        private DocumentRange GetRange(ParagraphElement paragraph, LegalBasisJournalInfo info)
        {
            // Finds every case-sensitive occurrence of the entry text inside the paragraph and
            // keeps the one whose offset from the paragraph start equals info.Index. For example,
            // a paragraph starting at 200 with Index 15 picks the occurrence starting at 215.
            // Returns null when no occurrence sits at that offset.
            var dr = Control.Document.FindAll(info.Text, SearchOptions.CaseSensitive, paragraph.Range);
            if (dr != null && dr.Length > 0)
            {
                foreach (var item in dr)
                {
                    if (item.Start.ToInt() - paragraph.Range.Start.ToInt() == info.Index)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        private void AddHyperlink(DocumentRange range, LegalBasisJournalInfo info)
        {
            if (!String.IsNullOrEmpty(SollalorNavigateUrl))
            {
                var hyperlink = Control.Document.CreateHyperlink(range);
                // With base URL B, institution id 3 and act id 7, this builds
                // B/institution?id=3&legal-act=7.
                hyperlink.NavigateUri = String.Format("{0}/institution?id={1}&legal-act={2}", SollalorNavigateUrl, info.LegalActInstitutionId, info.LegalActId);
                hyperlink.ToolTip = String.Format("Otwórz akt stanowiący podstawę prawną ({0})", info.FullName);
                // The control is told about each entry only when its link is created, so nothing
                // is reported while the base URL is empty.
                Control.OnLegalBaseAdded(info);
            }
        }
        /// <summary>
        /// Removes links to the configured URL inside the paragraph, then clears the control's
        /// legal bases whether or not any link was removed.
        /// </summary>
        private void RemoveHyperlinks(ParagraphElement e)
        {
            if (!String.IsNullOrEmpty(SollalorNavigateUrl))
            {
                var hl = GetHyperlinks(e);
                if (hl.Count() > 0)
                {
                    for (int i = hl.Count() - 1; i >= 0; i--)
                    {
                        // Only links whose URI contains the configured base URL are removed, so
                        // other hyperlinks in the paragraph stay.
                        if (hl[i].NavigateUri.Contains(SollalorNavigateUrl))
                        {
                            // The range is captured before the link is removed. Its text is then
                            // selected and ClearFormatting runs on it, which leaves the selection
                            // on that text.
                            var r = hl[i].Range;
                            Control.Document.RemoveHyperlink(hl[i]);
                            Control.Document.Selection = r;
                            Control.ExecuteCommand(RichEditCommandId.ClearFormatting);
                        }
                    }
                }
            }
            Control.ClearLegalBases();
        }
        /// <summary>
        /// Collects the document hyperlinks lying wholly inside the paragraph. The list is empty
        /// when the element or its ParagraphImpl is null.
        /// </summary>
        private List<Hyperlink> GetHyperlinks(ParagraphElement e)
        {
            List<Hyperlink> result = new List<Hyperlink>();
            if (e != null && e.ParagraphImpl != null)
            {
                DocumentRange dr = e.ParagraphImpl.Range;
                foreach (var item in Control.Document.Hyperlinks)
                {
                    if (item.Range.Start >= dr.Start && item.Range.End <= dr.End)
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// zwraca element zawierajacy podstawe prawna mam na mysli kwalifikator typu: "(Dz. U. z 2009 r. Nr 202, poz. 1563 oraz z 2010 r. Nr 149, poz. 1001)" to znajduje sie po cytacie z ustawy itd
        /// ale wszystko w 1 elemencie
        /// </summary>
        /// <returns></returns>
        private ParagraphElement GetLegalBasisParagraphElement()
        {
            ParagraphElement result = null;
            Paragraph p = null;
            try
            {
                // For the first paragraph the index is -1. Any exception from the lookup is
                // swallowed and p stays null, so the method returns null.
                p = Control.Document.Paragraphs[Control.CurrentParagraph.Index - 1];
            }
            catch { }
            if (p != null)
            {
                // The element is built directly around the document paragraph, with null as its
                // first argument.
                result = new ParagraphElement(null, p);
                if (result != null)
                {
                    // The paragraph is returned only when LegalBasisLogicElement.IsAs accepts its
                    // text; otherwise the result is null.
                    var b = LegalBasisLogicElement.IsAs(result.Text);
                    if (b) { return result; }
                    else { return null; }
                }
            }
            return result;
        }
    }
}
