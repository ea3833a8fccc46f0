/*
 * Runs a rich-text editor for legal-act documents and ties the editing surface to the package
 * configuration held in ZipxConf. Construction applies the relation type, which decides between
 * the built-in popup menu and a hand-built one, and subscribes the selection, content, mouse and
 * hyperlink handlers. Those handlers keep CurrentParagraph and its cached properties in step with
 * the caret and turn clicks into LinkClicked or DeleteLinkClicked events. On Enter, OnKeyDownEvent
 * records the logical unit of the paragraph being left, and OnKeyUpEvent reads that unit to choose
 * the next numbering command or to start a background legal-basis search. Other members produce
 * XML through short-lived ModelDocument instances, navigate to table-of-contents entries, locate
 * attachment headers and repair merged cells in WordML table markup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Controls;
using DevExpress.XtraRichEdit.SpellChecker;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using VELVENEX.Configuration;
using VELVENEX.Configuration.Export;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Common.SpellCheck;
using VELVENEX.Editor.Core.Commands;
using VELVENEX.Editor.Core.Commands.Common;
using VELVENEX.Editor.Core.Commands.Controls;
using VELVENEX.Editor.Core.Commands.Units;
using VELVENEX.Editor.Core.Commands.Units.AmendmentUnits;
using VELVENEX.Editor.Core.Commands.Units.EditorialUnits;
using VELVENEX.Editor.Core.Commands.Units.HigherOrderUnits;
using VELVENEX.Editor.Core.Commands.Units.Other;
using VELVENEX.Editor.Core.Commands.Units.Other.LegalBasis;
using VELVENEX.Editor.Core.Common;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.Core.Properties;
using VELVENEX.Editor.Core.SpellChecking;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Services;
using Ionic.Zip;
using Legislator.Configuration;
using Legislator.DependencyInjection;
using Legislator.Editor;
using Legislator.Forms;
using MemoryStream = System.IO.MemoryStream;
using Paragraph = DevExpress.XtraRichEdit.API.Native.Paragraph;
using Path = System.IO.Path;
using ExportSaveFormat = System.IO.ExportSaveFormat;
using Section = DevExpress.XtraRichEdit.API.Native.Section;
using TableOfContentTreeElement = VELVENEX.Editor.Core.Data.TableOfContentTreeElement;
using CommonShared.Models.Recognition;
using VELVENEX.Editor.Core.Forms.Dialogs;
using VELVENEX.Legalis;
using VELVENEX.Legalis.Controllers;
using VELVENEX.Legalis.Model;
using Legislator.Editor.Commands;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// Besides the public constructors, which take the package configuration, a protected
    /// constructor lets subclasses and the designer create the control first and call
    /// InitializeEditorControl later.
    /// </summary>
    public class EditorControl : LegislatorEditor
    {
        /// <summary>
        /// The unit recognised on the last plain Enter key-down, or re-read from a neighbouring
        /// paragraph. OnKeyUpEvent and executeLegalActLogic read it. It is not cleared after use,
        /// so a later Enter in an unrecognised paragraph still sees the earlier unit.
        /// </summary>
        private ILogicElement currentElement;
        /// <summary>
        /// Kept together with currentElement and assigned at every place that assigns
        /// currentElement.
        /// </summary>
        private string currentElementText;
        /// <summary>
        /// The paragraph count last reported by EditorControl_ContentChanged. It starts at 0, so
        /// the first counted edit of a non-empty document raises ParagraphCountChanged.
        /// </summary>
        private int paragraphCount;
        /// <summary>
        /// Cache for CurrentParagraphProperties. SetCurrentParagraph and the selection handler
        /// rebuild it whenever they change CurrentParagraph. InitializeCurrentParagraph and the
        /// retry in InsertSection set the paragraph without rebuilding it.
        /// </summary>
        private EditorParagraphProperties m_CurrentParagraphProperties;
        /// <summary>
        /// Filled on first read of EditorCommandTypes.
        /// </summary>
        private IEnumerable<Type> m_EditorCommandTypes;
        /// <summary>
        /// Filled on first read of Commands and reused for the life of the control.
        /// </summary>
        private IList<IEditorCommand> m_Commands;
        /// <summary>
        /// True while ShowPopupMenu builds a menu. A second right-click during that time is
        /// ignored.
        /// </summary>
        private Boolean popupPreparing = false;

        /// <summary>
        /// Owns every menu item created for the context menu. Its Form is attached on the first
        /// right-click, and its Items are cleared before each new menu is built.
        /// </summary>
        private BarManager barManager;
        /// <summary>
        /// Created on the first right-click and reused for every later menu.
        /// </summary>
        private PopupMenu popupMenu;
        /// <summary>
        /// Stays null when the control is created in the designer, because the constructor resolves
        /// it only at run time.
        /// </summary>
        private ICurrentLegalRegulationsControllerSingleton LegalisController;
        /// <summary>
        /// Created on the first legal-basis search and reused after that.
        /// </summary>
        private IRegulationAndUsagesController regulationAndUsagesController;

        /// <summary>
        /// Set once by the constructor. InitializeEditorControl and ShowPopupMenu read it to choose
        /// between descriptive-attachment behaviour and the custom menu.
        /// </summary>
        public InternalRelationType RelationType { get; private set; }

        /// <summary>
        /// Used for loading, saving and RepairWordmlTables when no explicit format is given. The
        /// two-argument public constructor chain defaults it to OpenXml.
        /// </summary>
        public DocumentFormat DefaultFormat { get; private set; }

        public string DefaultExtension => ".dat";
        
        public ExportSaveFormat DefaultSaveFormat
        {
            get
            {
                // Any format other than OpenXml, Doc or WordML maps to Docx.
                if (DefaultFormat == DevExpress.XtraRichEdit.DocumentFormat.OpenXml)
                {
                    return ExportSaveFormat.Docx;
                }
                if (DefaultFormat == DevExpress.XtraRichEdit.DocumentFormat.Doc)
                {
                    return ExportSaveFormat.Doc;
                }
                if (DefaultFormat == DevExpress.XtraRichEdit.DocumentFormat.WordML)
                {
                    return ExportSaveFormat.Xml;
                }
                return ExportSaveFormat.Docx;
            }
        }        
        
        /// <summary>
        /// True from InitializeDocument until DocumentLoaded, so edits made by loading do not count
        /// as paragraph-count changes.
        /// </summary>
        public bool IsLoading { get; private set; }

        /// <summary>
        /// The paragraph the editor currently treats as active. It is usually set from the caret by
        /// the selection handler or SetCurrentParagraph.
        /// </summary>
        public Paragraph CurrentParagraph { get; internal set; }

        /// <summary>
        /// Builds the properties lazily from CurrentParagraph. While CurrentParagraph is null the
        /// result is null and the build is tried again on each read.
        /// </summary>
        public EditorParagraphProperties CurrentParagraphProperties
        {
            get
            {
                if (m_CurrentParagraphProperties.IsNull())
                {
                    m_CurrentParagraphProperties = GetParagraphProperties();
                }

                return m_CurrentParagraphProperties;
            }
        }

        /// <summary>
        /// Reads only the first section's page, so a document that mixes orientations reports the
        /// first section's setting. A missing document, section or page gives false.
        /// </summary>
        public bool IsLandscape =>
            Document.IsNotNull() &&
            Document.Sections.IsNotNull() &&
            Document.Sections.Count > 0 &&
            Document.Sections.First().Page.IsNotNull() &&
            Document.Sections.First().Page.Landscape;

        #region ### CURRENT PARAGRAPH CHANGED ###

        /// <summary>
        /// Raised from EditorControl_SelectionChanged with the old and new paragraph whenever the
        /// caret moves into a different paragraph.
        /// </summary>
        public event CurrentParagraphChangedHandler CurrentParagraphChanged;

        /// <summary>
        /// Hides the base event with the same name. It is raised for plain clicks on links and for
        /// the footnote and island menu items, with the link type decided from the link's prefix.
        /// </summary>
        public new event HyperlinkClikedEventHandler LinkClicked;     
        
        /// <summary>
        /// Raised only by the island delete menu item, so the handler can remove the attachment and
        /// its link.
        /// </summary>
        public event HyperlinkClikedEventHandler DeleteLinkClicked;        

        /// <summary>
        /// Reads the internal document model by name. Any failure gives null, so callers such as
        /// ClearUndoRedoHistory do nothing.
        /// </summary>
        internal DevExpress.XtraRichEdit.Model.DocumentModel ModelOfDocument
        {
            get
            {
                try
                {
                    return this.GetInternalProperty<DevExpress.XtraRichEdit.Model.DocumentModel>("DocumentModel");
                }
                catch
                {

                }
                return null;
            }
        }

        /// <summary>
        /// Forwarded from every ModelDocument that GetXml creates, with the model as sender.
        /// </summary>
        public event EventHandler XmlGenerateProgressChanged;

        /// <summary>
        /// Forwarded only from the model built by GetXml(Boolean). Attachment XML does not
        /// subscribe to it.
        /// </summary>
        public event EventHandler LocateUnclosedCitationNeeded;        

        /// <summary>
        /// Raised by DoFootnoteMustAdd with the text's first letter changed to upper case.
        /// </summary>
        public event EventHandler<EventArgs<String>> FootnoteMustAdd;

        /// <summary>
        /// Raised on the control's thread once the background legal-basis check has produced
        /// metadata.
        /// </summary>
        public event LegalBasisFinderCompleted LegalBasisFound;

        #endregion

        #region === COMMANDS ==========================================================

        /// <summary>
        /// The command classes the control can run. Commands creates them in this order, and
        /// execute runs every command whose Id matches, so a later type with the same Id determines
        /// which command is returned.
        /// </summary>
        internal IEnumerable<Type> EditorCommandTypes
        {
            get
            {
                if (m_EditorCommandTypes.IsNull())
                {
                    // Each listed type is created with Activator.CreateInstance(type, this), so
                    // each one needs a public constructor whose single parameter accepts this
                    // control.
                    m_EditorCommandTypes = new List<Type>
                    {
                        // Jednostki redakcyjne
                        typeof(InsertLegalBasis),
                        typeof(InsertStandardLegalActMark),
                        typeof(AppendSubtitleUnit),
                        typeof(AppendJustificationUnit),
                        typeof(AppendOsrUnit),
                        typeof(AppendAttachmentUnit),

                        typeof(AppendTitleUnit),
                        typeof(AppendSeparationUnit),
                        typeof(AppendSectionUnit),
                        typeof(AppendPartUnit),
                        typeof(AppendChapterUnit),

                        typeof(AppendBookUnit),
                        typeof(RomanNumberUnit),

                        typeof(AppendSubParagraphUnit),
                        typeof(AppendPointUnit),
                        typeof(AppendParagraphUnit),
                        typeof(AppendLetterUnit),

                        typeof(AppendEnDashUnit),
                        typeof(AppendDoubleDashUnit),
                        typeof(AppendThreeDashUnit),
                        typeof(AppendFourDashUnit),
                        typeof(AppendFiveDashUnit),
                        typeof(AppendDashUnit),

                        typeof(AppendBigLetterUnit),
                        typeof(AppendArticleUnit),

                        typeof(AppendCitation),

                        typeof(PasteCommand),
                        typeof(InsertWIZJAAttachmentCommand),
                        typeof(InsertTextWithFontEditorCommand),
                        typeof(InsertTableEditorCommand),
                        typeof(InsertSignatureCommand),
                        typeof(InsertFootNoteCommand),
                        typeof(ClearEditorContentCommand),
                        typeof(AppendNewPageCommand),
                        typeof(AppendLegislativeBodySignatureListCommand),
                        typeof(InsertManuallyForattedSignatureCommand)
                    };
                }
                return m_EditorCommandTypes;
            }
        }

        /// <summary>
        /// Built once from EditorCommandTypes. Each type needs a constructor that takes this
        /// control; a type that does not implement IEditorCommand adds a null entry.
        /// </summary>
        internal IEnumerable<IEditorCommand> Commands
        {
            get
            {
                if (m_Commands.IsNull())
                {
                    m_Commands = new List<IEditorCommand>();
                    foreach (Type editorCommandType in EditorCommandTypes)
                    {
                        // The constructor is chosen by the runtime type of this, so a subclass
                        // instance still matches constructors that take EditorControl.
                        m_Commands.Add(Activator.CreateInstance(editorCommandType, this) as IEditorCommand);
                    }
                }
                return m_Commands;
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Sets up what works without configuration. The event subscriptions and LegalisController
        /// are in place before InitializeEditorControl supplies ZipxConf.
        /// </summary>
        protected EditorControl()
        {
            // Created here so that ShowPopupMenu can attach it to the parent form only once a form
            // exists.
            this.barManager = new BarManager();

            this.IsLoading = false;

            AllowDrop = false; // fix for dragdrop default behaviour

            // The pair brackets a document load. InitializeDocument sets IsLoading and
            // DocumentLoaded clears it, which keeps ContentChanged quiet while content streams in.
            this.DocumentLoaded += this.EditorControl_DocumentLoaded;
            this.InitializeDocument += this.EditorControl_InitializeDocument;

            // The Legalis controller is resolved only at run time, so the designer can create the
            // control without the container.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.LegalisController = DependencyInjectionController.Instance.GetInstance<ICurrentLegalRegulationsControllerSingleton>();
            }            
           
        }

        /// <summary>
        /// Uses OpenXml as the default format. The relation type defaults to Cover when the caller
        /// gives none.
        /// </summary>
        public EditorControl(IZipxConfiguration zipxConf, InternalRelationType relationType = InternalRelationType.Cover)
            : this(zipxConf, DocumentFormat.OpenXml, relationType)
        {
        }

        /// <summary>
        /// DefaultFormat and RelationType must be set before InitializeEditorControl, because it
        /// reads both to configure save formats, capabilities and the popup menu.
        /// </summary>
        public EditorControl(IZipxConfiguration zipxConf, DocumentFormat defaultFormat, InternalRelationType relationType = InternalRelationType.Cover)
            : this()
        {
            this.DefaultFormat = defaultFormat;
            this.RelationType = relationType;
            this.InitializeEditorControl(zipxConf);            
        }

        /// <summary>
        /// ZipxConf is assigned first because every later step and most handlers read it. Each call
        /// subscribes the content, selection, mouse and hyperlink handlers again, so calling it
        /// twice on one control makes each handler run twice.
        /// </summary>
        protected internal void InitializeEditorControl(IZipxConfiguration zipxConf)
        {
            ZipxConf = zipxConf;

            // Change tracking starts from the package configuration. Hyperlink colouring, table
            // menu items and the legal-basis insertion all branch on it.
            this.TrackingChanges = this.ZipxConf.UnitTrackingChanges.TrackingChangesMode;
           
            // Both the current and the default save format are set, so a plain save and a save
            // with an unchosen format both use DefaultFormat.
            this.Options.DocumentSaveOptions.CurrentFormat = this.DefaultFormat;
            this.Options.DocumentSaveOptions.DefaultFormat = this.DefaultFormat;

            // Table grid lines are shown, so borderless tables stay visible while editing.
            this.Options.TableOptions.GridLines = RichEditTableGridLinesVisibility.Visible;

            // Only descriptive attachments keep the built-in popup menu and headers and footers.
            // Every other relation type gets the custom menu and has bookmarks, floating objects
            // and frames disabled.
            if (RelationType != InternalRelationType.AttachmentDescriptive)
            {
                this.Options.Behavior.ShowPopupMenu = DocumentCapability.Disabled;
            }
            else
            {
                this.Options.Behavior.ShowPopupMenu = DocumentCapability.Enabled;
            }

            // With no modifier keys, a plain click raises HyperlinkClick.
            // EditorControl_HyperlinkClick compares against this value.
            this.Options.Hyperlinks.ModifierKeys = Keys.None;
            // Tooltips are off, so hovering over custom schemes such as footnote or amendment
            // links shows nothing.
            this.Options.Hyperlinks.ShowToolTip = false;

            if (RelationType != InternalRelationType.AttachmentDescriptive)
            {
                this.Options.DocumentCapabilities.HeadersFooters = DocumentCapability.Disabled;
                this.Options.DocumentCapabilities.Bookmarks = DocumentCapability.Disabled;
                this.Options.DocumentCapabilities.FloatingObjects = DocumentCapability.Disabled;
                this.Options.DocumentCapabilities.ParagraphFrames = DocumentCapability.Disabled;
            }
            else
            {
                this.Options.DocumentCapabilities.HeadersFooters = DocumentCapability.Enabled;
            }

            // Applied after the options so the control keeps the default DevExpress border
            // whatever the relation type.
            this.BorderStyle = BorderStyles.Default;

            // These handlers rely on ZipxConf, which is why they are subscribed only after it has
            // been assigned above.
            this.ContentChanged += this.EditorControl_ContentChanged;
            this.SelectionChanged += this.EditorControl_SelectionChanged;
            this.MouseClick += this.EditorControl_MouseClick;
            this.MouseDoubleClick += this.EditorControl_MouseDoubleClick;
            this.HyperlinkClick += this.EditorControl_HyperlinkClick;
            try
            {
                // The spell-check controller is registered only once per control.
                var c = SpellCheckTextControllersManager.Default.GetSpellCheckTextControlController(this);
                if (c == null)
                {
                    SpellCheckTextControllersManager.Default.RegisterTextControlController(this, typeof(RichEditSpellCheckController));
                }
            }
            catch { }
        }

        /// <summary>
        /// Auto lets the editor show the rulers where the view supports them. Hidden removes both
        /// rulers whatever the view.
        /// </summary>
        public void SetRulerVisibility(Boolean visible) 
        {
            base.Options.HorizontalRuler.Visibility = visible ? RichEditRulerVisibility.Auto : RichEditRulerVisibility.Hidden;
            base.Options.VerticalRuler.Visibility = visible ? RichEditRulerVisibility.Auto : RichEditRulerVisibility.Hidden;
        }

        /// <summary>
        /// Shorthand that takes the paragraph at the caret and refreshes the cached properties.
        /// </summary>
        public Paragraph SetCurrentParagraph()
        {
            return SetCurrentParagraph(null);
        }

        /// <summary>
        /// A null paragraph means the caret paragraph. In both cases the properties cache is
        /// rebuilt, so CurrentParagraphProperties matches the paragraph returned.
        /// </summary>
        public Paragraph SetCurrentParagraph(Paragraph p)
        {
            if (p.IsNotNull()) {
                CurrentParagraph = p;
            } else { 
                CurrentParagraph = GetParagraphAtCaretPosition();
            }
            m_CurrentParagraphProperties = GetParagraphProperties();
            return CurrentParagraph;
        }

        #endregion

        /// <summary>
        /// Any extension containing "xml", such as ".xml", loads as WordML. If reading the
        /// extension throws, for example on a null name, the catch falls through and the file loads
        /// with DefaultFormat.
        /// </summary>
        public void LoadDocument(String filename)
        {
            try
            {
                if (Path.GetExtension(filename).ToLower().Contains("xml"))
                {
                    this.LoadDocument(filename, DocumentFormat.WordML);
                    return;
                }
            }
            catch
            {
            }
            this.LoadDocument(filename, this.DefaultFormat);
        }        

        /// <summary>
        /// Null data is ignored and the current document stays as it is. The stream is disposed
        /// when loading returns.
        /// </summary>
        public void LoadDocument(Byte[] fileData)
        {
            if (fileData != null)
            {
                using (var s = new MemoryStream(fileData))
                {
                    this.LoadDocument(s, this.DefaultFormat);
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, null data is not skipped, and the MemoryStream constructor
        /// throws ArgumentNullException.
        /// </summary>
        public void LoadDocument(Byte[] fileData, DocumentFormat format) {
            using (var s = new MemoryStream(fileData)) 
            {
                LoadDocument(s, format);
            }
        }

        /// <summary>
        /// Fills CurrentParagraph only when it is null and leaves the properties cache untouched.
        /// SetCurrentParagraph is the call that refreshes both.
        /// </summary>
        public void InitializeCurrentParagraph()
        {
            if (CurrentParagraph == null)
            {
                CurrentParagraph = GetParagraphAtCaretPosition();
            }
        }

        /// <summary>
        /// Builds element names in the namespace that NamespaceHelper supplies, for derived classes
        /// that create or query XML.
        /// </summary>
        protected XName N(String localName)
        {
            return NamespaceHelper.N(localName);
        }

        /// <summary>
        /// Delegates mark recognition to ModelDocument. The out value is the legislative body that
        /// ModelDocument reports as newly found.
        /// </summary>
        public void UpdateMark(Dictionary<string, string> legislativeBodyList, out String newLegislativebodyFound)
        {
            ModelDocument.RecognizeLegalActMark(this, legislativeBodyList, out newLegislativebodyFound);
        }

        public ModelDocument.AttachmentMark GetAttachmentMark()
        {
            return ModelDocument.RecognizeAttachmentMark(this);
        }

        /// <summary>
        /// The reload is done by ModelDocument on this editor.
        /// </summary>
        public void ReloadDocument()
        {
            ModelDocument.ReloadDocument(this);
        }

        /// <summary>
        /// The format is chosen by a substring of the lower-cased extension, tested in the order
        /// docx, rtf, odt, xml. For example ".docx" gives OpenXml, while ".doc" matches none of
        /// them and uses DefaultFormat. The end of the inserted range is returned so the caller can
        /// continue after the inserted content.
        /// </summary>
        public DocumentPosition InsertDocument(string fileName)
        {
            var format = this.DefaultFormat;
            var extenstion = System.IO.Path.GetExtension(fileName).ToLower();
            if (extenstion.Contains("docx"))
            {
                format = DevExpress.XtraRichEdit.DocumentFormat.OpenXml;
            }
            else if (extenstion.Contains("rtf"))
            {
                format = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
            }
            else if (extenstion.Contains("odt"))
            {
                format = DevExpress.XtraRichEdit.DocumentFormat.OpenDocument;
            }
            else if (extenstion.Contains("xml"))
            {
                format = DevExpress.XtraRichEdit.DocumentFormat.WordML;
            }

            // Content goes in at the caret, not at CurrentParagraph.
            return Document.InsertDocumentContent(Document.CaretPosition, fileName, format).End;
        }

        /// <summary>
        /// If insertion with the stored paragraph throws, for example because it no longer belongs
        /// to the document, CurrentParagraph is re-read from the caret and the insertion is tried
        /// once more. A second failure propagates to the caller.
        /// </summary>
        public Section InsertSection()
        {
            try
            {
                return insertSection(CurrentParagraph);
            }
            catch
            {
                CurrentParagraph = GetParagraphAtCaretPosition();
                return insertSection(CurrentParagraph);
            }
        }

        /// <summary>
        /// An empty paragraph first gets a space appended to the document before the section break
        /// is inserted at the caret.
        /// </summary>
        private Section insertSection(Paragraph paragraph)
        {
            ModelDocument modelDocument = new ModelDocument(this);
            ParagraphElement paragraphElement = new ParagraphElement(modelDocument, paragraph);
            // Failing to read the paragraph's text is treated like an empty paragraph, so a space
            // is appended in that case too.
            try
            {
                if (paragraphElement.Text.Trim() == String.Empty)
                {
                    Document.AppendText(" ");
                }
            }
            catch
            {
                Document.AppendText(" ");
            }
            // The paragraph passed in only decides whether a space is appended. The break itself
            // goes at the caret, and the view then scrolls there.
            var s = Document.InsertSection(Document.CaretPosition);
            this.ScrollToCaret();
            return s;
        }

        /// <summary>
        /// The text is inserted first, and the hyperlink is created over the range that InsertText
        /// returns. When that range is null, no link is made and null is returned.
        /// </summary>
        public Hyperlink InsertHyperlink(DocumentPosition position, string url, string text)
        {
            DocumentRange textRange = Document.InsertText(position, text);
            if (textRange.IsNotNull()) {
                var h = Document.Hyperlinks.Create(textRange);
                h.NavigateUri = url;
                AddTrackingChangesColor(h);
                return h;
            }
            return null;
        }

        /// <summary>
        /// The current selection becomes the link text. Nothing is inserted, so the caller must
        /// select the text before calling.
        /// </summary>
        public Hyperlink InsertHyperlink(String url) 
        {
            var textRange = Document.Selection;
            if (textRange.IsNotNull()) {
                var h = Document.Hyperlinks.Create(textRange);
                h.NavigateUri = url;
                AddTrackingChangesColor(h);
                return h;
            }
            return null;
        }

        /// <summary>
        /// With change tracking on, a new hyperlink takes the user's color, single underline and no
        /// strikeout.
        /// </summary>
        private void AddTrackingChangesColor(Hyperlink hyperlink) {
            // Does nothing when change tracking is off or the hyperlink is null.
            if (hyperlink.IsNotNull() && TrackingChanges) {                
                // Every BeginUpdateCharacters needs the matching EndUpdateCharacters for the
                // changes to be applied to the range.
                CharacterProperties hyperlinkProperties = Document.BeginUpdateCharacters(hyperlink.Range);
                hyperlinkProperties.ForeColor = GetUserColor(); 
                hyperlinkProperties.Strikeout = StrikeoutType.None;
                hyperlinkProperties.Underline = UnderlineType.Single;
                Document.EndUpdateCharacters(hyperlinkProperties);
            }
        }

        /// <summary>
        /// Rebinds the root to a single default namespace: all existing default declarations are
        /// removed and one is placed on the root element. Byte-order marks are removed, and a
        /// comment with the assembly title and version is prepended. A null input returns null.
        /// </summary>
        public static XElement ClearXML(XElement x, string rootElementName)
        {
            if (x.IsNotNull())
            {
                string s = x.ToString();
                // The namespace is changed as text on the serialised XML. Declarations are removed
                // first, so the one injected on the next lines is the only default declaration
                // left.
                s = s.Remove(string.Format("xmlns=\"{0}\"", "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02"));
                s = s.Remove("xmlns=\"\"");
                // Every occurrence of "<" followed by the element name receives the declaration,
                // not just the first, so the name is expected to appear as a start tag only on the
                // root.
                s = s.Replace("<" + rootElementName, String.Format("<{0} xmlns=\"{1}\" ", rootElementName, "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02"));
                s = s.Remove("\uFEFF");
                // Whitespace is preserved so that the text inside the legal-act elements keeps its
                // spacing after re-parsing.
                var element = XElement.Parse(s, LoadOptions.PreserveWhitespace);

                var info = new AssemblyInformation();
                // AddFirst places the comment before any other child of the root.
                element.AddFirst(new XComment(info.Title + " " + info.Version + " " + info.DevInfo));
                return element;
            }
            else
            {
                return null;
            }            
        }            

        /// <summary>
        /// The search is done by ModelDocument on the given root. This editor's document is not
        /// involved.
        /// </summary>
        public XElement GetAttachmentsContainer(XElement root)
        {
            return ModelDocument.GetAttachmentsContainer(root);
        }

        /// <summary>
        /// Margin values are passed unchanged to ModelDocument, which applies them to this editor.
        /// </summary>
        public void SetPageMargins(float left, float top, float right, float bottom)
        {
            ModelDocument.SetPageMargins(this, left, top, right, bottom);
        }

        /// <summary>
        /// The dialog is filled from the current settings and saves only when the user confirms
        /// with OK. It is disposed in both cases.
        /// </summary>
        public void SetPageMargins()
        {
            using (CustomMarginsForm dialog = new CustomMarginsForm(this))
            {
                dialog.LoadData();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    dialog.Save();
                }
            }
        }

        /// <summary>
        /// A new ModelDocument is made on each call and this control forwards its progress and
        /// citation events. The subscriptions belong to that model only, so repeated calls do not
        /// stack handlers on this control.
        /// </summary>
        public XElement GetXml(Boolean saveImages)
        {
            var modelDocument = new ModelDocument(this);
            modelDocument.XmlGenerateProgressChanged += model_XmlGenerateProgressChanged;
            modelDocument.LocateUnclosedCitationNeeded += model_LocateUnclosedCitationNeeded;
            return modelDocument.GetLegalActXml(saveImages);
        }

        private void model_LocateUnclosedCitationNeeded(object sender, EventArgs e) {
            if (LocateUnclosedCitationNeeded.IsNotNull()) {
                LocateUnclosedCitationNeeded(sender,e);
            }
        }

        private void model_XmlGenerateProgressChanged(object sender, EventArgs e)
        {
            if (XmlGenerateProgressChanged.IsNotNull())
            {
                XmlGenerateProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// Only attachment relation types produce XML, and any other type returns null. hashOrData
        /// is turned into a string for binary attachments and passed unchanged for descriptive
        /// ones.
        /// </summary>
        public XElement GetXml(Boolean saveImages, InternalRelation attachmentInfo, object hashOrData, PageOrientationOptions worksheetOrientation = PageOrientationOptions.Unknown)
        {
            switch (attachmentInfo.RelationType)
            {
                case InternalRelationType.Attachment:
                case InternalRelationType.AttachmentNotLegalForm:
                    // Załącznik To nie załącznik wizualnie graficzny
                case InternalRelationType.AttachmentTable:
                    var modelDocument = new ModelDocument(this);
                    modelDocument.XmlGenerateProgressChanged += model_XmlGenerateProgressChanged;
                    return modelDocument.GetLegalActAttachmentXml(saveImages, attachmentInfo);
                // załącznik graficzny
                case InternalRelationType.AttachmentBinary:
                    // A binary attachment is described from the relation, hash and orientation
                    // alone, so its model is built without this editor.
                    var model2 = new ModelDocument(null);
                    model2.XmlGenerateProgressChanged += model_XmlGenerateProgressChanged;
                    return model2.GetBinaryAttachmentXml(attachmentInfo, hashOrData.ToString(), worksheetOrientation);
                // załącznik opisowy
                case InternalRelationType.AttachmentDescriptive:
                    var model3 = new ModelDocument(this);
                    model3.XmlGenerateProgressChanged += model_XmlGenerateProgressChanged;
                    return model3.GetAttachmentDescriptiveXML(hashOrData, attachmentInfo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Renumbering is done on a fresh ModelDocument bound to this editor.
        /// </summary>
        public XElement Renumbering(XElement e)
        {
            var modelDocument = new ModelDocument(this);
            return modelDocument.Renumbering(e);
        }

        /// <summary>
        /// Returns null without running anything while the mark is locked. ForceExecuteCommand
        /// skips that check.
        /// </summary>
        public IEditorCommand ExecuteCommand(EditorCommandId commandId, params EditorCommandParameter[] parameters)
        {
            if (ZipxConf.Mark.IsLocked)
            {
                return null;
            }

            return execute(commandId, parameters);

        }
        /// <summary>
        /// Runs even while the mark is locked.
        /// </summary>
        public IEditorCommand ForceExecuteCommand(EditorCommandId commandId, params EditorCommandParameter[] parameters)
        {
            return execute(commandId, parameters);
        }

        /// <summary>
        /// IsBusy is set for the whole command and is cleared in finally even when the command
        /// throws. The mark command is always created fresh, not taken from the cached list. Every
        /// cached command with a matching Id runs, and the last one is returned, or null if none
        /// matched.
        /// </summary>
        private IEditorCommand execute(EditorCommandId commandId, params EditorCommandParameter[] parameters)
        {
            // IsBusy comes from the base editor. It stays true for the whole command, so work
            // triggered by the command can see that the editor is busy.
            IsBusy = true;
            IEditorCommand cmd = null;
            try
            {
                if (commandId == EditorCommandId.InsertMarkEditorCommandId)
                {
                    cmd = new InsertStandardLegalActMark(this);
                    cmd.Execute(parameters);
                    return cmd;
                }

                this.Commands.Where(x => x.Id == commandId).Each(x =>
                {
                    cmd = x;
                    cmd.Execute(parameters);
                });
            }
            finally
            {
                IsBusy = false;
            }
            return cmd;
        }

        /// <summary>
        /// Uses black text. A null font is allowed and falls back to the configured legal-act font.
        /// </summary>
        public virtual void SetDefaultDefaultCharacterProperties(Font font) {
            SetDefaultDefaultCharacterProperties(font, Color.Black);
        }

        /// <summary>
        /// A null font falls back to the configured legal-act font. The Normal style is set too,
        /// because styles do not pick up the document defaults.
        /// </summary>
        protected void SetDefaultDefaultCharacterProperties(Font font, Color foreColor)
        {
            if (font == null)
            {                 
                font = new Font(ZipxConf.DocumentOptions.LegalActFormatting.FontFamily, ZipxConf.DocumentOptions.LegalActFormatting.FontSize); 
            }

            // Without a document nothing is applied, although a fallback font has already been
            // created.
            if (Document != null)
            {
                Document.DefaultCharacterProperties.AllCaps = false;
                Document.DefaultCharacterProperties.BackColor = Color.White;
                Document.DefaultCharacterProperties.Bold = font.Bold;
                Document.DefaultCharacterProperties.FontName = font.FontFamily.Name;
                Document.DefaultCharacterProperties.FontSize = font.Size;
                Document.DefaultCharacterProperties.ForeColor = foreColor;
                Document.DefaultCharacterProperties.Hidden = false;
                Document.DefaultCharacterProperties.Italic = false;
                Document.DefaultCharacterProperties.Strikeout = StrikeoutType.None;
                Document.DefaultCharacterProperties.Subscript = false;
                Document.DefaultCharacterProperties.Superscript = false;
                Document.DefaultCharacterProperties.Underline = UnderlineType.None;

                // Only the style named exactly "Normal" is changed. Its colour is set to black
                // whatever foreColor was passed.
                foreach (ParagraphStyle style in Document.ParagraphStyles)
                {
                    if (style.Name == "Normal")
                    {
                        style.Bold = font.Bold;
                        style.FontName = font.FontFamily.Name;
                        style.FontSize = font.Size;
                        style.ForeColor = Color.Black; // Styles ignored Document Properties / DefaultProperties
                    }
                }
            }
        }

        /// <summary>
        /// The name must match exactly, case included. A missing document, a missing collection or
        /// an empty collection gives false.
        /// </summary>
        public Boolean BookmarkExists(string name)
        {
            if (Document != null)
            {
                if (Document.Bookmarks != null)
                {
                    if (Document.Bookmarks.Count > 0)
                    {
                        foreach (Bookmark bookmark in Document.Bookmarks)
                        {
                            if (bookmark.Name == name)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;

        }        

        /// <summary>
        /// Returns null when no paragraph is current, which lets CurrentParagraphProperties try
        /// again later.
        /// </summary>
        private EditorParagraphProperties GetParagraphProperties()
        {
            var paragraph = CurrentParagraph;
            if (paragraph != null)
            {
                return new EditorParagraphProperties(paragraph, Document);
            }
            return null;
        }

        /// <summary>
        /// The document body starts at the first left- or justified-aligned non-empty paragraph
        /// that is not part of the title, or at the first paragraph matching a legal-basis or unit
        /// prefix. If there is none, the result is -1.
        /// </summary>
        public Int32 GetDocumentStartIndex()
        {
            foreach (var paragraph in this.Document.Paragraphs)
            {
                if ((paragraph.Alignment == ParagraphAlignment.Left) || (paragraph.Alignment == ParagraphAlignment.Justify))
                {
                    string txt = new ParagraphElement(new ModelDocument(this), paragraph).GetSingleLineText().Trim();
                    if (txt.IsNotNullOrEmpty())
                    {
                        // A non-empty paragraph whose whole text appears inside the configured
                        // full title is treated as part of the title and skipped.
                        if (!ZipxConf.Mark.FullTitle.Title.Contains(txt))
                        { 
                            // The result is a character offset in the document, not a paragraph
                            // index.
                            return paragraph.Range.Start.ToInt();
                        }
                    }
                }
                // The prefix test runs for every paragraph whatever its alignment, so a centred
                // "Rozdział 1" also marks the start. For example, "Art. 1. Ustawa" lower-cased
                // begins with "art." and matches "^art\\.".
                if (UnitLogicElementBase.IsAs(new ParagraphElement(new ModelDocument(this), paragraph).GetSingleLineText().ToLower(),
                new[] { "^działając\\s+na\\s+podstawie",
                    "^na\\s+podstawie",
                        "^księga", "^część", "^dział", "^rozdział", "^oddział",
                        "^art\\.","^\\§","^1."}))
                {
                    return paragraph.Range.Start.ToInt();
                }
            }
            return -1;
        }

        #region === NAVIGATION ===============================================================================

        /// <summary>
        /// An element without its own paragraph index uses its parent's. Index 0 is treated as not
        /// found, so the first paragraph is never navigated to.
        /// </summary>
        public void Navigate(TableOfContentTreeElement element, TableOfContentTreeElement element2 = null)
        {
            // Any exception is swallowed, so an invalid tree element leaves the caret and
            // selection unchanged. A null element gives index 0 and does nothing.
            try
            {
                var paragraphIndex = this.GetParagraphIndex(element);
                // -1 tells the integer overload to select only the first paragraph.
                var paragraphIndex2 = -1;
                if (element2.IsNotNull()) {
                    paragraphIndex2 = this.GetParagraphIndex(element2);
                }
                if (paragraphIndex != 0)
                {
                    this.Navigate(paragraphIndex, paragraphIndex2);
                }
            }
            catch
            {
 
            }
        }

        /// <summary>
        /// Out-of-range indexes throw inside the try and are ignored. When paragraphIndex2 is
        /// given, the selection spans both paragraphs.
        /// </summary>
        public void Navigate(Int32 paragraphIndex, Int32 paragraphIndex2 = -1)
        {
            try
            {
                // Makes the main document active, so the caret and selection set below apply to
                // the body even if another part of the document was being edited.
                Document.ChangeActiveDocument(Document);
                var paragraph = Document.Paragraphs[paragraphIndex];
                if (paragraph.IsNotNull())
                {
                    if (paragraphIndex2 != -1)
                    {
                        var paragraph2 = Document.Paragraphs[paragraphIndex2];
                        if (paragraph2.IsNotNull())
                        {
                            // The range spans from the start of the first paragraph to the end of
                            // the second, for example starts 10 and 50 with the second ending at
                            // 80 give a length of 70.
                            this.Navigate(Document.CreateRange(paragraph.Range.Start, paragraph2.Range.End.ToInt() - paragraph.Range.Start.ToInt()));
                        }
                        else
                        {
                            this.Navigate(paragraph);
                        }
                    }
                    else
                    {
                        this.Navigate(paragraph);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares the trimmed URI without regard to case and takes the first match. The result is
        /// the paragraph that holds the link's start, or null when nothing matches or the document
        /// has no links.
        /// </summary>
        public Paragraph GetParagraphByHyperlinkTarget(String url) {
            if (url.IsNotNullOrEmpty() && Document.IsNotNull() && Document.Hyperlinks.Count>0) {
                var h = Document.Hyperlinks.Where(x => x.NavigateUri.Trim().ToLower().Equals(url.Trim().ToLower())).FirstOrDefault();
                if (h.IsNotNull()) {
                    return Document.Paragraphs.Get(h.Range.Start);
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to the parent's index only one level up. A null element, or an element and
        /// parent both at 0, gives 0.
        /// </summary>
        private Int32 GetParagraphIndex(TableOfContentTreeElement element)
        {
            if (element.IsNotNull())
            {
                var i = element.ParagraphIndex;
                if ((i == 0) && (element.GetParent.IsNotNull()))
                {
                    i = element.GetParent.ParagraphIndex;
                }
                return i;
            }
            return 0;
        }

        /// <summary>
        /// First tries the stored index. If that index is 0, each tree element is matched by its
        /// name pattern in the order GetTreeElements gives. Each search starts at the index of the
        /// previous hit, so matches go forward through the document.
        /// </summary>
        private Paragraph GetNavigationParagraph(TableOfContentTreeElement element)
        {
            if (element != null && Document != null)
            {
                var idx = element.ParagraphIndex;
                if (idx == 0 && element.GetParent.IsNotNull())
                {
                    idx = element.GetParent.ParagraphIndex;
                }
                if (idx != 0)
                {
                    Paragraph p = Document.Paragraphs[idx];
                    if (p.IsNotNull())
                    {
                        return p;
                    }
                }
                IEnumerable<Paragraph> paragraphs = null;
                Paragraph previousP = null;
                var treeElements = element.GetTreeElements();
                Int32 i = 0;
                foreach (var te in treeElements)
                {
                    paragraphs = GetParagraphs(te, i);
                    if (paragraphs != null)
                    {
                        // FirstOrDefault can return null. When the last tree element finds
                        // nothing, previousP ends as null and the method returns null.
                        previousP = paragraphs.FirstOrDefault();
                        if (previousP != null)
                        {
                            i = previousP.Index;
                        }
                    }
                }
                if (previousP != null)
                {
                    return previousP;
                }
            }
            return null;
        }

        /// <summary>
        /// Lazy: paragraphs are tested only as the caller enumerates them. Paragraphs in table
        /// cells are skipped, and the text is lower-cased to match the lower-cased pattern.
        /// </summary>
        private IEnumerable<Paragraph> GetParagraphs(TableOfContentTreeElement element, Int32 index)
        {
            ParagraphCollection ips = Document.Paragraphs;
            var pattern = GetNavigationPattern(element);
            var query = from xe in ips
                        where xe.Index >= index && xe.IsInCell(Document) == false
                        select xe;
            foreach (var p in query)
            {
                var text = Document.GetText(p.Range);
                var s = text.ToLower();

                if (UnitLogicElementBase.IsAs(s, new[] { pattern }))
                {
                    yield return p;
                }
            }
        }

        /// <summary>
        /// Turns a tree element name into an anchored regex. Spaces match any whitespace, and ")"
        /// is escaped. For example "Art. 5)" gives "^art.\s+5\)\s+".
        /// </summary>
        private static String GetNavigationPattern(TableOfContentTreeElement element)
        {
            var elName = element.Name.ToLower().Split(' ');
            var sb = new StringBuilder();
            for (int i = 0; i < elName.Length; i++)
            {
                if (i > 0) { sb.Append("\\s+"); }
                sb.Append(elName[i]);
            }
            var s = sb.ToString().Replace(")", "\\)");
            return string.Format("^{0}\\s+", s);
        }

        /// <summary>
        /// Selects the whole paragraph through the range overload.
        /// </summary>
        private void Navigate(Paragraph paragraph)
        {
            this.Navigate(paragraph.Range);
        }

        /// <summary>
        /// The caret is placed at the range start and scrolled into view before the selection is
        /// applied, so the view shows the beginning of the target.
        /// </summary>
        private void Navigate(DocumentRange range)
        {
            Document.CaretPosition = Document.CreatePosition(range.Start.ToInt());
            this.ScrollToCaret();
            Document.Selection = range;
        }

        #endregion
        //zwraca pozycję end paragrafu tytułu.
        private Int32 GetAttachmentTitleEndIndex(string text)
        {
            // With no matching paragraph, end stays -1 and index 0, so the loop below still scans
            // the paragraph at index 1.
            Int32 end = -1;
            Int32 index = 0;

            DocumentPosition docPosition = null;
            foreach (Paragraph p in Document.Paragraphs)
            {
                var para = new ParagraphElement(new ModelDocument(this), p);
                var paraText = para.GetText();
                if (paraText.Trim() != string.Empty)
                {
                    // The match runs both ways without regard to case: a paragraph inside the
                    // title, or the title inside the paragraph, counts. The first non-empty match
                    // wins.
                    if (paraText.ToLower().Contains(text.ToLower()) || text.ToLower().Contains(paraText.ToLower()))
                    {
                        docPosition = p.Range.End;
                        index = p.Index;
                        end = p.Range.End.ToInt();
                        break;
                    }

                }                

            }
            for (Int32 i = 0; i < Document.Paragraphs.Count; i++)
            {
                if (i > index)
                {
                    var para = new ParagraphElement(new ModelDocument(this), Document.Paragraphs[i]);
                    var val = para.Text;
                    for (Int32 j = 0; j < val.Length; j++)
                    {

                        var c = val[j];
                        if (c == '\u00A0')
                        {
                            end++;
                        }
                        else
                        {
                            return end;
                        }
                    }
                    // The loop stops after that one paragraph. An empty following paragraph leaves
                    // end unchanged.
                    break;
                }
            }
            return end;
        }

        /// <summary>
        /// ModelDocument determines the range. The underscore-prefixed overloads below locate the
        /// header themselves.
        /// </summary>
        public DocumentRange GetAttachmentHeaderRange()
        {
            return ModelDocument.GetAttachmentMarkRange(this);
        }

        //text to tytuł załącznika z drugiego paragrafu załącznika. Lokuje zarówno pierwszy traf załącznika jak i drugi.
        public DocumentRange _GetAttachmentHeaderRange(string title)
        {
            DocumentRange attachmentRange = null;
            Int32 index = 0;
            Int32 end = 0;
            foreach (Paragraph p in Document.Paragraphs)
            {
                var para = new ParagraphElement(new ModelDocument(this), p);
                var paraText = para.GetText();
                // The match is case-sensitive and checks the start of the text. index ends as the
                // number of paragraphs before the header.
                if (paraText.StartsWith("Załącznik"))
                {
                    attachmentRange = p.Range;
                    end = p.Range.End.ToInt();
                    break;
                }
                index++;

            }
            if (attachmentRange == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(title))
            {

                // With a title, the range runs from the header start to the title end, and a
                // following paragraph's leading non-breaking spaces are included. For example, a
                // header at 0 and a title end of 150 give a range of length 150. If no title end
                // is found, the header range is used.
                var idx = GetAttachmentTitleEndIndex(title);
                if (idx != -1)
                {
                    attachmentRange = Document.CreateRange(attachmentRange.Start, idx - attachmentRange.Start.ToInt());
                    return attachmentRange;
                }

            }
            else
            {
                 // Without a title, leading non-breaking spaces of the next paragraph extend end,
                 // in the same way as in GetAttachmentTitleEndIndex.
                 for (Int32 i = 0; i < Document.Paragraphs.Count; i++)
                {
                    if (i > index)
                    {
                        var para = new ParagraphElement(new ModelDocument(this), Document.Paragraphs[i]);
                        var val = para.Text;
                       
                            for (Int32 j = 0; j < val.Length; j++)
                            {

                                var c = val[j];
                                if (c == '\u00A0')
                                {
                                    end++;
                                }
                                else
                                {
                                    break;
                                    
                                }
                            }
                            break;
                    }
                }
            }
            // When end grew past the header, the range starts at the document start and is end
            // characters long.
            if (attachmentRange!=null && end > attachmentRange.End.ToInt())
            {
                return Document.CreateRange(Document.Range.Start, end);
            }
            return attachmentRange;
        }
        /// <summary>
        /// Returns the range of the first paragraph that starts with "Załącznik", or null when
        /// there is none.
        /// </summary>
        private DocumentRange _GetAttachmentHeaderRange()
        {
            foreach (Paragraph p in Document.Paragraphs)
            {
                var para = new ParagraphElement(new ModelDocument(this), p);
                var paraText = para.GetText();
                if (paraText.StartsWith("Załącznik"))
                {
                    return p.Range;
                }
            }
            return null;
        }

        public IEnumerable<Hyperlink> GetFootnotes()
        {
            List<Hyperlink> result = new List<Hyperlink>();
            foreach (Hyperlink h in Document.Hyperlinks)
            {
                if (h.NavigateUri.Contains("fnote://"))
                { 
                    result.Add(h);
                }
            }
            return result;
        }

        /// <summary>
        /// Footnotes are matched by the link's full URI. The result follows link order in the
        /// document, not the order of the footnotes collection.
        /// </summary>
        public IEnumerable<Footnote> GetFootnotesElements(Footnotes footnotes)
        {
            List<Footnote> result = new List<Footnote>();
            foreach (Hyperlink h in Document.Hyperlinks)
            {
                if (h.NavigateUri.Contains("fnote://"))
                {
                    // Footnotes without an entry are skipped. Those found get their current
                    // position and length in the document.
                    Footnote f = footnotes.GetById(h.NavigateUri);
                    if (f != null)
                    {
                        f.TempStartIndex = h.Range.Start.ToInt();
                        f.TempLength = h.Range.Length;
                        result.Add(f);
                    }
                }
            }
            return result;
        }        

        #region Event handlers

        /// <summary>
        /// Nothing is done while no handler is attached to LinkClicked. With ModifierKeys set to
        /// None in InitializeEditorControl, only a click with no modifier keys passes the check
        /// below.
        /// </summary>
        private void EditorControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            if (LinkClicked != null)
            {
                if (e.ModifierKeys == Options.Hyperlinks.ModifierKeys)
                {
                    // Marking the event handled stops the editor's own link navigation. This
                    // happens for amendment tags too, so clicking them does nothing.
                    e.Handled = true;
                    if ((e.Hyperlink.NavigateUri.StartsWith("ac://")) ||
                        (e.Hyperlink.NavigateUri.StartsWith("ar://")) ||
                        (e.Hyperlink.NavigateUri.StartsWith("aa://")))
                    {
                        return;
                    }
                    var ht = HyperlinkType.Default;
                    // The type is decided by prefix in this order: legal act, footnote, inline
                    // attachment. Any other URI is reported as Default.
                    if (e.Hyperlink.NavigateUri.StartsWith(HyperlinkType.LegalAct.GetDescription()))
                    {
                        ht = HyperlinkType.LegalAct;
                    }
                    else if (e.Hyperlink.NavigateUri.StartsWith(HyperlinkType.Footnote.GetDescription()))
                    {
                        ht = HyperlinkType.Footnote;
                    }
                    else if (e.Hyperlink.NavigateUri.StartsWith(HyperlinkType.InlineAttachment.GetDescription()))
                    {
                        ht = HyperlinkType.InlineAttachment;
                    }
                    LinkClicked(this, ht, e);
                }
            }
        }

        /// <summary>
        /// Marks the start of a load. EditorControl_DocumentLoaded clears the flag.
        /// </summary>
        private void EditorControl_InitializeDocument(object sender, EventArgs e)
        {
            this.IsLoading = true;
        }

        /// <summary>
        /// Comments in a loaded document are made visible if the options hide them.
        /// </summary>
        private void EditorControl_DocumentLoaded(object sender, EventArgs e)
        {
            this.IsLoading = false;
            if (Document.Comments.Count > 0)
            {
                if (Options.Comments.Visibility == RichEditCommentVisibility.Hidden)
                {
                    // This is the overload that takes a RichEditCommandId, not
                    // ExecuteCommand(EditorCommandId, ...) defined in this class.
                    this.ExecuteCommand(RichEditCommandId.ViewComments);   
                }
            }
        }

        /// <summary>
        /// CurrentParagraphChanged receives the old paragraph before the field is updated, so
        /// handlers see both the previous and the new paragraph.
        /// </summary>
        private void EditorControl_SelectionChanged(object sender, EventArgs e)
        {
            // Exceptions are swallowed, so a failed lookup leaves CurrentParagraph and its
            // properties as they were.
            try
            {
                var paragraph = GetParagraphAtCaretPosition();
                if (paragraph.IsNotNull() && CurrentParagraph != paragraph)
                {
                    if (CurrentParagraphChanged.IsNotNull())
                    {
                        CurrentParagraphChanged(sender, CurrentParagraph, paragraph);
                    }
                    CurrentParagraph = paragraph;
                    m_CurrentParagraphProperties = GetParagraphProperties();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raises ParagraphCountChanged only when the paragraph count differs from the last seen
        /// value. Edits made while loading are ignored, as are edits made while table-row insertion
        /// is available, that is, while the caret is in a table.
        /// </summary>
        private void EditorControl_ContentChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }

            if (CanExecuteCommand(RichEditCommandId.InsertTableRowBelow))
            {
                return;
            }

            try
            {

                // The count is refreshed only on changes that pass the checks above. Paragraphs
                // added inside a table are therefore reported with the next change made outside
                // it.
                if (paragraphCount != Document.Paragraphs.Count)
                {
                    RaiseParagraphCountChanged(this, EventArgs.Empty);
                    paragraphCount = Document.Paragraphs.Count;
                }
            }
            catch
            {
            }
        }  

        /// <summary>
        /// The custom menu is used only where the built-in one was disabled, that is, for every
        /// relation type except descriptive attachments.
        /// </summary>
        private void EditorControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (Options.Behavior.ShowPopupMenu == DocumentCapability.Disabled)
            {
                ShowPopupMenu(e);
            }
        }

        /// <summary>
        /// Double-clicking a legislative-body field opens the signature list. Any other signature
        /// field opens the signature editor for its cell. Nothing happens while the mark is locked.
        /// </summary>
        private void EditorControl_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (ZipxConf.Mark.IsLocked)
            {
                return;
            }

            // Despite its name, this holds the Paragraph at the caret, not an index.
            var paragraphIndex = GetParagraphAtCaretPosition();

            // Only the first field whose code starts with either prefix decides the action.
            var fields = paragraphIndex.GetFields(Document, new[] { "LEGISLATIVEBODY_", "SIGNATURE_" });
            if (fields.IsNotNull() && fields.Count() > 0)
            {
                var field = fields.First();
                var code = field.Code;
                if (code.StartsWith("LEGISLATIVEBODY_"))
                {
                    this.ExecuteCommand(EditorCommandId.AppendLegislativeBodySignatureListEditorCommandId);
                }                
                else
                {
                    this.EditSignatureCellData(null, null);
                }
            }
        }

        /// <summary>
        /// If the lookup by caret fails, a document update is opened and closed on the caret
        /// position and the paragraph is read from that model.
        /// </summary>
        private Paragraph GetParagraphAtCaretPosition()
        {
            try
            {
                return Document.Paragraphs.Get(Document.CaretPosition);
            }
            catch
            {
                var position = Document.CaretPosition;
                var model = position.BeginUpdateDocument();
                position.EndUpdateDocument(model);
                return model.Paragraphs.Get(position);
            }
        }

        /// <summary>
        /// Records the logical unit of the paragraph before Enter is processed. OnKeyUpEvent needs
        /// the unit that existed before the break, and by key-up the caret is already in the new
        /// paragraph.
        /// </summary>
        public override void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // The base editor handles the key first. When it marks the key handled, no unit is
            // recorded.
            base.OnKeyDownEvent(sender, e);

            if (e.Handled)
            {
                return;
            }

            try
            {
                // Shift+Enter is excluded because it inserts a line break in the same paragraph
                // rather than a new unit.
                if (e.KeyCode == Keys.Return && e.Shift == false)
                {
                    if ((ZipxConf.Settings.Logic == SettingsLogic.LegalAct) || ZipxConf.Settings.UseLegalBasisFinder)
                    {
                        // Table cells take no unit recognition, so Enter inside a table leaves
                        // currentElement unchanged.
                        if (!this.CurrentParagraphProperties.IsInTable)
                        {
                            ILogicElement e1 = ModelDocument.GetLogicElementClass(new ParagraphElement(new ModelDocument(this), GetParagraphAtCaretPosition()));
                            // If the paragraph has no recognised unit, currentElement keeps
                            // whatever an earlier Enter stored.
                            if (e1 != null)
                            {
                                this.currentElement = e1;
                                this.currentElementText = e1.Text;
                            }

                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the base handler, then quote correction, then the numbering and legal-basis steps,
        /// which use the unit stored by OnKeyDownEvent.
        /// </summary>
        public override void OnKeyUpEvent(object sender, KeyEventArgs e) 
        {
            base.OnKeyUpEvent(sender, e);

            if (e.Handled)
            {
                return;
            }

            // Quote correction runs before the Enter logic, on every key release that was not
            // already handled.
            AutoCorrectCitations(e);

            // Numbering continues only on plain Enter, because Shift+Enter inserts a line break
            // within the paragraph.
            if (e.KeyCode == Keys.Return && e.Shift == false && currentElement != null)
            {
                // Numbering continues only when the configuration uses the legal-act logic.
                if (ZipxConf.Settings.Logic == SettingsLogic.LegalAct)
                {
                    executeLegalActLogic();
                }
                // When the legal-basis finder is on and the unit is the legal basis, the search
                // runs on the unit in the paragraph just above the new caret paragraph, which
                // holds the text that was just completed.
                if (ZipxConf.Settings.UseLegalBasisFinder && currentElement.IsNotNull()) {
                    if (currentElement.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                    {
                        Paragraph p = this.GetParagraphAtCaretPosition();
                        if (p.IsNotNull()) {
                            var text = Document.GetText(p.Range);
                            if (string.IsNullOrWhiteSpace(text))
                            {
                                try
                                {
                                    // The position one before the paragraph start lies in the
                                    // previous paragraph. At document start it throws, and the
                                    // catch keeps the earlier unit.
                                    var prevParagraph = this.Document.Paragraphs.Get(this.Document.CreatePosition(p.Range.Start.ToInt() - 1));
                                    if (prevParagraph.IsNotNull())
                                    {
                                        var pe = new ParagraphElement(new ModelDocument(this), prevParagraph);
                                        var e1 = ModelDocument.GetLogicElementClass(pe);
                                        if (e1.IsNotNull())
                                        {
                                            currentElement = e1;
                                            currentElementText = e1.Text;
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }

                            // ExecuteAddLegalisBasisLink checks the command again, because the
                            // unit read from the previous paragraph may differ from the legal
                            // basis.
                            ExecuteAddLegalisBasisLink(currentElement);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Key value 222 with Shift is the double-quote key. Ctrl forces an opening quote and Alt a
        /// closing one. Otherwise the quote already typed is deleted with a backspace and replaced
        /// with the correct one.
        /// </summary>
        private void AutoCorrectCitations(KeyEventArgs e)
        {
            if (e.KeyValue == 222 && e.Shift && e.Control)
            {
                SendKeys.Send("{BACKSPACE}");
                Document.InsertText(this.Document.CaretPosition, "„");
                return;
            }
            if (e.KeyValue == 222 && e.Shift && e.Alt)
            {
                SendKeys.Send("{BACKSPACE}");
                Document.InsertText(this.Document.CaretPosition, "”");
                return;
            }
            if (e.KeyValue == 222 && e.Shift)
            {
                // Only this plain Shift branch marks the key handled. The Ctrl and Alt branches
                // return without doing so.
                e.Handled = true;
                string s = "„";
                try
                {


                    string text = string.Empty;
                    // If CurrentParagraph is stale or null, it is refreshed from the caret and
                    // read again. A second failure leaves the text empty, which gives an opening
                    // quote.
                    try
                    {
                        text = Document.GetText(CurrentParagraph.Range);
                    }
                    catch
                    {
                        try
                        {
                            SetCurrentParagraph();
                            text = Document.GetText(CurrentParagraph.Range);
                        }
                        catch { }
                    }                    
                    // If the paragraph already has more opening than closing quotes, a closing
                    // quote is inserted; in every other case an opening one. For example,
                    // „solmeren gives ”, and „a” gives „.
                    if (text.IsNotNullOrEmpty() && text.ContainsInTable(false, "”", "„"))
                    {
                        Int32 c1 = text.CountChar('„');
                        Int32 c2 = text.CountChar('”');
                        if (c1 == c2)
                        {
                            s = "„";
                        }
                        else if (c1 > c2)
                        {
                            s = "”";
                        }
                        else if (c1 < c2)
                        {
                            s = "„";
                        }
                    }

                }
                catch
                {

                }
                // The typed straight quote is removed with a sent backspace, and the chosen
                // typographic quote is inserted at the caret.
                SendKeys.Send("{BACKSPACE}");
                Document.InsertText(this.Document.CaretPosition, s);
                return;
            }
        }

        /// <summary>
        /// Only legal-basis units start a search. The end event is raised even when the search
        /// throws.
        /// </summary>
        private void ExecuteAddLegalisBasisLink(ILogicElement e)
        {
            if (e.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
            {
                try { 
                    if (LegalBasisFindBegin != null)
                    {
                        LegalBasisFindBegin(this, new EventArgs<string>(String.Empty));
                    }
                    // The search only starts a background task, so LegalBasisFindEnd follows as
                    // soon as the task is started. SomeTaskEnd, raised by the task itself, marks
                    // the real end of the check.
                    FindLegalBasisLinks(e);
                }
                finally
                {
                    if (LegalBasisFindEnd != null)
                    {
                        LegalBasisFindEnd(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Raised with an empty text just before a legal-basis search starts after Enter.
        /// </summary>
        public event EventHandler<EventArgs<String>> LegalBasisFindBegin;

        /// <summary>
        /// Raised after the search has been started, including when starting it throws.
        /// </summary>
        public event EventHandler LegalBasisFindEnd;

        /// <summary>
        /// Inserts a reference to the act chosen in the search dialog at the end of the legal-basis
        /// paragraph, or at the caret if the caret is inside that paragraph. With change tracking
        /// on, the inserted text is marked as added between BeforeMarkAs and AfterMarkAs.
        /// </summary>
        public void AddLegalBasisAct()
        {
            if (ZipxConf.Mark.IsLocked)
            {
                return;
            }

            // The search dialog gets the date from the title, so it can offer versions of acts
            // valid on that date.
            LegalBasisFindDialogFormResult result = LegalisController.ShowSearchDialog(ZipxConf.Mark.FullTitle.Date);
            if (result.IsNotNull() && result.Product.IsNotNull())
            {
                try
                {
                    if (TrackingChanges)
                    {
                        this.BeforeMarkAs();
                    }
                    
                    Paragraph para = null;

                    var editorSettingsData = this.ConfigFile.EditorSettings;

                    // The first paragraph outside lists that is recognised as a legal basis is the
                    // target. Later legal-basis paragraphs are ignored.
                    foreach (Paragraph p in this.Document.Paragraphs)
                    {
                        if (!p.IsInList)
                        {
                            ILogicElement e = ModelDocument.GetLogicElementClass(new ParagraphElement(new ModelDocument(this), p));
                            if (e != null && e.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                            {
                                para = p;
                                break;
                            }
                        }
                    }
                    // With no legal-basis paragraph, nothing is inserted. BeforeMarkAs and
                    // AfterMarkAs are still paired through the finally block.
                    if (para.IsNotNull())
                    {
                        var pos = para.Range.End;
                        if (Document.CaretPosition.ToInt() >= para.Range.Start.ToInt() && Document.CaretPosition.ToInt() <= para.Range.End.ToInt())
                        {
                            pos = Document.CaretPosition;
                        }
                        // The reference is built as: leading space, article string, act type in
                        // the genitive, date after "z dnia", title, then an opening parenthesis.
                        // The next line adds the optional "t.j. " prefix, the creator and the year
                        // with " r.".
                        string strPath = " " + result.ArticleString + " " + (result.Product as LegalisProduct).LegalActType.GetGenitiveName() + " " + (result.Product as LegalisProduct).DocumentDate.GetDateName("z dnia") + " " + (result.Product as LegalisProduct).Title + " (";
                        strPath = strPath + (result.Product.IsConsolidationText && editorSettingsData.AppendConsolidationInfoWhenRebuildLegalBasis ? "t.j. " : string.Empty) + (result.Product as LegalisProduct).Creator + " " + result.Product.PublishNumberYear.ToInt().ToString() + " r.";

                        // Journal numbers are added only for publication years before 2012; from
                        // 2012 the reference carries only a position.
                        if ((result.Product.PublishNumberNumber.IsNotNullOrEmpty()) && (result.Product.PublishNumberYear.ToInt() < 2012))
                        {
                            strPath = strPath + " Nr " + result.Product.PublishNumberNumber + ",";
                        }
                        // For example, year 2010 with number 15 and position 100 ends "2010 r. Nr
                        // 15, poz. 100". Year 2015 with position 7 ends "2015 r. poz. 7".
                        strPath = strPath + " poz. " + result.Product.PublishNumberPosition;

                        // Any reference in the product adds " z późn. zm." before the closing
                        // parenthesis.
                        if ((result.Product as LegalisProduct).References.Count > 0)
                        {
                            strPath = strPath + " z późn. zm.";
                        }
                        strPath = strPath + ")";

                        // The start is taken before insertion so that the range to mark covers
                        // exactly the inserted text.
                        Int32 startIndex = pos.ToInt();
                        pos = Document.InsertText(pos, strPath).End;
                        // The marking test reads the configuration value directly, while the
                        // Before and After calls use TrackingChanges. InitializeEditorControl set
                        // both from the same setting.
                        if (ZipxConf.UnitTrackingChanges.TrackingChangesMode) {
                            this.MarkAsAdded(this.Document.CreateRange(startIndex, strPath.Length));    
                        }                        
                    }
                }
                finally
                {
                    if (TrackingChanges)
                    {
                        this.AfterMarkAs();
                    }
                }  
            }
        }

        /// <summary>
        /// Throws when no legal-basis fragments are stored, because the rebuild works only from the
        /// analysed fragments. The confirmation is shown only when showDialog is true, since the
        /// change cannot be undone.
        /// </summary>
        public void RebuildLegalBasis(Boolean showDialog=false) {
            if (ZipxConf.ExternalRelations.SolmerenLegalBasis==null
                || ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments==null 
                || ZipxConf.ExternalRelations.SolmerenLegalBasis.CorrectLegalBasisFragments.Count==0)
            {
                throw new Exception("Nie znaleziono zapisanych informacji o podstawie prawnej. Użyj funkcji 'Wyszukaj ponownie' aby poddać analizie podstawę prawną.");                
            }
            if (showDialog && base.MessageBoxController.ShowWarningQuestion("Ta funkcja zmienia treść podstawy prawnej. Tej operacji nie można cofnąć! Czy kontynuować ?") == System.Windows.Forms.DialogResult.No) {
                return;
            }
            new RebuildedLegalBasis().RebuildLegalBasis(this);
        }

        /// <summary>
        /// Filled by OnLegalBaseAdded and emptied by ClearLegalBases. It is exposed read-write
        /// through LegalBases.
        /// </summary>
        private readonly List<LegalBasisJournalInfo> legalBases = new List<LegalBasisJournalInfo>();

        /// <summary>The legal bases linked in the text (InsertLegalBasisHyperlinksToPreviousParagraf).</summary>
        public IList<LegalBasisJournalInfo> LegalBases => legalBases;

        /// <summary>
        /// No duplicate check is made, so adding the same info twice stores it twice.
        /// </summary>
        public void OnLegalBaseAdded(LegalBasisJournalInfo info)
        {
            legalBases.Add(info);
        }

        public void ClearLegalBases()
        {
            legalBases.Clear();
        }

        /// <summary>
        /// Nothing happens while no handler is attached. The text is passed with its first letter
        /// in upper case.
        /// </summary>
        public void DoFootnoteMustAdd(String s)
        {
            if (FootnoteMustAdd != null)
            {
                FootnoteMustAdd(this, new EventArgs<String>(s.UppercaseFirst()));
            }
        }        

        /// <summary>
        /// When no suitable unit is found, only SomeTaskEnd is raised, without a matching
        /// SomeTaskBegin, so listeners waiting for the end still get it.
        /// </summary>
        public void FindLegalBasisLinks()
        {
            if (ZipxConf.Mark.IsLocked)
            {
                return;
            }

            var e = GetLegalBasisLogicElement();
            if (e != null)
            {
                FindLegalBasisLinks(e);
            }
            else
            {
                if (SomeTaskEnd != null)
                {
                    SomeTaskEnd(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Uses the first legal-basis paragraph outside lists. For an Ustawa with consolidation
        /// links it falls back to subparagraph 1. The search stops at the first subparagraph found;
        /// if that subparagraph is not number 1, the result is null.
        /// </summary>
        private ILogicElement GetLegalBasisLogicElement()
        {
            foreach (var p in this.Document.Paragraphs)
            {
                if (!p.IsInList)
                {
                    ILogicElement e = ModelDocument.GetLogicElementClass(new ParagraphElement(new ModelDocument(this), p));
                    if (e.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                    {
                        return e;
                    }
                }
            }
            if (ZipxConf.Mark.FullTitle.Type == Solmeren.Common.Enumerations.LegalAct.LegalActType.ustawa)
            {
                if (ZipxConf.ExternalRelations.Links.IsConsolidation)
                {
                    foreach (var p in this.Document.Paragraphs)
                    {
                        if (!p.IsInList)
                        {
                            ILogicElement e = ModelDocument.GetLogicElementClass(new ParagraphElement(new ModelDocument(this), p));
                            if (e.CommandId == EditorCommandId.AppendSubParagraphUnitEditorCommandId)
                            {
                                SubParagraphUnitLogicElement se = e as SubParagraphUnitLogicElement;
                                // GetUnitNumber returns the number as text, which is converted
                                // before comparing with 1.
                                if (se.GetUnitNumber().ToInt() == 1)
                                {
                                    return e;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the legal-basis check as a background task. Results and the end-of-task event are
        /// raised back on the control's thread through SafeInvoke. SomeTaskEnd is raised whether
        /// the task faults or not.
        /// </summary>
        private void FindLegalBasisLinks(ILogicElement e)
        {
            if (e != null)
            {

                // Text without footnote markers is preferred. If it is empty, the unit's own text
                // is used, and then the document element's text.
                String txt = e.GetTextWithoutFootnotes();

                if (txt.IsNullOrEmpty())
                {
                    txt = e.Text.IsNotNullOrEmpty() ? e.Text.Clone().ToString() : e.DocumentElement.Text.Clone().ToString();
                }

                // A date is rebuilt from the title date without its time part. If the title date
                // is MinValue, the current date is used instead.
                DateTime date = new DateTime(ZipxConf.Mark.FullTitle.Date.Year, ZipxConf.Mark.FullTitle.Date.Month, ZipxConf.Mark.FullTitle.Date.Day);
                if (date == DateTime.MinValue) { date = DateTime.Now; }

                if (regulationAndUsagesController == null)
                {
                    // The controller shares the log file controller and the Legalis controller
                    // held by this editor.
                    regulationAndUsagesController = new RegulationAndUsagesController(LogFileController, LegalisController);
                }

                // Raised on the calling thread before the task starts, so listeners can show
                // progress while the check runs.
                if (SomeTaskBegin != null)
                {
                    SomeTaskBegin(this, new EventArgs<String>(String.Empty));
                }

                var task = regulationAndUsagesController.LegalBasisFullCheck(txt, date);
                task.ContinueWith((t) =>
                {
                    // A faulted task is only logged. Its Result is not read, because reading it
                    // would throw again.
                    if (t.Exception.IsNotNull())
                    {
                        LogFileController.LogException(t.Exception);
                    }
                    else
                    {
                        LegalBasisFullCheckModel result = t.Result;

                        // Metadata is built on the background thread. Only the steps inside
                        // SafeInvoke touch the control.
                        SolmerenLegalBasis metadata = regulationAndUsagesController.GetZipxMetadata(result);

                        if (metadata.IsNotNull())
                        {
                            this.SafeInvoke(c =>
                            {
                                // Finding a legal basis marks the document as modified, so the new
                                // metadata is saved with it.
                                if (c.Modified == false)
                                {
                                    c.Modified = true;
                                }

                                if (LegalBasisFound != null)
                                {
                                    LegalBasisFound(this, metadata);
                                }
                            });
                        }
                    }
                    // Raised after both the success and the failure paths, so a progress indicator
                    // started by SomeTaskBegin is always closed.
                    this.SafeInvoke(c =>
                    {
                        if (SomeTaskEnd != null)
                        {
                            SomeTaskEnd(c, EventArgs.Empty);
                        }
                    });
                });
                
            }
        }


        #endregion
        /// <summary>
        /// True only when the caret is at the start of a non-empty paragraph and the paragraph
        /// before p is empty or whitespace. The out range may be set even when the result is false.
        /// Any lookup failure gives false.
        /// </summary>
        private Boolean prevoiusParagraphIsEmpty(Paragraph p, out DocumentRange prevoiusParagraphRange)
        {
            prevoiusParagraphRange = null;
            if (isInBeginingOfParagraph())
            {
                try
                {
                    var previousParagraphStart = Document.CreatePosition(p.Range.Start.ToInt() - 1);
                    prevoiusParagraphRange = Document.Paragraphs.Get(previousParagraphStart).Range;
                    var txt = Document.GetText(prevoiusParagraphRange);
                    if (txt.IsNullOrWhiteSpace())
                    {
                        return true;
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Both tests use the caret paragraph: the caret must sit on its start, and its text must
        /// not be blank.
        /// </summary>
        private Boolean isInBeginingOfParagraph()
        {
            if (Document.CaretPosition.ToInt() == Document.Paragraphs.Get(Document.CaretPosition).Range.Start.ToInt() && Document.Paragraphs.Get(Document.CaretPosition).ToString(Document).IsNotNullOrWhiteSpace())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses and runs the unit command that continues numbering after Enter, based on the
        /// unit recorded in OnKeyDownEvent and on how its text ends. The order of the checks
        /// matters: "brzmienie:" is tested before the bare ":", so that a citation wins over a
        /// nested unit.
        /// </summary>
        private void executeLegalActLogic()
        {
            var df = this.ZipxConf.DocumentOptions;
            // Receives the range of the empty paragraph from prevoiusParagraphIsEmpty.
            DocumentRange r = null;
            // Enter pressed at the start of a non-empty paragraph leaves an empty paragraph above
            // it. In that case the unit is taken from the paragraph before the empty one, and the
            // caret is moved back to the empty paragraph so the new unit is inserted there.
            if (prevoiusParagraphIsEmpty(Document.Paragraphs.Get(Document.CaretPosition), out r))
            {
                // A paragraph at document start has no predecessor, so the caret is moved back
                // only when r starts after position 0.
                if (r.Start.ToInt() > 0)
                {
                    // For example, with the empty paragraph starting at 40, the caret moves to 39,
                    // which lies in the paragraph before it, and the unit is read there.
                    Document.CaretPosition = Document.CreatePosition(r.Start.ToInt() - 1);
                }
                // When no unit is recognised, the caret stays one position before the empty
                // paragraph and currentElement keeps its earlier value.
                ILogicElement e = ModelDocument.GetLogicElementClass(new ParagraphElement(new ModelDocument(this), GetParagraphAtCaretPosition()));
                if (e != null)
                {
                    currentElement = e;
                    currentElementText = e.Text;
                    Document.CaretPosition = Document.CreatePosition(r.Start.ToInt());
                }
            }
            if (currentElement != null)
            {
                // Trimmed so that trailing spaces do not hide a final ":" or ".".
                String text = currentElement.Text.Trim();
                EditorCommandParameter p = null;

                if (currentElement.CommandId == EditorCommandId.InsertLegalBasisEditorCommandId)
                {
                    // A legal-basis sentence ending in ":" opens a list of paragraph units.
                    // Otherwise a plain paragraph follows.
                    if (text.EndsWith(":"))
                    {
                        // Commands run through ExecuteCommand, so nothing happens while the mark
                        // is locked.
                        this.ExecuteCommand(EditorCommandId.AppendParagraphUnitEditorCommandId);
                        return;
                    }
                    this.ExecuteCommand(EditorCommandId.AppendParagraphEditorCommandId);
                    return;
                }
                if (currentElement.CommandId == EditorCommandId.AppendParagraphUnitEditorCommandId)
                {
                    // In this numbering layout a paragraph unit can hold a section number followed
                    // by a subparagraph number. The regex recognises that form, for example "§ 1.
                    // 1.", so that a subparagraph 2 can follow it.
                    if (df.Paragraf.NrPosition == NumberPosition.AfterSectionUnit)
                    {
                        var t = currentElement.GetSingleLineText();
                        // The pattern allows optional spaces and a letter after the section
                        // number, so "§ 3a. 1." and "§ 12. 1 Tekst" both match.
                        if (UnitLogicElementBase.IsAs(t,
                            new[] { @"(^\u00A7(\s+)?[0-9]+\w?\.(\s+)?(?<numer>[0-9])\.?)" }))
                        {
                            if (text.EndsWith("brzmienie:") || text.EndsWith("brzmienie :"))
                            {
                                this.ExecuteCommand(EditorCommandId.AppendCitationCommandId);
                                return;
                            }
                            else if (text.EndsWith(":"))
                            {
                                this.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);
                                return;
                            }
                            else
                            {
                                // The number passed is the literal "2", whatever digit the pattern
                                // matched.
                                this.ExecuteCommand(EditorCommandId.AppendSubParagraphUnitEditorCommandId, new EditorCommandParameter(EditorCommandParameterId.NumberEditorCommandParameterId, "2"));
                                return;
                            }
                        }
                        else
                        {
                            if (text.EndsWith("brzmienie:") || text.EndsWith("brzmienie :"))
                            {
                                this.ExecuteCommand(EditorCommandId.AppendCitationCommandId);
                                return;
                            }
                            else if (text.EndsWith(":"))
                            {
                                this.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);
                                return;
                            }
                            else
                            {
                                // A paragraph unit without the section-and-subparagraph form is
                                // followed by another paragraph unit, numbered by
                                // executeSameElement.
                                executeSameElement(p);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // For other numbering layouts the paragraph break just typed is undone
                        // with a backspace, and the same unit is appended at the document end.
                        this.ExecuteCommand(RichEditCommandId.BackSpaceKey);
                        Document.CaretPosition = Document.Range.End;
                        executeSameElement(p);
                        return;
                    }
                }
                // For a point: ":" opens letters, ";" or "," continues with points, and "." closes
                // the list and returns to the parent's numbering. Any other ending continues with
                // points.
                if (currentElement.CommandId == EditorCommandId.AppendPointUnitEditorCommandId)
                {
                    if (text.EndsWith("brzmienie:") || text.EndsWith("brzmienie :"))
                    {
                        this.ExecuteCommand(EditorCommandId.AppendCitationCommandId);
                        return;
                    }
                    else if (text.EndsWith(":"))
                    {
                        this.ExecuteCommand(EditorCommandId.AppendLetterUnitEditorCommandId);
                        return;
                    }
                    else if (text.EndsWith(";") ||
                             text.EndsWith(","))
                    {
                        executeSameElement(p);
                    }
                    else if (text.EndsWith("."))
                    {
                        // The parent's number plus one is passed. For example, points under
                        // subparagraph 3 ending with "." lead to subparagraph 4.
                        EditorCommandIdInfo cmd = GetParentEditorCommandId(currentElement.CommandId);
                        if (cmd != null)
                        {
                            this.ExecuteCommand(cmd.Id, new EditorCommandParameter(EditorCommandParameterId.NumberEditorCommandParameterId, cmd.Number));
                        }
                        else
                        {
                            // No parent found: a paragraph unit follows with the numbering its
                            // command picks.
                            this.ExecuteCommand(EditorCommandId.AppendParagraphUnitEditorCommandId);
                        }
                        return;
                    }
                    else
                    {
                        executeSameElement(p);
                    }
                }
                else
                {
                    // Handles subparagraphs, letters, the dash levels and every other unit. A
                    // citation ending is tested first, as in the other branches.
                    if (text.EndsWith("brzmienie:") || text.EndsWith("brzmienie :"))
                    {
                        this.ExecuteCommand(EditorCommandId.AppendCitationCommandId);
                        return;
                    }
                    else if (text.EndsWith(":"))
                    {
                        if (currentElement.CommandId == EditorCommandId.AppendSubParagraphUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendLetterUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendDoubleDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendDoubleDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendThreeDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendThreeDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendFourDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendFourDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendFiveDashUnitEditorCommandId);
                            return;
                        }
                        else
                        {
                            executeSameElement(p);
                            return;
                        }
                    }
                    else if (text.EndsWith("."))
                    {
                        if (currentElement.CommandId == EditorCommandId.AppendFiveDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendFourDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendFourDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendThreeDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendThreeDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendDoubleDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendDoubleDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendDashUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendDashUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendLetterUnitEditorCommandId);
                            return;
                        }
                        if (currentElement.CommandId == EditorCommandId.AppendLetterUnitEditorCommandId)
                        {
                            this.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);
                            return;
                        }
                        else
                        {
                            executeSameElement(p);
                            return;
                        }
                    }
                    else
                    {
                        executeSameElement(p);
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards from the caret paragraph, skipping points, letters and dash units and
        /// paragraphs that are empty, until it reaches the subparagraph or paragraph unit that owns
        /// the current point. Table cells and any unrecognised paragraph stop the search, and the
        /// method then returns null. Only point units are handled; for any other current unit every
        /// paragraph is skipped and the result is null.
        /// </summary>
        private EditorCommandIdInfo GetParentEditorCommandId(EditorCommandId current)
        {
            try
            {
                // The search starts at the caret paragraph, which after Enter is the new empty
                // one. The empty-text branch below skips it.
                Int32 index = Document.Paragraphs.Get(Document.CaretPosition).Index;
                while (index > -1)
                {
                    var p = Document.Paragraphs[index];
                    if (p.IsNotNull() && !p.IsInCell(Document))
                    {
                        ParagraphElement pe = new ParagraphElement(new ModelDocument(this), p);
                        // Only the first ten characters are read, which is enough to recognise a
                        // unit prefix.
                        String text = pe.GetText(10);
                        if (text.Trim().IsNotNullOrEmpty() && current == EditorCommandId.AppendPointUnitEditorCommandId)
                        {
                            // Points are tested before any parent forms, so sibling points are
                            // skipped and the walk continues upward.
                            if (PointUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (SubParagraphUnitLogicElement.IsAs(text))
                            {
                                return GetSubParagraphUnitEditorCommandIdInfo(pe);
                            }
                            // A paragraph unit in its subparagraph form is handled like a
                            // subparagraph, so it continues with a subparagraph number.
                            if (ParagraphUnitLogicElement.IsAsSub(text))
                            {
                                return GetSubParagraphUnitEditorCommandIdInfo(pe);
                            }
                            if (ParagraphUnitLogicElement.IsAs(text))
                            {
                                return GetParagraphUnitEditorCommandIdInfo(pe);
                            }
                            if (LetterUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (FiveDashUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (FourDashUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (ThreeDashUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (DoubleDashUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                            if (DashUnitLogicElement.IsAs(text))
                            {
                                index--;
                                continue;
                            }
                        }
                        else
                        {
                            index--;
                            continue;
                        }
                    }
                    // Reached for a table cell, a missing paragraph, or a non-empty text that
                    // matches none of the unit tests. The walk ends and null is returned.
                    break;
                }
            }
            catch
            {
            }
            return null;
        }

        private EditorCommandIdInfo GetSubParagraphUnitEditorCommandIdInfo(DocumentElement pe)
        {
            SubParagraphUnitLogicElement e = new SubParagraphUnitLogicElement(pe);
            if (e != null)
            {
                String number = e.GetUnitNumber();
                if (number.IsNotNullOrEmpty())
                {
                    // The next number is the parent's number plus one, for example "3" gives "4".
                    // A missing number starts at "1".
                    number = (number.ToInt() + 1).ToString();
                }
                else
                {
                    number = "1";
                }
                return new EditorCommandIdInfo
                {
                    Id = EditorCommandId.AppendSubParagraphUnitEditorCommandId,
                    Number = number
                };
            }
            return null;
        }

        /// <summary>
        /// Works like the subparagraph variant: for example, paragraph unit "5" gives an
        /// AppendParagraphUnit command with number "6". A missing number gives "1".
        /// </summary>
        private EditorCommandIdInfo GetParagraphUnitEditorCommandIdInfo(DocumentElement pe)
        {
            ParagraphUnitLogicElement e = new ParagraphUnitLogicElement(pe);
            if (e != null)
            {
                String number = e.GetUnitNumber();
                if (number.IsNotNullOrEmpty())
                {
                    number = (number.ToInt() + 1).ToString();
                }
                else
                {
                    number = "1";
                }
                return new EditorCommandIdInfo
                {
                    Id = EditorCommandId.AppendParagraphUnitEditorCommandId,
                    Number = number
                };
            }
            return null;
        }

        /// <summary>
        /// Appends another unit of the current type. The number comes from the unit command when it
        /// supplies one; otherwise the passed parameter, possibly null, is used as it stands.
        /// </summary>
        private EditorCommandParameter executeSameElement(EditorCommandParameter p)
        {
            // Only AppendUnit commands can supply a number. Other commands fall back to the
            // parameter passed in.
            var c = currentElement.GetCommand(this);
            if (c.IsNotNull() && c is AppendUnit)
            {
                var np = (c as AppendUnit).GetNewNumber();
                if (np.IsNotNullOrEmpty())
                {
                    p = new EditorCommandParameter(EditorCommandParameterId.NumberEditorCommandParameterId, np);
                }
            }
            if (p.IsNotNull())
            {
                // The command goes through ExecuteCommand, so the mark lock also applies to
                // continued numbering.
                this.ExecuteCommand(currentElement.CommandId, p);
            }
            else
            {
                this.ExecuteCommand(currentElement.CommandId);
            }
            return p;
        }

        /// <summary>
        /// Builds the context menu by hand, because the built-in menu is disabled outside
        /// descriptive attachments. popupPreparing blocks re-entry while the menu is being built.
        /// </summary>
        protected virtual void ShowPopupMenu(MouseEventArgs e)
        {
            if (ZipxConf.Mark.IsLocked)
            {
                return;
            }
            // Only a right click opens the menu, and only for relation types whose built-in menu
            // was disabled.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && RelationType != InternalRelationType.AttachmentDescriptive && popupPreparing==false)
            {
                try
                {
                    popupPreparing = true;
                    // Refreshes CurrentParagraph and its properties from the caret, because the
                    // table check reads CurrentParagraphProperties.
                    SetCurrentParagraph();
                    if (barManager.Form == null)
                    {
                        // The bar manager needs a host form. FindForm returns null while the
                        // control is not on a form, and the attachment is tried again on the next
                        // right-click.
                        barManager.Form = FindForm();
                    }
                    // Items from the previous menu are cleared, since the shared barManager would
                    // otherwise accumulate buttons on every right-click.
                    barManager.Items.Clear();
                    if (popupMenu == null)
                    {
                        popupMenu = new PopupMenu(barManager);
                    }
                    // Handlers can add their own items first. They stay at the top of the menu,
                    // unless an island link clears all item links further down.
                    if (BeforeShowPopupMenu != null)
                    {
                        BeforeShowPopupMenu(this, new EventArgs<PopupMenu>(popupMenu));
                    }
                    var h = this.getCurrentHyperlink();
                    // Spelling suggestions are offered only when the caret is not on a hyperlink.
                    if (h == null)
                    {
                        addSpellCheckerPopupMenuItems(popupMenu);
                    }

                    // Table editing items are offered only while change tracking is off.
                    if (!TrackingChanges)
                    {
                        addTablePopupMenuItems(popupMenu);
                    }
                    // Format items are skipped only for inline-attachment islands, the one case
                    // where addHyperlinkMenuItems returns true.
                    if (!addHyperlinkMenuItems(popupMenu, h))
                    {
                        addFormatMenuItems(popupMenu);
                    }

                    // Cursor.Position is in screen coordinates, which is what ShowPopup expects
                    // here.
                    popupMenu.ShowPopup(new Point(Cursor.Position.X, Cursor.Position.Y));
                }
                finally
                {
                    popupPreparing = false;
                }
            }
        }

        /// <summary>
        /// Raised with the reused menu before the standard items are added.
        /// </summary>
        public event EventHandler<EventArgs<PopupMenu>> BeforeShowPopupMenu;

        /// <summary>
        /// Font and paragraph dialogs are offered only when change tracking is off. Clipboard items
        /// depend on whether the editor can run each command. BeginGroup draws a separator before
        /// an item.
        /// </summary>
        private void addFormatMenuItems(PopupMenu popupMenu)
        {
            if (!TrackingChanges)
            {
                RichEditCommandBarButtonItem fontButton = new RichEditCommandBarButtonItem(barManager, "Czcionka...", this, RichEditCommandId.ShowFontForm);
                fontButton.Glyph = Properties.Resources.FontColor;
                var l = popupMenu.AddItem(fontButton);
                l.BeginGroup = true;
            }

            if (!TrackingChanges)
            {
                RichEditCommandBarButtonItem paragraphButton = new RichEditCommandBarButtonItem(barManager, "Akapit...", this, RichEditCommandId.ShowParagraphForm);
                paragraphButton.Glyph = Properties.Resources.WlasciwosciAkapitu;
                popupMenu.AddItem(paragraphButton);
            }
            if (CanExecuteCommand(RichEditCommandId.PasteSelection))
            {
                RichEditCommandBarButtonItem pasteButton = new RichEditCommandBarButtonItem(barManager, "Wklej", this, RichEditCommandId.PasteSelection);
                pasteButton.Glyph = Properties.Resources.Paste_16x16;
                var i = popupMenu.AddItem(pasteButton);
                i.BeginGroup = true;
            }

            if (CanExecuteCommand(RichEditCommandId.PasteSelection))
            {
                // Uses its own command object, so the pasted content keeps no formatting.
                RichEditCommandBarButtonItem pasteAsPlainTextButton = new RichEditCommandBarButtonItem(barManager, "Wklej tylko tekst", new LegislatorPastePlainTextSelectionCommand(this));
                pasteAsPlainTextButton.Glyph = Properties.Resources.Paste_16x16;
                popupMenu.AddItem(pasteAsPlainTextButton);
            }

            if (CanExecuteCommand(RichEditCommandId.CopySelection))
            {
                RichEditCommandBarButtonItem copyButton = new RichEditCommandBarButtonItem(barManager, "Kopiuj", this, RichEditCommandId.CopySelection);
                copyButton.Glyph = Properties.Resources.Copy_16x16;
                popupMenu.AddItem(copyButton);
            }
            if (CanExecuteCommand(RichEditCommandId.CutSelection))
            {
                RichEditCommandBarButtonItem cutButton = new RichEditCommandBarButtonItem(barManager, "Wytnij", this, RichEditCommandId.CutSelection);
                cutButton.Glyph = Properties.Resources.Cut_16x16;
                popupMenu.AddItem(cutButton);
            }
        }

        /// <summary>
        /// The test includes both ends of the range, so a caret just after a link also counts as
        /// being on it. The first such link in document order is returned.
        /// </summary>
        private Hyperlink getCurrentHyperlink()
        {
            return Document.Hyperlinks.Where(x => x.Range.Start <= Document.CaretPosition && x.Range.End >= Document.CaretPosition).FirstOrDefault();
        }

        /// <summary>
        /// Tests with Contains anywhere in the URI, while EditorControl_HyperlinkClick tests the
        /// same schemes with StartsWith.
        /// </summary>
        private bool isAmendmentTag(Hyperlink h)
        {
            return h.NavigateUri.Contains("ac://") || h.NavigateUri.Contains("aa://") || h.NavigateUri.Contains("ar://");
        }

        private bool isFootNoteHiperlink(Hyperlink h)
        {
            return h.NavigateUri.Contains(HyperlinkType.Footnote.GetDescription());
        }

        private bool isInlineAttachmentHiperlink(Hyperlink h)
        {
            return h.NavigateUri.Contains(HyperlinkType.InlineAttachment.GetDescription());
        }

        /// <summary>
        /// Offers items for four kinds of link: footnote, inline attachment, amendment tag and
        /// ordinary link. Without a link, a selection of more than one character offers link
        /// insertion. Only the inline-attachment case returns true.
        /// </summary>
        private Boolean addHyperlinkMenuItems(PopupMenu popupMenu, Hyperlink h)
        {
            Boolean r = false;
            if (h.IsNotNull())
            {
                if (isFootNoteHiperlink(h))
                {
                    BarButtonItem footNoteEditBarButton = new BarButtonItem(barManager, "Edytuj przypis…");
                    footNoteEditBarButton.Glyph = Properties.Resources.przypis_16;
                    footNoteEditBarButton.ItemClick += hyperlinkFootNote_ItemClick;
                    popupMenu.AddItem(footNoteEditBarButton);
                }
                else if (isInlineAttachmentHiperlink(h))
                {
                    // An island gets a menu of its own: links already added, such as table items,
                    // are removed.
                    popupMenu.ItemLinks.Clear();
                    String title = "Edytuj wyspę…";
                    Bitmap img = Properties.Resources.zalacznik_opisowy;
                    // The PDF check runs second, so a URI containing both ".xlsx" and ".pdf" gets
                    // the PDF title and icon.
                    if (h.NavigateUri.Contains(".xlsx"))
                    {
                        img = Properties.Resources.zalacznik_opisowy_excel;
                    }
                    if (h.NavigateUri.Contains(".pdf"))
                    {
                        title = "Wyświetl dokument PDF…";
                        img = Properties.Resources.zalacznik_binarny;
                    }
                    BarButtonItem islandEditBarButton = new BarButtonItem(barManager, title);
                    islandEditBarButton.Glyph = img;
                    islandEditBarButton.ItemClick += hyperlinkIsland_ItemClick;
                    popupMenu.AddItem(islandEditBarButton);

                    BarButtonItem islandDeleteBarButton = new BarButtonItem(barManager, "Usuń wyspę…");
                    islandDeleteBarButton.Glyph = Properties.Resources.delete16;
                    islandDeleteBarButton.ItemClick += deleteHyperlinkIsland_ItemClick;
                    popupMenu.AddItem(islandDeleteBarButton);
                    r = true;
                }
                else if (isAmendmentTag(h))
                {
                    // amendment tag
                    DeleteHyperlinkBarButtonItem deleteTagBarButton = new DeleteHyperlinkBarButtonItem(barManager, "Usuń znacznik nowelizacyjny", this);
                    deleteTagBarButton.Glyph = Properties.Resources.delete16;
                    deleteTagBarButton.BeforeDeleteMessage = "Czy na pewno usunąć znacznik nowelizacyjny?";
                    deleteTagBarButton.DeleteText = true;
                    var l2 = popupMenu.AddItem(deleteTagBarButton);
                }
                else
                {
                    // std
                    RichEditCommandBarButtonItem hyperlinkEditButton = new RichEditCommandBarButtonItem(barManager, "Edytuj hiperłącze…", this, RichEditCommandId.EditHyperlink);
                    hyperlinkEditButton.Glyph = Properties.Resources.link16;
                    var l = popupMenu.AddItem(hyperlinkEditButton);

                    DeleteHyperlinkBarButtonItem deleteHyperlinkButton = new DeleteHyperlinkBarButtonItem(barManager, "Usuń hiperłącze", this);
                    deleteHyperlinkButton.Glyph = Properties.Resources.Delete_Hyperlink_16x16;
                    var l1 = popupMenu.AddItem(deleteHyperlinkButton);

                    BarButtonItem hyperlinkItem = new BarButtonItem(barManager, "Wyświetl w przeglądarce…");
                    hyperlinkItem.Glyph = Properties.Resources.Hyperlink_16x16;
                    hyperlinkItem.ItemClick += hyperlink_item_ItemClick;
                    var l2 = popupMenu.AddItem(hyperlinkItem);
                }
            }
            else if (Document.Selection.IsNotNull() && Document.Selection.Length > 1)
            {
                RichEditCommandBarButtonItem insertHyperlinkButton = new RichEditCommandBarButtonItem(barManager, "Hiperłącze…", this, RichEditCommandId.ShowHyperlinkForm);
                insertHyperlinkButton.Glyph = Properties.Resources.link16;
                var l = popupMenu.AddItem(insertHyperlinkButton);
            }
            return r;
        }

        /// <summary>
        /// Opens the first link at the caret only when its URI is an absolute http or https
        /// address. Process.Start hands that address to the system's default handler. Any other
        /// link is ignored.
        /// </summary>
        private void hyperlink_item_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (Hyperlink h in Document.Hyperlinks)
            {
                if (h.Range.Start <= Document.CaretPosition && h.Range.End >= Document.CaretPosition)
                {
                    Uri uri;
                    if (h.NavigateUri.IsNotNullOrEmpty()
                        && Uri.TryCreate(h.NavigateUri.Trim(), UriKind.Absolute, out uri)
                        && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    {
                        System.Diagnostics.Process.Start(uri.AbsoluteUri);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Reports the link at the caret to LinkClicked as an inline attachment.
        /// </summary>
        private void hyperlinkIsland_ItemClick(object sender, ItemClickEventArgs e)
        {
            HyperlinkItemClick(sender, HyperlinkType.InlineAttachment);
        }

        private void deleteHyperlinkIsland_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Hyperlink h = null;
                foreach (Hyperlink hyperlink in Document.Hyperlinks)
                {
                    if (hyperlink.Range.Start <= Document.CaretPosition && hyperlink.Range.End >= Document.CaretPosition)
                    {
                        h = hyperlink;
                        break;
                    }
                }
                if (h.IsNotNull() && DeleteLinkClicked != null)
                {                    
                    // The event arguments carry ControlKey as the modifier, unlike a plain click,
                    // which carries none.
                    DeleteLinkClicked(sender, HyperlinkType.InlineAttachment, new HyperlinkClickEventArgs(h, Keys.ControlKey));
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }          
        }

        private void hyperlinkFootNote_ItemClick(object sender, ItemClickEventArgs e)
        {
            HyperlinkItemClick(sender, HyperlinkType.Footnote);
        }

        /// <summary>
        /// Reports the first link at the caret with the given type. Errors are logged and shown to
        /// the user.
        /// </summary>
        private void HyperlinkItemClick(object sender, HyperlinkType type)
        {
            try
            {                
                var h = Document.Hyperlinks.Where(x => x.Range.Start <= Document.CaretPosition && x.Range.End >= Document.CaretPosition).FirstOrDefault();
                if (h.IsNotNull() && LinkClicked != null)
                {
                    LinkClicked(sender, type, new HyperlinkClickEventArgs(h, Keys.ControlKey));
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }           
        }

        /// <summary>
        /// These items appear only when the caret paragraph is inside a table.
        /// </summary>
        private void addTablePopupMenuItems(PopupMenu menu)
        {
            if (CurrentParagraphProperties.IsInTable)
            {
                addMergeCellsMenuItem(menu);
                addTableBorderMenuItem(menu);
                addSignatureMenuItem(menu);
            }
        }

        /// <summary>
        /// Requires at least one field in the document, a non-empty caret paragraph and a table
        /// cell. The signature-list item is added only when the cell holds a LEGISLATIVEBODY_
        /// field, and the signature item is then considered in every case.
        /// </summary>
        private void addSignatureMenuItem(PopupMenu menu)
        {
            if (Document.Fields.Count > 0)
            {
                Paragraph paragraph = GetParagraphAtCaretPosition();                
                if (paragraph.ToString(Document) != string.Empty)
                {
                    var cell = paragraph.GetCell(Document);
                    if (cell != null)
                    {
                        var c = cell.GetCellFields("LEGISLATIVEBODY_", Document).Count();
                        if (c > 0)
                        {
                            menu.AddItem(new SignatureListEditCommandBarButtonItem(this, barManager));
                        }
                        EditSignatureCellData(menu, cell);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the signature fields of a cell into form data. With a menu, an edit item is added;
        /// with a null menu, the form opens straight away. A null cell is taken from the caret
        /// paragraph. Errors are logged, not shown.
        /// </summary>
        private void EditSignatureCellData(PopupMenu menu, TableCell cell)
        {
            try
            {
                if (cell.IsNull())
                {
                    var paragraph = GetParagraphAtCaretPosition();                    
                    cell = paragraph.GetCell(Document);
                }
                if (cell.IsNull())
                {
                    return;
                }

                IEnumerable<Field> fields = cell.GetCellFields("SIGNATURE_", Document);

                Field[] cellSignatureFields = fields.ToArray();

                if (cellSignatureFields != null && cellSignatureFields.Length > 0)
                {
                    SignatureFormData fData = new SignatureFormData();
                    // Each field code is matched against keywords in this order, and the first
                    // match decides the target. A later field of the same kind overwrites an
                    // earlier value.
                    foreach (Field field in cellSignatureFields)
                    {
                        String fieldCode = field.CodeRange.ToString(Document);
                        String fieldString = field.ResultRange.ToString(Document);
                        if (fieldCode.Contains("FUNCTION"))
                        {
                            fData.Function = fieldString;
                        }
                        else if (fieldCode.Contains("TITLE"))
                        {
                            fData.Title = fieldString;
                        }
                        else if (fieldCode.Contains("FIRSTNAME"))
                        {
                            fData.FirstName = fieldString;
                        }
                        else if (fieldCode.Contains("LASTNAME"))
                        {
                            fData.LastName = fieldString;
                        }
                        else if (fieldCode.Contains("SIGNATURETYPE"))
                        {
                            // Case-insensitive substring checks. Text matching none of the three
                            // phrases leaves Type at its default.
                            if (fieldString.ToLower().Contains("w porozumieniu"))
                            {
                                fData.Type = Solmeren.Zipx.Package.RootElements.Common.Enumerations.SignatureType.WPorozumieniu;
                            }
                            else if (fieldString.ToLower().Contains("za zgodność z oryginałem"))
                            {
                                fData.Type = Solmeren.Zipx.Package.RootElements.Common.Enumerations.SignatureType.ZaZgodnoscZOryginalem;
                            }
                            else if (fieldString.ToLower().Contains("kontrasygnata"))
                            {
                                fData.Type = Solmeren.Zipx.Package.RootElements.Common.Enumerations.SignatureType.Kontrasygnata;
                            }
                        }
                        else if (fieldCode.Contains("APPROVEDBY"))
                        {
                            fData.ApprovedBy = fieldString;
                        }
                        else if (fieldCode.Contains("AUTHORITYTYPE"))
                        {
                            // Text containing "z up" maps to authority type 0. Any other text maps
                            // to 1.
                            if (fieldString.ToLower().Contains("z up"))
                            {
                                fData.AuthorityType = 0;
                            }
                            else
                            {
                                fData.AuthorityType = 1;
                            }
                        }
                    }
                    if (menu.IsNotNull())
                    {
                        var l = menu.AddItem(new SignatureEditCommandBarButtonItem(this, fData, cell, barManager));
                    }
                    else
                    {
                        new SignatureEditCommandBarButtonItem(this, fData, cell, barManager).ShowSignatureFormDialog();
                    }
                }

            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
            }
        }

        /// <summary>
        /// The item added here handles table borders.
        /// </summary>
        private void addTableBorderMenuItem(PopupMenu menu)
        {
            menu.AddItem(new TableBorderCommandBarButtonItem(this, barManager));
        }

        /// <summary>
        /// Starts a new group, so a separator sits above the table items.
        /// </summary>
        private void addMergeCellsMenuItem(PopupMenu menu)
        {
            RichEditCommandBarButtonItem mergeCellsButton;
            mergeCellsButton = new RichEditCommandBarButtonItem(barManager, "Scal komórki", this, RichEditCommandId.MergeTableCells);
            mergeCellsButton.Glyph = Properties.Resources.MergeTableCells_16x16;
            var l = menu.AddItem(mergeCellsButton);
            l.BeginGroup = true;
        }

        #region Spell checker        

        /// <summary>
        /// Suggestions appear only when a spell checker is attached and the configuration enables
        /// spelling.
        /// </summary>
        private void addSpellCheckerPopupMenuItems(PopupMenu menu)
        {
            // spawdzamy czy spell checker jest ustawiony recznie
            if (SpellChecker != null)
            {
                if (ZipxConf.Settings.UseSpellChecker)
                {
                    addSpellCheckerPopupMenuSuggestList(menu);
                }
            }
        }

        /// <summary>
        /// Forwards the click to CustomDictionaryEditItemClicked, leaving dictionary editing to the
        /// listener.
        /// </summary>
        private void DictionaryEditItem_Click(object sender, EventArgs e)
        {
            if (CustomDictionaryEditItemClicked != null)
            {
                CustomDictionaryEditItemClicked(sender, e);
            }
        }

        /// <summary>
        /// The listener is told before the check runs, so it can prepare the dialog shown when the
        /// check finishes. Only a SpellChecker instance runs the check.
        /// </summary>
        private void SpellCheckerExecMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SpellChecker spellChecker = SpellChecker as SpellChecker;
                if (spellChecker != null)
                {
                    if (EnableSpellCheckerFinishDialog != null)
                    {
                        EnableSpellCheckerFinishDialog(sender, e);
                    }
                    this.ExecuteCommand(RichEditCommandId.CheckSpelling);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        public event EventHandler EnableSpellCheckerFinishDialog;

        public event EventHandler CustomDictionaryEditItemClicked;

        /// <summary>
        /// The word under the caret must have non-blank text and a range before suggestions are
        /// looked up.
        /// </summary>
        private void addSpellCheckerPopupMenuSuggestList(PopupMenu menu)
        {
            var wordRange = GetCurrentSpellWordRange();
            if (wordRange.IsNotNull() && wordRange.Value.IsNotNullOrEmpty() && (wordRange.Value.Trim().IsNotNullOrEmpty()) && wordRange.Key.IsNotNull())
            {
                CreateMenuItems(menu, wordRange.Key, wordRange.Value);
            }
        }

        /// <summary>
        /// Returns the single character at the position, or '\0' when the range cannot be made or
        /// read.
        /// </summary>
        private Char getCharAtPosition(Int32 position)
        {
            try
            {
                var r = Document.CreateRange(position, 1);
                if (r.IsNotNull())
                {
                    return Document.GetText(r)[0];
                }
            }
            catch
            {

            }
            return '\0';
        }

        /// <summary>
        /// Moves back over non-separator characters. The index just after the separator, or 0, is
        /// the word start.
        /// </summary>
        private Int32 getWordStartIndex(Int32 position)
        {
            // For example, with a separator at 2 and the caret at 4, positions 4 and 3 are not
            // separators, the loop stops at 2, and the start is 3.
            List<Char> l = HunspellCheckerBase.GetSeparators(true, true);
            while (position >= 0 && !l.Contains(getCharAtPosition(position)))
            {
                position--;
            }
            return position + 1;
        }

        /// <summary>
        /// Moves forward until a separator or the document end, and returns the separator's
        /// position as an exclusive end. For example, a word at 3 and 4 followed by a separator at
        /// 5 gives 5, so the range length is 5 minus 3, that is 2.
        /// </summary>
        private Int32 getWordEndIndex(Int32 position)
        {
            List<Char> l = HunspellCheckerBase.GetSeparators(true, true);
            for (Int32 i = position; i <= Document.Range.End.ToInt() - 1; i++)
            {
                if (l.Contains(getCharAtPosition(position)))
                {
                    break;
                }
                position++;
            }
            return position;
        }

        /// <summary>
        /// The range covers the word around the caret. Any failure gives an empty pair whose key
        /// and value are null.
        /// </summary>
        private KeyValuePair<DocumentRange, String> getCurrentSpellWordRange()
        {
            try
            {
                Int32 pos = Document.CaretPosition.ToInt();

                Int32 wordStartIndex = getWordStartIndex(pos.ToInt());
                Int32 wordEndindex = getWordEndIndex(pos.ToInt());
                DocumentRange r = Document.CreateRange(wordStartIndex, wordEndindex - wordStartIndex);
                if (r.IsNotNull())
                {
                    return new KeyValuePair<DocumentRange, string>(r, Document.GetText(r));
                }
            }
            catch
            {

            }
            return new KeyValuePair<DocumentRange, string>();
        }

        /// <summary>
        /// Returns an empty pair when no spell checker is attached or the lookup throws.
        /// </summary>
        private KeyValuePair<DocumentRange, String> GetCurrentSpellWordRange()
        {
            if (SpellChecker.IsNotNull()) {
                try
                {
                    return getCurrentSpellWordRange();
                }
                catch
                {

                }
            }
            return new KeyValuePair<DocumentRange, string>();
        }

        /// <summary>
        /// At most five suggestions are shown, and a suggestion equal to the word itself is
        /// skipped. "Add to dictionary" is offered whenever the word is reported as an error.
        /// </summary>
        private void CreateMenuItems(PopupMenu menu, DocumentRange range, String word)
        {
            // Only the single word is checked, in the current culture.
            ICheckSpellingResult result = SpellChecker.CheckText(this, word, 0, CultureInfo.CurrentCulture);
            if (result.HasError)
            {
                string[] suggestions = SpellChecker.GetSuggestions(word, CultureInfo.CurrentCulture);
                if (suggestions != null)
                {
                    Int32 suggestionLenght = suggestions.Length;
                    if (suggestionLenght > 0)
                    {
                        Int32 suggestionCount = 5;
                        foreach (string item in suggestions)
                        {
                            if (suggestionCount == 0)
                            {
                                break;
                            }
                            if (item != word)
                            {
                                SuggestionMenuItem suggestionPopupMenuItem = new SuggestionMenuItem(barManager, Document, item, range);
                                suggestionPopupMenuItem.Editor = this;
                                BarItemLink bl = menu.AddItem(suggestionPopupMenuItem);

                                // Suggestions are shown in bold so they stand apart from the
                                // command items below them.
                                Font boldFont = new System.Drawing.Font(barManager.GetController().AppearancesBar.ItemsFont, FontStyle.Bold);
                                bl.Item.Appearance.Font = boldFont;
                                bl.Item.Appearance.Options.UseFont = true;

                                suggestionCount--;
                            }
                        }
                    }
                    else
                    {
                        // A placeholder is shown only for an empty suggestion list. A null list
                        // shows neither suggestions nor the placeholder.
                        SuggestionMenuEmptyItem suggestionPopupEmptyMenuItem = new SuggestionMenuEmptyItem(barManager);
                        var l1 = menu.AddItem(suggestionPopupEmptyMenuItem);
                        l1.BeginGroup = true;
                    }
                }
                SuggestionMenuAddToDictionaryItem suggestionPopupMenuFromDictionaryItem = new SuggestionMenuAddToDictionaryItem(barManager, word, SpellChecker);
                var l = menu.AddItem(suggestionPopupMenuFromDictionaryItem);
                l.BeginGroup = true;
            }
        }

        #endregion

        #region Repair WordML Tables

        /// <summary>
        /// Uses DefaultFormat to decide how destPath is treated.
        /// </summary>
        public void RepairWordmlTables(String destPath)
        {
            RepairWordmlTables(destPath, DefaultFormat);
        }

        /// <summary>
        /// Formats other than WordML and OpenXml are left untouched.
        /// </summary>
        public void RepairWordmlTables(String destPath, DocumentFormat format)
        {
            if (format == DocumentFormat.WordML)
            {
                repairWordmlTables(destPath);
            }
            else if (format == DocumentFormat.OpenXml)
            {
                // For OpenXml the package part is extracted to a file next to destPath, repaired
                // there and written back into the archive. The temporary file is then deleted on a
                // best-effort basis.
                var b = ArchiveHelper.GetFileData(destPath, @"word\document.xml");
                if (b != null)
                {
                    // The temporary file is named document.xml in the target's folder, and
                    // WriteAllBytes replaces any file with that name there.
                    var s = Path.Combine(Path.GetDirectoryName(destPath), "document.xml");
                    System.IO.File.WriteAllBytes(s, b);
                    repairWordmlTables(s);
                    ArchiveHelper.AppendFile(destPath, @"word\document.xml", s);
                    try
                    {
                        System.IO.File.Delete(s);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// https://www.devexpress.com/Support/Center/Question/Details/T162115/cannot-hide-footnote-notes-autonumbering
        /// Ten plik do naprawy Procedury w wordml.
        /// </summary>
        /// <param name="destPath"></param>
        private void repairWordmlTables(String destPath)
        {
            // The whole file is loaded into memory and saved back only if something changed.
            var x = XElement.Load(destPath);

            Boolean needToSave = false;

            // ToArray takes a snapshot, so removing cells later does not disturb the loop.
            // Descendants also returns nested tables, and each of them is repaired separately.
            foreach (var table in x.Descendants().Where(xe => xe.Name.LocalName == "tbl").ToArray())
            {
                // Only direct row children are read, so rows of nested tables are not mixed into
                // this table's spans.
                var rows = table.Elements().Where(xe => xe.Name.LocalName == "tr").ToArray();

                // Span state is kept per table and carried across the cells of a row.
                Int32 colSpan = 0;
                XElement hMergeCell = null;
                for (int i = 0; i < rows.Length; i++)
                {
                    var row = rows[i];
                    var cells = row.Elements().Where(xe => xe.Name.LocalName == "tc").ToArray();

                    // A horizontal merge never continues into the next row, so any span still open
                    // from the previous row is closed before this row's cells are read.
                    closeSpan(ref colSpan, ref hMergeCell);
                    for (int j = 0; j < cells.Length; j++)
                    {
                        var cell = cells[j];
                        // Properties are looked up in the cell's namespace, so WordML and OpenXml
                        // markup are both handled.
                        var props = cell.Element(XName.Get("tcPr", cell.Name.NamespaceName));
                        if (props.IsNotNull())
                        {
                            // The lowercase spelling is tried first and the camel-case one is the
                            // fallback, so either spelling of the element is handled.
                            var hMerge = props.Element(XName.Get("hmerge", cell.Name.NamespaceName)); // WordML has hmerge
                            if (hMerge.IsNull())
                            {
                                hMerge = props.Element(XName.Get("hMerge", cell.Name.NamespaceName));
                            }
                            if (hMerge.IsNotNull())
                            {
                                needToSave = true;

                                // Attributes are namespace-qualified in this markup, so val is
                                // read in the cell's namespace.
                                var value = hMerge.Attribute(XName.Get("val", cell.Name.NamespaceName));
                                // A "restart" value starts a new span at this cell after closing
                                // the previous one. Any other value, or no value, extends the open
                                // span. For example, restart, continue, continue gives a colSpan
                                // of 3 on the first cell.
                                if (value.IsNotNull() && value.Value == "restart")
                                {
                                    closeSpan(ref colSpan, ref hMergeCell);
                                    colSpan = 1;
                                    hMergeCell = cell;
                                }
                                else
                                {
                                    colSpan++;
                                }
                            }
                        }
                    }
                }

                // Closes a span that runs up to the last cell of the last row; without this the
                // final merged run would get no gridSpan.
                closeSpan(ref colSpan, ref hMergeCell);

                // This must run after closeSpan has written the gridSpan values, because it
                // deletes the merge markers that those values were counted from.
                removeEmptyHMerge(table);
                // A vMerge without val needs the repair below, so the file must be saved.
                if (table.Descendants(XName.Get("vMerge", table.Name.NamespaceName)).Any(v => v.Attribute(XName.Get("val", table.Name.NamespaceName)) == null))
                {
                    needToSave = true;
                }
                repairEmptyVMerge(table);
            }
            if (needToSave)
            {
                x.Save(destPath);
            }
        }

        private void repairEmptyVMerge(XElement table)
        {
            // A vMerge without a val is given "continue", so every vertically merged cell below
            // the first states its role explicitly.
            var q = from xe in table.Descendants()
                    where xe.Name.LocalName == "tc" &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("vMerge", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("vMerge", table.Name.NamespaceName)).Attribute(XName.Get("val", table.Name.NamespaceName)) == null
                    select xe;
            foreach (var xe in q)
            {
                xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("vMerge", table.Name.NamespaceName)).Add(new XAttribute(XName.Get("val", table.Name.NamespaceName), "continue"));
            }
        }

        private void removeEmptyHMerge(XElement table)
        {
            var q = from xe in table.Descendants()
                    where xe.Name.LocalName == "tc" &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("hmerge", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("hmerge", table.Name.NamespaceName)).Attribute(XName.Get("val", table.Name.NamespaceName)) == null
                    select xe;

            // The camel-case spelling is tried only when no lowercase marker lacks a val.
            if (q.Count() == 0)
            {
                q = from xe in table.Descendants()
                    where xe.Name.LocalName == "tc" &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("hMerge", table.Name.NamespaceName)) != null &&
                    xe.Element(XName.Get("tcPr", table.Name.NamespaceName)).Element(XName.Get("hMerge", table.Name.NamespaceName)).Attribute(XName.Get("val", table.Name.NamespaceName)) == null
                    select xe;
            }

            // Cells whose merge marker has no val attribute are removed outright, since they were
            // counted as continuations and their width now lives in the restart cell's gridSpan.
            q.Remove();

            // Every remaining marker is removed, whatever its casing, so the saved table carries
            // only gridSpan.
            var q2 = from r in table.Descendants()
                     where r.Name.LocalName.ToLower() == "hmerge"
                     select r;
            q2.Remove();
        }

        private XElement closeSpan(ref Int32 colSpan, ref XElement hMergeCell)
        {
            // A span of one cell needs no gridSpan, so only colSpan greater than 1 writes
            // anything. An existing gridSpan is kept and not overwritten.
            if (hMergeCell.IsNotNull() && colSpan > 1)
            {
                // tcPr exists here, because a cell becomes hMergeCell only after its tcPr was
                // found.
                var props = hMergeCell.Element(XName.Get("tcPr", hMergeCell.Name.NamespaceName));
                if (props.GetChildElement("gridSpan").IsNull())
                {
                    // For example, a closed span of 3 gives the first cell a gridSpan element with
                    // val 3.
                    props.Add(new XElement(XName.Get("gridSpan", props.Name.NamespaceName), new XAttribute(XName.Get("val", props.Name.NamespaceName), colSpan)));
                }
                // The state is reset only when a span was actually closed. With colSpan at 1 or
                // less, hMergeCell is left as it is.
                hMergeCell = null;
                colSpan = 0;
            }
            return hMergeCell;
        }

        #endregion

        /// <summary>
        /// Clears the undo and redo history of the internal model, so earlier edits can no longer
        /// be undone. When the model cannot be read, nothing happens.
        /// </summary>
        public void ClearUndoRedoHistory()
        {
            var m = this.ModelOfDocument;
            if (m != null)
            {
                m.History.Clear();
            }
        }        

        /// <summary>
        /// Lets other classes in this assembly report the start of a long task through the same
        /// event.
        /// </summary>
        internal void RaiseSomeTaskBegin(String text)
        {
            if (SomeTaskBegin != null)
            {
                SomeTaskBegin(this, new EventArgs<string>(text));
            }
        }

        /// <summary>
        /// The counterpart of RaiseSomeTaskBegin.
        /// </summary>
        internal void RaiseSomeTaskEnd()
        {
            if (SomeTaskEnd != null)
            {
                SomeTaskEnd(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base event. Handlers attached through a base-type
        /// reference go to the base event, which this class's raisers do not fire.
        /// </summary>
        public new event EventHandler<EventArgs<String>> SomeTaskBegin;

        /// <summary>
        /// Hides the base event in the same way as SomeTaskBegin.
        /// </summary>
        public new event EventHandler SomeTaskEnd;

        /// <summary>
        /// The exception is logged first, and then its message is shown in an error dialog.
        /// </summary>
        private void ShowException(Exception ex)
        {
            LogFileController.LogException(ex);

            BetterDialog.ShowDialog(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }        
    }
}
