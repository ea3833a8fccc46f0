/*
 * GetStyle uses one static cache shared by all callers. The cache is tied to a single Document and
 * emptied whenever a different one is passed, so switching back and forth between two documents
 * rebuilds it on each switch. ClearStyles drops both the cache and the document reference.
 */
using System.Collections.Generic;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Extensions
{
    /// <summary>
    /// Finds the document style named by a JaltavelStyles value's Description; looked-up styles
    /// are cached per document until ClearStyles.
    /// </summary>
    public static class JaltavelStylesExtensions
    {
        private static readonly Dictionary<JaltavelStyles, Style> styles = new Dictionary<JaltavelStyles, Style>();
        private static Document stylesDocument;

        public static Style GetStyle(this JaltavelStyles style, Document doc)
        {
            if (style == JaltavelStyles.NONE || doc == null)
                return null;
            // Documents are compared by reference, so a newly loaded copy of the same file counts
            // as a different document.
            if (stylesDocument != doc)
            {
                styles.Clear();
                stylesDocument = doc;
            }
            if (!styles.TryGetValue(style, out Style documentStyle))
            {
                // Whatever the indexer returns for the name is cached, so a name is looked up at
                // most once per document.
                documentStyle = doc.Styles[style.GetDescription()];
                styles[style] = documentStyle;
            }
            return documentStyle;
        }

        public static void ClearStyles()
        {
            styles.Clear();
            stylesDocument = null;
        }
    }
}
