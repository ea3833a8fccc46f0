/*
 * Holds a legal act preview together with a default flag and an XML mark element.
 */
using System.Xml.Linq;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;

namespace VELVENEX.Editor.Services
{
    public sealed class LegalActPreviewInfo
    {
        public LegalActPreview LegalAct { get; set; }

        public bool IsDefault { get; set; }

        public XElement Mark { get; set; }
    }
}
