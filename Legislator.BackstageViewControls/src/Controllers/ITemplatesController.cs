using System;
using System.Collections.Generic;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// A template file was chosen.
    /// </summary>
    public delegate void OpenFileEventHandler(object sender, string fileName);

    /// <summary>
    /// The commands that make a new document: empty, of a kind, imported from another format or
    /// based on one of the user's templates.
    /// </summary>
    public interface ITemplatesController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        event EventHandler NewEmptyItemClick;
        event EventHandler NewAmendmentItemClick;
        event EventHandler NewConsolidationItemClick;
        event EventHandler NewFromExistingItemClick;
        event EventHandler NewTrackingChangesAmendmentItemClick;
        event EventHandler NewTechnicalAmendmentItemClick;
        event EventHandler NewAttachmentModeDocumentItemClick;
        event EventHandler NewBasedXmlFileItemClick;
        event EventHandler NewMagicFileItemClick;
        event EventHandler NewBasedNordariaFileItemClick;
        event EventHandler NewBasedLapxFileItemClick;
        event EventHandler NewBasedWordFileItemClick;

        /// <summary>
        /// A new document is to be made from the template file.
        /// </summary>
        event OpenFileEventHandler NewBasedOnTemplate;

        /// <summary>
        /// The template file itself is to be opened for editing.
        /// </summary>
        event OpenFileEventHandler EditTemplate;

        void RaiseItemClick(string name);

        void RaiseNewBasedOnTemplate(string fileName);

        void RaiseEditTemplate(string fileName);

        /// <summary>
        /// The user's template files, and the shared ones when the program runs from a network
        /// share.
        /// </summary>
        IList<string> GetTemplates();
    }
}
