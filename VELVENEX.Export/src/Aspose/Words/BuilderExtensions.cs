/*
 * Extension helpers for LegalActBuilder that write a blank line or insert a formatted merge field.
 */
using Aspose.Words;
using Aspose.Words.Fields;

namespace Aspose.Words
{
	public static class BuilderExtensions
	{
		public static void WritelnEmpty(this LegalActBuilder builder) => builder.Writeln(string.Empty);

		public static Field InsertMergeField(this LegalActBuilder builder, string fieldCode, string fieldValue, bool isBold, bool isItalic)
		{
			// These flags are left set on the builder after the call.
			builder.Bold = isBold;
			builder.Italic = isItalic;
			Field field = builder.InsertField("MERGEFIELD " + fieldCode + " \\* MERGEFORMAT", fieldValue);
			return field;
		}
	}
}
