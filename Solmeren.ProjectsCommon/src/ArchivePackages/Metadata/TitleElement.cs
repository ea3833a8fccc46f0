/*
 * Holds the record's title as two lists, original and alternative titles, parsed from child
 * elements and written back with every original before every alternative. Validate requires at
 * least one original title; alternatives are optional. The Add methods return the same instance so
 * calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Infrastructure.Xml;

namespace Solmeren.ProjectsCommon.ArchivePackages.Metadata
{
    public class TitleElement : XmlElementBase
    {
        public static string NAME = "tytul";
        private List<AlternativeTitleElement> alternativeTitles;
        private List<OrginalTitleElement> orginalTitles;
        public override string Name { get { return NAME; } }

        public override string Namespace { get { return "http://www.mswia.gov.pl/standardy/ndap"; } }

        public TitleElement()
        {
            alternativeTitles = new List<AlternativeTitleElement>();
            orginalTitles = new List<OrginalTitleElement>();
        }

        public TitleElement(XElement xml)
            : this()
        {
            SetXml(xml);
        }

        public override void Validate()
        {
            if (orginalTitles.Count == 0)
                throw new Exception("Tytuł oryginalny jest wymagany");
        }

        /// <summary>
        /// Originals come first regardless of the order of Add calls or of the source XML, so an
        /// alternative parsed before an original is moved after it.
        /// </summary>
        protected override void SetElements()
        {
            foreach(var orginalTitle in orginalTitles)
            {
                Elements.Add(orginalTitle);
            }
            foreach (var alternativeTitle in alternativeTitles)
            {
                Elements.Add(alternativeTitle);
            }
        }

        public TitleElement AddAlternativeTitle(AlternativeTitleElement title)
        {
            alternativeTitles.Add(title);
            return this;
        }

        public TitleElement AddOrginalTitle(OrginalTitleElement title)
        {
            orginalTitles.Add(title);
            return this;
        }

        /// <summary>
        /// Children are matched by local name and any other children are ignored. The lists are not
        /// cleared here, so repeated calls append the same titles again.
        /// </summary>
        protected override void SetElements(XElement xml)
        {
            foreach (var orginalTitle in xml.Elements().Where(x => x.Name.LocalName == OrginalTitleElement.NAME))
            {
                AddOrginalTitle(new OrginalTitleElement(orginalTitle));
            }
            foreach (var alternativeTitle in xml.Elements().Where(x => x.Name.LocalName == AlternativeTitleElement.NAME))
            {
                AddAlternativeTitle(new AlternativeTitleElement(alternativeTitle));
            }
        }
    }
}
