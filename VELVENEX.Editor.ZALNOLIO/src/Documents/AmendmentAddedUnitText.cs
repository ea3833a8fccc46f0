/*
 * Holds one unit added by an amendment: its number, text, prefix, postfix and unit type, all set
 * once in the constructor.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
	class AmendmentAddedUnitText
	{
		public string Number { get; private set; }
		public string Text { get; private set; }
		public string Prefix { get; private set; }
		public string Postfix { get; private set; }
		public RedactionalUnit Unit { get; private set; }

		public AmendmentAddedUnitText(string number, string text, string prefix, string postfix, RedactionalUnit unit)
		{
			Number = number;
			Text = text;
			Prefix = prefix;
			Postfix = postfix;
			Unit = unit;
		}

		/// <summary>
		/// Yields Text alone, without prefix, number or postfix.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
}
