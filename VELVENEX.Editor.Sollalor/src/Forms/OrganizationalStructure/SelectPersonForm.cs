/*
 * Loads every person from the organizational structure service into a grid and lets the user pick
 * one, either by double-clicking a row or by creating a new person in EditPersonForm. Either way,
 * the result is put in Person and the dialog closes with OK. The per-row edit and delete buttons
 * change the persons list in place, since it is the grid's data source, and then raise
 * PersonUpdated or PersonRemoved so the owner can mirror the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    public class SelectPersonForm : XtraForm
    {
        /// <summary>
        /// Bound directly as the grid's DataSource, so rows are changed by editing this list and
        /// then calling RefreshDataSource.
        /// </summary>
        private List<Person> persons;

        private IContainer components;
        private Panel panel2;
        private SimpleButton btnCancel;
        private Panel pnlTopMenu;
        private SimpleButton btnAdd;
        private FlowLayoutPanel flowLayoutPanel1;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn gcFirstName;
        private GridColumn gcLastName;
        private GridColumn gcPersonalId;
        private GridColumn gcEmail;
        private GridColumn gcPhone;
        private GridColumn gcEdit;
        private GridColumn gcDelete;
        private RepositoryItemButtonEdit btnEdit;
        private RepositoryItemButtonEdit btnDelete;

        /// <summary>
        /// Osoba pobrana z formularza
        /// </summary>
        public Person Person { get; private set; }

        /// <summary>
        /// Raised only after the matching entry in persons has been replaced and the grid
        /// refreshed.
        /// </summary>
        public event EventHandler<EventArgs<Person>> PersonUpdated;
        public event EventHandler<EventArgs<Person>> PersonRemoved;

        internal SelectPersonForm()
        {
            InitializeComponent();
            Setup();
        }

        private void Setup()
        {
            var getPersonsResult = OrganizationalStructureServiceProxy.Instance.GetPersons();

            // On failure a warning is shown and the grid is left with no data source.
            if (!getPersonsResult.Success)
            {
                VelvenexMessageBox.ShowWarning(getPersonsResult.Message);
                return;
            }

            persons = getPersonsResult.Value.ToList();

            gridControl.DataSource = persons;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var form = new EditPersonForm();
            var result = form.ShowDialog();

            if (result == DialogResult.OK)
            {
                Person = form.Person;

                // The caller reads Person only after seeing OK, so Person is set before the dialog
                // result.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            var person = gridView.GetSelectedItem<Person>();

            // A null result means no row is selected, and the dialog stays open.
            if (person != null)
            {
                Person = person;

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var person = gridView.GetSelectedItem<Person>();

            if (person != null)
            {
                var editPersonForm = new EditPersonForm(person);
                // The edit dialog's own result is ignored, and changes come back only through this
                // event.
                editPersonForm.Updated += editPersonForm_Updated;

                editPersonForm.ShowDialog();
            }
        }

        void editPersonForm_Updated(object sender, EventArgs<Person> e)
        {
            foreach (var p in persons)
            {
                // The list entry is found by Id because the edited entity can be a different
                // instance from the row shown in the grid.
                if (p.Id == e.Entity.Id)
                {

                    persons[persons.IndexOf(p)] = e.Entity;
                    gridControl.RefreshDataSource();
                    gridView.RefreshData();

                    if (PersonUpdated != null)
                    {
                        PersonUpdated(this, e);
                    }

                    // Leaving the loop right after replacing an element matters, because a List
                    // enumerator throws on its next MoveNext once the list has been modified.
                    break;
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var person = gridView.GetSelectedItem<Person>();

            if (person != null)
            {
                var message = string.Format("Czy usunąć osobę: {0} {1}?", person.FirstName, person.LastName);

                // Any answer other than Yes cancels, so nothing is sent to the service.
                var dialogResult = VelvenexMessageBox.ShowQuestion(message);

                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }

                // The server deletion comes first, and the local list and grid change only if it
                // succeeds.
                var deletePersonResult = OrganizationalStructureServiceProxy.Instance.DeletePerson(person.Id);

                if (!deletePersonResult.Success)
                {
                    VelvenexMessageBox.ShowWarning(deletePersonResult.Message);
                    return;
                }

                persons.RemoveAt(persons.IndexOf(person));
                gridControl.RefreshDataSource();
                gridView.RefreshData();

                if (PersonRemoved != null)
                {
                    PersonRemoved(this, new EventArgs<Person>(person));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top panel with the Add button, a grid filling the middle, and a bottom panel
        /// with Cancel. Cancel is the form's CancelButton, so Esc closes the form. Edit and delete
        /// are 27-pixel glyph button columns wired to their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SelectPersonForm));
            var editButtonAppearance = new SerializableAppearanceObject();
            var deleteButtonAppearance = new SerializableAppearanceObject();
            panel2 = new Panel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnCancel = new SimpleButton();
            pnlTopMenu = new Panel();
            btnAdd = new SimpleButton();
            gridControl = new GridControl();
            gridView = new GridView();
            gcFirstName = new GridColumn();
            gcLastName = new GridColumn();
            gcPersonalId = new GridColumn();
            gcEmail = new GridColumn();
            gcPhone = new GridColumn();
            gcEdit = new GridColumn();
            btnEdit = new RepositoryItemButtonEdit();
            gcDelete = new GridColumn();
            btnDelete = new RepositoryItemButtonEdit();
            panel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            pnlTopMenu.SuspendLayout();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)btnEdit).BeginInit();
            ((ISupportInitialize)btnDelete).BeginInit();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(flowLayoutPanel1);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 364);
            panel2.Name = "panel2";
            panel2.Size = new Size(576, 37);
            panel2.TabIndex = 9;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnCancel);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new Padding(5, 5, 0, 0);
            flowLayoutPanel1.Size = new Size(576, 37);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(493, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Anuluj";
            btnCancel.Click += btnCancel_Click;
            // 
            // pnlTopMenu
            // 
            pnlTopMenu.BackgroundImage = (Image)resources.GetObject("pnlTopMenu.BackgroundImage");
            pnlTopMenu.Controls.Add(btnAdd);
            pnlTopMenu.Dock = DockStyle.Top;
            pnlTopMenu.Location = new Point(0, 0);
            pnlTopMenu.Name = "pnlTopMenu";
            pnlTopMenu.Size = new Size(576, 36);
            pnlTopMenu.TabIndex = 28;
            // 
            // btnAdd
            // 
            btnAdd.Image = (Image)resources.GetObject("btnAdd.Image");
            btnAdd.Location = new Point(10, 7);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(79, 23);
            btnAdd.TabIndex = 2;
            btnAdd.Text = "Dodaj";
            btnAdd.Click += btnAdd_Click;
            // 
            // gridControl
            // 
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(0, 36);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl";
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { btnEdit, btnDelete });
            gridControl.Size = new Size(576, 328);
            gridControl.TabIndex = 29;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridView.Columns.AddRange(new GridColumn[] { gcFirstName, gcLastName, gcPersonalId, gcEmail, gcPhone, gcEdit, gcDelete });
            gridView.GridControl = gridControl;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            gridView.OptionsDetail.EnableMasterViewMode = false;
            gridView.OptionsDetail.ShowDetailTabs = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsView.ShowDetailButtons = false;
            gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.RowHeight = 20;
            gridView.RowSeparatorHeight = 2;
            gridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridView.DoubleClick += gridView_DoubleClick;
            // 
            // gcFirstName
            // 
            gcFirstName.Caption = "Imię";
            gcFirstName.FieldName = "FirstName";
            gcFirstName.Name = "gcFirstName";
            gcFirstName.OptionsColumn.AllowEdit = false;
            gcFirstName.OptionsColumn.ReadOnly = true;
            gcFirstName.Visible = true;
            gcFirstName.VisibleIndex = 0;
            // 
            // gcLastName
            // 
            gcLastName.Caption = "Nazwisko";
            gcLastName.FieldName = "LastName";
            gcLastName.Name = "gcLastName";
            gcLastName.OptionsColumn.AllowEdit = false;
            gcLastName.OptionsColumn.ReadOnly = true;
            gcLastName.Visible = true;
            gcLastName.VisibleIndex = 1;
            // 
            // gcPersonalId
            // 
            gcPersonalId.Caption = "PESEL";
            gcPersonalId.FieldName = "PersonalId";
            gcPersonalId.Name = "gcPersonalId";
            gcPersonalId.OptionsColumn.AllowEdit = false;
            gcPersonalId.OptionsColumn.ReadOnly = true;
            gcPersonalId.Visible = true;
            gcPersonalId.VisibleIndex = 2;
            // 
            // gcEmail
            // 
            gcEmail.Caption = "E-mail";
            gcEmail.FieldName = "Email";
            gcEmail.Name = "gcEmail";
            gcEmail.OptionsColumn.AllowEdit = false;
            gcEmail.OptionsColumn.ReadOnly = true;
            gcEmail.Visible = true;
            gcEmail.VisibleIndex = 3;
            // 
            // gcPhone
            // 
            gcPhone.Caption = "Telefon";
            gcPhone.FieldName = "Phone";
            gcPhone.Name = "gcPhone";
            gcPhone.OptionsColumn.AllowEdit = false;
            gcPhone.OptionsColumn.ReadOnly = true;
            gcPhone.Visible = true;
            gcPhone.VisibleIndex = 4;
            // 
            // gcEdit
            // 
            gcEdit.ColumnEdit = btnEdit;
            gcEdit.MaxWidth = 27;
            gcEdit.MinWidth = 27;
            gcEdit.Name = "gcEdit";
            gcEdit.Visible = true;
            gcEdit.VisibleIndex = 5;
            gcEdit.Width = 27;
            // 
            // btnEdit
            // 
            btnEdit.AutoHeight = false;
            btnEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            btnEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, (Image)resources.GetObject("btnEdit.Buttons"), new KeyShortcut(Keys.None), editButtonAppearance, "", null, null, true)});
            btnEdit.Name = "btnEdit";
            btnEdit.Click += btnEdit_Click;
            // 
            // gcDelete
            // 
            gcDelete.ColumnEdit = btnDelete;
            gcDelete.MaxWidth = 27;
            gcDelete.MinWidth = 27;
            gcDelete.Name = "gcDelete";
            gcDelete.Visible = true;
            gcDelete.VisibleIndex = 6;
            gcDelete.Width = 27;
            // 
            // btnDelete
            // 
            btnDelete.AutoHeight = false;
            btnDelete.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            btnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, (Image)resources.GetObject("btnDelete.Buttons"), new KeyShortcut(Keys.None), deleteButtonAppearance, "", null, null, true)});
            btnDelete.Name = "btnDelete";
            btnDelete.Click += btnDelete_Click;
            // 
            // SelectPersonForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(576, 401);
            Controls.Add(gridControl);
            Controls.Add(pnlTopMenu);
            Controls.Add(panel2);
            MinimizeBox = false;
            Name = "SelectPersonForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wybór osoby";
            panel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            pnlTopMenu.ResumeLayout(false);
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)btnEdit).EndInit();
            ((ISupportInitialize)btnDelete).EndInit();
            ResumeLayout(false);
        }
    }
}
