using System;
using System.IO;

using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit;

using NHunspell;
using VELVENEX.Editor.Common.SpellCheck;
namespace VELVENEX.Editor.SpellCheck
{ 
        /// <summary>
        /// Unlike the autocorrect controller, every call to GetSpellChecker builds a new instance.
        /// </summary>
        public class HunspellController
        {
            #region Events

            public event EventHandler DictionariesLoaded;

            #endregion

            #region Properties
            
            /// <summary>
            /// Gets or sets an instance of an implemented spell checker using NHunspell
            /// </summary>
            public IHunspellChecker SpellChecker { get; private set; }

            /// <summary>
            /// Gets the instance of the control that holds the document
            /// </summary>
            public RichEditControl Control { get; private set; }

            #endregion

            #region Constructors

            private HunspellController() { }

            #endregion

            /// <summary>
            /// Gets an instance of the SpellChecker
            /// </summary>
            /// <param name="control">The control reference</param>
            /// <returns>An instance of the SpellChecker</returns>
            public static HunspellController GetSpellChecker(RichEditControl control) {
                HunspellController ctrl = new HunspellController();
                ctrl.Control = control;
                ctrl.initializeDictionary();
                return ctrl;
            }


            /// <summary>
            /// Initializes spellchecker, creating the local folder used for its dictionaries
            /// </summary>
            private void initializeDictionary() {
                // Dictionaries live under the per-user local application data folder, in
                // VELVENEX\SpellCheck.
                string localLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");
                if (!Directory.Exists(localLocation)) {
                    Directory.CreateDirectory(localLocation);
                }
                string spellCheckLocation = Path.Combine(localLocation, "SpellCheck");
                if (!Directory.Exists(spellCheckLocation)) {
                    Directory.CreateDirectory(spellCheckLocation);
                }
                this.SpellChecker = new HunspellChecker(spellCheckLocation, this.Control);

                // Raised from inside GetSpellChecker, before the caller gets the instance back, so
                // no handler can be attached in time and the event never fires here.
                if (DictionariesLoaded != null) {
                    DictionariesLoaded(this, new EventArgs());
                }
            }
        }
}
