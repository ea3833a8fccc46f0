using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.CommonClasses.Networking;
using Solmeren.OfficeMailbox.Forms.ArchivePackagesProviders;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Services;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Kontroler kreatora wniosku do Urzędowej Poczty Elektronicznej: zbiera dane logowania,
    /// ustawienia połączenia i dostawców aktów, i otwiera kreator.
    /// </summary>
    public class OfficeMailboxController : IOfficeMailboxController
    {
        private readonly ArchivePackagesProvider archivePackagesProvider = new ArchivePackagesProvider();

        public OfficeMailboxController(ServiceAuthorizationData serviceAuthorizationData,
            IEnumerable<LegislativeBody> legislativeBodies, ProxySettings proxySettings)
        {
            ServiceAuthorizationData = serviceAuthorizationData;
            LegislativeBodies = legislativeBodies;
            ProxySettings = proxySettings;
            LapxLegalActsProvider = new ZipxLegalActsProvider();
            NonLapxLegalActsProvider = new NonZipxLegalActsProvider(this);
            WithdrawLegalActsProvider = new WithdrawLegalActsProvider();
            ShowPasswordPromptDialog = true;
        }

        public ServiceAuthorizationData ServiceAuthorizationData { get; private set; }
        public ILegalActsProvider LapxLegalActsProvider { get; private set; }
        public ILegalActsProvider NonLapxLegalActsProvider { get; private set; }
        public ILegalActsProvider WithdrawLegalActsProvider { get; private set; }
        public IArchivePackagesProvider ArchivePackagesProvider { get { return archivePackagesProvider; } }
        public IEnumerable<LegislativeBody> LegislativeBodies { get; private set; }
        public ProxySettings ProxySettings { get; private set; }
        public bool ShowPasswordPromptDialog { get; set; }
        public bool IsApplication { get; set; }

        /// <summary>
        /// Nazwa skórki, którą kreator przyjmuje od programu wywołującego.
        /// </summary>
        public string SkinStyle { get; set; }

        public event SaveSenderSettingsHandler SaveSenderSettings;

        /// <summary>
        /// Raised with the path of the request package once the office mailbox has accepted it.
        /// </summary>
        public event EventHandler<EventArgs<string>> RequestHasBeenSent;

        public void OnRequestHasBeenSent(string filePath)
        {
            if (RequestHasBeenSent != null)
                RequestHasBeenSent(this, new EventArgs<string>(filePath));
        }

        /// <summary>
        /// Otwiera kreator; akty do wysłania można wcześniej podać przez LapxLegalActsProvider.AddLegalActs.
        /// </summary>
        public DialogResult ShowWizard()
        {
            return ShowWizard(null);
        }

        /// <summary>
        /// Otwiera kreator z zapisanym plikiem wniosku, który strona wyboru wniosku przyjmie jako pierwszy.
        /// </summary>
        public DialogResult ShowWizard(string requestFile)
        {
            archivePackagesProvider.InitialFilePath = requestFile;
            using (var form = CreateWizardForm())
            {
                return form.ShowDialog();
            }
        }

        internal RequestWizardForm CreateWizardForm()
        {
            var form = new RequestWizardForm(this) { SkinStyle = SkinStyle };
            form.SaveSenderSettings += (firstName, surName, function) =>
            {
                if (SaveSenderSettings != null)
                    SaveSenderSettings(firstName, surName, function);
            };
            return form;
        }
    }
}
