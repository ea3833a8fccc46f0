namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Okno edycji wyspy (pliku osadzonego w pakiecie ZIPX).
    /// </summary>
    public interface IIslandEditorForm
    {
        /// <summary>
        /// Entry name under which the island is written back into the package.
        /// </summary>
        string FileName { get; }

        string FilePath { get; }

        string ZipxFilePath { get; }

        bool ReadOnly { get; }
    }
}
