namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;
    using Solmeren.Common;
    using Solmeren.Common.Responses;
    using Solmeren.CommonClasses;
    using Solmeren.CommonClasses.Networking;
    using Solmeren.OfficeMailbox.Providers.LegalActs;
    using Solmeren.Security.SBXML.Verification;

    /// <summary>
    /// Интерфейс контрола итоговых данных о заявке
    /// </summary>
    public interface IRequestSummaryControlView : IBaseRequestControl
    {
        /// <summary>
        /// Событие: показ заявки
        /// </summary>
        event EventHandler<EventArgs<bool>> ShowRequest;

        /// <summary>
        /// Событие: сохранение заявки
        /// </summary>
        event EventHandler<EventArgs> SaveRequest;

        /// <summary>
        /// Событие: подпись заявки
        /// </summary>
        event EventHandler<EventArgs> SignRequest;

        /// <summary>
        /// Carries the ActionResult produced by signing, both on success and on error.
        /// </summary>
        event EventHandler<EventArgs<ActionResult>> SignCompleted;
        void PopulateRequestTree(LegalActInfoPreview[] legalActs);
        /// <summary>
        /// Signs the file at requestPath in the background using the given proxy, then reports
        /// through SignCompleted.
        /// </summary>
        void SignRequestAsync(string requestPath, ProxySettings proxySettings);
        /// <summary>
        /// Hides the sign action when the current request cannot be signed.
        /// </summary>
        void SetSignVisibility(bool canBeSign);
        void ShowRequestPreview(string filePath);
    }
}
