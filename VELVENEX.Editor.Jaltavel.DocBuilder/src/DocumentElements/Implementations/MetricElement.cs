/*
 * Expands a "metryka" element into heading parts before its children are built. It writes a
 * synthesized "nazwa-aktu" child and, when a date is given, a "data-aktu" child into the XML
 * itself, then calls ExecuteElements. Because the XML is changed in place, Execute is meant to run
 * once per element; a second run would add the synthesized children again.
 */
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;
using System;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations
{
    [ElementName("metryka")]
    class MetricElement : DocumentElement
    {
        /// <summary>
        /// Compared verbatim in FormatDate; a "data" attribute equal to this value yields a dotted
        /// placeholder with the current year instead of a parsed date.
        /// </summary>
        private const string LegaislatorMinimumDateValue = "1-01-01T00:00:00Z"; 

        public MetricElement(XElement xmlElement, DocumentElementBuilder builder) : base("metryka", xmlElement, builder)
        {
        }

        public override JaltavelStyles GetStyle()
        {
            return JaltavelStyles.NONE;
        }

        public override DocumentElement Execute()
        {
            string metricType = XmlElement.Attribute("opis-typu").Value();
            // For example, opis-typu "ZARZĄDZENIE" with numer "12" gives "ZARZĄDZENIE Nr 12"; with
            // an empty numer the type text stays as it is.
            metricType += FormatNumber();

            // AddFirst with the parent's namespace places the synthesized name ahead of every
            // existing child.
            XmlElement.AddFirst(new XElement(XName.Get("nazwa-aktu", XmlElement.Name.NamespaceName), new XText(metricType)));

            if(this.XmlElement.Attribute("data").Value().IsNotNullOrEmpty())
            {
                // If GetElement finds no "tytul" here, no date element is added even though the
                // "data" attribute is set.
                XElement metricTitle = XmlElement.GetElement(false, "tytul");
                if(metricTitle.IsNotNull())
                {
                    string date = XmlElement.Attribute("data").Value();
                    string dateValue = FormatDate(date);

                    metricTitle.AddBeforeSelf(new XElement(XName.Get("data-aktu", XmlElement.Name.NamespaceName), new XText(dateValue)));
                }
            }

            DebugStyleNotificationExecute();
            ExecuteElements();
            return this;
        }

        private string FormatDate(string dateValue)
        {
            if (dateValue == LegaislatorMinimumDateValue)
            {
                return String.Format("z dnia .................... {0} r.",DateTime.Now.Year);
            }

            XmlDateTime xmlDateTime = new XmlDateTime(dateValue);
            return xmlDateTime.Date.GetDateName();
        }

        private string FormatNumber()
        {
            string metricNumber = XmlElement.Attribute("numer").Value();
            if (metricNumber.IsNullOrEmpty()) { return string.Empty; }

            return " Nr " + metricNumber;
        }

        public override bool AddNewParagraph()
        {
            return false;
        }
    }
}
