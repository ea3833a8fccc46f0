/*
 * Base for one section of a legal act mark. It keeps the section's original XML as BaseXml and an
 * editable copy as Xml, and turns the copy into typed properties through Parse or SetDefault.
 * Subclasses read values with the Get helpers and edit Xml. GetModifications then compares the two
 * trees and reports added, removed or changed values, by default one per element named by a
 * property of T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;
using DALDADOR.Common.Base;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public abstract class LegalActSectionBase<T> : XmlFileBase, ILegalActSectionBase
		where T : class
	{
		public LegalActSection Section { get; private set; }
		internal LegalActMark LegalActMark { get; private set; }
		public bool IsEmpty
		{
			// A section counts as empty when it is absent or has no child elements, even if it has
			// text or attributes.
			get { return Xml == null || Xml.Elements().Count() == 0; }
		}
		public XElement BaseXml { get; private set; }

		internal LegalActSectionBase(LegalActMark legalActMark, LegalActSection section)
		{
			Section = section;

			// Without a base document both values stay null, so the section starts as absent and
			// Load falls back to SetDefault.
			if (legalActMark.BaseXml != null)
			{
				BaseXml = legalActMark.BaseXml.Element(section.GetElementName());

				// Editing a copy leaves BaseXml as the untouched reference that GetModifications
				// compares against.
				Xml = BaseXml.Clone();
			}

			// LegalActMark is set before Load because Parse runs here, from the base constructor,
			// before any derived constructor body.
			LegalActMark = legalActMark;
			Load();
		}

		public void Remove()
		{
			// Clearing Xml makes GetModifications report the section as deleted if it had a base
			// version.
			Xml = null;

			Load();
		}

		protected void Load()
		{
			if (Xml != null)
			{
				Parse();
			}
			else
			{
				SetDefault();
			}
		}

		protected abstract void SetDefault();
		protected abstract void Parse();
		/// <summary>
		/// These single-argument helpers read Xml and so need it set. That holds inside Parse,
		/// because Load calls Parse only when Xml is set.
		/// </summary>
		protected int? GetAttributeId(string name)
		{
			if (Xml.Element(name) == null)
			{
				return null;
			}

			if (Xml.Element(name).Attribute("id") == null)
			{
				return null;
			}

			return Xml.Element(name).Attribute("id").Value.ToInt();
		}

		protected int? GetInt(string name)
		{
			return GetInt(Xml, name);
		}

		protected string GetString(string name)
		{
			// Only this overload trims; the two-argument GetString returns the raw text.
			return GetString(Xml, name).Trim();
		}
			
		protected DateTime? GetDate(string name)
		{
			return GetDate(Xml, name);
		}

		protected int? GetInt(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return null;
			}

			return xml.Element(name).Value.ToInt();
		}

		protected string GetString(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return string.Empty;
			}

			return xml.Element(name).Value;
		}

		protected DateTime? GetDate(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return null;
			}

			// The text is parsed with the Polish culture it is written in and throws when it
			// cannot be parsed; a missing element gives null instead.
			return DateTime.Parse(xml.Element(name).Value, System.Globalization.CultureInfo.GetCultureInfo("pl-PL"));
		}

		protected bool GetBool(string name)
		{
			return GetBool(Xml, name);
		}

		protected bool GetBool(XElement xml, string name)
		{
			if (xml.Element(name) == null)
			{
				return false;
			}

			return xml.Element(name).Value.ToBool();
		}
		private IEnumerable<string> GetElementsName()
		{
			// Each public property of T whose GetElementName result is non-empty names one element
			// that the default diff methods compare.
			foreach (var pi in typeof(T).GetProperties())
			{
				string elementName = pi.GetElementName();
				if (!string.IsNullOrEmpty(elementName))
				{
					yield return elementName;
				}
			}
		}

		internal virtual IEnumerable<LegalActMarkModification> GetModifications()
		{
			// Absent before and present now is a new section, and present before and absent now is
			// a deleted one. When both are present they are diffed, and when neither is there is
			// no change.
			if (BaseXml == null && Xml != null)
			{
				return SetNewSection(Xml);
			}
			if (Xml == null && BaseXml != null)
			{
				return SetDeletedSection(BaseXml);
			}
			if (Xml != null && BaseXml != null)
			{
				return GetDiffer(BaseXml, Xml);
			}

			return new List<LegalActMarkModification>();
		}		
		
		protected virtual IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
		{
			foreach (string element in GetElementsName())
			{
				string currentValue = GetValue(currentXml, element);
				string changerValue = GetValue(changerXml, element);

				// A missing element reads as empty text, so absent versus empty is no change. For
				// example, "5" before and no element after yields (element, "5", "").
				if (!string.IsNullOrEmpty(currentValue) || !string.IsNullOrEmpty(changerValue))
				{
					if (currentValue != changerValue)
					{
						yield return new LegalActMarkModification(Section, element, currentValue, changerValue);
					}
				}
			}
		}

		protected virtual IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
		{
			foreach (string element in GetElementsName())
			{
				XElement legalActBaseXmlProperty = xml.Element(element);
				if (legalActBaseXmlProperty != null)
				{
					string currentValue = legalActBaseXmlProperty.Value;
					if (!string.IsNullOrEmpty(currentValue))
					{
						yield return new LegalActMarkModification(Section, element, currentValue, string.Empty);
					}
				}
			}
		}

		protected virtual IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
		{
			foreach (string element in GetElementsName())
			{
				XElement legalActChangerXmlProperty = xml.Element(element);
				if (legalActChangerXmlProperty != null)
				{
					string changerValue = legalActChangerXmlProperty.Value;
					if (!string.IsNullOrEmpty(changerValue))
					{
						yield return new LegalActMarkModification(Section, element, string.Empty, changerValue);
					}
				}
			}
		}

		protected LegalActMarkModification CreateNewPropertyModification(string name, string value)
		{
			return new LegalActMarkModification(Section, name, string.Empty, value);
		}
		protected LegalActMarkModification CreateDeleteProprtyModification(string name, string value)
		{
			return new LegalActMarkModification(Section, name, value, string.Empty);
		}
		protected LegalActMarkModification CreateProprtyModification(string name, string oldValue, string newValue)
		{
			return new LegalActMarkModification(Section, name, oldValue, newValue);
		}

		protected string GetValue(XElement xml, string name)
		{
			XElement element = xml.Element(name);

			if (element != null)
			{
				return element.Value;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
