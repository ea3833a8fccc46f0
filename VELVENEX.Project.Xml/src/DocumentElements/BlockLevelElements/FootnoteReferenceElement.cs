/*
 * Converts footnote markers from the source HTML in two passes. FootnoteReferenceElement.Execute
 * writes the marker into the output tree and appends a FootnoteElementData record to the static
 * TextElements list. The record holds the marker id, the id of the enclosing "zalacznik" (or of
 * the document root), the marker's "text" child and its number.
 * FootnoteElement.Execute(FootnoteElementData) later takes one record, finds the element with the
 * recorded parent id, reuses or creates its "tresc-przypisow" container, and appends the converted
 * footnote body. TextElements is static, so records persist across conversions until Clear runs.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("przypis")]
    internal sealed class FootnoteReferenceElement : DocumentElement
    {        
        /// <summary>
        /// Shared by every instance. It is null before the first marker is executed and again after
        /// Clear, so code reading it must handle null.
        /// </summary>
        public static List<FootnoteElementData> TextElements { get; private set; }
        
        public static void Clear()
        {
            // Setting the list to null rather than emptying it lets the next Execute create a
            // fresh list.
            TextElements = null;
        }

        public FootnoteReferenceElement(XElement element, EditData data) : base(element, data) 
        {
        }

        public override DocumentElement Execute()
        {                        
            // Read once so the "nr" attribute and the recorded footnote number always match.
            string number = this.HtmlElement.VELVENEX_GetElementNrValue();

            this.Element = new XElement(N(this.ElementName),
                new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                new XAttribute("nr", number),
                new XText(this.HtmlElement.VELVENEX_GetElementNr().Value()));

            this.AddToParent();
                        
            // The list is created lazily by the first marker after startup or after Clear.
            if (TextElements == null)
            {
                TextElements = new List<FootnoteElementData>();
            }            

            // A footnote inside an attachment keeps its body under that attachment; otherwise the
            // body goes under the document root.
            XElement zalacznik = this.FindParentXElementByName("zalacznik");    
            string parentId = zalacznik == null ? this.Data.Document.Attribute("id").Value() : zalacznik.Attribute("id").Value();
            TextElements.Add(new FootnoteElementData(this.Element.Attribute("id").Value(), parentId, this.HtmlElement.VELVENEX_GetElementByClassName("text"), number));

            return this;
        }        
    }

    internal sealed class FootnoteElement : DocumentElement
    {        
        public FootnoteElement(XElement element, EditData data) : base(element, data)
        {
        }

        public DocumentElement Execute(FootnoteElementData data)
        {
            // Searches the whole document, root included, and takes the first element whose id
            // equals ParentId. If none matches, nothing is added and the record is dropped without
            // error.
            IEnumerable<XElement> enumerable = this.Data.Document.DescendantsAndSelf().Where(xe => xe.Attribute("id").Value() == data.ParentId);

            XElement parentElement = enumerable.FirstOrDefault();  

            if (parentElement != null)
            {
                // Reusing an existing container lets every footnote of the same parent share one
                // "tresc-przypisow".
                XElement footnotesElement = parentElement.Element(N("tresc-przypisow"));

                if (footnotesElement == null)
                {
                    footnotesElement = new XElement(N("tresc-przypisow"), new XAttribute("id", string.Empty.GenerateId()));

                    // For the document root the container goes before "zalaczniki", so footnote
                    // bodies precede the attachments; inside an attachment it is appended last.
                    if (data.ParentId == this.Data.Document.Attribute("id").Value)
                    {
                        if (parentElement.Element(N("zalaczniki")) != null)
                        {                            
                            parentElement.Element(N("zalaczniki")).AddBeforeSelf(footnotesElement);
                        }
                        else
                        {
                            parentElement.Add(footnotesElement);
                        }
                    }
                    else
                    {
                        parentElement.Add(footnotesElement);
                    }                    
                }

                this.Element = new XElement(N("tresc-przypisu"),
                    new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                    new XAttribute("nr", data.Number),
                    new XAttribute("typ", "koncowy"),
                    new XAttribute("ref", data.ReferencedElementId));
                
                // Child nodes are converted into the body before it is attached to the container.
                this.ExecuteNodes(this.HtmlElement, this.Element);

                footnotesElement.Add(this.Element);
            }
            
            return this;
        }

        /// <summary>
        /// The parameterless override does nothing. Footnote bodies are produced only through
        /// Execute(FootnoteElementData).
        /// </summary>
        public override DocumentElement Execute()
        {
            return this;
        }
    }

    /// <summary>
    /// Read-only record passed from the marker pass to the body pass; its values are fixed in the
    /// constructor.
    /// </summary>
    internal sealed class FootnoteElementData
    {
        public string ReferencedElementId { get; private set; }
        public XElement Text { get; private set; }
        public string ParentId { get; private set; }
        public string Number { get; private set; }

        public FootnoteElementData(string referencedElement, string parentId, XElement text, string number)
        {
            this.ReferencedElementId = referencedElement;
            this.Text = text;
            this.ParentId = parentId;
            this.Number = number;
        }
    }
}
