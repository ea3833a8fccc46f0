/*
 * Builds the legal act's XML from the editor form's tabs and shows it in an XML tab. When the
 * package is locked, the XML is read from the zipx file. Otherwise the main editor's XML is
 * extended with footnote contents and with attachment, opinion and justification sections taken
 * from every tab whose Tag is an InternalRelation. Along the way, comments are collected into the
 * form's ZipxConf and each comment's RTF child is stripped out. Nested attachments are moved under
 * their parent relation, and a portrait page break is inserted where a landscape attachment is
 * followed by a portrait one. The result may be saved back to the package and is announced through
 * XmlChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using VELVENEX.Editor.Core.Controls;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using System.Xml.Linq;
using DevExpress.XtraTab;
using Solmeren.Common;
using System.IO;
using DevExpress.XtraSpreadsheet;
using System.Xml.Linq;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Core.UI.Views;
using DevExpress.LookAndFeel;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx.Common;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Works on the shared state of the owning EditorForm (ZipxConf, EditorTabs, FileName,
    /// XmlViewer), so each call reads and changes that form's configuration rather than its own
    /// fields.
    /// </summary>
    public class XmlTabHelper : EditFormHelper, IXmlTabHelper
    {
        /// <summary>
        /// Namespace used by name for the metryka lookup and for the przypis, tresc-przypisow and
        /// tresc-przypisu elements this class creates. Other elements are created through N()
        /// instead.
        /// </summary>
        private const string NordariaNamespace = "http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02";

        /// <summary>
        /// The bool payload is a clear flag. GetLegalActXml always raises the event with true and
        /// passes the helper as sender, while OnXmlChanged passes the form as sender.
        /// </summary>
        public event EventHandler<EventArgs<XElement, bool>> XmlChanged;

        public XmlTabHelper(EditorForm form)
            : base(form)
        { }

        /// <summary>
        /// Raises XmlChanged only when there is at least one subscriber, with the form as sender
        /// and the caller's clearXml flag.
        /// </summary>
        public void OnXmlChanged(XElement e, bool clearXml = false)
        {
            if (XmlChanged.IsNotNull())
            {
                XmlChanged(Form, new EventArgs<XElement, bool>(e, clearXml));
            }
        }

        /// <summary>
        /// Pobiera aktualną strukturę aktu prawnego w postaci xml
        /// </summary>
        public XElement GetLegalActXml(bool saveImages = false, bool saveToZipx = false)
        {
            XElement xml;
            // A locked package is not rebuilt from the editors: its stored XML is returned as is,
            // and no comments, footnotes or events are produced on this path.
            if (Form.ZipxConf.Mark.IsLocked)
            {
                // The controller is disposed when the using block ends, including when the
                // fallback below throws.
                using (var controller = ZipxFileController.Open(Form.FileName))
                {
                    try
                    {
                        return controller.GetXml();
                    }
                    catch
                    {
                        // If GetXml fails to parse, the raw XML bytes are written to the form's
                        // temporary directory under the standard XML file name and loaded from
                        // there instead.
                        File.WriteAllBytes(Path.Combine(Form.ZipxTemporaryDirectory, ZipxFiles.XML.FileName), controller.GetXmlData());
                        return XElement.Load(Path.Combine(Form.ZipxTemporaryDirectory, ZipxFiles.XML.FileName));
                    }
                }
            }
            else
            {
                // The mark is refreshed before the lock state is checked again below and before
                // the editor XML is produced.
                Form.UpdateMark();

                xml = Form.MainEditor.GetXml(saveImages);

                if (xml.IsNotNull())
                {
                    // The lock state is tested again after UpdateMark. Comments are reset only
                    // here, so the tab loops below append to the collection started in this block.
                    if (!Form.ZipxConf.Mark.IsLocked)
                    {
                        // A fresh collection is created on every rebuild, so comments are never
                        // duplicated between calls. Comments are only read from the XML when the
                        // editor document reports some.
                        Form.ZipxConf.Comments = new Comments();
                        if ((this.Form.MainEditor.Document.Comments.Count > 0))
                        {
                            // Each komentuj element becomes one Comment. Its data, autor,
                            // inicjaly, id and tresc attributes are read, and the parent's info
                            // becomes the display name.
                            var comments = (from x in xml.Descendants()
                                            where x.Name.LocalName == "komentuj"
                                            select x);
                            foreach (var comment in comments)
                            {
                                XElement rtfText = comment.Element(N("RTF"));
                                string text = string.Empty;
                                if (rtfText.IsNotNull())
                                {
                                    text = rtfText.Value();
                                    // Removes only the RTF element, as the tab loops below do.
                                    rtfText.Remove();
                                }
                                // The Date is parsed from the data attribute through XmlDateTime.
                                // Comments from the main editor are tagged with tabEdit so they
                                // can be traced back to the main tab.
                                Form.ZipxConf.Comments.Add(new Comment
                                                               {
                                                                   Date = new XmlDateTime(comment.Attribute("data").Value()).Date,
                                                                   Author = comment.Attribute("autor").Value(),
                                                                   Initials = comment.Attribute("inicjaly").Value(),
                                                                   Id = comment.Attribute("id").Value(),
                                                                   TabName = "tabEdit",
                                                                   Text = comment.Attribute("tresc").Value().Trim(),
                                                                   DisplayName = Comment.GetParentInfo(comment.Parent).ToString().Trim(),
                                                                   RtfText = text,
                                                               }
                                );

                            }
                        }
                    }

                    // The main body's footnotes are numbered here, before any attachment is
                    // attached to xml, so the search covers only the main act. Numbering starts at
                    // 1 (start index 0).
                    var fnXML = 0;
                    AppendFootnotesContent(xml, fnXML);

                    //załączniki
                    XElement mainPageContent = null;
                    XElement secondPageContent = null;
                    bool mainOrientationLandscape = false;
                    bool secondOrientationLandscape = false;
                    // The container may already belong to xml. Its Parent is checked later to
                    // decide whether it must be added.
                    XElement attachments = Form.MainEditor.GetAttachmentsContainer(xml);
                    // Only the Attachment branch sets this flag to the editor's orientation. The
                    // binary and descriptive branches only read it. For example, if attachment 1
                    // is landscape and attachment 2 is a portrait binary attachment, attachment 2
                    // gets a portrait break and the flag is cleared.
                    bool lastAttachmentIsLandscape = false; // aktualizacja w pętli
                    // Tabs are visited in tab-page order, which decides the order of attachments
                    // inside the container and of the page-break decisions.
                    foreach (XtraTabPage page in Form.EditorTabs.TabPages)
                    {
                        // Tabs without an InternalRelation tag, such as the XML view tab, are
                        // skipped.
                        if (page.Tag.IsNotNull() && page.Tag is InternalRelation)
                        {
                            InternalRelation relation = page.Tag as InternalRelation;
                            EditorControl editor = Form.getEditor(page);
                            if (relation.RelationType == InternalRelationType.AttachmentBinary)
                            {
                                // załączniki binarne

#region ZAŁĄCZNIKI BINARNE
                                if (!String.IsNullOrEmpty(Form.FileName) && File.Exists(Form.FileName))
                                {
                                    // Binary attachments are processed only when the form's zipx
                                    // file exists on disk. Otherwise the tab contributes nothing
                                    // to the XML.
                                    string md5 = string.Empty;
                                    PageOrientationOptions orientation = PageOrientationOptions.Portrait;

                                    // odczytaj hash pliku
                                    using (var controller = ZipxFileController.Open(Form.FileName))
                                    {
                                        // The attachment's stored bytes are hashed with GetHash,
                                        // and the hash is passed to GetXml together with the
                                        // relation.
                                        byte[] data = controller.GetFileData(relation.FileName);
                                        if (data.IsNotNull())
                                        {
                                            md5 = data.GetHash();
                                        }
                                        else
                                        {
                                            // A relation that points to a file missing from the
                                            // package aborts the whole XML build with this
                                            // exception.
                                            throw new Exception("W pliku " + Path.GetFileName(Form.FileName) + " nie znaleziono pliku załącznika binarnego " + relation.FileName + "!");
                                        }
                                    }

                                    // jeżeli załącznik jest plikiem zipx, rysujemy w nim nagłówek binarny.

                                    if (relation.FileName.FileGetExt(true) == ".zipx".Remove("."))
                                    {
                                        // Flags the relation so that a binary header is drawn when
                                        // the attachment is itself a zipx package.
                                        relation.DrawBinaryHeader = true;
                                    }

                                    // sprawdzenie orientacji arkusza kalkulacyjnego na załączniku
                                    if (relation.FileName.FileGetExt() == ".lws")
                                    {
                                        // For .lws attachments the orientation comes from the
                                        // spreadsheet control's active view. It stays portrait if
                                        // the tab has no SpreadsheetControl.
                                        if (page.GetControl< SpreadsheetControl>().IsNotNull() &&
                                            page.GetControl<SpreadsheetControl>().ActiveWorksheet.ActiveView.Orientation == DevExpress.Spreadsheet.PageOrientation.Landscape)
                                            orientation = PageOrientationOptions.Landscape;
                                    }

                                    // A binary tab has no editor; the XML of a binary attachment is made from its relation alone.
                                    var attachmentXML = (editor ?? Form.MainEditor).GetXml(saveImages, relation, md5, orientation);

                                    // A portrait break is added to the start of this binary
                                    // attachment when the previous editable attachment was
                                    // landscape. The flag is then cleared, so one landscape
                                    // attachment causes at most one break.
                                    if (lastAttachmentIsLandscape)
                                    {
                                        // jeżeli poprzedni załącznik był w orientacji poziomej,
                                        // to dodajemy podział strony portretowej na początku obecnego

                                        addAttachmentPageBreak(attachmentXML);
                                        lastAttachmentIsLandscape = false;
                                    }

                                    // Added to the container in tab order. Nesting under a parent
                                    // relation is handled later by ReorderAttachmentsXML.
                                    attachments.Add(attachmentXML);
                                }
#endregion
                            }
                            else if (relation.RelationType == InternalRelationType.Attachment)
                            {
#region TREŚĆ AKTU

                                // The attachment's own editor produces its XML. No extra payload
                                // is passed, unlike the binary and descriptive branches.
                                var mainDocument = editor.GetXml(saveImages, relation, null);

                                if (editor.Document.Comments.Count > 0)
                                {
                                    var comments = (from x in mainDocument.Descendants()
                                                    where x.Name.LocalName == "komentuj"
                                                    select x).AsEnumerable();

                                    foreach (var comment in comments)
                                    {
                                        XElement rtfText = comment.Element(N("RTF"));
                                        string text = string.Empty;
                                        if (rtfText.IsNotNull())
                                        {
                                            text = rtfText.Value();
                                            rtfText.Remove();
                                        }
                                        // Attachment comments get a tab name derived from the
                                        // relation number, so each one maps back to its own
                                        // attachment tab.
                                        Form.ZipxConf.Comments.Add(new Comment
                                                                       {
                                                                           Date = new XmlDateTime(comment.Attribute("data").Value()).Date,
                                                                           Author = comment.Attribute("autor").Value(),
                                                                           Initials = comment.Attribute("inicjaly").Value(),
                                                                           Id = comment.Attribute("id").Value(),
                                                                           TabName = TabName.GetAttachmentTabName(relation.Number),
                                                                           Text = comment.Attribute("tresc").Value().Trim(),
                                                                           DisplayName = Comment.GetParentInfo(comment.Parent).ToString().Trim(),
                                                                           RtfText = text,

                                                                       }
                                    );

                                    }
                                }
                             
                                // Each attachment numbers its footnotes from 1 independently of
                                // the main act and places their contents in its own
                                // tresc-przypisow container.
                                AppendFootnotesContent(mainDocument, 0);

                                // The break goes into this attachment only when a landscape
                                // attachment is followed by a portrait one. Two landscape
                                // attachments in a row get no break.
                                if (lastAttachmentIsLandscape && !editor.IsLandscape)
                                    //jeżeli poprzedni załącznik w orientacji poziomej a obecny nie to robimy w głównym pliku podział strony portretowej
                                    addAttachmentPageBreak(mainDocument);
                                // Records this attachment's orientation for the next attachment,
                                // overwriting any earlier value.
                                lastAttachmentIsLandscape = editor.IsLandscape;

                                attachments.Add(mainDocument);

#endregion
                            }
                            else if (relation.RelationType == InternalRelationType.Justification)
                            {
#region UZASADNIENIE
                                // Only the last justification tab found is kept. Its XML is added
                                // to the document after the opinion once the loop ends.
                                mainOrientationLandscape = editor.IsLandscape;
                                mainPageContent = editor.GetXml(saveImages, relation, null);

                                if (editor.Document.Comments.Count > 0)
                                {
                                    var comments = (from x in mainPageContent.Descendants()
                                                    where x.Name.LocalName == "komentuj"
                                                    select x).AsEnumerable();

                                    foreach (var comment in comments)
                                    {
                                        XElement rtfText = comment.Element(N("RTF"));
                                        string text = string.Empty;
                                        if (rtfText.IsNotNull())
                                        {
                                            text = rtfText.Value();
                                            rtfText.Remove();
                                        }
                                        // Justification comments are tagged tabUzasadnienie.
                                        // Footnotes for this section are handled after the loop.
                                        Form.ZipxConf.Comments.Add(new Comment
                                                                       {
                                                                           Date = new XmlDateTime(comment.Attribute("data").Value()).Date,
                                                                           Author = comment.Attribute("autor").Value(),
                                                                           Initials = comment.Attribute("inicjaly").Value(),
                                                                           Id = comment.Attribute("id").Value(),
                                                                           TabName = "tabUzasadnienie",
                                                                           Text = comment.Attribute("tresc").Value().Trim(),
                                                                           DisplayName = Comment.GetParentInfo(comment.Parent).ToString().Trim(),
                                                                           RtfText = text,

                                                                       }
                                    );

                                    }
                                }
#endregion
                             }
                            else if (relation.RelationType == InternalRelationType.OsrDocument)
                            {
#region OPINIA
                                // Stores the OSR opinion section and its orientation. It is added
                                // to the document after the attachments, with its footnotes
                                // numbered there.
                                secondOrientationLandscape = editor.IsLandscape;
                                secondPageContent = editor.GetXml(saveImages, relation, null);

                                if (editor.Document.Comments.Count > 0)
                                {
                                    var comments = (from x in secondPageContent.Descendants()
                                                    where x.Name.LocalName == "komentuj"
                                                    select x).AsEnumerable();

                                    foreach (var comment in comments)
                                    {
                                        XElement rtfText = comment.Element(N("RTF"));
                                        string text = string.Empty;
                                        if (rtfText.IsNotNull())
                                        {
                                            text = rtfText.Value();
                                            rtfText.Remove();
                                        }
                                        Form.ZipxConf.Comments.Add(new Comment
                                                                       {
                                                                           Date = new XmlDateTime(comment.Attribute("data").Value()).Date,
                                                                           Author = comment.Attribute("autor").Value(),
                                                                           Initials = comment.Attribute("inicjaly").Value(),
                                                                           Id = comment.Attribute("id").Value(),
                                                                           TabName = "tabOsr",
                                                                           Text = comment.Attribute("tresc").Value().Trim(),
                                                                           DisplayName = Comment.GetParentInfo(comment.Parent).ToString().Trim(),
                                                                           RtfText = text,

                                                                       }
                                    );

                                    }
                                }
#endregion

                            }
                            else if (relation.RelationType == InternalRelationType.AttachmentDescriptive)
                            {                               
                                // Called before the descriptive editor is saved to a .docx temp
                                // file. Its effect is not visible in this class.
                                VELVENEX.Export.ControllerLegislator.GetLicense();
                                // The temporary .docx path holds the rich-edit document in OpenXml
                                // format, and its bytes become the payload of the attachment XML.
                                var tempFile = CommonSharedStringExtensions.FileGetTempFilePath("docx");

                                // tymczasowy plik
                                ((DevExpress.XtraRichEdit.RichEditControl)editor).SaveDocument(tempFile, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                                // If the save produced no file, the descriptive attachment is
                                // silently left out of the XML.
                                if (File.Exists(tempFile))
                                {
                                    var attachmentXML = editor.GetXml(saveImages, relation, File.ReadAllBytes(tempFile));
                                    // Descriptive attachments only consume the landscape flag:
                                    // they neither clear it nor set it from their own orientation.
                                    if (lastAttachmentIsLandscape && !editor.IsLandscape)
                                    {
                                        // jeżeli poprzedni załącznik był w orientacji poziomej
                                        //jeżeli obecny nie, to dodajemy podział strony portretowej na jego początku

                                        addAttachmentPageBreak(attachmentXML);
                                    }
                                    attachments.Add(attachmentXML);
                            
                                    // Failure to delete the temp file is ignored, so a locked temp
                                    // file cannot break XML generation.
                                    try
                                    {
                                        File.Delete(tempFile);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }

                    // An empty container is never added, so documents without attachments get no
                    // empty attachments section.
                    if (attachments.HasElements)
                    {
                        // An existing container already inside xml is reused in place. Only a
                        // detached container is appended to the root.
                        if (attachments.Parent.IsNull())
                        {
                            xml.Add(attachments);
                        }
                        // Nesting runs after all attachments are in the container, because a child
                        // relation may come before its parent in tab order.
                        ReorderAttachmentsXML(attachments);
                    }

                    //opinion goes second in the document.
                    if (secondPageContent.IsNotNull())
                    {
                        // The opinion gets a portrait break when the last attachment left the flag
                        // set and the opinion itself is portrait.
                        if (lastAttachmentIsLandscape && !secondOrientationLandscape)
                        {
                            // jeżeli poprzedni załącznik był w orientacji poziomej
                            //jeżeli obecny nie, to dodajemy podział strony portretowej na jego początku
                            addAttachmentPageBreak(secondPageContent);
                            lastAttachmentIsLandscape = false;
                        }
                        // Opinion footnotes are numbered from 1 in their own container before the
                        // section joins the root.
                        AppendFootnotesContent(secondPageContent, 0);
                        xml.Add(secondPageContent);
                    }
                    //reasoning goes third in the document.
                    if (mainPageContent.IsNotNull())
                    {
                        // The footnotes counted here are the reasoning's.
                        AppendFootnotesContent(mainPageContent, 0);
                        // This check comes after the opinion's, which may already have cleared the
                        // flag. So only the first portrait section after landscape content gets
                        // the break.
                        if (lastAttachmentIsLandscape && !mainOrientationLandscape)
                        {
                            addAttachmentPageBreak(mainPageContent);
                            lastAttachmentIsLandscape = false;
                        }
                        xml.Add(mainPageContent);
                    }

                    // Runs after all sections are assembled, so the cleanup applies to the whole
                    // document. The element name comes from the type of the mark's full title.
                    xml = EditorControl.ClearXML(xml, Form.ZipxConf.Mark.FullTitle.Type.GetElementName());

                    // Saving writes both the XML and the zipx configuration. It requires an
                    // existing package file and an unlocked mark.
                    if ((saveToZipx && Form.FileName.FileExists()))
                    {
                        if (!Form.ZipxConf.Mark.IsLocked)
                        {
                            using (var controller = ZipxFileController.Open(Form.FileName))
                            {
                                controller.Save(ZipxFiles.XML, xml);
                                Form.ZipxConf.AddToZipx(controller);
                            }
                        }
                    }
                    else if (Form.FileName.FileExists() && Form.ZipxConf.Comments.IsNotNull() && Form.ZipxConf.Comments.Count > 0 && !Form.ZipxConf.Mark.IsLocked)
                    {
                        // Without saveToZipx, only the configuration is written back, and only
                        // when comments were collected, so that new comments are still stored.
                        using (var controller = ZipxFileController.Open(Form.FileName))
                        {
                            Form.ZipxConf.AddToZipx(controller);
                        }
                    }

                    // The event carries the finished XML with clearXml set to true. It is raised
                    // only on the rebuild path, never for locked packages.
                    if (XmlChanged.IsNotNull())
                    {
                        if (WaitForm.IsVisible())
                        {
                            WaitForm.Show("Zapisywanie", "Tworzenie struktury dokumentu...");
                        }

                        // The sender here is the helper itself, unlike OnXmlChanged.
                        XmlChanged(this, new EventArgs<XElement, bool>(xml, true));
                    }
                }
                // May be null when the main editor returned no XML. In that case no sections are
                // built and no event is raised.
                return xml;
            }
        }

        /// <summary>
        /// Dodaje przypisy znaków do organu wydającego w metryce, jeżeli jeszcze ich tam nie ma
        /// </summary>
        /// <param name="xml">xml</param>
        public int AppendMarkFootnotes(XElement xml)
        {
            // Stays 0 on every path, so the return value does not report how many notes were
            // added.
            int result = 0;
            int lineNo = 0;

            // Only footnotes typed LegislativeBody belong to the issuing-body element of the
            // metryka.
            IEnumerable<Footnote> markNotes = Form.ZipxConf.Footnotes.Where(xe => xe.Type == FootnoteType.LegislativeBody);
            if (markNotes.Count() > 0)
            {
                // Any failure, such as a missing metryka or organ-wydajacy element, is swallowed,
                // and the XML is left partly updated.
                try
                {
                    // Both lookups use NordariaNamespace. An element in another namespace is not
                    // found, and the next access throws into the catch.
                    XElement metr = xml.Element(XName.Get("metryka", NordariaNamespace)).Element(XName.Get("organ-wydajacy", NordariaNamespace));

                    foreach (var item in markNotes)
                    {
                        // The counter grows for every note, present or not, so nr is the note's
                        // 1-based position in the filtered list. For example, with three notes
                        // where the second already exists, the added ones get nr 1 and nr 3.
                        lineNo++;
                        // Ids are compared in lower case against every przypis in the issuing-body
                        // element and its descendants, so one marker per note is kept.
                        bool exists = (from xe in metr.DescendantsAndSelf()
                                       where xe.Name.LocalName == "przypis" &&
                                             xe.Attribute("id").Value().ToLower() == item.Id.ToLower()
                                       select xe).Count() > 0;

                        if (!exists)
                        {
                            // New markers are appended at the end of the issuing-body element,
                            // with the note's original-case id.
                            metr.Add(new XElement(XName.Get("przypis", NordariaNamespace),
                                new XAttribute("id", item.Id),
                                new XAttribute("nr", lineNo)));
                        }
                    }
                }
                catch
                {
                }

                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Collects comments like the loops in GetLegalActXml, but always tags them
        /// tabUzasadnienie, leaves RTF children in place and does not set RtfText.
        /// </summary>
        private void AppendCommentsContent(XElement xml)
        {
            if (xml.IsNull())
            { return; }

            IEnumerable<XElement> comments = (from x in xml.Descendants()
                                              where x.Name.LocalName == "komentuj"
                                              select x);
            if (comments.Count() > 0)
            {
                foreach (XElement comment in comments)
                {
                    Form.ZipxConf.Comments.Add(new Comment
                    {
                        Date = new XmlDateTime(comment.Attribute("data").Value()).Date,
                        Author = comment.Attribute("autor").Value(),
                        Initials = comment.Attribute("inicjaly").Value(),
                        Id = comment.Attribute("id").Value(),
                        TabName = "tabUzasadnienie",
                        Text = comment.Attribute("tresc").Value().Trim(),
                        DisplayName = Comment.GetParentInfo(comment.Parent).ToString().Trim()
                    }
                    );

                }
            }
        }

        /// <summary>
        /// Numbers every przypis marker from startValue onward. Each marker's text becomes "n)" and
        /// a matching tresc-przypisu entry is added to one tresc-przypisow container. A null
        /// element is ignored.
        /// </summary>
        public void AppendFootnotesContent(XElement xml, int startValue)
        {
            if (xml.IsNull())
            { return; }

            // The list is materialized so that changing markers below cannot disturb the search.
            // It includes xml itself if the root is a przypis.
            List<XElement> fnXMLCollection = (from x in xml.DescendantsAndSelf()
                                              where x.Name.LocalName == "przypis"
                                              select x).ToList();
            if (fnXMLCollection.Count > 0)
            {
                // The first existing container anywhere in the subtree is reused. Otherwise a new
                // one with a generated id is appended as the last child of xml.
                XElement container = (from x in xml.DescendantsAndSelf()
                                      where x.Name.LocalName == "tresc-przypisow"
                                      select x).FirstOrDefault();
                if (container.IsNull())
                {
                    // Only created when at least one marker exists, so sections without footnotes
                    // get no empty container.
                    container = new XElement(XName.Get("tresc-przypisow", NordariaNamespace), new XAttribute("id", string.Empty.GenerateId()));
                    xml.Add(container);
                }
                // Markers before startValue are skipped but still count toward numbering. For
                // example, with three markers and startValue 2, only the third is processed and
                // numbered 3.
                for (int i = startValue; i < fnXMLCollection.Count; i++)
                {
                    XElement fnXML = fnXMLCollection[i];
                    string fnValue = "Brak treści przypisu";
                    string fnId = fnXML.Attribute("id").Value;

                    // Every marker must carry an id attribute, which is read directly. The lookup
                    // uses the lowercased id, while ref below keeps the original case.
                    Footnote fn = Form.ZipxConf.Footnotes.GetById(fnId.ToLower());
                    if (fn.IsNotNull())
                    {
                        // Caret characters in the stored text become non-breaking spaces. Unknown
                        // ids keep the placeholder text.
                        fnValue = fn.Text.Replace('^', '\u00A0');
                    }
                    // Numbers are 1-based positions in document order. For example, the second
                    // marker found gets nr "2" and text "2)".
                    string fnNr = (i + 1).ToString();
                    fnXML.AddOrUpdateAttribute("nr", fnNr);
                    // Formatting from the first child fragment (colour, underline colour, struck
                    // and added text) is copied onto the marker. This must happen here, because
                    // setting Value below replaces all child nodes.
                    if (fnXML.HasElements)
                    {
                        XElement fragmentXML = fnXML.Elements().First();
                        if (fragmentXML.Name.LocalName == "fragment")
                        {
                            if (fragmentXML.HasAttribute("kolor"))
                            {
                                fnXML.AddOrUpdateAttribute("kolor", fragmentXML.Attribute("kolor").Value);
                            }
                            if (fragmentXML.HasAttribute("kolor-podkreslenia"))
                            {
                                fnXML.AddOrUpdateAttribute("kolor-podkreslenia", fragmentXML.Attribute("kolor-podkreslenia").Value);
                            }
                            if (fragmentXML.HasAttribute("tekst-skreslony"))
                            {
                                fnXML.AddOrUpdateAttribute("tekst-skreslony", fragmentXML.Attribute("tekst-skreslony").Value);
                            }
                            if (fragmentXML.HasAttribute("tekst-dodany"))
                            {
                                fnXML.AddOrUpdateAttribute("tekst-dodany", fragmentXML.Attribute("tekst-dodany").Value);
                            }
                        }
                    }
                    // Setting Value removes the marker's child elements, so only the "n)" text
                    // remains inside it.
                    fnXML.Value = String.Format("{0})", fnNr);
                    // The document option picks the content type: Redactional when footnotes go on
                    // the current page, otherwise OriginalText.
                    bool fnOnCurrentPage = Form.ZipxConf.DocumentOptions.TrescPrzypisow.FootNotesOnCurrentPage;
                    var fncontentXML = new XElement(XName.Get("tresc-przypisu", NordariaNamespace),
                                                    new XAttribute("id", string.Empty.GenerateId()),
                                                    new XAttribute("nr", fnNr),
                                                    new XAttribute("typ", fnOnCurrentPage ? TypeAttribute.GetValue(FootnoteContentType.Redactional) : TypeAttribute.GetValue(FootnoteContentType.OriginalText)),
                                                    new XAttribute("ref", fnId)
                                                   );
                    fncontentXML.Value = fnValue;
                    container.Add(fncontentXML);
                }
            }
        }

        /// <summary>
        /// Shows the current XML either as coloured HTML in the tabXML tab or, with asHtml false,
        /// as a temporary .xml file opened by the shell.
        /// </summary>
        public void ShowXML(bool asHtml = true, bool removeIds = true)
        {
            var editTabPage = Form.GetControl<XtraTabPage>("tabXML");
            // The viewer is hidden and pending UI messages are processed before the possibly slow
            // XML build, and showHtml shows it again afterwards.
            if (asHtml && this.Form.XmlViewer.IsNotNull() && this.Form.XmlViewer.Visible)
            {
                this.Form.XmlViewer.Visible = false;
                Application.DoEvents();
            }
            try
            {
                // Passes saveToZipx true, so displaying the XML also writes it into an unlocked
                // package when the file exists.
                var xml = GetLegalActXml(false, true);
                string html = string.Empty;
                string id = xml.Attribute("id").Value();
                // All id and par attributes are stripped for display, and nbsp elements become
                // single spaces. The root id read beforehand is then put back so the root keeps
                // it.
                if (removeIds)
                {
                    xml.VELVENEX_RemoveAnyAttribute("id");
                    xml.VELVENEX_RemoveAnyAttribute("par");
                    xml = xml.ReplaceElements(new XText(" "), "nbsp");
                    // The root id is restored after the bulk removal. A missing root id gives
                    // whatever Value() returns for a null attribute.
                    xml.Add(new XAttribute("id", id));
                }
                if (asHtml)
                {
                    #region HTML
                    string bgColor = string.Empty;
                    string foreColor = string.Empty;
                    // Background and text colours follow the two named dark Office 2016 skins.
                    // Every other skin uses black text on white.
                    switch (UserLookAndFeel.Default.ActiveSkinName)
                    {
                        case "Office 2016 Black":
                            {
                                bgColor = "#969696";
                                foreColor = "#262626";
                                break;
                            }
                        case "Office 2016 Dark":
                            {
                                bgColor = "#D4D4D4";
                                foreColor = "#262626";
                                break;
                            }
                        default:
                            {
                                bgColor = "#FFFFFF";
                                foreColor = "#000000";
                                break;
                            }
                    }

                    // The HTML factory is disposable and is released as soon as the markup is
                    // produced.
                    using (Solmeren.Common.LegalActXml.Formatting.XmlCodeToHtmlFactory helper = new Solmeren.Common.LegalActXml.Formatting.XmlCodeToHtmlFactory())
                    {
                        html = helper.GetHtml(xml, bgColor, foreColor);

                    }
                    this.showHtml(html);
                    #endregion
                }
                else
                {
                    // The file name comes from a generated id in the configured temporary
                    // directory, and the file is not deleted afterwards.
                    var file = Path.Combine(this.Form.ZipxConf.Settings.TemporaryDirectory, string.Empty.GenerateId() + ".xml");
                    xml.Save(file);
                    System.Diagnostics.Process.Start(file);
                }

            }
            catch (Exception e)
            {
                // Any failure, including from the XML build, is logged and shown as a red error
                // message in the XML tab instead of being rethrown.
                LogFileController.LogException(e);

                this.showHtml("<html><body><p><span style=\"color:red;\">Błąd:</span><br/>" + e.Message + "</p></body></html>");
            }
        }

        /// <summary>
        /// Lazily creates the WebBrowser when the tabXML page has no controls. Later calls reuse
        /// the form's XmlViewer and only make it visible again.
        /// </summary>
        private void showHtml(string html)
        {
            var editTabPage = Form.GetControl<XtraTabPage>("tabXML");
            // The check counts the tab's controls, so any other control already on the tab stops
            // the browser from being created.
            if (editTabPage.Controls.Count == 0)
            {
                this.Form.XmlViewer = new WebBrowser()
                                          {
                                              WebBrowserShortcutsEnabled = false,
                                              ScriptErrorsSuppressed = true,
                                              IsWebBrowserContextMenuEnabled = false,
                                              Dock = DockStyle.Fill,
                                              Visible = true
                                          };
                editTabPage.Controls.Add(this.Form.XmlViewer);
            }
            else
            {
                this.Form.XmlViewer.Visible = true;
            }
            // Assigning DocumentText replaces the whole displayed page with the new markup.
            this.Form.XmlViewer.DocumentText = html;
        }

        /// <summary>
        /// Moves each attachment whose relation names a Parent into a zalaczniki element under its
        /// parent attachment, building nested attachment sections.
        /// </summary>
        private void ReorderAttachmentsXML(XElement attachments)
        {
            if (Form.ZipxConf.InternalRelations.IsNotNull())
            {
                // Each relation with a Parent id is paired with the first relation carrying that
                // id. The master may be null when no relation matches.
                var relations = (from xe in Form.ZipxConf.InternalRelations
                                 where !string.IsNullOrEmpty(xe.Parent)
                                 select new { Slave = xe, Master = Form.ZipxConf.InternalRelations.Where(qq => qq.Id == xe.Parent).FirstOrDefault(), Direction = xe.Parent });

                if (relations.Count() > 0)
                {
                    foreach (var parent in relations)
                    {
                        // The child is searched only among direct children of the container, so
                        // one already moved under a parent is not moved again.
                        var master = (from xe in attachments.Elements() where xe.Attribute("id").Value() == parent.Slave.Id select xe);
                        if (master.Count() > 0)
                        {
                            // The parent is searched among all descendants, so it is found even
                            // when it was itself nested earlier in this loop.
                            var fromMaster = (from xe in attachments.Descendants()
                                              where parent.Master.IsNotNull() && xe.Attribute("id").Value() == parent.Master.Id
                                              select xe);
                            if (fromMaster.Count() > 0)
                            {
                                var from = master.First();
                                var to = fromMaster.First();
                                // Skipped when the child already sits directly under the parent
                                // element.
                                if (from.Parent != to)
                                {
                                    XElement destination = null;
                                    // An existing zalaczniki child of the parent is reused.
                                    // Otherwise a new one is created in the parent's own namespace
                                    // with a generated id.
                                    var parents = to.Elements().Where(xe => xe.Name.LocalName == "zalaczniki");
                                    if (parents.Count() > 0)
                                    {
                                        destination = parents.First();
                                    }
                                    else
                                    {
                                        // to jest uproszczony układ sekcji załączników - większość edytorów będzie dawała taki układ w xml-u.
                                        destination = new XElement(XName.Get("zalaczniki", to.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()));
                                      to.Add(destination);
                                    }

                                    // update new relation parent
                                    if (@from.Parent != destination)
                                    {
                                        // Remove comes before Add, so the child is detached from
                                        // the container and not copied.
                                        @from.Remove();
                                        destination.Add(@from);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives an attachment a leading portrait page break. The break goes at the start of its
        /// first title if there is one, after its first do-aktu element inside a new empty title,
        /// or failing both, in a new empty title placed first.
        /// </summary>
        private void addAttachmentPageBreak(XElement attachmentXML)
        { 
            var titles = (from xe in attachmentXML.Elements()
                               where xe.Name.LocalName == "tytul"
                                 select xe);
                // Only direct children are checked, so a title nested deeper does not count.
                if (titles.Count() > 0)
                {
                    // wstaw podział strony portretowej na początek jego tytułu.
                    XElement title = titles.First();
                    addPageBreakePortait(title);
                    return;
                }

                // 1 sposób
                var toMark = (from xe in attachmentXML.Elements()
                              where xe.Name.LocalName == "do-aktu"
                              select xe);
                // With a do-aktu element, the new title follows it, so the act reference stays
                // first.
                if (toMark.Count() > 0)
                {
                    addTitleWithPageBreakePortai(toMark.First(), true);
                    return;
                }

                // 2 sposób
                addTitleWithPageBreakePortai(attachmentXML, false);
        }

        /// <summary>
        /// Creates an empty tytul with a generated id that carries the portrait break. addAfterSelf
        /// chooses between inserting it after e and making it e's first child.
        /// </summary>
        private void addTitleWithPageBreakePortai(XElement e, bool addAfterSelf)
        {
            // stwórz pusty tytuł, na jego początku wstaw podział strony portretowej
            XElement child = new XElement(N("tytul"), new XAttribute("id", string.Empty.GenerateId()));
            addPageBreakePortait(child);

            // When addAfterSelf is true, e must have a parent for AddAfterSelf to succeed.
            if (addAfterSelf)
            {
                e.AddAfterSelf(child);
            }
            else
            {
                e.AddFirst(child);
            }
        }

        /// <summary>
        /// Makes a portrait page break the first child of parent.
        /// </summary>
        private void addPageBreakePortait(XElement parent)
        {
            // Existing podzial-strony elements are cleared through RemoveElements first, so
            // repeated calls do not stack breaks at the start.
            parent.RemoveElements(false, "podzial-strony");
            parent.AddFirst(new XElement(N("podzial-strony"), new XAttribute("orientacja", OrientationAttribute.GetValue(OrientationValues.Portait))));
        }

        /// <summary>
        /// Builds element names through the package NamespaceHelper, used for RTF, tytul and
        /// podzial-strony.
        /// </summary>
        private XName N(string localName)
        {
            return Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper.N(localName);
        }
    }
}
