using System;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Models;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The open tab: the recently used files and the way to any other file.
    /// </summary>
    public interface IRecentlyUsedContentControlController : IContentControlController
    {
        IRecentlyUsedFilesController RecentlyUsedFilesController { get; }

        event EventHandler BrowseItemClick;

        /// <summary>
        /// A file of the list is to be opened.
        /// </summary>
        event EventHandler<FileNameEventArgs> RecentlyUsedClick;

        /// <summary>
        /// A file of the list was pinned or unpinned; the list has saved it already.
        /// </summary>
        event EventHandler<PinedEventArgs> RecentlyUsedPinButtonCheckedChanged;
    }
}
