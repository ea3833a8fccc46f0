/*
 * Wraps a file attachment in a "wyspa" element carrying its number, a fixed type and the file
 * name. When a Zipx package is present and holds that file, its bytes are stored in the element as
 * Base64 text. The island is placed in a fresh "zalacznik" element, which goes into the parent's
 * "zalaczniki" container, found or created.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Attributes;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("wyspa")]
    internal sealed class Wyspa : DocumentElement
    {
        public Wyspa(XElement element, EditData data) : base(element, data)
        {            
        }

        public override DocumentElement Execute()
        {            
            // Uses the source id when present; otherwise a generated one.
            string id = HtmlElement.Attribute("id").Value(string.Empty.GenerateId());
            string number = HtmlElement.VELVENEX_GetElementNrValue();
            // The file name comes from the child with class "zalacznik_nazwa_pliku", trimmed, and
            // is used both for "nazwa" and for the package lookup.
            string fileName = HtmlElement.VELVENEX_GetElementByClassName("zalacznik_nazwa_pliku").Value().Trim();            
            
            XElement island = new XElement(
                N("wyspa"),
                new XAttribute("id", id),
                new XAttribute("nr", number),
                new XAttribute("typ", IslandAttribute.GetValue(IslandTypeValues.Rozdzial2b)),                
                new XAttribute("nazwa", fileName));
                
            byte[] buffer;
            
            // Without a package, or when the file is absent from it, the island is written with no
            // content.
            if (this.Data.Zipx != null)
            {
                buffer = this.Data.Zipx.GetFile(ZipxFiles.GetContentFilePath(fileName));

                if (buffer != null)
                {
                    island.Value = buffer.ToBase64String();
                }
            }

            // The outer "zalacznik" always gets a newly generated id; only the island keeps the
            // source id.
            this.Element = new XElement(N("zalacznik"),
                new XAttribute("id", string.Empty.GenerateId()));

            this.Element.Add(island);

            // An existing container is reused so several attachments share one "zalaczniki".
            XElement zalaczniki = this.FindInParent("zalaczniki");

            if (zalaczniki == null)
            {
                zalaczniki = new XElement(N("zalaczniki"),
                    new XAttribute("id", string.Empty.GenerateId()));

                this.AddToParent(zalaczniki);
            }

            zalaczniki.Add(this.Element);

            return this;
        }
    }
}
