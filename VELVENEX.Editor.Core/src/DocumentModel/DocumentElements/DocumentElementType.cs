/*
 * Kinds of document element: paragraph, table, page break, attachment, attachment name and
 * signature. Each one's Description attribute holds its display name.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements
{
    public enum DocumentElementType
    {
        [Description("Akapit")]
        Paragraph = 0,

        [Description("Tabela")]
        Table,

        [Description("Podział strony")]
        PageBreak,

        [Description("Załącznik")]
        Attachment,

        [Description("Nazwa załącznika")]
        AttachmentName,

        [Description("Podpis")]
        Signature
    }
}
