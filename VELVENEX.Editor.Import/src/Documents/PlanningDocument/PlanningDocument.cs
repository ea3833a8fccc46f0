/*
 * Root object of a planning document parsed from XML. Parse loads the XML and calls LoadXML on the
 * root. LoadXML reads the Naglowek header and, when Zalaczniki is present, rebuilds the attachment
 * list from its child elements. The resolution body is the first text Attachment in that list.
 * GetLegalBasis builds the opening legal-basis sentence for the header's institution type and
 * inserts a decision phrase chosen from the legislative body and the addManages flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Text;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument
{
    public class PlanningDocument : ElementBase
    {
        /// <summary>
        /// Stays null until LoadXML runs.
        /// </summary>
        private Header header;

        private List<AttachmentBase> attachments;

        /// <summary>
        /// The constructor is internal, so outside code gets instances through Parse.
        /// </summary>
        internal PlanningDocument()
        {
            this.attachments = new List<AttachmentBase>();
        }

        #region Propeties

        public Header Header
        {
            get
            {
                return this.header;
            }
        }

        public List<AttachmentBase> Attachments
        {
            get
            {
                return this.attachments;
            }
        }

        public Boolean ContainsResolutionBody
        {
            get
            {
                return this.ResolutionBodyAttachment != null;
            }
        }

        public Attachment ResolutionBodyAttachment
        {
            get
            {
                // Returns the first text Attachment in list order, or null when there is none.
                return this.attachments.OfType<Attachment>().FirstOrDefault();
            }
        }

        #endregion

        #region Methods

        public override void LoadXML( XElement element )
        {
            this.header = new Header();
            this.header.LoadXML( element.Element( "Naglowek" ) );

            if( element.Element( "Zalaczniki" ) != null )
            {
                // Clearing first stops a repeated load from adding to earlier attachments. Without
                // Zalaczniki, the existing list is left as it is.
                this.attachments.Clear();
                
                AttachmentBase attachment;
                foreach( XElement childElement in element.Element( "Zalaczniki" ).Elements() )
                {
                    // Child elements for which CreateInstance returns null are skipped. Every
                    // other attachment is loaded from its element before it is added.
                    attachment = AttachmentBase.CreateInstance( childElement, this );
                    if( attachment != null )
                    {
                        attachment.LoadXML( childElement );
                        this.attachments.Add( attachment );
                    }
                }
            }
        }



        /// <summary>
        /// Phrase cases: no body and no addManages gives "uchwala się"; a body without addManages
        /// gives "&lt;Nominative&gt; uchwala"; no body with addManages gives "zarządzam"; a body
        /// with addManages leaves the phrase empty.
        /// </summary>
        public string GetLegalBasis(MarkLegislativeBody legislativeBody, bool addManages)
        {
            var legalBasis = string.Empty;
            var decides = "uchwala się";
            if (legislativeBody == null && addManages == false)
                legalBasis = decides;
            else if (legislativeBody != null && addManages == false)
            {
                decides = "uchwala";
                legalBasis = String.Format("{0} {1}", legislativeBody.Nominative, decides);
            }
            else if (legislativeBody == null)
            {
                if (addManages)
                    legalBasis = "zarządzam";
            }

            // The institution type selects the statute text, and the phrase goes in at {0}. Any
            // other type returns an empty string whatever the phrase is.
            switch (Header.Institution.Type)
            {
                case UnitType.State:
                    return String.Format("Na podstawie art. 18 pkt 6 i pkt 19 lit. d oraz art. 89 ust. 3 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (tj. Dz. U. z 2001 r. Nr 142, poz.1590 z późn. zm.), art. 165, art. 165a, art. 166 ust. 1 i 2, art. 184, art. 188 ust. 2 i 3, art. 195 ust. 2 ustawy z dnia 30 czerwca 2005 r. o finansach publicznych (Dz.U. Nr 249, poz. 2104 z późn. zm.) oraz art. 41 ust. 7 ustawy z dnia 17 maja 1989 r. Prawo geodezyjne i kartograficzne (tj. z 2005 r. Nr 240, poz. 2027) i art. 24 ust. 4 ustawy z dnia 3 lutego 1995 r. o ochronie gruntów rolnych i leśnych (tj. z 2004 r. Nr 121, poz. 1266 z późn. zm.) {0}, co następuje:", legalBasis);
                case UnitType.District:
                    return String.Format("Na podstawie art. 12 pkt 5, pkt 8 lit. d i art. 51 ust. 1 ustawy z dnia 5 czerwca 1998 r. o samorządzie powiatowym (Dz. U. z 2001 r. Nr 142, poz. 1592 z późniejszymi zmianami) oraz art. 165 ust. 2, art. 173, art. 182, art. 184 ust. 1 i 2, art. 188 ust. 2, art. 195 ust. 2 ustawy z dnia 30 czerwca 2005 r. o finansach publicznych (Dz. U. Nr 249 poz. 2104 z późniejszymi zmianami) {0}, co następuje:", legalBasis);
                case UnitType.Commune:
                    return String.Format("Na podstawie art. 30 ust. 2 pkt 4 ustawy z 8 marca 1990r. o samorządzie gminnym (Dz. U. z 2001 r. Nr 142, poz. 1591, z 2002r. Nr 23, poz. 220, Nr 62, poz. 558, Nr 113, poz. 984, Nr 153, poz. 1271 i  Nr 214, poz. 1806, z 2003 r. Nr 80, poz. 717 i Nr 162, poz. 1568, z 2004 r.  Nr 102, poz. 1055 i Nr 116, poz. 1203, z 2005 r. Nr 172, poz. 1441 oraz z 2006 r. Nr 17, poz. 128 i Nr 181, poz. 1337), art.188 ust.2 pkt 1, art.195 ust.2, ustawy z dnia 23 czerwca 2005 roku o finansach publicznych (Dz. U. Nr 249, poz. 2104 i Nr 169, poz. 1420 oraz z 2006r. Nr 45, poz.319, Nr 104, poz. 708, Nr 170, poz. 1217 i 1218 i Nr 187, poz. 1381), {0}, co następuje:", legalBasis);
                default:
                    return String.Empty;
            }
        }

        public static PlanningDocument Parse( String path )
        {
            // XDocument.Load reads and parses the file at the given path before the overload below
            // builds the document.
            return PlanningDocument.Parse( XDocument.Load( path ) );
        }

        public static PlanningDocument Parse( XDocument document )
        {
            // A null document is rejected before any object is created.
            if( document == null )
                throw new ArgumentNullException( "Nie przekazano dokumentu XML" );

            PlanningDocument planningDocumnet = new PlanningDocument();
            planningDocumnet.LoadXML( document.Root );
            return planningDocumnet;
        }


        #endregion
    }
}
