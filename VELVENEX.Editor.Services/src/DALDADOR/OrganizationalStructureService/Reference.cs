/*
 * Four WCF data-contract classes that carry user and access records between this editor and the
 * organizational-structure service: MembershipUser holds account state, LegalActUserRoleInfo and
 * CollectionUserRoleInfo pair a user's role with one legal act or collection, and
 * HistoryAccessInfo records one change of access on a tree element. DataContractSerializer reads
 * and writes them by the contract name and namespace in each DataContractAttribute, so those
 * strings and the property names must match what the service sends. Each class keeps unknown
 * incoming elements in ExtensionData and raises PropertyChanged through its own
 * RaisePropertyChanged whenever a data-member setter stores a different value. No state is shared
 * between the classes.
 */
namespace VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService {
    
    
    // The wire contract is named MembershipUser in the System.Web.Security contract namespace, so
    // the element names below are the underscore-prefixed member names exactly as written. The
    // long KnownType list gives the serializer the concrete types it may meet while this type is
    // part of a message graph. This matters for members declared as object, such as
    // _ProviderUserKey, and for base-typed values: a runtime type missing from the list fails to
    // serialize or deserialize. Removing an entry can therefore break calls that seem unrelated to
    // this class.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MembershipUser", Namespace="http://schemas.datacontract.org/2004/07/System.Web.Security")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.User))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Tuple<DALDADOR.OrganizationalStructureService.Person,DALDADOR.OrganizationalStructureService.TreeElementPreview>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.IntEntityBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.EntityBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CollectionAccess[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CollectionAccess))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.AccessBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.LegalActAccess[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.LegalActAccess))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(int[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, DALDADOR.OrganizationalStructureService.CollectionsRole>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, DALDADOR.OrganizationalStructureService.LegalActRole>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.LegalActUserRoleInfo[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.LegalActUserRoleInfo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CollectionUserRoleInfo[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CollectionUserRoleInfo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.HistoryAccessInfo[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.HistoryAccessInfo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.OrganizationalStructureType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.PositionType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Role))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.JSTType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CollectionsRole))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.LegalActRole))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.InstitutionEntityBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.InstitutionBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.TreeElementPreview[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<string>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.TreeElementPreview>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Cell>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Position>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.ExternalInstitution>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Person>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Person[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.ExternalUser>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Council>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Board>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.CommonDescription>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.CouncillorPreview>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.CouncillorPreview[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.InstitutionsRootElements>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Role>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.User>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.CollectionAccess[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.OrganizationalStructureService.LegalActAccess>>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<int[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Employee>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.InstitutionUser>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.UserCommon>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.Generic.Dictionary<int, DALDADOR.OrganizationalStructureService.CollectionsRole>>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.LegalActRole>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.JST>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<bool>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.LegalActAccess[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.LegalActUserRoleInfo[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.CollectionUserRoleInfo[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.HistoryAccessInfo[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.Cell[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.OrganizationalStructureService.UserCommon>>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.Generic.Dictionary<int, DALDADOR.OrganizationalStructureService.LegalActRole>>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.GroupPrincipal[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.UserPrincipal[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Tuple<DALDADOR.OrganizationalStructureService.Person,DALDADOR.OrganizationalStructureService.TreeElementPreview>>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<DALDADOR.OrganizationalStructureService.TreeElementPreviewWithEmail[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<string[]>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.OrganizationalStructureElementType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TreeElementPreview[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TreeElementPreview))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TreeElementBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Cell))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.GroupingElement))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Position))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.ExternalInstitution))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Person))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.UserCommon))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Person[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.ExternalUser))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Council))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Board))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CommonDescription))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CouncillorPreview))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CouncillorBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CouncillorPreview[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.InstitutionsRootElements))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.JST))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Employee))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Cell[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.UserCommon[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TreeElementPreviewWithEmail[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TreeElementPreviewWithEmail))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.OrganizationalStructureService.LegalActAccess>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ReadOnlyCollection<DALDADOR.OrganizationalStructureService.UserCommon>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.CellType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.EntityType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.TerritorialType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.GroupPrincipal[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.GroupPrincipal))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.UserPrincipal[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.UserPrincipal))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CommonShared.Enumerations.Voivodeship))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Solmeren.Common.Enumerations.StreetPrefix))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.Sex))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.InstitutionUser))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DALDADOR.OrganizationalStructureService.SyncEntity))]
    public class MembershipUser : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        // Elements that the incoming XML holds but this contract does not declare are kept here
        // and written back on the next send, so a round trip keeps them. NonSerialized keeps the
        // field out of the separate [Serializable] path, which never fills it.
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        // Backing field for _Comment; like every backing field here it only changes through its
        // property so that listeners are told.
        private string _CommentField;
        
