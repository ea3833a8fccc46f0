/*
 * Names the five tabs an editor view can show.
 */
namespace VELVENEX.Editor.UI.Common
{
    enum EditorTab
    {
        Edit,
        Preview,
        Xml,
        Unified,
        Historical
    }
}
