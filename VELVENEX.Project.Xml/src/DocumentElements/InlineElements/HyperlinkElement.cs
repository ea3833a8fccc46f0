/*
 * Converts an "a" element with a non-empty href into a "link" of type "hiperlink" and converts its
 * child nodes into it. An anchor without href produces nothing, and its text is lost too.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.InlineElements
{
    [ElementName("a")]
    internal class HyperlinkElement : DocumentElement
    {        
        public HyperlinkElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            string href = this.HtmlElement.Attribute("href").Value();
            
            if (!string.IsNullOrEmpty(href))
            {
                this.Element = new XElement(N("link"),
                    new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                    new XAttribute("typ", "hiperlink"),
                    new XAttribute("cel", href.Replace("#", "&")));
                
                this.AddToParent();                
                
                this.ExecuteNodes(this.HtmlElement, this.Element);
            }

            return this;
        }        
    }
}
