/*
 * Parts of a recognized element: type, number, legislative body, date and title.
 */
namespace VELVENEX.Editor.Core.DocumentModel
{
    internal enum RecognizationElementType
    {
        Type = 0,
        Number,
        LegislativeBody,
        Date,
        Title
    }
}
