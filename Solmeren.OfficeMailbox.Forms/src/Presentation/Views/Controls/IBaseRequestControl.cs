namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;
    using System.Windows.Forms;
    using Solmeren.CommonClasses;

    /// <summary>
    /// Интерфейс базового контрола работы с заявкой
    /// </summary>
    public interface IBaseRequestControl
    {
        /// <summary>
        /// Событие: проверка корректности ввода
        /// </summary>
        event EventHandler<EventArgs<bool>> IsValid;

        /// <summary>
        /// Событие: проверка введенных данных
        /// </summary>
        event EventHandler<EventArgs> ValidateInput;

        /// <summary>
        /// Уведомление о проверки корректности ввода
        /// </summary>
        /// <param name="isValid">Данные корректны</param>
        void OnValidate(bool isValid);

        /// <summary>
        /// Показать сообщение об ошибке
        /// </summary>
        /// <param name="message">Сообщение</param>
        void ShowErrorMessage(string message);

        /// <summary>
        /// Вывод сообщения
        /// </summary>
        /// <param name="message">Сообщение</param>
        void ShowInfoMessage(string message);

        /// <summary>
        /// Вопрос
        /// </summary>
        /// <param name="message">Текст вопроса</param>
        /// <returns>Результат</returns>
        DialogResult ShowQuestion(string message);
    }
}
