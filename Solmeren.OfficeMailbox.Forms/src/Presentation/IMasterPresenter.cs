/*
 * Declares the contract that the request wizard's parts use to reach shared data and actions. It
 * raises events to set up the summary, content and info controls, and to report that an
 * asynchronous operation finished. It exposes the request, the legal-act provider, the sender, the
 * recipient, the employee, issues and their attachments, proxy settings, the working directory and
 * the archive package file.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Solmeren.Common;
    using Solmeren.CommonClasses;
    using Solmeren.CommonClasses.Networking;
    using Solmeren.Core.UI;
    using Solmeren.OfficeMailbox.Models;
    using Solmeren.OfficeMailbox.Providers;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Services;
    using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

    using Solmeren.Security;
    using Forms.Presentation.Views;
    using Security;

    /// <summary>
    /// Names the kind of asynchronous operation, so a single completion event can serve all of
    /// them.
    /// </summary>
    public enum AsyncSources
    {
        None,
        Build,
        Send,
        Join,
        GetInfo,
        Sign
    }

    public interface IMasterPresenter
    {
        event EventHandler<System.EventArgs> SetupSummaryControl;
        event EventHandler<System.EventArgs> SetupContentControl;
        event EventHandler<System.EventArgs> SetupInfoControl;
        /// <summary>
        /// The argument carries an AsyncSources value, so subscribers can tell which operation
        /// completed.
        /// </summary>
        event EventHandler<EventArgs<AsyncSources>> AsyncProcessCompleted;

        /// <summary>
        /// Получение провайдера для работы с ИА
        /// </summary>
        /// <returns>Провайдер</returns>
        ILegalActsProvider GetLegalActProvider();

        /// <summary>
        /// Получение заявки
        /// </summary>
        /// <returns>Заявка</returns>
        IBaseRequest GetRequest();

        /// <summary>
        /// Запуск ассинхронного процесса
        /// </summary>
        /// <param name="d">Делегат</param>
        /// <param name="source">Источник</param>
        void AsyncPrecess(AsyncProcessDelegate d, AsyncSources source);

        /// <summary>
        /// Has both a getter and a setter, so code holding the presenter can change the wizard
        /// type.
        /// </summary>
        Solmeren.OfficeMailbox.Forms.Presentation.Views.WizardTypes RequestType { get; set; }
        /// <summary>
        /// Nullable, so callers must handle the case where no issue id is available.
        /// </summary>
        int? GetIssueId();
        OfficeMailboxService.Institution GetRecipient();
        OfficeMailboxService.Institution GetSender();
        OfficeMailboxService.User GetEmployee();
        void GoToNext();
        /// <summary>
        /// Takes a page id as an int; GetPagesId returns a list of ints of the same kind.
        /// </summary>
        List<IssuesWithAttachmentsModel> GetIssues(int pageId);
        List<OfficeMailboxService.RequestAttachment> GetIssuseAttachments(int issuseId);
        List<int> GetPagesId();
        List<ILegalActInfo> LegalActs { get; }
        ProxySettings ProxySettings { get; }
        FileInfo ArchivePackageFileInfo { get; set; }
        DirectoryInfo WorkingDir { get; }
        IArchivePackagesProvider ArchivePackagesProvider { get; }
    }
}
