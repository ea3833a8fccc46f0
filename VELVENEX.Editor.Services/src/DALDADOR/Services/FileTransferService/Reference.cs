#pragma warning disable 1591

namespace VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DALDADOR.Services.FileTransferService.IFileTransferService")]
    public interface IFileTransferService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetRequestLength", ReplyAction="http://tempuri.org/IFileTransferService/GetRequestLengthResponse")]
        int GetRequestLength();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetLegalActZipx", ReplyAction="http://tempuri.org/IFileTransferService/GetLegalActZipxResponse")]
        System.IO.Stream GetLegalActZipx(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetUnifiedLegalActZipx", ReplyAction="http://tempuri.org/IFileTransferService/GetUnifiedLegalActZipxResponse")]
        System.IO.Stream GetUnifiedLegalActZipx(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetLegalActZipxInfo", ReplyAction="http://tempuri.org/IFileTransferService/GetLegalActZipxInfoResponse")]
        VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.LegalActFileInfo GetLegalActZipxInfo(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetUnifiedLegalActZipxInfo", ReplyAction="http://tempuri.org/IFileTransferService/GetUnifiedLegalActZipxInfoResponse")]
        VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.LegalActFileInfo GetUnifiedLegalActZipxInfo(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetLegalActHtml", ReplyAction="http://tempuri.org/IFileTransferService/GetLegalActHtmlResponse")]
        System.IO.Stream GetLegalActHtml(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/SaveLegalActPackage", ReplyAction="http://tempuri.org/IFileTransferService/SaveLegalActPackageResponse")]
        VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.SaveLegalActPackageResponse SaveLegalActPackage(VELVENEX.Editor.Services.DALDADOR.Services.FileTransferService.StreamMetadata request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/AppendLegalActPackageChunk", ReplyAction="http://tempuri.org/IFileTransferService/AppendLegalActPackageChunkResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.ActionResult<byte[]>))]
        Solmeren.Common.ActionResult AppendLegalActPackageChunk(System.Guid token, string legalActId, byte[] buffer, long offset);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetLegalActZipxChunk", ReplyAction="http://tempuri.org/IFileTransferService/GetLegalActZipxChunkResponse")]
        Solmeren.Common.ActionResult<byte[]> GetLegalActZipxChunk(System.Guid token, int legalActId, long offset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/SaveSyncPackage", ReplyAction="http://tempuri.org/IFileTransferService/SaveSyncPackageResponse")]
        SaveSyncPackageResponse SaveSyncPackage(SyncStreamMetadata request);
    }
}
namespace VELVENEX.Editor.Services.DALDADOR.Services.JoinService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DALDADOR.Services.JoinService.IJoinService")]
    public interface IJoinService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IJoinService/Join", ReplyAction="http://tempuri.org/IJoinService/JoinResponse")]
        JoinResult Join(int version, string officeName, string login, string encryptedPassword);
    }
}

#pragma warning restore 1591
