using System.ComponentModel;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Załącznik tekstowy (element Tekst) dokumentu BESTIA.
    /// </summary>
    internal class RtfAttachment : PlanningElement
    {
        /// <summary>
        /// Treść załącznika
        /// </summary>
        [Description("Tekst")]
        [Category(PlanningDocumentAttachments.Tekst)]
        public string Text { get; set; }

        public override PlanningElement Load(XElement element)
        {
            Text = element.Value;
            return this;
        }
    }
}
