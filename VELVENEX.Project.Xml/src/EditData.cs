/*
 * Holds the state of one conversion, shared by the document elements. It carries act metadata
 * fixed at construction, the XHTML input and its Body, the Document root being built, progress
 * fields, a worker and an optional Zipx package. Elements read the metadata to fill header
 * attributes and change Document while converting. LegislativeBodyData describes one issuing body;
 * IsMain marks which body's names the header uses.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using System.Collections.ObjectModel;
using Solmeren.Zipx.Package;

namespace VELVENEX.Project.Xml
{
    internal class EditData
    {
        /// <summary>
        /// Directory that image file names are combined with before hashing.
        /// </summary>
        public string BaseUri { get; private set; }        

        public SchemaVersion SchemaVersion { get; private set; }
        
        public LegalActStatus Status { get; private set; }
        
        public ReadOnlyCollection<LegislativeBodyData> LegislativeBodies { get; private set; }
        
        public System.DateTime Date { get; private set; }
        
        public string Number { get; private set; }
        
        public string Xhtml { get; set; }

        /// <summary>
        /// Its "class" attribute decides the act type; a null Body falls back to "uchwala".
        /// </summary>
        public System.Xml.Linq.XElement Body { get; set; } 
        
        /// <summary>
        /// Root of the output tree. It can start null and is then set to the first attachment
        /// container created.
        /// </summary>
        public System.Xml.Linq.XElement Document { get; set; }   

        public System.ComponentModel.BackgroundWorker Worker { get; set; }

        public int XmlElementsCount { get; set; }

        public int XmlProcessedElementsCount { get; set; }

        public bool ReportProgress { get; set; }
        
        public bool IsFrozen { get; set; }

        /// <summary>
        /// May be null; attachments are then written without embedded content.
        /// </summary>
        public IZipxFile Zipx { get; private set; }        

        /// <summary>
        /// Private, so instances come only from the full constructor.
        /// </summary>
        private EditData() 
        {
        }

        public EditData(SchemaVersion schemaVersion, LegalActStatus status, ReadOnlyCollection<LegislativeBodyData> legislativeBodies,
            System.DateTime date, string number, string xhtml, string baseUri, bool isFrozen, IZipxFile zipx) : this()
        {
            this.BaseUri = baseUri;                        
            this.Status = status;
            this.LegislativeBodies = legislativeBodies;
            this.Date = date;
            this.Number = number;
            this.Xhtml = xhtml;
            this.SchemaVersion = schemaVersion;
            this.IsFrozen = isFrozen;
            this.Zipx = zipx;
        }

        public Solmeren.Common.Enumerations.LegalAct.LegalActType GetLegalActType()
        {
            // Parses the Body's "class" attribute into the enum by name, using "uchwala" when Body
            // or the attribute is missing.
            return Body != null ? (Solmeren.Common.Enumerations.LegalAct.LegalActType)typeof(Solmeren.Common.Enumerations.LegalAct.LegalActType).GetEnumByName(Body.Attribute("class").Value("uchwala"), true) :
                Solmeren.Common.Enumerations.LegalAct.LegalActType.uchwala;
        }

        public string GetLegalActTypeText()
        {
            // Returns the raw "class" text, for example "X" for class="X", without parsing it into
            // the enum.
            return Body != null ? Body.Attribute("class").Value("uchwala") : "uchwala";
        }
    }

    public class LegislativeBodyData
    {                
        /// <summary>
        /// Written to the header as "organ-wydajacy"; NameNominative goes to "organ-wydajacy-m".
        /// </summary>
        public string Name { get; private set; }
        public string NameNominative { get; private set; }
        public bool IsMain { get; private set; }
        
        public LegislativeBodyData(string name, string nameNominative, bool isMain)
        {
            this.Name = name;            
            this.NameNominative = nameNominative;
            this.IsMain = isMain;
        }
    }
}
