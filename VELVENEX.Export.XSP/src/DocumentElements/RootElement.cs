/*
 * Base for the root of a lapx document. Its Execute resets the shared conversion state, builds the
 * SET 'ustawa' root from the first 'metryczka' or 'metryka' child, and converts all child elements
 * into that root. XspController.Convert creates the root with a null parent and reads the result
 * back from Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Solmeren.Common.LegalActXml;
using Solmeren.Common.Attributes;
using Solmeren.CommonClasses;

namespace VELVENEX.Export.XSP.DocumentElements
{
    /// <summary>
    /// Element 'Akt prawny'.
    /// </summary>
    public abstract class RootElement : DocumentElement
    {
        public RootElement(string elementName, XElement element, XElement parent)
            : base(elementName, element, parent)
        {
        }

        public override DocumentElement Execute()
        {
            if (this.Element != null)
            {
                // This must be set before any child is created, because each child's constructor
                // looks up its id against the oid of LapxXml's nodes, and Metryczka reads the act
                // type from this element's name.
                DocumentElement.LapxXml = this.Element;
                // Footnotes of an earlier converted document must not follow into this one.
                DocumentElement.SetFootnotes = null;

                var items = from xe in this.Element.Elements()
                            where xe.Name.LocalName.ContainsInTable(true, "metryczka", "metryka")
                            select xe;
                var dateCreation = DateTime.MinValue;
                XElement elementMetryczka = null;
                if (items.Count() > 0)
                {
                    elementMetryczka = items.First();
                }

                // If neither child is present, Parent stays null as passed by
                // XspController.Convert, nothing is converted, and Convert returns null.
                if (elementMetryczka != null)
                {
                    XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

                    dateCreation = new XmlDateTime((string)elementMetryczka.Attribute("data")).Date;
                    // A missing 'status' defaults to 'uchwalony'. The date goes into
                    // data-uchwalenia with 'r.' removed.
                    string status = (string)elementMetryczka.Attribute("status") ?? "uchwalony";
                    this.Parent = new XElement(XName.Get("ustawa", XspController.SET_NAMESPACE) 
                        , new XAttribute(XNamespace.Xmlns + "xsi", xsi)
                        , new XAttribute(xsi + "schemaLocation", XspController.SET_NAMESPACE_LOCATION )
                        , new XAttribute("data-uchwalenia", dateCreation.GetDateName().Remove("r.").Trim())
                        , new XAttribute("rodzaj", "inny")
                        , new XAttribute("uchylony", "nie")
                        , new XAttribute("status", status)
                        , new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true))
                        , new XComment("ProgId: VELVENEX " + new AssemblyInformation(System.Reflection.Assembly.GetCallingAssembly()).Version)
                    );

                    DocumentElement.SetDocument = this.Parent;
                    // The metadata element is itself among the converted children, so its title
                    // lands inside this root.
                    this.ExecuteElements(this.Parent);
                }
            }
            return this;
        }
    }
}
