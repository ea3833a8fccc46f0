/*
 * Supplies the new-document tab: a control built on first read, with sections of creation, import
 * and process tiles and a list of templates found by the templates controller. Creation and import
 * tiles forward their click by name to the templates controller, and the two process tiles raise
 * this controller's own events. The template tiles and a double-click on the list pass the
 * selected template's path to the templates controller's raise methods. The list is filled when
 * the control is built and again on each RefreshContent, which does nothing before the first
 * build.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class TemplatesContentControlController : ItemClickControllerBase, ITemplatesContentControlController
    {
        /// <summary>
        /// Name given to the templates list, so the list can be found by name among the content's
        /// controls.
        /// </summary>
        public const string TEMPLATES_LIST_NAME = "templatesListBox";

        private BackstageContentControl contentControl;
        /// <summary>
        /// Null until ContentControl is first read; RefreshContent and SelectedTemplate allow for
        /// that.
        /// </summary>
        private ListBox templatesListBox;

        public ITemplatesController TemplatesController { get; }

        public TemplatesContentControlController(ITemplatesController templatesController)
        {
            TemplatesController = templatesController;
        }

        /// <summary>
        /// Handlers live in the base class under the event's name, the same name the process tiles
        /// are created with below.
        /// </summary>
        public event EventHandler MergeCommentsItemClick { add { AddItemClick(nameof(MergeCommentsItemClick), value); } remove { RemoveItemClick(nameof(MergeCommentsItemClick), value); } }
        public event EventHandler MergeMultiWayProcessingItemClick { add { AddItemClick(nameof(MergeMultiWayProcessingItemClick), value); } remove { RemoveItemClick(nameof(MergeMultiWayProcessingItemClick), value); } }

        /// <summary>
        /// The captions and descriptions of the new and import tiles are those of the former
        /// NewFileControl.
        /// </summary>
        public Control ContentControl
        {
            get
            {
                // Built once; later reads return the same control, and afterwards only
                // RefreshContent changes it, by refilling the list.
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "templatesContentControl" };
                    contentControl.AddHeader("Utwórz nowe akty prawne");
                    contentControl.AddTiles(
                        Tile(nameof(ITemplatesController.NewEmptyItemClick), "Nowy akt prawny", "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX. Dodawaj treść aktu, obrazy i tabele oraz inne zasoby."),
                        Tile(nameof(ITemplatesController.NewAmendmentItemClick), "Nowy akt zmieniający", "Utwórz nowy plik dokumentu aktu prawnego zawierający zmiany do innych aktów prawnych."),
                        Tile(nameof(ITemplatesController.NewTrackingChangesAmendmentItemClick), "Nowy w trybie śledzenia zmian", "Utwórz nowy akt zmieniający w trybie śledzenia zmian treści tekstu źródłowego lub ostatniego tekstu ujednoliconego."),
                        Tile(nameof(ITemplatesController.NewFromExistingItemClick), "Nowy na podstawie istniejącego", "Utwórz nowy dokument na podstawie istniejącego pliku dokumentu aktu prawnego."),
                        Tile(nameof(ITemplatesController.NewConsolidationItemClick), "Nowe obwieszczenie t.j.", "Utwórz nowy plik dokumentu zawierający obwieszczenie o ogłoszeniu tekstu jednolitego aktu prawnego."),
                        Tile(nameof(ITemplatesController.NewTechnicalAmendmentItemClick), "Nowa poprawka techniczna", "Utwórz nowy dokument poprawki technicznej."),
                        Tile(nameof(ITemplatesController.NewAttachmentModeDocumentItemClick), "Nowy dokument w trybie załącznika", "Utwórz nowy dokument o budowie załącznika."),
                        Tile(nameof(ITemplatesController.NewMagicFileItemClick), "Legislator Magic", "Utwórz nowy dokument w programie Legislator Magic."));
                    contentControl.AddHeader("Importuj do nowych aktów prawnych");
                    contentControl.AddTiles(
                        Tile(nameof(ITemplatesController.NewBasedLapxFileItemClick), "Importuj akt prawny z LAPX", "Importuj akt prawny z pliku LAPX z poprzednich wersji Edytora Aktów Prawnych XML i VELVENEX XML Legislator."),
                        Tile(nameof(ITemplatesController.NewBasedXmlFileItemClick), "Importuj akt prawny z XML", "Importuj akt prawny z pojedyńczego pliku XML np. obwieszczenie komisarza wyborczego lub uchwałę budżetową utworzoną w innym programie."),
                        Tile(nameof(ITemplatesController.NewBasedNordariaFileItemClick), "Importuj akt prawny z NORDARIA", "Importuj archiwum ZIP rządowego programu NORDARIA jako nowy dokument systemu Legislator."),
                        Tile(nameof(ITemplatesController.NewBasedWordFileItemClick), "Importuj akt prawny z Worda", "Importuj dokument programu Word (DOCX, DOC, ODT) jako nowy dokument systemu Legislator."));
                    contentControl.AddHeader("Proces legislacyjny");
                    contentControl.AddTiles(
                        BackstageContentControl.CreateTile(this, nameof(MergeCommentsItemClick), "Scalanie uwag", "Scal uwagi zgłoszone w zablokowanych kopiach dokumentu."),
                        BackstageContentControl.CreateTile(this, nameof(MergeMultiWayProcessingItemClick), "Przetwarzanie wielościeżkowe", "Scal kopie dokumentu opracowywane równolegle."));
                    contentControl.AddHeader("Szablony");
                    // The list is as wide as two tiles plus 6 pixels and is 150 pixels high; with
                    // IntegralHeight off, that height is kept exactly instead of being cut to
                    // whole rows.
                    templatesListBox = new ListBox() { Name = TEMPLATES_LIST_NAME, Size = new Size(2 * BackstageContentControl.TILE_WIDTH + 6, 150), IntegralHeight = false };
                    // A double-click does what the "new based on template" tile does; with nothing
                    // selected, the path passed on is null.
                    templatesListBox.DoubleClick += (sender, e) => TemplatesController.RaiseNewBasedOnTemplate(SelectedTemplate);
                    contentControl.AddTiles(
                        BackstageContentControl.CreateTile(nameof(ITemplatesController.NewBasedOnTemplate), "Nowy na podstawie szablonu", "Utwórz nowy dokument na podstawie szablonu wybranego z listy.", (sender, e) => TemplatesController.RaiseNewBasedOnTemplate(SelectedTemplate)),
                        BackstageContentControl.CreateTile(nameof(ITemplatesController.EditTemplate), "Edytuj szablon", "Otwórz szablon wybrany z listy do edycji.", (sender, e) => TemplatesController.RaiseEditTemplate(SelectedTemplate)));
                    // Called with no tiles, AddTiles returns a panel that here holds the list; its
                    // height is set to the list's 150 plus 12, so 162.
                    var listPanel = contentControl.AddTiles();
                    listPanel.Controls.Add(templatesListBox);
                    listPanel.Height = templatesListBox.Height + 12;
                    // Fills the list at build time; templatesListBox is already set here, so the
                    // refresh does not return early.
                    RefreshContent();
                }
                return contentControl;
            }
        }

        /// <summary>
        /// The path of the template chosen in the list, null when none is.
        /// </summary>
        public string SelectedTemplate
        {
            // The null-conditional steps also give null before the list is built, when
            // templatesListBox is still null.
            get { return (templatesListBox?.SelectedItem as TemplateItem)?.FilePath; }
        }

        public void RefreshContent()
        {
            if (templatesListBox == null)
                return;
            // Cleared before refilling, so a refresh replaces the entries instead of appending to
            // them; the selection is lost with them.
            templatesListBox.Items.Clear();
            // Entries keep the order in which GetTemplates returns them.
            foreach (string filePath in TemplatesController.GetTemplates())
                templatesListBox.Items.Add(new TemplateItem(filePath));
        }

        /// <summary>
        /// Makes a tile whose click asks the templates controller to raise the event registered
        /// under name. Each name must therefore be one of that controller's event names, as the
        /// nameof arguments above ensure.
        /// </summary>
        private SimpleButton Tile(string name, string header, string description)
        {
            return BackstageContentControl.CreateTile(name, header, description, (sender, e) => TemplatesController.RaiseItemClick(name));
        }

        /// <summary>
        /// List entry that holds a template's full path while showing only its name.
        /// </summary>
        private class TemplateItem
        {
            public TemplateItem(string filePath)
            {
                FilePath = filePath;
            }

            public string FilePath { get; }

            /// <summary>
            /// The list shows this text; for "C:\Templates\Budget.zipx" it shows "Budget".
            /// </summary>
            public override string ToString()
            {
                return Path.GetFileNameWithoutExtension(FilePath);
            }
        }
    }
}
