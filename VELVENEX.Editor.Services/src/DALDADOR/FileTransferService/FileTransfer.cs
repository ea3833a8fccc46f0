namespace VELVENEX.Editor.Services.DALDADOR.FileTransferService {
    using System;
    using System.IO;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2012/09/18/", ConfigurationName="DALDADOR.FileTransferService.FileTransfer")]
    public interface FileTransfer {
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetRequestLength", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetRequestLengthResponse")]
        int GetRequestLength();
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipx", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipxResponse")]
        System.IO.Stream GetZipx(System.Guid token, int legalActId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipx", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipxResponse")]
        System.IO.Stream GetUnifiedZipx(System.Guid token, int legalActId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipxInfo", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipxInfoResponse")]
        FileDescription GetZipxInfo(System.Guid token, int legalActId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipxInfo", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipxInfoResponse")]
        FileDescription GetUnifiedZipxInfo(System.Guid token, int legalActId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetHtml", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetHtmlResponse")]
        System.IO.Stream GetHtml(System.Guid token, int legalActId);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SavePackage", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SavePackageResponse")]
        SavePackageResponse SavePackage(PackageStreamDTO request);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/AppendPackageChunk", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/AppendPackageChunkResponse")]
        ActionResult AppendPackageChunk(System.Guid token, string legalActId, byte[] buffer, long offset);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipxChunk", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetZipxChunkResponse")]
        ActionResultTbase64Binary GetZipxChunk(System.Guid token, int legalActId, long offset);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipxChunk", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/GetUnifiedZipxChunkResponse")]
        ActionResultTbase64Binary GetUnifiedZipxChunk(System.Guid token, int legalActId, long offset);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SaveSyncPackage", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SaveSyncPackageResponse")]
        SaveSyncPackageResponse SaveSyncPackage(SyncStreamDTO request);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/AppendSessionFileChunk", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/AppendSessionFileChunkResponse")]
        ActionResult AppendSessionFileChunk(System.Guid token, int sessionId, int termId, string fileName, byte[] buffer, long offset);
        
        [OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SaveSessionFile", ReplyAction="http://cyvera.pl/daldador/2012/09/18/FileTransfer/SaveSessionFileResponse")]
        SaveSessionFileResponse SaveSessionFile(SessionFileStreamDTO request);
    }
}
