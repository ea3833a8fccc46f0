using DevExpress.XtraEditors;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    /// <summary>
    /// The full text and the former Tag of a label whose shown text ShrinkText shortened; the
    /// label keeps it as its Tag.
    /// </summary>
    public class LabelControlText
    {
        public string Text { get; set; }

        public object Tag { get; set; }
    }

    public static class LabelControlExtensions
    {
        /// <summary>
        /// Cuts the label's text to what fits its width in the given number of rows, ending it with
        /// "...". The first call keeps the full text and the label's Tag in a LabelControlText as
        /// the new Tag, so later calls (after a resize) start again from the full text. HTML tags
        /// of the text are not counted and an open bold tag is closed.
        /// </summary>
        public static void ShrinkText(this LabelControl label, int rowsLimit = 1)
        {
            var labelText = label.Tag as LabelControlText;
            if (labelText == null)
            {
                labelText = new LabelControlText() { Text = label.Text, Tag = label.Tag };
                label.Tag = labelText;
            }

            var original = labelText.Text ?? string.Empty;
            int width = label.Width - label.Padding.Horizontal;
            if (width <= 0 || TextRenderer.MeasureText(stripTags(original), label.Font).Width <= width * rowsLimit)
            {
                label.Text = original;
                return;
            }

            var text = string.Empty;
            bool inTag = false;
            foreach (var ch in original)
            {
                if (ch == '<') inTag = true;
                text += ch;
                if (inTag)
                {
                    if (ch == '>') inTag = false;
                    continue;
                }
                if (TextRenderer.MeasureText(stripTags(text) + "...", label.Font).Width >= width * rowsLimit)
                    break;
            }

            if (Regex.Matches(text, "<b>").Count > Regex.Matches(text, "</b>").Count)
                text += "</b>";
            label.Text = text + "...";
        }

        private static string stripTags(string text)
        {
            return Regex.Replace(text, "<[^>]*>", string.Empty);
        }
    }
}
