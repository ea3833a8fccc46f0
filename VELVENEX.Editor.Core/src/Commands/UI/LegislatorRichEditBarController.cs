using System;
using System.ComponentModel;
using DevExpress.XtraRichEdit;

namespace Legislator.Editor.Services.Commands.UI
{
    /// <summary>
    /// Wiąże elementy wstęgi z aktywnym edytorem okna: okno podaje edytor wybranej zakładki
    /// (<see cref="RichEditControl"/>), a elementy dostają zmianę miejsca w tekście i odświeżenie stanu.
    /// </summary>
    public class LegislatorRichEditBarController : Component
    {
        private RichEditControl richEditControl;

        /// <summary>
        /// The caret moved or another editor became active.
        /// </summary>
        public event EventHandler ContentPlaceChanged;

        /// <summary>
        /// The items should refresh their state.
        /// </summary>
        public event EventHandler UpdateUI;

        public LegislatorRichEditBarController()
        {
        }

        public LegislatorRichEditBarController(IContainer container)
        {
            container.Add(this);
        }

        public RichEditControl RichEditControl
        {
            get { return this.richEditControl; }
            set
            {
                if (this.richEditControl != null)
                {
                    this.richEditControl.SelectionChanged -= this.OnContentPlaceChanged;
                }
                this.richEditControl = value;
                if (this.richEditControl != null)
                {
                    this.richEditControl.SelectionChanged += this.OnContentPlaceChanged;
                }
                this.OnContentPlaceChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the items to refresh their state (the window's timer calls it).
        /// </summary>
        public void OnUpdateUI()
        {
            this.UpdateUI?.Invoke(this, EventArgs.Empty);
        }

        private void OnContentPlaceChanged(object sender, EventArgs e)
        {
            this.ContentPlaceChanged?.Invoke(this, e);
            this.OnUpdateUI();
        }
    }
}
