/*
 * Modal dialog for editing a legal act's type, issuing body, date, number, title and files. The
 * constructor builds all controls and only then creates the presenter. On load the form raises
 * LoadDictionaries and SetValues, and button clicks become events. File selection goes through
 * ShowSelectFileForm, and the add button is enabled from two separately set flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Okno metryki aktu prawnego spoza formatu VELVENEX: rodzaj, organ, data, numer, tytuł oraz plik
    /// główny z załącznikami.
    /// </summary>
    public class LegalActInfoForm : XtraForm, ILegalActInfoFormView
    {
        private readonly LegalActInfoFormPresenter presenter;
        private readonly ComboBox cbType, cbBody;
        private readonly DateTimePicker dtDate;
        private readonly TextEdit txtNumber, txtTitle;
        private readonly ListBox lbFiles;
        private readonly SimpleButton btnAddFile, btnRemoveFile;
        /// <summary>
        /// Both flags are kept because each setter recomputes the add button's state from the pair.
        /// </summary>
        private bool canAddMainFile, canAddAttachmentFile;

        public event EventHandler<EventArgs> Submit;
        public event EventHandler<EventArgs> Cancel;
        public event EventHandler<EventArgs> LoadDictionaries;
        public event EventHandler<EventArgs> SetValues;
        public event EventHandler<EventArgs> AddFile;
        public event EventHandler<CommonClasses.EventArgs<List<ILegalActFileInfo>>> RemoveFile;

        public LegalActInfoForm(IOfficeMailboxController controller, NonLapxLegalActInfo legalAct, LegalActsProviderTypes type)
        {
            cbType = AddRow("Rodzaj aktu:", 0, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbBody = AddRow("Organ wydający:", 1, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            dtDate = AddRow("Data:", 2, new DateTimePicker());
            txtNumber = AddRow("Numer:", 3, new TextEdit());
            txtTitle = AddRow("Tytuł:", 4, new TextEdit());
            // MultiExtended lets several files be selected and removed at once; each row shows the
            // item's FileName.
            lbFiles = AddRow("Pliki:", 5, new ListBox { Height = 120, DisplayMember = "FileName", SelectionMode = SelectionMode.MultiExtended });
            btnAddFile = new SimpleButton { Text = "Dodaj plik...", Location = new Point(130, 300) };
            btnAddFile.Click += (s, e) => Raise(AddFile);
            btnRemoveFile = new SimpleButton { Text = "Usuń plik", Location = new Point(215, 300) };
            btnRemoveFile.Click += (s, e) =>
            {
                if (RemoveFile != null)
                    RemoveFile(this, new CommonClasses.EventArgs<List<ILegalActFileInfo>>(lbFiles.SelectedItems.Cast<ILegalActFileInfo>().ToList()));
            };
            var btnOk = new SimpleButton { Text = "OK", Location = new Point(350, 340) };
            // Submit handlers run first; setting DialogResult afterwards closes the modal dialog
            // with OK.
            btnOk.Click += (s, e) => { Raise(Submit); DialogResult = DialogResult.OK; };
            var btnCancel = new SimpleButton { Text = "Anuluj", Location = new Point(435, 340), DialogResult = DialogResult.Cancel };
            btnCancel.Click += (s, e) => Raise(Cancel);
            Controls.AddRange(new Control[] { btnAddFile, btnRemoveFile, btnOk, btnCancel });
            // Pressing Escape clicks btnCancel, so Cancel is raised and the dialog closes with
            // Cancel, just as with the mouse.
            CancelButton = btnCancel;
            ClientSize = new Size(530, 380);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Akt prawny";
            // Created last, so every control exists before the presenter receives the view.
            presenter = new LegalActInfoFormPresenter(this, controller, legalAct);
        }

        /// <summary>
        /// Rows are 30 pixels apart, with each caption 3 pixels below its control. The file list at
        /// row 5 starts at y 162 and, with a height of 120, ends at 282, just above the buttons at
        /// 300.
        /// </summary>
        private T AddRow<T>(string caption, int row, T control) where T : Control
        {
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, 15 + row * 30), AutoSize = true });
            control.Location = new Point(130, 12 + row * 30);
            control.Width = 380;
            Controls.Add(control);
            return control;
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Raise(LoadDictionaries);
            // Dictionaries are loaded before values, so the combo boxes already hold their entries
            // when SetValues selects in them.
            Raise(SetValues);
        }

        /// <summary>
        /// The button is enabled when either flag is true; for example, main false and attachment
        /// true leaves it enabled.
        /// </summary>
        public bool CanAddMainFile { set { canAddMainFile = value; btnAddFile.Enabled = canAddMainFile || canAddAttachmentFile; } }

        public bool CanAddAttachmentFile { set { canAddAttachmentFile = value; btnAddFile.Enabled = canAddMainFile || canAddAttachmentFile; } }

        public string Title { get { return txtTitle.Text; } set { txtTitle.Text = value; } }

        public string Number { get { return txtNumber.Text; } set { txtNumber.Text = value; } }

        public DateTime Date { get { return dtDate.Value; } set { dtDate.Value = value; } }

        public LegislativeBody LegislativeBody
        {
            get { return cbBody.SelectedItem as LegislativeBody; }
            set
            {
                // Matched by NameInNominative because the value can be a different instance from
                // the list entries. An unmatched body is appended and selected, and null clears
                // the selection.
                var item = value == null ? null : cbBody.Items.Cast<LegislativeBody>().FirstOrDefault(b => b.NameInNominative == value.NameInNominative);
                if (value != null && item == null)
                    cbBody.Items.Add(item = value);
                cbBody.SelectedItem = item;
            }
        }

        public LegalActType? Type
        {
            // Unboxes the selected enum value, giving null when nothing is selected.
            get { return cbType.SelectedItem as LegalActType?; }
            set { cbType.SelectedItem = value; }
        }

        public IEnumerable<LegalActType> Types
        {
            set { cbType.Items.Clear(); foreach (var t in value) cbType.Items.Add(t); }
        }

        public IEnumerable<LegislativeBody> LegislativeBodies
        {
            // A null sequence leaves the list empty.
            set { cbBody.Items.Clear(); if (value != null) foreach (var b in value) cbBody.Items.Add(b); }
        }

        public IEnumerable<ILegalActFileInfo> Files
        {
            set { lbFiles.Items.Clear(); foreach (var f in value) lbFiles.Items.Add(f); }
        }

        public IEnumerable<string> ShowSelectFileForm(bool isMultiselect)
        {
            using (var dialog = new OpenFileDialog { Multiselect = isMultiselect, Title = "Wybierz plik aktu prawnego" })
            {
                // Cancelling returns an empty array; a confirmed single selection yields a
                // one-element array.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }

        public void ShowErrorMessage(string message)
        {
            XtraMessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
