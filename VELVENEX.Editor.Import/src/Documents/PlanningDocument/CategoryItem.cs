/*
 * Pairs a name used in XML with a display label; ToString returns the label, so a printed item
 * shows DisplayName rather than the type name.
 */
using System.Xml.Serialization;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument
{
    public class CategoryItem
    {
        public CategoryItem()
        {

        }

        public CategoryItem(string name, string displayName)
        {
            XMLName = name;
            DisplayName = displayName;
        }

        public string XMLName { get; set; }
        public string DisplayName { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
