/*
 * Collection of LegalisRelation entries, adding only XML naming under external and an empty
 * ImportPreviousVersionXml override to its base.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class LegalisRelations : ZipxXmlBaseCollection<LegalisRelation>
    {
        #region :: Object Consructor ::

        public LegalisRelations()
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
