/*
 * Adds editing commands to the project editor control, which works on the HTML document in its web
 * browser. The commands align and resize images, insert structural blocks (subtitles, quotations,
 * preambles, signatures), build and edit tables, list links to legislative references, and export
 * to other formats. Most insert commands first resolve the real parent of the current element and
 * ask a dialog for text or settings. They then append the new element with appendTextElement, make
 * it CurrentElement and call reload(false). Most edit commands set IsModified in a finally block,
 * so the flag is raised even when the edit throws or does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Drawing;
using System.Xml.Xsl;
using mshtml;

using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Numbering;
using Solmeren.Windows;
using Solmeren.WindowsForms.ControlLibrary;
using Solmeren.WindowsForms.ControlLibrary.Forms;
using Solmeren.Xml;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using VELVENEX.Configuration;
using VELVENEX.Export.Controls;
using VELVENEX.Project.Excel;
using VELVENEX.Project.ProjectFileControlUI;
using VELVENEX.Project.Zipx;

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        #region Set Web Browser Text and Styles
        #region Image
        /// <summary>
        /// Writes the chosen alignment into the align attribute of the selected image by
        /// round-tripping its outer HTML through an XElement. If no image id is selected, or the id
        /// no longer matches an element, the document is left as it is, but it is still marked
        /// modified.
        /// </summary>
        public void SetImageAlign(HorizontalJustificationValues align)
        {
            try
            {


                if (!string.IsNullOrEmpty(SelectedImageId))
                {
                    var node = Editor.Document.GetElementById(SelectedImageId);
                    if (node != null)
                    {
                        // The browser's HTML is converted to well-formed XML first, so that the
                        // attribute can be read and set with LINQ to XML and not by string
                        // editing.
                        var xElement = Html2Xhtml.ConvertTextToXElement(node.OuterHtml);
                        // An existing align attribute is overwritten, so repeated calls never add
                        // a second one. The value written is the category string of the enum
                        // member, not its name.
                        if (xElement.Attribute("align") != null)
                            xElement.Attribute("align").Value = align.GetCategory();
                        else
                            xElement.Add(new XAttribute("align", align.GetCategory()));
                        // Writing OuterHtml swaps the whole img node in the live DOM. The Replace
                        // turns an explicit closing pair into the self-closing form.
                        node.OuterHtml = xElement.ToString().Replace("></img>", "/>");
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged. The user sees no message, and the finally block still
                // marks the document modified.
                ConfigFile.LogException("Błąd podczas ustawiania właściwości align obrazka", exception);
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Opens the image-properties dialog for the selected image and applies the size it
        /// returns. With resizing requested, the image file itself is resized and saved as a new
        /// file. Otherwise only the size attributes of the img tag change and the file stays the
        /// same.
        /// </summary>
        private void btnImageProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Returns before the try, so a click with no image selected does not set IsModified.
            if (this.IsImageSelected == false)
                return;

            var imgDuet = ImagePropertiesForm.GetImageProperty(this.SelectedImageWidth, this.SelectedImageHeight);
            // An Empty result or a cancelled dialog leaves both the document and the modified flag
            // untouched.
            if (imgDuet == EditorImageProperty.Empty || imgDuet.Cancel)
                return;

            try
            {
                if (imgDuet.DoResizeAndSave)
                {
                    string tmpid, tmpname, tmppath;
                    // The source image is loaded from SelectedImageSrc and resized to the exact
                    // width and height typed in the dialog. The using block disposes the resized
                    // image after it has been saved.
                    using (Image img = Image.FromFile(this.SelectedImageSrc).ResizeImage(imgDuet.Width, imgDuet.Height))
                    {
                        if (img != null)
                        {
                            // A fresh id names both the new file and the new img element, so the
                            // resized copy never overwrites the original attachment file.
                            tmpid = StringExtensions.GenerateId();
                            tmpname = "Zalacznik" + tmpid + Path.GetExtension(SelectedImageSrc);
                            // The file goes into the project directory, and the src written below
                            // is the bare file name, relative to that directory.
                            tmppath = Path.Combine(ProjectFile.ProjectDir, tmpname);
                            img.SavePng(tmppath);

                            var domImg = this.wb.Document.GetElementById(this.SelectedImageId);
                            if (domImg != null)
                            {
                                // The replacement is only made when the DOM node really is an img
                                // element. An element of any other kind with the same id is left
                                // alone, and the saved file then has no reference.
                                var imageElement = domImg.DomElement as IHTMLImgElement;
                                if (imageElement != null)
                                {
                                    // The new img gets the new id and src, and the size is written
                                    // twice: in an inline style (with a zero border) and in the
                                    // width and height attributes. For example, 200 by 100 gives
                                    // "WIDTH: 200px; HEIGHT: 100px;" plus width="200"
                                    // height="100".
                                    domImg.OuterHtml =
                                        new XElement("img",
                                            new XAttribute("id", tmpid),
                                            new XAttribute("style", string.Format("BORDER: 0px; WIDTH: {0}px; HEIGHT: {1}px;", imgDuet.Width, imgDuet.Height)),
                                            new XAttribute("src", tmpname),
                                            new XAttribute("width", imgDuet.Width.ToString()),
                                            new XAttribute("height", imgDuet.Height.ToString()))
                                            .ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In this branch no file is written. The element keeps its id and its current
                    // src, and only the size is replaced.
                    var domImg = this.wb.Document.GetElementById(this.SelectedImageId);

                    if (domImg != null)
                    {
                        var imageElement = domImg.DomElement as IHTMLImgElement;
                        if (imageElement != null)
                        {
                            domImg.OuterHtml =
                                new XElement("img",
                                    new XAttribute("id", domImg.Id),
                                    new XAttribute("style", string.Format("BORDER: 0px; WIDTH: {0}px; HEIGHT: {1}px;", imgDuet.Width, imgDuet.Height)),
                                    new XAttribute("src", imageElement.src),
                                    new XAttribute("width", imgDuet.Width.ToString()),
                                    new XAttribute("height", imgDuet.Height.ToString()))
                                    .ToString();
                        }
                    }
                }
            }
            finally
            {
                // There is no catch block, so an exception from loading, resizing or saving the
                // image reaches the caller. The document is still flagged as modified first.
                IsModified = true;
            }
        }

        #endregion

        #region Div

        /// <summary>
        /// Shared insert routine for simple text blocks. The numbering form returns a '$'-separated
        /// string: field 1 is the text to insert, and field 2 is "0" when the element should go
        /// inside the parent, otherwise it goes at the top level. With allowEmptyText false, an
        /// empty text inserts nothing and the method returns null.
        /// </summary>
        private HtmlElement insertOtherTextElement(HtmlElement parent, string displayName, string className, bool allowEmptyText)
        {
            try
            {
                parent = getRealParent(parent);

                string parentElementName = parent.GetClassName();

                // These three container classes never take the new block, so the parent is dropped
                // and the element is appended at the top level.
                if (parentElementName == "metryczka" || parentElementName == "tabela" || parentElementName == "nazwa-zalacznika")
                    parent = null;

                // The class name given to the numbering form is empty when the parent was dropped,
                // so the form offers no parent context in that case.
                string parentClassName = parent != null ? parentElementName : string.Empty;

                string[] nrFormEditResult = NrForm.GetNumberAndText(displayName, parentClassName).Split('$');

                // A result with a single field (no '$') means nothing was entered, and nothing is
                // inserted.
                if (nrFormEditResult.Length > 1)
                {
                    if (!allowEmptyText && string.IsNullOrEmpty(nrFormEditResult[1]))
                        return null;
                    // Example: a result of "x$Some text$0" inserts "Some text" under parent. With
                    // "1" in place of "0", the parent is replaced by null and the block goes to
                    // the top level.
                    var newElement = appendTextElement(className, nrFormEditResult[1], nrFormEditResult[2] == "0" ? parent : null);

                    // FixNbsp runs on the new element before reload, so the reloaded document
                    // already contains the fixed text.
                    newElement.FixNbsp();
                    CurrentElement = newElement;
                    reload(false);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, string.Format("Błąd podczas dodawania elementu {0}.\r\nOpis błędu:\r\n\r\n{1}", displayName, ex.Message));
            }
            finally
            {
                IsModified = true;
            }
            // If nothing was inserted, or an exception was shown, this returns whatever
            // CurrentElement held before the call, not null.
            return CurrentElement;
        }
        public void InsertSubTitle()
        {
            InsertSubTitle(CurrentElement);
        }

        public void InsertSubTitle(HtmlElement parent)
        {
            insertOtherTextElement(parent, "Śródtytuł", "srodtytul", false);
        }

        public HtmlElement InsertQuotation()
        {
            return InsertQuotation(CurrentElement);
        }

        /// <summary>
        /// Refuses a quotation when there is no parent, or when the real parent's class name is a
        /// legal-act type, meaning the document root. A quotation must sit inside an editorial unit
        /// such as a paragraph.
        /// </summary>
        public HtmlElement InsertQuotation(HtmlElement parent)
        {
            if (typeof(LegalActType).IsInEnumDictionary(getRealParent(parent).GetClassName(), true) || parent == null)
            {
                VelvenexMessageBox.ShowWarning("Elementu cytowanie nie można dodawać bezpośrednio do zawartości aktu prawngo.\r\nZnacznik ten należy umiescić w jednostce redakcyjnej np. w paragrafie.\r\nW pragrafie nalezy wpisać formułę zmiany lub cytowania np. \"Ust. 1 otrzymuje nastepujące brzmienie:\".\r\nNastępnie dodajemy znacznik 'cytowanie' a w nim element ustęp.");

                return null;
            }
            // Quotations pass allowEmptyText as true, so the element is created even when the form
            // returns no text.
            return insertOtherTextElement(parent, "Cytowanie", "cytowanie", true);
        }

        public void InsertPreamble()
        {
            InsertPreamble(CurrentElement);
        }

        public void InsertPreamble(HtmlElement parent)
        {
            insertPreamble(parent, "preambula", "Preambuła");
        }

        public void InsertPreamble2()
        {
            InsertPreamble2(CurrentElement);
        }

        public void InsertPreamble2(HtmlElement parent)
        {
            insertPreamble(parent, "podstawa-prawna", "Podstawa prawna");
        }

        /// <summary>
        /// Inserts a preamble-style block (preamble or legal basis) with the given class and dialog
        /// caption. Unlike insertOtherTextElement, a null real parent is allowed here, and the
        /// numbering form then gets an empty parent class.
        /// </summary>
        private void insertPreamble(HtmlElement parent, string className, string classDesc)
        {
            try
            {
                parent = getRealParent(parent);

                string parentElementName = parent != null ? parent.GetClassName() : string.Empty;
                // Blocks nesting a block inside another of the same class, and placing one inside
                // the metadata or annexe-name blocks. In these cases the user sees a warning and
                // nothing is inserted.
                if (parentElementName == className || parentElementName == "metryczka" || parentElementName == "nazwa-zalacznika")
                {
                    VelvenexMessageBox.ShowWarning("Nie mozna dodać elementu " + className + " do " + parentElementName);
                    // The early return still passes through the finally block, so even a refused
                    // insert marks the document modified.
                    return;
                }

                string[] nrFormEditResult = NrForm.GetNumberAndText(classDesc, parentElementName).Split('$');

                // Unlike quotations, an empty text never creates a preamble.
                if (nrFormEditResult.Length > 1 && !string.IsNullOrEmpty(nrFormEditResult[1]))
                {
                    var newElement = appendTextElement(className, nrFormEditResult[1], nrFormEditResult[2] == "0" ? parent : null);
                    newElement.FixNbsp();
                    CurrentElement = newElement;
                    reload(false);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                IsModified = true;
            }
        }
        #endregion

        #region Lex link

        private void lbLexLink_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            showLexLink();
        }


        private void showLexLink()
        {
            if (lbLexLink.SelectedValue != null)
                if (af != null)
                    af(this, new Solmeren.CommonClasses.EventArgs<LinkClickedArgs>(new LinkClickedArgs { Type = LinkType.HttpLink, Uri = lbLexLink.SelectedValue.ToString() }));
        }

        private void lbLexLink_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                showLexLink();
        }

        /// <summary>
        /// Fills the legislative-link list box from every anchor element in the given elements and
        /// their descendants. Only links whose href contains isap.sejm.gov.pl are listed. A null
        /// argument, or one with no anchors, leaves the list box bound to an empty list.
        /// </summary>
        private void getLexLinks(IEnumerable<XElement> preamble)
        {
            List<LexLink> lexLinks = new List<LexLink>();
            if (preamble != null)
            {
                var linkElements = from linkElement in preamble.DescendantsAndSelf() where linkElement.Name.LocalName == "a" select linkElement;
                if (linkElements.Count() > 0)
                {
                    foreach (var element in linkElements)
                    {
                        string link = element.Attribute("href").Value();
                        string value = element.Value();
                        string text = string.Empty;

                        if (link.Contains("isap.sejm.gov.pl"))
                        {
                            try
                            {
                                // Takes everything from "id=" onward and removes the marker
                                // itself. If "id=" is missing, Substring throws, the outer catch
                                // swallows it, and the anchor's own text becomes the display
                                // value.
                                var id = link.Substring(link.IndexOf("id=")).Remove("id=");
                                // Any id not starting with "WDU" gets the "M.P. " prefix.
                                if (id.StartsWith("WDU")) text += "Dz.U. ";
                                else text += "M.P. ";

                                // Each part is parsed in its own try, so an id that is too short
                                // or not numeric keeps the parts already built. Example:
                                // "WDU19970780483" gives year "1997", number "078" shown as 78 and
                                // position "0483" shown as 483, which makes "Dz.U. z 1997 r. nr 78
                                // poz. 483".
                                try
                                {
                                    var year = id.Substring(3, 4);
                                    text += "z " + year + " r. ";
                                }
                                catch { }


                                try
                                {
                                    var number = id.Substring(7, 3);
                                    text += "nr " + number.ToInt() + " ";
                                }
                                catch { }

                                try
                                {
                                    var position = id.Substring(10);
                                    text += "poz. " + position.ToInt();
                                }
                                catch { }
                            }
                            catch { }

                            // The parsed description replaces the anchor text only when at least
                            // the prefix was produced.
                            if (!string.IsNullOrEmpty(text))
                                value = text;

                            lexLinks.Add(new LexLink { DisplayText = value, Link = link });
                        }
                    }
                }
            }

            // DisplayMember and ValueMember bind the box so that it shows the description and
            // keeps the URL as the selected value, which showLexLink passes on as an HTTP link.
            lbLexLink.DataSource = lexLinks;
            lbLexLink.DisplayMember = "DisplayText";
            lbLexLink.ValueMember = "Link";
        }
        #endregion

        #region Signature
        public HtmlElement InsertSignature()
        {
            return InsertSignature(this.CurrentElement);
        }

        /// <summary>
        /// Inserts a signature block from the signature dialog. A null result (cancelled) inserts
        /// nothing and returns null. With a null parent, no real parent is resolved, and the
        /// signature is appended at the top level.
        /// </summary>
        public HtmlElement InsertSignature(HtmlElement parent)
        {
            HtmlElement htmlElement = null;
            try
            {
                SignatureData sd = AuthorSignature.GetSignatureData();
                if (sd != null)
                {
                    HtmlElement realParent = null;
                    string realParentClassName = null;
                    if (parent != null)
                    {
                        realParent = getRealParent(parent);
                        realParentClassName = realParent.GetClassName();
                    }
                    // The new signature becomes CurrentElement, and the document is reloaded so
                    // that the browser shows the inserted markup.
                    htmlElement = getSignatureHtmlElement(sd, realParent, realParentClassName);

                    CurrentElement = htmlElement;
                    reload(false);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                IsModified = true;
            }
            return htmlElement;
        }

        /// <summary>
        /// Builds one signature subtree and returns its root div, which is attached inside the real
        /// parent only when that parent is an annexe or an attesting-body block, and otherwise at
        /// the top level. The child order is fixed: authorization type, approved-by, function, then
        /// a text element holding title, first name, surname, alignment and type spans.
        /// </summary>
        private HtmlElement getSignatureHtmlElement(SignatureData s, HtmlElement realParent, string realParentClassName)
        {
            HtmlElement htmlElement = appendTextElement("podpis", string.Empty, realParentClassName == "zalacznik" || realParentClassName == "organ-poswiadczajacy" ? realParent : null, "div");

            // When ApprovedBy is empty, both the authorization type and approved-by spans get a
            // single space instead of text, so the spans still exist and are never empty.
            string authorizationType = s.ApprovedBy != string.Empty ? s.AuthorizationType : " ";
            appendTextElement("rodzaj-upowaznienia", authorizationType, htmlElement, "span");

            string approvedBy = s.ApprovedBy != string.Empty ? s.ApprovedBy : " ";
            appendTextElement("podpis-z-upowaznienia", approvedBy, htmlElement, "span");

            // The function is followed by ": ", and every name part by a trailing space, so the
            // parts read as one line once the spans are rendered together.
            appendTextElement("podpis-funkcja", s.Function + ": ", htmlElement);

            HtmlElement textElement = appendTextElement("podpis-text", string.Empty, htmlElement);
            // An empty degree writes an empty title span, so no stray leading space appears before
            // the first name.
            appendTextElement("podpis-tytul", s.UniversityDegree == string.Empty ? string.Empty : s.UniversityDegree + " ", textElement, "span");
            appendTextElement("podpis-imie", s.FirstName + " ", textElement, "span");
            appendTextElement("podpis-nazwisko", s.Surname + " ", textElement, "span");
            appendTextElement("podpis-wyrownanie", s.Align + " ", textElement, "span");
            appendTextElement("podpis-typ", s.Type.GetElementName() + " ", textElement, "span");

            htmlElement.FixNbsp();

            return htmlElement;
        }

        /// <summary>
        /// Inserts an attesting-body block: a top-level div with the body name, the date in Polish
        /// short format, and one signature subtree for each entry of the list. It returns null, and
        /// does not set IsModified, when the dialog is cancelled or the body name is empty.
        /// </summary>
        public HtmlElement InsertSignatureList()
        {
            SignatureDataList sg = LegislativeBodySignatureList.GetSignatureListData();
            if (sg != null && !string.IsNullOrEmpty(sg.LegislativeBodyName))
            {

                // This try has no catch, so exceptions reach the caller, and IsModified is set
                // only on the path where data was supplied.
                try
                {
                    HtmlElement form;

                    form = appendTextElement("organ-poswiadczajacy", string.Empty, null, "div");
                    appendTextElement("organ-poswiadczajacy-organ", sg.LegislativeBodyName, form);
                    appendTextElement("organ-poswiadczajacy-data", sg.Date.ToShortDateTimeStringPL(), form);
                    foreach (var s in sg.Signatures)
                    {
                        // Passing "organ-poswiadczajacy" as the class name makes
                        // getSignatureHtmlElement nest each signature inside this form, not at the
                        // top level.
                        getSignatureHtmlElement(s, form, "organ-poswiadczajacy");
                    }
                    form.FixNbsp();

                    CurrentElement = form;
                    reload(false);

                    return form;
                }
                finally
                {
                    IsModified = true;
                }
            }
            else
                return null;
        }
        #endregion Signature
        #endregion
        #region Insert Tables and images

        /// <summary>
        /// Opens the spreadsheet-style table editor. When the cursor is inside a table block, that
        /// table is loaded into the editor and replaced with the edited version; otherwise a new
        /// table is created through FromExcel.
        /// </summary>
        public void ShowTableEditor()
        {
            string sResult = string.Empty;
            try
            {
                bool isRealParentATable = RealParentElementName == "tabela";
                string currentTable = string.Empty;

                // The else belongs to the inner if: a table block whose InnerHtml is null is
                // handled as if no table were selected, so a new table is created.
                if (isRealParentATable)
                    if (RealParentElement.InnerHtml != null)
                        currentTable = Html2Xhtml.ConvertTextToString(RealParentElement.InnerHtml);
                    else
                        isRealParentATable = false;

                using (TableEditorForm f = isRealParentATable ? new TableEditorForm(currentTable) : new TableEditorForm())
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // The editor writes its result to a temporary file, and FromExcel converts
                        // that file back to HTML.
                        var tempFileName = f.SaveTempFile();
                        if (isRealParentATable)
                        {
                            // For an existing table, the last flag is false and the returned
                            // markup is written into the table block by this method, followed by a
                            // reload.
                            sResult = FromExcel(CurrentElement, tempFileName, true, false);

                            RealParentElement.InnerHtml = sResult;
                            reload(false);

                        }
                        else
                        {
                            // For a new table, the last flag is true, and this method does nothing
                            // further with the returned markup.
                            sResult = FromExcel(CurrentElement, tempFileName, true, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas importowania arkusza kalkulacyjnego.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                IsModified = true;
            }
        }

        private void btnShowTableEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowTableEditor();
        }


        public HtmlElement InsertTable()
        {
            return InsertTable(CurrentElement);
        }

        /// <summary>
        /// Builds an empty table from the table dialog. The dialog result is '$'-separated: [0]
        /// columns, [1] rows, [2] width number, [3] width unit, [4] height, [5] "0" to nest under
        /// the current element's real parent, and [6] the border flag.
        /// </summary>
        public HtmlElement InsertTable(HtmlElement parent)
        {
            HtmlElement htmlElement = null;
            string sHtml = string.Empty;
            try
            {
                string resultTable = TableForm.GetTableSettings();
                // An empty result means the dialog was cancelled, and nothing is inserted.
                if (resultTable != string.Empty)
                {
                    string[] resultParams = resultTable.Split('$');
                    if (resultParams[5] == "0")
                    {
                        // The parent argument is ignored here: nesting always uses the real parent
                        // of CurrentElement, and any other value of field 5 puts the table at the
                        // top level.
                        if (CurrentElement != null)
                            parent = getRealParent(CurrentElement);
                    }
                    else
                    {
                        parent = null;
                    }
                    // The border flag "true" gives border width 1, and any other value gives 2.
                    string borderWidth = (resultParams[6] == "true" ? "1" : "2");

                    htmlElement = appendTextElement("tabela", string.Empty, parent, "div");
                    // Each cell gets an equal share of the width by integer division. For example,
                    // width 100 with 3 columns gives 33 per cell, and the remainder is dropped.
                    int iCell = Convert.ToInt32(Convert.ToInt32(resultParams[2]) / Convert.ToInt32(resultParams[0]));

                    // The table width combines number and unit, so "100" and "%" give
                    // width="100%". Each cell below gets a style such as "width: 33%".
                    sHtml = string.Format("<table id=\"{2}\" width=\"{0}\" border=\"{3}\" height=\"{1}\" cellpadding=\"0\" cellspacing=\"0\">", resultParams[2] + resultParams[3], resultParams[4], StringExtensions.GenerateId(), borderWidth);

                    for (int i = 0; i < Convert.ToInt32(resultParams[1]); i++)
                    {
                        sHtml += string.Format("<tr id=\"{0}\">", StringExtensions.GenerateId());
                        for (int j = 0; j < Convert.ToInt32(resultParams[0]); j++)
                        {
                            // Every row and cell gets a generated id, and cells start with "-" as
                            // placeholder text, not empty.
                            sHtml +=
                                string.Format("<td id=\"{2}\" style=\"width: {0}{1}\">-</td>", iCell, resultParams[3], StringExtensions.GenerateId());
                        }
                        sHtml += "</tr>";
                    }
                    sHtml += "</table>";

                    htmlElement.InnerHtml = sHtml;
                    htmlElement.FixNbsp();

                    CurrentElement = htmlElement;

                    reload(false);
                }
            }
            catch (COMException ex)
            {
                // COM errors from setting InnerHtml go to catchCOMException together with the
                // generated markup. Any other error is shown to the user.
                catchCOMException(sHtml, "tabela", ex);
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            finally
            {
                IsModified = true;
            }
            return htmlElement;
        }

        /// <summary>
        /// The row, column and merge commands below use the same step: when the cursor is on a
        /// paragraph, CurrentElement is moved up to its parent before the table helper is called.
        /// This change to CurrentElement stays after the call.
        /// </summary>
        public void InsertTableRowAfter()
        {
            try
            {
                if (CurrentElement != null)
                {
                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;
                    if (CurrentElement != null)
                        CurrentElement.InsertTableRow(RowDirection.After);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                IsModified = true;
            }
        }

        public void InsertTableRowBefore()
        {
            try
            {
                if (CurrentElement != null)
                {
                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;
                    if (CurrentElement != null)
                        CurrentElement.InsertTableRow(RowDirection.Before);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// The row is deleted only after the user confirms, but the document is marked modified
        /// even when the answer is No.
        /// </summary>
        public void DeleteTableRow()
        {
            try
            {
                if (CurrentElement != null)
                {
                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;
                    if (CurrentElement != null)
                        if (VelvenexMessageBox.ShowQuestion("Czy na pewno usunąć ten wiersz ?") == DialogResult.Yes)
                            CurrentElement.DeleteTableRow();
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// The column inserts have no catch, so helper exceptions reach the caller after IsModified
        /// is set.
        /// </summary>
        public void InsertTableColBefore()
        {
            try
            {
                if (CurrentElement != null)
                {
                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;

                    if (CurrentElement != null)
                        CurrentElement.InsertTableColumn(RowDirection.Before);
                }
            }
            finally
            {
                IsModified = true;
            }
        }

        public void InsertTableColAfter()
        {
            try
            {
                if (CurrentElement != null)
                {

                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;

                    if (CurrentElement != null)
                        CurrentElement.InsertTableColumn(RowDirection.After);
                }
            }
            finally
            {
                IsModified = true;
            }
        }

        /// <summary>
        /// Unlike row deletion, IsModified is set only when the user confirms, because the
        /// try/finally sits inside the confirmation branch.
        /// </summary>
        public void DeleteTableCol()
        {
            if (CurrentElement != null)
            {
                if (CurrentElement.TagName.ToLower() == "p")
                    CurrentElement = CurrentElement.Parent;

                if (CurrentElement != null)
                {
                    if (VelvenexMessageBox.ShowQuestion("Czy na pewno usunąć tę kolumnę ?") == DialogResult.Yes)
                    {
                        try
                        {
                            CurrentElement.DeleteTableColumn();
                        }
                        catch (Exception ex)
                        {
                            VelvenexMessageBox.ShowException(ex, "Nie można usunąć kolumny.\r\n" + ex.Message);
                        }
                        finally
                        {
                            IsModified = true;
                        }
                    }
                }
            }
        }


        private void btnInsertTableRowAfter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertTableRowAfter();
        }

        private void btnInsertTableRowBefore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertTableRowBefore();
        }

        private void btnDeleteTableRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteTableRow();
        }

        private void btnInsertTableColBefore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertTableColBefore();
        }

        private void btnInsertTableColAfter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertTableColAfter();
        }

        private void btnDeleteCol_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteTableCol();
        }

        private void btnMergeCell_Horizontal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MergeCells(MergeDirection.Horizontal);
        }

        /// <summary>
        /// Merges cells in the given direction, starting from the current cell. Errors are shown in
        /// a message box, not rethrown.
        /// </summary>
        public void MergeCells(MergeDirection direction)
        {
            try
            {
                if (CurrentElement != null)
                {
                    if (CurrentElement.TagName.ToLower() == "p")
                        CurrentElement = CurrentElement.Parent;
                    if (CurrentElement != null)
                        CurrentElement.MergeCells(direction);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex);
            }
            finally
            {
                IsModified = true;
            }
        }

        private void btnMergeCell_Vertical_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MergeCells(MergeDirection.Vertical);
        }
        #endregion

        #region Save as
        /// <summary>
        /// Each export method below passes convertTo a default file pattern, a save-dialog filter,
        /// the export format and the source file name. The last flag is true for HTML, EPUB, SWF,
        /// XAML and the image formats, and false for the word-processor formats.
        /// </summary>
        public void ToHtml(string lapxFileName)
        {
            convertTo("*.html", "Dokument HTML (*.html)|*.html", ExportSaveFormat.Html, lapxFileName, true);
        }

        public void ToDocx(string lapxFileName)
        {
            convertTo("*.docx", "Dokument programu Word (*.docx)|*.docx", ExportSaveFormat.OpenXml, lapxFileName, false);
        }

        public void ToWordML(string lapxFileName)
        {
            convertTo("*.xml", "Dokument XML programu Word 2003 (*.xml)|*.xml", ExportSaveFormat.WordML, lapxFileName, false);
        }

        public void ToRTF(string lapxFileName)
        {
            convertTo("*.rtf", "Tekst sformatowany (*.rtf)|*.rtf", ExportSaveFormat.RTF, lapxFileName, false);
        }

        public void ToDoc(string lapxFileName)
        {
            convertTo("*.doc", "Dokument programu Word 97-2003 (*.doc)|*.doc", ExportSaveFormat.Word, lapxFileName, false);
        }

        public void ToOdt(string lapxFileName)
        {
            convertTo("*.odt", "Dokument tekstowy programu OpenOffice.org (*.odt)|*.odt", ExportSaveFormat.Odt, lapxFileName, false);
        }

        public void ToEpub(string lapxFileName)
        {
            convertTo("*.epub", "Publikacja elektroniczna (*.epub)|*.epub", ExportSaveFormat.Epub, lapxFileName, true);
        }

        public void ToSwf(string lapxFileName)
        {
            convertTo("*.swf", "Plik Adobe Flash Player (*.swf)|*.swf", ExportSaveFormat.Swf, lapxFileName, true);
        }

        public void ToJPG(string lapxFileName)
        {
            convertTo("*.jpg", "Obraz JPG (*.jpg)|*.jpg", ExportSaveFormat.Jpeg, lapxFileName, true);
        }

        public void ToPNG(string lapxFileName)
        {
            convertTo("*.png", "Obraz PNG (*.png)|*.png", ExportSaveFormat.Png, lapxFileName, true);
        }

        public void ToBMP(string lapxFileName)
        {
            convertTo("*.bmp", "Obraz BMP (*.bmp)|*.bmp", ExportSaveFormat.Bmp, lapxFileName, true);
        }

        public void ToTIFF(string lapxFileName)
        {
            convertTo("*.tif", "Obraz TIFF (*.tif)|*.tif", ExportSaveFormat.Tiff, lapxFileName, true);
        }

        public void ToXAML(string lapxFileName)
        {
            convertTo("*.xaml", "Plik XAML (*.xaml)|*.xaml", ExportSaveFormat.XAML, lapxFileName, true);
        }

        /// <summary>
        /// Offers to copy attachments next to an exported file. When binaryAttachmentsOnly is true,
        /// only binary attachments count for both the check and the copy. Nothing is asked when the
        /// project has none.
        /// </summary>
        public void CopyAttachments(string fileName, bool binaryAttachmentsOnly)
        {
            var hasAttachments = binaryAttachmentsOnly ? ProjectFile.HasBinaryAttachments : ProjectFile.HasAttachments;
            if (hasAttachments)
            {
                var copy = VelvenexMessageBox.ShowQuestion("Czy do lokalizacji eksportowanego pliku, skopiować wszystkie załaczniki binarne?") == DialogResult.Yes;
                if (copy)
                    ProjectFile.ExtractAttachments(Path.GetDirectoryName(fileName), binaryAttachmentsOnly);
            }
        }
        #endregion

    }
}
