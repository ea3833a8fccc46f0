/*
 * Converts HTML-style inline markup into Polish-named elements (wytluszczenie, kursywa,
 * podkreslenie, link, akapit and others) and back, and flattens text by unescaping entities and
 * joining its lines. VELVENEX_ReplaceElements tries an XML route first and falls back to plain
 * string replacement. Both directions pass their result through VELVENEX_FixNbsp.
 */
using System.Xml.Linq;

namespace System.Text
{
	public static class StringExtensions
	{
		public static string VELVENEX_ReplaceElements(this string text)
		{
			try
			{
				return XElement.Parse(text).VELVENEX_ReplaceElements();
			}
			catch
			{
				// When the text is not one element, for example bare text or several top-level
				// nodes, it is wrapped in a temporary root element that is stripped again after
				// the conversion.
				string text2 = $"<opakowanie>{text}</opakowanie>";
				try
				{
					return XElement.Parse(text2).VELVENEX_ReplaceElements().Remove(new string[]
					{
						"<opakowanie>",
						"</opakowanie>"
					});
				}
				catch
				{
					// Order matters here: "<br />" is removed and "<img" rewritten before "<b" and
					// "<i" are replaced, so they do not become "<wytluszczenie" and "<kursywa"
					// tags.
					return text.Replace("<br />", string.Empty).Replace("<img", "<link ").Replace("<strong", "<wytluszczenie").Replace("</strong>", "</wytluszczenie>").Replace("<b", "<wytluszczenie").Replace("</b>", "</wytluszczenie>").Replace("<em", "<kursywa").Replace("</em>", "</kursywa>").Replace("<i", "<kursywa").Replace("</i>", "</kursywa>").Replace("<u", "<podkreslenie").Replace("</u>", "</podkreslenie>").Replace("<a ", "<link ")
						.Replace("href=", "typ=\"hiperlink\" cel=")
						.Replace("</a>", "</link>")
						.Replace("src=", "typ=\"zalacznik\" cel=")
						.Replace("<sup", "<indeks-gorny")
						.Replace("</sup>", "</indeks-gorny>")
						.Replace("<sub", "<indeks-dolny")
						.Replace("</sub>", "</indeks-dolny>")
						.Replace("<p>", $"<akapit id=\"{System.StringExtensions.GenerateId(string.Empty)}\">")
						.Replace("</p>", "</akapit>")
						.VELVENEX_FixNbsp();
				}
			}
		}

		public static string VELVENEX_ReplaceElements2(this string text)
		{
			// The final Trim drops the trailing space that VELVENEX_FixNbsp leaves after the last
			// line.
			return text.Replace("<wytluszczenie", "<b").Replace("</wytluszczenie>", "</b>").Replace("<kursywa", "<i").Replace("</kursywa>", "</i>").Replace("<podkreslenie", "<u").Replace("</podkreslenie>", "</u>").Replace("<link ", "<a ").Replace("cel=", "href=").Replace("</link>", "</a>").Replace("<indeks-gorny", "<sup").Replace("</indeks-gorny>", "</sup>").Replace("<indeks-dolny", "<sub")
				.Replace("</indeks-dolny>", "</sub>")
				.VELVENEX_FixNbsp().Trim();
		}

		public static string VELVENEX_FixNbsp(this string s)
		{
			if (!string.IsNullOrEmpty(s))
			{
				StringBuilder stringBuilder = new StringBuilder();
				// RemoveEmptyEntries discards blank lines, so line breaks collapse into single
				// spaces. For example, "a\r\n&amp;nbsp;b" yields "a " and then "b ", giving "a b
				// ".
				string[] array = s.Split(new char[]
				{
					'\r',
					'\n'
				}, StringSplitOptions.RemoveEmptyEntries);
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						StringBuilder builder = stringBuilder;
						// Longer, multiply escaped nbsp forms are replaced before shorter ones so
						// no partial "&amp;" is left behind.
						string copyFrom = array[i].Normalize().Remove(new string[]
						{
							"\r\n"
						}).Remove(new string[]
						{
							"\n"
						}).Replace("&quot;", "\"").Replace("quot;", "\"").Replace("&amp;gt;", "&gt;").Replace("&amp;lt;", "&lt;").Replace("&amp;amp;amp;nbsp;", " ").Replace("&amp;amp;nbsp;", " ").Replace("&amp;nbsp;", " ").Replace("&nbsp;", " ").Replace("nbsp;", " ").Replace("&amp;", "&").Remove(new string[]
						{
							"amp;"
						}).Trim();
						string value = copyFrom;
						builder.Append(value + " ");
					}
				}
				return stringBuilder.ToString();
			}
			// Null or empty input gives an empty string rather than null.
			return string.Empty;
		}
	}
}
