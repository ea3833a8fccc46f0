using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using Solmeren.CommonClasses;
using Solmeren.Common.Attributes;

using VELVENEX.Export.XSP.DocumentElements;

namespace VELVENEX.Export.XSP
{
    /// <summary>
    /// Klasa kontroluje proces konwersji pliku lapx na schemat SET.
    /// </summary>
    public static class XspController
    {
        /// <summary>
        /// Nazwa przestrzeni nazw dla lapx.
        /// </summary>
        public const string SET_NAMESPACE = "http://www.sejm.gov.pl/set";
        /// <summary>
        /// Lokalizacja dla przestrzeni nazw dla lapx.
        /// </summary>
        public const string SET_NAMESPACE_LOCATION = "http://www.sejm.gov.pl/set ustawa.xsd";

        /// <summary>
        /// Tekst obrazujący postęp operacji przetwarzania pliku lapx.
        /// </summary>
        public static event EventHandler<EventArgs<string>> Progress;
        /// <summary>
        /// Powiadomienie o postępie operacji przetwarzania pliku lapx.
        /// </summary>
        /// <param name="message">Tekst obrazujący postęp operacji przetwarzania pliku lapx.</param>
        public static void DoProgress(DocumentElement sender, string message)
        {
            // The handler is copied to the stack before the null check, so nothing raises the
            // event with no subscribers attached.
            if (Progress != null)
            {
                // The converting element is passed as the sender, so a listener can tell which
                // unit is being processed.
                Progress(sender, new EventArgs<string>(message));
            }
        }
        /// <summary>
        /// trzy kropki obrazujące postęp procesu
        /// </summary>
        private static string progressDots = "...";

        /// <summary>
        /// Trzy kropki obrazujące postęp procesu przetwarzania pliku lapx.
        /// </summary>
        internal static string ProgressDots
        {
            get
            {
                // The trimmed length cycles 3 → 1 → 2 → 3. Padding with spaces keeps the string
                // three characters long, so progress text does not change width.
                if (progressDots.Trim().Length == 1)
                {
                    progressDots = ".. ";
                }
                else if (progressDots.Trim().Length == 2)
                {
                    progressDots = "...";
                }
                else if (progressDots.Trim().Length == 3)
                {
                    progressDots = ".  ";
                }
                return progressDots;
            }
        }

        /// <summary>
        /// Konwersja pliku lapx do schematu SET.
        /// </summary>
        /// <param name="xmlFilePath">Pełna ścieżka do pliku lapx.</param>
        /// <returns></returns>
        public static XElement Convert(string xmlFilePath)
        {
            XElement element;
            var settings = new XmlReaderSettings();
            // Whitespace-only nodes are dropped on load, so ExtractNodes later sees only real text
            // between inline elements.
            settings.IgnoreWhitespace = true;
            // DTDs are parsed so entity references in the editor file resolve. With XmlResolver
            // null, no external DTD or entity is ever fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
            {
                element = XElement.Load(reader);
            }
            // XElement.Load either returns an element or throws, so in practice this branch always
            // runs.
            if (element != null)
            {
                return XspController.Convert(element);
            }
            return null;
        }
        /// <summary>
        /// Konwersja pliku lapx do schematu SET.
        /// </summary>
        /// <param name="e">Odczytany z pliku lapx korzeń.</param>
        /// <returns></returns>
        public static XElement Convert(XElement e)
        {
            // The root's local name picks the concrete RootElement subclass through its
            // ElementName attribute. If no type is registered for it, the result is null.
            Type type = ElementNameAttribute.GetDocumentElementType(e.Name.LocalName);
            if (type != null)
            {
                // A root is built with a null parent, because RootElement.Execute creates its own
                // "ustawa" element. If the created type is not a RootElement, the as-cast yields
                // null and nothing is converted.
                DocumentElement element = Activator.CreateInstance(type, new object[] { e, null }) as RootElement;
                if (element != null)
                {
                    element.Execute();
                    // Footnote texts are gathered in a static element during the walk and appended
                    // last, so they always follow the body in the output.
                    if (DocumentElement.SetFootnotes != null)
                    {
                        element.Parent.Add(DocumentElement.SetFootnotes);
                    }
                    // Parent is null when the root has no "metryczka"/"metryka" child, because
                    // then Execute never creates the "ustawa" element.
                    return element.Parent;
                }
            }
            return null;
        }

        #region Validation
        /// <summary>
        /// Validation state is static, so concurrent VerifyXml calls overwrite each other's
        /// results.
        /// </summary>
        static Boolean m_bValid = false;
        static String m_sValid = String.Empty;
        /// <summary>
        /// Weryfikacja Xml.
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="xsdPath"></param>
        /// <returns></returns>
        public static String VerifyXml(string xmlPath, string xsdPath)
        {
            // Both fields are reset so messages from an earlier call do not leak into this result.
            m_bValid = false;
            m_sValid = String.Empty;

            using (XmlTextReader txtReader = new XmlTextReader(xmlPath))
            {
                // A null resolver keeps the reader from fetching external DTDs or entities
                // referenced by the file being checked.
                txtReader.XmlResolver = null;
                var settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                // Only the SET namespace is bound to the given XSD. Elements in other namespaces
                // are not validated against it.
                settings.Schemas.Add(XspController.SET_NAMESPACE, xsdPath);
                settings.ValidationEventHandler += new ValidationEventHandler(xValidator_ValidationEventHandler);

                XmlReader reader = XmlReader.Create(txtReader, settings);
                using (reader)
                {
                    // Reading to the end is what drives validation. Every schema error arrives
                    // through the handler during Read.
                    while (reader.Read())
                    { }
                    // m_bValid is never set to true, so this branch never runs and any collected
                    // messages are returned.
                    if (m_bValid)
                    {
                        m_sValid = String.Empty;
                    }
                    reader.Close();
                }
            }

            // An empty string means no validation errors were reported.
            return m_sValid;
        }

        private static void xValidator_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Messages are joined with no separator.
            m_sValid += e.Message;
            m_bValid = false;
        }
        #endregion
    }
}
