/*
 * Supplies the start tab's content: a control built on first read, with a documents section of two
 * tiles and a services section of three, each tile raising one of this controller's five click
 * events. The events keep their handlers in the base class under their own names. Each tile is
 * created with this controller and the same name, which ties a tile's click to its event.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class StartupContentControlController : ItemClickControllerBase, IStartupContentControlController
    {
        private BackstageContentControl contentControl;

        /// <summary>
        /// The key comes from nameof, so the event name and the name given to CreateTile below stay
        /// in step when an event is renamed.
        /// </summary>
        public event EventHandler BrowseItemClick { add { AddItemClick(nameof(BrowseItemClick), value); } remove { RemoveItemClick(nameof(BrowseItemClick), value); } }
        public event EventHandler NewEmptyItemClick { add { AddItemClick(nameof(NewEmptyItemClick), value); } remove { RemoveItemClick(nameof(NewEmptyItemClick), value); } }
        public event EventHandler SollalorItemClick { add { AddItemClick(nameof(SollalorItemClick), value); } remove { RemoveItemClick(nameof(SollalorItemClick), value); } }
        public event EventHandler SipItemClick { add { AddItemClick(nameof(SipItemClick), value); } remove { RemoveItemClick(nameof(SipItemClick), value); } }
        public event EventHandler UpeItemClick { add { AddItemClick(nameof(UpeItemClick), value); } remove { RemoveItemClick(nameof(UpeItemClick), value); } }

        public Control ContentControl
        {
            get
            {
                // Built once; every later read returns the same instance with the same tiles.
                if (contentControl == null)
                {
                    contentControl = new BackstageContentControl() { Name = "startupContentControl" };
                    contentControl.AddHeader("Dokumenty");
                    // Headers and tile rows appear in the order they are added.
                    contentControl.AddTiles(
                        BackstageContentControl.CreateTile(this, nameof(NewEmptyItemClick), "Nowy akt prawny", "Utwórz nowy plik dokumentu aktu prawnego w formacie ZIPX."),
                        BackstageContentControl.CreateTile(this, nameof(BrowseItemClick), "Otwórz", "Otwórz dokument aktu prawnego zapisany na dysku."));
                    contentControl.AddHeader("Usługi");
                    contentControl.AddTiles(
                        BackstageContentControl.CreateTile(this, nameof(SollalorItemClick), "Baza Aktów Własnych", "Publikuj akty prawne w Bazie Aktów Własnych."),
                        BackstageContentControl.CreateTile(this, nameof(SipItemClick), "System Informacji Prawnej Legalis", "Przeglądaj akty prawne w systemie Legalis."),
                        BackstageContentControl.CreateTile(this, nameof(UpeItemClick), "Wyślij do ogłoszenia", "Przekaż akt prawny do ogłoszenia w dzienniku urzędowym."));
                }
                return contentControl;
            }
        }

        public void RefreshContent()
        {
        }
    }
}
