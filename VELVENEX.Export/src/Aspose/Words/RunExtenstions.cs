/*
 * Run helpers that copy a whole Font or set the font name or size, the setters returning the same
 * run so calls can be chained.
 */
using System;
namespace Aspose.Words
{
	public static class RunExtenstions
	{
		public static void SetFont(this Run run, Font font)
		{
			run.Font.SetFont(font);
		}

		public static Run SetFontFamily(this Run run, string fontFamily)
		{
			run.Font.Name = fontFamily;
			return run;
		}
		public static Run SetFontSize(this Run run, double fontSize)
		{
			run.Font.Size = fontSize;
			return run;
		}
		public static Run SetFontSize(this Run run, int fontSize)
		{
			run.Font.Size = fontSize.ToDouble();
			return run;
		}
	}
}
