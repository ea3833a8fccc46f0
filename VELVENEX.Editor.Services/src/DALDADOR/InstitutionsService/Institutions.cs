namespace VELVENEX.Editor.Services.DALDADOR.InstitutionsService {
    using System;
    using System.ServiceModel;
    using Solmeren.Common.Responses;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2012/09/18/", ConfigurationName="DALDADOR.InstitutionsService.Institutions")]
    public interface Institutions {
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/Update", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult Update(string officeName, string login, string encryptedPassword);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetSettings", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetSettingsResponse")]
        InstitutionSettings GetSettings(System.Guid token);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/SetSettings", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/SetSettingsResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult SetSettings(System.Guid token, InstitutionSettings settings);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetSettingsById", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetSettingsByIdResponse")]
        InstitutionSettings GetSettingsById(int institutionId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/SetSettingsById", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/SetSettingsByIdResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult SetSettingsById(int institutionId, InstitutionSettings settings);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/Get", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetResponse")]
        Institution1 Get(System.Guid token, int id);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetAllInRange", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetAllInRangeResponse")]
        ReadOnlyCollection<Institution1> GetAllInRange(System.Guid token, System.Nullable<int> from, System.Nullable<int> to);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitution", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitutionResponse")]
        Institution GetInstitution(System.Guid token);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateSollalorInstitution", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateSollalorInstitutionResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult UpdateSollalorInstitution(System.Guid token, Institution institution);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateLogo", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateLogoResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult UpdateLogo(System.Guid token, byte[] logo);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/AddOrUpdateInstitutionNotifieMail", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/AddOrUpdateInstitutionNotifieMailResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult AddOrUpdateInstitutionNotifieMail(System.Guid token, InstitutionNotifyMail notyfyMail);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitutionNotifyMail", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitutionNotifyMailResponse")]
        InstitutionNotifyMail GetInstitutionNotifyMail(System.Guid token);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitution", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult CreateNewInstitution(System.Guid token, Institution institution, UserCommon admin, string sid);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithoutAdmin", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithoutAdminResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult CreateNewInstitutionWithoutAdmin(System.Guid token, Institution institution);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithValidationKey", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithValidationKeyResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult CreateNewInstitutionWithValidationKey(Institution institution, UserCommon admin, System.Guid validationKey, string sid);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithValidationKeyWithou" +
            "tAdmin", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionWithValidationKeyWithou" +
            "tAdminResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult CreateNewInstitutionWithValidationKeyWithoutAdmin(Institution institution, System.Guid validationKey);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/SetUsersNotify", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/SetUsersNotifyResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult SetUsersNotify(System.Guid token, bool notify);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetUsersNotify", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetUsersNotifyResponse")]
        ActionResult<bool> GetUsersNotify(System.Guid Token);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetAllInstitutionsForUser", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetAllInstitutionsForUserResponse")]
        ActionResult<Institution[]> GetAllInstitutionsForUser(System.Guid userGuid);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionByService", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/CreateNewInstitutionByServiceResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult CreateNewInstitutionByService(System.Guid token, Institution institution, UserCommon admin);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/IsInstitutionExist", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/IsInstitutionExistResponse")]
        ActionResult<bool> IsInstitutionExist(System.Guid token, int institutionId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetById", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetByIdResponse")]
        Institution GetById(int id);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitutionsNames", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/GetInstitutionsNamesResponse")]
        ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]> GetInstitutionsNames(int[] ids);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateLogoById", ReplyAction="http://cyvera.pl/daldador/2012/09/18/Institutions/UpdateLogoByIdResponse")]
        [ServiceKnownTypeAttribute(typeof(ActionResult<bool>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<Institution[]>))]
        [ServiceKnownTypeAttribute(typeof(ActionResult<System.Collections.Generic.KeyValuePair<int, string>[]>))]
        ActionResult UpdateLogoById(System.Guid token, int institutionId, byte[] logo);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Role", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Common.Enumerations")]
    public enum Role {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Observer = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalUser = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalUser = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Meritoric = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signer = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Legislator = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeritoricAdmin = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InstitutionAdmin = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperAdmin = 999,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Sex", Namespace="http://schemas.datacontract.org/2004/07/DALDADOR.Model.Enumerations")]
    public enum Sex {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotDefined = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Women = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Men = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Themes", Namespace="http://schemas.cyvera.pl/daldador/2012/09/18/")]
    public enum Themes {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Orange = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Apple = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Black2 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blue = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Brown = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Burgund = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Black = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gold = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Green = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LightGreen = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pink = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prus = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voilet = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yellow = 13,
    }
}
