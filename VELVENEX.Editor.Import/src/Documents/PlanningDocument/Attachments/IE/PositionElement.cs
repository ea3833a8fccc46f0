/*
 * Base type for the rows of this table: each row has a Symbol and a Name, must compute its own
 * sum, and renders nothing unless it overrides RenderHTML.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public abstract class PositionElement
    {
        public string Symbol { get; set; }
        public string Name { get; set; }

        public virtual void RenderHTML(XElement mainTable) { }

        public abstract double GetSum();
    }
}
