/*
 * Holds a single article string of an external legal relation, with XML names built through Get
 * with external and an empty ImportPreviousVersionXml override, and no other logic.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class LegalisRelationArticle : ZipxXmlBase
    {
        #region :: Properties ::

        public string Article { get; set; }

        #endregion

        #region :: Object Consructor ::

        public LegalisRelationArticle()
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
