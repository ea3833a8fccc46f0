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
    }
}
