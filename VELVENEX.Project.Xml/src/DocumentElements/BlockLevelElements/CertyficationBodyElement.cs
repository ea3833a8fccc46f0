/*
 * Builds the organ-poswiadczajacy element of a certifying body. It takes the organ and the date
 * from marked HTML children, converts the rest of its children beneath itself, and finally places
 * itself inside a podpisy container next to the signatures.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.LegalActXml;
using Solmeren.CommonClasses;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementNameAttribute("organ-poswiadczajacy")]
    internal sealed class CertyficationBodyElement : DocumentElement
    {
        public CertyficationBodyElement(XElement element, EditData data)
            : base(element, data)
        {

        }

        public override DocumentElement Execute()
        {
            this.Element = new XElement(this.N("organ-poswiadczajacy"), new XAttribute("id", !string.IsNullOrEmpty(this.Id) ? this.Id : "".GenerateId()));
            var organ = HtmlElement.VELVENEX_GetElementByClassName("organ-poswiadczajacy-organ").Value().Trim();
            var date = HtmlElement.VELVENEX_GetElementByClassName("organ-poswiadczajacy-data").Value().Trim();
            // A value that became an attribute has its HTML child removed, so ExecuteElements
            // below does not convert it a second time.
            if (!string.IsNullOrEmpty(organ))
            {
                Element.Add(new XAttribute("organ", organ));
                HtmlElement.VELVENEX_GetElementByClassName("organ-poswiadczajacy-organ").Remove();
            }
            if (!string.IsNullOrEmpty(date))
            {
                var tmpDate = date.ToDateTime();
                // A result of DateTime.MinValue counts as no date: no data attribute is written,
                // and the HTML child stays in place to be converted as ordinary content.
                if (tmpDate != DateTime.MinValue)
                {
                    Element.Add(new XAttribute("data", new XmlDateTime(tmpDate).Value));
                    HtmlElement.VELVENEX_GetElementByClassName("organ-poswiadczajacy-data").Remove();
                }
            }

            // Children run while Element is already set, so they attach under this element even
            // though it is not yet in the tree.
            this.ExecuteElements(HtmlElement);
            // The podpisy container is looked up among the direct children of the nearest ancestor
            // output element and created there when missing. With no ancestor it stays detached
            // and may become Data.Document.
            var parent = this.FindInParent("podpisy");
            if (parent == null)
            {
                parent = new XElement(this.N("podpisy"), new XAttribute("id", "".GenerateId()));
                XElement parentElement = this.FindParentXElement();
                if (parentElement != null)
                {
                    parentElement.Add(parent);
                }
            }
            if (parent != null)
            {
                parent.Add(this.Element);
                if (this.Data.Document == null)
                {
                    this.Data.Document = parent;
                }
            }
            return this;
        }
    }
}
