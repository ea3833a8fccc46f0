/*
 * Static factories that build legal act documents and their marks, returning null rather than
 * throwing when the main input is null. A document is made either from existing XML, given
 * directly or read from a zipx package, or from a mark, in which case an empty document carrying
 * the mark's metric is generated. Marks come from explicit values, from a type string or from XML.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Common;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	public static class LegalActController
	{
		public const string DEFAULT_TITLE = "w sprawie ";

		#region CreateLegalAct - instances

		public static ILegalActXmlFile CreateLegalAct(XElement xmlData)
		{
			if (xmlData != null)
				return new LegalActXmlFile(xmlData);
			return null;
		}

		public static ILegalActXmlFile CreateLegalAct(LegalActMark mark)
		{
			if (mark != null)
				return new LegalActXmlFile(mark);
			return null;
		}

		/// <summary>
		/// The act built from a package mark (see Mark.GetLegalActMark).
		/// </summary>
		public static ILegalActXmlFile CreateLegalAct(Solmeren.Zipx.Package.Properties.MarkElements.Mark mark)
		{
			// A null package mark gives null; otherwise its act mark goes through the LegalActMark
			// overload, which also returns null for a null act mark.
			return mark != null ? CreateLegalAct(mark.GetLegalActMark()) : null;
		}

		public static ILegalActXmlFile GetLegalAct(IZipxFile zipxFile)
		{
			if (zipxFile != null)
			{
				// A package with no XML gives null, just as a null package does.
				var xml = zipxFile.GetXml();
				if (xml != null)
					return CreateLegalAct(xml);
			}
			return null;
		}

		#endregion

		#region CreateLegalActMark - variations

		public static LegalActMark CreateLegalActMark(string type, DateTime date, string number, string legislativeBodyNominative, string legislativeBodyGenetive, string title)
		{
			// The string is mapped to an act type by its value and the status is fixed at Empty;
			// the overload without showMetric is used.
			var legalActType = type.GetEnumByValue<Solmeren.Common.Enumerations.LegalAct.LegalActType>();
			var status = Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Empty;
			return CreateLegalActMark(legalActType, status, date, number, legislativeBodyNominative, legislativeBodyGenetive, title);
		}

		public static LegalActMark CreateLegalActMark(Solmeren.Common.Enumerations.LegalAct.LegalActType type, Solmeren.Common.LegalActXml.Enumerations.LegalActStatus status, DateTime date, string number, string legislativeBodyNominative, string legislativeBodyGenetive, string title, bool showMetric)
		{
			return new LegalActMark(type, status, date, number, legislativeBodyNominative, legislativeBodyGenetive, title, showMetric);
		}

		public static LegalActMark CreateLegalActMark(Solmeren.Common.Enumerations.LegalAct.LegalActType type, Solmeren.Common.LegalActXml.Enumerations.LegalActStatus status, DateTime date, string number, string legislativeBodyNominative, string legislativeBodyGenetive, string title)
		{
			return new LegalActMark(type, status, date, number, legislativeBodyNominative, legislativeBodyGenetive, title);
		}

		public static LegalActMark CreateLegalActMark(XElement xml)
		{
			if (xml != null)
				return new LegalActMark(xml);
			return null;
		}

		#endregion

		#region XML methods

		/// <summary>
		/// Zwraca metrykę wypełnioną danymi.
		/// </summary>
		/// <param name="mark">Markowane dane.</param>
		/// <returns>Metryka wypełniona danymi.</returns>
		public static XElement GetMarkXml(LegalActMark mark)
		{
			// mark is dereferenced without a null check, unlike the factory methods above, so it
			// must not be null.
			return mark.GetXmlMetric();
		}

		/// <summary>
		/// Zwraca pusty dokument markowany.
		/// </summary>
		/// <param name="mark">Markowane dane.</param>
		/// <returns>Pusty dokument markowany.</returns>
		public static XElement GetEmptyXml(LegalActMark mark)
		{
			// The element returned is new and detached, with a fresh id and the mark's metric as
			// its only child.
			return LegalActXmlFile.GenerateEmptyXml(mark);
		}

		#endregion
	}
}
