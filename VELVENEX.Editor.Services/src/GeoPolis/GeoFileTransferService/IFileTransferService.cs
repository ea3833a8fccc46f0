#pragma warning disable 1591

namespace VELVENEX.Editor.Services.GeoPolis.GeoFileTransferService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GeoPolis.GeoFileTransferService.IFileTransferService")]
    public interface IFileTransferService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/GetZipx", ReplyAction="http://tempuri.org/IFileTransferService/GetZipxResponse")]
        System.IO.Stream GetZipx(System.Guid token, int legalActId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileTransferService/SaveLegalAct", ReplyAction="http://tempuri.org/IFileTransferService/SaveLegalActResponse")]
        VELVENEX.Editor.Services.GeoPolis.GeoFileTransferService.SaveLegalActResponse SaveLegalAct(VELVENEX.Editor.Services.GeoPolis.GeoFileTransferService.GeoStream request);
    }
}

#pragma warning restore 1591
