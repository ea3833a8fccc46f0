/*
 * Marks whether a PDF page gets the odd-page or the even-page footer layout, or none yet.
 */
namespace VELVENEX.Export
{
    internal enum PageFooterType
    {
        None,

        Odd,

        Even
    }
}
