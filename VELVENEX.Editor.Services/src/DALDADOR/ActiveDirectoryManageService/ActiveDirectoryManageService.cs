#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.ActiveDirectoryManageService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveDirectoryGroup", Namespace="http://schemas.abcpro.pl/daldador/2012/09/18/")]
    public class ActiveDirectoryGroup : IntEntityBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupSidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InstitutionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Role RoleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupSid {
            get {
                return this.GroupSidField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupSidField, value) != true)) {
                    this.GroupSidField = value;
                    this.RaisePropertyChanged("GroupSid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InstitutionId {
            get {
                return this.InstitutionIdField;
            }
            set {
                if ((this.InstitutionIdField.Equals(value) != true)) {
                    this.InstitutionIdField = value;
                    this.RaisePropertyChanged("InstitutionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Role Role {
            get {
                return this.RoleField;
            }
            set {
                if ((this.RoleField.Equals(value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBase", Namespace="http://schemas.datacontract.org/2004/07/Solmeren.Base.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IntEntityBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveDirectoryGroup))]
    public class EntityBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntEntityBase", Namespace="http://schemas.datacontract.org/2004/07/Solmeren.Base.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActiveDirectoryGroup))]
    public class IntEntityBase : EntityBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
    }
}

#pragma warning restore 1591
