using Solmeren.CommonClasses;
using System;
using Solmeren.Core.UI;

namespace Solmeren.Core.UI.Views
{
    /// <summary>
    /// Async form contract; InvokeRequired and Invoke let work finished on a background thread
    /// reach the UI thread.
    /// </summary>
    public interface IBaseAsyncFormView : IFormView
    {
        void RunAsyncOperation(AsyncProcessDelegate callback);

        bool InvokeRequired { get; }
        Object Invoke(Delegate method, params object[] args);
        /// <summary>
        /// Reports progress text from the running operation.
        /// </summary>
        void OnAsyncProcessProgressChanged(String text);

        /// <summary> Occurs when the asynchronous process has completed.</summary>
        event EventHandler<EventArgs> AsyncProcessCompleted;

        /// <summary> Occurs when async process progress changed.</summary>
        event EventHandler<EventArgs<String>> AsyncProcessProgressChanged;
    }
}
