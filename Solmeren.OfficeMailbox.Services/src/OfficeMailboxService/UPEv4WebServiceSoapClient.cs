namespace Solmeren.OfficeMailbox.Services.OfficeMailboxService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UPEv4WebServiceSoapClient : System.ServiceModel.ClientBase<UPEv4WebServiceSoap>, UPEv4WebServiceSoap {
        
        public UPEv4WebServiceSoapClient() {
        }
        
        public UPEv4WebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UPEv4WebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UPEv4WebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UPEv4WebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.StartNewSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest request) {
            return base.Channel.StartNewSession(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession StartNewSession(string databaseName, string login, string password) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionRequestBody();
            inValue.Body.databaseName = databaseName;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.StartNewSessionResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).StartNewSession(inValue);
            return retVal.Body.StartNewSessionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.EndSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest request) {
            return base.Channel.EndSession(request);
        }
        
        public void EndSession(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession session) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.EndSessionRequestBody();
            inValue.Body.session = session;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).EndSession(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionLogo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest request) {
            return base.Channel.UpdateInstitutionLogo(request);
        }
        
        public void UpdateInstitutionLogo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, byte[] newLogoBytes) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionLogoRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newLogoBytes = newLogoBytes;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionLogo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionBipUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest request) {
            return base.Channel.UpdateInstitutionBipUrl(request);
        }
        
        public void UpdateInstitutionBipUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string newBipUrl) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionBipUrlRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newBipUrl = newBipUrl;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionBipUrl(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionWwwUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest request) {
            return base.Channel.UpdateInstitutionWwwUrl(request);
        }
        
        public void UpdateInstitutionWwwUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string newWwwUrl) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionWwwUrlRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.newWwwUrl = newWwwUrl;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionWwwUrl(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitution(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest request) {
            return base.Channel.UpdateInstitution(request);
        }
        
        public void UpdateInstitution(string methodPassword, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.institution = institution;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitution(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionData(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest request) {
            return base.Channel.UpdateInstitutionData(request);
        }
        
        public void UpdateInstitutionData(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionDataRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institution = institution;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionData(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionGeneralAddress(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest request) {
            return base.Channel.UpdateInstitutionGeneralAddress(request);
        }
        
        public void UpdateInstitutionGeneralAddress(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Address generalAddress) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionGeneralAddressRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            inValue.Body.generalAddress = generalAddress;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionGeneralAddress(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateInstitutionForLegislator(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest request) {
            return base.Channel.UpdateInstitutionForLegislator(request);
        }
        
        public void UpdateInstitutionForLegislator(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution institution, bool updateAddress, bool updateContacts, bool updateRegon, bool updateNip, bool updateInstitutionName, bool updateLogo, bool updateBip) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateInstitutionForLegislatorRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institution = institution;
            inValue.Body.updateAddress = updateAddress;
            inValue.Body.updateContacts = updateContacts;
            inValue.Body.updateRegon = updateRegon;
            inValue.Body.updateNip = updateNip;
            inValue.Body.updateInstitutionName = updateInstitutionName;
            inValue.Body.updateLogo = updateLogo;
            inValue.Body.updateBip = updateBip;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateInstitutionForLegislator(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.UpdateUser(Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest request) {
            return base.Channel.UpdateUser(request);
        }
        
        public void UpdateUser(string methodPassword, Solmeren.OfficeMailbox.Services.OfficeMailboxService.User user) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.UpdateUserRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.user = user;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).UpdateUser(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionJournalUrl(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest request) {
            return base.Channel.GetInstitutionJournalUrl(request);
        }
        
        public string GetInstitutionJournalUrl(string methodPassword, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionJournalUrlResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionJournalUrl(inValue);
            return retVal.Body.GetInstitutionJournalUrlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest request) {
            return base.Channel.GetInstitutionById(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionById(inValue);
            return retVal.Body.GetInstitutionByIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetDefaultReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest request) {
            return base.Channel.GetDefaultReceiver(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetDefaultReceiver(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetDefaultReceiverResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetDefaultReceiver(inValue);
            return retVal.Body.GetDefaultReceiverResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetTruncatedInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest request) {
            return base.Channel.GetTruncatedInstitutions(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] GetTruncatedInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetTruncatedInstitutions(inValue);
            return retVal.Body.GetTruncatedInstitutionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.FindInstitutionsByName(Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest request) {
            return base.Channel.FindInstitutionsByName(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] FindInstitutionsByName(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, string name) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.name = name;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.FindInstitutionsByNameResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).FindInstitutionsByName(inValue);
            return retVal.Body.FindInstitutionsByNameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetTruncatedUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest request) {
            return base.Channel.GetTruncatedUsers(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.User[] GetTruncatedUsers(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetTruncatedUsersResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetTruncatedUsers(inValue);
            return retVal.Body.GetTruncatedUsersResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionBodies(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest request) {
            return base.Channel.GetInstitutionBodies(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Body[] GetInstitutionBodies(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.institutionId = institutionId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionBodiesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionBodies(inValue);
            return retVal.Body.GetInstitutionBodiesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionByLegislativeBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest request) {
            return base.Channel.GetInstitutionByLegislativeBody(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionByLegislativeBody(string methodPassword, string bodyNominative, string bodyDative) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.bodyNominative = bodyNominative;
            inValue.Body.bodyDative = bodyDative;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByLegislativeBodyResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionByLegislativeBody(inValue);
            return retVal.Body.GetInstitutionByLegislativeBodyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.AddBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest request) {
            return base.Channel.AddBody(request);
        }
        
        public void AddBody(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.Body body, int institutionId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.AddBodyRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.body = body;
            inValue.Body.institutionId = institutionId;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).AddBody(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.IsUserRegistered(Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest request) {
            return base.Channel.IsUserRegistered(request);
        }
        
        public bool IsUserRegistered(string methodPassword, string databaseName, string username, string userPassword) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.databaseName = databaseName;
            inValue.Body.username = username;
            inValue.Body.userPassword = userPassword;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).IsUserRegistered(inValue);
            return retVal.Body.IsUserRegisteredResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Response Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.IsUserRegisteredMd5(Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request request) {
            return base.Channel.IsUserRegisteredMd5(request);
        }
        
        public bool IsUserRegisteredMd5(string methodPassword, string login, string password) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Request();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5RequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.login = login;
            inValue.Body.password = password;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.IsUserRegisteredMd5Response retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).IsUserRegisteredMd5(inValue);
            return retVal.Body.IsUserRegisteredMd5Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SetIssueStatus(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest request) {
            return base.Channel.SetIssueStatus(request);
        }
        
        public void SetIssueStatus(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId, Solmeren.OfficeMailbox.Services.OfficeMailboxService.IssueStatus newStatus, System.DateTime statusDate, string description) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetIssueStatusRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            inValue.Body.newStatus = newStatus;
            inValue.Body.statusDate = statusDate;
            inValue.Body.description = description;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SetIssueStatus(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEntityOutgoingIssuesPages(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest request) {
            return base.Channel.GetEntityOutgoingIssuesPages(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.ArrayOfInt GetEntityOutgoingIssuesPages(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesPagesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEntityOutgoingIssuesPages(inValue);
            return retVal.Body.GetEntityOutgoingIssuesPagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetEntityOutgoingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest request) {
            return base.Channel.GetEntityOutgoingIssues(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue[] GetEntityOutgoingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int pageID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.pageID = pageID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetEntityOutgoingIssuesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetEntityOutgoingIssues(inValue);
            return retVal.Body.GetEntityOutgoingIssuesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetIssueAttachments(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest request) {
            return base.Channel.GetIssueAttachments(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.RequestAttachment[] GetIssueAttachments(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueID) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueID = issueID;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueAttachmentsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetIssueAttachments(inValue);
            return retVal.Body.GetIssueAttachmentsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendPublishedJournalInfo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest request) {
            return base.Channel.SendPublishedJournalInfo(request);
        }
        
        public void SendPublishedJournalInfo(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession session, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PublishedJournalInfo publishedJournalInfo, string email) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPublishedJournalInfoRequestBody();
            inValue.Body.session = session;
            inValue.Body.publishedJournalInfo = publishedJournalInfo;
            inValue.Body.email = email;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendPublishedJournalInfo(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.DeleteEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest request) {
            return base.Channel.DeleteEmptyIssue(request);
        }
        
        public void DeleteEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.DeleteEmptyIssueRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).DeleteEmptyIssue(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SetupPackageTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest request) {
            return base.Channel.SetupPackageTransfer(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo SetupPackageTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId, int packageSize, int partSize, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageTransferMode transferMode) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            inValue.Body.packageSize = packageSize;
            inValue.Body.partSize = partSize;
            inValue.Body.transferMode = transferMode;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SetupPackageTransferResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SetupPackageTransfer(inValue);
            return retVal.Body.SetupPackageTransferResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.ConfirmTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest request) {
            return base.Channel.ConfirmTransfer(request);
        }
        
        public void ConfirmTransfer(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo package) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.ConfirmTransferRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.package = package;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).ConfirmTransfer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest request) {
            return base.Channel.SendPackagePart(request);
        }
        
        public void SendPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo info, int partId, byte[] content) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendPackagePartRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.info = info;
            inValue.Body.partId = partId;
            inValue.Body.content = content;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendPackagePart(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest request) {
            return base.Channel.GetPackagePart(request);
        }
        
        public byte[] GetPackagePart(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.PackageInfo info, int partId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.info = info;
            inValue.Body.partId = partId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetPackagePartResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetPackagePart(inValue);
            return retVal.Body.GetPackagePartResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetUserById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest request) {
            return base.Channel.GetUserById(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.User GetUserById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int userId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.userId = userId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetUserByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetUserById(inValue);
            return retVal.Body.GetUserByIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionIncomingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest request) {
            return base.Channel.GetInstitutionIncomingIssues(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue[] GetInstitutionIncomingIssues(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.IssueStatus statusMask) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.statusMask = statusMask;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionIncomingIssuesResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionIncomingIssues(inValue);
            return retVal.Body.GetInstitutionIncomingIssuesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetIssueById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest request) {
            return base.Channel.GetIssueById(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Issue GetIssueById(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, int issueId) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.issueId = issueId;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetIssueByIdResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetIssueById(inValue);
            return retVal.Body.GetIssueByIdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.CreateEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest request) {
            return base.Channel.CreateEmptyIssue(request);
        }
        
        public int CreateEmptyIssue(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.CreateEmptyIssueResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).CreateEmptyIssue(inValue);
            return retVal.Body.CreateEmptyIssueResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetReceiverInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest request) {
            return base.Channel.GetReceiverInstitutions(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution[] GetReceiverInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetReceiverInstitutionsResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetReceiverInstitutions(inValue);
            return retVal.Body.GetReceiverInstitutionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.SendEmailToInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest request) {
            return base.Channel.SendEmailToInstitutions(request);
        }
        
        public void SendEmailToInstitutions(Solmeren.OfficeMailbox.Services.OfficeMailboxService.SPSession sessionHandle, Solmeren.OfficeMailbox.Services.OfficeMailboxService.EmailMessage[] messageDictionary) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.SendEmailToInstitutionsRequestBody();
            inValue.Body.sessionHandle = sessionHandle;
            inValue.Body.messageDictionary = messageDictionary;
            ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).SendEmailToInstitutions(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPResponse Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap.GetInstitutionByNIP(Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest request) {
            return base.Channel.GetInstitutionByNIP(request);
        }
        
        public Solmeren.OfficeMailbox.Services.OfficeMailboxService.Institution GetInstitutionByNIP(string methodPassword, string nipString) {
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest inValue = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequest();
            inValue.Body = new Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPRequestBody();
            inValue.Body.methodPassword = methodPassword;
            inValue.Body.nipString = nipString;
            Solmeren.OfficeMailbox.Services.OfficeMailboxService.GetInstitutionByNIPResponse retVal = ((Solmeren.OfficeMailbox.Services.OfficeMailboxService.UPEv4WebServiceSoap)(this)).GetInstitutionByNIP(inValue);
            return retVal.Body.GetInstitutionByNIPResult;
        }
    }
}
