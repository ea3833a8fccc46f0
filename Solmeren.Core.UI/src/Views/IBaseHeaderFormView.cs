/*
 * Form view adding a read-only Header string.
 */
namespace Solmeren.Core.UI.Views
{
    public interface IBaseHeaderFormView : IBaseFormView, IView
    {
        string Header { get; }
    }
}
