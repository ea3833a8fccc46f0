/*
 * Writes a "podzial-strony" element through the shared inline conversion and copies the source's
 * "orientacja" attribute onto it when present.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("page-break")]
    internal class PageBreakElement : BaseInlineDocumentElement
    {                
        public PageBreakElement(XElement element, EditData data) : base("podzial-strony", element, data)
        {
        }

        public override DocumentElement Execute()
        {
            // The base call creates and attaches Element, which the attribute below is added to.
            base.Execute();

            if (HtmlElement.Attribute("orientacja") != null)
            {
                this.Element.Add(new XAttribute("orientacja", this.HtmlElement.Attribute("orientacja").Value("pionowa")));
            }
            
            return this;
        }
    }
}
