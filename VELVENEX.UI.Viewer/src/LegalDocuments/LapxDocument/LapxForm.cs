/*
 * Shows a ZIPX act in an embedded browser set to display XML. After construction, Initialize opens
 * the archive, records its signature flag, writes the act XML into a fresh temporary folder and
 * navigates to it. Initialize reports its steps through OnProgress. On failure it shows the error
 * and sets AbortLoad instead of throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Solmeren.CommonClasses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;

namespace VELVENEX.UI.Viewer.LegalDocuments.LapxDocument
{
    /// <summary>
    /// Shows a ZIPX act: the archive is opened with ZipxController, its act XML is written to a per-form folder under
    /// %TEMP%\VELVENEX and shown in the XML viewer, as NordariaForm does for NORDARIA archives.
    /// </summary>
    public class LapxForm : RibbonForm, ILegalDocument
    {
        private readonly RibbonControl ribbon;

        /// <summary>
        /// An empty message marks the end of loading and clears the shown progress.
        /// </summary>
        public event EventHandler<EventArgs<string>> OnProgress;

        public string FileName { get; private set; }
        public string TempDir { get; private set; }
        /// <summary>
        /// Set when Initialize fails, so the caller can discard the form instead of showing it.
        /// </summary>
        public bool AbortLoad { get; private set; }
        public bool IsSigned { get; private set; }
        public System.Windows.Forms.WebBrowserControl XmlViewer { get; private set; }

        public LapxForm()
        {
            ribbon = new RibbonControl { MdiMergeStyle = RibbonMdiMergeStyle.Always };
            RibbonPage page = new RibbonPage("Akt prawny");
            ribbon.Pages.Add(page);
            XmlViewer = new System.Windows.Forms.WebBrowserControl() { ToolbarVisible = false, Dock = DockStyle.Fill };
            XmlViewer.ViewXmlFiles = true;
            Controls.Add(XmlViewer);
            Controls.Add(ribbon);
            Icon = VELVENEX.UI.Viewer.Properties.Resources.lapx;
        }

        public void Initialize(string filename)
        {
            try
            {
                Progress("Otwieranie pliku " + Path.GetFileName(filename) + "...");
                FileName = filename;
                Text = Path.GetFileName(filename);
                // A new uppercase GUID on each call gives every form its own folder, so two
                // archives holding the same XML entry name do not overwrite each other.
                TempDir = Path.Combine(Path.Combine(Path.GetTempPath(), "VELVENEX"), Guid.NewGuid().ToString().ToUpper());
                Directory.CreateDirectory(TempDir);
                // The archive is disposed once the XML bytes are written, so the viewer reads the
                // temporary copy, not the archive.
                using (IZipxFile zipx = ZipxController.Open(filename))
                {
                    IsSigned = zipx.IsSigned;
                    string xmlPath = Path.Combine(TempDir, ZipxFiles.XML.FileName);
                    File.WriteAllBytes(xmlPath, zipx.GetXmlData());
                    Progress("Wyświetlanie aktu prawnego...");
                    XmlViewer.Navigate(xmlPath);
                }
            }
            catch (Exception x)
            {
                Progress(string.Empty);
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(x);
                // The exception is not rethrown; callers learn of the failure only through
                // AbortLoad.
                AbortLoad = true;
            }
            finally
            {
                Progress(string.Empty);
            }
        }

        /// <summary>
        /// The time-stamp server is reached through the proxy of the configuration file, as the office-mailbox
        /// signing does (Solmeren.OfficeMailbox.Forms SigningHelper).
        /// </summary>
        public static Solmeren.Security.SBXML.Signing.TspProxySettings GetProxySettings()
        {
            // Combines the proxy from the configuration file with a fixed time-stamp server
            // address.
            return Solmeren.Security.SBXML.Signing.TspProxySettings.Create(new VELVENEX.Configuration.ConfigFileElements.ProxyData().GetProxySettings(), "http://time.certum.pl");
        }

        private void Progress(string message)
        {
            OnProgress?.Invoke(this, new EventArgs<string>(message));
        }
    }
}
