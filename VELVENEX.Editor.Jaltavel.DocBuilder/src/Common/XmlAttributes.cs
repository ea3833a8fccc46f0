using System.ComponentModel;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	/// <summary>
	/// Atrybut orientacji.
	/// </summary>
	public static class OrientationAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "orientacja";

		/// <summary>
		/// Zwraca wartośc parametru
		/// </summary>
		public static string GetValue(OrientationValues valueName)
		{
			// Returns the Description text of the enum member, so Portait gives "pionowa" and
			// Landscape gives "pozioma".
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut z informacją, czy komórki tabeli mają być scalone pionowo.
	/// </summary>
	public static class MergeVerticalAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "scal-pionowo";

		/// <summary>
		/// Continue.
		/// </summary>
		public const string Continue = "scalona-pionowo";

		/// <summary>
		/// Restart.
		/// </summary>
		public const string Restart = "scal-pionowo-start";

		/// <summary>
		/// Zwraca wartość opisową dla atrybutu
		/// </summary>
		/// <param name="value">Wartość</param>
		public static string GetValue(bool value)
		{
			// Writes the "tak"/"nie" descriptions of BooleanValues, not the Continue or Restart
			// constants declared in this class.
			if (value)
			{
				return BooleanValues.True.GetDescription();
			}

			return BooleanValues.False.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut obramowania.
	/// </summary>
	public static class TableBorderAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "obramowanie";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(BooleanValues valueName)
		{
			// True maps to "tak" and False maps to "nie". BooleanValues.None carries no
			// Description attribute.
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut obramowania lewego.
	/// </summary>
	public static class TableCellBorderLeftAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "obramowanie-lewe";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut obramowania prawego.
	/// </summary>
	public static class TableCellBorderRightAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "obramowanie-prawe";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut obramowania dolnego.
	/// </summary>
	public static class TableCellBorderBottomAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "obramowanie-dolne";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut poziomej wartości.
	/// </summary>
	public static class HorizontalJustificationAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "wyrownanie-w-poziomie";

		/// <summary>
		/// Name.
		/// </summary>
		public const string ShortName = "wyrownanie";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(HorizontalJustificationValues valueName)
		{
			// HorizontalJustificationValues.None has an empty Description, so it yields an empty
			// attribute value.
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut pionowej wartości.
	/// </summary>
	public static class VerticalJustificationAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "wyrownanie-w-pionie";

		/// <summary>
		/// Zwraca wartość tekstową dla typu VerticalJustification
		/// </summary>
		public static string GetValue(VerticalJustificationValues valueName)
		{
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut obramowania górnego.
	/// </summary>
	public static class TableCellBorderTopAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "obramowanie-gorne";

		/// <summary>
		/// Zwraca wartość tekstową dla typu FormatAttribute
		/// </summary>
		public static string GetValue(BooleanValues valueName)
		{
			return valueName.GetDescription();
		}
	}

	/// <summary>
	/// Atrybut określający typ linka w dokumencie.
	/// </summary>
	public static class TypeAttribute
	{
		/// <summary>
		/// Name.
		/// </summary>
		public const string Name = "typ";

		/// <summary>
		/// Zwraca wartość tekstową dla typu TypeAttribute
		/// </summary>
		public static string GetValue(LinkTypeValues valueName)
		{
			// Link types map to their Description text. For example, Hyperlink gives "hiperlink"
			// and AmendmentEndTag gives "nowelizacja".
			return valueName.GetDescription();
		}

		/// <summary>
		/// Zwraca wartość tekstową dla typu TypeAttribute
		/// </summary>
		public static string GetValue(FootnoteTypeValues valueName)
		{
			// Footnote gives "na-stronie" and Endnote gives "koncowy". This overload shares the
			// "typ" attribute name with the link type.
			return valueName.GetDescription();

		}
	}
}
