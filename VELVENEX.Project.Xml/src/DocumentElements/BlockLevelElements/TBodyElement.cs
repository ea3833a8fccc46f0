/*
 * Creates no output element of its own and only converts the child elements, so the table body
 * leaves no wrapper in the output.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("tbody")]
    internal sealed class TBodyElement : DocumentElement 
    {
        public TBodyElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {            
            this.ExecuteElements();

            return this;
        }        
    }
}