        private System.DateTime _CreationDateField;
        
        private string _EmailField;
        
        private bool _IsApprovedField;
        
        private bool _IsLockedOutField;
        
        private System.DateTime _LastActivityDateField;
        
        private System.DateTime _LastLockoutDateField;
        
        private System.DateTime _LastLoginDateField;
        
        private System.DateTime _LastPasswordChangedDateField;
        
        private string _PasswordQuestionField;
        
        private string _ProviderNameField;
        
        // Declared as object, so whatever the service puts here arrives as one of the known types
        // listed on the class, or the message fails.
        private object _ProviderUserKeyField;
        
        private string _UserNameField;
        
        // This is the IExtensibleDataObject hook that the serializer calls to store and restore
        // unknown elements. Browsable(false) hides it from property grids, and its setter raises
        // no change notification, unlike the data members.
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        // IsRequired=true makes deserialization throw a SerializationException if the _Comment
        // element is absent. The same rule holds for all thirteen data members of this class, so a
        // reply that omits any of them fails as a whole. A null string still counts as present,
        // because it is written as a nil element.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _Comment {
            get {
                return this._CommentField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning an equal string
                // held in a different instance still stores it and raises "_Comment"; assigning
                // the same instance, or null over null, raises nothing.
                if ((object.ReferenceEquals(this._CommentField, value) != true)) {
                    this._CommentField = value;
                    this.RaisePropertyChanged("_Comment");
                }
            }
        }
        
        // With no Order set, DataContractSerializer writes members alphabetically by name, so
        // _CreationDate follows _Comment on the wire. A new member takes its alphabetical slot.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _CreationDate {
            get {
                return this._CreationDateField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind. Setting the same instant
                // with a different Kind is treated as no change: the old value and its Kind stay
                // and no event fires.
                if ((this._CreationDateField.Equals(value) != true)) {
                    this._CreationDateField = value;
                    this.RaisePropertyChanged("_CreationDate");
                }
            }
        }
        
        // Required on the wire, as with every member of this class; null is allowed and is sent as
        // a nil element.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _Email {
            get {
                return this._EmailField;
            }
            set {
                // Reference comparison again: two distinct string objects with the same text count
                // as a change and raise "_Email".
                if ((object.ReferenceEquals(this._EmailField, value) != true)) {
                    this._EmailField = value;
                    this.RaisePropertyChanged("_Email");
                }
            }
        }
        
        // Required boolean; a reply without this element fails to deserialize rather than
        // defaulting to false.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _IsApproved {
            get {
                return this._IsApprovedField;
            }
            set {
                // Value comparison through bool.Equals. For example, setting true twice in a row
                // raises "_IsApproved" only on the first assignment.
                if ((this._IsApprovedField.Equals(value) != true)) {
                    this._IsApprovedField = value;
                    this.RaisePropertyChanged("_IsApproved");
                }
            }
        }
        
        // Required like the others; there is no fallback value when it is missing from the
        // message.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _IsLockedOut {
            get {
                return this._IsLockedOutField;
            }
            set {
                // The event fires only when the flag actually flips, so listeners see each lock or
                // unlock once.
                if ((this._IsLockedOutField.Equals(value) != true)) {
                    this._IsLockedOutField = value;
                    this.RaisePropertyChanged("_IsLockedOut");
                }
            }
        }
        
        // Required DateTime. Its serialized form keeps the value's Kind, so the sender's Kind
        // arrives on this side.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _LastActivityDate {
            get {
                return this._LastActivityDateField;
            }
            set {
                // Tick-based comparison, as in _CreationDate: a value differing only in Kind does
                // not replace the stored one.
                if ((this._LastActivityDateField.Equals(value) != true)) {
                    this._LastActivityDateField = value;
                    this.RaisePropertyChanged("_LastActivityDate");
                }
            }
        }
        
        // Required; a missing element is an error, not DateTime.MinValue.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _LastLockoutDate {
            get {
                return this._LastLockoutDateField;
            }
            set {
                // Raises "_LastLockoutDate" only when the tick count differs from the stored
                // value.
                if ((this._LastLockoutDateField.Equals(value) != true)) {
                    this._LastLockoutDateField = value;
                    this.RaisePropertyChanged("_LastLockoutDate");
                }
            }
        }
        
        // Same required-DateTime rules as the other date members of this class.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _LastLoginDate {
            get {
                return this._LastLoginDateField;
            }
            set {
                // Equal ticks mean no assignment and no notification.
                if ((this._LastLoginDateField.Equals(value) != true)) {
                    this._LastLoginDateField = value;
                    this.RaisePropertyChanged("_LastLoginDate");
                }
            }
        }
        
        // Required like every data member of MembershipUser.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _LastPasswordChangedDate {
            get {
                return this._LastPasswordChangedDateField;
            }
            set {
                // Change detection by ticks; Kind alone never triggers an update.
                if ((this._LastPasswordChangedDateField.Equals(value) != true)) {
                    this._LastPasswordChangedDateField = value;
                    this.RaisePropertyChanged("_LastPasswordChangedDate");
                }
            }
        }
        
        // Required string; null is sent and received as nil.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _PasswordQuestion {
            get {
                return this._PasswordQuestionField;
            }
            set {
                // A new string instance with the same text still raises "_PasswordQuestion",
                // because only references are compared.
                if ((object.ReferenceEquals(this._PasswordQuestionField, value) != true)) {
                    this._PasswordQuestionField = value;
                    this.RaisePropertyChanged("_PasswordQuestion");
                }
            }
        }
        
        // Required string naming a provider, carried as plain text.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _ProviderName {
            get {
                return this._ProviderNameField;
            }
            set {
                // Reference comparison, so the same text in a new instance counts as a change.
                if ((object.ReferenceEquals(this._ProviderNameField, value) != true)) {
                    this._ProviderNameField = value;
                    this.RaisePropertyChanged("_ProviderName");
                }
            }
        }
        
        // Typed as object, so the element carries its runtime type and the serializer resolves it
        // against the KnownType list on the class. A boxed value type is a fresh object each time
        // it is boxed.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public object _ProviderUserKey {
            get {
                return this._ProviderUserKeyField;
            }
            set {
                // Because this is a reference check on object, assigning a freshly boxed value
                // equal to the stored one still raises "_ProviderUserKey".
                if ((object.ReferenceEquals(this._ProviderUserKeyField, value) != true)) {
                    this._ProviderUserKeyField = value;
                    this.RaisePropertyChanged("_ProviderUserKey");
                }
            }
        }
        
        // Required string; as with the other members, the property name is the element name, so
        // renaming it changes the contract.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _UserName {
            get {
                return this._UserNameField;
            }
            set {
                // Raises "_UserName" whenever a different instance is assigned, even when the text
                // is the same.
                if ((object.ReferenceEquals(this._UserNameField, value) != true)) {
                    this._UserNameField = value;
                    this.RaisePropertyChanged("_UserName");
                }
            }
        }
        
        // Raised by every data-member setter after the value is stored, never by the ExtensionData
        // setter. Handlers run on the thread that performs the assignment, including the
        // serializer's thread while it fills a new object.
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        // Only the setters of this class call this; the name passed is the literal property name,
        // so a renamed property must get its string updated as well, or bindings stop refreshing.
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the delegate into a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the call does nothing, so setting properties on an unobserved
            // object costs only the comparison and the store.
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Links one user role to one legal act within an institution, under the
    /// DALDADOR.Model.LegalActs contract namespace. All of its data members are optional on the
    /// wire, so a reply that omits some still deserializes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LegalActUserRoleInfo", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.LegalActs")]
    public class LegalActUserRoleInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds unknown incoming elements for round-tripping; kept out of the [Serializable] path
        /// by NonSerialized.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets the [Serializable] formatter accept data that lacks this field, which
        /// then stays 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InstitutionIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LegalActIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LegalActNameField;
        
        /// <summary>
        /// Stores the role value; its type is also listed among the known types on MembershipUser.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DALDADOR.OrganizationalStructureService.LegalActRole RoleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoleDescriptionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember without IsRequired: if the element is missing, InstitutionId stays 0, which
        /// cannot be told apart from an explicit 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InstitutionId {
            get {
                return this.InstitutionIdField;
            }
            set {
                // int comparison; assigning the current id again raises nothing.
                if ((this.InstitutionIdField.Equals(value) != true)) {
                    this.InstitutionIdField = value;
                    this.RaisePropertyChanged("InstitutionId");
                }
            }
        }
        
        /// <summary>
        /// Optional; a missing element leaves 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LegalActId {
            get {
                return this.LegalActIdField;
            }
            set {
                // Raises "LegalActId" only when the id actually changes, for example from 0 to 5
                // but not from 5 to 5.
                if ((this.LegalActIdField.Equals(value) != true)) {
                    this.LegalActIdField = value;
                    this.RaisePropertyChanged("LegalActId");
                }
            }
        }
        
        /// <summary>
        /// Optional string; a missing element leaves null, not an empty string.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LegalActName {
            get {
                return this.LegalActNameField;
            }
            set {
                // Reference comparison, so equal text in a new instance still raises
                // "LegalActName".
                if ((object.ReferenceEquals(this.LegalActNameField, value) != true)) {
                    this.LegalActNameField = value;
                    this.RaisePropertyChanged("LegalActName");
                }
            }
        }
        
        /// <summary>
        /// Optional; a missing element leaves the type's default value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DALDADOR.OrganizationalStructureService.LegalActRole Role {
            get {
                return this.RoleField;
            }
            set {
                // Compared with Equals on the stored value, so the event fires only when the role
                // value differs.
                if ((this.RoleField.Equals(value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
        
        /// <summary>
        /// Optional free-text description paired with Role; nothing here keeps the two consistent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleDescription {
            get {
                return this.RoleDescriptionField;
            }
            set {
                // Same reference-based change check as the other string members.
                if ((object.ReferenceEquals(this.RoleDescriptionField, value) != true)) {
                    this.RoleDescriptionField = value;
                    this.RaisePropertyChanged("RoleDescription");
                }
            }
        }
        
        /// <summary>
        /// Subscribers get the property name of each changed member; the ExtensionData setter never
        /// raises it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// A separate copy of the same notify helper; this class does not share it with the others.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy guards against a subscriber being removed between the check and the
            // call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// The collection counterpart of LegalActUserRoleInfo: one user role on one collection within
    /// an institution, in the same contract namespace. All data members are optional, so absent
    /// elements keep their default values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CollectionUserRoleInfo", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.LegalActs")]
    public class CollectionUserRoleInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Stores unknown elements from the service so they are sent back unchanged; NonSerialized
        /// excludes it from the [Serializable] path.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField: [Serializable] data lacking this field leaves it 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CollectionIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CollectionNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InstitutionIdField;
        
        /// <summary>
        /// Holds the collection role; this role type differs from the LegalActRole used in
        /// LegalActUserRoleInfo.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DALDADOR.OrganizationalStructureService.CollectionsRole RoleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoleDescriptionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Optional; members are written alphabetically, so CollectionId precedes CollectionName,
        /// InstitutionId, Role and RoleDescription on the wire.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CollectionId {
            get {
                return this.CollectionIdField;
            }
            set {
                // Raises "CollectionId" only for a different id.
                if ((this.CollectionIdField.Equals(value) != true)) {
                    this.CollectionIdField = value;
                    this.RaisePropertyChanged("CollectionId");
                }
            }
        }
        
        /// <summary>
        /// Optional string; absent means null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CollectionName {
            get {
                return this.CollectionNameField;
            }
            set {
                // Compared by reference; equal text in a new instance counts as a change.
                if ((object.ReferenceEquals(this.CollectionNameField, value) != true)) {
                    this.CollectionNameField = value;
                    this.RaisePropertyChanged("CollectionName");
                }
            }
        }
        
        /// <summary>
        /// Optional; absent means 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InstitutionId {
            get {
                return this.InstitutionIdField;
            }
            set {
                // Value comparison, so reassigning the same id is silent.
                if ((this.InstitutionIdField.Equals(value) != true)) {
                    this.InstitutionIdField = value;
                    this.RaisePropertyChanged("InstitutionId");
                }
            }
        }
        
        /// <summary>
        /// Optional; a missing element leaves the type's default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DALDADOR.OrganizationalStructureService.CollectionsRole Role {
            get {
                return this.RoleField;
            }
            set {
                // Equals-based check: the event fires only when the role value differs from the
                // stored one.
                if ((this.RoleField.Equals(value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
        
        /// <summary>
        /// Optional description shown alongside Role; it is not derived from Role here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleDescription {
            get {
                return this.RoleDescriptionField;
            }
            set {
                // Reference check as in the other string setters.
                if ((object.ReferenceEquals(this.RoleDescriptionField, value) != true)) {
                    this.RoleDescriptionField = value;
                    this.RaisePropertyChanged("RoleDescription");
                }
            }
        }
        
        /// <summary>
        /// Fired after each real change of a data member, with the property name as written in the
        /// setter.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Own copy of the notify helper, used only by this class's setters.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first keeps the invoke from hitting a handler list emptied on
            // another thread.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// One entry of an access-change history: when it happened, who did it, which tree element it
    /// concerned, and the old and new access as id and description pairs. All members are optional
    /// on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="HistoryAccessInfo", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.LegalActs")]
    public class HistoryAccessInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Keeps unknown incoming elements for round-tripping; not part of the [Serializable] data.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField: under [Serializable] a missing value leaves default(DateTime).
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        /// <summary>
        /// The name is spelled NewAccesId here; the property and its element share that spelling,
        /// so it must stay as is to match the wire.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NewAccesIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewAccessDescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OldAccessDescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OldAccessIdField;
        
        /// <summary>
        /// Identifies the tree element whose access changed; TreeElementName carries its display
        /// text separately.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TreeElementIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TreeElementNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Optional; a missing element leaves DateTime.MinValue, which looks like a real date to
        /// any code that reads it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                // Tick-based comparison: a value that differs only in Kind neither replaces the
                // stored one nor raises "Date".
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        /// <summary>
        /// The element name is taken from this property, so the wire element is NewAccesId as
        /// spelled; correcting the spelling here would stop the value from arriving.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NewAccesId {
            get {
                return this.NewAccesIdField;
            }
            set {
                // Raises "NewAccesId", the same spelling as the property, only when the id
                // changes.
                if ((this.NewAccesIdField.Equals(value) != true)) {
                    this.NewAccesIdField = value;
                    this.RaisePropertyChanged("NewAccesId");
                }
            }
        }
        
        /// <summary>
        /// Optional text paired with NewAccesId; the id and the description are set independently.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NewAccessDescription {
            get {
                return this.NewAccessDescriptionField;
            }
            set {
                // Reference comparison of strings, as throughout this file.
                if ((object.ReferenceEquals(this.NewAccessDescriptionField, value) != true)) {
                    this.NewAccessDescriptionField = value;
                    this.RaisePropertyChanged("NewAccessDescription");
                }
            }
        }
        
        /// <summary>
        /// Optional text for the access before the change; absent means null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OldAccessDescription {
            get {
                return this.OldAccessDescriptionField;
            }
            set {
                // A new instance with equal text still raises "OldAccessDescription".
                if ((object.ReferenceEquals(this.OldAccessDescriptionField, value) != true)) {
                    this.OldAccessDescriptionField = value;
                    this.RaisePropertyChanged("OldAccessDescription");
                }
            }
        }
        
        /// <summary>
        /// Optional; 0 when missing. Alphabetical wire order puts it after OldAccessDescription and
        /// before TreeElementId.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OldAccessId {
            get {
                return this.OldAccessIdField;
            }
            set {
                // Silent when the same id is assigned again.
                if ((this.OldAccessIdField.Equals(value) != true)) {
                    this.OldAccessIdField = value;
                    this.RaisePropertyChanged("OldAccessId");
                }
            }
        }
        
        /// <summary>
        /// Optional; 0 when the element is absent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TreeElementId {
            get {
                return this.TreeElementIdField;
            }
            set {
                // Raises "TreeElementId" only on a different value.
                if ((this.TreeElementIdField.Equals(value) != true)) {
                    this.TreeElementIdField = value;
                    this.RaisePropertyChanged("TreeElementId");
                }
            }
        }
        
        /// <summary>
        /// Optional display name of the element; absent means null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TreeElementName {
            get {
                return this.TreeElementNameField;
            }
            set {
                // Reference-based change check.
                if ((object.ReferenceEquals(this.TreeElementNameField, value) != true)) {
                    this.TreeElementNameField = value;
                    this.RaisePropertyChanged("TreeElementName");
                }
            }
        }
        
        /// <summary>
        /// Optional; holds the user name as sent by the service, with no lookup here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                // Raises "UserName" for any different string instance, even with the same text.
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        /// <summary>
        /// Same notification contract as the other three classes: property name after each real
        /// change.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Private to this class's setters; each passes its own property name literally.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the setter does only the compare and the store.
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
