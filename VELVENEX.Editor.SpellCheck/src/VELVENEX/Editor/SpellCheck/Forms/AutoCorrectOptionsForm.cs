/*
 * Loads autocorrect settings from a file into a dialog and writes edited ones back. The
 * constructor copies the controller's two flags into the check boxes and its items into a
 * three-column grid. Save reads them back out, drops empty rows and hands the result to the same
 * controller, which writes the file. Nothing in this class calls Save, so the caller must call it
 * after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Common.SpellCheck;

namespace VELVENEX.Editor.SpellCheck.Forms
{
    /// <summary>
    /// Edits the autocorrect settings of a file: whether autocorrection is on, whether spell-checker suggestions are
    /// used, and the list of texts with their replacements. Save writes what the dialog shows back to the file.
    /// </summary>
    public class AutoCorrectOptionsForm : XtraForm
    {
        private readonly AutoCorrectController controller;
        private readonly CheckEdit chkEnabled = new CheckEdit();
        private readonly CheckEdit chkUseSpellChecker = new CheckEdit();
        private readonly DataGridView gridItems = new DataGridView();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public AutoCorrectOptionsForm(string fileName)
        {
            // The explicit cast throws InvalidCastException if Create returns an object of any
            // other type.
            controller = (AutoCorrectController)AutoCorrectController.Create(fileName);
            // This must run before the rows are filled, because Rows.Add with three values needs
            // the three columns to exist.
            InitializeComponent();
            chkEnabled.Checked = controller.Enabled;
            chkUseSpellChecker.Checked = controller.UseSpellCheckerSuggestions;
            foreach (var item in controller.Items)
            {
                gridItems.Rows.Add(item.Text, item.ReplaceWith, item.IsBold);
            }
        }

        /// <summary>
        /// Everything keeps a 12-pixel margin on a 480-wide client. The grid is 456 wide (480 −
        /// 2·12), Cancel ends at 393 + 75 = 468, and OK ends at 387, 6 pixels before Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Opcje autokorekty";
            ClientSize = new Size(480, 400);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            chkEnabled.Properties.Caption = "Włącz autokorektę";
            chkEnabled.SetBounds(12, 12, 456, 20);
            chkUseSpellChecker.Properties.Caption = "Używaj podpowiedzi sprawdzania pisowni";
            chkUseSpellChecker.SetBounds(12, 38, 456, 20);

            gridItems.SetBounds(12, 66, 456, 288);
            gridItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "Text", HeaderText = "Tekst" });
            gridItems.Columns.Add(new DataGridViewTextBoxColumn { Name = "ReplaceWith", HeaderText = "Zamień na" });
            gridItems.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsBold", HeaderText = "Pogrubienie", FillWeight = 40 });

            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(312, 364, 75, 25);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Anuluj";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(393, 364, 75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { chkEnabled, chkUseSpellChecker, gridItems, btnOk, btnCancel });
        }

        /// <summary>
        /// Hands the settings and the rows with a text to the controller and writes its file; a row without a
        /// replacement keeps an empty one.
        /// </summary>
        public void Save()
        {
            var items = new List<IAutoCorrectItem>();
            foreach (DataGridViewRow row in gridItems.Rows)
            {
                if (row.IsNewRow) continue;
                string text = Convert.ToString(row.Cells["Text"].Value);
                if (string.IsNullOrEmpty(text)) continue;
                items.Add(new AutoCorrectItem
                {
                    Text = text,
                    ReplaceWith = Convert.ToString(row.Cells["ReplaceWith"].Value),
                    IsBold = Convert.ToBoolean(row.Cells["IsBold"].Value ?? false)
                });
            }
            controller.Enabled = chkEnabled.Checked;
            controller.UseSpellCheckerSuggestions = chkUseSpellChecker.Checked;
            controller.SetItems(items);
            controller.Save();
        }
    }
}
