/*
 * Builds a new budget resolution package from a planning document or report chosen in an import
 * wizard, and looks up full classification texts in a SQL Server database.
 * CreateResolutionBudgetZipx shows the wizard and hooks its finish handler. That handler does the
 * whole import: it builds a ZipxConfiguration from the wizard's metadata and creates the package
 * file. It then renders the main edit document (mark, legal basis, in-document attachments) in an
 * EditorControl and saves it into the package through a temporary file, then writes each separate
 * attachment as its own content file with an internal relation. The configuration is written to
 * the package before rendering and again after it, so relations added while processing attachments
 * are saved too. GetDocumentType classifies an import XML by its root element, and each lookup
 * method opens its own short-lived connection from editor settings, runs one parameterised query
 * and returns the first column of the first row or an empty string.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Configuration;
using DevExpress.XtraEditors;
using VELVENEX.Export;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument;
using VELVENEX.Editor.Import.Forms;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using TextAttachment = VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Text.Attachment;
using DevExpress.XtraRichEdit.Commands;
using VELVENEX.Editor.Common.Commands;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package;

namespace VELVENEX.Editor.Import.Budget
{
    /// <summary>
    /// Holds no state; every member is static, and the lookup methods can be called independently
    /// of the import flow.
    /// </summary>
    public class BudgetController
    {
        /// <summary>
        /// Tworzy uchwałę budżetową i zwraca ścieżkę pliku jeżeli się powiodło
        /// </summary>
        public static string CreateResolutionBudgetZipx(out bool openLAPX)
        {
            // The wizard is disposed when this block ends, so the path and the open flag are read
            // from it before leaving the block.
            using (ImportBudgetWizard form = new ImportBudgetWizard())
            {
                // The whole import runs inside this handler while the dialog is still open; the
                // handler can set Cancel to keep the wizard on screen instead of finishing.
                form.wizardBudgetResolution.FinishClick += wizardBudgetResolution_FinishClick;
                // Only an OK result returns a path; any other result falls through to the null
                // return below.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    openLAPX = form.OpenCreatedLAPX;
                    return form.SaveLAPXFilePath;
                }
            }

            // Reached when the wizard was cancelled or closed: the caller gets a null path and
            // openLAPX false.
            openLAPX = false;
            return null;
        }

        /// <summary>
        /// Finish handler of the wizard's WizardControl; the sender is that control and its Parent
        /// is expected to be the ImportBudgetWizard form.
        /// </summary>
        private static void wizardBudgetResolution_FinishClick(object sender, CancelEventArgs e)
        {
            // The double cast throws InvalidCastException if the wizard control is not placed
            // directly on an ImportBudgetWizard.
            ImportBudgetWizard wizard = (ImportBudgetWizard)((DevExpress.XtraWizard.WizardControl)sender).Parent;

            // Without a target path nothing can be created, so the error is shown and the finish
            // is cancelled, leaving the user in the wizard to enter one.
            if (string.IsNullOrEmpty(wizard.SaveLAPXFilePath))
            {
                VelvenexMessageBox.ShowException(new Exception("Nie podano ścieżki do pliku, gdzie ma zostać utworzony plik z zaimportowaną uchwałą budżetową!"));
                e.Cancel = true;
                return;
            }

            // SetStatus reports progress as a percentage, rising from 10 here to 100 at the end of
            // the import.
            wizard.SetStatus(10, "Tworzenie oraz pobieranie ustawień");
            //Pusty plik PakietAmbasad
            ZipxConfiguration pakietAmbasad = null;
            // Editor settings are read once; they supply the per-document Settings built for the
            // new id below.
            EditorSettingsData editorSettings = ConfigFile.GetEditorSettingsData();
            // One generated id is shared by the mark and every sub-part (footnotes, notes,
            // relations, working folder) so they all belong to the same package.
            string id = string.Empty.GenerateId();

            // Only PLANNING_DOCUMENT and REPORT build a configuration here; every step after this
            // switch reads pakietAmbasad and its Mark.
            switch (wizard.ImportedDocumentType)
            {
                case DocumentType.PLANNING_DOCUMENT:
                    {
                        // The planning document becomes a local-law resolution in project status
                        // that must be published, typed as uchwala_budzetowa_2010 and carrying the
                        // category chosen in the wizard; title, date, number and legislative body
                        // also come from the wizard.
                        pakietAmbasad = new ZipxConfiguration()
                        {
                            Mark = new Mark
                            {
                                DocDate = DateTime.Now,
                                DocType = Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType.Resolution,
                                Id = id,
                                GlobalStatus = LegalActGlobalStatus.Implementation,
                                IsFrozen = false,
                                IsSigned = false,
                                LocalLaw = true,
                                MustByPublishedInJournal = true,
                                Source = LegalActSource.None,
                                Status = Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Project,
                                Location = string.Empty,
                                FullTitle = new MarkFullTitle()
                                {
                                    Date = wizard.LegalActDate,
                                    Type = LegalActType.uchwala_budzetowa_2010,
                                    Title = wizard.LegalActTitle,
                                    Numbers = new MarkNumbers().Add(MarkNumberType.Default, wizard.LegalActNumber),
                                    LegislativeBodies = new MarkLegislativeBodies().Add(wizard.LegislativeBody),
                                },
                                Category = new MarkCategory()
                                {
                                    Name = wizard.LegalActCategoryXMLName,
                                    DisplayName = wizard.LegalActCategoryDisplayName,
                                }
                            },
                            Settings = editorSettings.GetSettings(id),
                            Footnotes = new Footnotes() { Id = id },
                            Descriptions = new Notes() { Id = id },
                            DocumentOptions = ConfigFile.GetDocumentOptionsData(),
                            ExternalRelations = new ExternalRelations() { Id = id },
                            InternalRelations = new InternalRelations() { Id = id },
                            WorkingFolder = new AmendmentWorkingFolder() { Id = id }
                        };
                    }
                    break;
                // A report differs from a planning document only in the act type (Undefined instead of
                // uchwala_budzetowa_2010) and in having no category.
                case DocumentType.REPORT:
                    {
                        // Apart from the act type and the missing category, every field is filled
                        // exactly as in the planning document case, including the shared id.
                        pakietAmbasad = new ZipxConfiguration()
                        {
                            Mark = new Mark
                            {
                                DocDate = DateTime.Now,
                                DocType = Solmeren.Common.Enumerations.LegalAct.LegalActDocumentType.Resolution,
                                Id = id,
                                GlobalStatus = LegalActGlobalStatus.Implementation,
                                IsFrozen = false,
                                IsSigned = false,
                                LocalLaw = true,
                                MustByPublishedInJournal = true,
                                Source = LegalActSource.None,
                                Status = Solmeren.Common.LegalActXml.Enumerations.LegalActStatus.Project,
                                Location = string.Empty,
                                FullTitle = new MarkFullTitle()
                                {
                                    Date = wizard.LegalActDate,
                                    Type = LegalActType.Undefined,
                                    Title = wizard.LegalActTitle,
                                    Numbers = new MarkNumbers().Add(MarkNumberType.Default, wizard.LegalActNumber),
                                    LegislativeBodies = new MarkLegislativeBodies().Add(wizard.LegislativeBody),
                                }
                            },
                            Settings = editorSettings.GetSettings(id),
                            Footnotes = new Footnotes() { Id = id },
                            Descriptions = new Notes() { Id = id },
                            DocumentOptions = ConfigFile.GetDocumentOptionsData(),
                            ExternalRelations = new ExternalRelations() { Id = id },
                            InternalRelations = new InternalRelations() { Id = id },
                            WorkingFolder = new AmendmentWorkingFolder() { Id = id }
                        };
                    }
                    break;
            }

            // The package itself is created from here on, using the configuration built above.
            wizard.SetStatus(20, "Tworzenie nowego dokumentu LAPX");

            // An existing file is either kept, by cancelling the finish, or deleted so that Create
            // starts from an empty path; any answer other than No deletes it.
            if (File.Exists(wizard.SaveLAPXFilePath))
            {
                if (VelvenexMessageBox.ShowQuestion("Plik ZIPX już istnieje. Nadpisać?") == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    File.Delete(wizard.SaveLAPXFilePath);
                }
            }

            // The package is created with only the legal act mark and then reopened below for
            // writing the remaining parts.
            ZipxController.Create(pakietAmbasad.Mark.GetLegalActMark(), wizard.SaveLAPXFilePath);

            // The package stays open for every write below and is closed when this block ends,
            // after the final AddToZipx.
            using (IZipxFile ipzx = ZipxController.Open(wizard.SaveLAPXFilePath))
            {
                // The first AddToZipx stores the configuration before any content is rendered; the
                // control below is built from the same object.
                wizard.SetStatus(30, "Zapisywanie ustawień.");
                //Zapisz informacje zgodnie ze stworzonym wzorcami
                pakietAmbasad.AddToZipx(ipzx);
                //Utwórz kontrolkę, przetworz i zapisz
                using (EditorControl control = new EditorControl(pakietAmbasad))
                {
                    // Both branches append the main edit document under ZipxFiles.MAIN_EDIT and
                    // then separate attachment files under content paths.
                    switch (wizard.ImportedDocumentType)
                    {
                        case DocumentType.PLANNING_DOCUMENT:
                            {
                                // A planning document that carries its own resolution body is
                                // loaded as-is, and the generated mark and legal basis are then
                                // skipped.
                                if (wizard.ImportedPlanningDocument.ContainsResolutionBody)
                                {
                                    wizard.SetStatus(40, "Importowanie treści uchwały");
                                    // LoadDocument takes a file path, so the RTF text is written
                                    // to a temporary file first and deleted right after loading.
                                    var tempPath = Path.GetTempFileName();
                                    File.WriteAllText(tempPath, wizard.ImportedPlanningDocument.ResolutionBodyAttachment.RTF);
                                    control.LoadDocument(tempPath, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                                    File.Delete(tempPath);
                                }
                                else
                                {
                                    // Without a ready body, the header is generated: default
                                    // character properties, the mark, a justified paragraph and
                                    // the legal basis text.
                                    control.SetDefaultDefaultCharacterProperties(null);
                                    //Dodaj metrykę
                                    control.ExecuteCommand(EditorCommandId.InsertMarkEditorCommandId);

                                    wizard.SetStatus(40, "Renderowanie metryki");
                                    //Dodaj odstęp
                                    control.ExecuteCommand(RichEditCommandId.InsertParagraph);
                                    // The paragraph just inserted at the caret is set to justified
                                    // so the legal basis text typed into it is justified.
                                    control.Document.GetParagraph(control.Document.CaretPosition).Alignment = ParagraphAlignment.Justify;

                                    wizard.SetStatus(50, "Renderowanie podstawy prawnej");
                                    //dodaj podstawę prawną
                                    var leagalBasisScript = wizard.ImportedPlanningDocument.GetLegalBasis(!wizard.LegalBasisSettingsDefault && wizard.LegalBasisSettingsCustomAddLegislativeBody ? wizard.LegislativeBody : null, wizard.LegalBasisSettingsCustomAddManages);
                                    var legalBasisRange = control.Document.InsertText(control.Document.CaretPosition, leagalBasisScript);
                                    // Bold is switched off only on the inserted legal basis range;
                                    // the caret is then moved to its end so the next paragraph
                                    // follows it.
                                    var legalBasisChPro = control.Document.BeginUpdateCharacters(legalBasisRange);
                                    legalBasisChPro.Bold = false;
                                    control.Document.EndUpdateCharacters(legalBasisChPro);
                                    control.Document.CaretPosition = legalBasisRange.End;

                                    //Dodaj odstęp
                                    control.ExecuteCommand(RichEditCommandId.InsertParagraph);
                                }

                                // The first pass covers attachments placed inside the main
                                // document and not omitted; separate attachments are handled after
                                // the main document is saved.
                                wizard.SetStatus(60, "Zapisywanie dokumentu głównego");
                                //Przetwarzanie załączników
                                foreach (var attachment in wizard.ImportedPlanningDocument.Attachments.Where(x => x.ImportInsertPlace == AttachmentInsertPlace.DOCUMENT && x.Omit == false))
                                {
                                    //Renderuj część graficzną
                                    var html = attachment.RenderHTML();

                                    // An attachment whose RenderHTML returns null is skipped
                                    // completely: no section, no unit and no content.
                                    if (html != null)
                                    {
                                        Section section = null;
                                        // A landscape attachment gets its own section with a
                                        // landscape page, and the left margin is set to the value
                                        // of the right one.
                                        if (attachment.Landscape)
                                        {
                                            //Nowa sekcja
                                            section = control.Document.AppendSection();
                                            //Ustaw orientację poziomą
                                            section.Page.Landscape = true;
                                            //Usuń margines po prawej
                                            section.Margins.Left = section.Margins.Right;
                                        }

                                        //Dodaj jednostkę 
                                        int index = wizard.ImportedPlanningDocument.Attachments.IndexOf(attachment) + 1;
                                        // The number is the attachment's 1-based position in the
                                        // full Attachments list, not in the filtered one, so
                                        // numbers can have gaps; for example, with attachments A
                                        // (document), B (omitted) and C (document), A gets "1" and
                                        // C gets "3".
                                        string elementId = index.ToString();
                                        // This relation has an empty FileName and is only handed
                                        // to the command; it is not added to
                                        // pakietAmbasad.InternalRelations, unlike the separate
                                        // attachments below.
                                        var relation = new InternalRelation()
                                        {
                                            Type = Solmeren.Common.Enumerations.SuperiorityType.Equal,
                                            FileName = string.Empty,
                                            RelationType = InternalRelationType.Attachment,
                                            Id = string.Empty.GenerateId(),
                                            Title = attachment.DisplayName,
                                            Number = elementId
                                        };
                                        // A new ControllerLegislator is created for each command
                                        // call and disposed as soon as the command returns.
                                        using (VELVENEX.Export.ControllerLegislator editorCtr = new VELVENEX.Export.ControllerLegislator(true))
                                        {
                                            control.ExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, relation),
                                                new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, attachment.Landscape),
                                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, editorCtr));
                                        }
                                        // The rendered HTML is appended at the end of the
                                        // document, after the unit the command has just added.
                                        control.Document.AppendHtmlText(html.ToString());

                                        // section is set only for landscape attachments, so only
                                        // those get a closing section that returns the page to
                                        // portrait, again with the left margin set to the right
                                        // one.
                                        if (section != null)
                                        {
                                            //Nowa sekcja
                                            var s = control.Document.AppendSection();
                                            //Przywróć orientację pionową
                                            s.Page.Landscape = false;
                                            //Przywróć domyślny margines 
                                            s.Margins.Left = s.Margins.Right;
                                        }
                                    }
                                }

                                // The editor saves only to a file, so the main document goes
                                // through a temporary file in the control's default format and its
                                // bytes are stored as MAIN_EDIT.
                                var tmpEdit = Path.GetTempFileName();
                                control.SaveDocument(tmpEdit, control.DefaultFormat);
                                ipzx.AppendFile(ZipxFiles.MAIN_EDIT, File.ReadAllBytes(tmpEdit));

                                // A failed delete is ignored; the temporary file may then stay on
                                // disk.
                                try { File.Delete(tmpEdit); }
                                catch { }

                                // The second pass turns each non-omitted ATTACHMENT-placed
                                // attachment into its own content file in the package.
                                wizard.SetStatus(80, "Importowanie załączników");
                                //Przetwarzanie załączników
                                foreach (var attachment in wizard.ImportedPlanningDocument.Attachments.Where(x => x.ImportInsertPlace == AttachmentInsertPlace.ATTACHMENT && x.Omit == false))
                                {
                                    //Renderuj część graficzną
                                    var htmlelement = attachment.RenderHTML();
                                    // A null render skips the attachment, so it gets neither a
                                    // relation nor a file.
                                    if (htmlelement != null)
                                    {
                                        // Each separate attachment gets a fresh EditorControl
                                        // built from the same configuration, so its saved file
                                        // holds only that attachment.
                                        using (EditorControl eControl = new EditorControl(pakietAmbasad))
                                        {
                                            //Zablokuj marginesy, które zostaną zdefiniowane przez załącznik
                                            eControl.Document.Sections[0].Margins.Left = eControl.Document.Sections[0].Margins.Right;
                                            // Only the orientation of the first section is set;
                                            // each of these documents starts as a single section.
                                            if (attachment.Landscape)
                                            {
                                                //Strona jako pozioma
                                                eControl.Document.Sections[0].Page.Landscape = true;
                                            }

                                            // If no relation list exists, one is created under the
                                            // mark's id so the relation can be recorded.
                                            if (pakietAmbasad.InternalRelations == null)
                                                pakietAmbasad.InternalRelations = new InternalRelations { Id = pakietAmbasad.Mark.Id };

                                            //Dodaj jednostkę 
                                            int index = wizard.ImportedPlanningDocument.Attachments.IndexOf(attachment) + 1;
                                            // Same 1-based numbering as in the first pass; the
                                            // content file name is derived from this number.
                                            string elementId = index.ToString();
                                            // Add registers the relation in the configuration, and
                                            // the final AddToZipx writes it to the package; its
                                            // FileName later gives the content path.
                                            var relation = pakietAmbasad.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Equal, InternalRelationType.Attachment,
                                                                                    string.Empty.GenerateId(), ZipxFiles.GetContentAttachmentFileName(elementId), elementId,
                                                                                    attachment.DisplayName,
                                                                                    null, string.Empty);

                                            // As in the first pass, the unit is added through a
                                            // command with a ControllerLegislator disposed right
                                            // after it.
                                            using (VELVENEX.Export.ControllerLegislator editorCtr = new VELVENEX.Export.ControllerLegislator(true))
                                            {
                                                eControl.ExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                                                    new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, relation),
                                                    new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, attachment.Landscape),
                                                    new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, editorCtr));
                                            }

                                            // A text attachment with non-empty RTF is copied in as
                                            // RTF to keep its formatting; any other attachment,
                                            // including a text one with empty RTF, uses the
                                            // rendered HTML.
                                            if (attachment is TextAttachment && !string.IsNullOrEmpty(((TextAttachment)attachment).RTF))
                                            {
                                                //Kopiuj plik RTF
                                                eControl.Document.AppendRtfText(((TextAttachment)attachment).RTF);
                                            }
                                            else
                                            {
                                                //importuj HTML
                                                eControl.Document.AppendHtmlText(htmlelement.ToString());
                                            }

                                            // The attachment is saved in the main control's
                                            // default format and stored under the content path
                                            // built from the relation's FileName.
                                            var tempPath2 = Path.GetTempFileName();
                                            eControl.SaveDocument(tempPath2, control.DefaultFormat);
                                            ipzx.AppendFile(ZipxFiles.GetContentFilePath(relation.FileName), File.ReadAllBytes(tempPath2));

                                            // A failed delete is ignored, as for the main
                                            // document.
                                            try { File.Delete(tempPath2); }
                                            catch { }
                                        }
                                    }
                                }
                            }
                            break;
                        // A report has no ready resolution body, so the mark and legal basis are
                        // always generated, in the same steps as the planning document fallback.
                        case DocumentType.REPORT:
                            {
                                control.SetDefaultDefaultCharacterProperties(null);
                                //Dodaj metrykę
                                control.ExecuteCommand(EditorCommandId.InsertMarkEditorCommandId);

                                wizard.SetStatus(40, "Renderowanie metryki");
                                //Dodaj odstęp
                                control.ExecuteCommand(RichEditCommandId.InsertParagraph);
                                // The new paragraph at the caret is justified before the legal
                                // basis text goes into it.
                                control.Document.GetParagraph(control.Document.CaretPosition).Alignment = ParagraphAlignment.Justify;

                                wizard.SetStatus(50, "Renderowanie podstawy prawnej");
                                //dodaj podstawę prawną
                                var leagalBasisScript = wizard.SelectedReport.GetLegalBasis(!wizard.LegalBasisSettingsDefault && wizard.LegalBasisSettingsCustomAddLegislativeBody ? wizard.LegislativeBody : null, wizard.LegalBasisSettingsCustomAddManages);
                                // The legal basis comes from the selected report, with the
                                // legislative body passed under the same settings rule as for
                                // planning documents.
                                var legalBasisRange = control.Document.InsertText(control.Document.CaretPosition, leagalBasisScript);
                                var legalBasisChPro = control.Document.BeginUpdateCharacters(legalBasisRange);
                                legalBasisChPro.Bold = false;
                                control.Document.EndUpdateCharacters(legalBasisChPro);
                                control.Document.CaretPosition = legalBasisRange.End;
                                //Dodaj odstęp
                                control.ExecuteCommand(RichEditCommandId.InsertParagraph);

                                wizard.SetStatus(60, "Zapisywanie dokumentu głównego");
                                // The main document is saved through a temporary file and stored
                                // as MAIN_EDIT before the report content is added.
                                var tempPath = Path.GetTempFileName();
                                control.SaveDocument(tempPath, control.DefaultFormat);
                                ipzx.AppendFile(ZipxFiles.MAIN_EDIT, File.ReadAllBytes(tempPath));

                                try { File.Delete(tempPath); }
                                catch { }

                                wizard.SetStatus(80, "Importowanie sprawozdania: " + wizard.SelectedReport.DisplayName);
                                // The whole report becomes one separate attachment, numbered "1";
                                // a null render adds no attachment at all.
                                var htmlelement = wizard.SelectedReport.RenderHTML();
                                if (htmlelement != null)
                                {
                                    // The report gets its own EditorControl, so its content file
                                    // holds only the report.
                                    using (EditorControl eControl = new EditorControl(pakietAmbasad))
                                    {
                                        //Zablokuj marginesy, które zostaną zdefiniowane przez załącznik
                                        eControl.Document.Sections[0].Margins.Left = eControl.Document.Sections[0].Margins.Right;

                                        if (pakietAmbasad.InternalRelations == null)
                                            pakietAmbasad.InternalRelations = new InternalRelations { Id = pakietAmbasad.Mark.Id };

                                        //Dodaj jednostkę 
                                        string elementId = "1";
                                        // The relation is registered in the configuration, and its
                                        // FileName gives the content path used below.
                                        var relation = pakietAmbasad.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Equal, InternalRelationType.Attachment,
                                                                                string.Empty.GenerateId(), ZipxFiles.GetContentAttachmentFileName(elementId), elementId,
                                                                                wizard.SelectedReport.DisplayName,
                                                                                null, string.Empty);

                                        using (VELVENEX.Export.ControllerLegislator editorCtr = new VELVENEX.Export.ControllerLegislator(true))
                                        {
                                            // The report unit is always added with a portrait
                                            // page.
                                            eControl.ExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                                                new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, relation),
                                                new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, false),
                                                new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, editorCtr));
                                        }

                                        // Report content is always appended as HTML.
                                        eControl.Document.AppendHtmlText(htmlelement.ToString());

                                        var tempPath2 = Path.GetTempFileName();
                                        // The report document is saved in the attachment control's
                                        // own default format.
                                        eControl.SaveDocument(tempPath2, eControl.DefaultFormat);
                                        ipzx.AppendFile(ZipxFiles.GetContentFilePath(relation.FileName), File.ReadAllBytes(tempPath2));

                                        // A failed delete is ignored.
                                        try { File.Delete(tempPath2); }
                                        catch { }
                                    }
                                }
                            }
                            break;
                    }
                }
                //Zapisanie informacji o utworzeniu pliku
                pakietAmbasad.AddToZipx(ipzx);
            }
            // Reached after the configuration has been written a second time, now with the
            // separate attachment relations, and after the package has been closed.
            wizard.SetStatus(100, "Importowanie zakończone.");
        }

        /// <summary>
        /// Ustala rodzaj rozpoznanej definicji załącznika
        /// </summary>
        internal static DocumentType GetDocumentType(string path)
        {
            // Any failure to read or parse the file returns UNKNOWN, the same as an unrecognised
            // root.
            try
            {
                var doc = XDocument.Load(path);

                // Only the root element's local name is compared, in lower case and without its
                // namespace; for example, a root <PaczkaSprawozdan> gives REPORT.
                switch (doc.Root.Name.LocalName.ToLower())
                {
                    case "paczkasprawozdan":
                        return DocumentType.REPORT;
                    case "dokumentplanistyczny":
                        return DocumentType.PLANNING_DOCUMENT;
                    default:
                        return DocumentType.UNKNOWN;
                }
            }
            catch
            {
                return DocumentType.UNKNOWN;
            }
        }

        /// <summary>
        /// Pobierz pełną nazwę wydziału na podstawie skrótu
        /// </summary>
        internal static string GetDepartmentName(string symbol)
        {
            // Missing settings return an empty string without touching the database.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    // Connect Timeout=2 makes an unreachable server fail within about two seconds,
                    // and the catch below turns that failure into an empty string.
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // For rows sharing a ConstID, only the one with the latest start date is
                    // taken, and only if it has no end date or ends after now; the symbol must
                    // match.
                    SqlCommand command = new SqlCommand(
                        "SELECT d.dz_Tekst FROM ad_Dzial d INNER JOIN ad_Rozporzadzenie r ON (dz_rozp_ID = rozp_ID) WHERE dz_DataOd  = " +
                                          "(SELECT MAX(dz_DataOd) FROM ad_dzial dd WHERE d.dz_ConstID = dd.dz_ConstID) and " +
                                          "(d.dz_DataDo is null or d.dz_DataDo > GETDATE()) and d.dz_Symbol = @symbol", c);
                    // A null symbol is sent as an empty string, so it only matches rows with an
                    // empty symbol.
                    command.Parameters.AddWithValue("@symbol", symbol ?? string.Empty);

                    using (var dr = command.ExecuteReader())
                    {
                        // Only the first row is read; if there is none, control leaves the block
                        // and the method returns an empty string at its end.
                        if (dr.Read())
                        {
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    // Any error, whether connecting, querying or reading, returns an empty string,
                    // which callers cannot tell apart from a symbol that was not found.
                    return string.Empty;
                }
                finally
                {
                    // The finally block also runs after the returns above, so an opened connection
                    // is always closed before the method exits.
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Pobierz pełną nazwę działu na podstawie skrótu
        /// </summary>
        internal static string GetChapterName(string symbol)
        {
            // Same pattern as GetDepartmentName: settings, a two-second connection, one query, the
            // first value or an empty string.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // Picks the latest still-valid version of the chapter, with no end date or an
                    // end after now, whose symbol matches.
                    SqlCommand command = new SqlCommand(
                        "SELECT roz_Tekst FROM ad_Rozdzial r INNER JOIN ad_Rozporzadzenie ON (roz_rozp_ID = rozp_ID) WHERE roz_DataOd  = (SELECT MAX(roz_DataOd) FROM ad_Rozdzial rr" +
                                            " WHERE r.roz_ConstID = rr.roz_ConstID) and (roz_DataDo is null or roz_DataDo > GETDATE()) and r.roz_Symbol " +
                                            "= @symbol", c);
                    command.Parameters.AddWithValue("@symbol", symbol ?? string.Empty);

                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
                finally
                {
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Pobierz pełną nazwę paragrafu na podstawie skrótu
        /// </summary>
        internal static string GetParagraphName(string symbol)
        {
            // Same pattern as GetDepartmentName, applied to paragraphs.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // Picks the latest still-valid version of the paragraph, with no end date or
                    // an end after now, whose symbol matches.
                    SqlCommand command = new SqlCommand(
                        "SELECT  p.par_Tekst FROM ad_Paragraf p INNER JOIN ad_Rozporzadzenie ON (par_rozp_ID = rozp_ID) WHERE par_DataOd  = " +
                                          "(\tSELECT MAX(par_DataOd) FROM ad_Paragraf pp WHERE p.par_ConstID = pp.par_ConstID) and (p.par_DataDo is null or p.par_DataDo > GETDATE()) and " +
                                          "p.par_Symbol=@symbol", c);
                    command.Parameters.AddWithValue("@symbol", symbol ?? string.Empty);

                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
                finally
                {
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;

        }

        /// <summary>
        /// Pobierz pełny tekst wyszczególnienia (wieloletni program inwestycyjny)
        /// </summary>
        internal static string GetWPFSpecyfication(string symbol, int budgetYear)
        {
            // Same connection and error pattern as the other lookups, with the result tied to a
            // budget year.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // Matches a template for the uch_WPF table whose year range covers budgetYear,
                    // or which starts at or before it with no end year; for example, a 2010–2015
                    // template matches 2012, and a template from 2016 with no end matches 2020.
                    // The three-part table names pick the database named in the query rather than
                    // the Initial Catalog.
                    SqlCommand command = new SqlCommand(
                        "SELECT pwz.wpfpw_Wyszczegolnienie FROM [Bestia].[dbo].[uch_WPFWzorzec] AS wz INNER JOIN" +
                                        " [Bestia].[dbo].[uch_WPFPozycjaWzorca] AS pwz ON pwz.wpfpw_wpfw_ID = wz.wpfw_ID AND pwz.wpfpw_Symbol = @symbol WHERE" +
                                        " wz.wpfw_DlaTabeli = 'uch_WPF' AND ((wz.wpfw_RokOd <= @year AND wz.wpfw_RokDo >= @year) OR (wz.wpfw_RokOd <= @year AND wz.wpfw_RokDo IS NULL))", c);
                    command.Parameters.AddWithValue("@symbol", symbol ?? string.Empty);
                    // The year is sent as an integer parameter and compared in both branches of
                    // the range test.
                    command.Parameters.AddWithValue("@year", budgetYear);

                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
                finally
                {
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Pobierz pełny tekst wyszczególnienia na podstawie symbolu
        /// </summary>
        internal static string GetWPFProjectSpecyficationBySymbol(string symbol, out bool bold, int budgetYear)
        {
            // bold is set to false first, so it is assigned on every path, including missing
            // settings, no row and errors.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            bold = false;
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // Same year-range template rule as GetWPFSpecyfication, but for the
                    // uch_WPFPrzedsiewziecia table, and it also returns the row style.
                    SqlCommand command = new SqlCommand(
                        "SELECT pwz.wpfpw_Wyszczegolnienie, pwz.wpfpw_StylWiersza FROM [Bestia].[dbo].[uch_WPFWzorzec] AS wz INNER " +
                                        "JOIN [Bestia].[dbo].[uch_WPFPozycjaWzorca] AS pwz ON pwz.wpfpw_wpfw_ID = wz.wpfw_ID AND pwz.wpfpw_Symbol = @symbol WHERE wz.wpfw_DlaTabeli = " +
                                        "'uch_WPFPrzedsiewziecia' AND ((wz.wpfw_RokOd <= @year AND wz.wpfw_RokDo >= @year) OR (wz.wpfw_RokOd <= @year AND wz.wpfw_RokDo IS NULL))", c);
                    command.Parameters.AddWithValue("@symbol", symbol ?? string.Empty);
                    command.Parameters.AddWithValue("@year", budgetYear);

                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // The style counts as bold when it contains "bold" in any case, e.g.
                            // "Bold;Italic" gives true; a NULL style converts to an empty string
                            // and gives false.
                            bold = (dr[1].ToString().ToLower().Contains("bold"));
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
                finally
                {
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;
        }
         /// <summary>
        /// Pobierz pełny tekst wyszczególnienia na podstawie identyfikatora
        /// </summary>
        internal static string GetWPFProjectSpecyficationByID(string id, out bool bold)
        {
            // bold starts as false, so any path that finds no row leaves it false.
            var settings = VELVENEX.Configuration.ConfigFile.GetEditorSettingsData();
            bold = false;
            if (settings != null)
            {
                SqlConnection c = null;
                try
                {
                    c = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3}; Connect Timeout=2",
                        settings.BestiaDatabaseServer, settings.BestiaDatabaseName, settings.BestiaDatabaseUserId, settings.BestiaDatabasePassword));

                    c.Open();
                    // Looks the item up directly by its id in the connection's catalog, with no
                    // template or year filter.
                    SqlCommand command = new SqlCommand(
                        "SELECT wpfpw_Wyszczegolnienie, wpfpw_StylWiersza FROM uch_WPFPozycjaWzorca WHERE wpfpw_ID = @id",
                        c);
                    command.Parameters.AddWithValue("@id", id ?? string.Empty);

                    using (var dr = command.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Bold follows the same case-insensitive "bold" test on the style
                            // column as the symbol lookup.
                            bold = (dr[1].ToString().ToLower().Contains("bold"));
                            return dr[0].ToString();
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
                finally
                {
                    if (c != null && c.State == System.Data.ConnectionState.Open)
                    {
                        c.Close();
                    }
                }
            }
            return string.Empty;
        }
    }
}
