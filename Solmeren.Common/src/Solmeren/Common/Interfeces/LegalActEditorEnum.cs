using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.Interfeces
{
    /// <summary>
    /// The editor an act's XML says it was prepared in. Unknown means the XML names none (an act
    /// of this editor); any other value makes a locked act show a warning to check its PDF.
    /// XmlEnum holds the value the act XML carries in its root "edytor" attribute.
    /// </summary>
    public enum LegalActEditorEnum
    {
        [Description("Nieznany edytor")]
        Unknown = 0,

        [XmlEnum("word")]
        [Description("Akt przygotowany w edytorze Word")]
        Word = 1
    }
}
