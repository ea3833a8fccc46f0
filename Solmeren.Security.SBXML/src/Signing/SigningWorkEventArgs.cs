/*
 * Carries the inputs of one signing job: file paths, overwrite flag, settings, the background
 * worker, include and exclude file-name prefixes, and the document date. It also relays progress
 * messages to any subscriber.
 */
namespace Solmeren.Security.SBXML.Signing
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Solmeren.CommonClasses;

    public class SigningWorkEventArgs
    {
        public event EventHandler<EventArgs<bool, string>> OnProgress;
        
        public void DoProgress(bool flag, string message)
        {
            // Without subscribers nothing is raised and no message pumping happens.
            if (OnProgress != null)
            {
                // The sender is the Worker property, not this object; DoEvents then lets the UI
                // repaint between steps.
                OnProgress(Worker, new EventArgs<bool, string>(flag, message));
                Application.DoEvents(); 
            }
        }

        public string SourceFilePath { get; set; }
        public string DestFilePath { get; set; }
        public bool OverwriteDestFile { get; set; }
        public SignSettings Settings { get; set; }
        public BackgroundWorker Worker { get; set; }
        public string[] IncludeFilesStartWith { get; set; }
        public string[] ExcludeFilesStartWith { get; set; }
        public DateTime DocumentDate { get; set; }
    }
}
