using System.Collections.Generic;
using Solmeren.Security.Forms.SignatureInfos;

namespace Solmeren.Security.SignatureInfos
{
    /// <summary>
    /// A signature of the document with the countersignatures that countersign it.
    /// </summary>
    public class DigitalSignatureTreeItem
    {
        public DigitalSignature Signature { get; set; }

        public List<DigitalSignatureTreeItem> Items { get; set; } = new List<DigitalSignatureTreeItem>();
    }
}
