/*
 * Builds the Open page: a browse tile, a tile that clears unpinned entries, and a list of recently
 * used files from IRecentlyUsedFilesController with a pin check box beside each. RefreshContent
 * rebuilds that list when the page is built and after each clear. Clicking a file raises
 * RecentlyUsedClick with its path. Toggling a pin stores the change through the files controller
 * and then raises RecentlyUsedPinButtonCheckedChanged. The three events are kept by name through
 * the base class's AddItemClick and RemoveItemClick.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Models;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class RecentlyUsedContentControlController : ItemClickControllerBase, IRecentlyUsedContentControlController
    {
        public const string CLEAR_ITEM_NAME = "ClearItemClick";

        private BackstageContentControl contentControl;
        private FlowLayoutPanel filesPanel;

        public IRecentlyUsedFilesController RecentlyUsedFilesController { get; }

        public RecentlyUsedContentControlController(IRecentlyUsedFilesController recentlyUsedFilesController)
        {
            RecentlyUsedFilesController = recentlyUsedFilesController;
        }

        public event EventHandler BrowseItemClick { add { AddItemClick(nameof(BrowseItemClick), value); } remove { RemoveItemClick(nameof(BrowseItemClick), value); } }
        public event EventHandler<FileNameEventArgs> RecentlyUsedClick { add { AddItemClick(nameof(RecentlyUsedClick), value); } remove { RemoveItemClick(nameof(RecentlyUsedClick), value); } }
        public event EventHandler<PinedEventArgs> RecentlyUsedPinButtonCheckedChanged { add { AddItemClick(nameof(RecentlyUsedPinButtonCheckedChanged), value); } remove { RemoveItemClick(nameof(RecentlyUsedPinButtonCheckedChanged), value); } }

        public Control ContentControl
        {
            get
            {
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "recentlyUsedContentControl" };
                    contentControl.AddHeader("Otwórz");
                    contentControl.AddTiles(
                        BackstageContentControl.CreateTile(this, nameof(BrowseItemClick), "Przeglądaj", "Wskaż plik dokumentu na dysku."),
                        BackstageContentControl.CreateTile(CLEAR_ITEM_NAME, "Wyczyść listę", "Usuń z listy ostatnio używanych pliki, które nie są przypięte.", (sender, e) =>
                        {
                            // The controller clears its list and the page is rebuilt at once, so
                            // removed entries disappear without waiting for another refresh.
                            RecentlyUsedFilesController.Clear();
                            RefreshContent();
                        }));
                    contentControl.AddHeader("Ostatnio używane");
                    filesPanel = contentControl.AddTiles();
                    RefreshContent();
                }
                return contentControl;
            }
        }

        /// <summary>
        /// Builds the list anew from the saved one: a row a file, the file's button and its pin.
        /// </summary>
        public void RefreshContent()
        {
            // filesPanel exists only after the page has been built, so an earlier call does
            // nothing.
            if (filesPanel == null)
                return;
            // Layout is suspended while rows are removed and added, so the panel lays out once, in
            // the finally block, even if building a row throws.
            filesPanel.SuspendLayout();
            try
            {
                // Disposing a WinForms control removes it from its parent's Controls, so the count
                // drops on every pass and the loop ends with the panel empty.
                while (filesPanel.Controls.Count > 0)
                    filesPanel.Controls[0].Dispose();
                var files = RecentlyUsedFilesController.GetFiles();
                foreach (var file in files)
                {
                    // Each row's click and pin handlers capture this file's own path.
                    string filePath = file.FilePath;
                    var row = new FlowLayoutPanel() { FlowDirection = FlowDirection.LeftToRight, WrapContents = false, Size = new Size(2 * BackstageContentControl.TILE_WIDTH + 6, BackstageContentControl.TILE_HEIGHT), Margin = new Padding(0) };
                    // The tile's description shows the folder, three spaces and the modification
                    // time in the short g format.
                    var button = BackstageContentControl.CreateTile(nameof(RecentlyUsedClick), file.FileName, Path.GetDirectoryName(filePath) + "   " + file.ModifyDate.ToString("g"),
                                                                    (sender, e) => Raise(nameof(RecentlyUsedClick), new FileNameEventArgs(filePath)));
                    // The file tile is 90 pixels narrower than two tiles, leaving room in the row
                    // for the pin check box.
                    button.Width = 2 * BackstageContentControl.TILE_WIDTH - 90;
                    button.Tag = file;
                    // Checked is set in the initializer before the handler is attached, so
                    // building the row does not fire a pin change.
                    var pin = new CheckBox() { Name = nameof(RecentlyUsedPinButtonCheckedChanged), Text = "Przypnij", Checked = file.Pinned, Tag = file, AutoSize = true, Margin = new Padding(6, 22, 0, 0) };
                    pin.CheckedChanged += (sender, e) =>
                    {
                        bool pinned = ((CheckBox)sender).Checked;
                        // The files controller records the pin before the event goes out, so
                        // subscribers see the stored state.
                        RecentlyUsedFilesController.Pin(filePath, pinned);
                        Raise(nameof(RecentlyUsedPinButtonCheckedChanged), new PinedEventArgs(filePath, pinned));
                    };
                    row.Controls.Add(button);
                    row.Controls.Add(pin);
                    filesPanel.Controls.Add(row);
                }
                // Each row takes TILE_HEIGHT plus 6 and another 6 is added, so three files need 3
                // * (TILE_HEIGHT + 6) + 6 pixels and an empty list needs 6.
                filesPanel.Height = files.Count * (BackstageContentControl.TILE_HEIGHT + 6) + 6;
            }
            finally
            {
                filesPanel.ResumeLayout();
            }
        }
    }
}
