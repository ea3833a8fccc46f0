using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common;
using VELVENEX.Editor.Sollalor.Data;
using cs = VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure
{
    /// <summary>
    /// The validity dates (ValidFrom, ValidTo, dateValidFrom, dateValidTo) and the shared
    /// pnlContent panel come from EditValidationForm; the designer code only repositions them among
    /// this form's own name and notes fields.
    /// </summary>
    public class EditCommonDescriptionForm : EditValidationForm, IEditElementForm
    {
        #region Components

        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Uwagi.
        /// </summary>
        private LabelControl labelControl3;

        /// <summary>
        /// Nazwa.
        /// </summary>
        private LabelControl labelControl1;

        /// <summary>
        /// Pole memo uwag.
        /// </summary>
        private MemoEdit txtDescription;

        /// <summary>
        /// Pole tekstowe nazwy.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtName;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dateValidFrom
            // 
            this.dateValidFrom.EditValue = null;
            this.dateValidFrom.Location = new System.Drawing.Point(153, 34);
            this.dateValidFrom.TabIndex = 3;
            // 
            // dateValidTo
            // 
            this.dateValidTo.EditValue = null;
            this.dateValidTo.Location = new System.Drawing.Point(153, 60);
            this.dateValidTo.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 37);
            this.labelControl4.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(15, 63);
            this.labelControl5.TabIndex = 4;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.labelControl3);
            this.pnlContent.Controls.Add(this.txtDescription);
            this.pnlContent.Controls.Add(this.labelControl1);
            this.pnlContent.Controls.Add(this.txtName);
            this.pnlContent.Location = new System.Drawing.Point(3, 3);
            this.pnlContent.Size = new System.Drawing.Size(443, 208);
            this.pnlContent.TabIndex = 0;
            this.pnlContent.Controls.SetChildIndex(this.txtName, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl1, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl5, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl4, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidTo, 0);
            this.pnlContent.Controls.SetChildIndex(this.dateValidFrom, 0);
            this.pnlContent.Controls.SetChildIndex(this.txtDescription, 0);
            this.pnlContent.Controls.SetChildIndex(this.labelControl3, 0);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Nazwa:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(153, 8);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.Size = new System.Drawing.Size(282, 20);
            this.txtName.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 88);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(33, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Uwagi:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(14, 107);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(421, 92);
            this.txtDescription.TabIndex = 0;
            // 
            // EditCommonDescriptionForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 251);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCommonDescriptionForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Komórka organizacyjna";
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateValidTo.Properties)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Poles

        /// <summary>
        /// Elemenet pojedynczy UI reprezentowany przez tą formę.
        /// </summary>
        cs.CommonDescription commonDescription;

        /// <summary>
        /// Typ elementu
        /// </summary>
        cs.OrganizationalStructureElementType type;

        #endregion

        #region Properties

        /// <summary>
        /// Pobiera nowy element UI dodany za pośrednictwem tej formy.
        /// </summary>
        public cs.TreeElementPreview TreeElementPreview { get; private set; }

        #endregion

        #region Costructors

        /// <summary>
        /// Passes a null tree element in update mode and never sets type, so the field keeps the
        /// enum's default value and the title stays the designer's "Komórka organizacyjna".
        /// </summary>
        internal EditCommonDescriptionForm()
            : base((OrganizationalStructureTreeElement)null, true)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Private, so instances are only created through the six factories below; each of them
        /// fixes one of the three supported kinds.
        /// </summary>
        EditCommonDescriptionForm(OrganizationalStructureTreeElement treeElement, bool isUpdate, cs.OrganizationalStructureElementType type)
            : base(treeElement, isUpdate)
        {
            InitializeComponent();
            // Must be stored before any load or save, because GetElement, Create and Update all
            // switch on this field.
            this.type = type;
            // dostosowanie do typu komisji lub związku
            if (type == cs.OrganizationalStructureElementType.Commission)
            {
                Text = "Komisja rady";
            }
            else if (type == cs.OrganizationalStructureElementType.Union)
            {
                Text = "Klub radnych";
            }
            else if (type == cs.OrganizationalStructureElementType.CouncilBody)
            {
                // A kind outside the three checked here keeps the designer title.
                Text = "Organ rady";
            }
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// zawierającą informacje o podsemi organizacji.
        /// </summary>
        /// <param name="treeElement">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm UpdateCommission(OrganizationalStructureTreeElement treeElement)
        {
            // Update mode: the passed element is the one being edited, and its Tag.ElementId later
            // identifies it for the service.
            return new EditCommonDescriptionForm(treeElement, true, cs.OrganizationalStructureElementType.Commission);
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// służącej do dodawania nowego podsemiotu organizacji.
        /// </summary>
        /// <param name="parent">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm AddCommission(OrganizationalStructureTreeElement parent)
        {
            // Add mode: the passed element is the future parent, and its Tag.Id becomes ParentId
            // in OnCommit.
            return new EditCommonDescriptionForm(parent, false, cs.OrganizationalStructureElementType.Commission);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// zawierającą informacje o związku komórek organizacji.
        /// </summary>
        /// <param name="treeElement">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm UpdateUnion(OrganizationalStructureTreeElement treeElement)
        {
            return new EditCommonDescriptionForm(treeElement, true, cs.OrganizationalStructureElementType.Union);
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// służącej do dodawania nowego związku komórek.
        /// </summary>
        /// <param name="parent">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm AddUnion(OrganizationalStructureTreeElement parent)
        {
            return new EditCommonDescriptionForm(parent, false, cs.OrganizationalStructureElementType.Union);
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// zawierającą informacje o organie rady.
        /// </summary>
        /// <param name="treeElement">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm UpdateCouncilBody(OrganizationalStructureTreeElement treeElement)
        {
            return new EditCommonDescriptionForm(treeElement, true, cs.OrganizationalStructureElementType.CouncilBody);
        }

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="EditCommonDescriptionForm"/> 
        /// służącej do dodawania nowego organu rady.
        /// </summary>
        /// <param name="parent">Podstawowe informacje o elemencie.</param>
        internal static EditCommonDescriptionForm AddCouncilBody(OrganizationalStructureTreeElement parent)
        {
            return new EditCommonDescriptionForm(parent, false, cs.OrganizationalStructureElementType.CouncilBody);
        }

        /// <summary>
        /// Saves a new element. The base handler runs first, then validation, so an empty name
        /// stops the save before any service call.
        /// </summary>
        protected override void OnCommit()
        {
            base.OnCommit();

            if (IsValid())
            {
                var desc = new cs.CommonDescription
                {
                    Name = txtName.Text,
                    Description = txtDescription.Text
                };
                // Type is left Undefined because the kind is expressed by which Create* proxy
                // method is called. ParentId comes from the tree element passed to an Add*
                // factory.
                var prev = new cs.TreeElementPreview
                {
                    ValidFrom = ValidFrom,
                    ValidTo = ValidTo,
                    Type = cs.OrganizationalStructureElementType.Undefined,
                    ParentId = TreeElement.Tag.Id
                };
                // For a kind outside the three cases, Create returns an error result, which lands
                // in the warning branch below.
                var result = Create(desc, prev);
                if (result.Success)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    // Callers read the new tree node from TreeElementPreview only after
                    // DialogResult is OK; on failure it stays null.
                    TreeElementPreview = result.Value;
                    Close();
                }
                else
                {
                    VelvenexMessageBox.ShowWarning(result.Message);
                }
            }
        }

        /// <summary>
        /// Saves changes to an existing element. Only the Id is taken from the loaded element; the
        /// name and notes come from the text boxes, and the dates are passed to Update separately
        /// rather than inside the entity.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (IsValid())
            {
                // commonDescription is set only when Setup managed to load the element; if loading
                // failed it stays null and the save is refused here.
                if (commonDescription == null)
                {
                    VelvenexMessageBox.ShowWarning("Nie udało się wczytać elementu!");
                    return;
                }
                // A fresh object is sent, so any other fields of the loaded element are not
                // carried into the update.
                var el = new cs.CommonDescription
                {
                    Id = commonDescription.Id,
                    Name = txtName.Text,
                    Description = txtDescription.Text
                };
                var update = Update(el);
                if (update.Success)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    TreeElementPreview = update.Value;
                    Close();
                }
                else
                {
                    VelvenexMessageBox.ShowWarning(update.Message);
                }
            }
        }

        /// <summary>
        /// Inicjuje wartości kontrolek główrnych UI.
        /// </summary>
        protected override void Setup()
        {
            // Only edit mode loads existing data; when loading fails the fields stay empty and a
            // warning is shown here.
            if (IsUpdate)
            {
                // Loading happens only in update mode. GetElement reads ElementId through .Value,
                // so the tree element's ElementId must have a value here or the nullable access
                // throws.
                var element = GetElement();
                // A successful result with a null value counts as a failure too, which leaves
                // commonDescription null so OnUpdate refuses to save.
                if (element.Success && element.Value != null)
                {
                    commonDescription = element.Value;

                    txtName.Text = commonDescription.Name;
                    txtDescription.Text = commonDescription.Description;

                }
                else
                {
                    // Example: if the service succeeds but returns no element, the generic "Nie
                    // udało się wczytać elementu!" is shown; if it reports an error, its own
                    // message is shown instead.
                    VelvenexMessageBox.ShowWarning(element.Success ? "Nie udało się wczytać elementu!" : element.Message);
                }
            }

            // The text boxes are filled before the base Setup runs.
            base.Setup();
        }

        /// <summary>
        /// Pobiera szczegóły elementu drzewa organizacji.
        /// </summary>
        /// <returns>Wynik operacji.</returns>
        private ActionResult<cs.CommonDescription> GetElement()
        {
            // This switch, and the matching ones in Create and Update, must list the same kinds as
            // the constructor and the factories. A new kind needs a case in each, or it falls
            // through to the "Nie odsługiwany element!" error.
            switch (type)
            {
                case cs.OrganizationalStructureElementType.Commission:
                    return VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetCommission(TreeElement.Tag.ElementId.Value);
                case cs.OrganizationalStructureElementType.Union:
                    return VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetUnion(TreeElement.Tag.ElementId.Value);
                case cs.OrganizationalStructureElementType.CouncilBody:
                    return VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetCouncilBody(TreeElement.Tag.ElementId.Value);
                default:
                    return ActionResult<cs.CommonDescription>.CreateError("Nie odsługiwany element!");
            }
        }


        /// <summary>
        /// Metoda wykonująca poszczególne operacje tworzenia elementu.
        /// </summary>
        /// <param name="entity">Element do dodania.</param>
        /// <param name="treeElementPreview">Element drzewa organizacji.</param>
        /// <returns>Wynik inicjujący wykonanie danej operacji.</returns>
        private ActionResult<cs.TreeElementPreview> Create(cs.CommonDescription entity, cs.TreeElementPreview treeElementPreview)
        {
            switch (type)
            {
                case cs.OrganizationalStructureElementType.Commission:
                    var resultCommission = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.CreateCommission(entity, treeElementPreview);
                    return resultCommission;

                case cs.OrganizationalStructureElementType.Union:
                    var resultUnion = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.CreateUnion(entity, treeElementPreview);
                    return resultUnion;

                case cs.OrganizationalStructureElementType.CouncilBody:
                    var resultCouncilBody = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.CreateCouncilBody(entity, treeElementPreview);
                    return resultCouncilBody;
                default:
                    return ActionResult<cs.TreeElementPreview>.CreateError("Nie odsługiwany element!");
            }
        }

        /// <summary>
        /// Metoda wykonująca poszczególne operacje aktualizacji elementu.
        /// </summary>
        /// <param name="entity">Element do aktualizacji.</param>
        /// <returns>Wynik inicjujący wykonanie danej operacji.</returns>
        private ActionResult<cs.TreeElementPreview> Update(cs.CommonDescription entity)
        {
            switch (type)
            {
                case cs.OrganizationalStructureElementType.Commission:
                    // Unlike the create call, the update calls receive the validity dates as
                    // separate arguments next to the entity.
                    var resultCommission = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.UpdateCommission(entity, ValidFrom, ValidTo);
                    return resultCommission;

                case cs.OrganizationalStructureElementType.Union:
                    var resultUnion = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.UpdateUnion(entity, ValidFrom, ValidTo);
                    return resultUnion;
                case cs.OrganizationalStructureElementType.CouncilBody:

                    var resultCouncilBody = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.UpdateCouncilBody(entity, ValidFrom, ValidTo);
                    return resultCouncilBody;
                default:
                    return ActionResult<cs.TreeElementPreview>.CreateError("Nie odsługiwany element!");
            }
        }


        /// <summary>
        /// Określa czy wszystkie wymagane informacje zostały wypełnione.
        /// </summary>
        /// <returns><c>true</c> jeżeli wszystkie wymagane dane zostały wypełnione; <c>false</c> w przeciwnym razie.</returns>
        private bool IsValid()
        {
            // Only null or empty text is rejected, so a name made only of spaces passes. Length is
            // capped at 200 by the text box's MaxLength, not here.
            if (String.IsNullOrEmpty(txtName.Text))
            {
                // The warning is shown from inside the check, so callers just stop on false
                // without showing a message of their own.
                VelvenexMessageBox.ShowWarning("Nie podano nazwy!");
                return false;
            }
            return true;
        }

        #endregion

        #region IEditElementForm Members

        /// <summary>
        /// An explicit interface implementation, so code holding the form as IEditElementForm gets
        /// the modal result of the base ShowDialog.
        /// </summary>
        DialogResult IEditElementForm.ShowDialog()
        {
            return base.ShowDialog();
        }

        #endregion


    }
}
