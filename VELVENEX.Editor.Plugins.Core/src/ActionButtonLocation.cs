/*
 * Places where a plugin action button can appear, including none.
 */
namespace VELVENEX.Editor.Plugins.Core
{
    public enum ActionButtonLocation
    {
        None, MainForm, EditorForm,
        MenuFile_Root,
        MenuFile_SaveAndSend,
        MenuFile_New
    }
}
