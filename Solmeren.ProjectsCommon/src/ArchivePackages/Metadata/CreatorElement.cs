/*
 * Models the "tworca" element, which has an Entity child ("podmiot") and a Function child
 * ("funkcja"). Reading fills both by local name, writing adds them to Elements, and Validate
 * requires both.
 */
using System;
using System.Linq;
using Solmeren.ProjectsCommon.ArchivePackages.Metadata.Attributes;
using Solmeren.Infrastructure.Xml;
using System.Xml.Linq;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public sealed class CreatorElement : XmlElementBase
    {
        public const string NAME = "tworca";

        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public EntityElement Entity { get; set; }

        public FunctionElement Function { get; set; }

        public CreatorElement() { }

        public CreatorElement( XElement xml )
            : this()
        {
            this.SetXml(xml);
        }

        protected override void SetElements()
        {
            // Writes Function before Entity, whatever order the source XML used.
            Elements.Add( Function );
            Elements.Add( Entity );
        }

        protected override void SetElements( XElement xml )
        {
            // Takes the first child with each local name, in any namespace; a missing child leaves
            // its property null.
            XElement ent = xml.Elements().Where(x => x.Name.LocalName == "podmiot").FirstOrDefault();
            if( ent != null )
                Entity = new EntityElement(ent);

            XElement fun = xml.Elements().Where(x => x.Name.LocalName == "funkcja").FirstOrDefault();
            if( fun != null )
                Function = new FunctionElement(fun);
        }

        public override void Validate()
        {
            // Function is checked first, so when both children are missing the Function message is
            // thrown.
            if( Function == null )
                throw new Exception("Podaj funkcję dla elementu twórca!");
            if( Entity == null )
                throw new Exception("Podaj podmiot dla elementu twórca!");
        }
    }
}
