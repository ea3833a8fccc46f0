#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.TermsService {
    using Solmeren.Common.Responses;
    using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/daldador/2012/09/18/", ConfigurationName="DALDADOR.TermsService.Terms")]
    public interface Terms {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Terms/GetAllInLegislativeBody", ReplyAction="http://vendor.example/daldador/2012/09/18/Terms/GetAllInLegislativeBodyResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Term> GetAllInLegislativeBody(System.Guid token, int legislativeBodyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Terms/GetAll", ReplyAction="http://vendor.example/daldador/2012/09/18/Terms/GetAllResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Term> GetAll(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Terms/Create", ReplyAction="http://vendor.example/daldador/2012/09/18/Terms/CreateResponse")]
        ActionResult Create(System.Guid token, Term term);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Terms/Update", ReplyAction="http://vendor.example/daldador/2012/09/18/Terms/UpdateResponse")]
        ActionResult Update(System.Guid token, Term term);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Terms/Delete", ReplyAction="http://vendor.example/daldador/2012/09/18/Terms/DeleteResponse")]
        ActionResult Delete(System.Guid token, int id);
    }
}

#pragma warning restore 1591
