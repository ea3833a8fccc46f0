/*
 * Contract for progress reporting: OnProcess and OnProcessEnd pair with the Process and ProcessEnd
 * events.
 */
using System;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    public interface IProgressController
    {
        event EventHandler<Solmeren.CommonClasses.EventArgs<string>> Process;
        event EventHandler ProcessEnd;

        void OnProcess(string message, params string[] args);
        void OnProcessEnd();
    }
}
