/*
 * Wraps the Signature elements of an XML document and arranges them into a tree by
 * countersignature nesting. The constructor collects every XML-DSig Signature element at any
 * depth, countersignatures included, and leaves the collection null when there are none.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Solmeren.Security.SignatureInfos;

namespace Solmeren.Security.Forms.SignatureInfos
{
    public sealed class DigitalSignatures : IDisposable
    {
        public Collection<DigitalSignature> DigitalSignatureCollection { get; private set; }
        

        public DigitalSignatures(XElement document)
        {
            var xsignatures = document.Descendants().Where(xe => xe.Name == XName.Get("Signature", "http://www.w3.org/2000/09/xmldsig#"));
            if (xsignatures.Count() > 0)
            {
                DigitalSignatureCollection = new Collection<DigitalSignature>();
                foreach (XElement xsignature in xsignatures)
                {
                    this.DigitalSignatureCollection.Add(new DigitalSignature(xsignature));
                }
            }
        }

        /// <summary>
        /// The signatures that countersign no other as roots, each countersignature under the
        /// signature it countersigns, in document order.
        /// </summary>
        public List<DigitalSignatureTreeItem> GetDigitalSignatureTreeItems()
        {
            return getDigitalSignatureTreeItems(null);
        }

        private List<DigitalSignatureTreeItem> getDigitalSignatureTreeItems(XElement parentDSSignatureElement)
        {
            // Roots have a null parent, and children are the signatures whose parent is this same
            // XElement instance. With signature A holding countersignature B, the collection is
            // [A, B], A is the only root, and A's Items hold B, whose Items are empty.
            return this.DigitalSignatureCollection.Where(ds => ds.ParentDSSignatureElement == parentDSSignatureElement)
                .Select(ds => new DigitalSignatureTreeItem() { Signature = ds, Items = getDigitalSignatureTreeItems(ds.DSSignatureElement) })
                .ToList();
        }

        public void Dispose()
        {
            this.DigitalSignatureCollection = null;
        }
    }
    
}
