/*
 * A settings panel for one attachment being imported. The constructor shows the attachment's name
 * in a check box and, when the attachment is an Attachment, lists three budget years with those in
 * its YearFrom to YearTo range ticked. Event handlers write user changes straight back to the
 * attachment: the check box sets Import and enables the other controls, the combo sets
 * ImportInsertPlace, and ticking years sets ImportYears. Callers can also read the same choices
 * through the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject;
using DevExpress.XtraEditors.Controls;

namespace VELVENEX.Editor.Import.Budget.Forms
{
    public partial class ImportAttachmentSettings : DevExpress.XtraEditors.XtraUserControl
    {

        #region Settings


        /// <summary>
        /// The attachment passed to the constructor; the handlers change it in place, so the caller
        /// sees edits without reading them back.
        /// </summary>
        AttachmentBase attachment;

        #endregion

        #region Properties

        public AttachmentBase Attachment
        {
            get
            {
                return attachment;
            }
        }

        public bool AttachmentImport
        {
            get { return checkAttachmentTitle.Checked; }
        }

        public string AttachmentTitle
        {
            get { return checkAttachmentTitle.Text; }
            set { checkAttachmentTitle.Text = value; }
        }

        public AttachmentInsertPlace AttachmentPlace
        {
            get
            {
                // Index 0 is "jako załącznik" and maps to ATTACHMENT; any other index, including
                // -1 when nothing is selected, maps to DOCUMENT.
                return (comboAttachmentPlace.SelectedIndex == 0) ? AttachmentInsertPlace.ATTACHMENT : AttachmentInsertPlace.DOCUMENT;
            }
        }

        /// <summary>
        /// Reflects only whether the year panel is shown; the constructor sets it true exactly when
        /// the attachment is an Attachment.
        /// </summary>
        public bool AttachmentWPFPRoject
        {
            get { return panelWPFProject.Visible; }
            set { panelWPFProject.Visible = value; }
        }

        #endregion

        #region Functions

        public void SetWPFProjectYears(int[] years, int[] selectedYears)
        {
            // Array.Sort reorders the caller's array in place. Each year is ticked when
            // selectedYears contains it, and items are appended, so a second call adds the years
            // again.
            Array.Sort(years);
            foreach (int year in years)
            {
                checkedListWPFProjectImportedYears.Items.Add(year, selectedYears.Contains(year));
            }
        }

        public int[] GetSelectedWPFPRojectYears()
        {
            List<int> selectedYears = new List<int>();
            foreach (CheckedListBoxItem item in checkedListWPFProjectImportedYears.CheckedItems)
            {
                // The CheckState test keeps only fully checked items; the result follows list
                // order, which is ascending after SetWPFProjectYears.
                if (item.CheckState == CheckState.Checked)
                {
                    selectedYears.Add((int)item.Value);
                }
            }
            return selectedYears.ToArray();
        }

        public void UpdateControls()
        {
            // Runs the year handler with null arguments, which it does not use, to push the
            // current ticks into ImportYears without a user click.
            checkedListWPFProjectImportedYears_ItemCheck(null, null);
        }

        #endregion

        #region Events

        public ImportAttachmentSettings(AttachmentBase attachment) : base()
        {
            InitializeComponent();

            this.Dock = DockStyle.Top;
            this.attachment = attachment;

            checkAttachmentTitle.Text = attachment.DisplayName;
            panelWPFProject.Visible = (attachment is Attachment);

            if (attachment is Attachment)
            {
                Attachment att = (Attachment)attachment;
                List<int> selectedYears = new List<int>();
                // Both ends are inclusive: YearFrom 2011 and YearTo 2012 select 2011 and 2012,
                // while YearFrom above YearTo selects none.
                for (int i = att.YearFrom; i <= att.YearTo; i++)
                {
                    selectedYears.Add(i);
                }
                
                // The years offered are the plan's BudgetYear and the next two. With BudgetYear
                // 2011 the list is 2011, 2012 and 2013, and a range of 2012 to 2014 ticks only
                // 2012 and 2013, since 2014 is not offered.
                List<int> availableYears = new List<int>();
                availableYears.Add(attachment.PlanningDocument.Header.BudgetYear);
                availableYears.Add(attachment.PlanningDocument.Header.BudgetYear + 1);
                availableYears.Add(attachment.PlanningDocument.Header.BudgetYear + 2);

                SetWPFProjectYears(availableYears.ToArray(), selectedYears.ToArray());
            }

            // registr to events 
            checkAttachmentTitle.CheckedChanged += new EventHandler(checkAttachmentTitle_CheckedChanged);
            // These two handlers are hooked only at the end, so none of the setup above passes
            // through them.
            comboAttachmentPlace.SelectedIndexChanged += new EventHandler(comboAttachmentPlace_SelectedIndexChanged);
        }

        void checkAttachmentTitle_CheckedChanged(object sender, EventArgs e)
        {
            attachment.Import = checkAttachmentTitle.Checked;
            // Unticking disables the whole inner panel, and with it the place combo and the year
            // list, but their values are left as they are.
            panelControls.Enabled = checkAttachmentTitle.Checked;
        }

        void comboAttachmentPlace_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast directly, so the item order in the combo must match the numeric
            // order of AttachmentInsertPlace.
            attachment.ImportInsertPlace = (AttachmentInsertPlace)comboAttachmentPlace.SelectedIndex;
        }

        void checkedListWPFProjectImportedYears_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // For any other attachment type the handler does nothing.
            Attachment att = attachment as Attachment;
            if (att != null)
            {
                att.ImportYears = GetSelectedWPFPRojectYears();
            }
        }

        #endregion
    }
}
