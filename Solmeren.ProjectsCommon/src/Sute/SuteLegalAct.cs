/*
 * Holds one legal act's name, identifier, date and XML, plus editable regulation fields that start
 * empty. Its Mark is parsed from the XML through LegalActController on first request and then
 * cached. Xml is set only in the constructor, so the cache never goes out of date; without XML,
 * Mark is null.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.ProjectsCommon.Sute
{
    class SuteLegalAct
    {
        ILegalActXmlFile legalActXmlFile_instance;
        
        public string Name { get; private set; }
        public DateTime Date { get; private set; }
        public string Regulation { get; set; }
        public string RegulationId { get; set; }
        public string Oid { get; private set; }
        public XElement Xml { get; private set; }

        public LegalActMark Mark
        {
            get
            {
                if (Xml != null)
                {
                    if (legalActXmlFile_instance == null)
                        legalActXmlFile_instance = LegalActController.CreateLegalAct(Xml);
                    return legalActXmlFile_instance.Mark;
                }
                return null;
            }
        }

        public SuteLegalAct(string name, string oid, DateTime date, XElement xElement)
        {
            Name = name;
            Oid = oid;
            Date = date;
            Xml = xElement;
            Regulation = string.Empty;
            RegulationId = string.Empty;
        }
    }

}
