/*
 * Keeps a single process-wide list of autocorrect entries, each a text to replace, its replacement
 * and a bold flag, plus two flags, and stores them in an XML file. Create builds the one instance
 * on its first call and loads the file, first writing a bare root element when the path is set but
 * the file is missing. Later calls return that same instance. Callers change the in-memory list
 * through AddItem or SetItems and look entries up with Find, and nothing reaches disk until Save
 * rewrites the whole file from the list and flags.
 */
using VELVENEX.Editor.Common.SpellCheck;
using VELVENEX.Editor.SpellCheck.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Editor.SpellCheck {
    public sealed class AutoCorrectController : IAutoCorrectController {
        #region Constants

        /// <summary>
        /// These are the names of the root's attributes, the root and item elements, and each
        /// item's children and attribute in the XML file, and load and save must agree on them.
        /// </summary>
        private const string ENABLED = "enabled";
        private const string USE_SPELLCHECKER = "use-spellchecker";
        private const string AUTOCORRECT = "autocorrect";
        private const string ITEM = "item";
        private const string TEXT = "text";
        private const string REPLACE = "replace-with";
        private const string ISBOLD = "is-bold";

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from Create, which starts with an empty list.
        /// </summary>
        private AutoCorrectController() {
            _list = new List<IAutoCorrectItem>();
        }

        #endregion

        #region Properties

        public static AutoCorrectController Controller { get; private set; }

        /// <summary>
        /// Gets or sets whether autocorrection is enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets whether spellchecker suggestions are used
        /// </summary>
        public bool UseSpellCheckerSuggestions { get; set; }

        /// <summary>
        /// Gets the autocorrect file
        /// </summary>
        public string AutoCorrectFilePath { get; private set; }

        private List<IAutoCorrectItem> _list;
        public IAutoCorrectItem[] Items {
            get {
                // Returns a copy, so changing the array does not change the list.
                return _list.ToArray();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Once Controller is set, the fileName of later calls is ignored.
        /// </summary>
        public static IAutoCorrectController Create(string fileName) {
            if (Controller == null) {
                Controller = new AutoCorrectController();
                Controller.LoadAutoCorrectFile(fileName);
            }
            return Controller;
        }

        public void SetItems(List<IAutoCorrectItem> items) {
            // Keeps the caller's list itself, so later AddItem calls also change that list.
            _list = items;
        }

        /// <summary>
        /// Loads the autocorrect list from an XML file 
        /// </summary>
        /// <param name="fileName">The autocorrect file name</param>
        private IAutoCorrectController LoadAutoCorrectFile(string fileName) {
            AutoCorrectFilePath = fileName;
            if (!string.IsNullOrEmpty(AutoCorrectFilePath) && File.Exists(AutoCorrectFilePath)) {
                loadAutoCorrectFile();
            }
            else {
                // With an empty path no file is created and the load below finds nothing, which
                // leaves the list empty and both flags false.
                if (!string.IsNullOrEmpty(AutoCorrectFilePath)) {
                    this.createAutoCorrectFile();
                }
                loadAutoCorrectFile();
            }
            return this;
        }

        /// <summary>
        /// Updates the replacement of an existing entry with the same text; when no entry
        /// matches, a new entry is added.
        /// </summary>
        public void AddItem(string text, string replaceWith) {
            var query = from xe in _list 
                        where xe.Text == text 
                        select xe;
            // Matching uses string ==, so it is exact and case-sensitive: "teh" and "Teh" are
            // separate entries.
            if (query.Count() > 0) {
                var item = query.First() as AutoCorrectItem;
                item.ReplaceWith = replaceWith;
            }
            else {
                // New entries start with IsBold false.
                _list.Add(new AutoCorrectItem() { Text = text, ReplaceWith = replaceWith });
            }
        }

        /// <summary>
        /// Saves the autocorrect file
        /// </summary>
        public void Save() {
            this.save();
        }

        public IAutoCorrectItem Find(string text) {
            var query = from xe in _list where xe.Text == text select xe;
            if (query.Count() > 0) {
                return query.First();
            }
            return null;
        }

        public static void ShowAutoCorrectOptionDialog(string fileName)  {
            using (AutoCorrectOptionsForm dlg = new AutoCorrectOptionsForm(fileName)) {
                // Changes are written only when the dialog closes with OK.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    dlg.Save();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads and parses the XML file
        /// </summary>
        private void loadAutoCorrectFile() {
            if (File.Exists(AutoCorrectFilePath)) {
                XElement root = XElement.Load(AutoCorrectFilePath);
                // A missing attribute defaults to true, and a present one must read "true" or
                // "false" in any letter case, or Convert.ToBoolean throws.
                this.Enabled = root.Attribute(ENABLED)!= null ? Convert.ToBoolean(root.Attribute(ENABLED).Value) : true;
                this.UseSpellCheckerSuggestions = root.Attribute(USE_SPELLCHECKER) != null ? Convert.ToBoolean(root.Attribute(USE_SPELLCHECKER).Value) : true;
                // Every child of the root is read as an entry, whatever its name, and each needs
                // text and replace-with children, since Element returns null for a missing one.
                // Entries are appended, not merged, so duplicates in the file stay duplicates and
                // Find returns the first.
                foreach (var item in root.Elements()) {
                    _list.Add(new AutoCorrectItem() { 
                        Text = item.Element(TEXT).Value,
                        ReplaceWith = item.Element(REPLACE).Value,
                        IsBold  = item.Attribute(ISBOLD) != null ? Convert.ToBoolean(item.Attribute(ISBOLD).Value) : false
                    });
                }
            }
        }

        private void createAutoCorrectFile() {
            XElement root = new XElement(AUTOCORRECT, new XAttribute(ENABLED, this.Enabled), new XAttribute(USE_SPELLCHECKER, this.UseSpellCheckerSuggestions));
            root.Save(AutoCorrectFilePath);
        }

        /// <summary>
        /// Saves new items added or edited within the controller
        /// </summary>
        private void save() {
            XElement root = new XElement(AUTOCORRECT, new XAttribute(ENABLED, this.Enabled), new XAttribute(USE_SPELLCHECKER, this.UseSpellCheckerSuggestions));
            foreach (var item in _list) {
                // XAttribute writes the bool as "true" or "false", which the loader reads back.
                root.Add(new XElement(ITEM, new XElement(TEXT, new XText(item.Text)), new XElement(REPLACE, new XText(item.ReplaceWith)), new XAttribute(ISBOLD, item.IsBold)));
            }
            root.Save(AutoCorrectFilePath);
        }

        #endregion
    }
}
