/*
 * Base view contract for showing error and information messages.
 */
using System;
using System.Net.Mime;

namespace Solmeren.Core.UI.Views
{
    public interface IBaseFormView: IView
    {
        void ShowErrorMessage(String message);
        void ShowInfoMessage(String message);
    }
}
