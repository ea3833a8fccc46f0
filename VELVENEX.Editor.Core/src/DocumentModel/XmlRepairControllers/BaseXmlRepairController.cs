using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Zawiera bazowe klasy i metody wykorzystywane przez wszystkie klasy reperujące Xml-a.
    /// Sprawdza aktualny postęp operacji i raportuje postęp na bieżąco.
    /// </summary>
    /// <remarks>
    /// Contains basic classes and methods used by all classes repairing Xml's. 
    /// Sequences through every step and reports on process of xml generating.
    /// </remarks>
    internal abstract class BaseXmlRepairController : IDisposable
    {
        protected const string INITIALIZED_XML_TEXT = "Trwa przygotowanie pliku XML do wyświetlenia.\r\n";

        #region Protected Properties

        /// <summary>
        /// Callback służący do informowania komponentu zewnętrznego o postępie reperowania xml-a.
        /// Używa się go do informowania użytkownika o postępie wykonywania operacji.
        /// </summary>
        /// <remarks>
        /// callback used to track progress of repairing the xml. It's used to report on progress of generating and repairing xml to the user.
        /// </remarks>
        protected Action<string, object[]> OnXmlGenerateProgressChanged { get; set; }
        #endregion Protected Properties

        #region Constructors

        protected BaseXmlRepairController() { }

        /// <summary>
        /// Tworzy kontroler naprawy xml.
        /// </summary>
        /// <param name="onXmlGenerateProgressChanged">Callback informujący o postępie naprawy xml.</param>
        public BaseXmlRepairController(Action<string, object[]> onXmlGenerateProgressChanged) : this()
        {
            this.OnXmlGenerateProgressChanged = onXmlGenerateProgressChanged;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Zwraca zreperowanego xml'a.
        /// </summary>
        /// <returns>Naprawiony xml</returns>
        public abstract XElement GetRepairedXml(XElement xml, string progressText = null);
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Wysyła postęp reperowania Xml-a do zewnętrznego komponentu ustawiając wszystkie wymagane parametry.
        /// </summary>
        /// <remarks>
        /// Reports the process of xml generation to the external component. 
        /// </remarks>
        protected void OnProgressChanged(string text, params object[] args)
        {
            // The callback is optional; controllers built without one report nothing.
            if (this.OnXmlGenerateProgressChanged.IsNotNull())
            {
                OnXmlGenerateProgressChanged(text, args);
            }
        }

        /// <summary>
        /// Zwraca {XName} aktu prawnego na podstawie podanej nazwy lokalnej.
        /// </summary>
        protected XName N(string localName)
        {
            return NamespaceHelper.N(localName);
        }

        /// <summary>
        /// With a prefix, the output is for example "Step 2\r\nTrwa przygotowanie pliku XML do
        /// wyświetlenia.\r\nUstawianie tytułów..."; without one, the prefix line is omitted.
        /// </summary>
        protected void SetProgressText(string text, string progressText = null)
        {
            if (progressText.IsNotNullOrEmpty())
                this.OnProgressChanged("{0}\r\n{1}{2}...", progressText, INITIALIZED_XML_TEXT, text);
            else
                this.OnProgressChanged("{0}{1}...", INITIALIZED_XML_TEXT, text);
        }

        /// <summary>
        /// Przenumerowuje atrybuty nr podanych elementów.
        /// </summary>
        /// <remarks>
        /// Requeries the number of an attribute given elements.
        /// </remarks>
        protected XElement RenumerateChildren(XElement xml, string childName)
        {
            if (xml.IsNotNull() && xml.HasElements)
            {
                // Only direct children named childName are numbered. Deeper ones are handled when
                // their own parent is visited.
                var descendants = xml.DescendantsAndSelf().Where((x) =>
                    x.HasElements && x.Elements().Where(y => y.Name.LocalName == childName).Count() > 0);

                foreach (var element in descendants)
                {
                    if (element.HasElements)
                    {
                        // Numbering restarts at 1 for each parent and skips other siblings, so
                        // children a, x, a get nr 1 and 2.
                        int i = 1;
                        foreach (var item in element.Elements())
                        {
                            if (item.Name.LocalName == childName)
                            {
                                item.AddOrUpdateAttribute("nr", i);
                                i++;
                            }
                        }
                    }
                }
            }

            return xml;
        }
        #endregion Protected Methods
        #region IDisposable Implementation
        /// <summary>
        /// Holds nothing to release; IDisposable only allows the using block in
        /// CreateSubtitlesController.
        /// </summary>
        public void Dispose() { }
        #endregion IDisposable Implementation
    }
}
