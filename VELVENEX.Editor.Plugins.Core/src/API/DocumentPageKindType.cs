/*
 * Paper sizes for document breaks, each with a fixed explicit value.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public enum DocumentPageKindType
    {
        A4 = 9,
        A3 = 8
    }
}
