/*
 * Base for reports in a reports package. Subclasses supply a display name, a type name and HTML
 * output. LoadXML reads the header and Id when they are present. CreateInstance chooses a report
 * type from an element's name but does not load it, and GetLegalBasis builds a fixed legal-basis
 * sentence with a phrase chosen from the legislative body and the flag.
 */
using System;
using System.Xml.Linq;
using VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports
{
    public abstract class Report
    {
        /// <summary>
        /// Stays null until LoadXML runs.
        /// </summary>
        private Header header;

        #region Properties
        public abstract String DisplayName
        {
            get;
        }

        public abstract String TypeName
        {
            get;
        }

        public abstract XElement RenderHTML();

        public Report()
        {
        }
        #region ID
        public String ID
        {
            get;
            set;
        }
        #endregion
        #region Header
        public Header Header
        {
            get
            {
                return this.header;
            }
        }
        #endregion
        #endregion
        #region Methods

        /// <summary>
        /// Phrase cases: no body and no addManages gives "zarządza się"; a body without addManages
        /// gives "&lt;Nominative&gt; zarządza"; no body with addManages gives "zarządzam"; a body
        /// with addManages leaves the phrase empty. Subclasses may override this method.
        /// </summary>
        public virtual string GetLegalBasis(Solmeren.Zipx.Package.Properties.MarkElements.MarkLegislativeBody legislativeBody, bool addManages)
        {
            var legalBasis = string.Empty;
            var manages = "zarządza się";
            if (legislativeBody == null && addManages == false)
                legalBasis = manages;
            else if (legislativeBody != null && addManages == false)
            {
                manages = "zarządza";
                legalBasis = String.Format("{0} {1}", legislativeBody.Nominative, manages);
            }
            else if (legislativeBody == null)
            {
                if (addManages)
                    legalBasis = "zarządzam";
            }

            return String.Format("Na podstawie art.  199 ust. 1 i 2 ustawy z dnia 30 czerwca 2005 r. o finansach publicznych (Dz.U. z 2005r. Nr 249, poz. 2104 ze zm.), w związku z art. 121 ust. 6 ustawy z dnia 27 sierpnia 2009 r. – Przepisy wprowadzające ustawę o finansach publicznych (Dz. U. z 2009 r. Nr 157, poz. 1241), {0}, co następuje:", legalBasis);

            
        }

        public virtual void LoadXML(XElement element)
        {
            // A Header object is always created, even without Naglowek, so Header is never null
            // after LoadXML.
            this.header = new Header();
            if (element.Element("Naglowek") != null)
                this.header.LoadXML(element.Element("Naglowek"));
            if (element.Attribute("Id") != null)
                this.ID = element.Attribute("Id").Value;
        }

        public override string ToString()
        {
            // The list text is the subclass's DisplayName.
            return this.DisplayName;
        }


        public static Report CreateInstance(XElement element)
        {

            // Names are lowercased first, so "RB-28S" and "rb-28s" both match. The new report is
            // not loaded, so the caller must call LoadXML on it.
            switch (element.Name.LocalName.ToLower())
            {
                case "rb-28s":
                    return new Rb_28s.Rb_28s();
                default:
                    // Unknown element names give null, and callers have to check for it.
                    return null;
            }

        }
        #endregion
    }
}
