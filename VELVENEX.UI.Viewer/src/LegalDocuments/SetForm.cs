/*
 * Opens a zipped legal-act package by extracting it into a temporary folder of its own, rendering
 * akt.xml to HTML with an embedded XSL stylesheet for the preview tab and showing the raw XML
 * read-only. If the package has no akt.pdf, a background worker converts the rendered HTML into
 * one and then enables the PDF buttons. Signing, verification and signature info all work on the
 * extracted akt.xml; signing rewrites it in place and re-archives the folder into the original
 * file. Closing the form releases the PDF viewer, re-archives the folder over the original file
 * and then tries to remove the folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Solmeren.Security.Forms;
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security.SBXML.Signing;
using VELVENEX.Configuration;
using VELVENEX.UI.Viewer.LegalDocuments.LapxDocument;

namespace VELVENEX.UI.Viewer.LegalDocuments
{
    public partial class SetForm : RibbonForm, ILegalDocument
    {
        /// <summary>
        /// Only builds the controls; no package is loaded, so FileName and TempDir stay null and
        /// the ribbon buttons keep their designer state.
        /// </summary>
        public SetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ścieżka do pliku dokumentu XSP, który należy otworzyć
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Katalog tymczasowy do którego najpierw zostanie rozpakowany dokument XSP
        /// </summary>
        public string TempDir { get; private set; }

        /// <summary>
        /// Flaga informuje czy konstruktor pomyślnie otworzył plik dokumentu
        /// </summary>
        public bool AbortLoad { get; private set; }

        /// <summary>
        /// Created on the first PDF open by InitializePDF and released in SetForm_FormClosing; null
        /// until then.
        /// </summary>
        private IPdfViewer PdfViewer;

        /// <summary>
        /// Set once the viewer has navigated to akt.pdf, so later clicks on the PDF button only
        /// switch tabs.
        /// </summary>
        private bool PDFLoaded = false;

        /// <summary>
        /// True when the package already held akt.pdf, or once the background conversion has
        /// written it.
        /// </summary>
        public bool HasPDF { get; private set; }

        public bool HasHTML { get; private set; }

        /// <summary>
        /// Recomputed by setSignedFlag after loading and after every signing attempt.
        /// </summary>
        public bool IsSigned { get; private set; }

        /// <summary>
        /// When the file does not exist nothing is extracted and AbortLoad stays false; only an
        /// exception inside Initialize sets it to true.
        /// </summary>
        public SetForm(string filename)
            : this()
        {
            AbortLoad = false;
            HasPDF = false;
            HasHTML = false;

            if (File.Exists(filename))
            {
                FileName = filename;
                Initialize();
                // At this point HasPDF is true only for a PDF bundled in the package; a generated
                // PDF enables these buttons later in backgroundWorker_RunWorkerCompleted.
                btnExportPDF.Enabled = HasPDF;
                btnSavePdf.Enabled = HasPDF;
                // Must follow Initialize, which sets TempDir; if Initialize failed before that,
                // Path.Combine throws on null, the catch swallows it and IsSigned stays false.
                setSignedFlag();
                btnSignInfo.Enabled = IsSigned;
                btnVerify.Enabled = IsSigned;
            }
        }

        /// <summary>
        /// Marks the act as signed when akt.xml contains at least one element named Signature at
        /// any depth, the root included; a missing file or unreadable XML leaves IsSigned
        /// unchanged.
        /// </summary>
        private void setSignedFlag()
        {
            try
            {
                if (File.Exists(Path.Combine(TempDir, "akt.xml")))
                {
                    XElement xeAct = XElement.Load(Path.Combine(TempDir, "akt.xml"));
                    if (xeAct != null)
                    {
                        // Comparing LocalName ignores the namespace, so a ds:Signature child under
                        // the root counts, giving a count of 1 and IsSigned true.
                        IsSigned = xeAct.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "Signature").Count() > 0;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Metoda transformuje do postaci HTML dokument XML z pliku XSP
        /// </summary>
        private void Initialize()
        {
            // Any failure in the steps below is shown to the user and sets AbortLoad; folders and
            // files created before the failure are left in place.
            try
            {
                Text = Path.GetFileName(FileName);
                Icon = global::VELVENEX.UI.Viewer.Properties.Resources.XSP;

                // Shared parent folder for the per-form extraction folders.
                if (!Directory.Exists(Path.Combine(Path.GetTempPath(), "VELVENEX")))
                {
                    Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VELVENEX"));
                }

                // Each form gets its own unique folder under %TEMP%\VELVENEX, so two open packages
                // never share extracted files.
                this.TempDir = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), Guid.NewGuid().ToString().Remove("{").Remove("}").ToUpper());

                if (!Directory.Exists(this.TempDir))
                {
                    Directory.CreateDirectory(this.TempDir);
                }

                // Extraction has to come before the akt.xml check below, which is what rejects
                // archives that are not packages of this kind.
                Ionic.Zip.ArchiveHelper.ExtractArchive(FileName, this.TempDir);

                if (!File.Exists(Path.Combine(this.TempDir, "akt.xml")))
                {
                    throw new Exception("We wskazanym archiwum nie znaleziono pliku XML.\r\nPrawdopodobnie nie jest to poprawny plik XSP.");
                }

                // The stylesheet is written to disk because the transform below loads it from a
                // path.
                File.WriteAllText(Path.Combine(this.TempDir, "stylesheet.xsl"), global::VELVENEX.UI.Viewer.Properties.Resources.stylesheet, System.Text.Encoding.UTF8);

                System.Xml.Xsl.XslCompiledTransform xslTransform = new System.Xml.Xsl.XslCompiledTransform();

                xslTransform.Load(Path.Combine(this.TempDir, "stylesheet.xsl"));
                xslTransform.Transform(Path.Combine(this.TempDir, "akt.xml"), Path.Combine(this.TempDir, "akt.html"));
                // The preview is shown before the PDF step starts, so it is visible while a PDF is
                // still being generated.
                wb.Navigate(Path.Combine(this.TempDir, "akt.html"));
                HasHTML = true;


                if (File.Exists(Path.Combine(this.TempDir, "akt.pdf")))
                {
                    HasPDF = true;
                }
                else
                {
                    // DoWork reads this array by index: [0] is the HTML source, [1] is the base
                    // folder for its relative resources and [2] is the PDF to write.
                    backgroundWorker.RunWorkerAsync(new string[] { Path.Combine(this.TempDir, "akt.html"), this.TempDir, Path.Combine(this.TempDir, "akt.pdf") });
                }

                txtXML.LoadFile(Path.Combine(TempDir, "akt.xml"));
                // The editor is made read-only so the XML view cannot be edited.
                txtXML.Document.ReadOnly = true;
            }
            catch (Exception exx)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(exx);
                AbortLoad = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; its only result is the akt.pdf file,
        /// and a rethrown exception reaches backgroundWorker_RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string[] args = e.Argument as string[];

                string pdfDir = "file:///" + args[1].Replace("\\", "/");

                if (!pdfDir.EndsWith("/")) pdfDir += "/";

                ExpertPdf.HtmlToPdf.PdfConverter pdfConvert = new ExpertPdf.HtmlToPdf.PdfConverter();
                pdfConvert.PdfStandardSubset = ExpertPdf.HtmlToPdf.PdfStandardSubset.Full;
                pdfConvert.AvoidTextBreak = true;
                pdfConvert.AvoidImageBreak = true;
                pdfConvert.LicenseKey = "YOUR-EXPERTPDF-LICENSE-KEY";
                pdfConvert.PdfDocumentOptions.PdfPageSize = ExpertPdf.HtmlToPdf.PdfPageSize.A4;
                pdfConvert.PdfDocumentOptions.PdfCompressionLevel = ExpertPdf.HtmlToPdf.PdfCompressionLevel.Normal;
                pdfConvert.PdfDocumentOptions.LeftMargin = 25;
                pdfConvert.PdfDocumentOptions.RightMargin = 25;
                pdfConvert.PdfDocumentOptions.TopMargin = 25;
                pdfConvert.PdfDocumentOptions.BottomMargin = 25;
                pdfConvert.PdfDocumentOptions.GenerateSelectablePdf = true;
                pdfConvert.PdfDocumentOptions.PdfPageOrientation = ExpertPdf.HtmlToPdf.PDFPageOrientation.Portrait;
                pdfConvert.PdfDocumentOptions.LiveUrlsEnabled = true;
                pdfConvert.PdfDocumentOptions.FitWidth = false;
                pdfConvert.PdfDocumentOptions.AutoSizePdfPage = true;
                pdfConvert.PdfDocumentOptions.InternalLinksEnabled = true;
                pdfConvert.PdfDocumentInfo.Application = Application.ProductName;
                pdfConvert.PdfDocumentInfo.AuthorName = "Kancelaria Przykładowa";
                pdfConvert.PdfDocumentInfo.CreatedDate = DateTime.Now;
                pdfConvert.PdfDocumentInfo.Subject = string.Empty;
                pdfConvert.PdfDocumentInfo.Title = string.Empty;
                pdfConvert.PdfDocumentOptions.ShowHeader = false;
                pdfConvert.PdfDocumentOptions.ShowFooter = true;
                pdfConvert.PdfFooterOptions.DrawFooterLine = true;
                pdfConvert.PdfFooterOptions.ShowPageNumber = true;
                pdfConvert.PdfFooterOptions.FooterHeight = 35;
                pdfConvert.PdfFooterOptions.FooterBackColor = Color.White;
                pdfConvert.PdfFooterOptions.PageNumberText = "Strona";
                pdfConvert.PdfFooterOptions.PageNumberTextFontSize = 9;
                pdfConvert.PdfFooterOptions.PageNumberTextFontType = ExpertPdf.HtmlToPdf.PdfFontType.TimesBold;
                pdfConvert.PdfFooterOptions.PageNumberYLocation = 4;

                byte[] pdfBytes = pdfConvert.GetPdfBytesFromHtmlFile(args[0], pdfDir);

                // When no bytes are returned no file is written, so HasPDF stays false after
                // completion.
                if (pdfBytes != null)
                {
                    // FileMode.Create overwrites any akt.pdf already at that path.
                    using (FileStream fileStream = new FileStream(args[2], FileMode.Create, FileAccess.Write))
                    {
                        using (BinaryWriter binWriter = new BinaryWriter(fileStream))
                        {
                            binWriter.Write(pdfBytes);
                            binWriter.Close();
                        }
                        fileStream.Close();
                    }

                    pdfBytes = null;
                    
                }

                pdfConvert = null;
            }
            catch (Exception exx)
            {
                // Only the message text of the inner exception is kept in the wrapped one.
                throw new Exception("Błąd generowania pliku PDF. " + exx.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread and needs both no error and the file on disk before it enables the
        /// PDF buttons.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && File.Exists(Path.Combine(this.TempDir, "akt.pdf")))
            {
                HasPDF = true;
                btnExportPDF.Enabled = HasPDF;
                btnSavePdf.Enabled = HasPDF;
            }
        }

        /// <summary>
        /// Creates the viewer only once, using the empty tab as the test; the size is taken from
        /// MdiParent, so the form must be an MDI child, e.g. a 1200x900 parent gives 1140x650.
        /// </summary>
        private void InitializePDF()
        {
            if (tabPDF.Controls.Count == 0)
            {
                PdfViewer = PdfViewerController.GetPdfViewerControl();
                Control ax = PdfViewer.GetSelfControl();
                ax.Parent = tabPDF;
                ax.Dock = DockStyle.Fill;
                PdfViewer.AppletWidth = MdiParent.Width - 60;
                PdfViewer.AppletHeight = MdiParent.Height - 250;
            }
        }

        private void btnExportPDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (HasPDF)
            {
                if (!PDFLoaded)
                {
                    InitializePDF();
                    PdfViewer.Navigate(Path.Combine(TempDir, "akt.pdf"));
                    PDFLoaded = true;
                }

                // The designer hides the PDF tab until the first open.
                tabPDF.PageVisible = true;
                tabs.SelectedTabPage = tabPDF;
            }
        }
        /// <summary>
        /// Copies the extracted akt.pdf over any existing target file, then opens the copy with the
        /// program the shell associates with it.
        /// </summary>
        private void btnSavePdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            string source = Path.Combine(TempDir, "akt.pdf");

            using (SaveFileDialog sf = new SaveFileDialog() { Filter = "Plik Adobe Acrobat Reader (*.pdf)|*.pdf" })
            {
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(source, sf.FileName, true);
                    System.Diagnostics.Process.Start(sf.FileName);
                }
            }
        }

        /// <summary>
        /// Each cleanup step has its own try block, so a failure while releasing the viewer does
        /// not skip re-archiving.
        /// </summary>
        private void SetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (PdfViewer != null)
                {
                    PdfViewer.Close();
                    PdfViewer.Dispose();
                    PdfViewer = null;
                }
            }
            catch { }

            try
            {

                // Writes the extracted folder back over the package, as after signing, before the
                // folder is deleted.
                Ionic.Zip.ArchiveHelper.CreateArchive(FileName, TempDir, true);
                Directory.Delete(TempDir);

            }
            catch { }

            MainForm.ClearMemory();
        }

        private void SetForm_Activated(object sender, EventArgs e)
        {
            // The image lists are assigned only when the ribbon has none, so later activations
            // keep whatever lists are already set.
            if (this.Ribbon.Images == null) this.Ribbon.Images = smallImages;
            if (this.Ribbon.LargeImages == null) this.Ribbon.LargeImages = largeImages;
        }

        /// <summary>
        /// A null SignSettings means no settings were chosen, and the method does nothing more; a
        /// false result from signing returns early, but the finally block still refreshes the
        /// signature state.
        /// </summary>
        private void btnSign_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SignSettings signSettings = SecurityFormController.GetSignSettings(true, CounterSignOption.Provider, DateTime.Now);

                if (signSettings != null)
                {
                    TspProxySettings ts = LapxForm.GetProxySettings();

                    bool assigned = false;
                    // Source and target are the same path, so akt.xml is replaced by its signed
                    // form in the temporary folder.
                    assigned = SigningFormController.SignAsync(Path.Combine(TempDir, "akt.xml"), Path.Combine(TempDir, "akt.xml"), true, true, CounterSignOption.Provider, ts, ref signSettings, DateTime.Now);

                    if (!assigned)
                    {
                        return;
                    }

                    try
                    {
                        // Re-archiving here saves the signature into the package before the form
                        // closes; an archive error is ignored and the message below is still
                        // shown.
                        Ionic.Zip.ArchiveHelper.CreateArchive(FileName, TempDir, true);
                    }
                    catch { }

                    txtXML.LoadFile(Path.Combine(TempDir, "akt.xml"));
                    txtXML.Document.ReadOnly = true;
                    VelvenexMessageBox.ShowInformation("Dziękujemy.\r\nPod dokumentem XML został złożony bezpieczny podpis elektroniczny, walidowany za pomocą kwalifikowanego certyfikatu.\r\nZmiany zostały naniesione do pliku XSP.");

                }
            }
            catch (Exception exx)
            {
                VelvenexMessageBox.ShowException(exx);
            }
            finally
            {
                // Runs after success, an early return or an exception, so the verify and info
                // buttons always match the current akt.xml.
                setSignedFlag();
                btnSignInfo.Enabled = IsSigned;
                btnVerify.Enabled = IsSigned;
            }
        }
        private void btnVerify_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                SecurityFormController.Verify(Path.Combine(TempDir, "akt.xml"), true);
            }
            catch (Exception exx)
            {
                // A verification failure is shown as a warning and logged, not as an exception
                // dialog.
                VelvenexMessageBox.ShowWarning(exx.Message);
                ConfigFile.LogException(exx);
            }
        }
        private void btnSignInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The XML is loaded again on every click, so the list reflects any signature added
            // since the form opened.
            using (DigitalSignaturesListForm dslForm = new DigitalSignaturesListForm(XElement.Load(Path.Combine(TempDir, "akt.xml"))))
            {
                dslForm.ShowDialog();
            }
        }
    }
}
