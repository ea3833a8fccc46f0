/*
 * Serializable root for a folder of AmendmentWorkingFolderItem entries, with element names in the
 * amendments namespace.
 */
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using System.Xml.Linq;

    public class AmendmentWorkingFolder : ZipxXmlBaseCollection<AmendmentWorkingFolderItem>
    {
        /// <summary>
        /// Marks the folder as a root, so GetXml writes its Id and ModifiedDate and, for list
        /// types, each folder item.
        /// </summary>
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected override Boolean IsMainElement
        {
            get { return true; }
        }

        public Boolean IsTechnicalAmendment { get; set; }
                
        public AmendmentWorkingFolder() : base()
        {
        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "amendments");
        }
    }
}
