using System;
using Solmeren.Common.LegalActXml.Enumerations;

namespace Solmeren.Common.Extensions
{
    /// <summary>
    /// Kinds of act XML elements told by their local names, beside
    /// RedactionalUnitExtensions.IsHigherOrderUnit.
    /// </summary>
    public static class LegalActXmlNameExtensions
    {
        /// <summary>
        /// Editorial units: article, paragraph (§), section, point, letter, tiret, dash, capital
        /// letter and Roman numeral.
        /// </summary>
        public static bool IsUnit(this string localName)
        {
            return localName == RedactionalUnit.Artykul.GetElementName() ||
                   localName == RedactionalUnit.Paragraf.GetElementName() ||
                   localName == RedactionalUnit.Ustep.GetElementName() ||
                   localName == RedactionalUnit.Punkt.GetElementName() ||
                   localName == RedactionalUnit.Litera.GetElementName() ||
                   localName == RedactionalUnit.Tiret.GetElementName() ||
                   localName == RedactionalUnit.Pauza.GetElementName() ||
                   localName == RedactionalUnit.WielkaLitera.GetElementName() ||
                   localName == RedactionalUnit.CyfraRzymska.GetElementName();
        }

        /// <summary>
        /// The legal basis element.
        /// </summary>
        public static bool IsLegalBasis(this string localName)
        {
            return localName == RedactionalUnit.PodstawaPrawna.GetElementName();
        }

        /// <summary>
        /// The table element.
        /// </summary>
        public static bool IsTable(this string localName)
        {
            return localName == RedactionalUnit.Tabela.GetElementName();
        }
    }
}
