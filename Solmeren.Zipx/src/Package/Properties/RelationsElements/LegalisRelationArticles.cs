/*
 * Collection of LegalisRelationArticle entries with nothing of its own beyond XML naming under
 * external and an empty ImportPreviousVersionXml override.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    
    public sealed class LegalisRelationArticles : ZipxXmlBaseCollection<LegalisRelationArticle>
    {
        #region :: Object Consructor ::

        public LegalisRelationArticles()
            : base()
        {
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
