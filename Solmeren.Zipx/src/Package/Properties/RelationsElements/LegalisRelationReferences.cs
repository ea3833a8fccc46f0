/*
 * Collection of LegalisRelationReference entries that can be turned into a year, number and
 * position tree for footnotes.
 */
using System;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class LegalisRelationReferences : ZipxXmlBaseCollection<LegalisRelationReference>
    {
        #region :: Object Consructor ::

        public LegalisRelationReferences()
            : base()
        {
        }
        #endregion

        #region  :: Public Methods :: 

        /// <summary>
        /// Builds a new tree on every call, so later changes to the references need another call;
        /// references 2020/5/3 and 2020/5/1 give year 2020 holding number 5 with positions 1 and 3.
        /// </summary>
        public FootnotePublishNumber GetFootnotePublishNumber()
        {
            FootnotePublishNumber newFpn = new FootnotePublishNumber();

            newFpn.LoadData(this);

            return newFpn;
        }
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
