using System;
using System.Windows.Forms;
using Solmeren.CommonClasses;

namespace VELVENEX
{
    /// <summary>
    /// Base of the project file controls: a user control that reports its progress messages and the
    /// chosen signing certificate to the hosting window through the events of IProjectFileControlBase.
    /// </summary>
    public class ProjectFileControlBase : UserControl, IProjectFileControlBase
    {
        public event EventHandler<EventArgs<String>> Progress;

        public event EventHandler<EventArgs<String>> CertifaceteSelected;

        /// <summary>
        /// Passes the subject name of the certificate picked in the control on to the window.
        /// </summary>
        public void SelectCertificate(String subjectName)
        {
            var handler = CertifaceteSelected;
            if (handler != null)
                handler(this, new EventArgs<String>(subjectName));
        }

        /// <summary>
        /// Passes an information message (e.g. "Tworzenie pliku XML...") on to the window.
        /// </summary>
        public void DoProgress(String message)
        {
            var handler = Progress;
            if (handler != null)
                handler(this, new EventArgs<String>(message));
        }
    }
}
