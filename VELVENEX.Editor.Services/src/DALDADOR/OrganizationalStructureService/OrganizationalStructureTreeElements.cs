namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CollectionElementType", Namespace="http://cyvera.pl/2010/11/24/authorization_management_service/")]
    public enum CollectionElementType {
        
        /// <remarks/>
        Precinct,
        
        /// <remarks/>
        SectionOfPrecinct,
        
        /// <remarks/>
        CouncilAct,
        
        /// <remarks/>
        CouncillorConversation,
        
        /// <remarks/>
        Meeting,
        
        /// <remarks/>
        AnnualPlan,
        
        /// <remarks/>
        PublicInformation,
        
        /// <remarks/>
        CompaniesManagementInformation,

        /// <remarks/>
        WorkChair,

        /// <remarks/>
        Council,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="OrganizationalStructureElementType", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public enum OrganizationalStructureElementType {
        
        /// <remarks/>
        Institution,
        
        /// <remarks/>
        Unit,
        
        /// <remarks/>
        Position,
        
        /// <remarks/>
        GroupingElement,
        
        /// <remarks/>
        Person,
        
        /// <remarks/>
        Role,
        
        /// <remarks/>
        Cell,
        
        /// <remarks/>
        Employee,
        
        /// <remarks/>
        Supervisor,
        
        /// <remarks/>
        Council,
        
        /// <remarks/>
        Committee,
        
        /// <remarks/>
        PostalAddress,
        
        /// <remarks/>
        Board,
        
        /// <remarks/>
        Councillor,
        
        /// <remarks/>
        ExpertGroup,
        
        /// <remarks/>
        Precinct,
        
        /// <remarks/>
        JST,
        
        /// <remarks/>
        Parish,
        
        /// <remarks/>
        SubUnit,

        /// <remarks/>
        NonGovernmentalOrganization,

        /// <remarks/>
        ExternalUser,

        /// <remarks/>
        RootElement
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LegalActElementType", Namespace="http://cyvera.pl/2010/11/24/legal_act_management_service/")]
    public enum LegalActElementType {
        
        /// <remarks/>
        LegalAct,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public partial class TreeElementBase : object {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public partial class TreeElement : TreeElementBase {
        
        private TreeElement[] childrenField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validToField;
        
        private int idField;
        
        private bool IsAdministratorField;
        
        private int institutionIdField;
        
        private LegalActElementType legalActTypeField;
        
        private System.Nullable<bool> IsLegalActField;
        
        private CollectionElementType collectionTypeField;
        
        private System.Nullable<bool> IsVersionedField;
        
        private System.Nullable<bool> IsBinaryFileField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TreeElement[] Children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public bool IsAdministrator {
            get {
                return this.IsAdministratorField;
            }
            set {
                this.IsAdministratorField = value;
            }
        }
        
        /// <remarks/>
        public int InstitutionId {
            get {
                return this.institutionIdField;
            }
            set {
                this.institutionIdField = value;
            }
        }

        /// <remarks/>
        public LegalActElementType LegalActType
        {
            get
            {
                return this.legalActTypeField;
            }
            set
            {
                this.legalActTypeField = value;
            }
        }

        /// <remarks/>
        public System.Nullable<bool> IsLegalAct
        {
            get
            {
                return this.IsLegalActField;
            }
            set
            {
                this.IsLegalActField = value;
            }
        }

        /// <remarks/>
        public CollectionElementType CollectionType
        {
            get
            {
                return this.collectionTypeField;
            }
            set
            {
                this.collectionTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsVersioned
        {
            get
            {
                return this.IsVersionedField;
            }
            set
            {
                this.IsVersionedField = value;
            }
        }

        /// <remarks/>
        public System.Nullable<bool> IsBinaryFile
        {
            get
            {
                return this.IsBinaryFileField;
            }
            set
            {
                this.IsBinaryFileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.Guid> SyncGuid { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsActualCadency { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Cell", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Cell {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private int noField;
        
        private string cdCodeField;
        
        private int cdgNoField;
        
        private bool subordinateUnitField;
        
        private string idnCodeField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        private bool externalField;
        
        private int parentIdField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validToField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public int No {
            get {
                return this.noField;
            }
            set {
                this.noField = value;
            }
        }
        
        /// <remarks/>
        public string CDCode {
            get {
                return this.cdCodeField;
            }
            set {
                this.cdCodeField = value;
            }
        }
        
        /// <remarks/>
        public int CDgNo {
            get {
                return this.cdgNoField;
            }
            set {
                this.cdgNoField = value;
            }
        }
        
        /// <remarks/>
        public bool SubordinateUnit {
            get {
                return this.subordinateUnitField;
            }
            set {
                this.subordinateUnitField = value;
            }
        }
        
        /// <remarks/>
        public string IDNCode {
            get {
                return this.idnCodeField;
            }
            set {
                this.idnCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
        
        /// <remarks/>
        public bool External {
            get {
                return this.externalField;
            }
            set {
                this.externalField = value;
            }
        }

        public string ExternalInstitution
        {
            get;
            set;
        }

        /// <remarks/>
        public int ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Position", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Position {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string bzCodeField;
        
        private int noField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        private bool externalField;

        public string ExternalInstitution
        {
            get;
            set;
        }

        private int parentIdField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validToField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string BzCode {
            get {
                return this.bzCodeField;
            }
            set {
                this.bzCodeField = value;
            }
        }
        
        /// <remarks/>
        public int No {
            get {
                return this.noField;
            }
            set {
                this.noField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
        
        /// <remarks/>
        public bool External {
            get {
                return this.externalField;
            }
            set {
                this.externalField = value;
            }
        }
        
        /// <remarks/>
        public int ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("ExternalInstitution", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class ExternalInstitution {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string siiebCodeField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        private System.Nullable<int> parentIdField;
        
        private string adressField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validToField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string SIIEBCode {
            get {
                return this.siiebCodeField;
            }
            set {
                this.siiebCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Adress {
            get {
                return this.adressField;
            }
            set {
                this.adressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Person", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Person {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string pESELField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string PESEL {
            get {
                return this.pESELField;
            }
            set {
                this.pESELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("ExternalUser", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class ExternalUser {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string pESELField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string PESEL {
            get {
                return this.pESELField;
            }
            set {
                this.pESELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Employee", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Employee {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private bool externalField;

        public string ExternalInstitution
        {
            get;
            set;
        }

        private int parentIdField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validToField;
        
        private int positionIdField;
        
        private System.Nullable<int> supervisorIdField;
        
        private System.Nullable<int> communicationPortalIdField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public bool External {
            get {
                return this.externalField;
            }
            set {
                this.externalField = value;
            }
        }
        
        /// <remarks/>
        public int ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
            }
        }
        
        /// <remarks/>
        public int PositionId {
            get {
                return this.positionIdField;
            }
            set {
                this.positionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> SupervisorId {
            get {
                return this.supervisorIdField;
            }
            set {
                this.supervisorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CommunicationPortalId {
            get {
                return this.communicationPortalIdField;
            }
            set {
                this.communicationPortalIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Council", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Council {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string kindField;
        
        private string kadencyIdentifierField;
        
        private Chief chiefField;
        
        private System.DateTime tenantFromField;
        
        private System.DateTime tenantToField;
        
        private string cOKadencyCodeField;
        
        private string comment_Field;
        
        private string cOPublicField;
        
        private bool governmentalField;
        
        private int administratorIdField;
        
        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        private int institutionIdField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string Kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        /// <remarks/>
        public string KadencyIdentifier {
            get {
                return this.kadencyIdentifierField;
            }
            set {
                this.kadencyIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public Chief Chief {
            get {
                return this.chiefField;
            }
            set {
                this.chiefField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantFrom {
            get {
                return this.tenantFromField;
            }
            set {
                this.tenantFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantTo {
            get {
                return this.tenantToField;
            }
            set {
                this.tenantToField = value;
            }
        }
        
        /// <remarks/>
        public string COKadencyCode {
            get {
                return this.cOKadencyCodeField;
            }
            set {
                this.cOKadencyCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Comment_ {
            get {
                return this.comment_Field;
            }
            set {
                this.comment_Field = value;
            }
        }
        
        /// <remarks/>
        public string COPublic {
            get {
                return this.cOPublicField;
            }
            set {
                this.cOPublicField = value;
            }
        }
        
        /// <remarks/>
        public bool Governmental {
            get {
                return this.governmentalField;
            }
            set {
                this.governmentalField = value;
            }
        }
        
        /// <remarks/>
        public int AdministratorId {
            get {
                return this.administratorIdField;
            }
            set {
                this.administratorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
        
        /// <remarks/>
        public int InstitutionId {
            get {
                return this.institutionIdField;
            }
            set {
                this.institutionIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Board", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Board {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string kindField;
        
        private string kadencyIdentifierField;
        
        private Chief chiefField;
        
        private System.DateTime tenantFromField;
        
        private System.DateTime tenantToField;
        
        private string cOKadencyCodeField;
        
        private string comment_Field;
        
        private string cOPublicField;
        
        private bool governmentalField;
        
        private int administratorIdField;
        

        private string cOLocalGovernmentBoardField;

        private int[] creatingInstitutionCellIdsField;
        
        private CreatingInstitutionRange creatingInstitutionRangeField;
        
        private int institutionIdField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string Kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        /// <remarks/>
        public string KadencyIdentifier {
            get {
                return this.kadencyIdentifierField;
            }
            set {
                this.kadencyIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public Chief Chief {
            get {
                return this.chiefField;
            }
            set {
                this.chiefField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantFrom {
            get {
                return this.tenantFromField;
            }
            set {
                this.tenantFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantTo {
            get {
                return this.tenantToField;
            }
            set {
                this.tenantToField = value;
            }
        }
        
        /// <remarks/>
        public string COKadencyCode {
            get {
                return this.cOKadencyCodeField;
            }
            set {
                this.cOKadencyCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Comment_ {
            get {
                return this.comment_Field;
            }
            set {
                this.comment_Field = value;
            }
        }
        
        /// <remarks/>
        public string COPublic {
            get {
                return this.cOPublicField;
            }
            set {
                this.cOPublicField = value;
            }
        }
        
        /// <remarks/>
        public bool Governmental {
            get {
                return this.governmentalField;
            }
            set {
                this.governmentalField = value;
            }
        }
        
        /// <remarks/>
        public int AdministratorId {
            get {
                return this.administratorIdField;
            }
            set {
                this.administratorIdField = value;
            }
        }

        /// <remarks/>
        public string COLocalGovernmentBoard
        {
            get
            {
                return this.cOLocalGovernmentBoardField;
            }
            set
            {
                this.cOLocalGovernmentBoardField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public int[] CreatingInstitutionCellIds {
            get {
                return this.creatingInstitutionCellIdsField;
            }
            set {
                this.creatingInstitutionCellIdsField = value;
            }
        }
        
        /// <remarks/>
        public CreatingInstitutionRange CreatingInstitutionRange {
            get {
                return this.creatingInstitutionRangeField;
            }
            set {
                this.creatingInstitutionRangeField = value;
            }
        }
        
        /// <remarks/>
        public int InstitutionId {
            get {
                return this.institutionIdField;
            }
            set {
                this.institutionIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public partial class CommonDescription {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("Councillor", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class Councillor {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        private string kindField;
        
        private string kadencyIdentifierField;
        
        private Chief chiefField;
        
        private System.DateTime tenantFromField;
        
        private System.DateTime tenantToField;
        
        private string cOKadencyCodeField;
        
        private string comment_Field;
        
        private string cOPublicField;
        
        private bool governmentalField;
        
        private int administratorIdField;
        
        private int personIdField;
        
        private string bZPositionField;
        
        private string quoteField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string Kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        /// <remarks/>
        public string KadencyIdentifier {
            get {
                return this.kadencyIdentifierField;
            }
            set {
                this.kadencyIdentifierField = value;
            }
        }
        
        /// <remarks/>
        public Chief Chief {
            get {
                return this.chiefField;
            }
            set {
                this.chiefField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantFrom {
            get {
                return this.tenantFromField;
            }
            set {
                this.tenantFromField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TenantTo {
            get {
                return this.tenantToField;
            }
            set {
                this.tenantToField = value;
            }
        }
        
        /// <remarks/>
        public string COKadencyCode {
            get {
                return this.cOKadencyCodeField;
            }
            set {
                this.cOKadencyCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Comment_ {
            get {
                return this.comment_Field;
            }
            set {
                this.comment_Field = value;
            }
        }
        
        /// <remarks/>
        public string COPublic {
            get {
                return this.cOPublicField;
            }
            set {
                this.cOPublicField = value;
            }
        }
        
        /// <remarks/>
        public bool Governmental {
            get {
                return this.governmentalField;
            }
            set {
                this.governmentalField = value;
            }
        }
        
        /// <remarks/>
        public int AdministratorId {
            get {
                return this.administratorIdField;
            }
            set {
                this.administratorIdField = value;
            }
        }
        
        /// <remarks/>
        public int PersonId {
            get {
                return this.personIdField;
            }
            set {
                this.personIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BZPosition {
            get {
                return this.bZPositionField;
            }
            set {
                this.bZPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote {
            get {
                return this.quoteField;
            }
            set {
                this.quoteField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public partial class CouncillorPreview {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;

        private bool isQuoreField;
        
        /// <remarks/>
        public bool IsQuore {
            get {
                return this.isQuoreField;
            }
            set {
                this.isQuoreField = value;
            }
        }

        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    public partial class InstitutionUser {
        
        private int idField;
        
        private string nameField;
        
        private OrganizationalStructureElementType typeField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public OrganizationalStructureElementType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/")]
    [System.Xml.Serialization.XmlRootAttribute("InstitutionsRootElements", Namespace="http://cyvera.pl/2010/11/24/organizational_structure_management_service/", IsNullable=false)]
    public partial class InstitutionsRootElements {
        
        private int idField;
        
        private TreeElement governmentalInsitutionField;
        
        private TreeElement cityField;
        
        private TreeElement usersField;
        
        private TreeElement systemField;
        
        private TreeElement collectionsField;
        
        private TreeElement legalActsField;
        
        private TreeElement historicalFilesField;
        
        private TreeElement workBoardsField;

        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement GovernmentalInsitution {
            get {
                return this.governmentalInsitutionField;
            }
            set {
                this.governmentalInsitutionField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement System {
            get {
                return this.systemField;
            }
            set {
                this.systemField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement Collections {
            get {
                return this.collectionsField;
            }
            set {
                this.collectionsField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement LegalActs {
            get {
                return this.legalActsField;
            }
            set {
                this.legalActsField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement HistoricalFiles {
            get {
                return this.historicalFilesField;
            }
            set {
                this.historicalFilesField = value;
            }
        }
        
        /// <remarks/>
        public TreeElement WorkBoards {
            get {
                return this.workBoardsField;
            }
            set {
                this.workBoardsField = value;
            }
        }
    }
}
