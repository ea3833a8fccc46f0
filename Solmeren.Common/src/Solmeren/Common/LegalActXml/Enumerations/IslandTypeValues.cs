using System.ComponentModel;
using System.Xml.Serialization;

namespace Solmeren.Common.LegalActXml.Enumerations {
    /// <summary>
    /// Wartości dla atrybutu: TYP
    /// </summary>
    public enum IslandTypeValues {
        [Description("xhtml")]
        XHtml,
        [Description("odf")]
        Odf,
        /// <summary>
        /// Member name and Description differ here: WordML pairs with "ooxml", not "wordml".
        /// </summary>
        [Description("ooxml")]
        WordML,
        [Description("latex")]
        Latex,
        [Description("rtf")]
        Rtf,
        [Description("docx")]
        Docx,
        [Description("doc")]
        Doc,
        [Description("excel")]
        EXCEL,
        [Description("pdf")]
        PDF,
        [Description("dokument")]
        Dokument,
        [Description("wzor")]
        Wzor,
        // Island types the unified-text controllers (VELVENEX.Editor.ZALNOLIO's Documents/Unified) tell apart.
        TABLE_IMAGE,
        MaterialZrodlowy,
        TablicaKolorow,
        // Island types the amendment controllers (VELVENEX.Editor.ZALNOLIO) read through GetXmlEnum: the header and the content of an
        // attachment, an island interpreting a rule, and a document island (a docx file: Docx under another name).
        [Description("naglowek-zalacznika")]
        [XmlEnum("naglowek-zalacznika")]
        NaglowekZalacznika,
        [Description("tresc-zalacznika")]
        [XmlEnum("tresc-zalacznika")]
        TrescZalacznika,
        [Description("zasadzie-wykladni")]
        [XmlEnum("zasadzie-wykladni")]
        ZasadzieWykladni,
        // The island VELVENEX.Project.Xml's Wyspa writes for an attachment file.
        [Description("rozdzial2b")]
        Rozdzial2b,
        [Description("docx")]
        WyspaDokumentu = Docx
    }
}
