/*
 * Keeps one XML file as a flat store of named settings. The constructor loads the file into a root
 * element, first creating it with an empty root if it does not exist. GetConfigElement reads the
 * text of a direct child. SetOrReplaceConfigElement changes the tree in memory and saves the whole
 * file at once.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common;

namespace Solmeren.CommonClasses {
    public class ConfigService {
        #region [MEMBERs]

        XElement configFile;
        FileInfo configPathInfo;

        #endregion
        #region [CONSTRUCTOR]

        /// <summary>
        /// A null or empty path is rejected with ValidationException before any file access.
        /// </summary>
        public ConfigService(string path) {
            if (string.IsNullOrEmpty(path)) {
                throw new ValidationException("Brak ścieżki do pliku konfiguracyjnego!");
            }
            this.configPathInfo = new FileInfo(path);
            this.Initialize();
        }

        #endregion
        #region [PUBLIC METHODs]

        public string GetConfigElement(string name) {
            if (this.configFile == null) {
                return string.Empty;
            }
            try {
                // A missing child makes Element return null, so reading Value throws; the catch
                // logs the name at debug level and returns an empty string.
                return this.configFile.Element(name).Value.ToString();
            }
            catch {
                SolmerenLogger.Log(ErrorLevels.Debug, "Brak wpisu w pliku konfoguracyjnym: " + name);
                return string.Empty;
            }
        }

        /// <summary>
        /// Only direct children of the root are looked up or created, and every call rewrites the
        /// file.
        /// </summary>
        public void SetOrReplaceConfigElement(string name, string value) {
            var element = this.configFile.Element(name);
            if (element == null) {
                element = new XElement(name);
                this.configFile.Add(element);
            }
            element.Value = value;
            this.configFile.Save(this.configPathInfo.FullName);
        }

        #endregion
        #region [PRIVATE METHODs]

        void Initialize() {            
            if (this.configPathInfo.Exists) {
                SolmerenLogger.Log(ErrorLevels.Debug, "Odczyt!");
                this.configFile = XElement.Load(this.configPathInfo.FullName);
            }
            else {
                SolmerenLogger.Log(ErrorLevels.Debug, "Tworzymy nowy konfig!");
                // AppendText creates the missing file; the two lines give a declaration and an
                // empty root that XElement.Load can parse.
                using (StreamWriter trackerFile = File.AppendText(this.configPathInfo.FullName)) {
                    trackerFile.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    trackerFile.WriteLine("<root />");
                }

                // A FileInfo keeps its cached Exists value, so a new one is needed; with the old
                // one Exists would stay false and the recursion would not end.
                this.configPathInfo = new FileInfo(this.configPathInfo.FullName);
                this.Initialize();
            }
        }

        #endregion
    }
}
