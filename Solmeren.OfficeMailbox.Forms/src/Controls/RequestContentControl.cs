/*
 * Wizard page that lists legal acts and turns list and button actions into events: adding an act,
 * deleting the selected one and opening one by double-click. The presenter created on load
 * receives this view. The list and the button states are set through write-only properties, and
 * SetRequestMode or SetWithdrawMode only retitle the add button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.CommonClasses;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Strona z listą aktów prawnych wniosku.
    /// </summary>
    public class RequestContentControl : BaseWizardControl, IRequestContentControlView
    {
        private RequestContentControlPresenter presenter;
        private readonly ListBox lbLegalActs;
        private readonly SimpleButton btnAdd, btnRemove;

        public event EventHandler<System.EventArgs> AppendLegalAct;

        public event EventHandler<EventArgs<ILegalActInfo>> DeleteLegalAct;

        public event EventHandler<EventArgs<ILegalActInfo>> LegalActSelected;

        public RequestContentControl()
        {
            // DisplayMember makes each row show the item's DisplayName property.
            lbLegalActs = new ListBox { Location = new Point(16, 16), Size = new Size(420, 300), DisplayMember = "DisplayName" };
            // With no selection, or with an item that is not an ILegalActInfo, the event still
            // fires but carries null.
            lbLegalActs.DoubleClick += (s, e) => { if (LegalActSelected != null) LegalActSelected(this, new EventArgs<ILegalActInfo>(lbLegalActs.SelectedItem as ILegalActInfo)); };
            btnAdd = new SimpleButton { Text = "Dodaj...", Location = new Point(444, 16), Width = 100 };
            btnAdd.Click += (s, e) => { if (AppendLegalAct != null) AppendLegalAct(this, System.EventArgs.Empty); };
            btnRemove = new SimpleButton { Text = "Usuń", Location = new Point(444, 48), Width = 100 };
            btnRemove.Click += (s, e) =>
            {
                var act = lbLegalActs.SelectedItem as ILegalActInfo;
                // Nothing is raised without a selected act or a subscriber. OnValidateInput still
                // runs on every click, so the page re-checks its state after a deletion.
                if (act != null && DeleteLegalAct != null)
                    DeleteLegalAct(this, new EventArgs<ILegalActInfo>(act));
                OnValidateInput();
            };
            Controls.AddRange(new Control[] { lbLegalActs, btnAdd, btnRemove });
        }

        public bool CanAddLegalAct
        {
            set { btnAdd.Enabled = value; }
        }

        public bool CanRemoveLegalAct
        {
            set { btnRemove.Enabled = value; }
        }

        public IEnumerable<ILegalActInfo> LegalActs
        {
            set
            {
                // Each assignment replaces the whole list; null leaves it empty.
                lbLegalActs.Items.Clear();
                if (value != null)
                    foreach (var act in value)
                        lbLegalActs.Items.Add(act);
            }
        }

        public void SetRequestMode()
        {
            btnAdd.Text = "Dodaj...";
        }

        public void SetWithdrawMode()
        {
            btnAdd.Text = "Wybierz akty...";
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is built before base.OnLoad, so it exists by the time the Load event
            // reaches subscribers.
            this.presenter = new RequestContentControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }
    }
}
