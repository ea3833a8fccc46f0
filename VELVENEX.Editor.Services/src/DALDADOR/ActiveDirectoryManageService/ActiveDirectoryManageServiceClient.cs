#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.ActiveDirectoryManageService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ActiveDirectoryManageServiceClient : System.ServiceModel.ClientBase<ActiveDirectoryManageService>, ActiveDirectoryManageService {
        
        public ActiveDirectoryManageServiceClient() {
        }
        
        public ActiveDirectoryManageServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ActiveDirectoryManageServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActiveDirectoryManageServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ActiveDirectoryManageServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Solmeren.Common.Responses.ActionResult<GroupPrincipal[]> GetGroupusByGroupName(System.Guid token, string groupName) {
            return base.Channel.GetGroupusByGroupName(token, groupName);
        }
        
        public Solmeren.Common.Responses.ActionResult<UserPrincipal[]> GetUsersByGroupSid(System.Guid token, string sid) {
            return base.Channel.GetUsersByGroupSid(token, sid);
        }
        
        public Solmeren.Common.Responses.ActionResult AddOrUpdateInstitutionActiveDirectoryGroup(System.Guid token, ActiveDirectoryGroup adGroup) {
            return base.Channel.AddOrUpdateInstitutionActiveDirectoryGroup(token, adGroup);
        }
        
        public Solmeren.Common.Responses.ActionResult<ActiveDirectoryGroup[]> GetInstitutionGroups(System.Guid token) {
            return base.Channel.GetInstitutionGroups(token);
        }
        
        public Solmeren.Common.Responses.ActionResult RemoveGroup(System.Guid token, string sid) {
            return base.Channel.RemoveGroup(token, sid);
        }
        
        public Solmeren.Common.Responses.ActionResult DailyProcess(System.Guid token) {
            return base.Channel.DailyProcess(token);
        }
        
        public Solmeren.Common.Responses.ActionResult UpdateInstitutionActiveDirectory(System.Guid token) {
            return base.Channel.UpdateInstitutionActiveDirectory(token);
        }
    }
}

#pragma warning restore 1591
