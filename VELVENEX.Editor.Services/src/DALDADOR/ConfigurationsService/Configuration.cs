namespace VELVENEX.Editor.Services.DALDADOR.ConfigurationsService {
using System.ServiceModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[ServiceContractAttribute(Namespace="http://vendor.example/daldador/2014/01/13/", ConfigurationName="DALDADOR.ConfigurationsService.Configuration")]
public interface Configuration {
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/UseActiveDirectory", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/UseActiveDirectoryRespo" +
        "nse")]
    bool UseActiveDirectory();
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/UseBasicSollalor", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/UseBasicSollalorResponse")]
    bool UseBasicSollalor();
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/ValidateKey", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/ValidateKeyResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<bool>))]
    Solmeren.Common.Responses.ActionResult ValidateKey(System.Guid passwordToken);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/CreateFirstAdministrator", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/CreateFirstAdministratorResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<bool>))]
    Solmeren.Common.Responses.ActionResult CreateFirstAdministrator(System.Guid passwordToken, UserCommon admin, string sid);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/CreateActiveDirectoryFir" +
        "stAdministrator", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/CreateActiveDirectoryFir" +
        "stAdministratorResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<bool>))]
    Solmeren.Common.Responses.ActionResult CreateActiveDirectoryFirstAdministrator(System.Guid passwordToken, UserCommon admin, string sid);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/IsAnyUserExist", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/IsAnyUserExistResponse")]
    Solmeren.Common.Responses.ActionResult<bool> IsAnyUserExist(int institutionId);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/IsInstitutionExist", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/IsInstitutionExistResponse")]
    Solmeren.Common.Responses.ActionResult<bool> IsInstitutionExist(int institutionId);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/01/13/Configuration/IsInstitutionAdmin", ReplyAction="http://vendor.example/daldador/2014/01/13/Configuration/IsInstitutionAdminResponse")]
    Solmeren.Common.Responses.ActionResult<bool> IsInstitutionAdmin(string login, string password, int institutionId);
}
}
