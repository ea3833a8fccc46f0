/*
 * Holds one legal act's metadata, named in the amendments namespace, together with its collection
 * of AmendmentsItem entries, for serialization by ZipxXmlBase.GetXml.
 */
namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    using System;
    using Solmeren.Common;
    using Solmeren.Common.Enumerations.LegalAct;
    using System.Xml.Linq;

    /// <summary>
    /// With Visible true, the Id attribute is written even when this item is serialized neither as
    /// a root nor as a drilled-down list item.
    /// </summary>
    [Solmeren.Common.Attributes.IdPropertyVisibilityAttribute(true)]
    public class AmendmentWorkingFolderItem : ZipxXmlBaseCollection<AmendmentsItem>
    {
        public Int32 LegalActId { get; set; }

        public Int32 InstitutionId { get; set; }

        public LegalActType LegalActType { get; set; }

        public String LegalActNumber { get; set; }

        public AmendmentsLegislativeBody LegislativeBody { get; set; }

        public DateTime LegalActDate { get; set; }

        public String LegalActTitle { get; set; }

        public AmendmentsPublicationAddress PublicationAddress { get; set; }

        public String FileName { get; set; }

        public Boolean IsDefault { get; set; }
                
        public Boolean AttachmentChange { get; set; }

        public String AttachmentNumber { get; set; }

        public String AttachmentId { get; set; }
        
        public AmendmentWorkingFolderItem() : base()
        {
            this.LegalActNumber = String.Empty;
            this.LegalActTitle = String.Empty;

            this.LegalActId = 0;
            this.InstitutionId = 0;

            this.FileName = String.Empty;

            // Strings start empty and ids at zero, while AttachmentNumber, AttachmentId,
            // LegislativeBody and PublicationAddress start null, so GetXml omits them until they
            // are set; LegalActDate keeps DateTime.MinValue and is written.
            this.AttachmentChange = false;
            this.AttachmentNumber = null;
            this.AttachmentId = null;
        }
        
        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}
