/*
 * Inserts an "island", an attached document kept inside the zipx package and linked from the text.
 * InsertIsland first requires a saved package (a non-blank zipx path) and an editor showing
 * metadata or content. It then builds the island file name and its temporary path, and asks the
 * subclass, through CreateDocumentAndSaveInZipx, to produce the file and store it in the package.
 * Only if that call succeeds does it put a right-aligned, coloured hyperlink into the text and
 * register an Island relation in the configuration. If it fails, the editor and relations stay
 * unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.UI.Controllers.IslandControllers {
    /// <summary>
    /// Subclasses supply the file extension, the link colour and the way the file is produced; the
    /// insertion flow itself is shared.
    /// </summary>
    abstract class InsertIslandBaseController : IDisposable {
        #region abstract members
        /// <summary>
        /// Rozszerzenie
        /// </summary>
        public abstract string FileExt { get; }
        /// <summary>
        /// Kolor wyspy we właściwościach tekstu
        /// </summary>
        public abstract Color ForeColor { get;  }
        /// <summary>
        /// Abstrakcyjna metoda tworzaca dokument i umieszczająca go w zipx
        /// </summary>
        /// <param name="filePath">Ścieżka pliku techniczna</param>
        /// <param name="zipxFilePath">Ścieżka pliku zipx</param>
        /// <returns>poprawność tworzenia pliku</returns>
        public abstract bool CreateDocumentAndSaveInZipx(string filePath, string zipxFilePath);
        #endregion

        #region Base members
        /// <summary>
        /// Główna metoda wstawiająca Wyspę w tekst
        /// </summary>
        /// <param name="currentEditor"></param>
        /// <param name="zipxConf"></param>
        /// <param name="zipxFilePath"></param>
        /// <returns></returns>
        public bool InsertIsland(EditorControl currentEditor, IZipxConfiguration zipxConf, string zipxFilePath) {
            // Without a zipx path the file has nowhere to be stored, so this case throws instead
            // of returning false.
            if (String.IsNullOrWhiteSpace(zipxFilePath)) {
                const string message = "Wyspę w treści dokumentu można dodać tylko do zapisanych dokumentów! " +
                                       "Zapisz dokument i spróbuj ponownie.";
                throw new Exception(message);
            }

            // A null editor makes the method return false without touching anything.
            if (currentEditor.IsNotNull()) {
                // Editors with any other relation type get no island and the method returns false.
                if (currentEditor.RelationType == InternalRelationType.Metadata ||
                    currentEditor.RelationType == InternalRelationType.Content) {
                    // The number is the count of existing Island relations plus one; with two
                    // islands already registered, newID is "3" and fileName becomes e.g.
                    // "Wyspa3.xlsx".
                    var newID = (zipxConf.InternalRelations.Where(x => x.RelationType == InternalRelationType.Island).
                        Count() + 1).ToString();
                    // This id is the one stored in the relation, while newID only goes into the
                    // file name.
                    var uniqueId = "".GenerateId();
                    var fileName = "Wyspa" + newID + FileExt;
                    var filePath = System.IO.Path.Combine(zipxConf.Settings.TemporaryDirectory, fileName);

                    // When the subclass returns false (for example the user cancelled a dialog),
                    // nothing is inserted and false is returned.
                    if (CreateDocumentAndSaveInZipx(filePath, zipxFilePath)) {
                        // dodaj hiperłącze
                        string pText = string.Empty;
                        var p = currentEditor.CurrentParagraph;
                        // If the current paragraph's text can't be read, the paragraph at the
                        // caret is used instead; if that also fails, pText stays empty and p is
                        // used as it is.
                        try {
                            pText = currentEditor.Document.GetText(p.Range);
                        } catch {
                            p = currentEditor.Document.Paragraphs.Get(currentEditor.Document.CaretPosition);
                            try {
                                pText = currentEditor.Document.GetText(p.Range);
                            } catch {

                            }
                        }
                        
                        // A paragraph with visible text is kept, and a new one is inserted after
                        // it so the link sits on its own line; a blank paragraph is reused.
                        if (!String.IsNullOrWhiteSpace(pText))
                            p = currentEditor.Document.Paragraphs.Insert(p.Range.End);
                        ParagraphProperties pProperties = currentEditor.Document.BeginUpdateParagraphs(p.Range);
                        pProperties.Alignment = ParagraphAlignment.Right;
                        currentEditor.Document.EndUpdateParagraphs(pProperties);

                        // ustawienie kursora na początek paragrafu
                        currentEditor.Document.CaretPosition = p.Range.Start;

                        // wstawienie i ustawienie tekstu hiperłącza
                        var h = currentEditor.InsertHyperlink(currentEditor.Document.CaretPosition, HyperlinkType.DeltaIsland.GetDescription() + fileName, "[Załącznik wyspa]");
                        // The colour is applied only to the hyperlink's range, so each island type
                        // is told apart by its subclass's ForeColor.
                        CharacterProperties cProperties = currentEditor.Document.BeginUpdateCharacters(h.Range);
                        cProperties.ForeColor = ForeColor;
                        currentEditor.Document.EndUpdateCharacters(cProperties);

                        // dodaj wyspę
                        zipxConf.InternalRelations.Add(SuperiorityType.getFromPackage, InternalRelationType.Island, uniqueId, fileName, newID);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The class holds no fields, so there is nothing to release.
        /// </summary>
        public void Dispose() {
        }
        #endregion
    }
}
