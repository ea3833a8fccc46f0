#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.UserOwnGroupsService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://abcpro.pl/daldador/2013/07/01/", ConfigurationName="DALDADOR.UserOwnGroupsService.UserOwnGroups")]
    public interface UserOwnGroups {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/CreateUserOwnGroup", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/CreateUserOwnGroupResponse")]
        UserOwnGroup CreateUserOwnGroup(System.Guid token, UserOwnGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/Delete", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/DeleteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserTreeElement[]>))]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/Update", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/UpdateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserTreeElement[]>))]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, UserOwnGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/AddElementsToGroup", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/AddElementsToGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserTreeElement[]>))]
        Solmeren.Common.Responses.ActionResult AddElementsToGroup(System.Guid token, UserOwnGroupElement[] elements);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetGroupsByUserId", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetGroupsByUserIdResponse")]
        Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]> GetGroupsByUserId(System.Guid token, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUserMailGroupElements", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUserMailGroupElementsResponse")]
        Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]> GetUserMailGroupElements(System.Guid token, int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetAllUserGroups", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetAllUserGroupsResponse")]
        Solmeren.Common.Responses.ActionResult<UserMailGroup[]> GetAllUserGroups(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/CreateUserMailGroup", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/CreateUserMailGroupResponse")]
        Solmeren.Common.Responses.ActionResult<UserMailGroup> CreateUserMailGroup(System.Guid token, string groupName, bool isPublic, UserMailGroupElement[] elements);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/RemoveUserMailGroup", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/RemoveUserMailGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserTreeElement[]>))]
        Solmeren.Common.Responses.ActionResult RemoveUserMailGroup(System.Guid token, int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/UpdateUserMailGroup", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/UpdateUserMailGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<ElementsInUserGroupsDTO[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroupElement[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserMailGroup>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<UserTreeElement[]>))]
        Solmeren.Common.Responses.ActionResult UpdateUserMailGroup(System.Guid token, int groupId, string newGroupName, bool isPublic, UserMailGroupElement[] elements);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUsersForTreeElements", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUsersForTreeElementsResponse")]
        Solmeren.Common.Responses.ActionResult<UserTreeElement[]> GetUsersForTreeElements(System.Guid token, TreeElementSimplePreview[] treeElements, System.Nullable<int> insitutionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUsersOnAllPositionsForTreeElemen" +
            "ts", ReplyAction="http://abcpro.pl/daldador/2013/07/01/UserOwnGroups/GetUsersOnAllPositionsForTreeElemen" +
            "tsResponse")]
        Solmeren.Common.Responses.ActionResult<UserTreeElement[]> GetUsersOnAllPositionsForTreeElements(System.Guid token, TreeElementSimplePreview[] treeElements);
    }

}

#pragma warning restore 1591
