using System.IO;
using Legislator.DependencyInjection;
using VELVENEX.Editor.UI.Forms.EditFormFunctionality;
using VELVENEX.Editor.Word;

namespace VELVENEX.Editor.UI.Forms
{
    public partial class EditorForm
    {
        private PdfCreatorHelper pdfCreatorHelper;

        /// <summary>
        /// Made on first use: the act to PDF for the export helper.
        /// </summary>
        public PdfCreatorHelper PdfCreatorHelper
        {
            get { return this.pdfCreatorHelper ?? (this.pdfCreatorHelper = new PdfCreatorHelper(this)); }
        }

        /// <summary>
        /// The Word side of Legislator Magic, from the container.
        /// </summary>
        public IWordControllerSingleton WordController
        {
            get { return DependencyInjectionController.Instance.GetInstance<IWordControllerSingleton>(); }
        }

        /// <summary>
        /// Exports the document in the format to a file the user picks; returns its path (empty when the
        /// dialog was cancelled, null when the export was refused).
        /// </summary>
        public string ExportTo(ExportSaveFormat format)
        {
            return this.ExportFileHelper.Export(format);
        }

        private void btnShowXpsPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExportFileHelper.ShowXpsPreview();
        }
    }
}
