namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Services;
    using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

    /// <summary>
    /// Интерфейс контрола ввода общей информации о заявке
    /// </summary>
    public interface IRequestInfoControlView : IBaseRequestControl
    {
        /// <summary>
        /// Устанавливает отправителя
        /// </summary>
        /// <param name="sender">Отправитель</param>
        void SetSender(OfficeMailboxService.Institution sender);

        /// <summary>
        /// Устанавливает получателя (заказчика)
        /// </summary>
        /// <param name="recipient">Получатель (заказчик)</param>
        void SetRecipient(OfficeMailboxService.Institution recipient);

        /// <summary>
        /// Номер
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Имя ответственного лица
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Фамилия ответственного лица
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        string Position { get; set; }

        /// <summary>
        /// Collects the values typed on this page into one object for building the request.
        /// </summary>
        RequestInfo RequestInfo { get; }

        /// <summary>
        /// Raised when the user chooses to keep the entered sender data.
        /// </summary>
        event SaveSenderSettingsHandler SaveSenderSettings;
    }
}
