/*
 * Edits one councillor entry in the organizational structure tree, either adding it as a child of
 * a parent element or updating an existing element, depending on which static factory built the
 * form. In update mode Setup loads the current councillor from the service. The user can then pick
 * another one through SelectCouncillorForm, whose add, remove, update and person events are passed
 * on with this form as sender. Saving builds a TreeElementPreview from the chosen councillor and
 * the base form's validity dates and sends it to the service proxy. On success the form closes
 * with OK and exposes the saved element.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Sollalor.Data;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    public partial class EditTreeElementCouncillorForm : EditValidationForm, IEditElementForm
    {
        /// <summary>
        /// Null until a save succeeds; it then holds the element returned by the service, not the
        /// one built locally.
        /// </summary>
        public TreeElementPreview TreeElementPreview { get; protected set; }
        /// <summary>
        /// Null until a councillor is loaded or chosen; IsValid blocks saving while it is null, and
        /// GetDisplayName returns an empty string then.
        /// </summary>
        protected CouncillorPreview Councillor { get; private set; }

        public event EventHandler<Solmeren.CommonClasses.EventArgs<Person>> PersonUpdated;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>> CouncillorUpdated;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>> CouncillorRemoved;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<int>> CouncillorAdded;

        #region Konstruktory
        internal EditTreeElementCouncillorForm()
            : base(null, true)
        {
            InitializeComponent();

            // Clears the designer placeholder text so the label stays blank until a councillor is
            // set.
            lblPerson.Text = string.Empty;
        }

        protected EditTreeElementCouncillorForm(OrganizationalStructureTreeElement treeElement, bool isUpdate)
            : base(treeElement, isUpdate)
        {
            InitializeComponent();

            lblPerson.Text = string.Empty;
        }

        internal static EditTreeElementCouncillorForm Update(OrganizationalStructureTreeElement treeElement)
        {
            return new EditTreeElementCouncillorForm(treeElement, true);
        }

        /// <summary>
        /// The element passed here is the parent: OnCommit sends its Tag.Id as the new element's
        /// ParentId.
        /// </summary>
        internal static EditTreeElementCouncillorForm Add(OrganizationalStructureTreeElement parent)
        {
            return new EditTreeElementCouncillorForm(parent, false);
        }
        #endregion

        #region Operacje na bazie danych
        /// <summary>
        /// base.OnCommit runs first, and nothing is sent while no councillor is chosen; on failure
        /// the form stays open and shows the service message.
        /// </summary>
        protected override void OnCommit()
        {
            base.OnCommit();

            if (IsValid())
            {
                // DisplayName is sent only on create; the update request carries just the id,
                // dates, type and councillor id.
                var tep = new TreeElementPreview
                {
                    ValidFrom = this.ValidFrom,
                    ValidTo = this.ValidTo,
                    Type = OrganizationalStructureElementType.Councillor,
                    ParentId = TreeElement.Tag.Id,
                    ElementId = Councillor.Id,
                    DisplayName = this.GetDisplayName()
                };
                var result = OrganizationalStructureServiceProxy.Instance.CreateTreeElement(tep);
                if (result.Success)
                {
                    this.DialogResult = DialogResult.OK;
                    this.TreeElementPreview = result.Value;
                    this.Close();
                }
                else
                {
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(result.Message);
                }
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (IsValid())
            {
                // Here the edited element's own Tag.Id is the Id, whereas OnCommit uses the same
                // value as the parent id.
                var tep = new TreeElementPreview
                {
                    Id = TreeElement.Tag.Id,
                    ValidFrom = this.ValidFrom,
                    ValidTo = this.ValidTo,
                    Type = OrganizationalStructureElementType.Councillor,
                    ElementId = Councillor.Id
                };

                var result = OrganizationalStructureServiceProxy.Instance.UpdateTreeElement(tep);
                if (result.Success)
                {
                    this.DialogResult = DialogResult.OK;
                    this.TreeElementPreview = result.Value;
                    this.Close();
                }
                else
                {
                    DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(result.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// In update mode the councillor is fetched by the element's ElementId before base.Setup
        /// runs; ElementId.Value throws if it has no value. If the lookup fails or returns null,
        /// Councillor stays null and IsValid then blocks saving.
        /// </summary>
        protected override void Setup()
        {
            if (this.IsUpdate)
            {
                var councillorResult = OrganizationalStructureServiceProxy.Instance.GetCouncillor(TreeElement.Tag.ElementId.Value);
                if (councillorResult.Success && councillorResult.Value != null)
                {
                    Setup(councillorResult.Value);
                }
            }
            base.Setup();
        }

        /// <summary>
        /// Passing null clears the selection and blanks the label, which the removal handler relies
        /// on.
        /// </summary>
        protected void Setup(CouncillorPreview councillor)
        {
            Councillor = councillor;
            lblPerson.Text = GetDisplayName();
        }

        /// <summary>
        /// Shows its own warning, so callers only need the result; derived forms can override it to
        /// add checks.
        /// </summary>
        protected virtual bool IsValid()
        {
            if (Councillor == null)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning("Nie wybrano osoby!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins first and last name with one space, so the label and the saved DisplayName use the
        /// same text.
        /// </summary>
        protected string GetDisplayName()
        {
            if (Councillor != null)
            {
                return string.Format("{0} {1}", Councillor.FirstName, Councillor.LastName);
            }

            return string.Empty;
        }

        private void btnCouncillor_Click(object sender, EventArgs e)
        {
            // The picker gets this TreeElement's validity dates, which in add mode are the
            // parent's; only an OK result replaces the current selection, so cancelling keeps it.
            SelectCouncillorForm form = new SelectCouncillorForm(TreeElement, this.TreeElement.Tag.ValidFrom, this.TreeElement.Tag.ValidTo);
            form.CouncillorAdded += new EventHandler<Solmeren.CommonClasses.EventArgs<int>>(selectCouncillorForm_CouncillorAdded);
            form.CouncillorRemoved += new EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>>(selectCouncillorForm_CouncillorRemoved);
            form.CouncillorUpdated += new EventHandler<Solmeren.CommonClasses.EventArgs<CouncillorPreview>>(selectCouncillorForm_CouncillorUpdated);
            form.PersonUpdated += new EventHandler<Solmeren.CommonClasses.EventArgs<Person>>(selectCouncillorForm_PersonUpdated);
            var result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.Councillor = form.Councillor;
                lblPerson.Text = GetDisplayName();
            }
        }

        /// <summary>
        /// Relays the picker's event with this form as sender, so outside subscribers never need a
        /// reference to the picker.
        /// </summary>
        private void selectCouncillorForm_CouncillorAdded(object sender, Solmeren.CommonClasses.EventArgs<int> e)
        {
            if (CouncillorAdded != null)
            {
                CouncillorAdded(this, e);
            }
        }

        private void selectCouncillorForm_PersonUpdated(object sender, Solmeren.CommonClasses.EventArgs<Person> e)
        {
            if (PersonUpdated != null)
            {
                PersonUpdated(this, e);
            }
        }

        private void selectCouncillorForm_CouncillorUpdated(object sender, Solmeren.CommonClasses.EventArgs<CouncillorPreview> e)
        {
            // When the updated councillor is the one selected here, it is reloaded so the label
            // shows the new name before the event is relayed.
            if (Councillor != null && Councillor.Id == e.Entity.Id)
            {
                this.Setup(e.Entity);
            }
            if (CouncillorUpdated != null)
            {
                CouncillorUpdated(this, e);
            }
        }

        private void selectCouncillorForm_CouncillorRemoved(object sender, Solmeren.CommonClasses.EventArgs<CouncillorPreview> e)
        {
            // When the selected councillor is removed in the picker, the selection is cleared so a
            // deleted councillor cannot be saved.
            if (Councillor != null && Councillor.Id == e.Entity.Id)
            {
                this.Setup(null);
            }
            if (CouncillorRemoved != null)
            {
                CouncillorRemoved(this, e);
            }
        }

        #region IEditElementForm

        /// <summary>
        /// The explicit interface member routes the interface call to the form's own modal
        /// ShowDialog.
        /// </summary>
        DialogResult IEditElementForm.ShowDialog()
        {
            return this.ShowDialog();
        }

        #endregion
    }
}
