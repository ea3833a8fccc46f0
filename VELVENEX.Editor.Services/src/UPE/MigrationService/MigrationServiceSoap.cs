#pragma warning disable 1591

namespace VELVENEX.Editor.Services.UPE.MigrationService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://solmeren-galdavia.com/ejournal/Galdavel/")]
    public enum JournalAttachmentType {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        GeneratedDocx,
        
        /// <remarks/>
        JournalUnsignedZip,
        
        /// <remarks/>
        JournalSignedZip,
        
        /// <remarks/>
        JournalPDF,
        
        /// <remarks/>
        JournalPDFSigned,
        
        /// <remarks/>
        CertyficateFile,
        
        /// <remarks/>
        Visa,
        
        /// <remarks/>
        VisaHtml,
        
        /// <remarks/>
        KeywordIndexFile,
        
        /// <remarks/>
        ZippedActFiles,
        
        /// <remarks/>
        PublicationPackageZip,
        
        /// <remarks/>
        SignedActPackage,
        
        /// <remarks/>
        ActManualPreparePDF,
        
        /// <remarks/>
        IndexPDF,
        
        /// <remarks/>
        IndexXades,

        /// <remarks/>
        Differentailfile,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://solmeren-galdavia.com/ejournal/Galdavel/")]
    public enum LapxFileElementType {
        
        /// <remarks/>
        NONE,
        
        /// <remarks/>
        XML,
        
        /// <remarks/>
        PDF,
        
        /// <remarks/>
        ATTACHMENT,
        
        /// <remarks/>
        ATTACHMENT_INCLUDED,
        
        /// <remarks/>
        OTHER,
        
        /// <remarks/>
        HTML_PRINTABLE,
        
        /// <remarks/>
        LAPX,
        
        /// <remarks/>
        SOURCE,
        
        /// <remarks/>
        SIGNATURE,
        
        /// <remarks/>
        DOCUMENT_OPTIONS,
        
        /// <remarks/>
        HTML_EDITABLE,
        
        /// <remarks/>
        FOLDER_METADATA,
        
        /// <remarks/>
        WORDML,
        
        /// <remarks/>
        EMAIL_MESSAGE,
        
        /// <remarks/>
        FOOTNOTES,
        
        /// <remarks/>
        MSWIA_ZIP,
        
        /// <remarks/>
        ZIPX_EDITION_XML,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://solmeren-galdavia.com/ejournal/Galdavel/", ConfigurationName="UPE.MigrationService.MigrationServiceSoap")]
    public interface MigrationServiceSoap {
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract Test nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/Test", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Test();
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetVersion nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetVersion();
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract InitializeTransfer nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/InitializeTransfer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InitializeTransferResponse InitializeTransfer(InitializeTransferRequest request);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract TransferBytes nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/TransferBytes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WindowsClientTransferResult TransferBytes(WindowsClientTransferBytesInformation info);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract PublishJournalMetadataInfo nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/PublishJournalMetadataInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PublishJournalMetadataInfoResponse PublishJournalMetadataInfo(PublishJournalMetadataInfoRequest request);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetJournalesToRepublish nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetJournalesToRepublish", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JournalRepublish[] GetJournalesToRepublish(string primaryIdentifier);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract ConfirmGetJournalRepublishAccepted nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/ConfirmGetJournalRepublishAccepted", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ConfirmGetJournalRepublishAccepted(JournalRepublish[] journalRepublishedList);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetJournalMetadata nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetJournalMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetJournalMetadataResponse GetJournalMetadata(GetJournalMetadataRequest request);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract SOLLALORGetJournalsToMigrate nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/SOLLALORGetJournalsToMigrate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] SOLLALORGetJournalsToMigrate(string clientName, string password);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract SOLLALORGetJournalsToMigrateState nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/SOLLALORGetJournalsToMigrateState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JournalInfo[] SOLLALORGetJournalsToMigrateState(string primaryIdentifier, string clientName, string password);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract SOLLALORGetPackageInfo nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/SOLLALORGetPackageInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PackageInfo SOLLALORGetPackageInfo(int JournalID, string clientName, string password);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract SOLLALORSetConfirmDownload nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/SOLLALORSetConfirmDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SOLLALORSetConfirmDownload(int journalOid, string clientName, string passoword, string crcValue);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetList nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PositionPackageInfo[] GetList(string primaryIdentyfier, int year, string clientName, string password);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetListForInstitution nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetListForInstitution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PositionPackageInfo[] GetListForInstitution(int InstitutionID, int year, string clientName, string password);
        
        // CODEGEN: Komunikat opisujący format XML opcji OpertaionContract GetLegalActMetric nie był oczekiwany w formacie ani dostępny do wywoływacza systemowego. 
        [System.ServiceModel.OperationContractAttribute(Action="http://solmeren-galdavia.com/ejournal/Galdavel/GetLegalActMetric", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LegalActMark GetLegalActMetric(string symbol, int year, int journalNumber, int position, string clientName, string password);
    }
}

#pragma warning restore 1591
