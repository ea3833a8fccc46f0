namespace System
{
    public static class StringSplitHalfExtensions
    {
        /// <summary>
        /// Splits the text in two at the space nearest its middle (the space itself dropped).
        /// Returns null when the text has no space to split at.
        /// </summary>
        public static string[] SplitHalf(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var middle = text.Length / 2;
            var before = text.LastIndexOf(' ', middle);
            var after = text.IndexOf(' ', middle);
            int at;
            if (before < 0 && after < 0)
                return null;
            else if (before < 0)
                at = after;
            else if (after < 0)
                at = before;
            else
                at = middle - before <= after - middle ? before : after;
            return new[] { text.Substring(0, at), text.Substring(at + 1) };
        }
    }
}
