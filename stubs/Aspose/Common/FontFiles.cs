// Stand-in for Aspose (shared part), written for this project: finds TrueType font files on the
// machine for PDFsharp, by the family names their name tables give, with near substitutes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Aspose
{
    internal sealed class FontFiles : IFontResolver
    {
        static readonly object sync = new object();
        static FontFiles instance;
        readonly Dictionary<string, Dictionary<int, string>> families = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);

        static readonly string[] Serif = { "Times New Roman", "Liberation Serif", "DejaVu Serif", "FreeSerif", "Noto Serif", "Tinos" };
        static readonly string[] Sans = { "Arial", "Liberation Sans", "DejaVu Sans", "FreeSans", "Noto Sans", "Arimo" };
        static readonly string[] Mono = { "Courier New", "Liberation Mono", "DejaVu Sans Mono", "FreeMono", "Noto Sans Mono", "Cousine" };

        /// <summary>Installs the resolver once for the process.</summary>
        internal static void Ensure()
        {
            lock (sync)
            {
                if (instance != null) return;
                instance = new FontFiles();
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = instance;
                else GlobalFontSettings.FallbackFontResolver = instance;
            }
        }

        FontFiles()
        {
            var dirs = new List<string> { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/fonts") };
            foreach (var d in dirs.Where(d => !string.IsNullOrEmpty(d) && Directory.Exists(d)))
            {
                IEnumerable<string> files;
                // Only .ttf files are gathered, so .otf and .ttc collection files in these folders
                // go unused, whereas Aspose's own font sources also read OpenType and TrueType
                // collection files.
                try { files = Directory.EnumerateFiles(d, "*.*", SearchOption.AllDirectories).Where(f => f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase)).ToList(); }
                catch { continue; }
                foreach (var f in files)
                {
                    try
                    {
                        var n = ReadNames(f);
                        if (n == null) continue;
                        if (!families.TryGetValue(n.Item1, out var styles)) families[n.Item1] = styles = new Dictionary<int, string>();
                        var sub = n.Item2.ToLowerInvariant();
                        int key = (sub.Contains("bold") ? 1 : 0) | (sub.Contains("italic") || sub.Contains("oblique") ? 2 : 0);
                        if (!styles.ContainsKey(key) && !sub.Contains("condensed") && !sub.Contains("light")) styles[key] = f;
                    }
                    catch { }
                }
            }
        }

        /// <summary>Family and subfamily from the font's name table.</summary>
        static Tuple<string, string> ReadNames(string file)
        {
            using (var fs = File.OpenRead(file))
            using (var r = new BinaryReader(fs))
            {
                Func<ushort> u16 = () => { var b = r.ReadBytes(2); return (ushort)(b[0] << 8 | b[1]); };
                Func<uint> u32 = () => { var b = r.ReadBytes(4); return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]); };
                u32(); int numTables = u16(); fs.Seek(12, SeekOrigin.Begin);
                uint nameOffset = 0;
                for (int i = 0; i < numTables; i++)
                {
                    var tag = Encoding.ASCII.GetString(r.ReadBytes(4)); u32(); var off = u32(); u32();
                    if (tag == "name") nameOffset = off;
                }
                if (nameOffset == 0) return null;
                fs.Seek(nameOffset, SeekOrigin.Begin);
                u16(); int count = u16(); int strOff = u16();
                string fam = null, sub = null, famMac = null, subMac = null;
                for (int i = 0; i < count; i++)
                {
                    int pid = u16(), eid = u16(), lang = u16(), nid = u16(), len = u16(), off = u16();
                    if (nid != 1 && nid != 2) continue;
                    long back = fs.Position;
                    fs.Seek(nameOffset + strOff + off, SeekOrigin.Begin);
                    var bytes = r.ReadBytes(len);
                    fs.Seek(back, SeekOrigin.Begin);
                    if (pid == 3 && (lang == 0x409 || (nid == 1 ? fam : sub) == null))
                    {
                        var s = Encoding.BigEndianUnicode.GetString(bytes);
                        if (nid == 1) fam = s; else sub = s;
                    }
                    else if (pid == 1)
                    {
                        var s = Encoding.ASCII.GetString(bytes);
                        if (nid == 1) famMac = famMac ?? s; else subMac = subMac ?? s;
                    }
                }
                fam = fam ?? famMac; sub = sub ?? subMac ?? "Regular";
                return fam == null ? null : Tuple.Create(fam, sub);
            }
        }

        static bool IsMono(string f) => f.IndexOf("courier", StringComparison.OrdinalIgnoreCase) >= 0 || f.IndexOf("mono", StringComparison.OrdinalIgnoreCase) >= 0 || f.IndexOf("consol", StringComparison.OrdinalIgnoreCase) >= 0;

        static bool IsSans(string f) => new[] { "arial", "helvetica", "calibri", "verdana", "tahoma", "segoe", "sans", "trebuchet", "century gothic", "lucida" }
            .Any(x => f.IndexOf(x, StringComparison.OrdinalIgnoreCase) >= 0) && f.IndexOf("serif", StringComparison.OrdinalIgnoreCase) < 0;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            int want = (isBold ? 1 : 0) | (isItalic ? 2 : 0);
            var order = new[] { familyName }.Concat(IsMono(familyName) ? Mono : IsSans(familyName) ? Sans : Serif).Concat(Serif).Concat(Sans);
            foreach (var fam in order)
            {
                if (!families.TryGetValue(fam, out var styles) || styles.Count == 0) continue;
                if (styles.TryGetValue(want, out var exact)) return new FontResolverInfo(exact);
                var baseStyle = styles.TryGetValue(want & 1, out var b) ? b : styles.TryGetValue(want & 2, out var i) ? i : styles.TryGetValue(0, out var reg) ? reg : styles.Values.First();
                return new FontResolverInfo(baseStyle, isBold && !(styles.ContainsKey(1) && want == 1), isItalic);
            }
            return new FontResolverInfo(isBold ? "wp:SegoeWPBold" : "wp:SegoeWP", false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            if (faceName == "wp:SegoeWPBold") return PdfSharp.WPFonts.FontDataHelper.SegoeWPBold;
            if (faceName == "wp:SegoeWP") return PdfSharp.WPFonts.FontDataHelper.SegoeWP;
            return File.ReadAllBytes(faceName);
        }

        static readonly Dictionary<string, XFont> cache = new Dictionary<string, XFont>();

        /// <summary>A PDFsharp font with Unicode encoding, cached.</summary>
        internal static XFont Get(string family, double size, bool bold, bool italic)
        {
            Ensure();
            if (size <= 0) size = 1;
            var key = family + "|" + size + "|" + bold + "|" + italic;
            lock (cache)
            {
                if (!cache.TryGetValue(key, out var f))
                {
                    var style = (bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
                    cache[key] = f = new XFont(string.IsNullOrEmpty(family) ? "Times New Roman" : family, size, style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
                }
                return f;
            }
        }

        static XGraphics measure;

        internal static double Width(string text, XFont font)
        {
            lock (sync)
            {
                measure = measure ?? XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return measure.MeasureString(text, font).Width;
            }
        }
    }
}
