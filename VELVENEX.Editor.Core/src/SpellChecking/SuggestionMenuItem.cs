/*
 * Context-menu button that puts one spelling suggestion in place of a document range when clicked.
 * Under tracked changes, text already marked as added is replaced and marked added again;
 * otherwise the original text is marked deleted, and the suggestion is inserted after it and
 * marked added.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor;

namespace VELVENEX.Editor.Core.SpellChecking
{
    internal class SuggestionMenuItem : BarButtonItem
    {
        /// <summary>
        /// Must be set before the item is clicked, because the click handler reads it.
        /// </summary>
        public LegislatorEditor Editor { get; set; }

        readonly Document document;
        readonly DocumentRange range;

        public SuggestionMenuItem(BarManager manager, Document document, string suggestion, DocumentRange range)
          : base(manager, suggestion)
        {
            this.document = document;
            this.range = range;
            ItemClick += new ItemClickEventHandler(SuggestionMenuItem_ItemClick);
        }

        private void SuggestionMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (Editor.TrackingChanges)
                {
                    Editor.BeforeMarkAs(null);
                }

                // Rebuilds the range from the stored start and length, so the edit works on a
                // fresh range in the current document.
                DocumentRange range = document.CreateRange(this.range.Start.ToInt(), this.range.Length);

                if (Editor.IsNotNull() && Editor.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                {
                    if (RangeIsAdded(range))
                    {
                        int start = range.Start.ToInt();
                        document.Replace(range, this.Caption);
                        // The added length is the caret minus start, relying on Replace leaving
                        // the caret after the new text; for example, start 10 and caret 17 mark
                        // seven characters.
                        Editor.MarkAsAdded(document.CreateRange(start, document.CaretPosition.ToInt() - start), null);
                        return;
                    }

                    this.Editor.MarkAsDeleted(range, null);

                    document.CaretPosition = range.End;
                    int start2 = document.CaretPosition.ToInt();
                    document.InsertText(document.CaretPosition, this.Caption);
                    Editor.MarkAsAdded(document.CreateRange(start2, document.CaretPosition.ToInt() - start2), null);
                    return;
                }

                document.Replace(range, this.Caption);
            }
            finally
            {
                if (Editor.TrackingChanges) Editor.AfterMarkAs(null);
            }
        }

        private bool RangeIsAdded(DocumentRange range)
        {
            bool result = false;
            // Character properties are read between BeginUpdateCharacters and EndUpdateCharacters,
            // which must stay paired.
            CharacterProperties props = document.BeginUpdateCharacters(range);

            if (props.ForeColor.IsAdded(props.Underline.HasValue && props.Underline.Value != UnderlineType.None))
            {
                result = true;
            }
            document.EndUpdateCharacters(props);

            return result;
        }
    }
}
