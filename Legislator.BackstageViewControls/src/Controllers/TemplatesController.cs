/*
 * Raises the new-document and template events of the backstage view and lists the template files.
 * The item-click events keep their handlers in the base class under their own names, and callers
 * use those names to raise them. The two template events carry a file path and are raised through
 * their own methods. Templates come from the configured templates folder and, for a program run
 * from a network share, also from the shared configuration folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public class TemplatesController : ItemClickControllerBase, ITemplatesController
    {
        /// <summary>
        /// Matches package files in a folder's top level only, since GetFiles is called without a
        /// search option.
        /// </summary>
        public const string TEMPLATES_PATTERN = "*.zipx";

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public TemplatesController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public event EventHandler NewEmptyItemClick { add { AddItemClick(nameof(NewEmptyItemClick), value); } remove { RemoveItemClick(nameof(NewEmptyItemClick), value); } }
        public event EventHandler NewAmendmentItemClick { add { AddItemClick(nameof(NewAmendmentItemClick), value); } remove { RemoveItemClick(nameof(NewAmendmentItemClick), value); } }
        public event EventHandler NewConsolidationItemClick { add { AddItemClick(nameof(NewConsolidationItemClick), value); } remove { RemoveItemClick(nameof(NewConsolidationItemClick), value); } }
        public event EventHandler NewFromExistingItemClick { add { AddItemClick(nameof(NewFromExistingItemClick), value); } remove { RemoveItemClick(nameof(NewFromExistingItemClick), value); } }
        public event EventHandler NewTrackingChangesAmendmentItemClick { add { AddItemClick(nameof(NewTrackingChangesAmendmentItemClick), value); } remove { RemoveItemClick(nameof(NewTrackingChangesAmendmentItemClick), value); } }
        public event EventHandler NewTechnicalAmendmentItemClick { add { AddItemClick(nameof(NewTechnicalAmendmentItemClick), value); } remove { RemoveItemClick(nameof(NewTechnicalAmendmentItemClick), value); } }
        public event EventHandler NewAttachmentModeDocumentItemClick { add { AddItemClick(nameof(NewAttachmentModeDocumentItemClick), value); } remove { RemoveItemClick(nameof(NewAttachmentModeDocumentItemClick), value); } }
        public event EventHandler NewBasedXmlFileItemClick { add { AddItemClick(nameof(NewBasedXmlFileItemClick), value); } remove { RemoveItemClick(nameof(NewBasedXmlFileItemClick), value); } }
        public event EventHandler NewMagicFileItemClick { add { AddItemClick(nameof(NewMagicFileItemClick), value); } remove { RemoveItemClick(nameof(NewMagicFileItemClick), value); } }
        public event EventHandler NewBasedNordariaFileItemClick { add { AddItemClick(nameof(NewBasedNordariaFileItemClick), value); } remove { RemoveItemClick(nameof(NewBasedNordariaFileItemClick), value); } }
        public event EventHandler NewBasedLapxFileItemClick { add { AddItemClick(nameof(NewBasedLapxFileItemClick), value); } remove { RemoveItemClick(nameof(NewBasedLapxFileItemClick), value); } }
        public event EventHandler NewBasedWordFileItemClick { add { AddItemClick(nameof(NewBasedWordFileItemClick), value); } remove { RemoveItemClick(nameof(NewBasedWordFileItemClick), value); } }

        public event OpenFileEventHandler NewBasedOnTemplate;

        public event OpenFileEventHandler EditTemplate;

        /// <summary>
        /// With no handler attached nothing happens; the path, null included, is passed on
        /// unchanged.
        /// </summary>
        public void RaiseNewBasedOnTemplate(string fileName)
        {
            NewBasedOnTemplate?.Invoke(this, fileName);
        }

        public void RaiseEditTemplate(string fileName)
        {
            EditTemplate?.Invoke(this, fileName);
        }

        public IList<string> GetTemplates()
        {
            // The local templates folder is always searched; its place in this list does not
            // affect the result because of the sort below.
            var directories = new List<string>() { ConfigFileController.TemplatesDirectory };
            // Templates saved as global (ExportAsTemplate in a network-share run) live in the
            // shared configuration folder.
            if (ConfigFileController.IsRunFromNetworkShare())
                directories.Add(Path.Combine(ConfigFileController.GetGlobalDir(), ConfigFileController.ConfigurationDirectoryName, ConfigFileController.TemplatesDirectoryName));
            // Folders that do not exist are skipped, so when neither exists the result is an empty
            // list, not an error. Files from both folders are merged and sorted by file name,
            // ignoring case under the current culture: "b.zipx" in the local folder and "A.zipx"
            // in the shared one give A first. Two templates with the same name in both folders
            // both appear.
            return directories.Where(Directory.Exists)
                              .SelectMany(x => Directory.GetFiles(x, TEMPLATES_PATTERN))
                              .OrderBy(x => Path.GetFileName(x), StringComparer.CurrentCultureIgnoreCase)
                              .ToList();
        }
    }
}
