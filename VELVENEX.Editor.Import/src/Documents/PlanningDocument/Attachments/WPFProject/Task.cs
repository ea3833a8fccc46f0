/*
 * Task offers a LoadXML that reads nothing from the given element.
 */
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject
{
    public class Task
    {
        public void LoadXML(XElement element)
        {
        }
    }
}
