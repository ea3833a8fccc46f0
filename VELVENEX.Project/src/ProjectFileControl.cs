/*
 * Provides an editor control for a project file that is shown as HTML. It decides whether text or
 * footnotes may be inserted at the selected element, and it inserts text, footnotes and numbered
 * structural elements into that document. The CanInsert properties read CurrentElement and cache
 * its tag and class name in m_CurrentTagName and m_CurrentClassName. Every insert call goes
 * through wb.Insert or appendTextElement and then sets IsModified. The insertAuxiliaryElement
 * overloads fill in defaults and end in one method that works out a number, asks for or builds the
 * number and text, appends the element, reloads the editor and, in smart appending mode, moves the
 * new element next to the selected one.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using VELVENEX.Configuration;
using VELVENEX.Data.Utils;
using VELVENEX.Export.Controls;
using VELVENEX.Project.Zipx;
using FolderState = Solmeren.ProjectsCommon.FolderState;

namespace VELVENEX.Project
{
    /// <summary>
    /// Kontrolka do edycji pliku projektu.
    /// </summary>
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        #region Constants
        /// <summary>
        /// Stała oznaczająca niezdefiniowaną liczbę.
        /// </summary>
        public const int UNDEFINED_NUM = -1;
        #endregion

        #region StaticVariables
        /// <summary>
        /// Static, so a single helper is shared by every ProjectFileControl instance in the
        /// process.
        /// </summary>
        private static SpellCheckerHelper m_SpellCheckerController;
        #endregion

        #region Variables
        private bool _editorInitialized;

        private bool _eventsInitialized;

        private bool _documentLoaded;

        // aktualnie wybrany element
        private HtmlElement m_CurrentElement;

        // nadrzędny element
        private HtmlElement m_RealParentElement;

        // dokument
        private ProjectFile m_ProjectFile;

        private RibbonControl m_Ribbon;

        private bool IsInitializeUserDefinedList;

        private bool isBeforePopup;

        private bool PageChanging;

        private string CurrentRandomFilePath;

        private bool form_Activated_Error;

        private TreeNode sourceNode;

        private FolderState m_FolderState;

        private bool isEnterPressed;

        #region defaultArrow

        private EditorElementClickHandler m_ElementClick;
        private EditorElementChangeHandler m_ElementChange;
        private EventHandler<EventArgs<mshtml.IHTMLImgElement>> m_ImageClick;
        private MetricSavedHandler m_MeticSaved;
        private EventHandler<EventArgs<LinkClickedArgs>> m_LinkClicked;
        private EventHandler<EventArgs<TabPageChangedEventArgs>> m_TabPageChanged;
        private EventHandler m_Changed;
        private EventHandler m_SelectedChanged;
        private EventHandler<EventArgs<string>> m_Message;
        #endregion

        #endregion

        #region Events
        private BackgroundWorker worker;
        private FileSystemWatcher fsw;
        #endregion

        #region Controls
        private IContainer components;
        private XtraTabControl tabs;
        private XtraTabPage tabEdit;
        private XtraTabPage tabPreview;
        private ImageCollection images;
        private PopupMenu popupMenu;
        private BarButtonItem btnShowMetric;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnDeleteElement;
        private BarSubItem mnuAppendElement;
        private ImageList ElementImages;
        private BarButtonItem btnShowAttachment;
        private XtraTabPage tabXML;
        private BarButtonItem btnChangeNumber;
        private BarSubItem mnuTableSettings;
        private BarButtonItem btnInsertTableRowAfter;
        private BarButtonItem btnInsertTableRowBefore;
        private BarButtonItem btnDeleteTableRow;
        private PanelControl pnlPreview;
        private PanelControl pnlPreviewInfo;
        private SimpleButton btnShowPDF;
        private BarSubItem mnuChangeElement;
        private BarButtonItem btnChangeElement_SubParagraph;
        private BarButtonItem btnChangeElement_Book;
        private BarButtonItem btnChangeElement_Part;
        private BarButtonItem btnChangeElement_Title;
        private BarButtonItem btnChangeElement_Division;
        private BarButtonItem btnChangeElement_SubDivision;
        private BarButtonItem btnChangeElement_Chapter;
        private BarButtonItem btnChangeElement_Article;
        private BarButtonItem btnChangeElement_Paragraph;
        private BarButtonItem btnChangeElement_Point;
        private BarButtonItem btnChangeElement_Letter;
        private BarButtonItem btnChangeElement_Dash;
        private BarButtonItem btnChangeElement_Section;
        private BarButtonItem btnChangeElement_Attachment;
        private BarButtonItem btnChangeElement_Justification;
        private BarButtonItem btnInsertTableColBefore;
        private BarButtonItem btnInsertTableColAfter;
        private BarButtonItem btnDeleteCol;
        private BarButtonItem btnAppendElement_Book;
        private BarButtonItem btnAppendElement_Part;
        private BarButtonItem btnAppendElement_Title;
        private BarButtonItem btnAppendElement_Division;
        private BarButtonItem btnAppendElement_SubDivision;
        private BarButtonItem btnAppendElement_Chapter;
        private BarButtonItem btnAppendElement_Article;
        private BarButtonItem btnAppendElement_Paragraph;
        private BarButtonItem btnAppendElement_SubParagraph;
        private BarButtonItem btnAppendElement_Point;
        private BarButtonItem btnAppendElement_Letter;
        private BarButtonItem btnAppendElement_Dash;
        private BarButtonItem btnAppendElement_Section;
        private BarButtonItem btnAppendElement_Justification;
        private BarButtonItem btnAppendElement_Attachment;
        private BarButtonItem btnAppendElement_BinaryAttachment;
        private BarButtonItem btnAppendElement_Image;
        private BarButtonItem btnAppendElement_Table;
        private BarButtonItem btnAppendElement_FooterNote;
        private BarButtonItem btnAppendElement_Signature;
        private BarButtonItem btnAppendElement_Lista;
        private BarButtonItem btnPasteText;
        private BarButtonItem btnCutText;
        private BarButtonItem btnCopyText;
        private BarSubItem btnPasteAs;
        private BarButtonItem btnPasteAsArticle;
        private BarButtonItem btnPasteAsParagraph;
        private BarButtonItem btnPasteAsSubParagraph;
        private BarButtonItem btnPasteAsPoint;
        private BarButtonItem btnPasteAsLetter;
        private BarButtonItem btnPasteAsDash;
        private BarButtonItem btnPasteAsSection;
        private BarSubItem btnInsertAmendmentsTag;
        private BarButtonItem btnInsertAmendmentsTag_Replace;
        private BarButtonItem btnInsertAmendmentsTag_Add;
        private BarButtonItem btnInsertAmendmentsTag_Remove;
        private BarButtonItem btnAppendElement_Quotation;
        private BarSubItem btnInsertCustomElement;
        private BarButtonItem btnPasteAsBigLetter;
        private BarButtonItem btnPasteAsRomanLetter;
        private BarSubItem btnAppentCustomElement;
        private BarButtonItem btnAppendElement_BigLetter;
        private BarButtonItem btnAppendElement_RomanLetter;
        private BarButtonItem btnMergeCell_Horizontal;
        private BarButtonItem btnMergeCell_Vertical;
        private BarButtonItem btnUnlink;
        private BarButtonItem btnChangeLink;
        private BarButtonItem btnAppendElement_Link;
        private BarButtonItem btnAppendElement_IsapLink;
        private BarButtonItem btnChangeSignatureAuthorityType;
        private BarButtonItem btnPasteAsFootNote;
        private BarButtonItem btnTableBordersEnabled;
        private BarSubItem barSubItem1;
        private BarButtonItem btnAppendElement_NewLine;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        private BarButtonItem btnAppendElement_Srodtytul;
        private BarButtonItem btnAppendElement_Preamble;
        private BarButtonItem btnAppendElement_PodstawaPrawna;
        private BarSubItem barSubItem4;
        private BarButtonItem btnAppendElement_AttachmentName;
        private BarButtonItem btnAppendElement_Space;
        private Bar bar1;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarButtonItem btnShowPopup;
        private BarButtonItem btnRenumberAll;
        private XtraTabPage tabTJ;
        private BarButtonItem btnChangeElement_RomanLetter;
        private BarButtonItem barButtonItem4;
        private XtraTabPage tabTH;
        private BarButtonItem btnRotateLeft;
        private BarButtonItem btnRotateRight;
        private BarButtonItem btnImportExcel;
        private BarButtonItem btnExpandFirstLevel;
        private BarButtonItem btnImageProperties;
        private BarButtonItem btnPasteElement;
        private BarButtonItem btnExpandAll;
        private BarButtonItem btnSignatureOrientation;
        private BarButtonItem btnReindexOids;
        private System.Windows.Forms.ComboBox txtUserDefinedList;
        private LabelControl lblUserDefinedList;
        private SimpleButton btnShowDocumentOptions;
        private ICSharpCode.TextEditor.TextEditorControl txtXML;
        private SimpleButton btnGoToNextPage;
        private SimpleButton btnGoToPreviousPage;
        private BarButtonItem btnCopyXML;
        private BarButtonItem btnShowXML;
        private PopupMenu popupMenuXML;
        private TableLayoutPanel tableLayoutPanel1;
        private BarButtonItem btnSignatureEdit;
        private BarButtonItem btnSignatureListLegislativeBody;
        private BarButtonItem btnAddSignatureToList;
        private BarButtonItem btnTest;
        private ZoomTrackBarControl zoomControl;
        private BarButtonItem btnShowTableEditor;
        private BarButtonItem btnMoveUpElementOnTree;
        private BarButtonItem btnMoveDownElementOnTree;
        private BarButtonItem btnMoveLeftOnTree;
        private BarButtonItem btnMoveRightOnTree;
        private BarButtonItem barButtonItem3;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private PanelControl pnlPreviewInfoTJ;
        private TableLayoutPanel tableLayoutPanel3;
        private LabelControl lblFolderItems;
        private SimpleButton btnGoToNextPageTj;
        private System.Windows.Forms.ComboBox txtFolderItems;
        private SimpleButton btnGoToPreviousPageTj;
        private ZoomTrackBarControl zoomControlTJ;
        private PanelControl pnlPreviewTj;
        private SimpleButton btnRefreshTj;
        private PanelControl pnlPreviewInfoTh;
        private TableLayoutPanel tableLayoutPanel4;
        private LabelControl lblFolderItemsTh;
        private ZoomTrackBarControl zoomControlTh;
        private SimpleButton btnGoToNextPageTh;
        private SimpleButton btnGoToPreviousPageTh;
        private System.Windows.Forms.ComboBox txtFolderItemsTh;
        private SimpleButton btnRefreshTh;
        private PanelControl pnlPreviewTh;
        private BarButtonItem btnUndoTable;
        private ListBoxControl lbLexLink;
        private SimpleButton btnRefreshPreview;
        private TreeView tv;
        private PanelControl pnlEditBottom;
        private ZoomTrackBarControl zoomEdit;
        private PanelControl pnlTabEdit;
        private TableLayoutPanel tableLayoutPanel5;
        private SimpleButton btnTabEdit;
        private SimpleButton btnTabPreview;
        private SimpleButton btnTabXml;
        private SimpleButton btnTabTj;
        private SimpleButton btnTabTh;
        private SimpleButton btnTabEdit2;
        private SimpleButton btnTabXml2;
        private SimpleButton btnTabPreview2;
        private SimpleButton btnTabTh2;
        private SimpleButton btnTabTj2;
        private PanelControl pnlPreviewInfoXml;
        private TableLayoutPanel tableLayoutPanel6;
        private SimpleButton btnTabEdit3;
        private SimpleButton btnTabPreview3;
        private SimpleButton btnTabXml3;
        private SimpleButton btnTabTj3;
        private SimpleButton btnTabTh3;
        private SimpleButton btnTabXml4;
        private SimpleButton btnTabPreview4;
        private SimpleButton btnTabEdit4;
        private SimpleButton btnTabTj4;
        private SimpleButton btnTabTh4;
        private SimpleButton btnTabXml5;
        private SimpleButton btnTabPreview5;
        private SimpleButton btnTabEdit5;
        private SimpleButton btnTabTj5;
        private SimpleButton btnTabTh5;
        private NavBarControl navBar;
        private NavBarGroup nbgDocumentStructure;
        private NavBarGroupControlContainer navBarGroupControlContainer1;
        private NavBarGroup nbgLegalBasis;
        private SplitterControl splitter;
        private NavBarGroupControlContainer navBarGroupControlContainer2;
        #endregion

        #region Properties
        /// <summary>
        /// Czy aktualnie wybrany tekst może być przekopiowany.
        /// </summary>
        public bool CanInsertText
        {
            // Checks, cheapest first, whether the selected element can take typed or pasted text.
            // Inline formatting tags and table cells pass on the tag name alone; everything else
            // depends on the element's CSS class.
            get
            {
                // With no project file there is no document to edit.
                if (ProjectFile == null)
                {
                    return false;
                }

                // A locked project file refuses all insertion, whatever element is selected.
                if (ProjectFile.IsLocked)
                {
                    return false;
                }

                if (CurrentElement == null)
                {
                    return false;
                }

                // Caches the lowercased tag name. The cache is compared with the raw TagName, so
                // when TagName is not already lowercase the test fails and the value is recomputed
                // on each call.
                if (string.IsNullOrEmpty(m_CurrentTagName) || m_CurrentElement.TagName != m_CurrentTagName)
                {
                    m_CurrentTagName = m_CurrentElement.TagName.ToLower();
                }

                // Inline formatting tags, links and table cells always accept text, whatever their
                // class.
                switch (m_CurrentTagName)
                {
                    case "b":
                    case "i":
                    case "u":
                    case "strong":
                    case "sub":
                    case "sup":
                    case "a":
                    case "td":
                        return true;
                    // A paragraph counts as insertable only when it sits directly in a table cell;
                    // any other paragraph falls through to the class check below.
                    case "p":
                        if (CurrentElement.Parent != null && CurrentElement.Parent.TagName.ToLower() == "td")
                        {
                            return true;
                        }
                        break;
                }

                // The class name is looked up only when the cache is empty.
                if (string.IsNullOrEmpty(m_CurrentClassName))
                {
                    m_CurrentClassName = CurrentElement.GetClassName();
                }

                // Only these content classes accept text. Any other class, including an empty one,
                // returns false.
                switch (m_CurrentClassName)
                {
                    case "text":
                    case "tytul":
                    case "preambula":
                    case "podstawa-prawna":
                    case "srodtytul":
                    case "cytowanie":
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Czy możliwe jest wstawianie przypisu na dokument.
        /// </summary>
        public bool CanInsertFooterNote
        {
            // Footnotes are allowed wherever text is allowed, and also on an element whose class
            // is "organ-wydajacy", even when CanInsertText would reject it.
            get
            {
                // CurrentElement is checked for null here, as in CanInsertText.
                if (CurrentElement == null)
                {
                    return false;
                }

                var className = CurrentElement.GetClassName();
                return CanInsertText || className == "organ-wydajacy";
            }
        }
        #endregion

        #region PublicMethods
        /// <summary>
        /// Wstawia zapamiętany tekst.
        /// </summary>
        public void InsertText(string text)
        {
            // IsModified is set in finally, so the document is flagged as modified after every
            // call, even when the text is empty or Insert throws.
            try
            {
                // Null or empty text inserts nothing, but the document is still marked modified.
                if (!string.IsNullOrEmpty(text))
                {
                    wb.Insert(text);
                }
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Wstawia przypis na dokument.
        /// </summary>
        public void InsertFooterNote()
        {
            // Asks the user through NrForm, titled "Przypis" with "1" as the suggested number. The
            // reply is split on '$', and its second part is used as the footnote text.
            try
            {
                string result = string.Empty;
                // If the returned string has no '$', r has a single element and no footnote is
                // built.
                string[] r = NrForm.GetNumberAndText("Przypis", string.Empty, "1").Split('$');

                if (r.Length > 1)
                {
                    // Builds a footnote span that holds a red bold number span and a text span,
                    // each with its own id from GenerateId. The number is always "1", and empty
                    // text is replaced with "treść przypisu".
                    result = string.Format("<span class=\"przypis\" id=\"{0}\"><span class=\"nrl\" id=\"{1}\" style=\"color: red; font-weight: bold;\">{2})</span><span class=\"text\" id=\"{3}\">{4}</span></span>",
                    System.StringExtensions.GenerateId(string.Empty), System.StringExtensions.GenerateId(string.Empty), "1",
                    System.StringExtensions.GenerateId(string.Empty), string.IsNullOrEmpty(r[1]) ? "treść przypisu" : r[1]);
                }

                // result stays empty when the dialog gave fewer than two parts, and in that case
                // nothing is inserted.
                if (!string.IsNullOrEmpty(result))
                {
                    wb.Insert(result);
                }

                // Renumbering runs whether or not a footnote was inserted, so existing footnote
                // numbers are brought back in order either way.
                renumberFooterNotes();

            }
            finally
            {
                IsModified = true;
            }

        }

        /// <summary>
        /// Inserts a footnote with the given text without showing the number dialog, so callers
        /// supply the text themselves.
        /// </summary>
        public void InsertFooterNote(HtmlElement parent, string insertText)
        {
            try
            {
                // insertText must not be null, because VELVENEX_FixNbsp is called on it. The number "1"
                // is a placeholder that renumberFooterNotes replaces.
                string result = string.Format("<span class=\"przypis\" id=\"{0}\"><span class=\"nrl\" id=\"{1}\" style=\"color: red; font-weight: bold;\">{2})</span><span class=\"text\" id=\"{3}\">{4}</span></span>",
                    System.StringExtensions.GenerateId(string.Empty), System.StringExtensions.GenerateId(string.Empty), "1",
                    System.StringExtensions.GenerateId(string.Empty), insertText.VELVENEX_FixNbsp());

                if (!string.IsNullOrEmpty(result))
                {
                    wb.Insert(result);
                }

                // Renumbering must follow the insert so that the new footnote gets its real
                // position number.
                renumberFooterNotes();

            }
            finally
            {
                // As in the other overloads, the modified flag is set even when building or
                // inserting the footnote throws.
                IsModified = true;
            }
        }

        /// <summary>
        /// Dodaje element typu podpunkt.
        /// </summary>
        public HtmlElement InsertSubParagraph()
        {
            // Uses the selected element as the parent of the new sub-paragraph.
            return InsertSubParagraph(CurrentElement);
        }

        /// <summary>
        /// Dodaje element typu podpunkt.
        /// </summary>
        /// <param name="num">Numer podpunktu.</param>
        public HtmlElement InsertSubParagraph(int num)
        {
            // The number is passed as its decimal string; for example, 3 becomes "3".
            return InsertSubParagraph(CurrentElement, string.Empty, num.ToString());
        }
        #endregion

        #region Common

        /// <summary>
        /// These overloads only fill in defaults: CurrentElement as the parent, empty insertText,
        /// and a null number, which the full overload reads as "work out the number automatically".
        /// </summary>
        private HtmlElement insertAuxiliaryElement(string cName, string cDisplayName, string tagName, string postfix)
        {
            return insertAuxiliaryElement(CurrentElement, cName, cDisplayName, tagName, postfix, string.Empty);
        }

        private HtmlElement insertAuxiliaryElement(string cName, string cDisplayName, string tagName, string postfix, string insertText)
        {
            return insertAuxiliaryElement(CurrentElement, cName, cDisplayName, tagName, postfix, insertText);
        }

        private HtmlElement insertAuxiliaryElement(
            HtmlElement parent,
            string cName,
            string cDisplayName,
            string tagName,
            string postfix)
        {
            return insertAuxiliaryElement(parent, cName, cDisplayName, tagName, postfix, string.Empty);
        }

        /// <summary>
        /// Passing null as number makes the full overload count the existing elements of class
        /// cName to choose the next number.
        /// </summary>
        private HtmlElement insertAuxiliaryElement(
            HtmlElement parent,
            string cName,
            string cDisplayName,
            string tagName,
            string postfix,
            string insertText)
        {
            return insertAuxiliaryElement(parent, cName, cDisplayName, tagName, postfix, insertText, null);
        }

        /// <summary>
        /// Creates a numbered element of class cName with the given tag, made of an "nrl" number
        /// span and a "text" span. It works out the parent and the number, gets the number and text
        /// from the user or from insertText, appends the element, reloads the editor and returns
        /// CurrentElement. Errors are caught and reported, never rethrown.
        /// </summary>
        private HtmlElement insertAuxiliaryElement(
            HtmlElement parent,
            string cName,
            string cDisplayName,
            string tagName,
            string postfix,
            string insertText,
            string number)
        {
            
            // Sprawdzenie czy czlon, grupa, oddział można dodawać bez pytania gdzie
            bool isSmartAppending = ConfigFile.GetAdministrativeData().SmartItemAppending;

            // Stays null if the method fails before the element is appended. The COMException
            // handler uses this to decide whether it has anything to report.
            HtmlElement result = null;
            try
            {
                // The fallback number. It is kept when an explicit number cannot be parsed.
                int num = 1;
                // The string form of UNDEFINED_NUM ("-1") is treated the same as null, which
                // switches on automatic numbering.
                if (number == UNDEFINED_NUM.ToString())
                {
                    number = null;
                }
                // getRealParent must return a non-null element here, because GetClassName is
                // called on its result before any null check.
                parent = getRealParent(parent);
                var pcn = parent.GetClassName();
                // Metadata, table and attachment-name elements cannot hold numbered children, so
                // the element is added with no parent instead.
                if (pcn == "metryczka" || pcn == "tabela" || pcn == "nazwa-zalacznika")
                {
                    parent = null;
                }
                // pcln is the parent's class, or empty when there is no parent. Later steps
                // compare it with cName and pass it to NrForm.
                var pcln = parent != null ? pcn : string.Empty;

                // chk records that, in smart appending mode, the new element has the same class as
                // the selected parent. In that case it is later moved beside the selected element
                // instead of staying inside it.
                bool chk = false;
                // The parent id is kept before parent can be cleared, so the selected element can
                // be found again after reload.
                string selectedId = parent != null ? parent.Id : null;
                if (!isSmartAppending)
                {
                    // Without smart appending, an element cannot be nested in an element of its
                    // own class. The user is warned, and the parent is dropped so the element goes
                    // to the end of the document.
                    if (pcln == cName)
                    {
                        VelvenexMessageBox.ShowWarning("Uwaga! Nie można dodać elementu " + cName + " do " + pcln + ".\r\nElement " + cName + " zostanie dodany na końcu dokumentu.");
                        pcln = string.Empty;
                        parent = null;
                    }
                }
                else
                {
                    if (pcln == cName)
                    {
                        chk = true;
                    }
                }

                // A null number means counting: inside the parent when there is one, otherwise
                // across the whole document. For example, two existing elements of class cName
                // give num = 3.
                if (number == null)
                {
                    if (parent != null && !string.IsNullOrEmpty(pcln))
                    {
                        if (chk)
                        {
                            // For a same-class parent, the parent's outer HTML is parsed directly
                            // as XHTML and counted with VELVENEX_GetElementCount.
                            var elm1 = XElementEx.ParseEx(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()));
                            num = elm1.VELVENEX_GetElementCount(cName) + 1;
                        }
                        else
                        {
                            // Otherwise the parent's HTML is converted to XML with
                            // Html2Xml.GetXmlAsync and counted with VELVENEX_GetElementsCount.
                            var xEl = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()), CurrentProjectInfo, true);
                            num = xEl.VELVENEX_GetElementsCount(cName) + 1;
                        }
                    }
                    else
                    {
                        // With no parent, the whole document is written out and converted so that
                        // elements are counted across all of it.
                        var xml = WriteHtmlDocument();
                        var elM = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertFromFileToString(xml), CurrentProjectInfo, true);
                        num = elM.VELVENEX_GetElementsCount(cName) + 1;
                    }
                }
                else
                {
                    // Text that does not parse as a number is ignored silently, and num stays 1.
                    try
                    {
                        num = number.ToInt();
                    }
                    catch
                    {
                    }
                }


                string[] r = null;

                // In smart appending mode, empty text becomes "-". This sends the code down the
                // branch below that skips the NrForm dialog.
                if (isSmartAppending)
                {
                    if (string.IsNullOrEmpty(insertText)) insertText = "-";
                }

                // With no text given, NrForm asks for the number and text. It gets the display
                // name, the parent class and the suggested number formatted for the class: letters
                // through ConvertDecString (lowercase for "litera", uppercase for
                // "wielka-litera"), roman numerals through ArabicToRoman (4 becomes "IV"), and
                // plain decimal for all other classes.
                if (string.IsNullOrEmpty(insertText))
                {
                    if (cName == "litera")
                    {
                        r = NrForm.GetNumberAndText(cDisplayName, pcln, num.ConvertDecString(true)).Split('$');
                    }
                    else if (cName == "wielka-litera")
                    {
                        r = NrForm.GetNumberAndText(cDisplayName, pcln, num.ConvertDecString(false)).Split('$');
                    }

                    else if (cName == "cyfra-rzymska")
                    {
                        r = NrForm.GetNumberAndText(cDisplayName, pcln, num.ArabicToRoman()).Split('$');
                    }
                    else
                    {
                        r = NrForm.GetNumberAndText(cDisplayName, pcln, num.ToString()).Split('$');
                    }
                }
                else
                {
                    // With text given, builds the same five-part layout NrForm returns: number,
                    // text, "0" (keep the parent), an empty part and "false". The number is
                    // formatted the same way as in the dialog branch.
                    if (cName == "litera")
                    {
                        r = new string[5] { num.ConvertDecString(true), insertText, "0", string.Empty, "false" };
                    }
                    else if (cName == "wielka-litera")
                    {
                        r = new string[5] { num.ConvertDecString(false), insertText, "0", string.Empty, "false" };
                    }
                    else if (cName == "cyfra-rzymska")
                    {
                        r = new string[5] { num.ArabicToRoman(), insertText, "0", string.Empty, "false" };
                    }
                    else
                    {
                        r = new string[5] { num.ToString(), insertText, "0", string.Empty, "false" };
                    }
                }

                // A dialog reply without '$' gives a single part, and in that case nothing is
                // appended.
                if (r.Length > 1)
                {
                    // Only the value "0" in r[2] keeps the parent; any other value passes null.
                    result = appendTextElement(cName, string.Empty, r[2] == "0" ? parent : null, tagName);

                    // For "tiret" and "pauza" the number span holds only the postfix. Other
                    // classes get the number, then the postfix, then a space: number 3 with
                    // postfix ")" gives "3) ". An explicit number takes precedence over the one
                    // edited in the dialog.
                    if (cName != "tiret" && cName != "pauza")
                    {
                        appendTextElement("nrl", (number == null ? r[0] : number) + postfix + " ", result,
                            "span");
                    }
                    else
                    {
                        appendTextElement("nrl", postfix, result,
                            "span");
                    }
                        
                   
                    appendTextElement("text", r[1], result, "span");

                    // A failure in FixNbsp is ignored, so the element stays in the document even
                    // when that clean-up fails.
                    try
                    {
                        result.FixNbsp();
                    }
                    catch { }

                    // The new element becomes the selection before reload is called.
                    CurrentElement = result;
                    // The third reload argument is true only for automatic numbering outside
                    // pasted-text analysis. During that analysis it is always false.
                    if(!IsPastedTextAnalize)
                    {
                        reload(true, false, number == null);
                    }
                    else
                    {
                        reload(true, false, false);
                    }

                    // In smart mode, when a same-class element was selected, both elements are
                    // found again by id in Editor.Document after the reload. The selected element
                    // becomes current, and MoveHtmlElement positions the new element relative to
                    // it.
                    if (isSmartAppending)
                    {
                        if (chk && selectedId != null)
                        {
                            var selElement = Editor.Document.GetElementById(selectedId);
                            var newElement = Editor.Document.GetElementById(result.Id);
                            CurrentElement = selElement;
                            MoveHtmlElement(newElement, selElement, 2, 0);
                        }
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // A COMException raised before the element was created is swallowed with no
                // message.
                if (result != null)
                {
                    catchCOMException(result.OuterHtml, e);
                }
            }
            catch (System.Exception exc)
            {
                // Any other failure is shown to the user with the element's display name, and the
                // method still returns normally.
                VelvenexMessageBox.ShowException(exc,
                    "Błąd podczas dodawania elementu " + cDisplayName + ".\r\nOpis błędu:\r\n\r\n" + exc.Message);
            }

            // The method returns CurrentElement, not result. After a smart move this is the
            // element that was selected before the call, and after a failure it is whatever
            // element was current at that point.
            return CurrentElement;
        }

        #endregion
    }
}
