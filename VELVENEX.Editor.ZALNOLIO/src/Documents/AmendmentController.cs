using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.Extensions;
using Solmeren.Common.Interfeces;
using Solmeren.CommonClasses;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Responses;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.SettingsElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using DALDADOR.Common.LegalActs;
using DALDADOR.Common.LegalActs.LegalActSections;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Extensions;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Editor.ZALNOLIO.Forms;
using VELVENEX.Export;
using Legislator;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Editor;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using LegalActType = Solmeren.Common.Enumerations.LegalAct.LegalActType;
using LegalActRelationType = Solmeren.Common.Enumerations.LegalAct.LegalActRelationType;
using SuperiorityType = Solmeren.Common.Enumerations.SuperiorityType;


namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    /// <summary>
    /// Two kinds of state persist between calls. TreeControl is overwritten by each AddAmendmendTag
    /// call. xFootnotesTexts is only ever created or appended to and is never cleared, so it
    /// accumulates across createAmendmentFile calls on the same instance.
    /// </summary>
    internal class AmendmentController : IProgressController, IDisposable
    {

        /// <summary>
        /// Carries one progress message per step. Subscribers receive the text after OnProcess has
        /// applied any format arguments.
        /// </summary>
        public event EventHandler<EventArgs<string>> Process;
        /// <summary>
        /// Raised from finally blocks, so it fires even when the step fails. In a multi-level
        /// change, each nested AddAmendmendTag call raises it once.
        /// </summary>
        public event EventHandler ProcessEnd;

        /// <summary>
        /// A "tresc-przypisow" element with no namespace, built by copyFootnotes while the legal
        /// basis is copied. AddParagraphs appends it as the last child of the new act. It stays
        /// null when no copied legal basis contains a "przypis".
        /// </summary>
        private System.Xml.Linq.XElement xFootnotesTexts = null;

        /// <summary>
        /// getAmendmentAddedUnitText passes this to GetNext to find the following sibling. It is
        /// null after construction until the first AddAmendmendTag call assigns it.
        /// </summary>
        public TableOfContentControl TreeControl { get; set; }

        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        /// <summary>
        /// The controllers are resolved in a chain. The message box controller comes from the
        /// container, the log controller from it, and the configuration controller from the log
        /// controller, so the assignment order cannot be changed. The zipx configuration controller
        /// is resolved separately.
        /// </summary>
        public AmendmentController()
        {
            this.TreeControl = null;
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
            this.ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
        }

        /// <summary>
        /// Returns the package path after the wizard is confirmed. If fileName was not given, a
        /// generated temporary path is used. A cancelled wizard returns fileName as passed, which
        /// is null by default. Any exception, including one from package creation, is shown and
        /// gives null.
        /// </summary>
        public string Execute(string fileName = null)
        {
            try
            {
                // Any wait form still on screen is hidden before the modal wizard opens.
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                // The application's main form becomes the owner of the wizard dialog.
                Form form = new object().MainForm<Form>();
                using (AmendmentLegalActWizardForm frm = new AmendmentLegalActWizardForm())
                {
                    if (frm.ShowDialog(form) == DialogResult.OK)
                    {
                        // Example: TempDirectory plus a fresh generated id plus ".zipx".
                        if (fileName.IsNullOrEmpty())
                            fileName = Path.Combine(this.ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".zipx");

                        var amendmentInfo = frm.AmendmentDocument;

                        // The wizard's act type is mapped to LegalActType through its description
                        // text. The status is always Projekt. This mark describes the new act and
                        // is later passed to LegalActController.CreateLegalAct.
                        var mark = new Mark(amendmentInfo.Type.GetDescription().GetEnumByDescription<LegalActType>(), LegalActStatus.Projekt, amendmentInfo.Date, amendmentInfo.Number,
                                             amendmentInfo.LegislativeBody.Nominative, amendmentInfo.LegislativeBody.Genetive,
                                             amendmentInfo.Title, true);

                        // Exceptions from package creation are not caught here but by the catch
                        // below, which shows them and returns null.
                        this.createAmendmentFile(fileName, mark, amendmentInfo, frm.Documents);
                    }
                }
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex);
                return null;
            }

            return fileName;
        }

        #region Akcje dodania znacznia nowelizacyjnego

        public bool AddAmendmendTag_Title(AmendmentWorkingFolderItem folderItem, EditorControl editor)
        {
            this.OnProcess("Dodawanie znacznika nowelizacyjnego...");
            try
            {
                if (editor.IsNotNull())
                {
                    var p = editor.GetParagraphByHyperlinkTarget($"ae://{folderItem.Id}");
                    if (p.IsNotNull())
                    {
                        // A paragraph is inserted at the start of the marker paragraph. The caret
                        // then goes one position before its start, where the append command runs.
                        var newParagraph = editor.Document.Paragraphs.Insert(p.Range.Start);
                        var position = editor.Document.CreatePosition(newParagraph.Range.Start.ToInt() - 1);
                        editor.Document.CaretPosition = position;

                        // This command creates the point unit, and all later text is typed at the
                        // caret inside it.
                        editor.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);

                        string text = "W " + folderItem.LegalActType.GetAmendmentAttribute().Name + " tytuł otrzymuje brzmienie:";

                        //Link
                        string url = $"ac://{folderItem.Id}.TITLE";
                        var color = Color.DarkBlue;

                        if (text.IsNotNullOrEmpty())
                            editor.Document.InsertText(editor.Document.CaretPosition, text);

                        // A space separates the sentence from the hyperlink that follows.
                        editor.Document.InsertText(editor.Document.CaretPosition, " ");

                        // The display text is the same for every marker. The URL carries the
                        // folder item id and the fixed TITLE suffix.
                        var hyperlink = editor.InsertHyperlink(editor.Document.CaretPosition, url, "[Znacznik nowelizacyjny]");
                        if (hyperlink.IsNotNull())
                        {
                            var hyperlinkChp = editor.Document.BeginUpdateCharacters(hyperlink.Range);
                            hyperlinkChp.ForeColor = color;
                            editor.Document.EndUpdateCharacters(hyperlinkChp);
                        }

                        // The title is wrapped in Polish low-high quotation marks.
                        text = "„" + folderItem.LegalActTitle + "”";

                        // A paragraph break puts the quoted title on its own line below the
                        // sentence.
                        editor.Document.Paragraphs.Insert(editor.Document.CaretPosition);

                        editor.Document.InsertText(editor.Document.CaretPosition, text);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.MessageBoxController.ShowException(ex);
            }
            finally
            {
                this.OnProcessEnd();
            }
            return false;
        }

        public bool AddAmendmendTag(TableOfContentTreeElement treeElement, AmendmentWorkingFolderItem folderItem, AmendmentsItemType itemType, EditorControl editor,
                                     TableOfContentControl treeControl, Func<RedactionalUnit, InternalRelation, AmendmentsItemType, AmendmentChangeType, InternalRelation> addAttachmentMethod,
                                     bool ignoreChildren, EditorCommandId addAsType, TableOfContentTreeElement rootTreeElement = null, bool byMultiLevelChange = false, AmendmentChangeType amendmentChangeType = AmendmentChangeType.Default)
        {
            // Holds the relation returned by addAttachmentMethod. Its Id and Number go into the
            // link and the text.
            InternalRelation r = null;
            bool result = false;
            // This is stored first so that getAmendmentAddedUnitText, called below, can look up
            // the next sibling in this tree.
            this.TreeControl = treeControl;

            if (treeElement.IsNull())
                return false;
            // The opening part of an act cannot take an amendment marker.
            if (treeElement.Unit == RedactionalUnit.Przyczolek)
                return false;

            // isAttachment is decided from the unit before the island override below. Both
            // override results are also attachment units, so the flag stays valid.
            var isAttachment = treeElement.Unit == RedactionalUnit.NumerZalacznika
                             || treeElement.Unit == RedactionalUnit.TytulZalacznika
                             || treeElement.Unit == RedactionalUnit.Zalacznik
                             || treeElement.Unit == RedactionalUnit.NaglowekZalacznika;

            // An island child overrides the tree unit. The content island is checked second, so it
            // wins when both are present.
            if (isAttachment && treeElement.Xml.IsNotNull())
            {
                // The header island is a "wyspa" child whose "typ" equals the XML value of the
                // NaglowekZalacznika island type.
                var island = treeElement.Xml.Elements().Where(x => x.Name.LocalName == "wyspa" &&
                                                                   x.Attribute("typ").Value() == ((IslandTypeValues)IslandTypeValues.NaglowekZalacznika).GetXmlEnum()).FirstOrDefault();
                if (island.IsNotNull())
                    treeElement.SetUnit(RedactionalUnit.NaglowekZalacznika);

                island = treeElement.Xml.Elements().Where(x => x.Name.LocalName == "wyspa" &&
                                                                   x.Attribute("typ").Value() == ((IslandTypeValues)IslandTypeValues.TrescZalacznika).GetXmlEnum()).FirstOrDefault();
                if (island.IsNotNull())
                    treeElement.SetUnit(RedactionalUnit.Zalacznik);
            }

            // An explicit change type from the caller always wins. Otherwise the attachment unit
            // picks it: number is a repeal, content is a new attachment, the header changes
            // wording, and the title adds a new wording.
            if (isAttachment && amendmentChangeType == AmendmentChangeType.Default)
            {
                if (treeElement.Unit == RedactionalUnit.NumerZalacznika)
                    amendmentChangeType = AmendmentChangeType.Skreslenie;
                else if (treeElement.Unit == RedactionalUnit.Zalacznik)
                    amendmentChangeType = AmendmentChangeType.Nowa;
                else if (treeElement.Unit == RedactionalUnit.NaglowekZalacznika)
                    amendmentChangeType = AmendmentChangeType.ZmianaBrzmienia;
                else if (treeElement.Unit == RedactionalUnit.TytulZalacznika)
                    amendmentChangeType = AmendmentChangeType.DodanieNowegoBrzmienia;
            }

            // The multi-change and multi-repeal dialogs are tried before the single-marker path. A
            // non-null result from either ends the call with that result.
            var multiChangeResult = this.AddAmendmentTag_MultiChange(treeElement, folderItem, itemType, amendmentChangeType, editor, treeControl, addAttachmentMethod, ignoreChildren, isAttachment);
            if (multiChangeResult.IsNotNull())
                return multiChangeResult.Success;

            var multiRepealResult = AddAmendmentTag_MultiRepeal(treeElement, folderItem, itemType, editor, ignoreChildren, isAttachment);
            if (multiRepealResult.IsNotNull())
                return multiRepealResult.Success;

            // prim is computed before the path below, which uses it only for Add items.
            var prim = this.GetPrim(editor.ZipxConf, treeElement.UnitNumber);
            // For change and repeal items, aaut names the existing unit, its amendment name plus
            // its current number. For Adding, it is replaced by the computed number of the unit to
            // insert, with prim as the suffix.
            AmendmentAddedUnitText aaut = this.getAmendmentUnitText(treeElement);
            if (itemType == AmendmentsItemType.Adding)
                aaut = this.getAmendmentAddedUnitText(treeElement, prim);

            // Only this single-marker path reports progress. The multi helpers above return before
            // it.
            this.OnProcess("Dodawanie znacznika nowelizacyjnego...");
            try
            {
                if (editor.IsNotNull())
                {
                    // This paragraph holds the act's end link. The steps below insert a new
                    // paragraph just before it.
                    var p = editor.GetParagraphByHyperlinkTarget("ae://" + folderItem.Id);
                    if (p.IsNotNull())
                    {
                        var newParagraph = editor.Document.Paragraphs.Insert(p.Range.Start);
                        var position = editor.Document.CreatePosition(newParagraph.Range.Start.ToInt() - 1);
                        editor.Document.CaretPosition = position;

                        // addAsType chooses the kind of unit created. Direct calls pass their own
                        // command, and AddMultiChangeActions passes the command for the next
                        // deeper level.
                        editor.ExecuteCommand(addAsType);

                        string text = string.Empty;
                        string attachmentText = string.Empty;
                        string url = string.Empty;
                        // Black stays only when itemType is none of Adding, Change or Repeal. In
                        // that case url also stays empty.
                        var color = Color.Black;
                        // Built only for attachment units. Non-attachment paths never use it.
                        InternalRelation attachmentRM = null;

                        if (isAttachment)
                        {
                            string link = string.Empty;
                            // The text of the "do-aktu" child, without footnotes, becomes the
                            // binary attachment's name.
                            var b = treeElement.Xml.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();
                            if (b.IsNotNull())
                            {
                                // The child is cloned so that stripping the footnote elements
                                // leaves the tree element's XML untouched.
                                var nd = b.Clone();
                                nd.RemoveElements(false, "przypis", "przypis-nowelizacyjny");
                                link = nd.Value();
                            }

                            string title = string.Empty;
                            var t = treeElement.Xml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();
                            if (t.IsNotNull())
                            {
                                var nd = t.Clone();
                                nd.RemoveElements(false, "przypis", "przypis-nowelizacyjny");
                                title = nd.Value();
                            }

                            // The three drawing flags come from the unit's "hiperlacze",
                            // "naglowek" and "tytul" attributes. AmendmentNumber is the computed
                            // new number for Adding and the existing number otherwise.
                            attachmentRM = new InternalRelation()
                            {
                                Id = string.Empty.GenerateId(),
                                DrawBinaryAsLink = treeElement.Xml.Attribute("hiperlacze").Value().ToBool(),
                                DrawBinaryHeader = treeElement.Xml.Attribute("naglowek").Value().ToBool(),
                                DrawBinaryTitle = treeElement.Xml.Attribute("tytul").Value().ToBool(),
                                Title = title,
                                BinaryAttachmentName = link,
                                AmendmentNumber = aaut.Number
                            };
                            // A repeal gives Usuniecie, a new attachment gives Nowy, and both
                            // wording changes give Przeniesienie. Default leaves RelationType as
                            // it was set when the relation was constructed.
                            switch (amendmentChangeType)
                            {
                                case AmendmentChangeType.Skreslenie:
                                    attachmentRM.RelationType = InternalRelationType.Usuniecie;
                                    break;
                                case AmendmentChangeType.Nowa:
                                    attachmentRM.RelationType = InternalRelationType.Nowy;
                                    break;
                                case AmendmentChangeType.DodanieNowegoBrzmienia:
                                    attachmentRM.RelationType = InternalRelationType.Przeniesienie;
                                    break;
                                case AmendmentChangeType.ZmianaBrzmienia:
                                    attachmentRM.RelationType = InternalRelationType.Przeniesienie;
                                    break;
                                default:
                                    break;
                            }
                        }


                        // For an attachment, addAttachmentMethod creates the relation. A null
                        // return aborts with no text inserted, although the caret paragraph and
                        // unit were already added.
                        if (itemType == AmendmentsItemType.Adding)
                        {
                            // aaut is null only when the unit has no number format. Nothing is
                            // then inserted beyond the empty unit.
                            if (aaut.IsNull())
                                return false;

                            if (isAttachment)
                            {
                                r = addAttachmentMethod(treeElement.Unit, attachmentRM, itemType, amendmentChangeType);
                                if (r.IsNull())
                                    return false;

                                // The sentence reads: "po załączniku [nr N] dodaje się załącznik
                                // nr {new number} w brzmieniu, jak w załączniku nr {relation
                                // number} do ...". The relation number comes from r, as returned
                                // by addAttachmentMethod.
                                attachmentText += "po załączniku";
                                // The attachment number is mentioned only when the act has more
                                // than one attachment.
                                if (treeElement.UnitNumber.IsNotNullOrEmpty() && treeControl.AttachmentsCount > 1)
                                    attachmentText += " nr " + treeElement.UnitNumber;
                                string thisText = (editor.ZipxConf.Mark.FullTitle.Type.GetAmendmentAttribute().This + " ");
                                // The setting drops the word "this" from "do ... uchwały"-style
                                // references.
                                if (ConfigFileController.ConfigFile.EditorSettings.DoNotAppendThisText)
                                    thisText = string.Empty;
                                attachmentText += " dodaje się załącznik nr " + r.AmendmentNumber + " w brzmieniu, jak w załączniku nr " +
                                                  r.Number + " do " + thisText + editor.ZipxConf.Mark.FullTitle.Type.GetAmendmentGenitiveName() + ".";

                                // Attachment links have three id parts (folder item, unit,
                                // relation). Other links have two.
                                url = "aa://" + folderItem.Id + "." + treeElement.UnitId + "." + r.Id;
                                color = Color.Green;
                            }
                            else
                            {
                                // In multi-level recursion, rootTreeElement is passed so that the
                                // path text is built relative to that root rather than from the
                                // top of the act.
                                var upt = rootTreeElement.IsNull() ? AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType)
                                                                   : AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, rootTreeElement, itemType);
                                if (upt.IsNotNull())
                                {
                                    // Only a multi path without ignoreChildren goes straight to
                                    // the attachment-aware text. With ignoreChildren, the first
                                    // match wins among: the multi-level short text after "po",
                                    // attachment wording, a multi path already starting with "w "
                                    // used as it is, and plain "po". A single path without
                                    // ignoreChildren always gets "po" plus the text.
                                    if (upt.IsMulti && !ignoreChildren)
                                        attachmentText += this.getAmendmentTextWithAttachment(upt);
                                    else if (ignoreChildren)
                                    {
                                        if (byMultiLevelChange)
                                            attachmentText += "po " + this.GetAmendmentUnitIntroductionText(byMultiLevelChange, upt);
                                        else if (this.hasAmendmentTextWithAttachment(upt))
                                            attachmentText += this.getAmendmentTextWithAttachment(upt);
                                        else if (upt.IsMulti && upt.Text.StartsWith("w "))
                                            attachmentText += upt.Text.Trim();
                                        else
                                            attachmentText += "po " + upt.Text.Trim();
                                    }
                                    else
                                        attachmentText += "po " + upt.Text.Trim();

                                    // Example: a path text "X 2" and an aaut.Text "Y 2a" give "po
                                    // X 2 dodaje się Y 2a w brzmieniu:".
                                    attachmentText += " dodaje się " + aaut.Text + " w brzmieniu:";

                                    url = "aa://" + folderItem.Id + "." + treeElement.UnitId;
                                    color = Color.Green;
                                }
                            }
                        }
                        else if (itemType == AmendmentsItemType.Change)
                        {
                            if (isAttachment)
                            {
                                r = addAttachmentMethod(treeElement.Unit, attachmentRM, itemType, amendmentChangeType);
                                if (r.IsNull())
                                    return false;

                                // The sentence starts with the attachment unit's amendment name.
                                // The words "otrzymuje brzmienie, jak w załączniku nr" then point
                                // to the relation's number.
                                attachmentText += treeElement.Unit.GetNumberFormat().AmendmentName;
                                if (treeElement.UnitNumber.IsNotNullOrEmpty() && treeControl.AttachmentsCount > 1)
                                    attachmentText += " nr " + treeElement.UnitNumber;
                                string thisText = (editor.ZipxConf.Mark.FullTitle.Type.GetAmendmentAttribute().This + " ");
                                if (ConfigFileController.ConfigFile.EditorSettings.DoNotAppendThisText)
                                    thisText = string.Empty;
                                attachmentText += " otrzymuje brzmienie, jak w załączniku nr " + r.Number + " do " + thisText + editor.ZipxConf.Mark.FullTitle.Type.GetAmendmentGenitiveName() + ".";
                                url = "ac://" + folderItem.Id + "." + treeElement.UnitId + "." + r.Id;
                                color = Color.DarkBlue;
                            }
                            else
                            {
                                var upt = rootTreeElement.IsNull() ? AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType)
                                                                   : AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, rootTreeElement, itemType);
                                if (upt.IsNotNull())
                                {
                                    // A multi path that does not already start with "w " gets that
                                    // prefix. Both remaining branches produce the same
                                    // introduction text.
                                    if (upt.IsMulti && !ignoreChildren && !upt.Text.StartsWith("w "))
                                        attachmentText += "w " + this.GetAmendmentUnitIntroductionText(byMultiLevelChange, upt);
                                    else if (ignoreChildren)
                                        attachmentText += this.GetAmendmentUnitIntroductionText(byMultiLevelChange, upt);
                                    else
                                        attachmentText += this.GetAmendmentUnitIntroductionText(byMultiLevelChange, upt);
                                    attachmentText += " otrzymuje brzmienie:";

                                    url = "ac://" + folderItem.Id + "." + treeElement.UnitId;
                                    color = Color.DarkBlue;
                                }
                            }
                        }
                        else if (itemType == AmendmentsItemType.Repeal)
                        {
                            // Repeals use the path text for attachment units too.
                            // addAttachmentMethod is not called, and no quotation follows.
                            var upt = rootTreeElement.IsNull() ? AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType)
                                                                   : AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, rootTreeElement, itemType);
                            // upt is dereferenced without a check. GetAmendmentUnitPathText must
                            // return a value for repeals.
                            if (upt.IsMulti && !ignoreChildren)
                                attachmentText += upt.Text.Trim();
                            else
                            {
                                // A multi path text already carries its own verb, so "uchyla się"
                                // is added only to single paths.
                                if (!upt.IsMulti)
                                    attachmentText += "uchyla się ";
                                attachmentText += this.GetAmendmentUnitIntroductionText(byMultiLevelChange, upt);
                            }
                            attachmentText += ".";

                            url = "ar://" + folderItem.Id + "." + treeElement.UnitId;
                            color = Color.Red;
                        }

                        // Each InsertText advances the caret, so the pieces appear in the order
                        // they are inserted.
                        if (attachmentText.IsNotNullOrEmpty())
                            editor.Document.InsertText(editor.Document.CaretPosition, attachmentText);

                        editor.Document.InsertText(editor.Document.CaretPosition, " ");

                        // Every kind shows the same display text. Only the URL scheme and the
                        // colour set below tell the kinds apart.
                        var hyperlink = editor.InsertHyperlink(editor.Document.CaretPosition, url, "[Znacznik nowelizacyjny]");
                        if (hyperlink.IsNotNull())
                        {
                            var hyperlinkChp = editor.Document.BeginUpdateCharacters(hyperlink.Range);
                            hyperlinkChp.ForeColor = color;
                            editor.Document.EndUpdateCharacters(hyperlinkChp);
                        }

                        // Attachment markers stop here, because their content is carried by the
                        // relation created above.
                        if (!isAttachment)
                        {
                            if (itemType == AmendmentsItemType.Adding || itemType == AmendmentsItemType.Change)
                            {
                                // This throw-away Mark only supplies an empty act root, so the
                                // quotation XML gets the right namespace for export. Its type,
                                // number and body never reach the document.
                                var ztmp = new Mark(LegalActType.uchwala, LegalActStatus.Projekt, DateTime.Now, "1", "Rada", "Rady", "w sprawie ", false);
                                var xtmp = ztmp.GetEmptyLegalAct();

                                // Both elements take the namespace of the empty act root and get
                                // fresh ids.
                                var xCytowanie = new XElement(XName.Get("cytowanie", xtmp.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()));
                                var xFootnotes = new XElement(XName.Get("tresc-przypisow", xtmp.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()));

                                if (itemType == AmendmentsItemType.Adding)
                                    xCytowanie.Add(new XText(this.getAmendmentAddedElementText(aaut)));
                                else if (itemType == AmendmentsItemType.Change)
                                {
                                    bool hasFootnote = false;
                                    // The query is lazy. Count() and the loop below each enumerate
                                    // it again over the element's current descendants.
                                    var footnotesInElement = treeElement.Xml.Descendants().Where(xe => xe.Name.LocalName == "przypis");

                                    if (footnotesInElement.Count() > 0)
                                    {
                                        // The source package is looked for first under
                                        // TempDirectory\{mark id}\Content, then directly in
                                        // TempDirectory, then in the editor's temporary directory.
                                        // If it is in none of them, the FileNotFoundException is
                                        // shown by the catch below.
                                        var fn = Path.Combine(this.ConfigFileController.TempDirectory, editor.ZipxConf.Mark.Id, "Content", folderItem.FileName);
                                        if (!fn.FileExists())
                                        {
                                            fn = Path.Combine(this.ConfigFileController.TempDirectory, folderItem.FileName);
                                            if (!fn.FileExists())
                                            {
                                                fn = Path.Combine(editor.ZipxConf.Settings.TemporaryDirectory, folderItem.FileName);
                                                if (!fn.FileExists())
                                                    throw new FileNotFoundException("Nie znaleziono pliku dokumentu źródłowego", fn);
                                            }
                                        }

                                        // The source package is unpacked into a temporary folder
                                        // named after the file without ".zipx". This gives access
                                        // to its footnote list.
                                        var zipxConf = this.ZipxConfigurationController.CreateZipxConf();
                                        zipxConf.LoadConfigurationFromZipx(fn, Path.Combine(this.ConfigFileController.TempDirectory, folderItem.FileName.Remove(".zipx")));

                                        var localFootnotes = new List<XElement>();
                                        foreach (var fotnote in footnotesInElement)
                                        {
                                            // A footnote that is the element's own first child
                                            // node is not copied. It is only flagged here and
                                            // removed after the loop, because removing a node
                                            // while the lazy Descendants() query is still being
                                            // enumerated would disturb the iteration.
                                            if (fotnote == treeElement.Xml.FirstNode as XElement)
                                                hasFootnote = true;
                                            else
                                            {
                                                foreach (var fn2 in zipxConf.Footnotes)
                                                {
                                                    // Ids are compared without regard to case. The
                                                    // copied content gets a new id, keeps the "nr" of
                                                    // the footnote in the tree, and refers to the
                                                    // lower-cased source id.
                                                    if (fn2.Id.ToLower() == fotnote.Attribute("id").Value().ToLower())
                                                    {
                                                        xFootnotes.Add(new XElement(XName.Get("tresc-przypisu", xtmp.Name.NamespaceName),
                                                                                    new XAttribute("id", string.Empty.GenerateId()),
                                                                                    new XAttribute("nr", fotnote.Attribute("nr").Value()),
                                                                                    new XAttribute("ref", fn2.Id.ToLower()),
                                                                                    new XAttribute("typ", TypeAttribute.GetValue(FootnoteContentType.Zwykle)),
                                                                                    new XText(fn2.Text)));

                                                        //Żeby nie było duplikacji przypisów np. gdy znowelizujemy tytuł i treść
                                                        if (editor.ZipxConf.Footnotes.IsNull())
                                                            editor.ZipxConf.Footnotes = new Footnotes() { Id = editor.ZipxConf.Mark.Id };
                                                        
                                                        // Each footnote is added to the document's
                                                        // collection only once, even when several markers
                                                        // quote the same unit. Only this branch sets result,
                                                        // so the method returns true only when a new
                                                        // footnote was added. A marker inserted without a
                                                        // new footnote still returns false.
                                                        if (!editor.ZipxConf.Footnotes.Exists(fn2.Id))
                                                        {
                                                            editor.ZipxConf.Footnotes.Add(fn2);
                                                            result = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (hasFootnote)
                                        ((XElement)treeElement.Xml.FirstNode).Remove();

                                    // The tree element's XML itself is moved into the quotation,
                                    // not a copy. It is also the element whose first footnote was
                                    // removed above.
                                    xCytowanie.Add(treeElement.Xml);
                                }

                                // The quotation always goes in. The footnote contents are added
                                // only if at least one footnote was copied.
                                xtmp.Add(xCytowanie);
                                if (xFootnotes.HasElements)
                                    xtmp.Add(xFootnotes);

                                // The temporary act is exported to a .docx file in the editor's
                                // temporary directory, using the editor's own configuration.
                                using (var c = new ControllerLegislator(true))
                                {
                                    var tempFile = Path.Combine(editor.ZipxConf.Settings.TemporaryDirectory, string.Concat(string.Empty.GenerateId(), ".docx"));
                                    c.ExportToWordML(ExportSaveFormat.WordML, xtmp, editor.ZipxConf.Settings.TemporaryDirectory, editor.ZipxConf, tempFile, false);

                                    // If the export produced no file, nothing is pasted and the
                                    // caret stays after the link.
                                    if (tempFile.FileExists())
                                    {
                                        // The returned position marks the end of the pasted
                                        // content and is used below to place the caret.
                                        var position2 = editor.InsertDocument(tempFile);

                                        //Usunięcie pustego akapitu
                                        var para2 = editor.Document.Paragraphs.Get(editor.Document.CaretPosition);
                                        if (para2.IsNotNull())
                                        {
                                            string paraText = editor.Document.GetText(para2.Range);
                                            if (paraText.IsNullOrWhiteSpace())
                                                editor.Document.Delete(para2.Range);
                                        }
                                        // position2 is the end of the inserted document. Stepping
                                        // back 2 puts the caret inside the last inserted
                                        // paragraph, before its end, so an Add marker gets a
                                        // trailing space there.
                                        editor.Document.CaretPosition = editor.Document.CreatePosition(position2.ToInt() - 2);

                                        if (itemType == AmendmentsItemType.Adding)
                                            editor.Document.InsertText(editor.Document.CaretPosition, " ");

                                        // The temporary .docx is removed only after a successful
                                        // paste.
                                        tempFile.FileDelete();
                                    }
                                }
                            }
                        }

                        ((Control)editor).Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, result keeps whatever value it had reached, and ProcessEnd
                // still fires in the finally block.
                this.MessageBoxController.ShowException(ex);
            }
            finally
            {
                this.OnProcessEnd();
            }

            return result;
        }

        /// <summary>
        /// Returns the suffix letter that follows the highest one already used in InternalRelations
        /// for unitNumber. When none exists it returns "a". For example, with amendment numbers
        /// "5a" and "5b" recorded and unitNumber "5", the highest suffix is "b", so the next one is
        /// returned. Numbers for other units are ignored because the "num" group must equal
        /// unitNumber exactly.
        /// </summary>
        private string GetPrim(IZipxConfiguration zipxConf, string unitNumber)
        {
            string prim = "a";
            // Example: "12ab" gives num "12" and prim "ab". The first match in the string is used.
            string pattern = @"(?<num>[0-9]+)(?<prim>[a-z]+)";
            int lastPrim = 0;
            foreach (var item in zipxConf.InternalRelations)
            {
                // The "num" group is compared as a string, so "05" does not count as "5".
                if (item.AmendmentNumber.IsNotNullOrEmpty() && item.AmendmentNumber.GetPatternGroupValue(pattern, "num", RegexOptions.IgnoreCase | RegexOptions.Multiline) == unitNumber)
                {
                    var prim2 = item.AmendmentNumber.GetPatternGroupValue(pattern, "prim", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    // The letter suffix is converted to a number, and only a strictly larger value
                    // moves the result.
                    if (prim2.IsNotNullOrEmpty() && lastPrim < prim2.ConvertStringDec())
                    {
                        lastPrim = prim2.ConvertStringDec();
                        // prim always holds the letter after the highest suffix seen so far. With
                        // no recorded suffixes, the initial "a" is returned.
                        prim = (lastPrim + 1).ConvertDecString(true);
                    }
                }
            }

            return prim;
        }

        /// <summary>
        /// Gives the path text used after a verb. It is the full Text, except in multi-level
        /// recursion, where AddMultiChangeActions has already written introductions naming the
        /// enclosing units.
        /// </summary>
        private string GetAmendmentUnitIntroductionText(bool byMultiLevelChange, AmendmentUnitText upt)
        {
            if (!byMultiLevelChange)
                return upt.Text;
            else
            {
                // SimpleText is used only when it is non-empty; otherwise the full Text is the
                // fallback.
                if (!upt.SimpleText.IsNotNullOrEmpty())
                    return upt.Text;
                else
                    return upt.SimpleText;
            }
        }

        /// <summary>
        /// True when the preceding path text starts with "załączniku" or "w załączniku". Both
        /// getAmendmentTextWithAttachment and the ignoreChildren branch depend on this test.
        /// </summary>
        private bool hasAmendmentTextWithAttachment(AmendmentUnitText upt)
        {
            // PreviousText is trimmed before the test. StartsWith is called here with a true flag
            // and both variants.
            var prt = upt.PreviousText.Trim();
            return prt.StartsWith(true, "załączniku", "w załączniku");
        }

        /// <summary>
        /// Rewrites a path inside an attachment into "do załącznika ... po {SimpleText}". Example:
        /// PreviousText "w załączniku nr 2" matches the last branch. It loses its first 12
        /// characters and becomes "do załącznika nr 2 po {SimpleText}". "załączniku nr 2" loses 10
        /// characters and ends up the same. Units outside the four attachment kinds get the trimmed
        /// Text, with no "do" or "po".
        /// </summary>
        private string getAmendmentTextWithAttachment(AmendmentUnitText upt)
        {
            string result = string.Empty;
            // The check includes TrescZalacznika, but not the NaglowekZalacznika unit that
            // isAttachment includes.
            if (upt.Unit == RedactionalUnit.NumerZalacznika || upt.Unit == RedactionalUnit.TytulZalacznika
                || upt.Unit == RedactionalUnit.Zalacznik || upt.Unit == RedactionalUnit.TrescZalacznika)
            {
                var prt = upt.PreviousText.Trim();

                if (this.hasAmendmentTextWithAttachment(upt))
                {
                    // The pattern needs whitespace right after "załącznik", so the inflected
                    // "załączniku" in the usual prefix does not match it.
                    Regex r = new Regex("załącznik\\s", RegexOptions.IgnoreCase);
                    if (prt.StartsWith("załączniku"))
                        prt = "załącznika" + prt.Substring(10);
                    else if (prt.StartsWith(true, "w załączniku") && r.IsMatch(prt))
                    {
                        // This path returns early, because the replacement already inserted "do".
                        prt = r.Replace(prt, "do załącznika ");
                        return prt + " po " + upt.SimpleText.Trim();
                    }
                    else if (prt.StartsWith("w załączniku"))
                        prt = "załącznika" + prt.Substring(12);
                }
                // If PreviousText has neither prefix, it is used unchanged, with "do" in front of
                // it.
                result += "do " + prt + " po " + upt.SimpleText.Trim();
            }
            else
                result = upt.Text.Trim();

            return result;
        }

        /// <summary>
        /// Handles repealing several children of a non-attachment unit in one point. A null
        /// selection from the dialog is an error. An empty selection, or no end marker found, falls
        /// through to the empty result.
        /// </summary>
        private ActionResult AddAmendmentTag_MultiRepeal(TableOfContentTreeElement treeElement, AmendmentWorkingFolderItem folderItem, AmendmentsItemType itemType, EditorControl editor, bool ignoreChildren, bool isAttachment)
        {
            // Applies only to repealing inside a non-attachment unit when ignoreChildren is false.
            // For example, nested calls from AddMultiChangeActions pass ignoreChildren true and
            // skip it.
            if (itemType == AmendmentsItemType.Repeal && isAttachment == false && ignoreChildren == false)
            {
                // The dialog returns the children the user picked for repeal. A null return means
                // the dialog was cancelled, which is reported as an error.
                var items = MultiChangeDialogForm.ShowMultiChangeDialogForm(folderItem, treeElement, itemType);
                if (items.IsNull())
                    return ActionResult.CreateError();
                else if (items.Count() > 0)
                {
                    var p = editor.GetParagraphByHyperlinkTarget("ae://" + folderItem.Id);
                    if (p.IsNotNull())
                    {
                        var newParagraph = editor.Document.Paragraphs.Insert(p.Range.Start);
                        var position = editor.Document.CreatePosition(newParagraph.Range.Start.ToInt() - 1);
                        editor.Document.CaretPosition = position;

                        editor.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);

                        string text = string.Empty;
                        // The introduction names the parent, such as "w {parent path}". If no path
                        // text is returned, it starts with nothing.
                        var upt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType);
                        if (upt.IsNotNull())
                            text += "w " + upt.Text;

                        string attachmentText = string.Empty;
                        // Children are grouped by unit. A run of consecutive numbers is written as
                        // a range, such as "first-5". Otherwise items are listed as "a, b i c",
                        // with "i" before the last item.
                        var groups = items.GroupBy(x => x.Unit);
                        foreach (var item in groups)
                        {
                            if (item.Count() > 1)
                            {
                                // Example: for a consecutive run, a first child whose path text is
                                // "X 2" and a last child numbered "4" give "X 2-4". The range is
                                // built from the first and last items as returned by the dialog.
                                if (StringExtensions.IsConsecutiveNumbers(item.Select(x => x.UnitNumber)))
                                {
                                    var firstUpt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, item.First(), itemType);
                                    var lastUpt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, item.Last(), itemType);
                                    attachmentText += firstUpt.Text + "-" + item.Last().UnitNumber;
                                }
                                else
                                {
                                    // With three children A, B and C, i reaches Count-1 (2) after
                                    // B, so the list reads "A, B i C".
                                    int i = 1;
                                    foreach (var child in item)
                                    {
                                        var upt2 = AmendmentCommons.GetAmendmentUnitPathText(folderItem, child, itemType);
                                        attachmentText += upt2.Text;
                                        // Children are compared by reference with the group's last
                                        // element.
                                        if (child != item.Last())
                                        {
                                            if (i == item.Count() - 1)
                                                attachmentText += " i ";
                                            else
                                                attachmentText += ", ";
                                        }
                                        i++;
                                    }
                                }
                            }
                            else
                            {
                                // A group with a single child goes through the same loop and
                                // yields only its text.
                                int i = 1;
                                foreach (var child in item)
                                {
                                    var upt2 = AmendmentCommons.GetAmendmentUnitPathText(folderItem, child, itemType);
                                    attachmentText += upt2.Text;
                                    if (child != item.Last())
                                    {
                                        if (i == item.Count() - 1)
                                            attachmentText += " i ";
                                        else
                                            attachmentText += ", ";
                                    }
                                    i++;
                                }
                            }
                        }

                        // When there are several groups, their texts are appended with no
                        // separator between them.
                        editor.Document.InsertText(editor.Document.CaretPosition, text + " uchyla się " + attachmentText + ".");
                        foreach (var item in items)
                        {
                            string url = "ar://" + folderItem.Id + "." + item.UnitId;
                            var color = Color.Red;

                            var uptText = AmendmentCommons.GetAmendmentUnitPathText(folderItem, item, itemType);

                            editor.Document.InsertText(editor.Document.CaretPosition, " ");
                            var hyperlink = editor.InsertHyperlink(editor.Document.CaretPosition, url, string.Format("[Uchylony {0}]", uptText.Text));
                            if (hyperlink.IsNotNull())
                            {
                                var hyperlinkChp = editor.Document.BeginUpdateCharacters(hyperlink.Range);
                                hyperlinkChp.ForeColor = color;
                                editor.Document.EndUpdateCharacters(hyperlinkChp);
                            }
                        }

                        // Success is returned only when the end-marker paragraph was found.
                        // Without it, the code falls through to the empty result.
                        return ActionResult.CreateSuccess();
                    }
                }
            }

            return ActionResult.CreateEmpty();
        }

        /// <summary>
        /// The user picks children and then an action for each child. The method inserts one point
        /// "w {parent} wprowadza się następujące zmiany:" and lets AddMultiChangeActions add the
        /// nested units. A null result from either dialog is an error. An empty selection, or no
        /// end-marker paragraph, gives the empty result.
        /// </summary>
        private ActionResult AddAmendmentTag_MultiChange(TableOfContentTreeElement treeElement, AmendmentWorkingFolderItem folderItem, AmendmentsItemType itemType,
                                                          AmendmentChangeType amendmentChangeType, EditorControl editor, TableOfContentControl treeControl,
                                                          Func<RedactionalUnit, InternalRelation, AmendmentsItemType, AmendmentChangeType, InternalRelation> addAttachmentMethod, bool ignoreChildren, bool isAttachment)
        {
            // The multi-change dialog applies only to non-attachment changes of a unit that has
            // children and when ignoreChildren is false.
            if (itemType == AmendmentsItemType.Change && isAttachment == false && ignoreChildren == false && treeElement.GetChildren.Count() > 0)
            {
                var items = MultiChangeDialogForm.ShowMultiChangeDialogForm(folderItem, treeElement, itemType);
                if (items.IsNull())
                    return ActionResult.CreateError();
                else if (items.Count() > 0)
                {
                    // The second dialog assigns an action type to each selected child. A null
                    // return aborts with an error before anything is inserted.
                    var actions = MultiChangeActionDialogForm.GetActions(folderItem, items);

                    if (actions.IsNull())
                        return ActionResult.CreateError();

                    var p = editor.GetParagraphByHyperlinkTarget("ae://" + folderItem.Id);
                    if (p.IsNotNull())
                    {
                        var newParagraph = editor.Document.Paragraphs.Insert(p.Range.Start);
                        var position = editor.Document.CreatePosition(newParagraph.Range.Start.ToInt() - 1);
                        editor.Document.CaretPosition = position;

                        editor.ExecuteCommand(EditorCommandId.AppendPointUnitEditorCommandId);

                        string text = string.Empty;
                        var upt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType);

                        // If the path text already starts with "w ", the introduction is rebuilt
                        // as "{PreviousText} w {SimpleText}" so that "w" does not appear twice.
                        if (upt.IsNotNull() && !upt.Text.StartsWith("w "))
                            text += "w " + upt.Text;
                        else if (upt.IsNotNull())
                        {
                            text += upt.PreviousText + " w " + upt.SimpleText;
                        }


                        editor.Document.InsertText(editor.Document.CaretPosition, text + " wprowadza się następujące zmiany:");

                        // The dialog's items are remapped to the instances in this tree, because
                        // AddMultiChangeActions matches them by reference.
                        for (int i = 0; i < actions.Count(); i++)
                            actions[i].Item = treeElement.FindElementInTree(actions[i].Item);

                        // Starting at Punkt means GetNextUnit gives Litera. The direct children of
                        // the changed unit are therefore inserted as letters under the point
                        // created above.
                        this.AddMultiChangeActions(treeElement, folderItem, amendmentChangeType, editor, treeControl, addAttachmentMethod, actions, RedactionalUnit.Punkt);

                        return ActionResult.CreateSuccess();
                    }
                }
            }

            return ActionResult.CreateEmpty();
        }

        /// <summary>
        /// Walks the children recursively. A child with its own action gets a single marker built
        /// against root with ignoreChildren set. A child that only has descendants with actions
        /// gets a "wprowadza się następujące zmiany:" introduction at the next deeper unit level,
        /// and the walk recurses into it.
        /// </summary>
        private void AddMultiChangeActions(TableOfContentTreeElement root, AmendmentWorkingFolderItem folderItem, AmendmentChangeType amendmentChangeType,
                                            EditorControl editor, TableOfContentControl treeControl, Func<RedactionalUnit, InternalRelation, AmendmentsItemType, AmendmentChangeType, InternalRelation> addAttachmentMethod,
                                            IList<MultiChangeActionItem> actions, RedactionalUnit redactionalUnit)
        {
            // The children are copied to a list before the loop, because the nested
            // AddAmendmendTag calls for Change move child XML into quotations.
            var xRoot = root.GetChildren.ToList();
            foreach (var item in xRoot)
            {
                // The level and command are the same for every child of one parent. Only the
                // recursion moves them one level deeper.
                var nextUnit = this.GetNextUnit(redactionalUnit);
                var logCommand = this.GetEditorCommand(nextUnit);

                // Actions are matched by reference. This is why AddAmendmentTag_MultiChange remaps
                // them to the instances in this tree first.
                var action = actions.Where(x => x.Item == item).FirstOrDefault();
                if (action.IsNotNull())
                {
                    // ignoreChildren is true, so the nested call skips both multi dialogs and
                    // inserts a single marker. byMultiLevelChange selects the short path texts.
                    // The return value is not used.
                    this.AddAmendmendTag(action.Item, folderItem, action.ActionType, editor, treeControl, addAttachmentMethod, true, logCommand, root, true, amendmentChangeType);

                    // After each marker the caret moves to the end of its paragraph, so the next
                    // marker follows it.
                    editor.Document.CaretPosition = editor.Document.CreatePosition(editor.Document.Paragraphs.Get(editor.Document.CaretPosition).Range.End.ToInt() - 1);
                    // DoEvents lets the editor process the insertion before the next command runs
                    // on the new caret position.
                    Application.DoEvents();
                }
                else if (this.HasActions(item, actions))
                {
                    // A child with no action and no descendant actions is skipped. This line only
                    // introduces children whose descendants are to be changed.
                    var text = "w " + item.Unit.GetNumberFormat().AmendmentShortName + " " + item.UnitNumber + " wprowadza się następujące zmiany:";
                    editor.ExecuteCommand(logCommand);
                    editor.Document.InsertText(editor.Document.CaretPosition, text);

                    Application.DoEvents();

                    // The child becomes the new root, so deeper markers build their paths relative
                    // to it.
                    this.AddMultiChangeActions(item, folderItem, amendmentChangeType, editor, treeControl, addAttachmentMethod, actions, nextUnit);
                }
            }
        }

        /// <summary>
        /// True when any descendant of parent, though not parent itself, is the Item of an action.
        /// The search is depth first and stops at the first hit. Null or empty actions, or a parent
        /// without children, give false.
        /// </summary>
        private bool HasActions(TableOfContentTreeElement parent, IList<MultiChangeActionItem> actions)
        {
            if (actions.IsNotNull() && actions.Count > 0)
            {
                var actionsElements = actions.Select(x => x.Item);

                if (parent.IsNotNull() && parent.HasChildren)
                {
                    foreach (var item in parent.GetChildren)
                    {
                        if (actionsElements.Contains(item))
                            return true;

                        if (this.HasActions(item, actions))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the unit one level deeper. Units outside the chain, and the deepest five-dash
        /// level, map to themselves.
        /// </summary>
        private RedactionalUnit GetNextUnit(RedactionalUnit unit)
        {
            // Example: Ustep leads to Punkt, Punkt to Litera, Litera to Tiret, and so on down to
            // TiretPiecDwukropek.
            switch (unit)
            {
                case RedactionalUnit.Ustep:
                    return RedactionalUnit.Punkt;
                case RedactionalUnit.Punkt:
                    return RedactionalUnit.Litera;
                case RedactionalUnit.Litera:
                    return RedactionalUnit.Tiret;
                case RedactionalUnit.Tiret:
                    return RedactionalUnit.TiretDwukropek;
                case RedactionalUnit.TiretDwukropek:
                    return RedactionalUnit.TiretTrzykropek;
                case RedactionalUnit.TiretTrzykropek:
                    return RedactionalUnit.TiretCzterykropek;
                case RedactionalUnit.TiretCzterykropek:
                    return RedactionalUnit.TiretPiecDwukropek;
                default:
                    return unit;
            }
        }

        /// <summary>
        /// Any unit not listed falls back to the point command.
        /// </summary>
        private EditorCommandId GetEditorCommand(RedactionalUnit unit)
        {
            // Maps each unit in the GetNextUnit chain to the editor command that appends that unit
            // at the caret.
            switch (unit)
            {
                case RedactionalUnit.Ustep:
                    return EditorCommandId.AppendParagraphUnitEditorCommandId;
                case RedactionalUnit.Punkt:
                    return EditorCommandId.AppendPointUnitEditorCommandId;
                case RedactionalUnit.Litera:
                    return EditorCommandId.AppendLetterUnitEditorCommandId;
                case RedactionalUnit.Tiret:
                    return EditorCommandId.AppendDashUnitEditorCommandId;
                case RedactionalUnit.TiretDwukropek:
                    return EditorCommandId.AppendDoubleDashUnitEditorCommandId;
                case RedactionalUnit.TiretTrzykropek:
                    return EditorCommandId.AppendThreeDashUnitEditorCommandId;
                case RedactionalUnit.TiretCzterykropek:
                    return EditorCommandId.AppendFourDashUnitEditorCommandId;
                case RedactionalUnit.TiretPiecDwukropek:
                    return EditorCommandId.AppendFiveDashUnitEditorCommandId;
                default:
                    return EditorCommandId.AppendPointUnitEditorCommandId;
            }
        }

        #endregion

        /// <summary>
        /// Builds the new package in order: the zipx, then its configuration, then the XML. Legal
        /// basis must run before paragraphs, because copyFootnotes fills xFootnotesTexts, which
        /// AddParagraphs appends. Any exception here is written to the console and passed on to
        /// Execute, which shows it and returns null.
        /// </summary>
        private void createAmendmentFile(string fileName, Mark mark, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments)
        {
            ILegalActXmlFile legalAct;

            try
            {
                this.OnProcess("Tworzenie konfiguracji nowego aktu zmieniającego. Proszę czekać...");
                // The empty package file is created on disk before its configuration and XML
                // exist. The later Open call writes into it.
                ZipxFileController.Create(mark, fileName);

                // The same id is shared by the configuration mark and all configuration parts
                // created below.
                string id = string.Empty.GenerateId();

                // First() requires exactly one or more sources flagged IsDefault. Without one it
                // throws, and the package stays unfinished.
                var defaultAttachment = sourceDocuments.Where(xe => xe.IsDefault).First();
                MarkFullTitle markFullTitle = new MarkFullTitle
                {
                    Type = amendmentInfo.Type.GetDescription().GetEnumByDescription<LegalActType>(),
                    Date = amendmentInfo.Date,
                    Title = amendmentInfo.Title,
                    Visible = true,
                    LegislativeBodies = new MarkLegislativeBodies(),
                    Numbers = new MarkNumbers()
                };
                markFullTitle.LegislativeBodies.Add(amendmentInfo.LegislativeBody.Nominative, amendmentInfo.LegislativeBody.Genetive);
                // The wizard's number is stored under the Rok number type.
                markFullTitle.Numbers.Add(MarkNumberType.Rok, amendmentInfo.Number);

                // The configuration gets its own Mark, separate from the mark parameter. It copies
                // only the date, status and full title from the wizard. The document type, source,
                // binding rule, journal flag and local-law flag are fixed values.
                IZipxConfiguration zipxConf = this.ZipxConfigurationController.CreateZipxConf(
                    new Mark
                    {
                        Id = id,
                        DocDate = amendmentInfo.Date,
                        DocType = LegalActDocumentType.Zalacznik,
                        IsFrozen = false,
                        IsSigned = false,
                        Status = mark.Status,
                        Source = LegalActSource.Rada,
                        MustByPublishedInJournal = true,
                        LocalLaw = true,

                        Binding = new MarkBinding()
                        {
                            Rule = 14
                        },
                        FullTitle = markFullTitle,
                        Collections = new MarkCollections(),
                        Keywords = new MarkKeywords()
                    },
                    ConfigFileController.ConfigFile.EditorSettings.GetSettings(id),
                    new Footnotes { Id = id },
                    new Notes { Id = id },
                    ConfigFileController.ConfigFile.Formatting,
                    new ExternalRelations() { Id = id },
                    new InternalRelations() { Id = id },
                    new AmendmentWorkingFolder() { Id = id });

                // Keywords and collections are derived from all source documents together.
                zipxConf.Mark.Keywords = AmendmentCommons.GetDocumentsKeywords(sourceDocuments);
                zipxConf.Mark.Collections = AmendmentCommons.GetDocumentsCollections(sourceDocuments);

                foreach (var item in sourceDocuments)
                {
                    // Every source act is linked as a Master relation of type Change, with its id
                    // and full title.
                    zipxConf.ExternalRelations.Links.Add(SuperiorityType.Master, LegalActRelationType.Change, item.LegalAct.Id.ToString(), item.LegalAct.FullTitle);

                    var afi = new AmendmentWorkingFolderItem()
                    {
                        LegalActId = item.LegalAct.Id,
                        LegalActType = item.LegalAct.Type.GetDescription().GetEnumByDescription<LegalActType>(),
                        LegalActNumber = item.LegalAct.Number,
                        LegislativeBody = item.LegislativeBody.IsNotNull() ? new AmendmentsLegislativeBody() { Nominative = item.LegislativeBody.Nominative, Genetive = item.LegislativeBody.Genetive } : null,
                        LegalActDate = item.LegalAct.Date.HasValue ? item.LegalAct.Date.Value : System.DateTime.MinValue,
                        LegalActTitle = item.LegalAct.Title,
                        FileName = Path.GetFileName(item.LocalFilePath),
                        IsDefault = item.IsDefault,
                        Id = item.LegalAct.MarkId,
                        AttachmentChange = item.AttachmentChange,
                        AttachmentId = item.AttachmentId,
                        AttachmentNumber = item.AttachmentNumber
                    };

                    if (item.SollalorMark.IsNotNull())
                    {
                        var journal = item.SollalorMark.Journal;
                        // A publication address is written only for a non-empty journal with a
                        // known type. A missing journal name defaults to Monitor_Polski, and a
                        // missing number, position or year to 0.
                        if (!journal.IsEmpty && journal.Type.IsNotNull())
                            afi.PublicationAddress = new AmendmentsPublicationAddress
                            {
                                JournalType = journal.Type.Value,
                                JournalName = journal.Journal.HasValue ? journal.Journal.Value : OfficialJournal.Monitor_Polski,
                                Number = journal.Number.HasValue ? journal.Number.Value : 0,
                                Position = journal.Position.HasValue ? journal.Position.Value : 0,
                                Year = journal.Year.HasValue ? journal.Year.Value : 0
                            };
                    }

                    zipxConf.WorkingFolder.Add(afi);
                }

                this.OnProcess("Tworzenie pliku XML nowego aktu zmieniającego. Proszę czekać...");
                // If no XML act is created, the package keeps only what ZipxFileController.Create
                // wrote, and no error is raised.
                legalAct = LegalActController.CreateLegalAct(mark);
                if (legalAct.IsNotNull())
                {
                    using (var newLapx = ZipxFileController.Open(fileName))
                    {
                        // The configuration is stored in the package before the XML sections are
                        // built.
                        zipxConf.AddToZipx(newLapx);

                        this.AddLegalBasis(legalAct, amendmentInfo, sourceDocuments, newLapx);
                        this.AddParagraphs(legalAct, amendmentInfo, sourceDocuments);
                        this.AddSignatures(legalAct, amendmentInfo, sourceDocuments, newLapx);

                        this.OnProcess("Dodawanie pliku trybu edycji. Proszę czekać...");
                        // The license is obtained before the export controller is constructed.
                        ControllerLegislator.GetLicense();
                        using (var controller = new ControllerLegislator(true))
                        {
                            var editFilePath = Path.Combine(zipxConf.Settings.TemporaryDirectory, ZipxFiles.MAIN_EDIT.FileName);
                            // The edit-mode file is exported into the configuration's temporary
                            // directory and then stored in the package as MAIN_EDIT.
                            controller.ExportToWordML(ExportSaveFormat.WordML, legalAct.XmlDocument, zipxConf.Settings.TemporaryDirectory, zipxConf, editFilePath, true);
                            newLapx.Save(ZipxFiles.MAIN_EDIT, editFilePath);
                        }

                        this.OnProcess("Dodawanie pliku XML. Proszę czekać...");
                        // The XML is saved after the edit file, once legal basis, paragraphs and
                        // signatures have all been added.
                        newLapx.Save(ZipxFiles.XML, legalAct.XmlDocument);

                        foreach (var item in sourceDocuments)
                        {
                            this.OnProcess($"Dodawanie pliku źródłowego '{item.Title}'...");
                            // Each source file's bytes are stored under the package's content
                            // path, keyed by file name. AddAmendmendTag later looks for these
                            // files under TempDirectory\{mark id}\Content.
                            newLapx.Save(ZipxFiles.GetContentFilePath(Path.GetFileName(item.LocalFilePath)), File.ReadAllBytes(item.LocalFilePath));
                        }

                        // Saves all entries written to the package above.
                        newLapx.SaveAll();

                        this.OnProcess("Kończenie...");
                    }
                }
            }
            catch (Exception e)
            {          
                // The message is written to the console and the exception is passed on to the caller.
                Console.WriteLine(e.Message);
                throw;
            }
            finally
            {
                this.OnProcessEnd();
            }
        }

        private void AddSignatures(ILegalActXmlFile legalActXmlFile, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments, IZipxFileController aZipx)
        {
            // Signatures are cloned from the first source act of the same type as the new act. If
            // there is none, or it has no "podpisy" element, no signatures are added.
            SourceLegalActInfo sourceInfo = sourceDocuments.Where(xe => xe.LegalAct.Type == amendmentInfo.Type).FirstOrDefault();
            if (sourceInfo.IsNotNull())
            {
                using (var sourceLapx = ZipxFileController.Open(sourceInfo.LocalFilePath))
                {
                    var xAct = sourceLapx.GetXml();
                    if (xAct.IsNotNull())
                    {
                        var xSignatories = xAct.Elements().Where(x => x.Name.LocalName == "podpisy").FirstOrDefault();
                        if (xSignatories.IsNotNull())
                            legalActXmlFile.XmlDocument.Add(xSignatories.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Adds one numbered "paragraf" per source act, then a closing paragraph on entry into
        /// force, then the collected footnote texts. Example: two sources give paragraphs 1 and 2
        /// for the changes and 3 for the closing rule.
        /// </summary>
        private void AddParagraphs(ILegalActXmlFile legalActXmlFile, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments)
        {
            // false sorts before true, so the default source act gets the last paragraph. The
            // others follow in type order.
            var sortedSourceDocuments = sourceDocuments.OrderBy(x => x.IsDefault).ThenBy(x => x.LegalAct.Type);
            int aNo = 1;
            ILegalActJournalReadOnlySection journal = null;
            foreach (var sourceInfo in sortedSourceDocuments)
            {
                string intro = string.Empty;

                // For attachment changes, the source package is opened only to count its
                // attachments. This decides whether the attachment number is written.
                if (sourceInfo.AttachmentChange)
                {
                    bool moreAttachments = false;
                    using (var sourceLapx = ZipxFileController.Open(sourceInfo.LocalFilePath))
                    {
                        moreAttachments = sourceLapx.GetAttachemntsCountInXml() > 1;
                    }
                    if (!moreAttachments)
                    {
                        // Example: "W {element name} Nr 12 {body genitive} z dnia ... {title}, w
                        // załączniku", when the source has one attachment.
                        intro = this.GetAmendmentFirstParagraphText(sourceInfo.LegalAct.Type, sourceInfo.LegalAct.Number, sourceInfo.LegislativeBody?.Genetive, sourceInfo.LegalAct.Date, sourceInfo.LegalAct.Title);
                        intro += ", w załączniku";
                    }
                    else
                    {
                        intro = this.GetAmendmentFirstParagraphText(sourceInfo.LegalAct.Type, sourceInfo.LegalAct.Number, sourceInfo.LegislativeBody?.Genetive, sourceInfo.LegalAct.Date, sourceInfo.LegalAct.Title);
                        intro += ", w załączniku nr " + sourceInfo.AttachmentNumber;
                    }
                }
                else
                    intro = this.GetAmendmentFirstParagraphText(sourceInfo.LegalAct.Type, sourceInfo.LegalAct.Number, sourceInfo.LegislativeBody?.Genetive, sourceInfo.LegalAct.Date, sourceInfo.LegalAct.Title) + " ";

                // The last source with a non-empty journal decides the publication wording of the
                // final paragraph.
                var section = sourceInfo.SollalorMark?.Journal;

                // The journal's text is appended right after the introduction, before ", wprowadza
                // się następujące zmiany:".
                if (section.IsNotNull() && !section.IsEmpty)
                {
                    intro += section.ToString() + ", wprowadza się następujące zmiany:";
                    journal = section;
                }
                else
                    intro += ", wprowadza się następujące zmiany:";

                legalActXmlFile.XmlDocument.Add(new XElement("paragraf",
                                                                new XAttribute("id", string.Empty.GenerateId()),
                                                                new XAttribute("nr", aNo),
                                                                new XText(intro),

                                                                new XElement("akapit",
                                                                                new XAttribute("nr", "1"),
                                                                                new XAttribute("id", string.Empty.GenerateId()),
                                                                                new XText('\u00A0'.ToString())),

                                                                new XElement("tiret",
                                                                                new XAttribute("id", string.Empty.GenerateId()),
                                                                                new XAttribute("nr", RedactionalUnit.Tiret.GetNumberFormat().Value),

                                                                                new XElement("link",
                                                                                                new XAttribute("id", string.Empty.GenerateId()),
                                                                                                new XAttribute("typ", TypeAttribute.GetValue(LinkTypeValues.LinkDoArt)),
                                                                                                new XAttribute("cel", "ae://" + sourceInfo.LegalAct.MarkId),
                                                                                                new XText($"[Zakończenie nowelizacji aktu]")))));

                aNo++;
            }

            // Without a known journal, the closing paragraph says the act takes effect on
            // adoption.
            if (journal.IsNotNull() && journal.Journal.HasValue)
                legalActXmlFile.XmlDocument.Add(new XElement("paragraf",
                                                                    new XAttribute("id", string.Empty.GenerateId()),
                                                                    new XAttribute("nr", aNo),
                                                                    new XText(amendmentInfo.Type.GetDescription() +
                                                                              " podlega ogłoszeniu w " + journal.Journal.Value.GetDescription().Replace("Dziennik Urzędowy", "Dzienniku Urzędowym") + " i wchodzi w życie po 14 dniach od dnia ogłoszenia.")));
            else
                legalActXmlFile.XmlDocument.Add(new XElement("paragraf",
                                                                    new XAttribute("id", string.Empty.GenerateId()),
                                                                    new XAttribute("nr", aNo),
                                                                    new XText(amendmentInfo.Type.GetDescription() + " wchodzi w życie z dniem podjęcia.")));
            // The footnote contents collected by copyFootnotes during AddLegalBasis go in after
            // the closing paragraph.
            if (this.xFootnotesTexts.IsNotNull())
                legalActXmlFile.XmlDocument.Add(this.xFootnotesTexts);
        }

        /// <summary>
        /// Builds "W {element name} [Nr {number}] [{body}] [{date} ]{title}". Empty number or body,
        /// and a null or MinValue date, are left out. One trailing "." is removed from the title,
        /// and the result is trimmed.
        /// </summary>
        private string GetAmendmentFirstParagraphText(CommonShared.Enumerations.LegalActType type, string number, string legislativeBody, DateTime? date, string title)
        {
            string result = string.Empty;
            result += "W " + type.GetAmendmentElementName() + " ";
            if (number.IsNotNullOrEmpty())
                result += "Nr " + number + " ";
            if (legislativeBody.IsNotNullOrEmpty())
                result += legislativeBody + " ";
            if (date.HasValue && date.Value != DateTime.MinValue)
                result += date.Value.GetDateName("z dnia") + " ";
            result += title.RemoveLastChar(".").Trim();
            return result;
        }

        /// <summary>
        /// Adds the act's "podstawa-prawna" element, which must come first among the sections. For
        /// one source, it ends with a closing formula chosen by the editor settings. For several,
        /// it ends with a comma-separated join.
        /// </summary>
        private void AddLegalBasis(ILegalActXmlFile legalActXmlFile, AmendmentLegalActInfo amendmentInfo, List<SourceLegalActInfo> sourceDocuments, IZipxFileController aZipx)
        {
            // The legal basis comes from the one source act of the new act's own type. With
            // several, their bases are concatenated under one "Na podstawie". With none, a bare
            // "Na podstawie" is left.
            XElement xLegalBasis = null;
            // Only sources of the same type as the new act contribute a legal basis.
            var sourceLaws = sourceDocuments.Where(xe => xe.LegalAct.Type == amendmentInfo.Type);
            if (sourceLaws.Count() == 1)  //gdy jest tylko jeden akt źródłowy danego typu
            {
                using (var sourceLapx = ZipxFileController.Open(sourceLaws.First().LocalFilePath))
                {
                    var sourceXml = sourceLapx.GetXml();
                    // The element is looked up in the source's namespace. This is why the
                    // namespace is removed at the end.
                    var xLegalBasisSource = sourceXml.Elements(Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper.N("podstawa-prawna")).FirstOrDefault();
                    if (xLegalBasisSource.IsNotNull())
                    {
                        // The source element is used and modified directly, not cloned. Its
                        // namespace is removed at the end.
                        xLegalBasis = xLegalBasisSource;

                        // txt is used only for the ending tests below. The XML itself is changed
                        // through its last text node.
                        string txt = xLegalBasis.Value();
                        // The old closing formula is stripped before testing for ":". A basis that
                        // still ends with ":" keeps its own ending.
                        txt = txt.Trim().Remove("zarządzam co następuje:", "zarządzam, co następuje:", "zarządza co następuje:", "zarządza, co następuje:",
                                                "uchwala co następuje:", "uchwala, co następuje:");
                        // Only the last text node has the old formula removed. Example: "... art.
                        // 18, uchwala, co następuje:" becomes "... art. 18,", which does not end
                        // with ":", so a new ending is added.
                        var lastText = xLegalBasis.DescendantNodes().OfType<XText>().LastOrDefault();
                        if (lastText.IsNotNull())
                            lastText.Value = lastText.Value.Remove("zarządzam co następuje:", "zarządzam, co następuje:", "zarządza co następuje:", "zarządza, co następuje:",
                                                                   "uchwala co następuje:", "uchwala, co następuje:").TrimEnd();
                        if (!txt.Trim().EndsWith(":"))
                        {
                            string legalBasisEnding = string.Empty;
                            // If the setting is neither value, the ending stays empty, but the
                            // separator below is still added.
                            var lbft = this.ConfigFileController.ConfigFile.EditorSettings.DefaultLegalBasisFinishText;
                            switch (lbft)
                            {
                                case DefaultLegalBasisFinishText.ActType:
                                    legalBasisEnding = amendmentInfo.LegislativeBody.Nominative + " " + amendmentInfo.Type.GetVerbName() + ", co następuje: ";
                                    break;
                                case DefaultLegalBasisFinishText.Change:
                                    legalBasisEnding = amendmentInfo.Type.GetVerbName() + " się, co następuje: ";
                                    break;
                                default:
                                    break;
                            }
                            // The separator avoids a doubled comma. For example, "... art. 5,"
                            // gets " uchwala się, co następuje: ".
                            if (txt.Trim().EndsWith(","))
                                legalBasisEnding = " " + legalBasisEnding;
                            else
                                legalBasisEnding = ", " + legalBasisEnding;

                            xLegalBasis.Add(new XText(legalBasisEnding));
                        }

                        // Footnotes are matched by local name, so the namespaced source element
                        // still yields them.
                        this.copyFootnotes(aZipx, sourceLapx, xLegalBasis);
                    }
                }
            }
            else if (sourceLaws.Count() > 1)  //gdy jest więcej aktów źródłowych danego typu
            {
                // The merged element starts with its own "Na podstawie". The helpers below drop
                // each source's copy of those words and its namespaces.
                xLegalBasis = new XElement("podstawa-prawna",
                                                            new XAttribute("id", string.Empty.GenerateId()),
                                                            new XText("Na podstawie"));

                foreach (var sourceInfo in sourceLaws)
                {
                    using (var sourceLapx = ZipxFileController.Open(sourceInfo.LocalFilePath))
                    {
                        var sourceXml = sourceLapx.GetXml();
                        var xLegalBasisSource = sourceXml.Elements(Solmeren.Zipx.Package.RootElements.Common.NamespaceHelper.N("podstawa-prawna")).FirstOrDefault();
                        if (xLegalBasisSource.IsNotNull())
                        {
                            foreach (var e in xLegalBasisSource.Nodes())
                            {
                                if (e is XText)
                                    addLegalBasisTextNode(xLegalBasis, sourceXml, e);
                                else if (e is XElement)
                                    addLegalBasisElement(xLegalBasis, sourceXml, e as XElement);
                            }
                            this.copyFootnotes(aZipx, sourceLapx, xLegalBasis);
                        }
                    }
                }

                // The text is read only to test for a trailing comma. The closing formulas were
                // already removed node by node by addLegalBasisTextNode.
                string text = xLegalBasis.Value();
                text = text.Trim().Remove("zarządzam co następuje:", "zarządzam, co następuje:", "zarządza co następuje:", "zarządza, co następuje:",
                                                "uchwala co następuje:", "uchwala, co następuje:");
                string legalBasisEnding = string.Empty;
                switch (this.ConfigFileController.ConfigFile.EditorSettings.DefaultLegalBasisFinishText)
                {
                    case DefaultLegalBasisFinishText.ActType:
                        legalBasisEnding = amendmentInfo.LegislativeBody.Nominative + " " + amendmentInfo.Type.GetVerbName() + ", co następuje: ";
                        break;
                    case DefaultLegalBasisFinishText.Change:
                        legalBasisEnding = amendmentInfo.Type.GetVerbName() + " się, co następuje: ";
                        break;
                    default:
                        break;
                }
                if (text.Trim().EndsWith(","))
                    legalBasisEnding = " " + legalBasisEnding;
                else
                    legalBasisEnding = ", " + legalBasisEnding;
                xLegalBasis.Add(new XText(legalBasisEnding));
            }
            else //gdy nie ma aktów źródłowych danego typu
            {
                xLegalBasis = new XElement("podstawa-prawna",
                                                new XAttribute("id", string.Empty.GenerateId()),
                                                new XText("Na podstawie"));
            }

            // The namespace is removed so the element matches the unqualified elements added to
            // the new act.
            xLegalBasis = xLegalBasis.RemoveNamespace("http://www.crd.gov.pl/xml/schematy/nordaria/2010/01/02");
            legalActXmlFile.XmlDocument.Add(xLegalBasis);
        }

        /// <summary>
        /// Copies n under parent by local name only, which drops its namespace. Attributes and
        /// child nodes are copied recursively.
        /// </summary>
        private void addLegalBasisElement(XElement parent, XElement xml, XElement n)
        {
            var xl = new XElement(n.Name.LocalName);
            foreach (var l in n.Attributes())
                xl.Add(l);
            foreach (var l in n.Nodes())
            {
                if (l is XText)
                    addLegalBasisTextNode(xl, xml, l);
                else if (l is XElement)
                    addLegalBasisElement(xl, xml, l as XElement);
            }

            // Empty copied elements are dropped, except line breaks, page breaks and tabs, which
            // are meaningful when empty.
            if (xl.HasAttributes || xl.HasElements || xl.Name.LocalName == "nl" || xl.Name.LocalName == "podzial-strony" || xl.Name.LocalName == "tab")
                parent.Add(xl);
        }

        /// <summary>
        /// Adds the trimmed text of n, without its leading "Na podstawie" and its own closing
        /// formula. An empty remainder is not added. Because each node is trimmed, spaces at node
        /// boundaries are not kept.
        /// </summary>
        private void addLegalBasisTextNode(XElement parent, XElement xml, XNode n)
        {
            XText text1 = n as XText;
            string text = text1.Value().Trim();

            // The leading "Na podstawie" of each source is dropped, because the merged element
            // already starts with it.
            if (text.StartsWith("Na podstawie"))
                text = text.RemoveEx("Na podstawie");

            // The source's closing formula is rebuilt from its own metadata type and removed, so
            // it does not repeat mid-text.
            if (text.Contains(" się, co następuje:"))
            {
                Mark mark02 = new Mark();
                // The verb is taken from the "metryka" element of the source root passed in as
                // xml, so the removed formula matches that source's act type.
                mark02.SetLegalActMark(xml.Elements().Where(x => x.Name.LocalName == "metryka").FirstOrDefault());
                string legalBasisEnding = mark02.FullTitle.Type.GetVerbName() + " się, co następuje:";

                text = text.RemoveEx(legalBasisEnding);
            }

            if (!string.IsNullOrEmpty(text))
                parent.Add(new XText(text));
        }

        /// <summary>
        /// The first call that finds footnotes creates xFootnotesTexts; later calls add to it. Every footnote also
        /// reloads both configurations and rewrites the amendment package's configuration.
        /// </summary>
        private void copyFootnotes(IZipxFileController amendmentLapx, IZipxFileController sourceDocumentLapx, XElement xLegalBasis)
        {
            // Each "przypis" in the copied legal basis is looked up in the source configuration.
            // On a match, it is added both to the amendment package's footnotes and to
            // xFootnotesTexts.
            var footnotesInParagraph = xLegalBasis.Descendants().Where(xe => xe.Name.LocalName == "przypis");
            if (footnotesInParagraph.Count() > 0)
            {
                if (xFootnotesTexts.IsNull())
                    xFootnotesTexts = new XElement("tresc-przypisow",
                                                      new XAttribute("id", string.Empty.GenerateId()));

                foreach (var footnote in footnotesInParagraph)
                {
                    var conf = this.ZipxConfigurationController.LoadZipxConf(sourceDocumentLapx);
                    // Ids are compared without regard to case. A footnote with no match in the
                    // source is skipped without notice.
                    var footnotes = conf.Footnotes.Where(xe => xe.Id.ToLower() == footnote.Attribute("id").Value().ToLower());
                    if (footnotes.Count() > 0)
                    {
                        var amendmentConf = this.ZipxConfigurationController.LoadZipxConf(amendmentLapx);
                        var propertFootnote = footnotes.First();
                        // The first matching source footnote is added with its id, tab name and
                        // text.
                        amendmentConf.Footnotes.Add(propertFootnote.Id, propertFootnote.TabName, propertFootnote.Text);

                        // ref keeps the source id's original case. The quotation path in
                        // AddAmendmendTag lower-cases it instead.
                        xFootnotesTexts.Add(new XElement("tresc-przypisu",
                                                             new XAttribute("id", string.Empty.GenerateId()),
                                                             new XAttribute("nr", footnote.Attribute("nr").Value()),
                                                             new XAttribute("ref", propertFootnote.Id),
                                                             new XText(propertFootnote.Text)));
                        // The updated configuration is written back to the package after each
                        // footnote.
                        amendmentConf.AddToZipx(amendmentLapx);
                    }
                }
            }
        }

        /// <summary>
        /// Gives prefix + number + postfix plus a trailing space, or an empty string for null
        /// input.
        /// </summary>
        private string getAmendmentAddedElementText(AmendmentAddedUnitText aaut)
        {
            // Example: Prefix "§ ", Number "2a" and no Postfix give "§ 2a ".
            string result = string.Empty;
            if (aaut.IsNotNull())
            {
                if (aaut.Prefix.IsNotNullOrEmpty())
                    result += aaut.Prefix;
                result += aaut.Number;
                if (aaut.Postfix.IsNotNullOrEmpty())
                    result += aaut.Postfix;
                result += " ";
            }

            return result;
        }

        /// <summary>
        /// Describes an existing unit. The number is used as it is, and the text is the amendment
        /// name, or the unit description if there is none, followed by the number.
        /// </summary>
        private AmendmentAddedUnitText getAmendmentUnitText(TableOfContentTreeElement treeElement)
        {
            var nf = treeElement.Unit.GetNumberFormat();

            string text = (nf.HasAmendmentName ? nf.AmendmentName : treeElement.Unit.GetDescription());
            text += " " + treeElement.UnitNumber;

            return new AmendmentAddedUnitText(treeElement.UnitNumber, text, nf.Prefix, nf.Postfix, treeElement.Unit);
        }

        /// <summary>
        /// Builds the number for a unit inserted after treeElement. If the next sibling is of the
        /// same unit, a suffix is appended. For example, "2" followed by "3" gives "2" + prim, so
        /// "2a" by default. For "2a" followed by "2b", the bumped last letter equals the next
        /// number, so it falls back to "2a" + prim. With no same-unit successor the number is
        /// incremented: "2" becomes 3. Letters and amendments are rendered with letters, and
        /// everything else, articles included, as a plain number.
        /// </summary>
        private AmendmentAddedUnitText getAmendmentAddedUnitText(TableOfContentTreeElement treeElement, string prim = "a")
        {
            var result = string.Empty;
            var nf = treeElement.Unit.GetNumberFormat();
            if (nf.IsNotNull())
            {
                string text = (nf.HasAmendmentName ? nf.AmendmentName : treeElement.Unit.GetDescription());
                // With an empty unit number, Number stays empty and the text is just the unit
                // name.
                if (!string.IsNullOrEmpty(treeElement.UnitNumber))
                {
                    text += " ";
                    result = treeElement.UnitNumber;

                    var next = treeElement.GetNext(this.TreeControl);
                    if (next.IsNotNull() && next.Unit == treeElement.Unit)
                    {
                        // Only the last character is examined. A digit fails the [a-z] match and
                        // goes to the plain-suffix branch.
                        string c = result[result.Length - 1].ToString();
                        var match = Regex.Match(c, "(^(?<numer>[a-z]+\\w?))");
                        // result.Length > 1 keeps a bare single letter such as "a" out of this
                        // branch; it gets the prim suffix instead.
                        if (match.IsNotNull() && match.Success && result.Length > 1)
                        {
                            // The last letter is bumped by one. Example: "2a" becomes "2b". If the
                            // next sibling is "3", the result is "2b".
                            int conv = c.ConvertStringDec() + 1;
                            c = conv.ConvertDecString(true);
                            result = result.Substring(0, result.Length - 1) + c;
                            if (result == next.UnitNumber)
                                result = treeElement.UnitNumber + prim;
                        }
                        else
                            result = $"{result}{prim}";
                    }
                    else
                    {
                        // A non-numeric number such as a letter makes ToInt give 0, so the letter
                        // is converted to its ordinal instead.
                        int num = result.ToInt();
                        // Example: a letter unit "c" with no same-unit successor gives ToInt 0, so
                        // its ordinal plus one is rendered back as a letter.
                        if (num != 0)
                            num += 1;
                        else
                            num = result.ConvertStringDec() + 1;

                        if (treeElement.Unit == RedactionalUnit.Litera)
                            result = num.ConvertDecString(true);
                        else if (treeElement.Unit == RedactionalUnit.Poprawka)
                            result = num.ConvertDecString(false);
                        else if (treeElement.Unit == RedactionalUnit.Artykul)
                            result = num.ToString();
                        else
                            result = num.ToString();
                    }

                    text += result;
                }
                return new AmendmentAddedUnitText(result, text, nf.Prefix, nf.Postfix, treeElement.Unit);
            }

            // Returned when the unit has no number format. AddAmendmendTag then stops an addition
            // and returns false.
            return null;
        }

        #region Operacje OnProcess

        /// <summary>
        /// args are formatted into the message only when given. Without subscribers nothing
        /// happens.
        /// </summary>
        public void OnProcess(string message, params string[] args)
        {
            if (this.Process.IsNotNull())
            {
                if (args.IsNotNull() && args.Length > 0)
                    message = string.Format(message, args);

                this.Process(this, new EventArgs<string>(message));
            }
        }

        public void OnProcessEnd()
        {
            if (this.ProcessEnd.IsNotNull())
            {
                this.ProcessEnd(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Holds nothing to release. It exists so the controller can be used in a using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
