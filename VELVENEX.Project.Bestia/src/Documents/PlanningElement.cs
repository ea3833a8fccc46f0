using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Base for parsed attachment nodes; the helpers below return empty defaults instead of
    /// throwing when a node is missing.
    /// </summary>
    abstract class PlanningElement
    {
        /// <summary>
        /// Wczytywanie danych z XML
        /// </summary>
        /// <param name="element">Element XML do załadowania</param>
        public abstract PlanningElement Load(XElement element);

        /// <summary>
        /// Pobranie wartości typu string z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public string GetStringValue(string elementName, XElement element)
        {
            return GetStringValue(elementName, element, false);
        }

        /// <summary>
        /// Pobranie wartości typu string z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <param name="isAttribute">Wskazanie, czy jest to atrybut XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public string GetStringValue(string elementName, XElement element, bool isAttribute)
        {
            // A missing node and an empty node give the same result, an empty string, so callers
            // cannot tell them apart.
            if (isAttribute)
            {
                if (element.VELVENEX_HasAttribute(elementName))
                {
                    var value = element.VELVENEX_GetAttributeValue(elementName);
                    if (string.IsNullOrEmpty(value)) return string.Empty;
                    // Values are trimmed so that whitespace around XML text does not reach the
                    // table cells.
                    return value.Trim();
                }
            }
            else
            {
                if (element.VELVENEX_HasElement(elementName))
                {
                    var value = element.VELVENEX_GetElement(elementName).Value;
                    if (string.IsNullOrEmpty(value)) return string.Empty;
                    return value.Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Pobranie wartości typu int z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public int GetIntValue(string elementName, XElement element)
        {
            return GetIntValue(elementName, element, false);
        }

        /// <summary>
        /// Pobranie wartości typu int z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <param name="isAttribute">Wskazanie, czy jest to atrybut XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public int GetIntValue(string elementName, XElement element, bool isAttribute)
        {
            if (isAttribute)
            {
                if (element.VELVENEX_HasAttribute(elementName))
                {
                    var value = element.VELVENEX_GetAttributeValue(elementName);
                    // Missing or empty values give 0, so 0 can mean absent as well as a real zero.
                    if (string.IsNullOrEmpty(value)) return 0;
                    return value.ToInt();
                }
            }
            else
            {
                if (element.VELVENEX_HasElement(elementName))
                {
                    var value = element.VELVENEX_GetElement(elementName).Value;
                    if (string.IsNullOrEmpty(value)) return 0;
                    return value.ToInt();
                }
            }
            return 0;
        }

        /// <summary>
        /// Pobranie wartości typu decimal z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public decimal GetDecimalValue(string elementName, XElement element)
        {
            // Unlike the string and int helpers, this reads only child elements, never attributes.
            if (element.VELVENEX_HasElement(elementName))
            {
                var value = element.VELVENEX_GetElement(elementName).Value;
                if (string.IsNullOrEmpty(value)) return 0M;
                return value.ToDecimal();
            }
            return 0M;
        }

        /// <summary>
        /// Pobranie wartości typu DateTime z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public DateTime GetDateTimeValue(string elementName, XElement element)
        {
            if (element.VELVENEX_HasElement(elementName))
            {
                var value = element.VELVENEX_GetElement(elementName).Value;
                // DateTime.MinValue stands for a missing or empty date.
                if (string.IsNullOrEmpty(value)) return DateTime.MinValue;
                return value.ToDateTime();
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Pobranie wartości typu Enum z poziomu elementu XML lub atrubitu XML
        /// </summary>
        /// <param name="elementName">Nazwa elementu lub atrybutu XML</param>
        /// <param name="element">Element XML</param>
        /// <param name="type">Typ wyliczeniowy do którego ma nastąpić konwersja</param>
        /// <returns>Wartość elementu lub atrybutu XML</returns>
        public Enum GetEnumValue(string elementName, XElement element, Type type)
        {
            if (element.VELVENEX_HasElement(elementName))
            {
                var value = element.VELVENEX_GetElement(elementName).Value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Maps the text to an enum member through its Category attribute, not by
                    // member name.
                    return type.GetEnumByCategoryAttributeString(value);
                }
            }
            // Every enum passed here must declare a "None" member, or Enum.Parse throws.
            return Enum.Parse(type, "None") as Enum;
        }

        /// <summary>
        /// Pobranie opisów właściwości klas dodatków
        /// </summary>
        public Dictionary<string, string> GetPropertiesDescriptions()
        {
            return GetType().GetMembersDescriptions();
        }
    }
}
