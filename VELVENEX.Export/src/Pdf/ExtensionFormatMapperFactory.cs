/*
 * Maps a file extension to a DocumentGenerationFormat by exact string match, returning Unknown for
 * anything not listed.
 */
namespace VELVENEX.Export.Pdf
{
    public class ExtensionFormatMapperFactory
    {
        public DocumentGenerationFormat GetDocumnetGenerationFormat(string ext)
        {
            // Matching is case-sensitive and expects no leading dot. "pdf" gives PDF, but "PDF" or
            // ".pdf" fall through to Unknown, and so does null, which matches no case.
            switch (ext)
            {
                case "pdf":
                    {
                        return DocumentGenerationFormat.PDF;

                    }

                // Spreadsheet extensions map to WorkBook, and the word-processing and plain-text
                // group below maps to Text.
                case "ods":
                case "xls":
                case "xlsx":
                    return DocumentGenerationFormat.WorkBook;

                case "doc":
                case "docx":
                case "rtf":
                case "html":
                case "odt":
                case "txt":
                    return DocumentGenerationFormat.Text;
                case "jpg":
                case "jpeg":
                case "png":
                case "gif":
                case "bmp":
                case "tif":
                case "tiff":
                case "wmf":
                case "emf":
                case "ico":
                    return DocumentGenerationFormat.Image;
                case "zipx":
                    return DocumentGenerationFormat.Zipx;
                case "svg":
                    return DocumentGenerationFormat.SVG;
                case "lws":
                    return DocumentGenerationFormat.LWS;

            }

            return DocumentGenerationFormat.Unknown;
        }
    }
}
