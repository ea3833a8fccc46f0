using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    /// <summary>
    /// Number markers produce no output. The number is read by the owning unit through
    /// VELVENEX_GetElementNrValue.
    /// </summary>
    [ElementName("nrl")]
    [ElementName("nr")]
    internal class NrDocumentElement : DocumentElement
    {
        public NrDocumentElement(XElement element,EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            return this;
        }
    }
}
