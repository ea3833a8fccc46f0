/*
 * Holds the year, period type and number of a reporting period as raw strings, read from the Rok,
 * TypOkresu and Numer child elements.
 */
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage
{
    /// <summary>
    /// Reporting period; every field stays null when its element is absent.
    /// </summary>
    public class Period
    {
        internal Period()
        {

        }

        public String Year
        {
            get;
            set;
        }

        public String Type
        {
            get;
            set;
        }

        public String Number
        {
            get;
            set;
        }

        /// <summary>
        /// Each child is checked before it is read, so a missing one leaves its property as it was
        /// instead of throwing; values are neither parsed nor validated.
        /// </summary>
        public void LoadXML( XElement element )
        {
            if( element.Element( "Rok" ) != null )
                this.Year = element.Element( "Rok" ).Value;
            if( element.Element( "TypOkresu" ) != null )
                this.Type = element.Element( "TypOkresu" ).Value;
            if( element.Element( "Numer" ) != null )
                this.Number = element.Element( "Numer" ).Value;
        }
    }
}
