/*
 * Builds one output element, with an id and a "nr" number, for each structural name listed in the
 * attributes, and then converts its child elements. A "zalacznik" is placed inside a "zalaczniki"
 * container, which is found in the parent or created there. Every other name is attached to the
 * parent directly. When Data.Document is still null, that container becomes the document root.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("ksiega")]
    [ElementName("tyt")]
    [ElementName("dzial")]    
    [ElementName("oddzial")]    
    [ElementName("rozdzial")]
    [ElementName("czesc")]
    [ElementName("zalacznik")]
    internal sealed class HigherOrderDocumentElement : DocumentElement 
    {        
        public HigherOrderDocumentElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            string number = this.HtmlElement.VELVENEX_GetElementNrValue();

            // Reports the element name, id and number as a progress message before conversion.
            this.ShowMessage(String.Concat("Element: ", this.ElementName, "<br>", "Id: ", this.Id, "<br>", "Numer: ", number));

            // With an empty ElementName nothing is built and the children are not converted.
            if (!string.IsNullOrEmpty(this.ElementName))
            {
                this.Element = new XElement(N(this.ElementName),
                    new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                    new XAttribute("nr", number));

                if (this.ElementName == "zalacznik")
                {
                    // Reusing an existing container keeps sibling attachments together under one
                    // "zalaczniki".
                    XElement zalaczniki = this.FindInParent("zalaczniki");

                    if (zalaczniki == null)
                    {
                        zalaczniki = new XElement(N("zalaczniki"),
                            new XAttribute("id", string.Empty.GenerateId()));

                        XElement parent = this.FindParentXElement();

                        // Without a parent XElement the new container stays detached, but it still
                        // receives this element below.
                        if (parent != null)
                        {
                            parent.Add(zalaczniki);
                        }
                    }

                    if (zalaczniki != null)
                    {
                        zalaczniki.Add(this.Element);

                        // When no document exists yet, the container becomes Data.Document. Code
                        // that reads the root, such as the footnote id lookups, then has one.
                        if (this.Data.Document == null)
                        {
                            this.Data.Document = zalaczniki;
                        }
                    }                    
                }
                else
                {
                    this.AddToParent();
                }

                // Children are converted only after this element has been built and placed.
                this.ExecuteElements();
            }

            return this;
        }        
    }
}
