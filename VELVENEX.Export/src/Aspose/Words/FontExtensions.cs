/*
 * Copies character formatting from one Aspose.Words Font onto another, property by property, so a
 * run or builder can take on a whole font in a single call.
 */
using System.Drawing;

namespace Aspose.Words
{
	public static class FontExtensions
	{
		/// <summary>
		/// Assigns forty properties from newFont to font; a null newFont throws on the first read.
		/// </summary>
		public static void SetFont(this Font font, Font newFont)
		{
			font.AllCaps = newFont.AllCaps;
			font.Bidi = newFont.Bidi;
			font.Bold = newFont.Bold;
			font.BoldBi = newFont.BoldBi;
			font.Color = newFont.Color;
			font.ComplexScript = newFont.ComplexScript;
			font.DoubleStrikeThrough = newFont.DoubleStrikeThrough;
			font.Emboss = newFont.Emboss;
			font.Engrave = newFont.Engrave;
			font.Hidden = newFont.Hidden;
			font.HighlightColor = newFont.HighlightColor;
			font.Italic = newFont.Italic;
			font.ItalicBi = newFont.ItalicBi;
			font.Kerning = newFont.Kerning;
			font.LocaleId = newFont.LocaleId;
			font.LocaleIdBi = newFont.LocaleIdBi;
			font.LocaleIdFarEast = newFont.LocaleIdFarEast;
			// Name is assigned before NameAscii, NameBi, NameFarEast and NameOther, so the
			// per-script names read from newFont are the last values written.
			font.Name = newFont.Name;
			font.NameAscii = newFont.NameAscii;
			font.NameBi = newFont.NameBi;
			font.NameFarEast = newFont.NameFarEast;
			font.NameOther = newFont.NameOther;
			font.NoProofing = newFont.NoProofing;
			font.Outline = newFont.Outline;
			font.Position = newFont.Position;
			font.Scaling = newFont.Scaling;
			font.Shadow = newFont.Shadow;
			font.Size = newFont.Size;
			font.SizeBi = newFont.SizeBi;
			font.SmallCaps = newFont.SmallCaps;
			font.Spacing = newFont.Spacing;
			font.StrikeThrough = newFont.StrikeThrough;
			// Style, StyleIdentifier and StyleName follow in that order, so where they disagree
			// the later assignment decides.
			font.Style = newFont.Style;
			font.StyleIdentifier = newFont.StyleIdentifier;
			font.StyleName = newFont.StyleName;
			font.Subscript = newFont.Subscript;
			font.Superscript = newFont.Superscript;
			font.TextEffect = newFont.TextEffect;
			font.Underline = newFont.Underline;
			font.UnderlineColor = newFont.UnderlineColor;
		}
	}
}
