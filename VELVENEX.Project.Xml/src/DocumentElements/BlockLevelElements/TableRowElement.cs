/*
 * Maps each HTML row to a "wiersz" element with a reused or generated id, attaching it to its
 * parent before its cells are processed.
 */
using System;
using System.Xml.Linq;
using Solmeren.Common.Attributes;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    [ElementName("tr")]
    internal sealed class TableRowElement : DocumentElement 
    {
        public TableRowElement(XElement element, EditData data) : base(element, data)
        {
        }

        public override DocumentElement Execute()
        {
            // Each row starts with a single space text node before its cells.
            this.Element = new XElement(N("wiersz"),
                new XAttribute("id", string.IsNullOrEmpty(this.Id) ? string.Empty.GenerateId() :this.Id), new XText(" "));

            this.AddToParent();

            // Cells run after the row is attached, so they land inside it after the leading space.
            this.ExecuteElements();

            return this;
        }        
    }
}
