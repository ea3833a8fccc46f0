/*
 * Drives the request wizard's step presenters with no forms shown. Each test builds one presenter
 * over a hand-written view and a Master that implements IMasterPresenter. It then raises view or
 * master events and checks what the presenter wrote back. Views record validation results, errors
 * and questions instead of showing them, and always answer questions with Yes. Master runs
 * asynchronous work at once on the calling thread and returns null for request, recipient, sender
 * and issue data. Its package provider returns whatever path the test put in Next. Each test's
 * temporary directory is the working directory and holds the working package Wniosek.zip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.Common.Responses;
using LegalActType = Solmeren.Common.Enumerations.LegalAct.LegalActType;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox;
using Solmeren.OfficeMailbox.Models;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.ArchivePackages;
using Solmeren.OfficeMailbox.Providers.ArchivePackages.Interfaces;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Xunit;

namespace Tests.OfficeMailboxForms
{
    public class WizardStepTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "upe-forms-" + Guid.NewGuid().ToString("N"));

        public WizardStepTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        [Fact]
        public void ChoosingARequestTypeSetsTheWizardFlowAndClearingItKeepsTheFlowButBlocksNext()
        {
            var master = new Master(dir);
            var view = new TypeView();
            // The presenter is not kept in a variable; the test reaches it only through events
            // raised on the view and the master.
            new RequestTypeControlPresenter(view, master);

            view.Choose(WizardTypes.Sign);
            Assert.Equal(WizardTypes.Sign, master.RequestType);
            Assert.True(view.LastValid);

            // Clearing the choice leaves the master's flow as it was but reports the step invalid,
            // which blocks Next.
            view.Choose(null);
            Assert.Equal(WizardTypes.Sign, master.RequestType);
            Assert.False(view.LastValid);
        }

        [Fact]
        public void SelectingASavedRequestCopiesItOverTheWorkingPackageAndUnblocksNext()
        {
            var master = new Master(dir);
            string saved = Path.Combine(dir, "saved.zip");
            File.WriteAllText(saved, "paczka");
            master.Packages.Next = saved;
            var view = new PackageView();
            new SelectArchivePackageFileControlPresenter(view, master);
            // LastValid starts false, so this holds whether or not the presenter validated when it
            // was built.
            Assert.False(view.LastValid);

            view.Select();
            Assert.Equal(saved, view.Shown);
            // The selected package has been copied over the working package file, whose path the
            // master gives out.
            Assert.Equal("paczka", File.ReadAllText(master.ArchivePackageFileInfo.FullName));
            Assert.True(view.LastValid);

            // With no next path the provider returns null, as when the user cancels the selection;
            // the working package must then stay untouched.
            master.Packages.Next = null;
            File.WriteAllText(master.ArchivePackageFileInfo.FullName, "bez zmian");
            view.Select();
            Assert.Equal("bez zmian", File.ReadAllText(master.ArchivePackageFileInfo.FullName));
        }

        [Fact]
        public void ZipxActsAreAddedOnceAndTheSameFileTwiceIsRefused()
        {
            string zipx = Path.Combine(dir, "uchwala.zipx");
            // Creates a zipx act with a project-status mark; Dispose closes the file so the
            // provider can open it.
            ZipxController.Create(LegalActController.CreateLegalActMark(LegalActType.uchwala, LegalActStatus.Project, new DateTime(2026, 3, 5),
                "XII/45/2026", "Rada Gminy Testowo", "Rady Gminy Testowo", "w sprawie budżetu", true), zipx).Dispose();
            var provider = new ZipxLegalActsProvider();
            provider.AddLegalActs(zipx);
            var master = new Master(dir) { Provider = provider };
            var view = new ContentView();
            new RequestContentControlPresenter(view, master);

            // Setting up the content step puts the view in request mode and reports it invalid
            // while no act has been added.
            master.RaiseSetupContent();
            Assert.True(view.RequestMode);
            Assert.False(view.LastValid);

            // Appending asks a question about the act, answered Yes by the view, so the act is
            // added and the step becomes valid.
            view.Append();
            Assert.Single(master.LegalActs);
            Assert.Single(view.Acts);
            Assert.True(view.LastValid);
            Assert.Contains("NIE ZOSTAŁ podpisany", view.Questions.Single());

            // Appending the same file again shows an error and leaves the master's list at one
            // act.
            view.Append();
            Assert.Single(master.LegalActs);
            Assert.Contains("jest już dodany", view.Errors.Single());
        }

        [Fact]
        public void AFailedRecipientLookupIsShownAndLeavesTheInfoStepEmpty()
        {
            var master = new Master(dir);
            var view = new InfoView();
            new RequestInfoControlPresenter(view, master);

            // Master returns null for every data getter; the info step shows a single error and
            // leaves Number unset.
            master.RaiseSetupInfo();
            Assert.Equal("Błąd pobrania danych instytucji odbiorczej!", view.Errors.Single());
            Assert.Null(view.Number);
        }

        [Fact]
        public void APackageWithoutARequestLeavesSigningOfferedAndBlocksNext()
        {
            var master = new Master(dir);
            var view = new SummaryView();
            new RequestSummaryControlPresenter(view, master);

            // GetRequest returns null, so there is no request in the package; signing stays
            // offered and Next stays blocked.
            master.RaiseSetupSummary();
            Assert.True(view.CanBeSigned);
            Assert.False(view.LastValid);
        }

        class Packages : IArchivePackagesProvider
        {
            public string Next;
            /// <summary>
            /// A null Next means cancel: no package info is returned.
            /// </summary>
            public IArchivePackageInfo SelectArchivePackage() { return Next == null ? null : new ArchivePackageInfo(Next); }
            public void SaveArchivePackage(string filePath, string fileName) { }
        }

        class Master : IMasterPresenter
        {
            public Master(string dir)
            {
                WorkingDir = new DirectoryInfo(dir);
                // The working package path is fixed inside the test directory; the file exists
                // only once a selection copies over it.
                ArchivePackageFileInfo = new FileInfo(Path.Combine(dir, "Wniosek.zip"));
            }
            public Packages Packages = new Packages();
            public ILegalActsProvider Provider;
            public event EventHandler<EventArgs> SetupSummaryControl;
            public event EventHandler<EventArgs> SetupContentControl;
            public event EventHandler<EventArgs> SetupInfoControl;
            public event EventHandler<EventArgs<AsyncSources>> AsyncProcessCompleted;
            /// <summary>
            /// These raise without a null check, so the presenter must have subscribed before a
            /// test calls them.
            /// </summary>
            public void RaiseSetupContent() { SetupContentControl(this, EventArgs.Empty); }
            public void RaiseSetupInfo() { SetupInfoControl(this, EventArgs.Empty); }
            public void RaiseSetupSummary() { SetupSummaryControl(this, EventArgs.Empty); }
            public ILegalActsProvider GetLegalActProvider() { return Provider; }
            public IBaseRequest GetRequest() { return null; }
            /// <summary>
            /// Runs the work on the calling thread and then raises AsyncProcessCompleted with the
            /// same source, so presenters see completion before the call returns.
            /// </summary>
            public void AsyncPrecess(AsyncProcessDelegate d, AsyncSources source) { d(); if (AsyncProcessCompleted != null) AsyncProcessCompleted(this, new EventArgs<AsyncSources>(source)); }
            public WizardTypes RequestType { get; set; }
            public int? GetIssueId() { return null; }
            public Institution GetRecipient() { return null; }
            public Institution GetSender() { return null; }
            public User GetEmployee() { return null; }
            public void GoToNext() { }
            public List<IssuesWithAttachmentsModel> GetIssues(int pageId) { return null; }
            public List<RequestAttachment> GetIssuseAttachments(int issuseId) { return null; }
            public List<int> GetPagesId() { return null; }
            /// <summary>
            /// The presenter adds acts to this shared list, and the content test counts them here.
            /// </summary>
            public List<ILegalActInfo> LegalActs { get; } = new List<ILegalActInfo>();
            public ProxySettings ProxySettings { get { return new ProxySettings(); } }
            public FileInfo ArchivePackageFileInfo { get; set; }
            public DirectoryInfo WorkingDir { get; }
            public IArchivePackagesProvider ArchivePackagesProvider { get { return Packages; } }
        }

        abstract class View : IBaseRequestControl
        {
            public bool LastValid;
            public List<string> Errors = new List<string>(), Questions = new List<string>();
            public event EventHandler<EventArgs<bool>> IsValid;
            public event EventHandler<EventArgs> ValidateInput;
            /// <summary>
            /// Stores the result before raising IsValid, so LastValid always shows the latest
            /// validation.
            /// </summary>
            public void OnValidate(bool isValid) { LastValid = isValid; if (IsValid != null) IsValid(this, new EventArgs<bool>(isValid)); }
            public void ShowErrorMessage(string message) { Errors.Add(message); }
            public void ShowInfoMessage(string message) { }
            /// <summary>
            /// Always answers Yes, so any confirmation a presenter asks for goes ahead.
            /// </summary>
            public DialogResult ShowQuestion(string message) { Questions.Add(message); return DialogResult.Yes; }
            /// <summary>
            /// Raises ValidateInput without a null check; it relies on the presenter having
            /// subscribed.
            /// </summary>
            protected void Validate() { ValidateInput(this, EventArgs.Empty); }
        }

        class TypeView : View, IRequestTypeControlView
        {
            public event EventHandler<EventArgs> GoToNext;
            public event EventHandler<EventArgs> RequestTypeHasChanged;
            public WizardTypes? RequestType { get; private set; }
            /// <summary>
            /// The property is set before the change event, so the presenter reads the new choice,
            /// including null.
            /// </summary>
            public void Choose(WizardTypes? type) { RequestType = type; RequestTypeHasChanged(this, EventArgs.Empty); }
        }

        class PackageView : View, ISelectArchivePackageFileControlView
        {
            public string Shown;
            public string FilePath { set { Shown = value; } }
            public event EventHandler<EventArgs> SelectFile;
            /// <summary>
            /// SelectFile is raised before ValidateInput, so the presenter validates after any copy
            /// is made.
            /// </summary>
            public void Select() { SelectFile(this, EventArgs.Empty); Validate(); }
        }

        class ContentView : View, IRequestContentControlView
        {
            public bool RequestMode;
            public List<ILegalActInfo> Acts = new List<ILegalActInfo>();
            public event EventHandler<EventArgs> AppendLegalAct;
            public event EventHandler<EventArgs<ILegalActInfo>> DeleteLegalAct;
            public event EventHandler<EventArgs<ILegalActInfo>> LegalActSelected;
            public bool CanAddLegalAct { set { } }
            public bool CanRemoveLegalAct { set { } }
            /// <summary>
            /// The setter copies the sequence, so Acts is a snapshot of the last list the presenter
            /// pushed.
            /// </summary>
            public IEnumerable<ILegalActInfo> LegalActs { set { Acts = value.ToList(); } }
            public void SetRequestMode() { RequestMode = true; }
            public void SetWithdrawMode() { RequestMode = false; }
            public void Append() { AppendLegalAct(this, EventArgs.Empty); }
        }

        class InfoView : View, IRequestInfoControlView
        {
            public event SaveSenderSettingsHandler SaveSenderSettings;
            public void SetSender(Institution sender) { }
            public void SetRecipient(Institution recipient) { }
            public string Number { get; set; }
            public DateTime Date { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Position { get; set; }
            public RequestInfo RequestInfo { get { return null; } }
        }

        class SummaryView : View, IRequestSummaryControlView
        {
            public bool CanBeSigned;
            public event EventHandler<EventArgs<bool>> ShowRequest;
            public event EventHandler<EventArgs> SaveRequest;
            public event EventHandler<EventArgs> SignRequest;
            public event EventHandler<EventArgs<ActionResult>> SignCompleted;
            public void PopulateRequestTree(LegalActInfoPreview[] legalActs) { }
            public void SignRequestAsync(string requestPath, ProxySettings proxySettings) { }
            /// <summary>
            /// Records whether the presenter offers signing; the summary test reads it after setup.
            /// </summary>
            public void SetSignVisibility(bool canBeSign) { CanBeSigned = canBeSign; }
            public void ShowRequestPreview(string filePath) { }
        }
    }
}
