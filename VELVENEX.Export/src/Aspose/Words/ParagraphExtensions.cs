/*
 * Returns the paragraph directly before the table holding a cell's paragraph, or null when the
 * input is null, outside a cell, or preceded by a non-paragraph node.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using System;

namespace Aspose.Words
{
	public static class ParagraphExtensions
	{
		public static Paragraph GetParagraphBeforeTable(this Paragraph paragraphInCell)
		{
			if (paragraphInCell.IsNotNull())
			{
				if (paragraphInCell.IsInCell)
				{
					var cell = paragraphInCell.ParentNode as Cell;
					if (cell.IsNotNull())
					{

						var table = cell.ParentRow.ParentTable;
						return table.PreviousSibling as Paragraph;
					}
				}
			}

			return null;
		}
	}
}
