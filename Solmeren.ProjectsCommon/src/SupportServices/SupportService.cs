using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Solmeren.ProjectsCommon.SupportServices {

    /// <summary>
    /// Client of the support web service (SOAP). Its address is the application setting
    /// Solmeren_ProjectsCommon_SupportServices_SupportService of the running program's config file.
    /// </summary>
    [WebServiceBinding(Name="SupportServiceSoap", Namespace="http://support.example/SupportService")]
    public partial class SupportService : SoapHttpClientProtocol {

        public SupportService() {
            string url = global::Solmeren.ProjectsCommon.Properties.Settings.Default.Solmeren_ProjectsCommon_SupportServices_SupportService;
            // Without the setting the address stays empty and each call fails.
            if (!string.IsNullOrEmpty(url))
                this.Url = url;
        }

        [SoapDocumentMethod("http://support.example/SupportService/NewNotification", RequestNamespace="http://support.example/SupportService", ResponseNamespace="http://support.example/SupportService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void NewNotification(NotifyHeaders header, NotifyType type, AppType application, out int taskId) {
            object[] results = this.Invoke("NewNotification", new object[] { header, type, application });
            taskId = (int)results[0];
        }

        [SoapDocumentMethod("http://support.example/SupportService/UploadFile", RequestNamespace="http://support.example/SupportService", ResponseNamespace="http://support.example/SupportService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UploadFile(string fileName, string orginalFileName, [XmlElement(DataType="base64Binary")] byte[] buffer, long offset, long fileSize, int taskOid) {
            object[] results = this.Invoke("UploadFile", new object[] { fileName, orginalFileName, buffer, offset, fileSize, taskOid });
            return (bool)results[0];
        }
    }

    /// <summary>
    /// Header of a notification sent to the support service.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://support.example/SupportService")]
    public partial class NotifyHeaders {
        public string Subject { get; set; }
        public string UserApplicationVersion { get; set; }
        public string SysId { get; set; }
        public string Login { get; set; }
        public string Supplier { get; set; }
        public string Email { get; set; }
        public string AdditionalComments { get; set; }
    }

    public partial class NewNotificationCompletedEventArgs : AsyncCompletedEventArgs {
        internal NewNotificationCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class UploadFileCompletedEventArgs : AsyncCompletedEventArgs {
        internal UploadFileCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
