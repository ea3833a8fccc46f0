// Stand-in for Aspose.Words, written for this project from its callers: loading options,
// find and replace callbacks, settings, licence and the namespaces callers only name in using lines.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Aspose.Words.Loading
{
    public class LoadOptions
    {
        public LoadOptions() { }
        public LoadFormat LoadFormat { get; set; } = LoadFormat.Auto;
    }
}

namespace Aspose.Words.Replacing
{
    public enum ReplaceAction { Replace, Skip, Stop }

    public interface IReplacingCallback
    {
        ReplaceAction Replacing(ReplacingArgs args);
    }

    public class ReplacingArgs
    {
        internal ReplacingArgs(Match match, Node matchNode, int matchOffset, string replacement)
        {
            Match = match; MatchNode = matchNode; MatchOffset = matchOffset; Replacement = replacement;
        }
        public Match Match { get; }
        public Node MatchNode { get; }
        public int MatchOffset { get; }
        public string Replacement { get; set; }
    }

    public class FindReplaceOptions
    {
        public FindReplaceOptions() { }
        public FindReplaceOptions(IReplacingCallback replacingCallback) { ReplacingCallback = replacingCallback; }
        public IReplacingCallback ReplacingCallback { get; set; }
    }
}

namespace Aspose.Words.Settings
{
    public enum MsWordVersion { Word2000, Word2002, Word2003, Word2007, Word2010, Word2013, Word2016, Word2019 }
}

namespace Aspose.Words.Layout
{
    /// <summary>Namespace the callers name in a using line; nothing in it is called.</summary>
    internal static class LayoutNamespace { }
}

namespace Aspose.Words.Reporting
{
    /// <summary>Namespace the callers name in a using line; nothing in it is called.</summary>
    internal static class ReportingNamespace { }
}

namespace Aspose.Words.Lists
{
    /// <summary>Namespace the callers name in a using line; nothing in it is called.</summary>
    internal static class ListsNamespace { }
}

namespace Aspose.Words.Drawing.Ole
{
    /// <summary>Namespace the callers name in a using line; nothing in it is called.</summary>
    internal static class OleNamespace { }
}

namespace Aspose.Words
{
    /// <summary>
    /// Licence of the library: it reads what it is handed and keeps it; this build has no check
    /// that a licence could pass or fail.
    /// </summary>
    public class License
    {
        internal byte[] Data { get; private set; }

        public void SetLicense(string licenseName) => Data = File.ReadAllBytes(licenseName);

        public void SetLicense(Stream stream)
        {
            var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray();
        }
    }
}
