/*
 * Builds an "organ-wydajacy" element whose attributes come from the edit data's issuing-body list,
 * not from the HTML, while its text is converted from the HTML element's child nodes. The edit
 * data supplies which body is main and its nominative name; the page supplies only the id and
 * content.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("organ-wydajacy")]
    internal sealed class LegislativeBodyElement : DocumentElement
    {
        public LegislativeBodyElement(XElement element, EditData data) : base(element, data)
        {
        }

        /// <summary>
        /// Emits only the first main issuing body; with no main body, nothing is emitted.
        /// </summary>
        public override DocumentElement Execute()
        {
            // LegislativeBodies must not be null; an empty list leaves Element unset, and nothing
            // is added to the parent.
            foreach(LegislativeBodyData data in this.Data.LegislativeBodies)
            {
                if (data.IsMain)
                {
                    // The "glowny" attribute always gets the true description, because this code
                    // runs only inside the IsMain branch.
                    this.Element = new XElement(N("organ-wydajacy"),
                        new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                        new XAttribute("glowny", data.IsMain ? AttributeValues.ToBooleanValueDescription(true) : AttributeValues.ToBooleanValueDescription(false)),                        
                        new XAttribute("w-mianowniku", data.NameNominative));

                    this.ExecuteNodes(this.HtmlElement, this.Element);
                    
                    // Unlike most elements, content is built before the element is attached.
                    this.AddToParent();

                    break;
                }
            }
            
            return this;
        }        
    }
}
