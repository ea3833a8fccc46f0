/*
 * Loads a debt forecast attachment from XML and renders it as an HTML table. LoadXML reads the
 * optional year range and description attributes, then builds a Specification for each
 * "Wyszczegolnienie" element, with one Position for each of its "Pozycja" children. RenderHTML
 * writes an optional years caption and a header row with one column per year. It then passes the
 * table and the effective year range to each specification's RenderHTML, in list order. Rendering
 * reads only the loaded fields, so LoadXML must run first for any data rows to appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Debt
{
    /// <summary>
    /// Debt forecast attachment: a list of specifications, each with yearly values, shown over the
    /// range YearFrom..YearTo.
    /// </summary>
    public class Attachment : AttachmentBase
    {
        /// <summary>
        /// Filled only by LoadXML, in document order. The Specifications getter returns this same
        /// list, so callers can add or remove entries directly.
        /// </summary>
        private List<Specification> specifications;

        private int yearFrom;

        private int yearTo;

        /// <summary>
        /// The list starts empty, so rendering before LoadXML gives only the header row, with no
        /// caption and no year columns because both years are 0.
        /// </summary>
        public Attachment( PlanningDocument planningDocument )
            : base( planningDocument )
        {
            this.specifications = new List<Specification>();
        }

        #region Propeprties

        public int YearFrom
        {
            get
            {
                return this.yearFrom;
            }
            set
            {
                this.yearFrom = value;
            }
        }

        public int YearTo
        {
            get
            {
                return this.yearTo;
            }
            set
            {
                this.yearTo = value;
            }
        }

        public List<Specification> Specifications
        {
            get
            {
                return this.specifications;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The list is never cleared, so calling this twice appends a second copy of every
        /// specification.
        /// </summary>
        public override void LoadXML( XElement element )
        {
            base.LoadXML( element );

            // Attributes are optional; a missing or unparsable year leaves the field at 0, which
            // disables the years caption and yields no year columns.
            if( element.Attribute( "RokOd" ) != null )
                int.TryParse( element.Attribute( "RokOd" ).Value, out this.yearFrom );
            if( element.Attribute( "RokDo" ) != null )
                int.TryParse( element.Attribute( "RokDo" ).Value, out this.yearTo );
            if( element.Attribute( "Opis" ) != null )
                this.Description = element.Attribute( "Opis" ).Value;

            // Reused across iterations; each pass assigns a fresh instance before filling it, so
            // no two entries share an object.
            Specification specification;
            Position position;
            
            foreach( XElement specificationElement in element.Elements( "Wyszczegolnienie" ) )
            {
                specification = new Specification();
                if( specificationElement.Attribute( "Kod" ) != null )
                    specification.Code = specificationElement.Attribute( "Kod" ).Value;
                if( specificationElement.Attribute( "Nazwa" ) != null )
                    specification.Name = specificationElement.Attribute( "Nazwa" ).Value;

                foreach( XElement positionElement in specificationElement.Elements( "Pozycja" ) )
                {
                    position = new Position();
                    
                    // A position whose year or value is missing or malformed keeps the default 0
                    // instead of failing the whole load.
                    try
                    {
                        // If the element's text is not an integer, Convert throws and the catch
                        // keeps Year at 0, e.g. "2012" gives 2012 and "abc" gives 0.
                        position.Year = Convert.ToInt32( positionElement.GetElement( true, "Rok" ).Value );
                    }
                    catch { }

                    try
                    {
                        // The comma-to-dot swap lets decimal commas parse under the invariant
                        // culture, e.g. "1234,5" becomes "1234.5" and then 1234.5f.
                        position.Value = Convert.ToSingle( positionElement.GetElement( true, "Wartosc" ).Value.Replace( ',', '.' ), CultureInfo.InvariantCulture );
                    }
                    catch { }
                    
                    specification.Positions.Add( position );
                }

                this.specifications.Add( specification );
            }
        }

        public override XElement RenderHTML()
        {
            XElement div = new XElement( "div" );

            // Caption appears only when both ends of the range parsed to positive years.
            if( this.YearFrom > 0 && this.YearTo > 0 )
            {
                XElement text = new XElement( "p", new XAttribute( "style", "text-align: center" ) );
                text.Value = String.Format( "Lata {0} - {1}", this.YearFrom, this.YearTo );
                div.Add( text );
            }

            // The table is emitted even with no specifications, leaving just the header row.
            XElement mainTable = new XElement( "table", new XAttribute( "style", "width: 100%; font-weight: bold; border: 1px solid #000000; font-size: 8px" ) );
            XElement row = new XElement( "tr" );

            XElement lp = new XElement( "td", new XAttribute( "style", "text-align: center; font-weight: bold;border: 1px solid #000000;" ) );
            lp.Value = "Lp";
            row.Add( lp );

            XElement name = new XElement( "td", new XAttribute( "style", "text-align: center; font-weight: bold;border: 1px solid #000000;" ) );
            name.Value = "Wyszczególnienie";
            row.Add( name );

            // One header column per year inclusive, e.g. 2011 to 2014 gives four columns; if
            // YearFrom exceeds YearTo, or either year is unset, there are none.
            int lastYear = ( this.yearFrom > 0 && this.yearTo > 0 ) ? this.yearTo : this.yearFrom - 1;
            for( int key = this.yearFrom; key <= lastYear; key++ )
            {
                XElement yearTitle = new XElement( "td", new XAttribute( "style", "text-align: center; font-weight: bold;border: 1px solid #000000; text-align:center" ) );
                yearTitle.Value = key.ToString();
                row.Add( yearTitle );
            }

            mainTable.Add( row );

            // lastYear is passed instead of yearTo, so when a year is unset each specification
            // gets an empty range (from greater than to), matching the missing header columns. For
            // example, yearFrom 2011 and yearTo 0 pass 2011 and 2010.
            for( int counter = 0; counter < this.specifications.Count; counter++ )
                this.specifications[ counter ].RenderHTML( mainTable, this.yearFrom, lastYear );

            div.Add( mainTable );

            return div;
        }
        #endregion
    }
}
