/*
 * Hosts a DevExpress wizard whose pages hold the request controls, and turns wizard navigation
 * into events for a RequestWizardFormPresenter that is built with this form as its view. Next on
 * the welcome page raises JoinService, and Back on the summary page raises RemoveSignature; in
 * both cases a handler can keep the wizard in place through PreventNext or PreventPrev. Next on
 * the content and summary pages never moves on its own. It raises BuildRequest or SendRequest, and
 * the page changes only when GoToNext is called. Arriving on a page raises that page's Load...Page
 * event.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Solmeren.Common;
using Solmeren.CommonClasses;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Kreator wniosku do Urzędowej Poczty Elektronicznej: strona powitalna (logowanie), wybór typu
    /// wniosku, wybór zapisanej paczki (tylko podpis), dane wniosku, akty prawne, podsumowanie
    /// (podpis i wysłanie) oraz strona końcowa.
    /// </summary>
    public class RequestWizardForm : XtraForm, IRequestWizardFormView
    {
        private NavigationWizard wizard;
        private WelcomeWizardPage pageWelcome;
        private WizardPage pageType, pageSelectPackage, pageInfo, pageContent, pageSummary;
        private CompletionWizardPage pageCompletion;
        private LabelControl lblIntroduction, lblFinish, lblProgress;
        private RequestTypeControl requestTypeControl;
        private SelectArchivePackageFileControl selectPackageControl;
        private RequestInfoControl requestInfoControl;
        private RequestContentControl requestContentControl;
        private RequestSummaryControl requestSummaryControl;
        private bool skinsInitialized;

        internal RequestWizardForm(IOfficeMailboxController controller)
        {
            // InitializeComponent runs first so every control exposed through this view already
            // exists when the presenter receives the form.
            InitializeComponent();
            Id = Guid.NewGuid();
            Presenter = new RequestWizardFormPresenter(this, controller);
        }

        /// <summary>
        /// Prezenter kreatora, odnajdywany przez kontrolki stron.
        /// </summary>
        public IMasterPresenter Presenter { get; private set; }

        /// <summary>
        /// Nazwa skórki nakładanej przez InitializeSkins.
        /// </summary>
        public string SkinStyle { get; set; }

        public Guid Id { get; private set; }

        /// <summary>
        /// Reset to false just before JoinService is raised and read right after it; a handler sets
        /// it to true to keep the wizard on the welcome page. GoToNext also clears it.
        /// </summary>
        public bool PreventNext { get; set; }

        /// <summary>
        /// Settable from outside only: a RemoveSignature handler sets it to true to cancel the step
        /// back from the summary page, and only wizard_PrevClick reads it.
        /// </summary>
        public bool PreventPrev { private get; set; }

        public ISelectArchivePackageFileControlView SelectArchivalPackageControl { get { return selectPackageControl; } }
        public IRequestInfoControlView RequestInfoControl { get { return requestInfoControl; } }
        public IRequestTypeControlView RequestTypeControl { get { return requestTypeControl; } }
        public IRequestContentControlView RequestContentControl { get { return requestContentControl; } }
        public IRequestSummaryControlView RequestSummaryControl { get { return requestSummaryControl; } }

        public event EventHandler<EventArgs> LoadSelectArchivalPackagePage;
        public event EventHandler<EventArgs> LoadRequestInfoPage;
        public event EventHandler<EventArgs> LoadRequestTypePage;
        public event EventHandler<EventArgs> LoadRequestContentPage;
        public event EventHandler<EventArgs> LoadRequestSummaryPage;
        public event EventHandler<EventArgs> BuildRequest;
        public event EventHandler<EventArgs> SendRequest;
        public event EventHandler<EventArgs> JoinService;
        public event EventHandler<EventArgs> SetValues;
        public event SaveSenderSettingsHandler SaveSenderSettings;
        public event EventHandler<EventArgs> RemoveSignature;
        public event EventHandler<EventArgs> AsyncProcessCompleted;
        public event EventHandler<EventArgs<String>> AsyncProcessProgressChanged;

        public void SetWizard(WizardTypes type)
        {
            // Sign mode shows the saved-package page between the type and summary pages; any other
            // type shows the info and content pages instead.
            bool sign = type == WizardTypes.Sign;
            pageSelectPackage.Visible = sign;
            pageInfo.Visible = !sign;
            pageContent.Visible = !sign;
        }

        public void ShowErrorMessage(string message)
        {
            // The worker thread in RunAsyncOperation calls this on failure. Invoke blocks that
            // thread until the box is closed, so the finish step queued in its finally runs only
            // afterwards.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowErrorMessage), message);
                return;
            }
            XtraMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInfoMessage(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowInfoMessage), message);
                return;
            }
            XtraMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the typed password on OK and null on Cancel or any other close. The text is read
        /// before the using block disposes the dialog. Unlike the message methods it does not
        /// marshal to the form's thread, so it must be called there.
        /// </summary>
        public string ShowConfirmPasswordForm(string userName)
        {
            using (var form = new XtraForm())
            {
                var label = new LabelControl { Text = string.Format("Podaj hasło użytkownika '{0}' Urzędowej Poczty Elektronicznej:", userName), Location = new Point(12, 12), AutoSize = true };
                var password = new TextEdit { Location = new Point(12, 36), Width = 320 };
                password.Properties.PasswordChar = '*';
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(176, 70) };
                var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(257, 70) };
                form.Text = Text;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(344, 106);
                form.MinimizeBox = form.MaximizeBox = false;
                form.Controls.AddRange(new Control[] { label, password, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(this) == DialogResult.OK ? password.Text : null;
            }
        }

        public bool ShowConfirmMessage(string message)
        {
            // Yes maps to true and No to false; like the password dialog, this does not switch
            // threads.
            return XtraMessageBox.Show(this, message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void InitializeSkins()
        {
            InitializeSkins(false);
        }

        public void InitializeSkins(bool forceInitialize)
        {
            // Applies the skin only once per form unless the call is forced.
            if (skinsInitialized && !forceInitialize)
                return;
            // UserLookAndFeel.Default is shared by every DevExpress control that uses the default
            // look and feel, so this changes them too, not only this wizard.
            if (!string.IsNullOrEmpty(SkinStyle))
                UserLookAndFeel.Default.SetSkinStyle(SkinStyle);
            // Set even when SkinStyle is empty, so a later non-forced call made after a style is
            // assigned does nothing.
            skinsInitialized = true;
        }

        public void SendCompleted(string finishText)
        {
            // The completion page property and the label placed on that page receive the same
            // text; SetIntroductionText does the same for the welcome page.
            pageCompletion.FinishText = finishText;
            lblFinish.Text = finishText;
        }

        public void SetIntroductionText(string text)
        {
            pageWelcome.IntroductionText = text;
            lblIntroduction.Text = text;
        }

        public void GoToNext()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(GoToNext));
                return;
            }
            // Cleared so a veto left over from an earlier JoinService handler cannot block this
            // programmatic move.
            PreventNext = false;
            wizard.SetNextPage();
        }

        public void OnSaveSenderSettings()
        {
            // Reached from requestInfoControl's own SaveSenderSettings event, whose arguments are
            // ignored; the first name, last name and position are read back from the control.
            if (SaveSenderSettings != null)
                SaveSenderSettings(requestInfoControl.FirstName, requestInfoControl.LastName, requestInfoControl.Position);
        }

        /// <summary>
        /// Runs the callback on a background thread with the wizard disabled, then raises
        /// AsyncProcessCompleted on the form's thread.
        /// </summary>
        public void RunAsyncOperation(AsyncProcessDelegate callback)
        {
            // Disabling the wizard blocks its Next, Back and Cancel buttons until
            // OnAsyncOperationFinished enables it again, so nothing can navigate while the
            // callback runs.
            wizard.Enabled = false;
            UseWaitCursor = true;
            lblProgress.Text = "Proszę czekać...";
            lblProgress.Visible = true;
            var thread = new Thread(() =>
            {
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    // The failure is logged and shown, but the finally still queues the finish
                    // step. AsyncProcessCompleted therefore fires after errors too, and its
                    // handlers receive no sign of which case occurred.
                    SolmerenLogger.Log(ErrorLevels.CRITICAL_ERROR, e);
                    ShowErrorMessage(e.Message);
                }
                finally
                {
                    // BeginInvoke queues the finish step on the form's thread without waiting, and
                    // the worker ends right after.
                    BeginInvoke(new Action(OnAsyncOperationFinished));
                }
            });
            // A background thread does not keep the process alive if the application exits
            // mid-operation. The apartment state has to be set before Start, because it cannot be
            // changed once the thread runs.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public void OnAsyncProcessProgressChanged(String text)
        {
            if (InvokeRequired)
            {
                // BeginInvoke rather than Invoke, so the reporting thread never waits for the UI;
                // the label update and the event happen later on the form's thread.
                BeginInvoke(new Action<string>(OnAsyncProcessProgressChanged), text);
                return;
            }
            lblProgress.Text = text;
            if (AsyncProcessProgressChanged != null)
                AsyncProcessProgressChanged(this, new EventArgs<string>(text));
        }

        private void OnAsyncOperationFinished()
        {
            lblProgress.Visible = false;
            UseWaitCursor = false;
            wizard.Enabled = true;
            if (AsyncProcessCompleted != null)
                AsyncProcessCompleted(this, EventArgs.Empty);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The skin is applied before base.OnLoad raises Load, and SetValues is raised only
            // after the Load handlers have run.
            InitializeSkins();
            base.OnLoad(e);
            Raise(SetValues);
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void wizard_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == pageWelcome)
            {
                PreventNext = false;
                Raise(JoinService);
                // Handled true cancels the wizard's own move, so a JoinService handler that sets
                // PreventNext keeps the user on the welcome page.
                e.Handled = PreventNext;
            }
            else if (e.Page == pageContent)
            {
                Raise(BuildRequest);
                // Always handled, so the default move is cancelled; the content page advances only
                // through GoToNext once the request is built.
                e.Handled = true;
            }
            else if (e.Page == pageSummary)
            {
                Raise(SendRequest);
                // Same as for the content page: sending never moves the wizard by itself, and the
                // completion page is reached only through GoToNext.
                e.Handled = true;
            }
        }

        private void wizard_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == pageSummary)
            {
                PreventPrev = false;
                Raise(RemoveSignature);
                // Only the summary page has this check; Back from any other page is left to the
                // wizard.
                e.Handled = PreventPrev;
            }
        }

        private void wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == pageType)
                Raise(LoadRequestTypePage);
            else if (e.Page == pageSelectPackage)
                Raise(LoadSelectArchivalPackagePage);
            else if (e.Page == pageInfo)
                Raise(LoadRequestInfoPage);
            else if (e.Page == pageContent)
                Raise(LoadRequestContentPage);
            else if (e.Page == pageSummary)
                Raise(LoadRequestSummaryPage);
        }

        private void wizard_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Close is called without setting e.Cancel; FormClosing handlers can still stop the
            // form from closing.
            Close();
        }

        private WizardPage CreatePage(string text, string description, BaseWizardControl control)
        {
            // Each page starts with Next disabled. The hosted control's IsValid event enables it
            // when Entity is true and disables it again when false.
            var page = new WizardPage { Text = text, DescriptionText = description, AllowNext = false };
            control.Dock = DockStyle.Fill;
            control.IsValid += (s, e) => page.AllowNext = e.Entity;
            page.Controls.Add(control);
            return page;
        }

        /// <summary>
        /// The AddRange order is the navigation order, and pageSelectPackage starts hidden so the
        /// flow is the non-sign one until SetWizard changes it. lblProgress is added after the
        /// Fill-docked wizard, so its bottom strip is laid out first and the wizard fills what is
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            this.requestTypeControl = new RequestTypeControl();
            this.selectPackageControl = new SelectArchivePackageFileControl();
            this.requestInfoControl = new RequestInfoControl();
            this.requestContentControl = new RequestContentControl();
            this.requestSummaryControl = new RequestSummaryControl();
            this.requestInfoControl.SaveSenderSettings += (f, s, p) => OnSaveSenderSettings();
            this.wizard = new NavigationWizard(WizardStyle.Wizard97);
            this.wizard.BeginInit();
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Text = "Wniosek do Urzędowej Poczty Elektronicznej";
            this.wizard.NextText = "&Dalej";
            this.wizard.PreviousText = "< &Wstecz";
            this.wizard.FinishText = "&Zakończ";
            this.wizard.CancelText = "Anuluj";
            this.lblIntroduction = new LabelControl { Dock = DockStyle.Fill, AutoSize = false };
            this.pageWelcome = new WelcomeWizardPage { Text = "Kreator wniosku do Urzędowej Poczty Elektronicznej" };
            this.pageWelcome.Controls.Add(this.lblIntroduction);
            this.pageType = CreatePage("Typ wniosku", "Wybierz rodzaj wniosku.", requestTypeControl);
            this.pageSelectPackage = CreatePage("Wniosek", "Wybierz zapisany plik wniosku.", selectPackageControl);
            this.pageSelectPackage.Visible = false;
            this.pageInfo = CreatePage("Dane wniosku", "Podaj dane wniosku i osoby składającej.", requestInfoControl);
            this.pageContent = CreatePage("Akty prawne", "Dodaj akty prawne do wniosku.", requestContentControl);
            this.pageSummary = CreatePage("Podsumowanie", "Podpisz i wyślij wniosek.", requestSummaryControl);
            this.lblFinish = new LabelControl { Dock = DockStyle.Fill, AutoSize = false };
            this.pageCompletion = new CompletionWizardPage { Text = "Wniosek wysłany" };
            this.pageCompletion.Controls.Add(this.lblFinish);
            this.wizard.Pages.AddRange(new BaseWizardPage[] { pageWelcome, pageType, pageSelectPackage, pageInfo, pageContent, pageSummary, pageCompletion });
            this.wizard.NextClick += wizard_NextClick;
            this.wizard.PrevClick += wizard_PrevClick;
            this.wizard.SelectedPageChanged += wizard_SelectedPageChanged;
            this.wizard.CancelClick += wizard_CancelClick;
            this.wizard.EndInit();
            this.lblProgress = new LabelControl { Dock = DockStyle.Bottom, AutoSize = false, Height = 22, Visible = false };
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.lblProgress);
            this.ClientSize = new Size(760, 540);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Urzędowa Poczta Elektroniczna";
        }
    }
}
