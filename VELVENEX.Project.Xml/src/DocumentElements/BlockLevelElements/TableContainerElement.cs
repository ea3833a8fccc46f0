/*
 * Builds the table element named after the resolved ElementName, with a reused or generated id,
 * and attaches it to its parent. It then processes the child elements, so rows passed through by
 * tbody land inside it.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    /// <summary>
    /// Tables get fixed full width, zero paragraph spacing and zero border width.
    /// </summary>
    [ElementName("tabela")]
    internal sealed class TableContainerElement : DocumentElement 
    {
        public TableContainerElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            this.Element = new XElement(N(this.ElementName), 
                new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() : this.Id),
                new XAttribute("szerokosc", "100"),
                new XAttribute("odleglosc-akapitu", "0"),
                new XAttribute("szerokosc-krawedzi", "0"));

            // Attaching before ExecuteElements lets the rows' parent lookups find this table.
            this.AddToParent();

            this.ExecuteElements();

            return this;
        }        
    }
}
