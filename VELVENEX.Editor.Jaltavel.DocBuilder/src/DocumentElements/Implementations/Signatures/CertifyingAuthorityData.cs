/*
 * Parses a certifying authority element. It reads the "organ" and "data" attributes and turns each
 * direct "podpis" child into a SignatureDefaultModel. GetBodyWithDate joins the body and the date
 * for display.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public class CertifyingAuthorityData
    {
        private const string ElementName_Body = "organ";
        private const string ElementName_Date = "data";

        public CertifyingAuthorityData()
        {
            Signatures = new List<SignatureDefaultModel>();
        }
        public List<SignatureDefaultModel> Signatures { get; set; }

        public string Body { get; set; }

        public string Date { get; set; }

        /// <summary>
        /// A null part becomes empty, so Body "X" with no date gives "X " with a trailing space.
        /// </summary>
        public string GetBodyWithDate()
        {
            return string.Format("{0} {1}", Body, Date);
        }

        public void LoadData(XElement xml)
        {
            if (xml.HasAttribute(ElementName_Body))
            {
                Body = xml.Attribute(ElementName_Body).Value;
            }
            if (xml.HasAttribute(ElementName_Date))
            {
                Date = xml.Attribute(ElementName_Date).Value;
                // The date is re-rendered as a short date in the current culture. If it cannot be
                // parsed, the raw attribute text is kept.
                try
                {
                    Date = System.Convert.ToDateTime(Date).ToShortDateString();
                }
                catch { }

            }

            // Only direct children named "podpis" are read. Calling LoadData twice appends the
            // signatures again.
            foreach (var signatureElementXml in xml.Elements())
            {
                if (signatureElementXml.Name.LocalName == "podpis")
                {
                    var signatureElement = new SignatureDefaultModel();
                    signatureElement.LoadData(signatureElementXml);
                    this.Signatures.Add(signatureElement);
                }
            }
        }
    }
}
