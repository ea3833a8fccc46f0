/*
 * Defines the creation of new documents of many kinds, from amendments, consolidations and
 * technical amendments to documents based on templates or on existing XML, NORDARIA, ZIPX or Word
 * files; each returns the opened file.
 */
using Solmeren.Zipx.Package.Properties;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    public interface ICreateFileControllerSingleton
    {
        IOpenedFile CreateNewAmendment(string filePath = null);

        IOpenedFile CreateNewConsolidation(string filePath = null);

        IOpenedFile CreateFileBasedEmptyFile(string filePath);

        /// <summary>
        /// Accepts an optional ZIPX configuration and a flag that controls whether the
        /// configuration form is shown.
        /// </summary>
        IOpenedFile CreateFile(string filePath = null, IZipxConfiguration zipxConf = null, bool showZipxConfigurationForm = true);

        IOpenedFile CreateNewBasedOnTemplate(string filePath);

        IOpenedFile CreateNewFromExisting(string filePath = null);

        IOpenedFile CreateNewTechnicalAmendment(string filePath = null);

        IOpenedFile CreateNewTrackingChangesAmendment();

        IOpenedFile CreateNewAttachmentModeDocument(string filePath = null);

        /// <summary>
        /// The source path and the target path are separate parameters; saveAsTemporaryFile is an
        /// option passed through.
        /// </summary>
        IOpenedFile CreateNewBasedXmlFile(string xmlFilePath = null, string filePath = null, bool saveAsTemporaryFile = false);

        IOpenedFile CreateNewBasedNordariaFile(string nordariaFilePath = null, string filePath = null, bool saveAsTemporaryFile = false);

        IOpenedFile CreateNewBasedLapxFile(string lapxFilePath = null, string filePath = null);

        IOpenedFile CreateNewBasedWordFile(string wordFilePath = null, string filePath = null, bool saveAsTemporaryFile = false);

        void ShowMagicMainForm();
    }
}
