using System.Collections.Generic;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The list of recently used files, kept in the user's configuration folder.
    /// </summary>
    public interface IRecentlyUsedFilesController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        ILogFileControllerSingleton LogFileController { get; }

        IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// The file the list is saved in.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Pinned files first, then the others, each part newest first.
        /// </summary>
        IList<RecentlyUsedFileInfo> GetFiles();

        /// <summary>
        /// Puts the file at the top of the list, or moves it there when it is on it already.
        /// </summary>
        void Append(RecentlyUsedFileInfo file);

        void Pin(string filePath, bool pinned);

        void Remove(string filePath);

        /// <summary>
        /// Removes every file that is not pinned.
        /// </summary>
        void Clear();
    }
}
