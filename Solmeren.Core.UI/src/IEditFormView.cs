using System;
using Solmeren.Core.UI.Views;

namespace Solmeren.Core.UI
{
    public interface IEditFormView: IBaseFormView, IBaseAsyncFormView
    {
        /// <summary>
        /// Properties are write only; the presenter sets them and the view reacts.
        /// </summary>
        bool IsModyfied { set; }
        bool CancelClosing { set; }
        bool Reopen { set; }

        void SetEditMode();
        void Close();
        void DisplayValidationError(string message);
        /// <summary>
        /// Asks the user what to do with unsaved changes before closing.
        /// </summary>
        DirtyObjectCloseResult DisplayDirtyObjectWarningMessage();

        /// <summary>
        /// Zdarzenie powodujące zapisanie danych
        /// </summary>
        event EventHandler<EventArgs> Submit;

        /// <summary>
        /// Zdarzenie powodujące anulowanie danych
        /// </summary>
        event EventHandler<EventArgs> Cancel;

        /// <summary>
        /// Zdarzenie powodujące zapisanie i anulowanie danych
        /// </summary>
        event EventHandler<EventArgs> SubmitAndCancel;

        /// <summary>
        /// Zdarzenie powodujące zapisanie i otwarcie nowego okna edycji
        /// </summary>
        event EventHandler<EventArgs> SubmitAndNew;

        /// <summary>
        /// Zdarzenie występujące przed zamknięciem okna
        /// </summary>
        event EventHandler<EventArgs> BeforeClose;

        /// <summary>
        /// Zdarzenie powodujące ustawienie wartości kontrolek
        /// </summary>
        event EventHandler<EventArgs> SetValues;

        /// <summary>
        /// Zdarzenie powodujące załadowanie wszystkich potrzebnych słowników
        /// </summary>
        event EventHandler<EventArgs> LoadDictionaries;
    }
}
