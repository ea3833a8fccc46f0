using System;
using System.IO;

namespace VELVENEX.Export.XSP.DocumentElements.ReferenceElements
{
    /// <summary>
    /// Element 'Link'.
    /// </summary>
    public static class Link
    {
        /// <summary>
        /// Typ MIME pliku o podanym rozszerzeniu (np. ".pdf"), według formatów plików z Solmeren.Common;
        /// nieznane rozszerzenie daje "application/octet-stream".
        /// </summary>
        public static string GetContentType(string extension)
        {
            return extension.GetEnumByDescription<FileFormats>().GetContentType();
        }
    }
}
