/*
 * Defines opening files into the main window. It exposes the controllers it depends on, the MDI
 * parent and a busy flag. It opens files by dialog or by path, opens Legislator and magic files,
 * and activates a file that is already open.
 */
using Solmeren.Core.UI.Views;
using VELVENEX.Editor.UI;
using VELVENEX.Editor.UI.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.UI.Controllers
{
    public interface IOpenFileControllerSingleton
    {
        IMessageBoxControllerSingleton MessageBoxController { get; }

        ICreateFileControllerSingleton CreateFileController { get; }

        IConfigFileControllerSingleton ConfigFileController { get; }

        IEditorControllerSingleton EditorController { get; }

        IRibbonMainForm MdiParent { get; set; }

        bool IsBusy { get; set; }

        /// <summary>
        /// hideWaitForm defaults to true.
        /// </summary>
        IOpenedFile OpenFile(IRibbonMainForm mdiParent, bool hideWaitForm = true);

        IOpenedFile OpenFile(string filePath, IRibbonMainForm mdiParent, bool hideWaitForm = true);

        /// <summary>
        /// Returns success and gives, through out, the path of the resulting docx file.
        /// </summary>
        bool OpenLegislatorMagicFile(string filePath, IRibbonMainForm mdiParent, out string docxFilePath);

        EditorForm OpenLegislatorFile(string filePath, IRibbonMainForm mdiParent);

        bool OpenLegislatorMagicGovFile(string filePath, out string docxFilePath);

        IFileEditorForm ActivateOpenedFile(string filePath, IRibbonMainForm mdiParent);
    }
}
