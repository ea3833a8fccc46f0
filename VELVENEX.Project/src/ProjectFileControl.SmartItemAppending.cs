using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using VELVENEX.Configuration;
using VELVENEX.Data;
using VELVENEX.Export;
using DevExpress.XtraEditors;
using Solmeren.Common;
using Solmeren.ProjectsCommon;
#if !DEBUG
#endif
namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        public event EditorElementClickHandler ClickElement
        {
            add { ab += value; }
            remove { ab -= value; }
        }

        public event EditorElementChangeHandler ChangeElement
        {
            add { ac += value; }
            remove { ac -= value; }
        }

        public event EventHandler<Solmeren.CommonClasses.EventArgs<mshtml.IHTMLImgElement>> ImageClick
        {
            add { ad += value; }
            remove { ad -= value; }
        }

        public event MetricSavedHandler MetricSaved
        {
            add { ae += value; }
            remove { ae -= value; }
        }

        /// <summary>
        /// Inserts a sub-paragraph.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertSubParagraph(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "ustep", "Ustęp", "div", ".");
        }

        /// <summary>
        /// Inserts a sub-paragraph.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertSubParagraph(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "ustep", "Ustęp", "div",
                ".", insertText);
        }

        /// <summary>
        /// Inserts a sub-paragraph.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <param name="number"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertSubParagraph(HtmlElement parent, string insertText, string number)
        {
            return insertAuxiliaryElement(parent, "ustep", "Ustęp", "div",
                ".", insertText, number);
        }

        /// <summary>
        /// Inserts a point
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertPoint()
        {
            return InsertPoint(CurrentElement);
        }

        /// <summary>
        /// Inserts point
        /// </summary>
        /// <param name="num">number</param>
        /// <returns></returns>
        public HtmlElement InsertPoint(int num)
        {
            return InsertPoint(CurrentElement, string.Empty, num.ToString());
        }

        /// <summary>
        /// Inserts a point.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertPoint(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "punkt", "Punkt", "div",
                ")");
        }

        /// <summary>
        /// Inserts a point.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertPoint(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "punkt", "Punkt", "div",
                ")", insertText);
        }

        /// <summary>
        /// Inserts a point.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <param name="number"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertPoint(HtmlElement parent, string insertText, string number)
        {
            return insertAuxiliaryElement(parent, "punkt", "Punkt", "div",
                ")", insertText, number);
        }

        /// <summary>
        /// Inserts a letter
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertLetter()
        {
            return InsertLetter(CurrentElement);
        }

        /// <summary>
        /// Inserts letter
        /// </summary>
        /// <param name="num">number</param>
        /// <returns></returns>
        public HtmlElement InsertLetter(int num)
        {
            return InsertLetter(CurrentElement, string.Empty, num.ToString());
        }

        /// <summary>
        /// Inserts a letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertLetter(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "litera", "Litera", "div",
                ")");
        }

        /// <summary>
        /// Inserts a letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertLetter(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "litera", "Litera", "div",
                ")", insertText);
        }

        /// <summary>
        /// Inserts a letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <param name="number"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertLetter(HtmlElement parent, string insertText, string number)
        {
            return insertAuxiliaryElement(parent, "litera", "Litera", "div",
                ")", insertText, number);
        }

        /// <summary>
        /// Inserts a big letter
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertBigLetter()
        {
            return InsertBigLetter(CurrentElement);
        }

        /// <summary>
        /// Inserts big letter
        /// </summary>
        /// <param name="num">number</param>
        /// <returns></returns>
        public HtmlElement InsertBigLetter(int num)
        {
            return InsertBigLetter(CurrentElement, string.Empty, num.ToString());
        }

        /// <summary>
        /// Inserts a big letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertBigLetter(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "wielka-litera", "Wielka litera", "div",
                ".");
        }

        /// <summary>
        /// Inserts a big letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertBigLetter(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "wielka-litera", "Wielka litera", "div",
                ".", insertText);
        }

        /// <summary>
        /// Inserts a big letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <param name="number"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertBigLetter(HtmlElement parent, string insertText, string number)
        {
            return insertAuxiliaryElement(parent, "wielka-litera", "Wielka litera", "div",
                ".", insertText, number);
        }

        /// <summary>
        /// Inserts a roman letter
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertRomanLetter()
        {
            return InsertRomanLetter(CurrentElement);
        }

        /// <summary>
        /// Inserts roman letter
        /// </summary>
        /// <param name="num">number</param>
        /// <returns></returns>
        public HtmlElement InsertRomanLetter(int num)
        {
            return InsertRomanLetter(CurrentElement, string.Empty, num.ToString());
        }

        /// <summary>
        /// Inserts a roman letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertRomanLetter(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "cyfra-rzymska", "Cyfra rzymska", "div",
                ".");
        }

        /// <summary>
        /// Inserts a roman letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertRomanLetter(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "cyfra-rzymska", "Cyfra rzymska", "div",
                ".", insertText);
        }

        /// <summary>
        /// Inserts a roman letter.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <param name="number"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertRomanLetter(HtmlElement parent, string insertText, string number)
        {
            return insertAuxiliaryElement(parent, "cyfra-rzymska", "Cyfra rzymska", "div",
                ".", insertText, number);
        }

        /// <summary>
        /// Inserts a dash
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertDash()
        {
            return InsertDash(CurrentElement);
        }

        /// <summary>
        /// Inserts a dash.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertDash(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "tiret", "Tiret", "div",
                "-");
        }

        /// <summary>
        /// Inserts a dash.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertDash(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "tiret", "Tiret", "div",
                "-", insertText);
        }

        /// <summary>
        /// Inserts an EM dash
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertEmDash()
        {
            return InsertEmDash(CurrentElement);
        }

        /// <summary>
        /// Inserts an EM dash.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertEmDash(HtmlElement parent)
        {
            return insertAuxiliaryElement(parent, "pauza", "Pauza", "div",
                "–");
        }

        /// <summary>
        /// Inserts an EM dash.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertEmDash(HtmlElement parent, string insertText)
        {
            return insertAuxiliaryElement(parent, "pauza", "Pauza", "div",
                "–", insertText);
        }

        /// <summary>
        /// Inserts a PROSTY Link
        /// </summary>
        public void InsertHyperlink()
        {
            wb.CreateLink();
        }

        /// <summary>
        /// Inserts Galdavel link
        /// </summary>
        public void InsertGaldavelHyperlink()
        {

            Data.Utils.IsapController.JournalType journalType = Data.Utils.IsapController.JournalType.DzU;
            int journalYear = lastSelectedYear;
            int journalPosition = 0;
            int journalNumber = 0;

            bool hasSelection = false;

            try
            {
                var selection = Editor.TextRange();

                if (selection != null)
                {
                    hasSelection = (selection.text != null);
                    var selected = selection.text;

                    if (Regex.IsMatch(selected, @"Dz. U.|Dz.U."))
                    {
                        journalType = Data.Utils.IsapController.JournalType.DzU;
                    }

                    if (Regex.IsMatch(selected, @"M.P.|M. P"))
                    {
                        journalType = Data.Utils.IsapController.JournalType.MP;
                    }

                    var matches = Regex.Matches(selected, @"\b\d{4}");

                    if (matches != null)
                    {
                        foreach (Match match in matches)
                        {
                            if (match.ToString().ToInt() > 1900)
                            {
                                journalYear = match.ToString().ToInt();
                                break;
                            }
                        }
                    }

                    var numberMatches = Regex.Matches(selected, @"\b(Nr|nr)\s+(\d+)");

                    if (numberMatches!=null)
                    {
                        foreach (Match match in numberMatches)
                        {
                            foreach (Group g in match.Groups)
                            {
                                if (g.Value != null)
                                {
                                    int tmp = g.Value.ToInt();
                                    if (tmp > 0)
                                    { 
                                        journalNumber = tmp;
                                        break;
                                    }
                                }
                            }

                        }
                    }

                    var matches2 = Regex.Matches(selected, @"\b(poz|Poz|poz.|Poz.)\s*(\d+)");

                    if (matches2!=null)
                    {
                        foreach (Match match in matches2)
                        {
                            foreach (Group g in match.Groups)
                            {
                                if (g.Value != null)
                                {
                                    int tmp = g.Value.ToInt();
                                    if (tmp > 0)
                                    { 
                                        journalPosition = tmp;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            string url = Project.Galdavel.GaldavelAddressForm.GetValidUrl(journalType, journalYear, journalNumber, journalPosition);

            if (!string.IsNullOrEmpty(url))
            {
                if (hasSelection)
                {
                    Editor.CreateLink(url);
                }               
                else
                {
                    Editor.Insert("<a href=\"" + 
                                  url + "\">" +
                                  (journalType == Data.Utils.IsapController.JournalType.DzU ? "Dz.U." : "M.P.") + " z " +
                                  journalYear +
                                  " r. " +
                                  (journalNumber!=0 ? "Nr "+journalNumber : string.Empty) +
                                  ", poz. " +
                                  journalPosition + 
                                  "</a>");
                }

                lastSelectedYear = journalYear;

                SaveEditorVersion(false);
                return;
            }

            using (var form = new Project.Galdavel.GaldavelAddressForm())
            {
                form.JournalType = journalType;
                form.Number = journalNumber;
                form.Position = journalPosition;
                form.Year = journalYear;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(form.NormalizedUrl))
                    {
                        if (hasSelection)
                        {
                            Editor.CreateLink(form.NormalizedUrl);
                        }                        
                        else
                        {
                            Editor.Insert("<a href=\"" +
                                                            form.NormalizedUrl + "\">" +
                              (form.JournalType == Data.Utils.IsapController.JournalType.DzU ? "Dz.U." : "M.P.") + " z " +
                              form.Year +
                              " r. " +
                              (form.Number!=0 ? "Nr " + form.Number  : string.Empty) +
                              ", poz. " +
                              form.Position +
                              "</a>");
                        }

                        SaveEditorVersion(false);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an ISAP link
        /// </summary>
        public void InsertISAPHyperlink()
        {
            Data.Utils.IsapController.JournalType journalType = Data.Utils.IsapController.JournalType.DzU;
            int journalYear = DateTime.Now.Year;
            int journalPosition = 0;
            int journalNumber = 0;
            bool hasSelection = false;
            try
            {
                var selection = Editor.TextRange();

                if (selection != null)
                {
                    var selected = selection.text;
                    hasSelection = (selection.text != null);
                    if (Regex.IsMatch(selected, @"Dz. U.|Dz.U."))
                    {
                        journalType = Data.Utils.IsapController.JournalType.DzU;
                    }

                    if (Regex.IsMatch(selected, @"M.P.|M. P"))
                    {
                        journalType = Data.Utils.IsapController.JournalType.MP;
                    }

                    var matches = Regex.Matches(selected, @"\b\d{4}");

                    if (matches != null)
                    {
                        foreach (Match match in matches)
                        {
                            if (match.ToString().ToInt() > 1900)
                            {
                                journalYear = match.ToString().ToInt();
                                break;
                            }
                        }
                    }

                    var numberMatches = Regex.Matches(selected, @"\b(Nr|nr)\s+(\d+)");

                    if (numberMatches != null)
                    {
                        foreach (Match match in numberMatches)
                        {
                            foreach (Group g in match.Groups)
                            {
                                if (g.Value != null)
                                {
                                    int tmp = g.Value.ToInt();
                                    if (tmp > 0)
                                    { 
                                        journalNumber = tmp;
                                        break;
                                    }
                                }
                            }

                        }
                    }

                    var matches2 = Regex.Matches(selected, @"\b(poz|Poz|poz.|Poz.)\s*(\d+)");

                    if (matches2 != null)
                    {
                        foreach (Match match in matches2)
                        {
                            foreach (Group g in match.Groups)
                            {
                                if (g.Value != null)
                                {
                                    int tmp = g.Value.ToInt();
                                    if (tmp > 0)
                                    { 
                                        journalPosition = tmp;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            var url = String.Empty;

            using (var form = new Data.Utils.IsapLinkForm
            {
                JournalType = journalType,
                JournalYear = journalYear,
                JournalNumber = journalNumber,
                JournalPosition = journalPosition
            })
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    url = form.Url;

                    if (hasSelection)
                    {
                        Editor.CreateLink(url);
                    }                    
                    else
                    {
                        Editor.Insert("<a href=\"" + url + "\">" +
                                      (form.JournalType == Data.Utils.IsapController.JournalType.DzU ? "Dz.U." : "M.P.") + " z " +
                                      form.JournalYear +
                                      " r. " +
                                      (form.JournalNumber != 0 ? "Nr " + form.JournalNumber : string.Empty) +
                                      ", poz. " +
                                      form.JournalPosition +
                                      "</a>");
                    }

                }
            }
        }

        /// <summary>
        /// Catches the error.
        /// </summary>
        /// <param name="innerHtml">element's inner html</param>
        /// <param name="cName">element class name</param>
        /// <param name="ex">COM exception</param>
        private void catchCOMException(string innerHtml, string cName, COMException ex)
        {
            try
            {
                if (!string.IsNullOrEmpty(innerHtml))
                {
                    var html = string.Format(@"<div class=""{0}"" id=""{1}"">{2}</div>", cName, string.Empty.GenerateId(),
                                             innerHtml);

                    if (wb.DomDocument2() != null && wb.DomDocument2().body != null &&
                        !string.IsNullOrEmpty(wb.DomDocument2().body.innerHTML))
                    {
                        wb.DomDocument2().body.innerHTML += html;
                    }
                }
            }
            catch (Exception ex2)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message + "\r\n" + ex2.Message);
            }
        }

        /// <summary>
        /// Catches the error
        /// </summary>
        /// <param name="innerHtml"></param>
        /// <param name="ex"></param>
        private void catchCOMException(string innerHtml, COMException ex)
        {
            try
            {
                if (!string.IsNullOrEmpty(innerHtml))
                {
                    if (wb.DomDocument2() != null && wb.DomDocument2().body != null &&
                        !string.IsNullOrEmpty(wb.DomDocument2().body.innerHTML))
                    {
                        wb.DomDocument2().body.innerHTML += innerHtml;
                    }
                }
            }
            catch (Exception ex2)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message + "\r\n" + ex2.Message);
            }
        }

        /// <summary>
        /// Inserts a section
        /// </summary>
        /// <remarks>This version shows the InsertDialog</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertSection()
        {
            return InsertSection(CurrentElement, String.Empty);
        }

        /// <summary>
        /// Inserts a section.
        /// </summary>
        /// <param name="parent">parent element - if <b>null</b>, the current element</param>
        /// <param name="insertText"></param>
        /// <remarks>This version DOES NOT show the YesNoForm</remarks>
        /// <returns>The inserted element</returns>
        public HtmlElement InsertSection(HtmlElement parent, string insertText)
        {
            return InsertSection(parent ?? CurrentElement, insertText, true);
        }

        /// <summary>
        /// Inserts a section
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="insertText"></param>
        /// <param name="doReload"></param>
        /// <returns></returns>
        public HtmlElement InsertSection(HtmlElement parent, string insertText, bool doReload)
        {
            return InsertSection(parent, insertText, doReload, true);
        }

        /// <summary>
        /// Inserts a section
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="insertText"></param>
        /// <param name="doReload"></param>
        /// <param name="buildTree"></param>
        /// <returns></returns>
        public HtmlElement InsertSection(HtmlElement parent, string insertText, bool doReload, bool buildTree)
        {
            var isSmartAppendingEnabled = ConfigFile.GetAdministrativeData().SmartItemAppending;

            if (isSmartAppendingEnabled && string.IsNullOrEmpty(insertText))
            {
                insertText = "-";
            }

            HtmlElement tew = null;

            try
            {
                int nr = 1;

                var tagName = "akapit";
                parent = getRealParent(parent);
                string parentId = parent == null ? null : parent.Id;
                bool inUstep = false;
                string className = parent.GetClassName();

                if (className == "metryczka" || className == "tabela" ||
                    className == "nazwa-zalacznika")
                {
                    parent = null;
                }

                string parentTag = parent != null ? className : string.Empty;

                if (parentTag == tagName)
                {
                    inUstep = true;
                }

                if (parent != null && !string.IsNullOrEmpty(parentTag))
                {
                    var xml = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertTextToString(parent.OuterHtml.Trim()), CurrentProjectInfo, true);
                    nr = xml.VELVENEX_GetElementsCount(tagName) + 1;
                }
                else
                {
                    string path = WriteHtmlDocument();
                    var xml = Html2Xml.GetXmlAsync(Html2Xhtml.ConvertFromFileToString(path), CurrentProjectInfo, true);

                    nr = xml.VELVENEX_GetElementsCount(tagName) + 1;
                }

                string[] parts = null;

                if (string.IsNullOrEmpty(insertText))
                {
                    parts = NrForm.GetNumberAndText("Akapit", parentTag, nr.ToString()).Split('$');
                }
                else
                {
                    parts = new string[] { "1", insertText, "0", string.Empty, "false" };
                }

                if (parts.Length > 1)
                {
                    tew = appendTextElement("akapit", string.Empty, parts[2] == "0" ? parent : null);
                    appendTextElement("nr", parts[0], tew, "div", true);
                    appendTextElement("text", parts[1], tew);
                    tew.FixNbsp();
                    CurrentElement = tew;
                    

                    if (doReload)
                    {
                        reload(true, false, buildTree);
                        Application.DoEvents();
                    }
                    
                    if (isSmartAppendingEnabled)
                    {
                        if (inUstep && parentId != null)
                        {
                            var el = Editor.Document.GetElementById(parentId);
                            var el2 = Editor.Document.GetElementById(tew.Id);
                            CurrentElement = el;
                            Application.DoEvents();
                            MoveHtmlElement(el2, el, 2, 0);
                        }
                    }
                }
            }
            catch (COMException ex)
            {
                if (tew != null)
                {
                    catchCOMException(tew.OuterHtml, ex);
                }
            }
            catch (Exception ex)
            {
                VelvenexMessageBox.ShowException(ex, "Błąd podczas dodawania elementu.\r\nOpis błędu:\r\n\r\n" + ex.Message);
            }
            return CurrentElement;
        }

        /// <summary>
        /// Closes the ProjectFile
        /// </summary>
        /// <param name="withoutSave">true (without saving) or false (ask to save)</param>
        /// <returns>true if the user did not cancel the process</returns>
        public bool CloseProject(bool withoutSave)
        {
            var result = false;

            if (ProjectFile != null)
            {
                saveZoomTrackBarControls();

                if (withoutSave)
                {
                    if (ProjectFile.IsSigned && !File.Exists(ProjectFile.TempPdfFilePath))
                    {
                        ToPDF(ProjectFile.TempPdfFilePath, false, ProjectFile.XmlFilePath, Options,
                              Solmeren.ProjectsCommon.Sute.SuteViewType.WithoutOpening);
                        ProjectFile.ZipxFile.AppendFile(Solmeren.Zipx.ZipxFiles.PDF, ProjectFile.TempPdfFilePath);
                    }

                    ProjectFile.Close(true);
                    result = true;
                }
                else
                {
                    if (Save(false, false, false, false))
                    {
                        ProjectFile.Close(true);
                        result = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (Viewer != null)
            {
                Viewer.CloseFile();
            }

            if (ViewerTh != null)
            {
                ViewerTh.CloseFile();
            }

            if (ViewerTj != null)
            {
                ViewerTj.CloseFile();
            }

            if (HtmlViewer != null)
            {
                HtmlViewer.Close();
            }

            if (HtmlViewerTj != null)
            {
                HtmlViewerTj.Close();
            }

            if (HtmlViewerTh != null)
            {
                HtmlViewerTh.Close();
            }

            m_ProjectFile = null;
            _editorInitialized = false;
            _eventsInitialized = false;
            _documentLoaded = false;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return result;
        }

        private void loadZoomTrackBarControls()
        {
            try
            {
                var xmlPath = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "ZoomTrackBarControls.xml");

                if (File.Exists(xmlPath))
                {
                    var controls = this.GetControls<ZoomTrackBarControl>().ToList();

                    foreach (var control in controls)
                    {
                        if (control.Properties.Maximum != 0)
                        {
                            control.EditValue = (control.Properties.Maximum / 2).ToInt();
                        }
                    }

                    var xml = XElement.Load(xmlPath);

                    foreach (var element in xml.Elements())
                    {
                        foreach (var control in controls)
                        {
                            if (control.Name == element.Name.LocalName)
                            {
                                control.EditValue = element.Value.ToInt();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VELVENEX.Configuration.ConfigFile.LogException(ex);
            }
        }

        private void saveZoomTrackBarControls()
        {
            try
            {
                var controls = this.GetControls<ZoomTrackBarControl>().ToList();
                var xmlPath = Path.Combine(ConfigFile.DEFAULT_DIRECTORY, "ZoomTrackBarControls.xml");

                if (File.Exists(xmlPath))
                {
                    var xml = XElement.Load(xmlPath);
                    foreach (var control in controls)
                    {
                        var exists = false;

                        foreach (var element in xml.Elements())
                        {
                            if (control.Name == element.Name.LocalName)
                            {
                                element.Value = control.EditValue.ToString();
                                exists = true;
                            }
                        }

                        if (!exists)
                        {
                            xml.Add(new XElement(control.Name, new XText(control.EditValue.ToString())));
                        }
                    }

                    xml.Save(xmlPath);
                }
                else
                {
                    var xml = new XElement("Zoom");
                    foreach (var control in controls)
                    {
                        xml.Add(new XElement(control.Name, new XText(control.EditValue.ToString())));
                    }

                    xml.Save(xmlPath);
                }
            }
            catch (Exception ex)
            {
                VELVENEX.Configuration.ConfigFile.LogException(ex);
            }
        }

        public void LoadLegalActStructurePanel()
        {
        }

        public void SetEventInitialized(bool flag)
        {
            _eventsInitialized = flag;
        }
    }
}
