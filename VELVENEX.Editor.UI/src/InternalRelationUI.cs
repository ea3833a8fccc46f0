/*
 * Runs the attachment-metadata dialog in three ways: adding an attachment modelled on an existing
 * relation, adding a new one after a given number, and editing a relation in place. Each fills an
 * AddAttachmentForm, lists candidate parents through LoadParents, then reopens the dialog until
 * the input passes validation or the user cancels, showing a warning for each failed check. The
 * add paths append a relation to zipxConf.InternalRelations, creating that collection when absent,
 * and return it; the edit path writes the form's values back into the given relation. A cancelled
 * dialog yields null in every case.
 */
using VELVENEX.Editor.UI.Forms;
using Legislator.Forms.Controllers;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Legislator.DependencyInjection;
using CommonShared.Extensions;
using System;
using System.Linq;
using CommonShared;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace VELVENEX.Editor.UI
{
    internal static class InternalRelationUI
    {
        #region public 

        /// <summary>
        /// Zwraca nowe informacje o wewnętrznym pliku na podstawie edytora, wypełniając formularz danymi z parametru info.
        /// </summary>
        /// <param name="info">załącznik, którego dane wypełniają formularz</param>
        /// <param name="zipxConf">konfiguracja</param>
        /// <returns></returns>
        public static InternalRelation GetNewInfo(InternalRelation info, IZipxConfiguration zipxConf)
        {
            // A null info returns null without showing the form. The relation decides the layout:
            // isBinary excludes worksheets, so a worksheet gets the non-binary layout here yet is
            // stored below as AttachmentBinary; zipx relations hide the tabs and the binary
            // drawing options.
            if (info.IsNotNull())
            {
                var isZipx = info.IsZipx();
                var isWorksheet = info.IsWorksheet();
                var isGenerated = info.RelationType == InternalRelationType.Attachment;
                var isBinary = info.RelationType == InternalRelationType.AttachmentBinary && (isWorksheet == false);
                // Vertical-tab characters in the title and attachment name become CR LF for
                // display, and values read back from the form are stored as it returns them. The
                // amendment-number field shows only when info already has one, and the
                // header-replace option is hidden for ZalacznikInny.
                using (var addAttachmentForm = new AddAttachmentForm { 
                    ZipxConf = zipxConf,
                    Text = "Dodawanie załącznika", NumberVisibility = true,
                    FileControlVisibility = isBinary,
                    TabAttachmentNameVisibility = isBinary,
                    AddZipxTj = isZipx,
                    GenerateSimpleXmlVisibility = isBinary == false,
                    DrawBinaryHeaderVisibility = isBinary && !isZipx,
                    DrawBinaryTitleVisibility = isBinary && !isZipx,
                    DrawBinaryAsLinkVisibility = isBinary && !isZipx,
                    TabsVisibility = isZipx == false,
                    AmendmentNumberVisibility = info.AmendmentNumber.IsNotNullOrEmpty(),
                    AllowReplaceHeaderWhenMarkChangedVisibility = info.RelationType != InternalRelationType.ZalacznikInny,
                    NumberText = info.Number,
                    FileNameText = info.FileName,
                    TitleText = info.Title.Replace("\u000B", "\r\n"),
                    AttachmentNameText = info.BinaryAttachmentName.Replace("\u000B", "\r\n"),
                    AmendmentNumberText = info.AmendmentNumber,
                    DrawBinaryHeaderChecked = info.DrawBinaryHeader,
                    DrawBinaryAsLinkChecked = info.DrawBinaryAsLink,
                    AllowReplaceHeaderWhenMarkChangedChecked = info.AllowReplaceHeaderWhenMarkChanged,
                    DrawBinaryTitleChecked = info.DrawBinaryTitle,
                    GenerateSimpleXmlChecked = info.GenerateSimpleXml
                })
                {
                    // LoadParents resets the selection to the main-document entry at index 0, so
                    // SetParent must run after it or the preselected parent of info would be lost.
                    LoadParents(zipxConf, addAttachmentForm, info);
                    SetParent(zipxConf, addAttachmentForm, info.Parent);

                    string newNumber = null;
                    string number = null;
                    string fullNumber = null;
                    var accepted = false;
                    // Each failed check either continues or falls through to the loop end, and
                    // both reopen the same form instance; only a non-OK result ends the loop with
                    // accepted still false.
                    while (addAttachmentForm.ShowDialog() == DialogResult.OK)
                    {
                        // Binary attachments need a chosen file before anything else is checked.
                        if (isBinary && addAttachmentForm.FileNameText.IsNullOrEmpty())
                        {
                            addAttachmentForm.MessageBoxController.ShowWarning("Nie wskazano pliku załącznika binarnego. Proszę wskazać plik z dysku lub udziału sieciowego.");
                            continue;
                        }

                        if (isBinary && addAttachmentForm.FileNameText.IsNotNullOrEmpty())
                        {
                            try
                            {
                                // Opening and at once closing a read stream tests that the file
                                // exists and can be read; any exception counts as failure and
                                // reopens the dialog.
                                using (new FileStream(addAttachmentForm.FileNameText, FileMode.Open, FileAccess.Read)) { }
                            }
                            catch
                            {
                                addAttachmentForm.MessageBoxController.ShowWarning("Nie mozna dodać pliku załącznika binarnego! Prawdopodobnie jest on otwarty w innym programie."); 
                                continue;
                            }
                        }

                        newNumber = addAttachmentForm.NumberText;
                        // The number must be non-blank and free of Polish diacritics and of
                        // characters invalid in file names, because it becomes part of the content
                        // file name built for generated attachments.
                        if (newNumber.IsNullOrWhiteSpace())
                        {
                            addAttachmentForm.MessageBoxController.ShowWarning("Nie wpisano numeru załącznika.");
                        }
                        else if (newNumber.HasPolishChars())
                        {
                            addAttachmentForm.MessageBoxController.ShowWarning("Numer nie może zawierać polskich znaków diakrytycznych.");
                        }
                        else if (newNumber.HasInvalidFileNameChars())
                        {
                            addAttachmentForm.MessageBoxController.ShowWarning("Numer nie może zawierać znaków zastrzeżonych dla ścieżek i nazw plików.");
                        }
                        else
                        {
                            number = !string.IsNullOrEmpty(newNumber) ? newNumber : info.Number;
                            // Index 0 is the main-document entry, so it adds no prefix; otherwise
                            // the parent's full number and this number are joined with a dot, e.g.
                            // parent "2" and number "1" give "2.1".
                            fullNumber = addAttachmentForm.ParentAttachmentSelectedIndex == 0 ? number : addAttachmentForm.ParentAttachment.GetFullNumber(zipxConf.InternalRelations) + "." + number;
                            var duplicated = false;
                            if (zipxConf.InternalRelations.IsNotNull())
                            {
                                // Duplicates are sought among all relations except justifications
                                // and binary justifications, comparing full numbers exactly and
                                // case-sensitively; e.g. an existing "2.1" rejects "2.1" but not
                                // "2.1a".
                                foreach (var rel in zipxConf.InternalRelations.Where(x => !x.IsJustificationBinary && x.RelationType != InternalRelationType.Justification))
                                {
                                    if (rel.GetFullNumber(zipxConf.InternalRelations) == fullNumber)
                                    {
                                        addAttachmentForm.MessageBoxController.ShowWarning("Załącznik o wybranym numerze już istnieje. Wybierz inny numer załącznika.");
                                        duplicated = true;
                                        break;
                                    }
                                }
                            }
                            // Only a number that passes every check and matches no existing full
                            // number ends the loop as accepted.
                            if (duplicated == false)
                            {
                                accepted = true;
                                break;
                            }
                        }
                    }

                    if (accepted == false)
                    {
                        return null;
                    }

                    // The collection is created only after acceptance, so a cancelled dialog
                    // leaves an absent collection absent; the new collection takes the document
                    // mark's Id.
                    if (zipxConf.InternalRelations.IsNull())
                    {
                        zipxConf.InternalRelations = new InternalRelations { Id = zipxConf.Mark.Id };
                    }

                    // Worksheets and binary attachments are both stored as AttachmentBinary; other
                    // relations keep info's type.
                    var relationType = isBinary || isWorksheet ? InternalRelationType.AttachmentBinary : info.RelationType;
                    string parentId = null;
                    // For a child, the content file name is built from the full number, e.g. "2.1"
                    // instead of "1", while the stored Number remains newNumber and the parent is
                    // linked by Id.
                    if (addAttachmentForm.ParentAttachmentSelectedIndex != 0)
                    {
                        number = fullNumber;
                        parentId = addAttachmentForm.ParentAttachment.Id;
                    }
                    // Add receives a freshly generated id, the chosen path for binary attachments
                    // or a content file name derived from the number otherwise, and the dialog's
                    // settings; it returns the new relation, whose remaining flags are filled in
                    // below.
                    var newInfo = zipxConf.InternalRelations.Add(
                        Solmeren.Common.Enumerations.SuperiorityType.Master,
                        relationType,
                        string.Empty.GenerateId(), //Unikalny identyfikator
                        isBinary ? addAttachmentForm.FileNameText : ZipxFiles.GetContentAttachmentFileName(number),
                        newNumber,
                        addAttachmentForm.TitleText,
                        parentId,
                        addAttachmentForm.AttachmentNameText,
                        addAttachmentForm.GenerateSimpleXmlChecked, //generowany
                        addAttachmentForm.DrawBinaryHeaderChecked,
                        addAttachmentForm.AmendmentNumberText,
                        addAttachmentForm.AllowReplaceHeaderWhenMarkChangedChecked //allowReplaceMarkWhenMarkChanged
                        );
                    newInfo.DrawBinaryAsLink = addAttachmentForm.DrawBinaryAsLinkChecked;
                    // The tracking-changes mode and the user name are recorded on every new
                    // attachment, whether tracking is on or not.
                    newInfo.AddedInTrackingChangesMode = zipxConf.UnitTrackingChanges.TrackingChangesMode;
                    newInfo.DrawBinaryTitle = addAttachmentForm.DrawBinaryTitleChecked;
                    newInfo.UserWhoAddAnAttachment = addAttachmentForm.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);

                    return newInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Zwraca nowe informacje o wewnętrznym pliku na podstawie edytora.
        /// </summary>
        /// <param name="number">numer poprzedniego załącznika</param>
        /// <param name="showFileControl">czy formatka ma posiadać kontrolkę wybory pliku</param>
        /// <returns></returns>
        public static InternalRelation GetNewInfo(int number, bool showFileControl,
            IZipxConfiguration zipxConf, string amendmentNumber, bool addZipxTJ = false, string binaryAttachmentFilePath = null,
            string parentId = null)
        {
            // Warnings here go through a controller resolved from the dependency-injection
            // container instead of the form's own controller used by the other overload.
            var messageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // The suggested number is one above the previous one, e.g. number 3 prefills "4";
            // showFileControl alone selects the binary layout, and addZipxTJ hides the tabs and
            // the binary drawing options.
            using (var addAttachmentForm = new AddAttachmentForm
            {
                Text = "Dodawanie załącznika",
                ZipxConf = zipxConf,
                NumberText = (number + 1).ToString(),
                FileControlVisibility = showFileControl,
                TabAttachmentNameVisibility = showFileControl,
                AddZipxTj = addZipxTJ,
                GenerateSimpleXmlVisibility = !showFileControl,
                DrawBinaryHeaderVisibility = showFileControl && !addZipxTJ,
                DrawBinaryTitleVisibility = showFileControl && !addZipxTJ,
                DrawBinaryAsLinkVisibility = showFileControl && !addZipxTJ,
                TabsVisibility = !addZipxTJ
            })
            {
                if (showFileControl)
                {
                    // Binary additions start from the document-wide default for drawing the
                    // header.
                    addAttachmentForm.DrawBinaryHeaderChecked = zipxConf.DocumentOptions.ZalacznikBinarny.DrawBinaryHeader;
                }
                // A supplied path is prefilled only when that file exists; otherwise the user must
                // pick one in the dialog.
                if (binaryAttachmentFilePath.IsNotNullOrEmpty() && binaryAttachmentFilePath.FileExists())
                {
                    addAttachmentForm.FileNameText = binaryAttachmentFilePath;
                }
                // New attachments default to allowing header replacement; the amendment-number
                // field appears only when a value is passed in.
                addAttachmentForm.AllowReplaceHeaderWhenMarkChangedChecked = true;
                if (amendmentNumber.IsNotNullOrEmpty())
                {
                    addAttachmentForm.AmendmentNumberVisibility = true;
                    addAttachmentForm.AmendmentNumberText = amendmentNumber;
                }
                // With no info, every eligible relation is listed; parentId then preselects the
                // relation with that Id, if any.
                LoadParents(zipxConf, addAttachmentForm, null);
                SetParent(zipxConf, addAttachmentForm, parentId);

                string newNumber = null;
                string number2 = null;
                string fullNumber = null;
                var accepted = false;
                while (addAttachmentForm.ShowDialog() == DialogResult.OK)
                {
                    // The checks below repeat those of the other overload in the same order: file
                    // chosen, file readable, number rules, then duplicate full number.
                    if (showFileControl && addAttachmentForm.FileNameText.IsNullOrEmpty())
                    {
                        messageBoxController.ShowWarning("Nie wskazano pliku załącznika binarnego. Proszę wskazać plik z dysku lub udziału sieciowego.");
                        continue;
                    }

                    if (showFileControl && addAttachmentForm.FileNameText.IsNotNullOrEmpty())
                    {
                        try
                        {
                            using (new FileStream(addAttachmentForm.FileNameText, FileMode.Open, FileAccess.Read)) { }
                        }
                        catch
                        {
                            messageBoxController.ShowWarning("Nie mozna dodać pliku załącznika binarnego! Prawdopodobnie jest on otwarty w innym programie.");
                            continue;
                        }
                    }

                    newNumber = addAttachmentForm.NumberText;
                    if (newNumber.IsNullOrWhiteSpace())
                    {
                        messageBoxController.ShowWarning("Nie wpisano numeru załącznika.");
                    }
                    else if (newNumber.HasPolishChars())
                    {
                        messageBoxController.ShowWarning("Numer nie może zawierać polskich znaków diakrytycznych.");
                    }
                    else if (newNumber.HasInvalidFileNameChars())
                    {
                        messageBoxController.ShowWarning("Numer nie może zawierać znaków zastrzeżonych dla ścieżek i nazw plików.");
                    }
                    else
                    {
                        // The full-number rule is the same as in the other overload: with parent
                        // "3" selected and "2" typed, fullNumber is "3.2", and it must not exactly
                        // match any non-justification relation.
                        number2 = !string.IsNullOrEmpty(newNumber) ? newNumber : number.ToString();
                        fullNumber = addAttachmentForm.ParentAttachmentSelectedIndex == 0 ? number2 : addAttachmentForm.ParentAttachment.GetFullNumber(zipxConf.InternalRelations) + "." + number2;
                        var duplicated = false;
                        if (zipxConf.InternalRelations.IsNotNull())
                        {
                            foreach (var rel in zipxConf.InternalRelations.Where(x => !x.IsJustificationBinary && x.RelationType != InternalRelationType.Justification))
                            {
                                if (rel.GetFullNumber(zipxConf.InternalRelations) == fullNumber)
                                {
                                    messageBoxController.ShowWarning("Załącznik o wybranym numerze już istnieje. Wybierz inny numer załącznika.");
                                    duplicated = true;
                                    break;
                                }
                            }
                        }
                        if (duplicated == false)
                        {
                            accepted = true;
                            break;
                        }
                    }
                }

                if (accepted == false)
                {
                    return null;
                }

                // As in the other overload, the collection is created only when needed and takes
                // the mark's Id.
                if (zipxConf.InternalRelations.IsNull())
                {
                    zipxConf.InternalRelations = new InternalRelations { Id = zipxConf.Mark.Id };
                }

                // The type depends only on showFileControl: AttachmentBinary with a file control,
                // Attachment otherwise.
                var relType = showFileControl ? InternalRelationType.AttachmentBinary : InternalRelationType.Attachment;
                string parentId2 = null;
                // As above, a child's content file name uses the full number, and the relation
                // links to the parent by Id.
                if (addAttachmentForm.ParentAttachmentSelectedIndex != 0)
                {
                    number2 = fullNumber;
                    parentId2 = addAttachmentForm.ParentAttachment.Id;
                }

                var newInfo = zipxConf.InternalRelations.Add(
                    Solmeren.Common.Enumerations.SuperiorityType.Master,
                    relType,
                    string.Empty.GenerateId(), //Unikalny identyfikator
                    showFileControl ? addAttachmentForm.FileNameText : ZipxFiles.GetContentAttachmentFileName(number2),
                    newNumber,
                    addAttachmentForm.TitleText,
                    parentId2,
                    addAttachmentForm.AttachmentNameText,
                    addAttachmentForm.GenerateSimpleXmlChecked, //generowany
                    addAttachmentForm.DrawBinaryHeaderChecked,
                    addAttachmentForm.AmendmentNumberText,
                    addAttachmentForm.AllowReplaceHeaderWhenMarkChangedChecked //allowReplaceMarkWhenMarkChanged
                );
                newInfo.DrawBinaryAsLink = addAttachmentForm.DrawBinaryAsLinkChecked;
                
                newInfo.AddedInTrackingChangesMode = zipxConf.UnitTrackingChanges.TrackingChangesMode;
                newInfo.DrawBinaryTitle = addAttachmentForm.DrawBinaryTitleChecked;
                newInfo.UserWhoAddAnAttachment = addAttachmentForm.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);

                return newInfo;
            }
        }

        /// <summary>
        /// Edytuje informacjie o wewnętrznym pliku stosunku.
        /// </summary>
        /// <param name="info">informacje o pliku</param>
        /// <param name="zipxConf">konfiguracja</param>
        /// <returns></returns>
        public static InternalRelation EditInfo(InternalRelation info, IZipxConfiguration zipxConf)
        {
            // Unlike the add dialogs, editing does not test whether the binary file can be opened.
            var messageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // info must be non-null, because its properties are read directly. isGenerated marks
            // plain Attachment relations, which alone offer the simple-XML option, and isBinary
            // again excludes worksheets.
            var isZipx = info.IsZipx();
            var isWorksheet = info.IsWorksheet();
            var isGenerated = info.RelationType == InternalRelationType.Attachment;
            var isBinary = info.RelationType == InternalRelationType.AttachmentBinary && (isWorksheet == false);
            using (var addAttachmentForm = new AddAttachmentForm())
            {
                // The title names what is being edited: a binary justification; a worksheet, which
                // also relabels three check boxes and flags the form; or the category of the
                // relation type.
                var title = "Edycja metadanych ";
                if(info.IsJustificationBinary) { title += "uzasadnienia binarnego"; }
                else if (isWorksheet) { 
                    title = "Edycja metadanych arkusza";
                    addAttachmentForm.DrawBinaryTitleText = "Generuj tytuł załącznika w arkuszu";
                    addAttachmentForm.DrawBinaryAsLinkText = "Wyświetlaj załącznik jako łącze do pliku";
                    addAttachmentForm.DrawBinaryHeaderText = "Generuj nagłówek załącznika w arkuszu";
                    addAttachmentForm.IsWorksheet = true;
                }
                else { title += info.RelationType.GetCategory(); }
                
                addAttachmentForm.Text = title;

                addAttachmentForm.ZipxConf = zipxConf;
                addAttachmentForm.NumberText = info.Number;
                addAttachmentForm.TitleText = info.Title.Replace("\u000B", "\r\n");

                addAttachmentForm.TabsVisibility = isZipx == false;
                addAttachmentForm.NumberVisibility = true;
                // The file control is shown only for binary non-worksheet relations, while the
                // current FileName is put in the form for every kind.
                addAttachmentForm.FileNameText = info.FileName;
                addAttachmentForm.FileControlVisibility = isBinary;
                // The attachment-name tab shows for every kind except plain Attachment; the header
                // and title drawing options show for non-zipx kinds other than Attachment and
                // binary justifications, and the link option shows only for binary ones.
                addAttachmentForm.TabAttachmentNameVisibility = info.RelationType != InternalRelationType.Attachment;
                addAttachmentForm.GenerateSimpleXmlVisibility = isGenerated;
                addAttachmentForm.GenerateSimpleXmlChecked = info.GenerateSimpleXml;
                addAttachmentForm.AttachmentNameText = info.BinaryAttachmentName.Replace("\u000B", "\r\n");
                addAttachmentForm.DrawBinaryHeaderChecked = info.DrawBinaryHeader;
                addAttachmentForm.DrawBinaryHeaderVisibility = !info.IsJustificationBinary && isZipx == false && info.RelationType != InternalRelationType.Attachment;
                addAttachmentForm.DrawBinaryTitleVisibility = !info.IsJustificationBinary && isZipx == false && info.RelationType != InternalRelationType.Attachment;
                addAttachmentForm.DrawBinaryTitleChecked = info.DrawBinaryTitle;
                addAttachmentForm.DrawBinaryAsLinkVisibility = isBinary && !info.IsJustificationBinary && isZipx == false;
                addAttachmentForm.DrawBinaryAsLinkChecked = info.DrawBinaryAsLink;
                addAttachmentForm.AllowReplaceHeaderWhenMarkChangedChecked = info.AllowReplaceHeaderWhenMarkChanged;
                addAttachmentForm.AllowReplaceHeaderWhenMarkChangedVisibility = info.RelationType != InternalRelationType.ZalacznikInny;
                if (info.AmendmentNumber.IsNotNullOrEmpty())
                {
                    addAttachmentForm.AmendmentNumberVisibility = true;
                    addAttachmentForm.AmendmentNumberText = info.AmendmentNumber;
                }
                // No SetParent call follows: LoadParents selects info's current parent while
                // listing and leaves info out, so a relation cannot be chosen as its own parent.
                LoadParents(zipxConf, addAttachmentForm, info);
                string newNumber = null;
                var accepted = false;
                while (addAttachmentForm.ShowDialog() == DialogResult.OK)
                {
                    // Every failed check continues explicitly; the order is file chosen, blank
                    // number, diacritics, file-name characters, then a parent cycle.
                    if (isBinary && string.IsNullOrEmpty(addAttachmentForm.FileNameText))
                    {
                        messageBoxController.ShowWarning("Nie wskazano pliku załącznika binarnego. Proszę wskazać plik z dysku lub udziału sieciowego.");
                        continue;
                    }

                    newNumber = addAttachmentForm.NumberText;
                    if (newNumber.IsNullOrWhiteSpace())
                    {
                        messageBoxController.ShowWarning("Nie wpisano numeru załącznika.");
                        continue;
                    }
                    if (newNumber.HasPolishChars())
                    {
                        messageBoxController.ShowWarning("Numer nie może zawierać polskich znaków diakrytycznych.");
                        continue;
                    }
                    if (newNumber.HasInvalidFileNameChars())
                    {
                        messageBoxController.ShowWarning("Numer nie może zawierać znaków zastrzeżonych dla ścieżek i nazw plików.");
                        continue;
                    }
                    // Picking a descendant of info as its parent would create a loop in the parent
                    // chain, so it is refused; e.g. with 2.1 under 2, editing 2 cannot choose 2.1.
                    if (addAttachmentForm.ParentAttachmentSelectedIndex != 0 && IsDescendantOf(addAttachmentForm.ParentAttachment, info, zipxConf.InternalRelations))
                    {
                        messageBoxController.ShowWarning("Nie można wybrać załącznika podrzędnego jako nadrzędnego.");
                        continue;
                    }
                    // fullNumber follows the same dot-joined rule as the add dialogs and drives
                    // the duplicate test below.
                    var fullNumber = addAttachmentForm.ParentAttachmentSelectedIndex == 0 ? newNumber : addAttachmentForm.ParentAttachment.GetFullNumber(zipxConf.InternalRelations) + "." + newNumber;
                    var duplicated = false;
                    // The duplicate check runs when the number or the full number changed, so
                    // moving an attachment under another parent is checked too.
                    if (newNumber != info.Number || (zipxConf.InternalRelations.IsNotNull() && fullNumber != info.GetFullNumber(zipxConf.InternalRelations)))
                    {
                        if (zipxConf.InternalRelations.IsNotNull())
                        {
                            foreach (var rel in zipxConf.InternalRelations)
                            {
                                // Compares trimmed, lower-cased full numbers and skips relations
                                // with no number; e.g. moving "1" under "2" yields "2.1", which is
                                // refused if an attachment "2.1" already exists.
                                if (rel.Number.IsNotNull() &&
                                    rel.GetFullNumber(zipxConf.InternalRelations).ToLower().Trim() == fullNumber.ToLower().Trim())
                                {
                                    messageBoxController.ShowWarning("Załącznik o tym numerze został już dodany. Wybierz inny numer załącznika.");
                                    duplicated = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (duplicated)
                    {
                        continue;
                    }
                    accepted = true;
                    break;
                }

                if (accepted == false)
                {
                    return null;
                }
                
                // Number and Parent are updated before GetDefaultFileName is called, so that call
                // sees the new values.
                info.Number = newNumber;

                string newParentId = null;
                if (addAttachmentForm.ParentAttachmentSelectedIndex != 0)
                {
                    newParentId = addAttachmentForm.ParentAttachment.Id;
                }

                // A null Parent corresponds to the main-document entry at index 0.
                info.Parent = newParentId;

                var defaultFileName = info.GetDefaultFileName(zipxConf.InternalRelations);

                info.Title = addAttachmentForm.TitleText;
                // Non-binary relations take the computed default name; binary ones keep the path
                // from the form.
                info.FileName = isBinary ? addAttachmentForm.FileNameText : defaultFileName;
                info.GenerateSimpleXml = addAttachmentForm.GenerateSimpleXmlChecked;
                info.BinaryAttachmentName = addAttachmentForm.AttachmentNameText;
                info.DrawBinaryHeader = addAttachmentForm.DrawBinaryHeaderChecked;
                info.DrawBinaryTitle = addAttachmentForm.DrawBinaryTitleChecked;
                info.DrawBinaryAsLink = addAttachmentForm.DrawBinaryAsLinkChecked;
                info.AmendmentNumber = addAttachmentForm.AmendmentNumberText;
                info.AllowReplaceHeaderWhenMarkChanged = addAttachmentForm.AllowReplaceHeaderWhenMarkChangedChecked;
            }
            // Returns info with the form's values applied, or null when cancelled.
            return info;
        }

        #endregion

        #region private 

        /// <summary>
        /// Selects the relation whose Id equals parentId; nothing changes when parentId is empty or
        /// no relations exist, and if several share the Id, the loop leaves the last one selected.
        /// </summary>
        private static void SetParent(IZipxConfiguration zipxConf, AddAttachmentForm frm, string parentId) {
            if (parentId.IsNotNullOrEmpty() && zipxConf.IsNotNull() && zipxConf.InternalRelations.IsNotNull())
            {
                foreach (var rel in zipxConf.InternalRelations)
                {
                    if (rel.Id == parentId)
                    {
                        frm.ParentAttachment = rel;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from rel along Parent ids and reports whether ancestor is reached, counting rel
        /// itself; e.g. 2.1.1, then 2.1, then 2 finds ancestor 2 on the third step. A missing
        /// parent ends the walk with false, and the visited set stops it if the chain loops back on
        /// itself.
        /// </summary>
        private static bool IsDescendantOf(InternalRelation rel, InternalRelation ancestor, IEnumerable<InternalRelation> relations)
        {
            var visited = new HashSet<InternalRelation>();
            var current = rel;
            while (current.IsNotNull() && visited.Add(current))
            {
                if (current == ancestor) { return true; }
                var parentId = current.Parent;
                current = parentId.IsNullOrEmpty() || relations.IsNull() ? null : relations.FirstOrDefault(x => x.Id == parentId);
            }
            return false;
        }

        /// <summary>
        /// Clears the parent list and always adds a placeholder for the main document at index 0,
        /// selected by default; callers treat index 0 as having no parent.
        /// </summary>
        private static void LoadParents(IZipxConfiguration zipxConf, AddAttachmentForm frm, InternalRelation info)
        {
            frm.ParentAttachmentClear();

            // The placeholder has an empty Id and a null Parent; SetParent never matches it,
            // because that method ignores an empty parentId.
            frm.ParentAttachmentAdd(new InternalRelation { 
                FileName = ZipxFiles.MAIN_EDIT.FileName, Id = string.Empty, Number = string.Empty,
                Parent = null, RelationType = InternalRelationType.Main, Title = string.Empty,
                Type = Solmeren.Common.Enumerations.SuperiorityType.Master });
            frm.ParentAttachmentSelectedIndex = 0;
            
            // When editing OsrDocument or OZMienionyZalacznik relations, the list holds only the
            // placeholder, so they can be placed only under the main document.
            if (info.IsNotNull() && info.RelationType == InternalRelationType.OsrDocument) { return; }
            if (info.IsNotNull() && info.RelationType == InternalRelationType.OZMienionyZalacznik){return;}

            if (zipxConf.IsNotNull() && zipxConf.InternalRelations.IsNotNull())
            {
                foreach(var rel in zipxConf.InternalRelations)
                {
                    // Eligible parents exclude OsrDocument, OZMienionyZalacznik, Justification,
                    // Main and OtherInformation relations and binary justifications; binary
                    // attachments stay eligible.
                    if (rel.RelationType != InternalRelationType.OsrDocument &&
                        rel.RelationType != InternalRelationType.OZMienionyZalacznik &&
                        rel.RelationType != InternalRelationType.Justification &&
                        rel.RelationType != InternalRelationType.Main &&
                        !rel.IsJustificationBinary &&
                        rel.RelationType != InternalRelationType.OtherInformation)
                    {
                        // info itself is skipped so it cannot become its own parent, and the
                        // relation matching info.Parent becomes the selection.
                        if (info.IsNotNull() == false || rel != info)
                        {
                            frm.ParentAttachmentAdd(rel);
                            if (info.IsNotNull() && rel.Id == info.Parent)
                            {
                                frm.ParentAttachment = rel;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
