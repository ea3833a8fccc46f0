/*
 * Shows a LegalActToWithdrawControl as a dialog and turns its OK and Cancel clicks into the dialog
 * result. On OK it stores the control's chosen acts in actsToWithdraw. It also replaces, in place,
 * the contents of the list the caller passed in with the control's tree selection. The caller
 * therefore reads both after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.OfficeMailbox.Forms.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Okno wyboru wysłanych wcześniej aktów do wycofania (drzewo spraw UPE z ich załącznikami).
    /// </summary>
    public class LegalActInfoWithdrawForm : XtraForm
    {
        private readonly LegalActToWithdrawControl control;
        /// <summary>
        /// Holds the caller's own list, not a copy, so the Clear and AddRange in the OK handler
        /// change what the caller sees; on Cancel the list is left as it was.
        /// </summary>
        private readonly List<RequestAttachment> selectedOnTree;

        /// <summary>
        /// Akty wybrane do wycofania, wypełniane po zatwierdzeniu okna.
        /// </summary>
        internal List<ILegalActInfo> actsToWithdraw = new List<ILegalActInfo>();

        public LegalActInfoWithdrawForm(IMasterPresenter master, List<RequestAttachment> selectedActs)
        {
            selectedOnTree = selectedActs;
            control = new LegalActToWithdrawControl { Dock = DockStyle.Fill };
            control.OkClick += (s, e) =>
            {
                actsToWithdraw = control.GetSelectedAct();
                // Cleared first so the list ends up holding exactly the tree selection, with no
                // entries left over from the initial selection.
                selectedOnTree.Clear();
                selectedOnTree.AddRange(control.GetSelectedActOnTree());
                DialogResult = DialogResult.OK;
            };
            control.CancelClick += (s, e) => DialogResult = DialogResult.Cancel;
            Controls.Add(control);
            // Runs after the control is added to the form and receives the same list that OK later
            // rewrites.
            control.Initialize(master, selectedActs);
            ClientSize = new Size(720, 480);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wybierz akty do wycofania";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs on every close path, OK, Cancel or the window's close box, before the base
            // class raises FormClosing.
            control.Close();
            base.OnFormClosing(e);
        }
    }
}
