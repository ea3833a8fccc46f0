namespace Solmeren.OfficeMailbox.Forms.Presentation.Views
{
    using System;
    using System.Windows.Forms;
    using Solmeren.Core.UI.Views;
    using Controls;

    /// <summary>
    /// Each value picks a separate page sequence in SetWizard.
    /// </summary>
    public enum WizardTypes
    {
        Lapx,
        NonLapx,
        Sign,
        Withdraw
    }

    /// <summary>
    /// Интерфейс представления мастера.
    /// </summary>
    public interface IRequestWizardFormView : IBaseFormView, IBaseAsyncFormView
    {
        /// <summary>
        /// Rebuilds the wizard pages for the given flow. RequestType on the presenter should agree
        /// with it.
        /// </summary>
        void SetWizard(WizardTypes type);

        void ShowErrorMessage(string message);

        /// <summary>
        /// Asks the user to confirm with a password for the given user name and returns the text
        /// that was entered.
        /// </summary>
        string ShowConfirmPasswordForm(string userName);

        bool ShowConfirmMessage(string message);

        void InitializeSkins();

        /// <summary>
        /// With forceInitialize set, skins are applied again even if they were set up before.
        /// </summary>
        void InitializeSkins(bool forceInitialize);

        /// <summary>
        /// Shows finishText on the final page once sending has finished.
        /// </summary>
        void SendCompleted(string finishText);

        void SetIntroductionText(string text);
        void GoToNext();
        void OnSaveSenderSettings();
        /// <summary>
        /// While true, the wizard does not move forward. Page controls use this to block navigation
        /// until their input is valid.
        /// </summary>
        bool PreventNext { get; set; }
        /// <summary>
        /// Write-only. It blocks moving back, for example while a background process is running.
        /// </summary>
        bool PreventPrev { set; }

        /// <summary>
        /// Контрол выбора архивного пакета для подписи
        /// </summary>
        ISelectArchivePackageFileControlView SelectArchivalPackageControl { get; }

        /// <summary>
        /// Контрол ввода общих данных о заявке
        /// </summary>
        IRequestInfoControlView RequestInfoControl { get; }

        /// <summary>
        /// Контрол выбора типа заявки
        /// </summary>
        IRequestTypeControlView RequestTypeControl { get; }

        /// <summary>
        /// Контрол с ЗнПА
        /// </summary>
        IRequestContentControlView RequestContentControl { get; }

        /// <summary>
        /// Контрол итоговых данных
        /// </summary>
        IRequestSummaryControlView RequestSummaryControl { get; }

        /// <summary>
        /// Загрузка страницы выбора архивного пакета
        /// </summary>
        event EventHandler<EventArgs> LoadSelectArchivalPackagePage;

        /// <summary>
        /// Загрузка страницы ввода общих данных о заявке
        /// </summary>
        event EventHandler<EventArgs> LoadRequestInfoPage;
        
        /// <summary>
        /// Загрузка страницы выбора типа заявки
        /// </summary>
        event EventHandler<EventArgs> LoadRequestTypePage;
        
        /// <summary>
        /// Загрузка страницы с ЗНпА
        /// </summary>
        event EventHandler<EventArgs> LoadRequestContentPage;
        
        /// <summary>
        /// Загрузка страницы с итоговыми данными
        /// </summary>
        event EventHandler<EventArgs> LoadRequestSummaryPage;
        
        /// <summary>
        /// Построение заявки
        /// </summary>
        event EventHandler<EventArgs> BuildRequest;
        
        /// <summary>
        /// Отправка заявки
        /// </summary>
        event EventHandler<EventArgs> SendRequest;
        
        /// <summary>
        /// Получение справочной информации
        /// </summary>
        event EventHandler<EventArgs> JoinService;
        
        /// <summary>
        /// Установка значений
        /// </summary>
        event EventHandler<EventArgs> SetValues;
        
        /// <summary>
        /// Lets the sender details typed on the info page be stored for later requests.
        /// </summary>
        event SaveSenderSettingsHandler SaveSenderSettings;
        /// <summary>
        /// Asks the presenter to strip the signature from the current request so it can be edited
        /// or signed again.
        /// </summary>
        event EventHandler<EventArgs> RemoveSignature;
    }
}
