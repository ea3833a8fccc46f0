/*
 * Loads a report package from an XML file or document: Parse creates an empty package and calls
 * LoadXML on the root, which reads the version, the period and one Unit per child of the Jednostki
 * element.
 */
using System;
using System.Collections.Generic;
using VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage
{
    public class ReportsPackage
    {
        #region Settings

        Period period;
        /// <summary>
        /// Created once in the constructor and cleared by each LoadXML, so the Units property hands
        /// out the same list instance for the package's whole life.
        /// </summary>
        List<Unit> units;

        #endregion

        #region Properties

        public string Version { get; set; }

        public Period Period
        {
            get { return period; }
        }

        public List<Unit> Units
        {
            get { return units; }
        }

        #endregion

        #region Functions

        public static ReportsPackage Parse(string path)
        {
            // Any exception from XDocument.Load, such as a missing file or malformed XML,
            // propagates unchanged.
            return Parse(XDocument.Load(path));
        }

        public static ReportsPackage Parse(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("Nie przekazano dokumentu XML");
            }

            ReportsPackage pack = new ReportsPackage();
            pack.LoadXML(document.Root);
            return pack;
        }

        #endregion

        #region Events

        /// <summary>
        /// Being private, the constructor leaves Parse as the only way to obtain a package.
        /// </summary>
        private ReportsPackage()
        {
            units = new List<Unit>();
        }
        
        public void LoadXML(XElement element)
        {
            // A fresh Period and an emptied list make a second LoadXML call replace the earlier
            // contents instead of merging them; Version, by contrast, keeps its old value when
            // Wersja is missing.
            period = new Period();
            units.Clear();

            if (element.Element("Wersja") != null)
            {
                Version = element.Element("Wersja").Value;
            }

            if (element.Element("Okres") != null)
            {
                period.LoadXML(element.Element("Okres"));
            }

            if (element.Element("Jednostki") != null)
            {
                Unit unit;
                // Every child of Jednostki becomes a Unit whatever its tag name, in document
                // order; an empty Jednostki leaves the list empty.
                foreach (XElement unitElement in element.Element("Jednostki").Elements())
                {
                    unit = new Unit();
                    unit.LoadXML(unitElement);
                    units.Add(unit);
                }
            }
        }
        
        #endregion
    }
}
