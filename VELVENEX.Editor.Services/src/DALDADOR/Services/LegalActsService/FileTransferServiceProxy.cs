#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService {
    /// <summary>
    /// Description for LegalActCollection
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActCollection", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.LegalActs")]
    [System.SerializableAttribute()]
    public class LegalActCollection : VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.InstitutionEntityBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionContent ContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAutoCreatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> LegislativeBodyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SortingIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionType TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionContent Content {
            get {
                return this.ContentField;
            }
            set {
                if ((this.ContentField.Equals(value) != true)) {
                    this.ContentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomName {
            get {
                return this.CustomNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomNameField, value) != true)) {
                    this.CustomNameField = value;
                    this.RaisePropertyChanged("CustomName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAutoCreated {
            get {
                return this.IsAutoCreatedField;
            }
            set {
                if ((this.IsAutoCreatedField.Equals(value) != true)) {
                    this.IsAutoCreatedField = value;
                    this.RaisePropertyChanged("IsAutoCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> LegislativeBodyId {
            get {
                return this.LegislativeBodyIdField;
            }
            set {
                if ((this.LegislativeBodyIdField.Equals(value) != true)) {
                    this.LegislativeBodyIdField = value;
                    this.RaisePropertyChanged("LegislativeBodyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SortingIndex {
            get {
                return this.SortingIndexField;
            }
            set {
                if ((this.SortingIndexField.Equals(value) != true)) {
                    this.SortingIndexField = value;
                    this.RaisePropertyChanged("SortingIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
    }
    
    /// <summary>
    /// Description for InstitutionSettingsPreview
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstitutionSettingsPreview", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.Settings")]
    [System.SerializableAttribute()]
    public class InstitutionSettingsPreview : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat AddressInfoFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat ContactInfoFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat HeaderFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InstitutionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat InstitutionNameFormatField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat AddressInfoFormat {
            get {
                return this.AddressInfoFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressInfoFormatField, value) != true)) {
                    this.AddressInfoFormatField = value;
                    this.RaisePropertyChanged("AddressInfoFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat ContactInfoFormat {
            get {
                return this.ContactInfoFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactInfoFormatField, value) != true)) {
                    this.ContactInfoFormatField = value;
                    this.RaisePropertyChanged("ContactInfoFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomName {
            get {
                return this.CustomNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomNameField, value) != true)) {
                    this.CustomNameField = value;
                    this.RaisePropertyChanged("CustomName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat HeaderFormat {
            get {
                return this.HeaderFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderFormatField, value) != true)) {
                    this.HeaderFormatField = value;
                    this.RaisePropertyChanged("HeaderFormat");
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
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.FontFormat InstitutionNameFormat {
            get {
                return this.InstitutionNameFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.InstitutionNameFormatField, value) != true)) {
                    this.InstitutionNameFormatField = value;
                    this.RaisePropertyChanged("InstitutionNameFormat");
                }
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
}


namespace VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LegalActsServiceClient : System.ServiceModel.ClientBase<ILegalActsService>, ILegalActsService
    {
        public LegalActsServiceClient()
        {
        }
        
        public LegalActsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public LegalActsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public LegalActsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public LegalActsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CommitInsertLegalAct(System.Guid token, string legalActId) {
            return base.Channel.CommitInsertLegalAct(token, legalActId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CommitUpdateLegalAct(System.Guid token, string legalActId) {
            return base.Channel.CommitUpdateLegalAct(token, legalActId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateInstitution(string officeName, string login, string encryptedPassword) {
            return base.Channel.UpdateInstitution(officeName, login, encryptedPassword);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateCollectionCustomName(System.Guid token, int collectionId, string customName) {
            return base.Channel.UpdateCollectionCustomName(token, collectionId, customName);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CreateCollection(System.Guid token, string name, System.Nullable<int> legislativeBodyId, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionType type, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionContent content, int sortingIndex) {
            return base.Channel.CreateCollection(token, name, legislativeBodyId, type, content, sortingIndex);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteCollection(System.Guid token, int legalActCollectionId) {
            return base.Channel.DeleteCollection(token, legalActCollectionId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult SetCollectionsOrder(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionType type, int[] ids) {
            return base.Channel.SetCollectionsOrder(token, type, ids);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateLegalAct(System.Guid token, System.Xml.Linq.XElement mark) {
            return base.Channel.UpdateLegalAct(token, mark);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteLegalAct(System.Guid token, string legalActId, string legalActXmlId) {
            return base.Channel.DeleteLegalAct(token, legalActId, legalActXmlId);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollection[] GetCollections(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActCollectionType type) {
            return base.Channel.GetCollections(token, type);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Keyword[] GetKeywords(System.Guid token) {
            return base.Channel.GetKeywords(token);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActPreview[] Search(System.Guid token, string number, System.Nullable<System.DateTime> dateFrom, System.Nullable<System.DateTime> dateTo, System.Nullable<int> legislativeBodyId, string title, System.Nullable<int> typeId, System.Nullable<int> statusId, System.Nullable<int> legalActCollectionId, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActsSearchMode mode) {
            return base.Channel.Search(token, number, dateFrom, dateTo, legislativeBodyId, title, typeId, statusId, legalActCollectionId, mode);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActPreview[] LegalActAmendments(System.Guid token, int legalActId) {
            return base.Channel.LegalActAmendments(token, legalActId);
        }

        /// <inheritdoc/>
        public System.Xml.Linq.XElement GetMark(System.Guid token, int id) {
            return base.Channel.GetMark(token, id);
        }

        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegislativeBody[] GetLegislativeBodies(System.Guid token) {
            return base.Channel.GetLegislativeBodies(token);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Session[] GetSessions(System.Guid token, int termId) {
            return base.Channel.GetSessions(token, termId);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Term[] GetTerms(System.Guid token, int legislativeBodyId) {
            return base.Channel.GetTerms(token, legislativeBodyId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CreateSession(System.Guid token, System.DateTime date, string number, string description, int termId) {
            return base.Channel.CreateSession(token, date, number, description, termId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateSession(System.Guid token, int id, System.DateTime date, string number, string description, int termId) {
            return base.Channel.UpdateSession(token, id, date, number, description, termId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteSession(System.Guid token, int id) {
            return base.Channel.DeleteSession(token, id);
        }
        
        /// <inheritdoc/>
        public bool HasKeywordLegalActs(System.Guid token, System.Guid guid) {
            return base.Channel.HasKeywordLegalActs(token, guid);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Keyword CreateKeyword(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Keyword keyword) {
            return base.Channel.CreateKeyword(token, keyword);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteKeyword(System.Guid token, System.Guid guid) {
            return base.Channel.DeleteKeyword(token, guid);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateKeyword(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Keyword keyword) {
            return base.Channel.UpdateKeyword(token, keyword);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateKeywords(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.Keyword[] keywords) {
            return base.Channel.UpdateKeywords(token, keywords);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CreateTerm(System.Guid token, string name, System.DateTime from, System.DateTime to, int legislativeBodyId) {
            return base.Channel.CreateTerm(token, name, from, to, legislativeBodyId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateTerm(System.Guid token, int id, string name, System.DateTime from, System.DateTime to, int legislativeBodyId) {
            return base.Channel.UpdateTerm(token, id, name, from, to, legislativeBodyId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteTerm(System.Guid token, int id) {
            return base.Channel.DeleteTerm(token, id);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult ExistLegalActXmlId(System.Guid token, string id, string xmlId) {
            return base.Channel.ExistLegalActXmlId(token, id, xmlId);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult ExistLegalAct(System.Guid token, Solmeren.Common.Enumerations.LegalAct.LegalActType type, string number, int legislativeBodyId) {
            return base.Channel.ExistLegalAct(token, type, number, legislativeBodyId);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.InstitutionSettingsPreview GetInstitutionSettings(System.Guid token) {
            return base.Channel.GetInstitutionSettings(token);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult SetInstitutionSettings(System.Guid token, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.InstitutionSettingsPreview settings) {
            return base.Channel.SetInstitutionSettings(token, settings);
        }

        /// <inheritdoc/>
        public Solmeren.Common.ActionResult<VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegalActPreview> GetLegalBase(System.Guid token, Solmeren.Common.Enumerations.OfficialJournalType journalType, int year, int number, int position) {
            return base.Channel.GetLegalBase(token, journalType, year, number, position);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult FixLegislativeBodies(System.Guid token, int upeLegislativeBodyId, System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.LegislativeBody> sollalorLegislativeBodies, System.Nullable<int> legislativeBodyTermId, bool autoCreateSessions) {
            return base.Channel.FixLegislativeBodies(token, upeLegislativeBodyId, sollalorLegislativeBodies, legislativeBodyTermId, autoCreateSessions);
        }

        /// <inheritdoc/>
        public Solmeren.Common.ActionResult CreateLegislativeBody(System.Guid token, string name, string nameInGenetive, VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService.TermType? TermType, bool isArchive) {
            return base.Channel.CreateLegislativeBody(token, name, nameInGenetive, TermType, isArchive);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult UpdateLegislativeBody(System.Guid token, int id, string name, string nameInGenetive, bool isArchive) {
            return base.Channel.UpdateLegislativeBody(token, id, name, nameInGenetive, isArchive);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult DeleteLegislativeBody(System.Guid token, int id) {
            return base.Channel.DeleteLegislativeBody(token, id);
        }
    }
}
#pragma warning restore 1591
namespace VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService {
    /// <summary>
    /// Description for LegalActFileInfo
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegalActFileInfo", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model")]
    [System.SerializableAttribute()]
    public class LegalActFileInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FileLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FileLength {
            get {
                return this.FileLengthField;
            }
            set {
                if ((this.FileLengthField.Equals(value) != true)) {
                    this.FileLengthField = value;
                    this.RaisePropertyChanged("FileLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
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
    
    /// <summary>
    /// Description for StreamMetadata
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="StreamMetadata", WrapperNamespace="http://tempuri.org/")]
    public class StreamMetadata {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string LegalActId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public System.Guid Token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Source;
        
        public StreamMetadata() {
        }

        public StreamMetadata(string LegalActId, System.Guid Token, System.IO.Stream Source) {
            this.LegalActId = LegalActId;
            this.Token = Token;
            this.Source = Source;
        }
    }
    
    /// <summary>
    /// Description for SaveLegalActPackageResponse
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveLegalActPackageResponse {
        
        public SaveLegalActPackageResponse() {
        }
    }
    
    /// <summary>
    /// Description for SyncStreamMetadata
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="SyncStreamMetadata", WrapperNamespace="http://tempuri.org/")]
    public class SyncStreamMetadata {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public System.Guid Token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Source;
        
        public SyncStreamMetadata() {
        }

        public SyncStreamMetadata(string FileName, System.Guid Token, System.IO.Stream Source) {
            this.FileName = FileName;
            this.Token = Token;
            this.Source = Source;
        }
    }
    
    /// <summary>
    /// Description for SaveSyncPackageResponse
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveSyncPackageResponse {
        
        public SaveSyncPackageResponse() {
        }
    }
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileTransferServiceClient : System.ServiceModel.ClientBase<IFileTransferService>, IFileTransferService
    {
        public FileTransferServiceClient()
        {
        }
        
        public FileTransferServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public FileTransferServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FileTransferServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public FileTransferServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        /// <inheritdoc/>
        public int GetRequestLength() {
            return base.Channel.GetRequestLength();
        }
        
        /// <inheritdoc/>
        public System.IO.Stream GetLegalActZipx(System.Guid token, int legalActId) {
            return base.Channel.GetLegalActZipx(token, legalActId);
        }
        
        /// <inheritdoc/>
        public System.IO.Stream GetUnifiedLegalActZipx(System.Guid token, int legalActId) {
            return base.Channel.GetUnifiedLegalActZipx(token, legalActId);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.LegalActFileInfo GetLegalActZipxInfo(System.Guid token, int legalActId) {
            return base.Channel.GetLegalActZipxInfo(token, legalActId);
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.LegalActFileInfo GetUnifiedLegalActZipxInfo(System.Guid token, int legalActId) {
            return base.Channel.GetUnifiedLegalActZipxInfo(token, legalActId);
        }
        
        /// <inheritdoc/>
        public System.IO.Stream GetLegalActHtml(System.Guid token, int legalActId) {
            return base.Channel.GetLegalActHtml(token, legalActId);
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SaveLegalActPackageResponse VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.IFileTransferService.SaveLegalActPackage(VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.StreamMetadata request) {
            return base.Channel.SaveLegalActPackage(request);
        }
        
        /// <inheritdoc/>
        public void SaveLegalActPackage(string LegalActId, System.Guid Token, System.IO.Stream Source) {
            VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.StreamMetadata inValue = new VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.StreamMetadata();
            inValue.LegalActId = LegalActId;
            inValue.Token = Token;
            inValue.Source = Source;
            VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SaveLegalActPackageResponse retVal = ((VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.IFileTransferService)(this)).SaveLegalActPackage(inValue);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult AppendLegalActPackageChunk(System.Guid token, string legalActId, byte[] buffer, long offset) {
            return base.Channel.AppendLegalActPackageChunk(token, legalActId, buffer, offset);
        }
        
        /// <inheritdoc/>
        public Solmeren.Common.ActionResult<byte[]> GetLegalActZipxChunk(System.Guid token, int legalActId, long offset) {
            return base.Channel.GetLegalActZipxChunk(token, legalActId, offset);
        }

        /// <inheritdoc/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SaveSyncPackageResponse VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.IFileTransferService.SaveSyncPackage(VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SyncStreamMetadata request) {
            return base.Channel.SaveSyncPackage(request);
        }
        
        /// <inheritdoc/>
        public void SaveSyncPackage(string FileName, System.Guid Token, System.IO.Stream Source) {
            VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SyncStreamMetadata inValue = new VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SyncStreamMetadata();
            inValue.FileName = FileName;
            inValue.Token = Token;
            inValue.Source = Source;
            VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SaveSyncPackageResponse retVal = ((VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.IFileTransferService)(this)).SaveSyncPackage(inValue);
        }
    }
}
namespace VELVENEX.Editor.Services.DALDADOR.Services.JoinService {
    /// <summary>
    /// Description for JoinResult
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="JoinResult", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.WebServices.Model")]
    [System.SerializableAttribute()]
    public class JoinResult : Solmeren.Common.ActionResult<System.Guid>, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLocalField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLocal {
            get {
                return this.IsLocalField;
            }
            set {
                if ((this.IsLocalField.Equals(value) != true)) {
                    this.IsLocalField = value;
                    this.RaisePropertyChanged("IsLocal");
                }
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
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class JoinServiceClient : System.ServiceModel.ClientBase<IJoinService>, IJoinService
    {
        public JoinServiceClient()
        {
        }
        
        public JoinServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public JoinServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public JoinServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public JoinServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        /// <inheritdoc/>
        public VELVENEX.Editor.Services.DALDADOR.Services.JoinService.JoinResult Join(int version, string officeName, string login, string encryptedPassword) {
            return base.Channel.Join(version, officeName, login, encryptedPassword);
        }
    }
}
namespace VELVENEX.Editor.Services {
    /// <summary>
    /// Do wywoływania metod usługi przenoszenia plików dokumentów prawa.
    /// </summary>
    internal class FileTransferServiceProxy
    {
        /// <summary>
        /// Instancja.
        /// </summary>
        private static IFileTransferServiceProxy instance = null;

        /// <summary>
        /// Token.
        /// </summary>
        private System.Guid token;

        /// <summary>
        /// Pobiera lub ustawia instancję.
        /// </summary>
        public static IFileTransferServiceProxy Instance
        {
            get
            {
                if (instance == null)
                {
                    throw new System.Exception("Proxy powinno być zainicjowane!");
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        private bool useStreamMode = true;

        public FileTransferServiceProxy()
        {
        }
    }
}
