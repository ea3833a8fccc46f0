using System;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        /// <summary>
        /// The legal basis the Legalis service recognised after a "Na podstawie…" paragraph is kept
        /// in the package and shown in the side panel's legal-basis tab.
        /// </summary>
        internal void Editor_LegalBasisFound(object sender, SolmerenLegalBasis legalBasis)
        {
            this.ZipxConf.ExternalRelations.SolmerenLegalBasis = legalBasis;
            this.NavigateControl.ShowLegalBasis();
        }

        /// <summary>"Wyszukaj" of the legal-basis tab: the legal basis is checked again.</summary>
        private void NavigateControl_LegalBasisReloadButtonClicked(object sender, EventArgs e)
        {
            this.MainEditor.FindLegalBasisLinks();
        }

        /// <summary>"Popraw": the legal basis is written again from its recognised fragments.</summary>
        private void NavigateControl_LegalBasisRebuildButtonClicked(object sender, EventArgs e)
        {
            try
            {
                this.MainEditor.RebuildLegalBasis(true);
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex);
            }
        }

        /// <summary>"Dodaj": a reference to an act chosen in the search is added to the legal basis.</summary>
        private void NavigateControl_LegalBasisAddActButtonClicked(object sender, EventArgs e)
        {
            this.MainEditor.AddLegalBasisAct();
        }
    }
}
