/*
 * Shows legal acts in a single-select details list, one row per act with its type description,
 * date, title and publication, and keeps the act object in the row's Tag. LoadData replaces all
 * rows at once. SelectedAct reads the act back from the selected row, and SelectedActChanged
 * forwards the list's own selection event so that callers can read SelectedAct again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using CommonShared.Extensions;
using CommonShared.Models.SIP;

namespace VELVENEX.Legalis
{
    /// <summary>
    /// Lists acts found by title in the legal information system; a double click opens the act's
    /// page.
    /// </summary>
    public class LegalisSearchResultsControl : UserControl
    {
        private readonly ListView list;

        public LegalisSearchResultsControl()
        {
            list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            list.Columns.Add("Rodzaj", 80);
            list.Columns.Add("Data", 80);
            list.Columns.Add("Tytuł", 300);
            list.Columns.Add("Publikacja", 150);
            list.DoubleClick += List_DoubleClick;
            Controls.Add(list);
        }

        /// <summary>
        /// The act of the selected row, or null.
        /// </summary>
        public LegalActSipModel SelectedAct
        {
            // MultiSelect is false, so at most one item is selected and only the first is read; a
            // Tag that is not a LegalActSipModel also yields null.
            get { return list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag as LegalActSipModel : null; }
        }

        public event EventHandler SelectedActChanged
        {
            // Handlers are attached to the inner ListView, so the sender they receive is the list,
            // not this control.
            add { list.SelectedIndexChanged += value; }
            remove { list.SelectedIndexChanged -= value; }
        }

        public void LoadData(List<LegalActSipModel> acts)
        {
            // BeginUpdate/EndUpdate hold back redrawing while rows are added; a null list just
            // leaves the view empty.
            list.BeginUpdate();
            list.Items.Clear();
            if (acts != null)
            {
                foreach (var act in acts)
                {
                    // A missing date gives an empty cell; a date of 5 March 2021 shows as
                    // 2021-03-05.
                    var item = new ListViewItem(new[]
                    {
                        act.Type.GetDescription(),
                        act.Date.HasValue ? act.Date.Value.ToString("yyyy-MM-dd") : string.Empty,
                        act.Title,
                        act.Publication
                    }) { Tag = act };
                    list.Items.Add(item);
                }
            }
            list.EndUpdate();
        }

        private void List_DoubleClick(object sender, EventArgs e)
        {
            var act = SelectedAct;
            // A row whose act has no Link does nothing on double click.
            if (act != null && !string.IsNullOrEmpty(act.Link))
            {
                Process.Start(act.Link);
            }
        }
    }
}
