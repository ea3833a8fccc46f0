/*
 * Runs the summary step of the request wizard. When the master raises its summary-setup event, the
 * request preview tree is filled and the step is validated. IsValid passes only once the request
 * is signed, and it also hides the sign action at that point. Signing extracts the archive package
 * into the package field and starts an asynchronous sign of the request file it holds.
 * View_SignCompleted then reads the request back from that same package, closes it and
 * re-validates, so it depends on SignRequest having run first. The preview writes the request as
 * XML, turns it into HTML with a stylesheet chosen by request type, and deletes the stylesheet
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.CommonClasses;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.ProjectsCommon.ArchivePackages;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.Security;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.Common.Enumerations;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class
        RequestSummaryControlPresenter : BaseControlPresenter<IRequestSummaryControlView, IMasterPresenter>
    {
        /// <summary>
        /// Set in SignRequest and used by View_SignCompleted, which reads the signed request from
        /// it and closes it.
        /// </summary>
        ArchivePackage package;

        public RequestSummaryControlPresenter(IRequestSummaryControlView view, IMasterPresenter master)
            : base(view, master) {

            if (Master.IsNotNull()) {
                // Without a master the summary setup never runs.
                Master.SetupSummaryControl += Master_SetupSummary;
            }
        }

        protected override void Initialize() {
            base.Initialize();
            // These view handlers are attached here, while the master handler is attached in the
            // constructor.
            View.SaveRequest += View_SaveRequest;
            View.SignCompleted += View_SignCompleted;
            View.SignRequest += View_SignRequest;
            View.ShowRequest += View_ShowRequest;
        }

        /// <summary>
        /// Besides validating, this hides the sign action once the request is signed.
        /// </summary>
        protected override bool IsValid() {
            IBaseRequest request = Master.GetRequest();
            // A missing request counts as unsigned, so the sign action stays visible and the step
            // stays invalid.
            bool isSigned = request != null && request.IsSigned;
            View.SetSignVisibility(!isSigned);
            return isSigned;
        }

        private void SignRequest() {
            try {
                package = ArchivePackage.ExtractPackage(Master.ArchivePackageFileInfo.FullName);
                // The path is captured before the lambda, so the asynchronous sign works on the
                // file inside the extracted package.
                string requestPath = package.GetRequestPath();

                AsyncProcessDelegate asyncProcess = () => {
                    View.SignRequestAsync(requestPath, Master.ProxySettings);
                };
                // Only the view's sign call runs inside the async process; the extraction above
                // runs before it, on the calling thread.
                Master.AsyncPrecess(asyncProcess, AsyncSources.Sign);
            }
            catch (Exception e) {
                Solmeren.Common.SolmerenLogger.Log(Solmeren.Common.ErrorLevels.Fatal, e);
                View.ShowErrorMessage(e.Message);
                try {
                    package.Close(false);
                }
                catch { }
            }
        }

        void Master_SetupSummary(object sender, EventArgs e) {
            var baseRequest = Master.GetRequest();
            // The tree is filled only when a request exists, but ValidateInput runs either way, so
            // sign visibility is always refreshed.
            if (baseRequest != null) {
                var preview = baseRequest.GetPreview();
                View.PopulateRequestTree(preview);
            }
            ValidateInput();
        }

        void View_SaveRequest(object sender, EventArgs e) {
            // Saves using the full path and the bare file name of the master's package file.
            Master.ArchivePackagesProvider
                .SaveArchivePackage(Master.ArchivePackageFileInfo.FullName,
                Master.ArchivePackageFileInfo.Name);
        }

        void View_SignRequest(object sender, EventArgs e) {
            IBaseRequest request = Master.GetRequest();
            if (request == null) {
                View.ShowErrorMessage("Błędy format paczki archiwalnej!");
                return;
            }
            // An already signed request is not signed again.
            if (request.IsSigned) {
                return;
            }
            SignRequest();
        }

        void View_SignCompleted(object sender, EventArgs<ActionResult> e) {
            try {
                // A reported failure is turned into an exception so that its message reaches the
                // error dialog in the catch.
                if (!e.Entity.Success) {
                    throw new Exception(e.Entity.Message);
                }
                // The result is re-read from the package so the signature is checked on disk, not
                // just taken from the reported success.
                IBaseRequest request = package.GetRequest();
                if (!request.IsSigned) {
                    throw new Exception("Wniosek nie został podpisany!");
                }
                View.ShowInfoMessage("Wniosek został prawidłowo podpisany i jest gotowy do wysłania.");
            }
            catch (Exception ex) {
                View.ShowErrorMessage(ex.Message);
            }
            finally {
                package.Close(true);
                // The package is closed with true whatever the outcome, and re-validation then
                // hides the sign action if the request is now signed.
                ValidateInput();
            }
        }

        void View_ShowRequest(object sender, EventArgs<bool> e) {
            // Starts empty so that, if an error comes before the path is set, File.Exists in the
            // finally block finds nothing to delete.
            string transformFile = string.Empty;
            try {
                // Request.xml in the working directory is rewritten on every preview.
                string requestXmlPath = Path.Combine(Master.WorkingDir.FullName,
                    "Request" + FileFormats.Xml.GetDescription());
                XPathDocument rqstDoc = null;
                IBaseRequest request = Master.GetRequest();
                if (request == null) {
                    View.ShowErrorMessage("Błędy format paczki archiwalnej!");
                    return;
                }
                request.Save(requestXmlPath);
                rqstDoc = new XPathDocument(requestXmlPath);
                // The HTML output gets a generated name in the same folder, and this method does
                // not delete it; only the stylesheet is removed.
                string outputFile = Path.Combine(Path.GetDirectoryName(requestXmlPath),
                    string.Empty.GenerateId() + ".htm");
                // The stylesheet is written next to the request XML under the same name with .xsl.
                transformFile = requestXmlPath.Replace(".xml", ".xsl");

                // LapxRequest stays as the stylesheet for any request type not listed in the
                // switch.
                var publicationKind = Resources.LapxRequest;
                switch (request.Type.Value) {
                    case RequestTypes.Lapx:
                        publicationKind = Resources.LapxRequest;
                        break;

                    case RequestTypes.NonLapx:
                        publicationKind = Resources.NonLapxRequest;
                        break;

                    case RequestTypes.Withdraw:
                        publicationKind = Resources.WithdrawRequest;
                        break;
                }

                // When true, tables with class "podpis" are removed from the stylesheet; if it
                // fails to parse as XML it is written unchanged.
                if (e.Entity) {
                    try {
                        var root = XElement.Parse(publicationKind.Trim());
                        var removable = from xe in root.Descendants()
                                        where xe.Name.LocalName == "table" && xe.Attribute(XName.Get("class")).Value() == "podpis"
                                        select xe;
                        removable.Remove();
                        root.Save(transformFile);
                    }
                    catch {
                        File.WriteAllText(transformFile, publicationKind, Encoding.UTF8);
                    }
                }
                else {
                    File.WriteAllText(transformFile, publicationKind, Encoding.UTF8);
                }

                // Disposing the writer at the end of the using block finishes writing the HTML
                // before the preview is shown.
                using (XmlWriter xsltTransformer = XmlWriter.Create(outputFile)) {
                    XslCompiledTransform transform = new XslCompiledTransform();
                    XsltSettings setttings = new XsltSettings();
                    // Script blocks in the stylesheet are allowed to run during the transform.
                    setttings.EnableScript = true;

                    // Passing null as the resolver keeps the stylesheet from loading other
                    // documents through xsl:import, xsl:include or document().
                    transform.Load(transformFile, setttings, null);
                    transform.Transform(rqstDoc, xsltTransformer);
                }
                View.ShowRequestPreview(outputFile);
            }
            finally {
                // The stylesheet is deleted on success and on error alike, and delete errors are
                // swallowed; other exceptions still pass to the caller, because there is no catch.
                try {
                    if (File.Exists(transformFile)) {
                        File.Delete(transformFile);
                    }
                }
                catch { }
            }
        }
    }
}
