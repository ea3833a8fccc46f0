/*
 * Returns the paragraphs of a DevExpress table cell by filtering the piece table's paragraphs to
 * the cell's start-to-end index range, both ends included.
 */
using DevExpress.XtraRichEdit.Model;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal static class TableCellExtensions
    {
        public static IEnumerable<Paragraph> GetParagraphs(this TableCell cell)
        {
            var start = cell.StartParagraphIndex;
            var end = cell.EndParagraphIndex;
            return cell.PieceTable.Paragraphs.Where(xe => xe.Index >= start && xe.Index <= end);
        }
    }
}
