namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;
    using Solmeren.OfficeMailbox.Forms.Presentation.Views;

    /// <summary>
    /// Интерфейс контрола выбора типа заявки
    /// </summary>
    public interface IRequestTypeControlView : IBaseRequestControl
    {
        /// <summary>
        /// Событие: переход к следующей странице визарда
        /// </summary>
        event EventHandler<EventArgs> GoToNext;

        /// <summary>
        /// Raised whenever the user changes the selection, before moving to the next page.
        /// </summary>
        event EventHandler<EventArgs> RequestTypeHasChanged;

        /// <summary>
        /// Тип заявки
        /// </summary>
        /// <returns>Тип заявки</returns>
        WizardTypes? RequestType { get;}
    }
}
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;

    /// <summary>
    /// Lets the user pick an archive package file whose request signature will be checked.
    /// </summary>
    public interface ISelectArchivePackageFileControlView : IBaseRequestControl
    {
        string FilePath { set; }
        event EventHandler<EventArgs> SelectFile;
    }
}
