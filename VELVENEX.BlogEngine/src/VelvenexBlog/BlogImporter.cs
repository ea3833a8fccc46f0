using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace VELVENEX.BlogEngine.VelvenexBlog {

    /// <summary>
    /// Client of the blog web service (SOAP): posts of a category, the latest posts, the list of
    /// document templates and a template's data. Its address is the application setting
    /// VELVENEX_BlogEngine_VelvenexBlog_BlogImporter of the running program's config file.
    /// </summary>
    [WebServiceBinding(Name="BlogImporterSoap", Namespace="http://tempuri.org/")]
    public partial class BlogImporter : SoapHttpClientProtocol {

        public BlogImporter() {
            string url = global::VELVENEX.BlogEngine.Properties.Settings.Default.VELVENEX_BlogEngine_VelvenexBlog_BlogImporter;
            // Without the setting the address stays empty and each call fails.
            if (!string.IsNullOrEmpty(url))
                this.Url = url;
        }

        [SoapDocumentMethod("http://tempuri.org/GetPosts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetPosts(string categoryID) {
            object[] results = this.Invoke("GetPosts", new object[] { categoryID });
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetLatestPosts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetLatestPosts(int count) {
            object[] results = this.Invoke("GetLatestPosts", new object[] { count });
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTemplatesList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetTemplatesList() {
            object[] results = this.Invoke("GetTemplatesList", new object[0]);
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetTemplateData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetTemplateData(string filename) {
            object[] results = this.Invoke("GetTemplateData", new object[] { filename });
            return (string)results[0];
        }
    }
}
