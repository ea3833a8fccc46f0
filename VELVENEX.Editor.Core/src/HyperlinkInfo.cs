using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core
{
    /// <summary>
    /// Klasa przechowująca dane hiperłącza dokumentu wraz z jego tekstem.
    /// </summary>
    public class HyperlinkInfo : Hyperlink
    {
        public string Anchor { get; set; }
        public string NavigateUri { get; set; }
        public DocumentRange Range { get; set; }
        public string Target { get; set; }
        public string ToolTip { get; set; }
        public bool Visited { get; set; }
        public string Text { get; set; }
        public bool TitleFootNote { get; set; }

        /// <summary>
        /// Hidden so every instance is built from a document hyperlink.
        /// </summary>
        private HyperlinkInfo()
        {
        }

        /// <summary>
        /// Tworzy obiekt na podstawie hiperłącza dokumentu.
        /// </summary>
        /// <param name="hyperlink">Hiperłącze dokumentu.</param>
        /// <param name="document">Dokument z którego pobierany jest tekst hiperłącza.</param>
        /// <param name="titleFootNote">Czy hiperłącze jest przypisem tytułu.</param>
        public HyperlinkInfo(Hyperlink hyperlink, Document document, bool titleFootNote)
        {
            Anchor = hyperlink.Anchor;
            NavigateUri = hyperlink.NavigateUri;
            // The range is kept as a reference to the document's live range, not a position copy.
            Range = hyperlink.Range;
            Target = hyperlink.Target;
            ToolTip = hyperlink.ToolTip;
            Visited = hyperlink.Visited;
            TitleFootNote = titleFootNote;
            // Text is read once at construction and trimmed; later edits to the hyperlink do not
            // update it.
            Text = RangeExtensions.ToString(hyperlink.Range, document);
        }
    }
}
