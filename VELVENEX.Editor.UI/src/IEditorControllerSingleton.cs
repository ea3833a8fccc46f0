using System.Windows.Forms;

namespace VELVENEX.Editor.UI
{
    /// <summary>
    /// Otwiera pliki aktów prawnych w oknie edytora.
    /// </summary>
    public interface IEditorControllerSingleton
    {
        Form OpenLegalActFromFile(ref string fileName);

        Form OpenLegalActFromFile(ref string fileName, bool dontOpenInWord);

        Form OpenLegalAct(out string fileName);
    }
}
