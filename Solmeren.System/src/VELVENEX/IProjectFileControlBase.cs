using System;
using Solmeren.CommonClasses;
using VELVENEX;

namespace VELVENEX
{
    /// <summary>
    /// Both events pass a single String through EventArgs&lt;String&gt;; subscribers need no other
    /// payload type.
    /// </summary>
    public interface IProjectFileControlBase
    {
        /// <summary>
        /// Происходит при выполении какого-либо действия. Событие используется для вывода информационных сообщений.
        /// </summary>
        event EventHandler<EventArgs<String>> Progress;

        event EventHandler<EventArgs<String>> CertifaceteSelected;

        void SelectCertificate(String subjectName);

        void DoProgress(String message);
    }
}
