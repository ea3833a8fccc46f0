using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.CommonClasses;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Zipx;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Export;
using VELVENEX.Export.Reports;
using VELVENEX.ZipxSigner;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The side panel of the window (table of contents, footnotes, search, legal basis,
    /// amendments, signatures, comments) and the members of IEditForm it calls.
    /// </summary>
    public partial class EditorForm
    {
        private NavigatePanelControl navigateControl;

        /// <summary>
        /// The side panel over the main editor, made with it on first use; EditorInitHelper puts it
        /// into the structure panel before the package is loaded, so the panel hears ZipxLoaded.
        /// </summary>
        public NavigatePanelControl NavigateControl
        {
            get
            {
                if (this.navigateControl.IsNull() && this.MainEditor.IsNotNull())
                {
                    this.navigateControl = new NavigatePanelControl(this, this.MainEditor) { Dock = DockStyle.Fill };
                    this.navigateControl.TableOfContentClicked += NavigateControl_TableOfContentClicked;
                    this.navigateControl.RefreshContent += NavigateControl_RefreshContent;
                    this.navigateControl.ZipxOrLapxFileDownloaded += NavigateControl_ZipxOrLapxFileDownloaded;
                    this.navigateControl.TrackingChangesReport += NavigateControl_TrackingChangesReport;
                    this.navigateControl.LegalBasisReloadButtonClicked += NavigateControl_LegalBasisReloadButtonClicked;
                    this.navigateControl.LegalBasisRebuildButtonClicked += NavigateControl_LegalBasisRebuildButtonClicked;
                    this.navigateControl.LegalBasisAddActButtonClicked += NavigateControl_LegalBasisAddActButtonClicked;
                    // The legal-basis tab's search button waits while the editor checks the legal basis.
                    this.MainEditor.SomeTaskBegin += (sender, e) => this.navigateControl.GetControl<RegulationUsageControl>()?.BeginSomeTask();
                    this.MainEditor.SomeTaskEnd += (sender, e) => this.navigateControl.GetControl<RegulationUsageControl>()?.EndSomeTask();

                    // The legend of the tracking-changes users follows the package as loaded and
                    // the act as built again (nothing else updates it).
                    this.ZipxLoaded += (sender, e) => this.navigateControl.UpdateUserColorsPanel();
                    this.XmlChanged += (sender, e) => this.navigateControl.UpdateUserColorsPanel();
                }
                return this.navigateControl;
            }
        }

        /// <summary>
        /// The unit menu of the table of contents (comments and proposals) belongs to the Proces
        /// version: it is offered only with a valid key of it.
        /// </summary>
        public BooleanValues IsProcessVersion
        {
            get { return this.ConfigFileController.ConfigFile.ProcessKey.Valid() ? BooleanValues.True : BooleanValues.False; }
        }

        private void NavigateControl_TableOfContentClicked(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            this.MainEditor.Navigate(e.Entity);
        }

        private void NavigateControl_RefreshContent(object sender, EventArgs e)
        {
            // Building the act's XML raises XmlChanged, which fills the table of contents again.
            this.XmlTabHelper.GetLegalActXml();
        }

        private void NavigateControl_ZipxOrLapxFileDownloaded(object sender, EventArgs<string> e)
        {
            this.ZipxOrLapxFileDownloaded?.Invoke(this, e);
        }

        /// <summary>
        /// "Raport zmian" of a unit of the table of contents: the change history of that unit.
        /// </summary>
        private void NavigateControl_TrackingChangesReport(object sender, EventArgs<TableOfContentTreeElement> e)
        {
            using (var controller = new TrackingChangesReportController())
            {
                controller.BuildReport(this.ZipxConf, TrackingChangesReportShowOption.InternalWindow, unit: e.Entity.Xml.Name.LocalName.GetRedactionalUnit(), unitNumber: e.Entity.UnitNumber, attachmentId: e.Entity.Id);
            }
        }

        /// <summary>
        /// Writes the document of the main editor into the package (its edit file), as Save does,
        /// without building the act's XML: the panel calls it on a locked act after adding a comment.
        /// </summary>
        public void SaveToZipx(Control editor)
        {
            var editorControl = editor as EditorControl;
            if (editorControl.IsNull() || !this.FileName.FileExists())
                return;

            using (IZipxFileController zipx = ZipxFileController.Open(this.FileName))
            using (var stream = new MemoryStream())
            {
                editorControl.SaveDocument(stream, editorControl.DefaultFormat);
                zipx.AppendFile(ZipxFiles.MAIN_EDIT, stream.ToArray());
            }
        }

        public void VerifySignatures()
        {
            SignZipxController.VerifyZipxApi(this.FileName);
        }

        public void ShowSignatures()
        {
            SignZipxController.ShowSignatures(this.FileName);
        }

        /// <summary>
        /// Asks for the act's number and date and signs the package again with them.
        /// </summary>
        public void AppendDateAndNumber()
        {
            string number = this.ZipxConf.Mark.FullTitle.GetDefaultNumber();
            if (SolmerenMessageBox.InputBox("Data i numer", "Numer aktu:", ref number) != DialogResult.OK)
                return;

            string date = DateTime.Today.ToShortDateString();
            DateTime documentDate;
            if (SolmerenMessageBox.InputBox("Data i numer", "Data aktu:", ref date) != DialogResult.OK || !DateTime.TryParse(date, out documentDate))
                return;

            this.Sign(number, documentDate, false, false);
        }

        /// <summary>
        /// Removes the initials (the signatures made without the act's date and number) from the
        /// package's XML; the other signatures stay.
        /// </summary>
        /// <param name="reload">Load the package again into the window afterwards.</param>
        /// <param name="saveBefore">Save the document before.</param>
        /// <param name="quiet">Tell nothing when there were no initials.</param>
        public void RemoveInitials(bool reload, bool saveBefore, bool quiet)
        {
            if (saveBefore && !this.Save(true, true))
                return;

            using (IZipxFileController zipx = ZipxFileController.Open(this.FileName))
            {
                var xml = zipx.GetXml();
                var initials = new DigitalSignatures(xml).DigitalSignatureCollection?.Where(x => x.WithoutDateAndNumber).ToList();
                if (initials.IsNull() || initials.Count == 0)
                {
                    if (!quiet)
                        this.MessageBoxController.ShowInformation("Dokument nie zawiera parafy.");
                    return;
                }

                foreach (var signature in initials.Where(x => x.DSSignatureElement.Parent.IsNotNull()))
                {
                    signature.DSSignatureElement.Remove();
                }
                zipx.Save(ZipxFiles.XML, xml);

                this.ZipxConf.Mark.IsSigned = zipx.IsSigned;
                this.ZipxConf.Mark.IsSignedPartial = zipx.IsSignedPartial;
                this.ZipxConf.AddToZipx(zipx);
            }

            if (reload)
                this.ReloadFile(this.FileName);
        }

        /// <summary>
        /// Removes all signatures (the package is unlocked) and loads the package again.
        /// </summary>
        public void RemoveSignatures()
        {
            SignZipxController.RemoveSignatures(this.FileName, this.ZipxConf);
            this.ReloadFile(this.FileName);
        }

        /// <summary>
        /// Writes the list of the package's signatures as a PDF where the user chooses.
        /// </summary>
        public void CreateSignatureInfoPdf()
        {
            string pdf;
            using (IZipxFileController zipx = ZipxFileController.Open(this.FileName))
            using (var controller = new ControllerLegislator())
            {
                pdf = controller.CreateSignatureInfoPdf(zipx, this.ZipxConf, this.ZipxTemporaryDirectory);
            }
            if (pdf.IsNullOrEmpty())
                return;

            using (var dialog = new SaveFileDialog() { Filter = "Plik PDF|*.pdf", FileName = Path.GetFileNameWithoutExtension(this.FileName) + " - podpisy.pdf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.Copy(pdf, dialog.FileName, true);
                }
            }
        }
    }
}
