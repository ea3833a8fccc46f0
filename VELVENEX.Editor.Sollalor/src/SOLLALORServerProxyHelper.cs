/*
 * Static helpers for keyword and collection lookups against the services provider. A keyword list
 * is fetched once and cached for later tree building. Modal keyword-selection dialogs hide the
 * wait splash before they open and return the checked keywords, or null. A static event notifies
 * subscribers that the institution logo changed.
 */
using Solmeren.WindowsForms.Splash;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Forms.Keywords;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
using VELVENEX.Editor.Services.DALDADOR.LegalActCollections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor
{
    public static class SOLLALORServerProxyHelper
    {
        /// <summary>
        /// Filled on the first PopulateKeywords call and reused after that; nothing shown here
        /// clears it, so the keyword list is not reloaded for the rest of the process.
        /// </summary>
        private static IEnumerable<Keyword> m_Keywords;

        public static event EventHandler InstitutionLogoChanged;

        public static LegalActCollection GetCollectionComment()
        {
            // The match is case-insensitive because both sides are lowercased. A collection named
            // "Komentarze" or displayed as "Komentarz do ustawy" matches. Only complex collections
            // are searched, and the first match in service order wins.
            var item = ServicesProvider.Instance.LegalActCollectionsService.GetAllBy(LegalActCollectionType.ComplexCollection).Where(xe => xe.Name.ToLower().Contains("komentarz") || xe.DisplayName.ToLower().Contains("komentarz")).ToList();
            if (item.Count > 0)
            {
                return item[0];
            }
            return null;
        }

        public static IEnumerable<KeywordTreeElement> PopulateKeywords(KeywordTreeElementsManager manager)
        {
            if (m_Keywords == null)
            {
                // Only the first call reaches the keywords service; every later manager builds its
                // tree from this same cached sequence.
                m_Keywords = ServicesProvider.Instance.KeywordsService.GetRegularAndMarged();
            }
            return manager.Generate(m_Keywords);
        }

        public static IEnumerable<Keyword> GetKeywords(List<KeywordTreeElement> selected, IEnumerable<KeywordTreeElement> keywordsTreeElements, bool isGlobal = false)
        {
            using (var f = new KeywordsSelectForm(selected, keywordsTreeElements))
            {
                f.StartPosition = FormStartPosition.CenterScreen;
                f.FormBorderStyle = FormBorderStyle.Fixed3D;
                f.MinimizeBox = false;
                f.ShowIcon = false;
                f.ShowInTaskbar = false;
                // The wait splash is hidden before the modal dialog opens, so the dialog is not
                // left behind a showing progress window.
                WaitForm.Hide();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    var checkedKeywords = f.CheckedKeywords;
                    // A confirmed dialog with nothing checked returns null, the same as a
                    // cancelled one, so callers cannot tell those two outcomes apart.
                    if (checkedKeywords.IsNotNull() && checkedKeywords.Count() > 0)
                    {
                        return checkedKeywords;
                    }
                }
            }
            return null;
        }

        public static IEnumerable<Keyword> GetKeywordsMerge(List<KeywordTreeElement> selected, IEnumerable<KeywordTreeElement> keywordsTreeElements)
        {
            // The dialog is built only from the tree elements and a false flag, which is a
            // different KeywordsSelectForm constructor from the one GetKeywords uses.
            using (var f = new KeywordsSelectForm(keywordsTreeElements, false))
            {
                f.StartPosition = FormStartPosition.CenterScreen;
                f.FormBorderStyle = FormBorderStyle.Fixed3D;
                f.MinimizeBox = false;
                f.ShowIcon = false;
                f.ShowInTaskbar = false;
                WaitForm.Hide();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    var checkedKeywords = f.CheckedKeywords;
                    if (checkedKeywords.IsNotNull() && checkedKeywords.Count() > 0)
                    {
                        return checkedKeywords;
                    }
                }
            }
            return null;
        }

        public static void DoInstitutionLogoChanged()
        {
            // The null check stops the invocation from throwing when there are no subscribers.
            if (InstitutionLogoChanged.IsNotNull())
            {
                // The sender is a new throwaway object, so handlers cannot use the sender to tell
                // where the event came from.
                InstitutionLogoChanged(new object(), EventArgs.Empty);
            }
        }
    }
}
