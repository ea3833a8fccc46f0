/*
 * Loads a CSS stylesheet from an embedded resource, parses it into sheet, class-block and
 * declaration objects, lets callers look up, replace, add or remove parts, and writes it back out
 * as text. HtmlStyleSheet splits the resource on '}', each StyleClass splits its block body on
 * ';', and each StyleSheetItem splits one declaration at its first ':'. Saving runs the other way:
 * each item's Style is wrapped by its class's Style, and the sheet joins the class blocks. Parse
 * errors at every level are caught and leave the affected object partly or wholly unset, and
 * pieces left without a name are dropped from the output.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Solmeren.Zipx.Properties;
using System;
using System.IO;

namespace Solmeren.Zipx.Package.RootElements.HtmlFiles
{
	#region HtmlStyleSheet

	public sealed class HtmlStyleSheet
    {
        public const string STYLESHEET = "StyleSheet.css";

        private List<StyleClass> _Items;

        #region Properties

        public ReadOnlyCollection<StyleClass> Items
        {
            // Wraps the live list, so changes made through the indexers show through an instance
            // already handed out.
            get { return _Items == null ? null : _Items.AsReadOnly(); }
        }

        public StyleClass this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// Returns the first class whose Name matches exactly (case-sensitive), or null; the setter
        /// replaces only that first match and does nothing when none exists, so it cannot add a
        /// class.
        /// </summary>
        public StyleClass this[string name]
        {
            get
            {
                var e = _Items.Where(xe => xe.Name == name);
                return e.Count() > 0 ? e.First() : null;
            }
            set
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].Name == name) { _Items[i] = value; return; }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlStyleSheet"/> class.
        /// </summary>
        public HtmlStyleSheet()
        {
            // An exception here is swallowed, keeping whatever classes were added before it.
            try
            {
                _Items = new List<StyleClass>();

                var rStylesheet = Resources.stylesheet;
                // Each '}' ends a block and is put back for StyleClass: "a { color: red; }\r\n"
                // yields "a { color: red; " and "\r\n", rebuilt as "a { color: red;  }" and "\r\n
                // }"; the second has no '{', so its Name stays null and Save leaves it out.
                var styles = rStylesheet.Split(new[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var style in styles) _Items.Add(new StyleClass(style + " }"));
            }
            catch
            { }
        }

        #endregion

        #region Public Methods

        public void Save(string filePath)
        {
            var content = string.Empty;
            // Classes whose Style is null are skipped; WriteAllText overwrites any existing file.
            foreach (var css in Items) { if (css.Style != null) content += css.Style; }

            File.WriteAllText(filePath, content, Encoding.UTF8);
        }

        #endregion
    }

    #endregion

    #region StyleClass

    /// <summary>
    /// One selector block: Name is the text before '{', and Items holds its declarations in source
    /// order.
    /// </summary>
    public sealed class StyleClass
    {
        #region Private Fields

        private List<StyleSheetItem> _Items;
        /// <summary>
        /// Raw block text as passed in; Style builds its output from Name and Items, not from this.
        /// </summary>
        private string _style;

        #endregion
        
        #region Properties

        public string Name { get; private set; }

        public ReadOnlyCollection<StyleSheetItem> Items
        {
            get { return _Items == null ? null : _Items.AsReadOnly(); }
        }

        public string Style
        {
            get 
            {
                var s = string.Empty;
                try
                {
                    // A nameless class renders as null rather than an empty block, which is what
                    // lets Save drop it.
                    if (string.IsNullOrEmpty(Name)) return null;
                    s += Name + " {\r\n";
                    // Items whose Style is null are omitted; Name "a" with one item gives "a
                    // {\r\n\tcolor: red;\r\n}\r\n".
                    foreach (var i in Items) { if (i.Style != null) { s += "\t" + i.Style + ";\r\n"; } }
                    s += "}\r\n";
                }
                catch
                { }
                return s; 
            }
        }

        #endregion

        #region Constructors

        private StyleClass()
        {
            _Items = new List<StyleSheetItem>();
        }

        public StyleClass(string style) : this()
        {
            _style = style;

            try
            {
                if (!string.IsNullOrEmpty(_style))
                {
                    // Takes everything before the first '{', trimmed; with no '{' IndexOf returns
                    // -1, Substring throws, and the catch leaves Name null.
                    this.Name = _style.Substring(0, _style.IndexOf('{')).Remove("{").Trim();
                    var parameters = _style.CutBetween("{", "}");

                    // Splitting on ';' can leave a whitespace-only last piece such as " "; it has
                    // no ':', so its item keeps null Name and Value and Style skips it.
                    var ps = parameters.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var p in ps) _Items.Add(new StyleSheetItem(p));
                }
            }
            catch
            { }
        } 

        #endregion

        #region Indexers

        public StyleSheetItem this[int index]
        {
            get { return _Items[index]; }
            set { _Items[index] = value; }
        }

        /// <summary>
        /// Same lookup and replace rules as the sheet's name indexer: first exact match, no insert
        /// on a miss.
        /// </summary>
        public StyleSheetItem this[string name]
        {
            get
            {
                var e = _Items.Where(xe => xe.Name == name);
                return e.Count() > 0 ? e.First() : null;
            }
            set
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    if (_Items[i].Name == name) { _Items[i] = value; return; }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stored through the same "name: value" parsing as parsed items; only the first ':'
        /// separates the name from the value.
        /// </summary>
        public void Add(string name, string value)
        { _Items.Add(new StyleSheetItem(name + ": " + value)); }

        /// <summary>
        /// Removes the first entry equal to item, which is reference equality because
        /// StyleSheetItem does not override Equals.
        /// </summary>
        public void Remove(StyleSheetItem item) { _Items.Remove(item); }

        /// <summary>
        /// Removes every item with that name, not only the first.
        /// </summary>
        public void Remove(string name) { _Items.RemoveAll(n => n.Name == name); }

        #endregion
    }


    #endregion

    #region StyleSheetItem

    public sealed class StyleSheetItem
    {
        private string _style;

        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Null when either part is missing, which is how unparsed items are left out of
        /// StyleClass.Style.
        /// </summary>
        public string Style
        {
            get 
            {
                try { return Name == null || Value == null ? null : Name + ": " + Value; }
                catch { }
                return string.Empty;
            }
        }

        private StyleSheetItem()
        { }

        public StyleSheetItem(string style) : this()
        {
            try
            {
                _style = style;
                // Count 2 splits only at the first ':', so "background: url(a:b)" gives Name
                // "background" and Value "url(a:b)"; text without ':' leaves one element,
                // parameter[1] throws, and both properties stay null.
                var parameter = _style.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                var name = parameter[0].Trim();
                var value = parameter[1].Trim();

                Name = name;
                Value = value;
            }
            catch
            {

            }
        }
    }

	#endregion
}
