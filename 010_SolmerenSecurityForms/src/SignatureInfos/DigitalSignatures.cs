using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace Solmeren.Security.Forms.SignatureInfos
{
    public sealed class DigitalSignatures : IDisposable
    {
        public Collection<DigitalSignature> DigitalSignatureCollection { get; private set; }
        

        public DigitalSignatures(XElement document)
        {
            // Finds ds:Signature at any depth, nested ones included, in document order.
            var xsignatures = document.Descendants().Where(xe => xe.Name == XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#"));
            // With no signatures the collection stays null, not empty; Dispose also sets it to
            // null.
            if (xsignatures.Count() > 0)
            {
                DigitalSignatureCollection = new Collection<DigitalSignature>();
                foreach (XElement xsignature in xsignatures)
                {
                    this.DigitalSignatureCollection.Add(new DigitalSignature(xsignature));
                }
            }
        }

        public void Dispose()
        {
            this.DigitalSignatureCollection = null;
        }
    }
    
}
