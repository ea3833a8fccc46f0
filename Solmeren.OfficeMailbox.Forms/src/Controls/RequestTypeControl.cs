/*
 * Wizard page offering one radio button per request type, built from two parallel arrays. Checking
 * a button raises RequestTypeHasChanged, and double-clicking one raises GoToNext. RequestType maps
 * the checked button back to its WizardTypes value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Strona wyboru typu wniosku.
    /// </summary>
    public class RequestTypeControl : BaseWizardControl, IRequestTypeControlView
    {
        private RequestTypeControlPresenter presenter;
        private readonly RadioButton[] buttons;
        /// <summary>
        /// types[i] and captions[i] describe the same button, so both arrays must keep the same
        /// order and length.
        /// </summary>
        private static readonly WizardTypes[] types = { WizardTypes.Lapx, WizardTypes.NonLapx, WizardTypes.Withdraw, WizardTypes.Sign };
        private static readonly string[] captions = {
            "Wniosek o ogłoszenie aktu prawnego w formacie VELVENEX (*.zipx, *.lapx, *.zip)",
            "Wniosek o ogłoszenie aktu prawnego w innym formacie",
            "Wniosek o wycofanie aktu prawnego",
            "Podpisanie i wysłanie zapisanego wniosku"
        };

        public event EventHandler<EventArgs> GoToNext;

        public event EventHandler<EventArgs> RequestTypeHasChanged;

        public RequestTypeControl()
        {
            buttons = new RadioButton[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                // Buttons are 32 pixels apart: the fourth lands at y = 16 + 3 * 32 = 112.
                buttons[i] = new RadioButton { Text = captions[i], Location = new Point(16, 16 + i * 32), AutoSize = true };
                // CheckedChanged fires on both the old and the new button, so reacting only when
                // Checked avoids a second event. The handlers read the sender rather than i, so
                // the loop variable is never captured.
                buttons[i].CheckedChanged += (s, e) => { if (((RadioButton)s).Checked && RequestTypeHasChanged != null) RequestTypeHasChanged(this, EventArgs.Empty); };
                buttons[i].DoubleClick += (s, e) => { if (GoToNext != null) GoToNext(this, EventArgs.Empty); };
                Controls.Add(buttons[i]);
            }
        }

        public WizardTypes? RequestType
        {
            get
            {
                // Radio buttons sharing this parent exclude each other, so at most one is checked;
                // null means none has been chosen yet.
                for (int i = 0; i < buttons.Length; i++)
                    if (buttons[i].Checked)
                        return types[i];
                return null;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            this.presenter = new RequestTypeControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }
    }
}
