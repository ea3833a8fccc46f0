// Stand-in for Aspose.Words, written for this project from its callers: the text range of a
// node, with find and replace inside paragraphs and the replacing callback.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words.Fields;
using Aspose.Words.Replacing;

namespace Aspose.Words
{
    public class Range
    {
        readonly Node node;
        internal Range(Node node) { this.node = node; }

        public string Text => node.GetText();

        IEnumerable<Node> All => node is CompositeNode c ? new[] { node }.Concat(c.Descendants()) : new[] { node };






        public int Replace(Regex pattern, string replacement) => Replace(pattern, replacement, new FindReplaceOptions());

        /// <summary>Finds matches inside each paragraph (across its runs) and replaces them, asking the callback first.</summary>
        public int Replace(Regex pattern, string replacement, FindReplaceOptions options)
        {
            int count = 0;
            var paras = node is Paragraph ? new List<Paragraph> { (Paragraph)node } : All.OfType<Paragraph>().ToList();
            foreach (var p in paras)
            {
                int pos = 0;
                while (p.ParentNode != null || p == node)
                {
                    var runs = p.Descendants().OfType<Run>().Where(r => r.ParentParagraph == p).ToList();
                    var text = string.Concat(runs.Select(r => r.Text));
                    if (pos > text.Length) break;
                    var m = pattern.Match(text, pos);
                    if (!m.Success) break;
                    if (m.Length == 0) { pos = m.Index + 1; continue; }
                    // Runs are split before the callback is asked, so the match node always starts
                    // exactly at the match and the offset passed is 0, and the split stays even
                    // when the callback skips or stops. Aspose.Words instead hands the callback
                    // the unsplit run holding the start of the match, with the offset inside that
                    // run.
                    var matched = SplitToRuns(runs, m.Index, m.Length);
                    var args = new ReplacingArgs(m, matched[0], 0, replacement ?? "");
                    var action = options?.ReplacingCallback?.Replacing(args) ?? ReplaceAction.Replace;
                    if (action == ReplaceAction.Stop) return count;
                    if (action == ReplaceAction.Skip) { pos = m.Index + m.Length; continue; }
                    matched[0].Text = args.Replacement ?? "";
                    foreach (var r in matched.Skip(1)) r.Remove();
                    count++;
                    pos = m.Index + (args.Replacement ?? "").Length;
                }
            }
            return count;
        }

        /// <summary>Splits runs so that the given span of the joined text is covered by whole runs.</summary>
        static List<Run> SplitToRuns(List<Run> runs, int start, int length)
        {
            var result = new List<Run>();
            int at = 0, end = start + length;
            foreach (var r0 in runs)
            {
                var r = r0;
                int rs = at, re = at + r.Text.Length;
                at = re;
                if (re <= start || rs >= end) continue;
                if (start > rs)
                {
                    var tail = Split(r, start - rs);
                    rs = start; r = tail;
                }
                if (end < re) Split(r, end - rs);
                result.Add(r);
            }
            return result;
        }

        static Run Split(Run r, int offset)
        {
            var tail = (Run)r.Clone(true);
            tail.Text = r.Text.Substring(offset);
            r.Text = r.Text.Substring(0, offset);
            r.ParentNode.InsertAfter(tail, r);
            return tail;
        }
    }
}
