/*
 * Builds a Word document from the XML tree of a legal act, on top of the Aspose.Words
 * DocumentBuilder, and serves as the shared context for all element classes. The constructor
 * checks the XML and writes the act's template to a templates folder if it is not there yet. It
 * then loads that template as the working Document, with macros and body content stripped, and
 * drops its customUI part. Execute wraps the XML root in a RootElement and runs it, and the
 * element classes write through this builder. Along the way they read CurrentCitationElement,
 * CurrentTableElement and KeepCititonStyle to pick styles, and report chosen styles through
 * OnElementStyleExecute.
 */
using Aspose.Words;
using Aspose.Words.Notes;
using Aspose.Words.Properties;
using Aspose.Words.Tables;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Citation;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins;
using VELVENEX.Editor.Jaltavel.DocBuilder.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements
{
    public class DocumentElementBuilder : DocumentBuilder, IDisposable, IDocumentElementBuilder
    {
        /// <summary>
        /// Signature of the style notification: the element name, the style chosen for it and the
        /// element Id.
        /// </summary>
        public delegate void StyleDebugInfoDelegate(string elementName, JaltavelStyles jaltavelStyles, string Id);

        /// <summary>
        /// element w ktorym wykonywane jest budowanie dokumentu
        /// </summary>
        public XElement XmlDocument { get; private set; }

        /// <summary>
        /// The constructor reads actMetadata.Type directly, so the metadata must be non-null when
        /// the builder is created. Type picks the template and decides IsNotificatonActType.
        /// </summary>
        public IJaltavelLegalActMetadata ActMetadata { get; set; }

        public IPluginConfiguration PluginConfig { get; set; }

        /// <summary>
        /// Callers set this flag. IsExecutinMainDocumentNotification combines it with the act type.
        /// </summary>
        public bool IsExecutingAttachmentOrOtherThenMainDocument { get; set; }

        /// <summary>
        /// This is queried again on every access. The deep search (true) also returns paragraphs
        /// nested inside tables, shapes and other containers of the current section.
        /// </summary>
        public NodeCollection Paragraphs => CurrentSection.GetChildNodes(NodeType.Paragraph, true);

        /// <summary>
        /// True only when metadata is present and Type equals "obwieszczenie" exactly, by ordinal,
        /// case-sensitive comparison.
        /// </summary>
        public bool IsNotificatonActType
        {
            get
            {
                if (ActMetadata == null)
                    return false;

                if (ActMetadata.Type == "obwieszczenie")
                    return true;

                return false;
            }
        }

        /// <summary>
        /// True for a notification act only while its main document is built. It is false while
        /// attachments are built.
        /// </summary>
        public bool IsExecutinMainDocumentNotification
        {
            get
            {
                if (IsNotificatonActType && !IsExecutingAttachmentOrOtherThenMainDocument)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets the line style for all borders of the cell format used by cells inserted from now
        /// on.
        /// </summary>
        public void SetCelFormatBordersLineStyle(LineStyle LineStyle)
        {
            CellFormat.Borders.LineStyle = LineStyle;
        }

        public Row BuilderEndRow()
        {
            return EndRow();
        }

        public Table BuilderEndTable()
        {
            return EndTable();
        }

        public void BuilderInsertBreak(BreakType breakType)
        {
            InsertBreak(breakType);
        }

        /// <summary>
        /// Gets format of the current table cell.
        /// </summary>
        public CellFormat BuilderCellFormat
        {
            get { return CellFormat; }
        }

        /// <summary>
        /// Inserts a new table cell and makes it current for the builder.
        /// </summary>
        public Cell BuilderInsertCell()
        {
            return InsertCell();
        }

        /// <summary>
        /// Gets or sets the preferred width of the current cell.
        /// </summary>
        public PreferredWidth SetBuilderCellFormatPreferredWidth
        {
            set
            {
                CellFormat.PreferredWidth = value;
            }
        }

        /// <summary>
        /// The order matters: the XML is checked before the metadata is used. The method returns as
        /// soon as the template loads. Falling through means the template path is null or the file
        /// is missing, and that throws.
        /// </summary>
        public DocumentElementBuilder(XElement xmlDocument, IJaltavelLegalActMetadata actMetadata, IPluginConfiguration pluginConfig)
        {
            PluginConfig = pluginConfig;

            if (xmlDocument.IsNull())
            {
                throw new ArgumentException("Nie przekazano danych XML pliku aktu prawnego!", nameof(xmlDocument));
            }
            ActMetadata = actMetadata;
            XmlDocument = xmlDocument;

            // Example: Type "obwieszczenie" gives the consolidated-text template file. Any other
            // type gives the legal-act template.
            string documentTemplatePath = InstallWordTemplate(actMetadata.Type);
            if (documentTemplatePath.IsNotNullOrEmpty() && documentTemplatePath.FileExists())
            {
                Document = CreateWordDocumentBasedOnTemplateGetDoc(documentTemplatePath);
                // This must come after Document is assigned, because it works on
                // Document.PackageCustomParts.
                RemoveRibbonCustomizationsFromDocument();
                return;
            }
            throw new Exception("Nie udało się zainstalować szablonu!");
        }


        /// <summary>
        /// blizniak konstruktora powyzszego, sluzy wylacznie do odszukiwania bledow
        /// </summary>
        public DocumentElementBuilder(XElement xmlDocument, bool debugConstrucotr, IJaltavelLegalActMetadata actMetadata, IPluginConfiguration pluginConfig)
        {

            if (xmlDocument.IsNull())
            {
                throw new ArgumentException("Nie przekazano danych XML pliku aktu prawnego!", nameof(xmlDocument));
            }
            PluginConfig = pluginConfig;

            DocumentBuilderTemplateSelector templateSelector = new DocumentBuilderTemplateSelector();

            string documentTemplatePath = templateSelector.GetTemplateForActType(actMetadata);

            string tempFileName = CreateWordDocumentBasedOnTemplate(documentTemplatePath);
            Document = new Document(tempFileName);
            ActMetadata = actMetadata;
            XmlDocument = xmlDocument;
        }



        /// <summary>
        /// Returns the full path of the template file for the act type, or null when the chosen
        /// folder does not exist. When WinWordUtils reports a version, the roaming folder
        /// "Microsoft\Szablony" is tried first, with "Microsoft\Templates" as the fallback; neither
        /// is created. Otherwise a local application-data subfolder is used and created if missing.
        /// </summary>
        private string InstallWordTemplate(string actType)
        {
            string templatesPath = null;
            if (WinWordUtils.GetVersion() != null)
            {
                templatesPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Szablony");
                if (!templatesPath.DirectoryExists())
                {
                    templatesPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft\\Templates");
                }
            }
            else
            {
                templatesPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
                if (!templatesPath.DirectoryExists())
                {
                    templatesPath.DirectoryCreate();
                }
            }
            // This is false when WinWordUtils reports a version but neither templates folder
            // exists. The method then returns null and the constructor throws.
            if (templatesPath.DirectoryExists())
            {
                string templateFileName = string.Empty;
                if (actType == "obwieszczenie") //szablon tekstu jednolitego
                {
                    templateFileName = System.IO.Path.Combine(templatesPath, "Szablon tekstu jednolitego 4_0.dotm");
                    if (!templateFileName.FileExists())
                    {
                        // The embedded resource is written only when no file exists at that path.
                        // A file already there is used as is and never replaced.
                        Resources.Szablon_tekstu_jednolitego_4_0.SaveBytes(templateFileName);
                    }
                }
                else
                {
                    templateFileName = System.IO.Path.Combine(templatesPath, "Szablon aktu prawnego 4_0.dotm");
                    if (!templateFileName.FileExists())
                    {
                        Resources.Szablon_aktu_prawnego_4_0.SaveBytes(templateFileName);
                    }
                }
                return templateFileName;
            }
            return null;
        }

        /// <summary>
        /// Loads the template, detaches it from any attached template, removes macros, and saves a
        /// .docx copy in a temp subfolder. It returns that file's path so the caller can reload it.
        /// Compatibility is tuned only when WinWordUtils reports a version.
        /// </summary>
        private string CreateWordDocumentBasedOnTemplate(string templatePath)
        {
            var sharedTityTemporaryDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Legislator");

            if (!sharedTityTemporaryDirectory.DirectoryExists())
            {
                sharedTityTemporaryDirectory.DirectoryCreate();
            }

            var tempFileName = System.IO.Path.Combine(sharedTityTemporaryDirectory, $"{string.Empty.GenerateId()}.docx");

            Document doc = new Document(templatePath);
            doc.AttachedTemplate = "";
            doc.RemoveMacros();
            if (WinWordUtils.GetVersion() != null)
            {
                doc.CompatibilityOptions.OptimizeFor(WinWordUtils.GetVersion().Value);
            }
            doc.Save(tempFileName);

            return tempFileName;
        }


        /// <summary>
        /// Like CreateWordDocumentBasedOnTemplate, but it keeps AttachedTemplate pointing at the
        /// template file. It also empties the body and returns the in-memory Document rather than
        /// the saved path.
        /// </summary>
        private Document CreateWordDocumentBasedOnTemplateGetDoc(string templatePath)
        {
            var sharedTityTemporaryDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Legislator");

            if (!sharedTityTemporaryDirectory.DirectoryExists())
            {
                sharedTityTemporaryDirectory.DirectoryCreate();
            }

            var tempFileName = System.IO.Path.Combine(sharedTityTemporaryDirectory, $"{string.Empty.GenerateId()}.docx");

            Document doc = new Document(templatePath);
            if(templatePath != doc.AttachedTemplate)
            {
                doc.AttachedTemplate = templatePath;
            }
            doc.RemoveMacros();
            // This removes all sections. Styles live in the Document's style collection, not among
            // its child nodes, so they stay available to the JaltavelStyles lookups.
            doc.RemoveAllChildren();
            if (WinWordUtils.GetVersion() != null)
            {
                doc.CompatibilityOptions.OptimizeFor(WinWordUtils.GetVersion().Value);
            }

            // The saved temp copy is not used further here. The in-memory doc is what the builder
            // works on.
            doc.Save(tempFileName);

            return doc;
        }

        /// <summary>
        /// Copies the whole file into a byte array, so the returned MemoryStream holds no file
        /// handle. FileShare.Read lets other readers keep the file open meanwhile.
        /// </summary>
        private MemoryStream CreateMemoryStream(string documentTemplatePath)
        {
            byte[] bytes;
            using (var fileStream = new FileStream(documentTemplatePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, bytes.Length);
            }
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// The foreach gives no index, so PackageCustomPartIndex counts positions up to the first
        /// part whose name contains "customUI.xml". Removal happens after the loop, because
        /// changing a collection while enumerating it throws. Example: parts [a, b/customUI.xml]
        /// give index 1, and only that part is removed.
        /// </summary>
        private void RemoveRibbonCustomizationsFromDocument()
        {
            int PackageCustomPartIndex = -1;
            bool customUI = false;
            if (Document.PackageCustomParts.IsNotNull())
            {
                foreach (Aspose.Words.Markup.CustomPart part in Document.PackageCustomParts)
                {
                    PackageCustomPartIndex++;
                    if (part.Name.Contains("customUI.xml"))
                    {
                        customUI = true;
                        break;
                    }
                }
                if (customUI)
                    Document.PackageCustomParts.RemoveAt(PackageCustomPartIndex);
            }
        }

        /// <summary>
        /// This releases nothing of the builder itself: the Document is not disposed. Any exception
        /// from the plugin controller is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Plugin.ControllerInstance.ClearMemory();
            }
            catch
            {
                //tu blad wynika z wyprodukowania dokumentu i zaladowania odrazu drugiego a pluigi nie zapadly jeszcze w sen
            }
        }

        /// <summary>
        /// The root element takes the local name of the XML root and drives the whole conversion.
        /// Exceptions thrown while it runs propagate to the caller.
        /// </summary>
        public bool Execute()
        {
            RootElement rootElement = new RootElement(XmlDocument.Name.LocalName, XmlDocument, this);

            if (rootElement.IsNotNull())
            {
                rootElement.Execute();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-breaking space (U+00A0) keeps the words on either side together.
        /// InlineElementHelper.PrevoiusRunIsSpace recognises it as a space.
        /// </summary>
        public void WriteSpace()
        {
            Write('\u00A0'.ToString());
        }

        /// <summary>
        /// ImageLinkHelper resolves image file names against this path, and an empty string means
        /// the current directory. It must be non-null before images are added, because Path.Combine
        /// throws on null.
        /// </summary>
        public string BasePath { get; set; }

        /// <summary>
        /// Outside a citation it returns OtherType. Inside one, the current citation element
        /// decides, and LetterElement feeds the result to its style manager.
        /// </summary>
        internal CitationElementType GetCitationChangeType()
        {
            //Jesli element sklada sie z 2 z tagow to dziedziczymy 
            if (CurrentCitationElement != null)
            {
                return CurrentCitationElement.GetChangeType();
            }
            return CitationElementType.OtherType;
        }

        /// <summary>
        /// Subscribing to this event makes IsDebugMode true and makes NotifyStyle report every
        /// styled element.
        /// </summary>
        public event StyleDebugInfoDelegate OnElementStyleExecute;
        public CitationElement CurrentCitationElement { get; set; }
        /// <summary>
        /// Only its null state is checked here, by IsExecutingInTable.
        /// </summary>
        public object CurrentTableElement { get; set; }

        public bool IsDebugMode()
        {
            if (OnElementStyleExecute != null)
            {
                return true;
            }
            return false;
        }

        public bool IsExecutingCitation
        {
            get
            {
                if (CurrentCitationElement != null)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsExecutingInTable
        {
            get
            {
                if (CurrentTableElement != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This does nothing when there are no subscribers. Element classes such as LinkElement
        /// call it after writing their content.
        /// </summary>
        internal void NotifyStyle(string elementName, JaltavelStyles jaltavelStyles, string Id)
        {
            if (OnElementStyleExecute != null)
            {
                OnElementStyleExecute(elementName, jaltavelStyles, Id);
            }
        }

        public KeepCitationStyleInCitationContainer KeepCititonStyle { get; set; }

        /// <summary>
        /// Ends the current paragraph with no text, so the builder continues in a new, empty
        /// paragraph.
        /// </summary>
        public void WritelnEmpty()
        {
            Writeln(string.Empty);
        }
    }
}
