namespace VELVENEX.Editor.Services.DALDADOR.ActiveDirectoryManageService {
using System.ServiceModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[ServiceContractAttribute(Namespace="http://vendor.example/daldador/2014/02/28/", ConfigurationName="DALDADOR.ActiveDirectoryManageService.ActiveDirectoryManageService")]
public interface ActiveDirectoryManageService {
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetGroupusByGroupName", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetGroupusByGroupNameRespo" +
        "nse")]
    Solmeren.Common.Responses.ActionResult<GroupPrincipal[]> GetGroupusByGroupName(System.Guid token, string groupName);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetUsersByGroupSid", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetUsersByGroupSidResp" +
        "onse")]
    Solmeren.Common.Responses.ActionResult<UserPrincipal[]> GetUsersByGroupSid(System.Guid token, string sid);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/AddOrUpdateInstitution" +
        "ActiveDirectoryGroup", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/AddOrUpdateInstitution" +
        "ActiveDirectoryGroupResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserPrincipal[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<GroupPrincipal[]>))]
    Solmeren.Common.Responses.ActionResult AddOrUpdateInstitutionActiveDirectoryGroup(System.Guid token, ActiveDirectoryGroup adGroup);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetInstitutionG" +
        "roups", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/GetInstitutionG" +
        "roupsResponse")]
    Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]> GetInstitutionGroups(System.Guid token);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/RemoveGroup", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/RemoveGroupResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserPrincipal[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<GroupPrincipal[]>))]
    Solmeren.Common.Responses.ActionResult RemoveGroup(System.Guid token, string sid);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/DailyProcess", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/DailyProcessResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserPrincipal[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<GroupPrincipal[]>))]
    Solmeren.Common.Responses.ActionResult DailyProcess(System.Guid token);
    
    [OperationContractAttribute(Action="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/UpdateInstitution" +
        "ActiveDirectory", ReplyAction="http://vendor.example/daldador/2014/02/28/ActiveDirectoryManageService/UpdateInstitution" +
        "ActiveDirectoryResponse")]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserPrincipal[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]>))]
    [ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<GroupPrincipal[]>))]
    Solmeren.Common.Responses.ActionResult UpdateInstitutionActiveDirectory(System.Guid token);
}
}
