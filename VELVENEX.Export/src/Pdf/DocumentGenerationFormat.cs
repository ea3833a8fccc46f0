/*
 * Enumerates document generation formats, from PDF and text to SVG and LWS, including an Unknown
 * member.
 */
namespace VELVENEX.Export.Pdf
{
    public enum DocumentGenerationFormat
    {
        PDF,
        Text,
        Image,
        Unknown,
        WorkBook,
        Zipx,
        SVG,
        LWS
    }
}
