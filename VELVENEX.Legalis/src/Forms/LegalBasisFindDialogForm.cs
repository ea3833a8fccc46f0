/*
 * Searches acts by title as of the given date and lists the hits. On OK it fetches the chosen act
 * for the same date and stores it with the trimmed units text. OK stays disabled until a row is
 * selected. A failed search or fetch shows the exception message in a warning box and leaves the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVENEX.Legalis.Controllers;

namespace VELVENEX.Legalis.Forms
{
    /// <summary>
    /// Finds an act by title in the legal information system and lets the user name its units; OK
    /// fetches the act as in force on the document date into Result.
    /// </summary>
    public class LegalBasisFindDialogForm : Form
    {
        private readonly CurrentLegalRegulationsControllerSingleton controller;
        /// <summary>
        /// Passed to both SearchByTitle and GetProduct, so the search and the fetched act refer to
        /// the same date.
        /// </summary>
        private readonly DateTime date;
        private readonly TextBox txtTitle = new TextBox { Dock = DockStyle.Fill };
        private readonly Button btnSearch = new Button { Text = "Szukaj", Dock = DockStyle.Right };
        private readonly LegalisSearchResultsControl results = new LegalisSearchResultsControl { Dock = DockStyle.Fill };
        private readonly TextBox txtArticle = new TextBox { Dock = DockStyle.Fill };
        private readonly Button btnOk = new Button { Text = "OK", Dock = DockStyle.Right, Enabled = false };
        private readonly Button btnCancel = new Button { Text = "Anuluj", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };

        public LegalBasisFindDialogForm(CurrentLegalRegulationsControllerSingleton controller, DateTime date)
        {
            this.controller = controller;
            this.date = date;
            Text = "Wyszukaj podstawę prawną";
            Size = new Size(700, 450);
            StartPosition = FormStartPosition.CenterParent;

            var top = new Panel { Dock = DockStyle.Top, Height = 26 };
            top.Controls.Add(txtTitle);
            top.Controls.Add(btnSearch);
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            bottom.Controls.Add(txtArticle);
            bottom.Controls.Add(new Label { Text = "Jednostki (np. art. 18 ust. 2):", Dock = DockStyle.Left, Width = 170, TextAlign = ContentAlignment.MiddleLeft });
            bottom.Controls.Add(btnOk);
            bottom.Controls.Add(btnCancel);
            // The fill control is added before the docked panels so that the panels take the top
            // and bottom edges first and the list fills what remains.
            Controls.Add(results);
            Controls.Add(top);
            Controls.Add(bottom);
            // Enter in the dialog runs a search, not OK; OK needs an explicit click.
            AcceptButton = btnSearch;
            CancelButton = btnCancel;

            btnSearch.Click += BtnSearch_Click;
            btnOk.Click += BtnOk_Click;
            // Re-evaluated on every selection change, including when LoadData clears the list.
            results.SelectedActChanged += (s, e) => btnOk.Enabled = results.SelectedAct != null;
        }

        public LegalBasisFindDialogFormResult Result { get; private set; }

        private async void BtnSearch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only title does not trigger a search.
            if (txtTitle.Text.Trim().Length == 0)
            {
                return;
            }
            // Disabled while awaiting, so a second click cannot start an overlapping search.
            btnSearch.Enabled = false;
            try
            {
                results.LoadData(await controller.SearchByTitle(txtTitle.Text.Trim(), date));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                btnSearch.Enabled = true;
            }
        }

        private async void BtnOk_Click(object sender, EventArgs e)
        {
            var act = results.SelectedAct;
            if (act == null)
            {
                return;
            }
            // Blocks repeated clicks during the fetch; it is re-enabled only on failure, because
            // success closes the dialog.
            btnOk.Enabled = false;
            try
            {
                // If GetProduct throws, the assignment to Result never happens, so Result stays as
                // it was.
                Result = new LegalBasisFindDialogFormResult
                {
                    ArticleString = txtArticle.Text.Trim(),
                    Product = await controller.GetProduct(act.SolmerenSipId, date)
                };
                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnOk.Enabled = true;
            }
        }
    }
}
