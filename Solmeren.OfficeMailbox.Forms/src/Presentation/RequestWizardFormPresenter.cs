/*
 * Drives a request wizard that builds a request package, shows it for review, and sends it to the
 * office mailbox service. The constructor checks the controller and prepares a working folder in
 * the temp directory, with the package path fixed to Wniosek.zip inside it. Initialize wires the
 * view's page and action events. Join, build and send each run through AsyncPrecess, which records
 * the source so View_AsyncProcessCompleted can pick the matching completion step. Each step moves
 * the wizard forward only when its result is present. The service proxy created by the join is
 * shared by sending and by the sender, employee, issue and attachment lookups. Issue and
 * attachment lists are cached in the presenter for its whole lifetime.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.Core.UI;
using Solmeren.Core.UI.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Models;
using Solmeren.OfficeMailbox.Package;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Request.Meta;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.ProjectsCommon.ArchivePackages;

#endregion

namespace Solmeren.OfficeMailbox.Forms.Presentation {
    internal class RequestWizardFormPresenter : BasePresenter<IRequestWizardFormView>, IMasterPresenter {
        private readonly IOfficeMailboxController controller;

        /// <summary>
        /// Null until SetRequestType first runs, so reading RequestType before a type is chosen
        /// throws from Nullable.Value.
        /// </summary>
        private WizardTypes? type;
        /// <summary>
        /// Written by SendRequest on the async path and read afterwards by AsyncSendCompleted to
        /// decide whether to advance.
        /// </summary>
        private bool isSent;
        /// <summary>
        /// Stays null until JoinOfficeMailboxService succeeds. View_JoinService checks it for null
        /// so the join happens only once.
        /// </summary>
        private OfficeMailboxServiceProxy officeMailboxServiceProxy;
        /// <summary>
        /// Source of the most recent AsyncPrecess call. The completion handler reads it to choose
        /// the follow-up step.
        /// </summary>
        private AsyncSources asyncSource;
        public RequestWizardFormPresenter(IRequestWizardFormView view, IOfficeMailboxController controller)
            : base(view) {
            // The controller null check comes first so the property checks below can dereference
            // it without a NullReferenceException.
            if(controller == null) {
                throw new Exception("Nie podano controlera!");
            }
            if(controller.LegislativeBodies == null) {
                throw new Exception("Nie podano oraganów wydających!");
            }
            if(controller.LapxLegalActsProvider == null) {
                throw new Exception("Nie podano dostarczyciela aktów prawnych LAPX!");
            }
            if(controller.NonLapxLegalActsProvider == null) {
                throw new Exception("Nie podano dostarczyciela aktów prawnych nie LAPX!");
            }

            // Builds the path <temp>/<entry assembly title>/UPE, so every wizard in the same
            // application shares one working folder.
            WorkingDir =
                new DirectoryInfo(
                    Path.Combine(
                        Path.Combine(Path.GetTempPath(), new AssemblyInformation(Assembly.GetEntryAssembly()).Title),
                        "UPE"));
            if(!WorkingDir.Exists) {
                WorkingDir.Create();
            }

            // Runs after the folder is ensured to exist, so it always works on an existing
            // directory.
            WorkingDir.DeleteContent();

            this.controller = controller;

            // Every stage uses this one path: building writes it, GetRequest reads it, sending
            // uploads it, and a type change deletes it.
            var wizardPackagePath = Path.Combine(WorkingDir.FullName, "Wniosek.zip");

            ArchivePackageFileInfo = new FileInfo(wizardPackagePath);
            LegalActs = new List<ILegalActInfo>();
        }

        /// <summary>
        /// Pobiera ustawienia połączenia do internetu.
        /// </summary>
        public ProxySettings ProxySettings {
            get { return controller.ProxySettings; }
        }

        public List<ILegalActInfo> LegalActs { get; private set; }

        public DirectoryInfo WorkingDir { get; private set; }

        public FileInfo ArchivePackageFileInfo { get; set; }

        public WizardTypes RequestType {
            get { return type.Value; }
            // Goes through SetRequestType so that changing the type also resets the wizard and
            // discards a package already built.
            set { SetRequestType(value); }
        }

        public bool IsJoin { get; private set; }

        public IArchivePackagesProvider ArchivePackagesProvider {
            get { return controller.ArchivePackagesProvider; }
        }

        #region IMasterPresenter Members

        public event EventHandler<System.EventArgs> SetupSummaryControl;

        public event EventHandler<System.EventArgs> SetupContentControl;

        public event EventHandler<System.EventArgs> SetupInfoControl;

        public event EventHandler<EventArgs<AsyncSources>> AsyncProcessCompleted;

        /// <summary>
        /// Static, so handlers receive events from every presenter instance. The package path, not
        /// the presenter, is passed as sender.
        /// </summary>
        public static event EventHandler RequestPackageSaved;

        #endregion

        protected override void Initialize() {
            View.LoadRequestInfoPage += View_LoadRequestInfoPage;
            View.LoadRequestTypePage += View_LoadRequestTypePage;
            View.LoadRequestContentPage += View_LoadRequestContentPage;
            View.LoadRequestSummaryPage += View_LoadRequestSummaryPage;
            View.LoadSelectArchivalPackagePage += View_LoadSelectArchivalPackagePage;
            View.BuildRequest += View_BuildRequest;
            View.AsyncProcessCompleted += View_AsyncProcessCompleted;
            View.SendRequest += View_SendRequest;
            View.JoinService += View_JoinService;
            View.SetValues += View_SetValues;
            View.RemoveSignature += View_RemoveSignature;
        }

        /// <summary>
        /// Pobiera providera aktów prawnych w zależności od typu wniosku.
        /// </summary>
        public ILegalActsProvider GetLegalActProvider() {
            // Matching on the nullable field means an unset type, or any value not listed, falls
            // through to null.
            switch(type) {
                case WizardTypes.Lapx:
                    return controller.LapxLegalActsProvider;
                case WizardTypes.NonLapx:
                    return controller.NonLapxLegalActsProvider;
                case WizardTypes.Withdraw:
                    return controller.WithdrawLegalActsProvider;
            }
            return null;
        }

        public Institution GetRecipient() {
            // Any failure is logged and turns into null, including a call made before the join has
            // created the proxy. GetEmployee and GetSender below follow the same pattern.
            try {
                return officeMailboxServiceProxy.GetDefaultReceiver();
            }
            catch(Exception e) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
            }
            return null;
        }

        public User GetEmployee() {
            try {
                return officeMailboxServiceProxy.GetEmployee();
            }
            catch(Exception e) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
            }
            return null;
        }

        public Institution GetSender() {
            try {
                return officeMailboxServiceProxy.GetSender();
            }
            catch(Exception e) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
            }
            return null;
        }

        public int? GetIssueId() {
            // Unlike the getters above, this has no catch, so service errors and a missing proxy
            // reach the caller.
            return officeMailboxServiceProxy.CreateIssue();
        }

        private List<int> _pagesID;

        public List<int> GetPagesId() {
            try {
                // The result is cached after the first successful call. A null from the service is
                // stored as an empty list so the service is not asked again. An exception leaves
                // the cache null and returns null, so the next call retries.
                if(_pagesID == null) {
                    var pages = officeMailboxServiceProxy.GetPagesID();
                    if(pages != null) {
                        _pagesID = pages;
                    }
                    else {
                        _pagesID = new List<int>();
                    }
                }
                return _pagesID;
            }
            catch(Exception ex) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, ex);
            }
            return null;
        }

        private List<IssuesWithAttachmentsModel> _collection;

        /// <summary>
        /// Asks the service for a page only when no cached entry has that PageID. For example, a
        /// second GetIssues(2) is answered from the cache. A page that returned no issues adds no
        /// entries, so it is requested again on every call.
        /// </summary>
        public List<IssuesWithAttachmentsModel> GetIssues(int pageId) {
            if(_collection == null) {
                AddIssuesToCollection(pageId);
            }
            else {
                var firstOrDefault = _collection.Where(c => c.PageID == pageId).FirstOrDefault();
                if(firstOrDefault == null) {
                    AddIssuesToCollection(pageId);
                }
            }
            var issues = _collection.Where(c => c.PageID == pageId);

            return issues.ToList();
        }

        /// <summary>
        /// Only finds issues already loaded through GetIssues; an unknown id or an empty cache
        /// gives null. Attachments are fetched on first request, with a null Attachments list
        /// meaning not yet loaded.
        /// </summary>
        public List<RequestAttachment> GetIssuseAttachments(int issuseId) {
            if(_collection != null) {
                var firstOrDefault = _collection.Where(c => c.Issue.Id == issuseId).FirstOrDefault();
                if(firstOrDefault != null) {
                    if(firstOrDefault.Attachments == null) {
                        AddAtachmentsToCollection(firstOrDefault);
                    }
                    var index = _collection.IndexOf(firstOrDefault);
                    return _collection[index].Attachments;
                }
            }
            return null;
        }

        private void AddIssuesToCollection(int pageId) {
            if(_collection == null) {
                _collection = new List<IssuesWithAttachmentsModel>();
            }

            var collection = new List<IssuesWithAttachmentsModel>();

            var issues = officeMailboxServiceProxy.GetEntityOutgoingIssues(pageId);

            if(issues != null) {
                foreach(var issue in issues) {
                    // Entries start with null attachments, which GetIssuseAttachments treats as
                    // not yet loaded.
                    collection.Add(new IssuesWithAttachmentsModel(pageId, issue, null));
                }
            }

            _collection.AddRange(collection);
        }

        private void AddAtachmentsToCollection(IssuesWithAttachmentsModel model) {
            var index = _collection.IndexOf(model);
            var attachments = officeMailboxServiceProxy.GetIssueAttachments(model.Issue.Id);
            if(attachments != null) {
                // A null from the service is stored as an empty list so the issue counts as loaded
                // and is not fetched again.
                _collection[index].SetAttachments(attachments.ToList());
            }
            else {
                _collection[index].SetAttachments(new List<RequestAttachment>());
            }
        }

        private IBaseRequest BuildRequest() {
            IBaseRequest request = null;

            // The chosen wizard type picks the concrete request class. With no type set, request
            // stays null and the Create call below throws; the BuildArchivePackage wrapper catches
            // and reports that.
            switch(type) {
                case WizardTypes.Lapx:
                    request = new XmlRequest();
                    break;
                case WizardTypes.NonLapx:
                    request = new NonXmlRequest();
                    break;
                case WizardTypes.Withdraw:
                    request = new WithdrawalRequest();
                    break;
            }

            // Combines the data entered on the info page with every legal act collected so far in
            // LegalActs.
            request.Create(View.RequestInfoControl.RequestInfo, true, LegalActs.ToArray());
            appendEmployeeEmail(request);
            return request;
        }

        /// <summary>
        /// metoda uzupelnia pole email skojarzone z pracownikiem
        /// </summary>
        /// <param name="request">zawiera dane wniosku przygotowane do wysłania</param>
        private void appendEmployeeEmail(IBaseRequest request) {
            // Acts only when the request has at least one sender entity. Only the first entity is
            // used, and only if it is an XInstitution that already has an Employee.
            if (request != null
                && request.DocumentData != null
                && request.DocumentData.Sender != null
                && request.DocumentData.Sender.Entity != null
                && request.DocumentData.Sender.Entity.Count>0)
            {
                //pobranie danych pracownika
                var user = GetEmployee();
                //pobranie obiektu wysyłającego
                var entity = request.DocumentData.Sender.Entity[0].Value;
                if(user!=null 
                    && user.Contacts!=null 
                    && user.Contacts.Length>0
                    && entity!=null
                    && entity is XInstitution)
                {
                    //pobranie listy tylko tych kontaktów, które dotyczą skrzynki e-mail
                    var data = user.Contacts.Where(xe => xe.ContactType == ContactType.Email);
                    //sprawdzenie czy w ogole istnieją
                    if (data.Count() > 0)
                    {
                        //dodanie danych do wniosku
                        var xEntity = entity as XInstitution;
                        if(xEntity.Employee!=null)
                        {
                            if(xEntity.Employee.Id==null)
                            {
                                xEntity.Employee.Id = new XPersonId();
                            }
                            // Adds the user's id as an extra Other identifier. BuildRequest
                            // creates a new request each time, so this entry is added once per
                            // request.
                            xEntity.Employee.Id.Other.Add(new XPersonIdOther() { Type = "Id systemu UPE", Value = user.Id.ToString() });
                            //dodanie kontaktu
                            if (xEntity.Employee.Contact == null)
                            {
                                xEntity.Employee.Contact = new XContact();
                            }
                            // When the user has several email contacts, only the first is written
                            // into the request.
                            xEntity.Employee.Contact.Add(ContactType.Email, data.First().ContactData);
                        }
                    }
                }
            }
        }

        private void BuildArchivePackage(IBaseRequest request) {
            // The XML is saved into the working folder before the zip is created from the request.
            request.Save(Path.Combine(WorkingDir.FullName, "Wniosek.xml"));

            ArchivePackageHelper.Create(request, ArchivePackageFileInfo.FullName);

            // FileInfo caches its state, so without Refresh the Exists check below could still
            // report the state from before the zip was written.
            ArchivePackageFileInfo.Refresh();

            if(RequestPackageSaved.IsNotNull() && ArchivePackageFileInfo.Exists) {
                RequestPackageSaved(ArchivePackageFileInfo.FullName, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Utworz folder, który jest tymczasowym folderem roboczym do przechowywania akty zalaczone przez uzytkownika.
        /// </summary>
        /// <returns>zwraca sciezke folderu roboczego.</returns>
        public string GetWorkingDir() {
            // A fresh GUID subfolder per call keeps attachments with identical names from
            // different calls from overwriting each other.
            var path = Path.Combine(WorkingDir.FullName, Guid.NewGuid().ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Wczytuje przygotowanego wniosku do podglądu.
        /// </summary>
        /// <returns>zwraca wniosek</returns>
        public IBaseRequest GetRequest() {
            IBaseRequest request;
            // Returns null when no package has been built. The extracted package is disposed right
            // after the request is read from it.
            if(ArchivePackageFileInfo.Exists) {
                using(var archivePackage = ArchivePackage.ExtractPackage(ArchivePackageFileInfo.FullName)) {
                    request = archivePackage.GetRequest();
                }
            }
            else {
                return null;
            }
            return request;
        }

        /// <summary>
        /// Przenosi wybór kreatora o krok naprzód.
        /// </summary>
        public void GoToNext() {
            View.GoToNext();
        }

        /// <summary>
        /// Subskrybuje liste dostepnych zdazen dotyczacych komunikacji z UPE.
        /// </summary>
        private void JoinOfficeMailboxService() {
            // Runs on the async path. If the proxy constructor throws, the field stays null, so
            // AsyncJoinCompleted does not advance and the next JoinService event tries again.
            try {
                officeMailboxServiceProxy = new OfficeMailboxServiceProxy(controller.ProxySettings,
                    controller.ServiceAuthorizationData);
                officeMailboxServiceProxy.SendProgressChanged += officeMailboxServiceProxy_SendProgressChanged;
                officeMailboxServiceProxy.ConfirmTransferStarted += officeMailboxServiceProxy_ConfirmTransferStarted;
            }
            catch(Exception e) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                View.ShowErrorMessage(e.Message);
            }
        }

        private void BuildArchivePackage() {
            try {
                var request = BuildRequest();
                BuildArchivePackage(request);
            }
            catch(Exception e) {
                SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                View.ShowErrorMessage("Nie udało się utworzyć wniosku!\r\n" + e.Message);
            }
        }

        private void SendRequest() {
            // Raises the saved event again before uploading, for the same package file that
            // building produced.
            if(RequestPackageSaved.IsNotNull() && ArchivePackageFileInfo.Exists) {
                RequestPackageSaved(ArchivePackageFileInfo.FullName, System.EventArgs.Empty);
            }

            // Reads the request back from the zip only to get the Id the service expects with the
            // upload.
            var request = GetRequest();
            var requestID = request.Id;
            var result = officeMailboxServiceProxy.SendPackage(requestID, ArchivePackageFileInfo.FullName);

            if(!result.Success) {
                // Skins are reinitialized only when running on a background thread, and any error
                // from that is ignored so the failure message is still shown.
                if(Thread.CurrentThread.IsBackground) {
                    try {
                        View.InitializeSkins(true);
                    }
                    catch {
                    }
                }

                // Passes the service message through Remove with the server's wrapper text before
                // showing it to the user.
                string message = result.Message.Remove("Server was unable to process request. --->");
                View.ShowErrorMessage("Nie udało się wysłać wniosku!\r\n" + message);
                isSent = false;
            }
            else {
                isSent = true;
            }
        }

        public void AsyncPrecess(AsyncProcessDelegate d, AsyncSources source) {
            // The source is stored before the work starts so the completion handler sees the
            // matching value.
            asyncSource = source;
            View.RunAsyncOperation(d);
        }

        private void SetRequestType(WizardTypes type) {
            // Reacts only to the first choice or to a real change. Selecting the same type again
            // keeps the built package; a change clears it, and FileInfo.Delete does not throw if
            // the file is missing.
            if(!this.type.HasValue || type != this.type) {
                this.type = type;
                View.SetWizard(type);
                ArchivePackageFileInfo.Delete();
            }
        }

        /// <summary>
        /// Runs only after a successful send. It advances the wizard, passes the package path to
        /// the controller, then shows the confirmation.
        /// </summary>
        private void AsyncSendCompleted() {
            if(isSent) {
                View.GoToNext();
                controller.OnRequestHasBeenSent(ArchivePackageFileInfo.FullName);
                var text =
                    "Wniosek został wysłany i przetworzony przez Urzędową Pocztę Elektroniczną. " +
                                    "Na wskazane w UPE adresy e-mail zostanie wysłane urzędowe poświadczenie przedłożenia (UPP) w postaci pliku ZIP zawierającego podpisany plik XML oraz plik PDF.";

                View.SendCompleted(text);
            }
        }

        private void AsyncBuildCompleted() {
            if(ArchivePackageFileInfo.Exists) {
                View.GoToNext();
            }
        }

        private void AsyncJoinCompleted() {
            if(officeMailboxServiceProxy != null) {
                View.GoToNext();
            }
        }

        /// <summary>
        /// Weryfikuje czy jest wymagane poświadczenie loginu i hasła.
        /// </summary>
        private ActionResult IsPasswordValid() {
            // When a prompt is required, the typed password must equal the stored one. Otherwise
            // the stored password is returned as a success without asking.
            if(controller.ShowPasswordPromptDialog) {
                var pass = View.ShowConfirmPasswordForm(controller.ServiceAuthorizationData.Login);
                if(pass != controller.ServiceAuthorizationData.Password) {
                    return ActionResult.CreateError(new Exception("Niepoprawny login lub hasło do Urzędowej Poczty Elektronicznej!"));
                }
                return ActionResult.CreateSuccess(pass);
            }
            return ActionResult.CreateSuccess(controller.ServiceAuthorizationData.Password);
        }

        private void RemoveSignature() {
            using(var archivePackage = ArchivePackage.ExtractPackage(ArchivePackageFileInfo.FullName)) {
                var requestPath = archivePackage.GetRequestPath();
                var element = XElement.Load(requestPath);
                // Matches only direct children named Signature by local name, so a signature
                // element in any namespace is removed, but nested ones are not.
                var signatures = element.Elements().Where(x => x.Name.LocalName == "Signature").ToList();
                // Each pass removes the first remaining element from the XML tree and from the
                // list, until the list is empty.
                while(signatures.Count > 0) {
                    signatures[0].Remove();
                    signatures.RemoveAt(0);
                }
                element.Save(requestPath);
                // Close(true) runs inside the using block after the edited XML has been saved back
                // to the extracted file.
                archivePackage.Close(true);
            }
        }

        #region Event Handlers

        private void officeMailboxServiceProxy_ConfirmTransferStarted(object sender, System.EventArgs e) {
            if(View != null) {
                View.OnAsyncProcessProgressChanged("Trwa przetwarzanie wniosku przez Urzędową Pocztę Elektroniczną...");
            }
        }

        private void officeMailboxServiceProxy_SendProgressChanged(object sender, EventArgs<int, int> e) {
            if(View != null) {
                // Stays 0 when the total size is zero, so the message then shows 0%.
                double percentOfCompletion = 0;
                long bytesSentSoFar = e.Entity;
                long totalFileSize = e.Entity2;
                try {
                    if(e.Entity2 != 0) {
                        // Computed in double. For example, 512 of 2048 bytes gives 25.0, and the
                        // N0 format shows it as 25 with no decimals.
                        percentOfCompletion = ((100.0d * bytesSentSoFar) / totalFileSize);
                    }
                }
                catch {
                }
                View.OnAsyncProcessProgressChanged(String.Format("Trwa wysyłanie pliku wniosku. Wysłano {0}%",
                    percentOfCompletion.ToString("N0")));
            }
        }

        private void View_SetValues(object sender, System.EventArgs e) {
            var sb = new StringBuilder();
            sb.Append(
                "Za pomocą tego kreatora możesz utworzyć nowy wniosek o ogłoszenie lub wycofanie aktu. ");
            sb.Append("Kreator pozwala również na otwieranie wcześniej utworzonych wniosków. ");
            sb.Append(
                "Plik wniosku zapisywany jest w formacie ZIP w strukturze paczki archiwalnej wraz z niezbędnymi metadanymi. ");
            sb.AppendLine(" ");
            sb.AppendLine(" ");
            // The intro text names the office and the login from the controller's authorization
            // data, so that data must be set when the view asks for it.
            sb.Append("Ponieważ użycie kreatora związane jest z dostępem do Urzędowej Poczty Elektronicznej podmiotu '");
            sb.Append(controller.ServiceAuthorizationData.OfficeName);
            sb.Append("' konieczne jest podanie hasła użytkownika '");
            sb.Append(controller.ServiceAuthorizationData.Login);
            sb.Append("'.");
            View.SetIntroductionText(sb.ToString());
        }

        private void View_LoadSelectArchivalPackagePage(object sender, System.EventArgs e) {
        }

        private void View_LoadRequestInfoPage(object sender, System.EventArgs e) {
            if(SetupInfoControl != null) {
                SetupInfoControl(this, System.EventArgs.Empty);
            }
        }

        private void View_LoadRequestTypePage(object sender, System.EventArgs e) {
        }

        private void View_LoadRequestContentPage(object sender, System.EventArgs e) {
            if(SetupContentControl != null) {
                SetupContentControl(this, System.EventArgs.Empty);
            }
        }

        private void View_LoadRequestSummaryPage(object sender, System.EventArgs e) {
            if(SetupSummaryControl != null) {
                SetupSummaryControl(this, System.EventArgs.Empty);
            }
        }

        private void View_SendRequest(object sender, System.EventArgs e) {
            // Blocks moving forward until the completion step calls GoToNext after a successful
            // send. View_BuildRequest and View_JoinService do the same.
            View.PreventNext = true;
            AsyncProcessDelegate f = () => SendRequest();
            AsyncPrecess(f, AsyncSources.Send);
        }

        private void View_BuildRequest(object sender, System.EventArgs e) {
            View.PreventNext = true;
            AsyncProcessDelegate f = () => BuildArchivePackage();
            AsyncPrecess(f, AsyncSources.Build);
        }

        private void View_JoinService(object sender, System.EventArgs e) {
            // Once the proxy exists, later join events do nothing.
            if(officeMailboxServiceProxy == null) {
                View.PreventNext = true;

                var isPasswordValid = IsPasswordValid();

                // IsJoin mirrors the password check, not whether the proxy was actually created.
                IsJoin = isPasswordValid.Success;

                if(!isPasswordValid.Success) {
                    // Shows the result's own message if it has one, otherwise a generic
                    // verification failure message.
                    if(isPasswordValid.Message.IsNotNullOrEmpty()) {
                        View.ShowErrorMessage(isPasswordValid.Message);
                    }
                    else {
                        View.ShowErrorMessage("Weryfikacja hasła nie powiodła się!");
                    }
                    return;
                }
                // A successful check whose Message is empty returns here without starting the
                // join.
                if(string.IsNullOrEmpty(isPasswordValid.Message))
                {
                    return;
                }


                AsyncProcessDelegate f = () => JoinOfficeMailboxService();
                AsyncPrecess(f, AsyncSources.Join);
            }
        }

        private void View_AsyncProcessCompleted(object sender, System.EventArgs e) {
            // Outside listeners are told first, then the source-specific step runs. Source None
            // only notifies listeners.
            if(AsyncProcessCompleted != null) {
                AsyncProcessCompleted(this, new EventArgs<AsyncSources>(asyncSource));
            }

            switch(asyncSource) {
                case AsyncSources.None:
                    break;
                case AsyncSources.Build:
                    AsyncBuildCompleted();
                    break;
                case AsyncSources.Send:
                    AsyncSendCompleted();
                    break;
                case AsyncSources.Join:
                    AsyncJoinCompleted();
                    break;
            }
        }

        private void View_RemoveSignature(object sender, System.EventArgs e) {
            var request = GetRequest();
            // Asks only when a package exists and its request is signed. Declining sets
            // PreventPrev on the view instead of removing the signature.
            var isSigned = request != null && request.IsSigned;
            if(isSigned) {
                var isDone = View.ShowConfirmMessage("Czy chcesz usunąć podpis?");
                if(isDone) {
                    RemoveSignature();
                }
                else {
                    View.PreventPrev = true;
                }
            }
        }

        #endregion
    }
}
