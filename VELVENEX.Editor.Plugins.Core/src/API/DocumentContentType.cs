/*
 * Lists the formats in which appended document content can be given.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public enum DocumentContentType
    {
        File,
        Html,
        Text,
        Xml
    }
}
