/*
 * Collects legal-basis links from the editor form's document and shows them in its navigation
 * pane. LoadLegalBasis passes matching hyperlinks to Add, and Add appends an item and raises
 * HasCollectionHanged. AssignEvents must run first for that event to refresh the pane.
 */
using System;
using System.Collections.Generic;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Common.Dokument;
using VELVENEX.Editor.Core.Document;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.Core.Dal.Data;
using VELVENEX.Editor.Core.Common;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
	public class LegalBaseHelper : EditFormHelper
    {
		public event EventHandler HasCollectionHanged;

		public LegalBaseHelper(EditorForm form)
            : base(form)
        {
			LegalisBaseItems = new List<LegalBasisItemDisplay>();
			tempLegalisBaseItems = new List<LegalBasisItemDisplay>();
            
        }

		
		public List<LegalBasisItemDisplay> LegalisBaseItems { get; private set; }
		private List<LegalBasisItemDisplay> tempLegalisBaseItems;
		

        public void LoadLegalBasis()
        {
            // Links are gathered only in the Portal distribution; in any other distribution the
            // list stays as it is.
            if (Form.Distribution == VELVENEX.Editor.Common.ApplicationDistribution.Portal)
            {
				string baseUrl = VELVENEX.Configuration.ConfigFile.GetSollalorSettingsData().SollalorNavigateUrl;
				if (baseUrl == null)
				{
					return;
				}

                foreach (var h in Form.MainEditor.Document.Hyperlinks)
                {
                    // Both sides are lowered, so the prefix test ignores case. The display text is
                    // the document text under the hyperlink's range.
                    if (h.NavigateUri.ToLower().StartsWith(baseUrl.ToLower()))
                    {
						Add(h.NavigateUri, Form.MainEditor.Document.GetText(h.Range));
                    }
                }
            }
        }

		public void Add(string navigationLink, string displaytext)
		{
			// Null or empty links are dropped without raising the event. Duplicates are not
			// checked, so loading twice appends the same links again.
			if (string.IsNullOrEmpty(navigationLink))
			{
				return;
			}

			LegalBasisItemDisplay item = new LegalBasisItemDisplay { NavigateUrl = navigationLink, DisplayText = displaytext, IsExpired = false, IsFailToComplete = false, Title = string.Empty, ObligedTO = string.Empty };
			tempLegalisBaseItems.Add(item);

			LegalisBaseItems.Add(item);

			tempLegalisBaseItems.Remove(item);

			if (HasCollectionHanged != null)
			{
				HasCollectionHanged(null, null);
			}
		}

		public void AssignEvents()
		{
			// Each call adds another subscription, so calling this twice makes every Add refresh
			// the pane twice.
			HasCollectionHanged += new EventHandler(LegalBaseDownloadHelper_HasCollectionHanged);
		}

        private void LegalBaseDownloadHelper_HasCollectionHanged(object sender, EventArgs e)
        {
			// The pane is refreshed only while the navigation control hosts the current editor.
			if (Form.NavigateControl.Control == Form.CurrentEditor)
			{
				Form.NavigateControl.ShowLegalBasic(LegalisBaseItems);
			}
        }
	}
}
