/*
 * Adapts an ILegalActMetadata object to IJaltavelLegalActMetadata. Every property except
 * TypeGenetive is forwarded to the wrapped object on each read, so it reflects later changes.
 * TypeGenetive is copied once, at construction, from the object's ILegalActMetadataEx view.
 */
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    public class JaltavelLegalActMetadata : IJaltavelLegalActMetadata
    {
        private ILegalActMetadata metadata;
        private string typeGenetive;

        public JaltavelLegalActMetadata(ILegalActMetadata metadata)
        {
            this.metadata = metadata;
            // The "as" cast yields null when the object does not implement ILegalActMetadataEx,
            // and reading TypeGenetive then throws. The argument must therefore implement both
            // interfaces.
            typeGenetive = (metadata as ILegalActMetadataEx).TypeGenetive;
        }

        public IEnumerable<ILegalActAuthor> Authors
        {
            get
            {
                return metadata.Authors;
            }
        }

        public DateTime Date
        {
            get
            {
                return metadata.Date;
            }
        }

        public bool IsFrozen
        {
            get
            {
                return metadata.IsFrozen;
            }
        }

        public bool IsSigned
        {
            get
            {
                return metadata.IsSigned;
            }
        }

        public string Number
        {
            get
            {
                return metadata.Number;
            }
        }

        public string Status
        {
            get
            {
                return metadata.Status;
            }
        }

        public string Title
        {
            get
            {
                return metadata.Title;
            }
        }

        public string Type
        {
            get
            {
                return metadata.Type;
            }
        }

        public string TypeText
        {
            get
            {
                return metadata.TypeText;
            }
        }

        public string TypeGenetive
        {
            get
            {
                return typeGenetive;
            }
        }
    }
}
