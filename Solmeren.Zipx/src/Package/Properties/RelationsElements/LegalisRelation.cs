/*
 * Holds one relation to an external legal act: creator, dates, act type, title, publish and source
 * number parts, and its own article and reference collections. It carries no logic, and
 * ImportPreviousVersionXml is overridden with an empty body.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class LegalisRelation : ZipxXmlBase
    {
        #region :: Properties ::
        
        public string Creator { get; set; }
        public DateTime DocumentDate { get; set; }
        public string LegalActType { get; set; }
        /// <summary>
        /// Nothing here keeps PublishNumber in step with the year, position and number parts below;
        /// each is set on its own.
        /// </summary>
        public string PublishNumber { get; set; }
        public LegalisRelationArticles Articles { get; set; }
        public LegalisRelationReferences References { get; set; }
        public string Title { get; set; }
        public DateTime ValidFrom { get; set; }

        public bool IsConsolidation { get; set; }
        public string SourceNumberYear { get; set; }
        public string SourceNumberPosition { get; set; }
        public string SourceNumberNumber { get; set; }

        public string PublishNumberYear { get; set; }
        public string PublishNumberPosition { get; set; }
        public string PublishNumberNumber { get; set; }

        #endregion

        #region :: Object Consructor ::

        public LegalisRelation()
            : base()
        {
            // Both collections are created here, so a new relation never starts with null Articles
            // or References and GetFootnotePublishNumber can be called at once.
            this.Articles = new LegalisRelationArticles();
            this.References = new LegalisRelationReferences();
        }
        #endregion

        #region :: Private Methods ::

        protected override void ImportPreviousVersionXml(XElement xml)
        {
        }
        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }

        #endregion
    }
}
