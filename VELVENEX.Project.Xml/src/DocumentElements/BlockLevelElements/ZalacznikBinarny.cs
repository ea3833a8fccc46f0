/*
 * Converts a binary attachment described by child elements into a "zalacznik_bin" element. It
 * carries the number, file name and optional hash and hash type, and its name and title children
 * are converted too. The element is added to the parent's "zalaczniki" container, found or
 * created. A source without a file name child produces nothing.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("zalacznik_bin")]
    [ElementName("zalacznik-bin")]
    internal sealed class ZalacznikBinarny : DocumentElement 
    {        
        public ZalacznikBinarny(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            // The file name child is required; without it no element, container or child
            // conversion happens.
            if (this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_nazwa_pliku") != null)
            {
                string number = this.HtmlElement.VELVENEX_GetElementNrValue();

                // The id is always generated; a source id is ignored.
                this.Element = new XElement(N("zalacznik_bin"),
                    new XAttribute("id", string.Empty.GenerateId()),
                    new XAttribute("nr", number));

                this.Element.Add(new XAttribute("nazwa", this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_nazwa_pliku").Value().Trim()));

                // Hash value and hash type are added independently, each only when its child
                // element exists.
                if (this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_hash") != null)
                {
                    this.Element.Add(new XAttribute("hash", this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_hash").Value().Trim()));
                }

                if (this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_hash_typ") != null)
                {
                    this.Element.Add(new XAttribute("typ", this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_hash_typ").Value().Trim()));
                }

                if (this.HtmlElement.VELVENEX_GetElementByClassName("nazwa-zalacznika") != null)
                {
                    this.ExecuteElement(this.HtmlElement.VELVENEX_GetElementByClassName("nazwa-zalacznika"));
                }

                if (this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_tytul") != null)
                {
                    XElement element = this.HtmlElement.VELVENEX_GetElementByClassName("zalacznik_tytul");

                    // This check repeats the outer one; the lookup was already non-null.
                    if (element != null)
                    {
                        // The class is rewritten to "tytul" before conversion, so ExecuteElement
                        // receives the element with that class. The change remains in the source
                        // HTML tree.
                        element.Attribute("class").Value = "tytul";

                        this.ExecuteElement(element);
                    }                
                }

                // An existing container is reused so sibling attachments stay together.
                XElement zalaczniki = this.FindInParent("zalaczniki");

                if (zalaczniki == null)
                {
                    zalaczniki = new XElement(N("zalaczniki"),
                        new XAttribute("id", string.Empty.GenerateId())
                        );

                    this.AddToParent(zalaczniki);
                }

                zalaczniki.Add(this.Element);
            }

            return this;
        }        
    }
}
