/*
 * Shows a dialog that adds a councillor under a parent element of the organizational structure
 * tree, or edits an existing one. The static Add and Update methods pick the constructor and set
 * add or update mode on the base form. In update mode, Setup loads the councillor and fills the
 * fields. OnCommit or OnUpdate then send the edited values through the organizational-structure
 * service proxy, store the returned tree element preview, raise CouncillorAdded or
 * CouncillorUpdated and close the dialog. A failed service result shows its message as a warning
 * and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    public partial class EditCouncillorForm : EditTreeElementPersonForm
    {
        /// <summary>
        /// Passes no tree element and add mode to the base form.
        /// </summary>
        private EditCouncillorForm() : base(null, false)
        {
            InitializeComponent();
        }

        private EditCouncillorForm(OrganizationalStructureTreeElement treeElement, bool isUpdate) :
            base(treeElement, isUpdate)
        {
            InitializeComponent();

            // Starts with an empty person label instead of the designer text.
            this.lblPerson.Text = string.Empty;
        }

        /// <summary>
        /// Update mode with no tree element, so Setup uses this councillor as given and does not
        /// load one by element id.
        /// </summary>
        private EditCouncillorForm(CouncillorPreview councillor) : base (null, true)
        {
            InitializeComponent();

            Councillor = councillor;
        }

        internal static EditCouncillorForm Update(OrganizationalStructureTreeElement treeElement)
        {
            return new EditCouncillorForm(treeElement, true);
        }

        internal static EditCouncillorForm Update(CouncillorPreview councillor)
        {
            return new EditCouncillorForm(councillor);
        }

        /// <summary>
        /// The parent becomes TreeElement, and OnCommit sends its Tag.Id as the ParentId of the new
        /// element.
        /// </summary>
        internal static EditCouncillorForm Add(OrganizationalStructureTreeElement parent)
        {
            return new EditCouncillorForm(parent, false);
        }

        protected override void OnCommit()
        {
            if (IsValid())
            {
                // Votes stays null for an empty box, while text such as "1200" becomes 1200.
                var councillor = new CouncillorPreview
                {
                    PersonId = Person.Id,
                    ElectoralDistrictId = this.txtElectoralDistrictId.Text,
                    Votes = !String.IsNullOrEmpty(this.txtVoters.Text) ? (int?)this.txtVoters.Text.ToInt() : null,
                    FirstName = Person.FirstName,
                    LastName = Person.LastName
                };

                // When adding, the validity dates go on the tree element, whereas OnUpdate puts
                // them on the councillor itself.
                var treeElement = new TreeElementPreview
                {
                    ValidFrom = ValidFrom,
                    ValidTo = ValidTo,
                    Type = OrganizationalStructureElementType.Councillor,
                    ParentId = TreeElement.Tag.Id
                };

                var result = OrganizationalStructureServiceProxy.Instance.CreateCouncillor(councillor,
                                                                                           treeElement);
                if (result.Success)
                {
                    DialogResult = DialogResult.OK;
                    TreeElementPreview = result.Value;

                    if (CouncillorAdded != null)
                        CouncillorAdded(this, new Solmeren.CommonClasses.EventArgs<int>(result.Value.ElementId.Value));
                    Close();
                }
                else
                    VelvenexMessageBox.ShowWarning(result.Message);
            }
        }

        protected override void OnUpdate()
        {
            if (IsValid())
            {
                CouncillorPreview councillor = new CouncillorPreview
                {
                    Id = Councillor.Id,
                    PersonId = Person.Id,
                    ElectoralDistrictId = this.txtElectoralDistrictId.Text,
                    Votes = !String.IsNullOrEmpty(this.txtVoters.Text) ? (int?)this.txtVoters.Text.ToInt() : null,
                    ValidFrom = ValidFrom,
                    ValidTo = ValidTo,
                    FirstName = Person.FirstName,
                    LastName = Person.LastName
                };

                var treeElementPreviewResult = OrganizationalStructureServiceProxy.Instance.UpdateCouncillor(councillor);
                if (treeElementPreviewResult.Success)
                {
                    DialogResult = DialogResult.OK;
                    TreeElementPreview = treeElementPreviewResult.Value;

                    // Reads the councillor again so that Councillor and the event carry the saved
                    // values; if this read fails, CouncillorUpdated is not raised, but the dialog
                    // still closes.
                    var result = OrganizationalStructureServiceProxy.Instance.GetCouncillor(
                        Councillor.Id);
                    if (result.Success)
                    {
                        Councillor = result.Value;

                        if (CouncillorUpdated != null)
                            CouncillorUpdated(this, new Solmeren.CommonClasses.EventArgs<CouncillorPreview>(Councillor));
                    }
                    Close();
                }
                else
                    VelvenexMessageBox.ShowWarning(treeElementPreviewResult.Message);
            }
        }

        protected override void Setup()
        {
            if (IsUpdate)
            {
                if (Councillor == null && TreeElement != null)
                {
                    // Opened from the tree, the councillor is loaded by the element's ElementId;
                    // if that fails, Setup returns early and the fields stay empty.
                    var result = OrganizationalStructureServiceProxy.Instance.GetCouncillor(
                        TreeElement.Tag.ElementId.Value);
                    if (result.Success && result.Value != null)
                        Councillor = result.Value;
                    else
                        return;

                    // Passes the councillor's person id to the Setup overload before the fields
                    // below are filled.
                    Setup(Councillor.PersonId);
                }
                else if (Councillor != null)
                    Setup(Councillor.PersonId);

                this.txtElectoralDistrictId.Text = Councillor.ElectoralDistrictId;
                // A missing vote count shows as empty text, which OnCommit and OnUpdate turn back
                // into null.
                this.txtVoters.Text = Councillor.Votes.HasValue ? Councillor.Votes.Value.ToString() : string.Empty;

                ValidFrom = Councillor.ValidFrom;
                ValidTo = Councillor.ValidTo;
            }
        }

        protected override bool IsValid()
        {
            // Adds no checks of its own, so only the base form's validation applies.
            return base.IsValid();
        }
    }
}
