/*
 * Links an organizational-structure tree node to a person. The user picks a person through
 * SelectPersonForm, and the label shows that person's first and last name. In update mode Setup
 * loads the linked person by the node's ElementId before base setup runs; in add mode the given
 * node is treated as the parent. On confirm, OnCommit creates a new element and OnUpdate changes
 * the existing one, each sending a TreeElementPreview to the organizational structure service only
 * when a person is selected. On success the returned preview is kept and the dialog closes with
 * OK; otherwise the service's message is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Forms.Common;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.Solmeren.Tools;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;
using EventArgs = Solmeren.CommonClasses.EventArgs;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    public partial class EditTreeElementPersonForm : EditValidationForm, IEditElementForm
    {
        /// <summary>
        /// Holds the preview returned by the service, not the one sent; it stays null until a
        /// create or update succeeds.
        /// </summary>
        public TreeElementPreview TreeElementPreview { get; protected set; }

        /// <summary>
        /// Null until a person is loaded or picked, and set back to null when the selection dialog
        /// reports that person removed.
        /// </summary>
        protected Person Person { get; private set; }

        /// <summary>
        /// Re-raised for every person update reported by a selection dialog opened here, not only
        /// for the selected person.
        /// </summary>
        public event EventHandler<EventArgs<Person>> PersonUpdated;

        internal EditTreeElementPersonForm()
            : base((OrganizationalStructureTreeElement)null, true)
        {
            InitializeComponent();

            // Clears the designer's placeholder text so the label stays empty until a person is
            // set.
            lblPerson.Text = string.Empty;
        }

        protected EditTreeElementPersonForm(OrganizationalStructureTreeElement treeElement, bool isUpdate)
            : base(treeElement, isUpdate)
        {
            InitializeComponent();

            lblPerson.Text = string.Empty;
        }

        /// <summary>
        /// The node passed here is the one being edited; its Tag.ElementId must hold a person id,
        /// which Setup reads.
        /// </summary>
        internal static EditTreeElementPersonForm Update(OrganizationalStructureTreeElement treeElement)
        {
            return new EditTreeElementPersonForm(treeElement, true);
        }

        /// <summary>
        /// The node passed here is the parent; its Tag.Id becomes ParentId of the new element.
        /// </summary>
        internal static EditTreeElementPersonForm Add(OrganizationalStructureTreeElement parent)
        {
            return new EditTreeElementPersonForm(parent, false);
        }

        #region Methods - Protected

        protected override void OnCommit()
        {
            base.OnCommit();

            // IsValid shows its own warning when no person is selected, so the method then just
            // returns and the dialog stays open.
            if (IsValid())
            {
                var treeElementPreview = new TreeElementPreview
                                             {
                                                 ValidFrom = ValidFrom,
                                                 ValidTo = ValidTo,
                                                 Type = OrganizationalStructureElementType.Person,
                                                 ParentId = TreeElement.Tag.Id,
                                                 ElementId = Person.Id,
                                                 DisplayName = GetDisplayName()
                                             };
                var result = OrganizationalStructureServiceProxy.Instance.CreateTreeElement(treeElementPreview);

                if (result.Success)
                {
                    DialogResult = DialogResult.OK;
                    // Stored before Close so a caller reading TreeElementPreview after the dialog
                    // returns sees the service's result.
                    TreeElementPreview = result.Value;
                    Close();
                }
                else
                {
                    VelvenexMessageBox.ShowWarning(result.Message);
                }
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (IsValid())
            {
                // Unlike the create path, this carries the node's own Id and sets no ParentId.
                var treeElementPreview = new TreeElementPreview
                                             {
                                                 Id = TreeElement.Tag.Id,
                                                 ValidFrom = ValidFrom,
                                                 ValidTo = ValidTo,
                                                 Type = OrganizationalStructureElementType.Person,
                                                 DisplayName = GetDisplayName(),
                                                 ElementId = Person.Id
                                             };
                var result = OrganizationalStructureServiceProxy.Instance.UpdateTreeElement(treeElementPreview);

                if (result.Success)
                {
                    DialogResult = DialogResult.OK;
                    TreeElementPreview = result.Value;
                    Close();
                }
                else
                {
                    VelvenexMessageBox.ShowWarning(result.Message);
                }
            }
        }

        protected override void Setup()
        {
            if (IsUpdate)
            {
                // ElementId.Value throws if the node has no element id.
                Setup(TreeElement.Tag.ElementId.Value);
            }

            base.Setup();
        }

        protected void Setup(int personId)
        {
            var resultPerson = OrganizationalStructureServiceProxy.Instance.GetPerson(personId);

            // A failed lookup or a null value leaves Person unset, so a later commit warns that no
            // person is chosen.
            if (resultPerson.Success
                && resultPerson.Value != null)
            {
                Setup(resultPerson.Value);
            }
        }

        /// <summary>
        /// Also used with null to clear the selection; GetDisplayName then gives an empty label.
        /// </summary>
        protected void Setup(Person person)
        {
            Person = person;
            lblPerson.Text = GetDisplayName();
        }

        protected virtual bool IsValid()
        {
            if (Person == null)
            {
                VelvenexMessageBox.ShowWarning("Nie wybrano osoby!");

                return false;
            }

            return true;
        }

        protected string GetDisplayName()
        {
            if (Person != null)
            {
                // For FirstName "A" and LastName "B" this gives "A B".
                return string.Format("{0} {1}", Person.FirstName, Person.LastName);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        private void btnPerson_Click(object sender, System.EventArgs e)
        {
            var selectPersonForm = new SelectPersonForm();
            selectPersonForm.PersonUpdated += selectPersonForm_PersonUpdated;
            selectPersonForm.PersonRemoved += selectPersonForm_PersonRemoved;

            var result = selectPersonForm.ShowDialog();

            // Cancelling keeps the current Person, though the remove and update handlers may
            // already have changed it while the dialog was open.
            if (result == DialogResult.OK)
            {
                Person = selectPersonForm.Person;
                lblPerson.Text = GetDisplayName();
            }
        }

        private void selectPersonForm_PersonRemoved(object sender, EventArgs<Person> e)
        {
            // Matching is by Id, so only removal of the currently selected person clears it.
            if (Person != null && Person.Id == e.Entity.Id)
            {
                Setup((Person)null);
            }
        }

        private void selectPersonForm_PersonUpdated(object sender, EventArgs<Person> e)
        {
            if (Person != null
                && Person.Id == e.Entity.Id)
            {
                Setup(e.Entity);
            }

            // Forwarded whether or not the Ids match, so listeners hear of every edit made in the
            // selection dialog.
            if (PersonUpdated != null)
            {
                PersonUpdated(this, e);
            }
        }

        #region IEditElementForm

        /// <summary>
        /// Explicit interface implementation so IEditElementForm callers get this form's modal
        /// ShowDialog.
        /// </summary>
        DialogResult IEditElementForm.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion
    }
}
