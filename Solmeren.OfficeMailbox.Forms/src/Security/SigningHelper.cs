/*
 * Signs request files and shows the results of signature checks. Sign saves the document, then
 * signs it in place with the time-stamp countersign option, using time-stamp settings built from
 * the caller's proxy settings. It stores the outcome in a field and raises Signed with that
 * outcome, so failures become error results rather than thrown exceptions. The request overload
 * first saves the request to the destination path. Each verify method shows the check's result in
 * a dialog and returns it, or returns null when the input is missing or the check yields nothing.
 */
namespace Solmeren.OfficeMailbox.Forms.Security
{
    using System;
    using System.IO;
    using Solmeren.CommonClasses;
    using Solmeren.CommonClasses.Networking;
    using Solmeren.Common;
    using Solmeren.Common.Responses;
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.ProjectsCommon.ArchivePackages;
    using Solmeren.Security.Forms;
    using Solmeren.Security.SBXML.Signing;
    using Solmeren.Security.SBXML.Verification;

    public class SigningHelper
    {
        /// <summary>
        /// The explicit accessors route subscriptions to the cb field, which Sign invokes once per
        /// call.
        /// </summary>
        public event EventHandler<EventArgs<ActionResult>> Signed { add => cb += value; remove => cb -= value; }

        /// <summary>
        /// Holds the outcome of the latest Sign call; every path sets it before cb is raised.
        /// </summary>
        ActionResult result;
        EventHandler<EventArgs<ActionResult>> cb;

        public SigningHelper() { }

        public void Sign(string filePath, ProxySettings proxy)
        {
            try
            {
                // If building the time-stamp settings throws, the catch below reports it as an
                // error result.
                var tspSettings = TspProxySettings.Create(proxy, "http://time.certum.pl");

                SigningController.OpenAndSaveDocument(filePath);
                // The source and destination are the same path, so the file is overwritten with
                // its signed form; a false return becomes an error result.
                if (SigningFormController.SignAsync(
                        filePath, filePath, true, true, CounterSignOption.WithTimeStamp,
                        tspSettings, (string[])null, new string[] { Path.GetFileName(filePath) }, DateTime.Now))
                {
                    result = ActionResult.CreateSuccess();
                }
                else
                {
                    result = ActionResult.CreateError("Wniosek nie został podpisany!");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from opening and saving the document, becomes an
                // error result that carries the exception message.
                result = ActionResult.CreateError(ex.Message);
            }

            // Raised on every path; with no subscribers the outcome is kept only in result.
            cb?.Invoke(this, new EventArgs<ActionResult>(result));
        }

        public void Sign(IBaseRequest request, string destFilePath, ProxySettings proxy)
        {
            // The request is written out before signing; an exception from Save is not caught
            // here, unlike failures inside the other Sign.
            request.Save(destFilePath);
            Sign(destFilePath, proxy);
        }

        public SignaturesVerifyInfo ShowArchivePackageRequestVerifyResult(string archivePackageFilePath)
        {
            // An empty path, a missing file, a null package or a null check result each return
            // null without showing a dialog.
            if (!string.IsNullOrEmpty(archivePackageFilePath) && File.Exists(archivePackageFilePath))
            {
                var package = ProjectsCommon.ArchivePackages.ArchivePackage.ExtractPackage(archivePackageFilePath);

                if (package != null)
                {
                    var verifyResult = package.VerifyRequest();

                    if (verifyResult != null)
                    {
                        SecurityFormController.ShowResult(verifyResult);

                        return verifyResult;
                    }
                }
            }

            return null;
        }

        public SignaturesVerifyInfo ShowRequestVerifyResult(IBaseRequest request)
        {
            if (request != null)
            {
                var verifyResult = request.VerifySignature();

                if (verifyResult != null)
                {
                    SecurityFormController.ShowResult(verifyResult);

                    return verifyResult;
                }
            }

            return null;
        }

        public SignaturesVerifyInfo ShowRequestVerifyResult(string request)
        {
            if (!string.IsNullOrEmpty(request) && File.Exists(request))
            {
                var verifyResult = VerificationController.Verify(request);

                if (verifyResult != null)
                {
                    SecurityFormController.ShowResult(verifyResult);

                    return verifyResult;
                }
            }

            return null;
        }
    }
}
