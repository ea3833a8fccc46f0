#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.SessionsService {
    using Solmeren.Common.Responses;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/daldador/2012/09/18/", ConfigurationName="DALDADOR.SessionsService.Sessions")]
    public interface Sessions {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/GetAll", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/GetAllResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Session> GetAll(System.Guid token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/GetAllInTerm", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/GetAllInTermResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Session> GetAllInTerm(System.Guid token, int termId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/Create", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/CreateResponse")]
        ActionResult Create(System.Guid token, Session session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/Update", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/UpdateResponse")]
        ActionResult Update(System.Guid token, Session session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/Delete", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/DeleteResponse")]
        ActionResult Delete(System.Guid token, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/CommitInsertFile", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/CommitInsertFileResponse")]
        ActionResult CommitInsertFile(System.Guid token, int sessionId, int termId, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/GetSessionFiles", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/GetSessionFilesResponse")]
        ActionResultTArrayOfFileInfo GetSessionFiles(System.Guid token, int sessionId, int termId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://vendor.example/daldador/2012/09/18/Sessions/DeleteFile", ReplyAction="http://vendor.example/daldador/2012/09/18/Sessions/DeleteFileResponse")]
        ActionResult DeleteFile(System.Guid token, int sessionId, int termId, string fileName);
    }
}

#pragma warning restore 1591
