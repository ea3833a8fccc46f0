/*
 * Parameterless callback type taken by IBaseAsyncFormView.RunAsyncOperation as its work.
 */
namespace Solmeren.Core.UI
{
    public delegate void AsyncProcessDelegate();
}
