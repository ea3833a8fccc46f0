/*
 * Opens an archive, unpacks it into a temporary folder and shows its PDF in the preview tab and
 * its XML in the XML tab. The user can save a copy of the PDF, sign the XML in place and pack the
 * folder back into the original archive, check the signatures, and list them. FileName is set by
 * the constructor, but nothing is extracted until the first Activated event runs Initialize. Every
 * later action works on the files in TempDir, and closing the form deletes that folder. WebViewer,
 * PDFLoaded and the contents of tabView together decide whether loadPDF builds a new embedded
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.Security.Forms;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security.SBXML.Signing;
using DevExpress.XtraTab;
using VELVENEX.Configuration;
using VELVENEX.UI.Viewer.LegalDocuments.LapxDocument;
using Ionic.Zip;

namespace VELVENEX.UI.Viewer.LegalDocuments
{
    public partial class NordariaForm : DevExpress.XtraBars.Ribbon.RibbonForm, ILegalDocument
    {
        /// <summary>
        /// Guards the one-time setup in NordariaForm_Activated; Activated fires on every focus change,
        /// so without it the archive would be extracted again each time.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Stays null when the path given to the constructor does not exist; Initialize still runs
        /// in that case.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// Null until the first activation; the handlers that read or write files, and the folder
        /// deletion on closing, all use this folder.
        /// </summary>
        public string TempDir { get; private set; }
        /// <summary>
        /// Becomes true only after both the XML and the PDF are found in the extracted folder; it
        /// also enables the save button.
        /// </summary>
        public bool HasPDF { get; private set; }
        /// <summary>
        /// Set to true when Initialize catches any exception.
        /// </summary>
        public bool AbortLoad { get; private set; }
        /// <summary>
        /// True when the XML has an element named Signature; it picks the sign button image and
        /// enables the verify and info buttons.
        /// </summary>
        public bool IsSigned { get; private set; }

        /// <summary>
        /// Null until InitializePDF creates it, and null again after unloadPdf or the start of
        /// signing.
        /// </summary>
        private IPdfViewer WebViewer;
        public System.Windows.Forms.WebBrowserControl XmlViewer { get; private set; }

        /// <summary>
        /// When this is false and tabView is empty, the next loadPDF call builds a new viewer.
        /// </summary>
        private bool PDFLoaded;

        public NordariaForm()
        {
            InitializeComponent();
            // The XML viewer is created in code rather than by the designer and placed in the XML
            // tab.
            XmlViewer = new System.Windows.Forms.WebBrowserControl() { ToolbarVisible = false, Dock = DockStyle.Fill };
            XmlViewer.ViewXmlFiles = true;
            this.tabXML.Controls.Add(XmlViewer);
            Icon = VELVENEX.UI.Viewer.Properties.Resources.NORDARIA;
        }

        public NordariaForm(string filename)
            : this()
        {
            HasPDF = false;
            AbortLoad = false;
            IsSigned = false;
            if (File.Exists(filename))
                FileName = filename;
        }

        /// <summary>
        /// Extracts the archive into a fresh per-form folder under %TEMP%\VELVENEX and shows both files.
        /// Any failure is shown to the user and sets AbortLoad instead of throwing.
        /// </summary>
        private void Initialize()
        {
            try
            {
                Text = Path.GetFileName(FileName);
                Icon = VELVENEX.UI.Viewer.Properties.Resources.NORDARIA;
                if (!Directory.Exists(Path.Combine(Path.GetTempPath(), "VELVENEX")))
                    Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VELVENEX"));
                // Each form gets its own folder named after a new GUID in upper case, so two forms
                // open on the same archive don't overwrite each other's files.
                TempDir = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), Guid.NewGuid().ToString().Remove("{").Remove("}").ToUpper());
                if (!Directory.Exists(TempDir))
                    Directory.CreateDirectory(TempDir);
                ArchiveHelper.ExtractArchive(FileName, TempDir);
                // If either file is missing, the exception goes to the catch below, so HasPDF
                // stays false and the save button stays disabled.
                if (!File.Exists(Path.Combine(TempDir, Solmeren.Zipx.ZipxFiles.XML.FileName)))
                    throw new Exception("We wskazanym archiwum nie znaleziono pliku XML.\r\nPrawdopodobnie nie jest to poprawny plik NORDARIA.");
                if (!File.Exists(Path.Combine(TempDir, Solmeren.Zipx.ZipxFiles.PDF.FileName)))
                    throw new Exception("We wskazanym archiwum nie znaleziono pliku PDF.\r\nPrawdopodobnie nie jest to poprawny plik NORDARIA.");
                // This must be set before loadPDF, which returns at once while HasPDF is false.
                HasPDF = true;
                loadPDF();
                XmlViewer.Navigate(Path.Combine(TempDir, Solmeren.Zipx.ZipxFiles.XML.FileName));
            }
            catch (Exception x)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(x);
                AbortLoad = true;
            }
        }


        /// <summary>
        /// Builds a viewer only when tabView is empty and returns false if a control is already
        /// there. The size is read from MdiParent, so the form must be an MDI child at this point,
        /// or a NullReferenceException is thrown.
        /// </summary>
        private bool InitializePDF()
        {
            if (this.tabView.Controls.Count == 0)
            {
                WebViewer = PdfViewerController.GetPdfViewerControl();
                var control = WebViewer.GetSelfControl();
                control.Parent = this.tabView;
                control.Dock = DockStyle.Fill;
                WebViewer.AppletWidth = base.MdiParent.Width - 60;
                WebViewer.AppletHeight = base.MdiParent.Height - 250;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when there is no PDF or it is already shown. When tabView already holds a
        /// control, the file is opened in an outside program instead, and PDFLoaded stays false, so
        /// a later call tries again.
        /// </summary>
        private void loadPDF()
        {
            if (HasPDF && !PDFLoaded)
            {
                if (InitializePDF() && WebViewer != null)
                {
                    this.WebViewer.Navigate(Path.Combine(TempDir, "akt.pdf"));
                    PDFLoaded = true;
                }
                else
                {
                    Process.Start(Path.Combine(TempDir, "akt.pdf"));
                }
            }
        }

        #region Events

        /// <summary>
        /// Copies the extracted PDF to a path the user chooses and opens that copy.
        /// </summary>
        private void btnSavePdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string source = Path.Combine(TempDir, "akt.pdf");
            if (source.FileExists())
            {
                using (SaveFileDialog sf = new SaveFileDialog()
                {
                    Filter = "Plik Adobe Acrobat Reader (*.pdf)|*.pdf"
                })
                {
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        // The embedded viewer is closed before the copy is made. Because unloadPdf
                        // leaves tabView empty and PDFLoaded false, the loadPDF call below builds
                        // a new viewer.
                        unloadPdf();
                        source.FileCopy(sf.FileName);
                        try
                        {
                            // A failure to open the saved copy is ignored; the copy itself has
                            // already been written.
                            System.Diagnostics.Process.Start(sf.FileName);
                        }
                        catch
                        {
                        }
                        loadPDF();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the same viewer state that btnSign_ItemClick clears inline, then frees memory and
        /// processes pending window messages.
        /// </summary>
        private void unloadPdf()
        {
            if (this.WebViewer != null)
                this.WebViewer.Close();
            this.tabView.Controls.Clear();
            this.WebViewer = null;
            this.PDFLoaded = false;
            Utils.ClearMemory();
            Application.DoEvents();
        }

        /// <summary>
        /// Errors are swallowed so that they never stop the form from closing. If TempDir is still
        /// null, the delete throws and that is ignored too.
        /// </summary>
        private void NordariaForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.WebViewer != null)
                    this.WebViewer.RemoveViewer();
            }
            catch
            { }
            // The recursive delete removes the extracted files, including any signed XML.
            try { Directory.Delete(TempDir, true); }
            catch { }
            MainForm.ClearMemory();
        }

        private void refreshSignButton()
        {
            // Image 19 marks a signed document and 12 an unsigned one; 12 is also the image the
            // designer sets at first.
            this.btnSign.LargeImageIndex = IsSigned ? 19 : 12;
            this.btnSign.ImageIndex = IsSigned ? 19 : 12;
        }

        private void btnSign_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The viewer is dropped before signing; loadPDF rebuilds it afterwards, because
                // PDFLoaded is false and tabView is empty.
                if (this.WebViewer != null)
                    this.WebViewer.Close();
                this.tabView.Controls.Clear();
                this.WebViewer = null;
                this.PDFLoaded = false;

                SignSettings ss = SecurityFormController.GetSignSettings(true, CounterSignOption.JustSignSeparate, DateTime.Now);
                // When no settings are returned, nothing is signed and only the finally block
                // runs.
                if (ss != null)
                {
                    TspProxySettings tspOptions = LapxForm.GetProxySettings();
                    bool signed = false;
                    // The source and target paths are the same, so the signature is written into
                    // akt.xml in place.
                    signed = SigningFormController.SignAsync(
                            Path.Combine(TempDir, "akt.xml"),
                            Path.Combine(TempDir, "akt.xml"),
                            true,
                            true,
                            CounterSignOption.JustSignSeparate,
                            tspOptions,
                            ref ss,
                            DateTime.Now);
                    // On a cancelled or failed signing only the finally block below runs, which
                    // reloads the PDF tab.
                    if (!signed)
                        return;
                    try
                    {
                        // Packs the temporary folder back into the original archive. On failure
                        // the message is wrapped and shown by the outer catch, and the signed XML
                        // stays only in the temporary folder.
                        ArchiveHelper.CreateArchive(FileName, TempDir, true);
                    }
                    catch (Exception x)
                    {
                        throw new Exception("Nie udało się zapisać zmian do pliku ZIP! " + x.Message, x);
                    }
                    XmlViewer.Navigate(Path.Combine(TempDir, "akt.xml"));
                    // After this call succeeds, PDFLoaded is true, so the loadPDF call in finally
                    // does nothing. After a failure, that second call rebuilds the viewer.
                    loadPDF();

                    DevExpress.XtraEditors.VelvenexMessageBox.ShowInformation("Dziękujemy.\r\nPod dokumentem XML został złożony bezpieczny podpis elektroniczny, walidowany za pomocą kwalifikowanego certyfikatu.\r\nZmiany zostały naniesione do pliku ZIP.");
                }
            }
            catch (Exception x)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(x);
            }
            finally
            {
                try
                {
                    loadPDF();
                }
                catch (Exception x)
                {
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowException(x);
                }
                // The signature state is read again from the file whatever the result was, so the
                // buttons match the XML that is actually on disk.
                setSignedFlag();
                this.btnSignInfo.Enabled = this.IsSigned;
                this.btnVerify.Enabled = this.IsSigned;
            }
        }

        /// <summary>
        /// Searches the root and all descendants for the local name Signature, in any namespace;
        /// one match is enough. A missing file keeps the old IsSigned value. If parsing fails,
        /// everything is swallowed and the button image is not refreshed.
        /// </summary>
        private void setSignedFlag()
        {
            try
            {
                if (File.Exists(Path.Combine(TempDir, "akt.xml")))
                {
                    System.Xml.Linq.XElement document = System.Xml.Linq.XElement.Load(Path.Combine(TempDir, "akt.xml"));
                    if (document != null)
                    {
                        this.IsSigned = document.DescendantsAndSelf()
                            .Where(xe => xe.Name.LocalName == "Signature").Count() > 0;
                    }
                }
                refreshSignButton();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Verification errors are shown as a warning and logged; they are not shown as an
        /// exception dialog.
        /// </summary>
        private void btnVerify_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                SecurityFormController.Verify(Path.Combine(TempDir, "akt.xml"), true);
            }
            catch (Exception x)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(x.Message);
                ConfigFile.LogException(x);
            }
        }

        private void btnSignInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This button is enabled only while IsSigned is true, and IsSigned is set only after
            // akt.xml has loaded.
            using (DigitalSignaturesListForm signForm = new DigitalSignaturesListForm(System.Xml.Linq.XElement.Load(Path.Combine(TempDir, "akt.xml"))))
            {
                signForm.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Setup waits for the first activation instead of running in the constructor, and it needs
        /// MdiParent to be set by then.
        /// </summary>
        private void NordariaForm_Activated(object sender, EventArgs e)
        {
            if (!this.isInitialized)
            {
                Initialize();
                this.btnSavePdf.Enabled = HasPDF;
                setSignedFlag();
                this.btnSignInfo.Enabled = this.IsSigned;
                this.btnVerify.Enabled = this.IsSigned;
                // The flag is set even if Initialize failed, so a failed load is not tried again
                // each time the form regains focus.
                this.isInitialized = true;
            }
        }
    }
}
