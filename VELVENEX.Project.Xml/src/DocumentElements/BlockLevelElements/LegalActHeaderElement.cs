/*
 * Builds the act's "metryka" header mostly from EditData rather than from HTML content: status,
 * type text, number, type description, date and visibility. It then adds the issuing body's names
 * and converts child elements. Both "metryka" and "metryczka" sources produce the same "metryka"
 * element.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("metryka")]
    [ElementName("metryczka")]
    internal sealed class LegalActHeaderElement : DocumentElement
    {
        public LegalActHeaderElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {                                    
            // "widoczny" is true when the source "visible" attribute is missing or equals "true";
            // any other value gives false.
            this.Element = new XElement(N("metryka"),
                new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),                
                new XAttribute("status-aktu", this.Data.Status.GetDescription()),
                new XAttribute("nazwa", this.Data.GetLegalActTypeText()),
                new XAttribute("numer", this.Data.Number),
                new XAttribute("opis-typu", this.Data.GetLegalActType().GetDescription()),
                new XAttribute("data", new XmlDateTime(this.Data.Date).Value),
                new XAttribute("widoczny", this.HtmlElement.Attribute("visible").Value("true") == "true" ?
                AttributeValues.ToBooleanValueDescription(true) : AttributeValues.ToBooleanValueDescription(false)));
            
            this.AddToParent();
            
            // Only the first body with IsMain set contributes, because the loop breaks there. If
            // no body is main, both "organ-wydajacy" attributes are omitted.
            if (this.Data.LegislativeBodies.Count > 0)
            {
                foreach(LegislativeBodyData data in this.Data.LegislativeBodies)
                {
                    if (data.IsMain)
                    {
                        this.Element.Add(new XAttribute("organ-wydajacy", data.Name));
                        this.Element.Add(new XAttribute("organ-wydajacy-m", data.NameNominative));
                        break;
                    }
                }
            }

            this.ExecuteElements();
            
            return this;
        }
    }
}
