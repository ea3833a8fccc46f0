namespace Solmeren.ProjectsCommon.SupportServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void NewNotificationCompletedEventHandler(object sender, NewNotificationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
}

namespace Solmeren.ProjectsCommon.SupportServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://support.example/SupportService")]
    public enum AppType {
        
        VELVENEX,
        
        EZAP,
        
        VELVENEX_XML_SERVICE,
        
        EDU,
        
        BIP,
        
        UPE,
        
        LEGISLATOR,
        
        SONIK,
    }
}

namespace Solmeren.ProjectsCommon.SupportServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://support.example/SupportService")]
    public enum NotifyType {
        
        FRM_REG,
        
        FRM_BUG,
        
        FRM_TRIAL,
    }
}
