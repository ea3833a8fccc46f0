using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Klasa reprezentuje obiekt dokumentu
    /// </summary>
    internal class PlanningDocument : PlanningElement
    {
        public const string Wersja = "Wersja";

        public const string Naglowek = "Naglowek";

        public const string Zalaczniki = "Zalaczniki";

        /// <summary>
        /// Wersja programu dla którego został wygenerowany plik wejściowe dokumentu
        /// </summary>
        [Description(Wersja)]
        [Category(Wersja)]
        public string Version { get; set; }

        /// <summary>
        /// Nagłówek dokumentu
        /// </summary>
        [Category(Naglowek)]
        [Description(Naglowek)]
        public PlanningDocumentHeader Header { get; set; }

        /// <summary>
        /// Załączniki dokumentu
        /// </summary>
        [Description(Zalaczniki)]
        [Category(Zalaczniki)]
        public PlanningDocumentAttachments Attachments { get; set; }

        /// <summary>
        /// Usawienia
        /// </summary>
        public ImageSettings ImageSettings { get; set; }

        /// <summary>
        /// Ładuje dane do struktury dokumentu z pliku XML
        /// </summary>
        /// <param name="fileName">Nazwa pliku XML</param>
        public PlanningDocument Load(string fileName)
        {
            // Restores the default cursor in the finally block even when loading fails, so the
            // wait cursor never stays on after an exception.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                XElement docElement = null;

                // Only parsing errors are wrapped into the import message; errors thrown while
                // mapping elements propagate unchanged.
                try
                {
                    docElement = XElement.Load(fileName);
                }
                catch (Exception e)
                {
                    throw new Exception("Nieprawidłowy dokument XML. Nie mozna zaimportować tego dokumentu", e);
                }

                // Returns this same instance, so the cast always succeeds.
                return Load(docElement) as PlanningDocument;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Ładuje dane do struktury dokumentu z elementu XML
        /// </summary>
        /// <param name="element">Element XML</param>
        public override PlanningElement Load(XElement element)
        {
            // A null element leaves every property untouched and still returns this.
            if (element != null)
            {
                // Version is read with the extra flag set, while the other string reads in this
                // file leave it off.
                Version = GetStringValue(Wersja, element, true);

                // Header and Attachments stay null when their elements are absent, so callers
                // reading Attachments.HasAttachments need a document that had the Zalaczniki
                // element.
                if (element.VELVENEX_HasElement(Naglowek))
                {
                    Header = new PlanningDocumentHeader().Load(element.VELVENEX_GetElement(Naglowek)) as PlanningDocumentHeader;
                }

                if (element.VELVENEX_HasElement(Zalaczniki))
                {
                    Attachments = new PlanningDocumentAttachments().Load(element.VELVENEX_GetElement(Zalaczniki)) as PlanningDocumentAttachments;
                }
            }

            return this;
        }
    }
}
