/*
 * Applies a stored paragraph's formatting to an Aspose ParagraphFormat. Sections are searched for
 * the paragraph with a given id, then its alignment, indents, spacing and optional line spacing
 * are copied, with text codes mapped onto Aspose enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Words;

namespace Solmeren.Zipx.Package.Properties.WordFormatting
{
	public static class FormattingExtensions
	{

		public static bool SetParagraphFormat(this Formatting f, string id, ParagraphFormat pf)
		{
			var retVal = false;
			if (f.Sections.IsNotNull())
			{
				// Takes the first match per section; a match in several sections reformats pf each
				// time, the last winning; true means any matched.
				f.Sections.Each(x =>
				{
					var para = x.Paragraphs.Where(y => y.Id == id).FirstOrDefault();
					if (para.IsNotNull())
					{
						para.SetParagraphFormat(pf);
						retVal = true;
					}
				});
			}

			return retVal;
		}

		public static void SetParagraphFormat(this Paragraph p, ParagraphFormat pf)
		{
			if (pf.IsNotNull())
			{
				// Reset first so values not assigned below do not linger in pf.
				pf.ClearFormatting();

				pf.Alignment = p.GetParagraphAlignment();
				pf.FirstLineIndent = p.FirstLineIndent;
				pf.LeftIndent = p.LeftIndent;
				pf.RightIndent = p.RightIndent;
				pf.SpaceAfter = p.SpaceAfter;
				pf.SpaceBefore = p.SpaceBefore;

				if (p.LineSpacingType.IsNotNullOrEmpty())
				{
					pf.LineSpacingRule = p.GetLineSpacingRule();
					pf.LineSpacing = p.GetLineSpacing();
				}
			}
		}

		public static ParagraphAlignment GetParagraphAlignment(this Paragraph p)
		{
			switch (p.Alignment)
			{
				case "do-lewej":
					return ParagraphAlignment.Left;
				case "do-prawej":
					return ParagraphAlignment.Right;
				case "wyjustowane":
					return ParagraphAlignment.Justify;
				case "wysrodkowane":
					return ParagraphAlignment.Center;
				// Any other alignment text, null included, becomes Justify.
				default:
					return ParagraphAlignment.Justify;

			}
		}

		public static LineSpacingRule GetLineSpacingRule(this Paragraph p)
		{
			switch (p.LineSpacingType)
			{
				case "co-najmniej":
					return LineSpacingRule.AtLeast;
				case "dokladnie":
					return LineSpacingRule.Exactly;
				case "wielokrotne":
					return LineSpacingRule.Multiple;
				// Unknown line spacing text becomes Exactly.
				default:
					return LineSpacingRule.Exactly;
			}
		}
	}
}
