using Solmeren.Common.Xml;
using Solmeren.Common;
using System.ComponentModel;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    /// <summary>
    /// Values start at 1, so a default 0 is not a named relation type. Category holds the genitive
    /// form for messages; AttachmentDescriptive is described as an island.
    /// </summary>
    public enum InternalRelationType
    {
        [Description("Format")]
        [Category("formatu")]
        Format = 1,        

        [Description("Część")]
        [Category("części")]
        Part = 2,
        
        [Description("Załącznik")]
        [Category("załącznika")]
        Attachment = 3,

        [Description("Załącznik binarny")]
        [Category("załącznika binarnego")]
        AttachmentBinary = 4,

        [Description("Wyspa")]
        [Category("wyspy")]
        AttachmentDescriptive = 5,

        [Description("Uzasadnienie")]
        [Category("uzasadnienia")]
        Justification = 6,

        [Description("Dokument główny")]
        [Category("dokumentu głównego")]
        Main = 7,

        // The relation type an EditorControl (VELVENEX.Editor.Core) gets when its caller names none.
        Cover = 8,

        // Document parts the export (VELVENEX.Export) tells apart when it builds and stamps a PDF.
        Appendix = 9,
        Annex = 10,
        Signature = 11,
        Image = 12,
        Table = 13,
        TrackingChanges = 14,
        Document = 15,
        Agenda = 16,

        [Description("Ocena skutków regulacji")]
        [Category("oceny skutków regulacji")]
        OsrDocument = 17,

        OtherInitiatorType = 18,
        Brief = 19,
        Consultation = 20,
        Preamble = 21,

        // Attachments the editor (VELVENEX.Editor.Core/VELVENEX.Editor.UI) keeps as text but outside the legal form, and as a table.
        AttachmentNotLegalForm = 22,
        AttachmentTable = 23,

        // The editor the main program (VELVENEX.UI) opens for a Bestia project document.
        Bestia = 24,

        // The editor the signer (VELVENEX.ZipxSigner) fills the act header and title in, after a change of date or number.
        FillForm = 25,

        // Relations of islands the unified-text controllers (VELVENEX.Editor.ZALNOLIO) name files for:
        // forbidden islands and table images.
        IslandZakazane = 26,
        TableImage = 27,

        // Relations VELVENEX.Editor.ZALNOLIO's AmendmentController gives an attachment the amendment repeals, adds anew or rewords.
        [Description("Usunięcie")]
        [Category("usunięcia")]
        Usuniecie = 28,

        [Description("Nowy")]
        [Category("nowego")]
        Nowy = 29,

        [Description("Przeniesienie")]
        [Category("przeniesienia")]
        Przeniesienie = 30,

        // Relations whose content files VELVENEX.Editor.ZALNOLIO deletes before the package's internal files are made again.
        DocumentFileXml = 31,

        // Relation kinds the attachment dialog (VELVENEX.Editor.UI's InternalRelationUI) keeps apart: another attachment, a changed
        // attachment and other information.
        [Description("Załącznik inny")]
        [Category("załącznika innego")]
        ZalacznikInny = 32,

        [Description("Zmieniony załącznik")]
        [Category("zmienionego załącznika")]
        OZMienionyZalacznik = 33,

        [Description("Inne informacje")]
        [Category("innych informacji")]
        OtherInformation = 34
    }
}
