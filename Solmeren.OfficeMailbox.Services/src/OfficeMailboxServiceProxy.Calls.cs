using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Services
{
    /// <summary>
    /// The office-mailbox service as its callers use it: one session opened by the constructor, and
    /// packages moved in parts. The service address and binding are the client endpoint that the
    /// program's config file names for the contract OfficeMailboxService.UPEv4WebServiceSoap.
    /// </summary>
    public class OfficeMailboxServiceProxy : IOfficeMailboxServiceProxy
    {
        /// <summary>
        /// Bytes per package part; a part read back in base64 stays within the default message and
        /// array sizes of the binding.
        /// </summary>
        public const int PART_SIZE = 16 * 1024;

        private readonly UPEv4WebServiceSoapClient client;
        private SPSession session;

        public event EventHandler<EventArgs<int, int>> SendProgressChanged;

        /// <summary>
        /// Raised when every part of a package is sent and the service is asked to take it.
        /// </summary>
        public event EventHandler ConfirmTransferStarted;

        public OfficeMailboxServiceProxy(ProxySettings proxySettings, ServiceAuthorizationData authorizationData)
        {
            this.client = CreateClient();
            var binding = this.client.Endpoint.Binding as BasicHttpBinding;
            if (binding != null && proxySettings != null)
            {
                binding.UseDefaultWebProxy = proxySettings.UseProxy && !proxySettings.UseCustomProxy;
                if (proxySettings.UseProxy && proxySettings.UseCustomProxy)
                {
                    binding.ProxyAddress = new Uri(string.Format("http://{0}:{1}", proxySettings.Address, proxySettings.Port));
                    binding.BypassProxyOnLocal = proxySettings.BypassProxyOnLocal;
                }
            }
            this.StartNewSession(authorizationData);
        }

        /// <summary>
        /// Makes the service client. Mono's WCF looks for the contract that the program's .config
        /// names among the types of every loaded assembly it has not read before; an assembly with
        /// WPF controls, which Mono cannot load (VELVENEX.Export, Solmeren.Wpf.ControlLibrary.Xps),
        /// ends that try with ReflectionTypeLoadException but counts as read. Each failed try thus
        /// passes one more assembly, so the client is made again until the contract is reached,
        /// at most once for each loaded assembly.
        /// </summary>
        private static UPEv4WebServiceSoapClient CreateClient()
        {
            for (var failures = 1; ; failures++)
            {
                try
                {
                    return new UPEv4WebServiceSoapClient();
                }
                catch (ReflectionTypeLoadException) when (failures < AppDomain.CurrentDomain.GetAssemblies().Length)
                {
                }
            }
        }

        public void StartNewSession(IServiceAuthorizationData authorizationData)
        {
            this.session = this.client.StartNewSession(authorizationData.SystemOfficeName, authorizationData.Login, authorizationData.Password);
        }

        public void EndSession()
        {
            this.client.EndSession(this.session);
        }

        public Institution GetSender()
        {
            return this.client.GetInstitutionById(this.session, this.session.InstitutionId);
        }

        public User GetEmployee()
        {
            return this.client.GetUserById(this.session, this.session.UserId);
        }

        public Institution GetDefaultReceiver()
        {
            return this.client.GetDefaultReceiver(this.session);
        }

        public Institution GetInstitutionById(int id)
        {
            return this.client.GetInstitutionById(this.session, id);
        }

        public Institution[] FindInstitutionByName(string institutionName)
        {
            return this.client.FindInstitutionsByName(this.session, institutionName);
        }

        /// <summary>
        /// With includeBodies each institution gets its legislative bodies, one call per institution.
        /// </summary>
        public List<Institution> GetDatabaseInstitutions(bool includeBodies)
        {
            var institutions = (this.client.GetTruncatedInstitutions(this.session) ?? new Institution[0]).ToList();
            if (includeBodies)
            {
                foreach (var institution in institutions)
                {
                    institution.Bodies = this.client.GetInstitutionBodies(this.session, institution.Id);
                }
            }
            return institutions;
        }

        public void UpdateInstitutionData(Institution institution)
        {
            this.client.UpdateInstitutionData(this.session, institution);
        }

        /// <summary>
        /// The legislative bodies of the signed-in user's institution.
        /// </summary>
        public Body[] GetLegislativeBodies()
        {
            return this.client.GetInstitutionBodies(this.session, this.session.InstitutionId) ?? new Body[0];
        }

        public int? CreateIssue()
        {
            return this.client.CreateEmptyIssue(this.session);
        }

        public List<int> GetPagesID()
        {
            return this.client.GetEntityOutgoingIssuesPages(this.session);
        }

        public Issue[] GetEntityOutgoingIssues(int pageId)
        {
            return this.client.GetEntityOutgoingIssues(this.session, pageId);
        }

        public RequestAttachment[] GetIssueAttachments(int issueId)
        {
            return this.client.GetIssueAttachments(this.session, issueId);
        }

        public List<Issue> GetInstitutionIncomingIssues()
        {
            return (this.client.GetInstitutionIncomingIssues(this.session, IssueStatus.Sent) ?? new Issue[0]).ToList();
        }

        /// <summary>
        /// Uploads the package file for the issue in parts, reporting the bytes sent after each, and
        /// then confirms the transfer. Any failure comes back as an error result.
        /// </summary>
        public ActionResult SendPackage(int issueId, string filePath)
        {
            try
            {
                byte[] package = File.ReadAllBytes(filePath);
                PackageInfo info = this.client.SetupPackageTransfer(this.session, issueId, package.Length, PART_SIZE, PackageTransferMode.Upload);
                for (int part = 0; part < info.PartsCount; part++)
                {
                    int offset = part * info.PartSize;
                    byte[] content = new byte[Math.Min(info.PartSize, package.Length - offset)];
                    Array.Copy(package, offset, content, 0, content.Length);
                    this.client.SendPackagePart(this.session, info, part, content);
                    if (this.SendProgressChanged != null)
                    {
                        this.SendProgressChanged(this, new EventArgs<int, int>(offset + content.Length, package.Length));
                    }
                }
                if (this.ConfirmTransferStarted != null)
                {
                    this.ConfirmTransferStarted(this, EventArgs.Empty);
                }
                return this.ConfirmTransfer(info);
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                return ActionResult.CreateError(e);
            }
        }

        /// <summary>
        /// Downloads the issue's package into filePath and confirms its receipt.
        /// </summary>
        public ActionResult GetPackageForIssue(int IssueOid, string filePath)
        {
            try
            {
                PackageInfo info = this.client.SetupPackageTransfer(this.session, IssueOid, 0, PART_SIZE, PackageTransferMode.Download);
                using (var stream = File.Create(filePath))
                {
                    for (int part = 0; part < info.PartsCount; part++)
                    {
                        byte[] content = this.client.GetPackagePart(this.session, info, part);
                        stream.Write(content, 0, content.Length);
                    }
                }
                return this.ConfirmTransfer(info);
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                return ActionResult.CreateError(e);
            }
        }

        public ActionResult ConfirmTransfer(PackageInfo package)
        {
            try
            {
                this.client.ConfirmTransfer(this.session, package);
                return ActionResult.CreateSuccess();
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                return ActionResult.CreateError(e);
            }
        }

        public ActionResult SetIssueStatusConfirmTransfer(int issueID, IssueStatus issuestatus, string description)
        {
            try
            {
                this.client.SetIssueStatus(this.session, issueID, issuestatus, DateTime.Now, description);
                return ActionResult.CreateSuccess();
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                return ActionResult.CreateError(e);
            }
        }

        public ActionResult SendPublishedJournalInfo(PublishedJournalInfo publishInfo, string email)
        {
            try
            {
                this.client.SendPublishedJournalInfo(this.session, publishInfo, email);
                return ActionResult.CreateSuccess();
            }
            catch (Exception e)
            {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                return ActionResult.CreateError(e);
            }
        }
    }
}
