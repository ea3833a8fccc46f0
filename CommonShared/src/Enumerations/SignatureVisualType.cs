/*
 * Lists how signatures are shown in the document: the normal layout, graphics or table
 * placeholders, footnotes, text-only and aligned variants. Normal is 0 and the others count up
 * implicitly, so WyrownanyDoLewej is 10.
 */
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Sposób przedstawienia podpisów w dokumencie.
    /// </summary>
    public enum SignatureVisualType
    {
        [Description("Normalny")]
        Normal = 0,
        [Description("Grafika bez treści")]
        GraphicsWithoutContent,
        [Description("Tabela bez treści")]
        TableWithoutContent,
        [Description("Podpis w przypisie")]
        FootnoteSignature,
        [Description("Podpis w przypisie w jednej linii")]
        FootnoteSignatureOneLine,
        [Description("Wszystkie podpisy")]
        SHOW_ALL_SIGNATURES,
        [Description("Inicjały w dwóch kolumnach")]
        INITIALS_GROUPED_IN_2_COLUMNS,
        [Description("Tylko tekst podpisu")]
        ONLY_SIGNATURE_TEXT,
        [Description("Tylko tekst podpisu w jednej linii")]
        ONLY_SIGNATURE_TEXT_IN_SINGLE_LINE,
        [Description("Lewy i prawy wycentrowany")]
        LewyIPrawyWycentrowany,
        [Description("Wyrównany do lewej")]
        WyrownanyDoLewej
    }
}
