namespace RENNOTIA.API.Melrorix.PagePreviewService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.melrorix.com/sem/common/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] public string apiusertype { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] public int? adType { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.melrorix.com/sem/common/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        public string desc { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("failures")] public Failure[] failures { get; set; }
        public int oprs { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool oprsSpecified { get; set; }
        public int oprtime { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool oprtimeSpecified { get; set; }
        public int quota { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool quotaSpecified { get; set; }
        public int rquota { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool rquotaSpecified { get; set; }
        public int status { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class Failure {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }

    [System.Web.Services.WebServiceBindingAttribute(Name="PagePreviewServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class PagePreviewService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public PagePreviewService() {
            this.Url = MyConfig.URLPagePreviewService;
        }

        public AuthHeader AuthHeaderValue { get; set; }

        public ResHeader ResHeaderValue { get; set; }

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.HttpWebRequest wr = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
            wr.Headers.Add("ClientVersion", MyConfig.ClientVersion);
            wr.Proxy = null;
            wr.ServicePoint.Expect100Continue = false;
            wr.ProtocolVersion = System.Net.HttpVersion.Version11;
            wr.KeepAlive = false;
            return wr;
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/PagePreviewService/getPagePreview", RequestElementName="getPagePreviewRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pagePreviewContent", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getPagePreview([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] adQueryRequest adQueryRequest) {
            object[] results = this.Invoke("getPagePreview", new object[] {adQueryRequest});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/PagePreviewService/getMobilePagePreview", RequestElementName="getMobilePagePreviewRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("pagePreviewContent", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getMobilePagePreview([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] adQueryRequest adQueryRequest) {
            object[] results = this.Invoke("getMobilePagePreview", new object[] {adQueryRequest});
            return ((string)(results[0]));
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class adQueryRequest {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string adKey { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string province { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string city { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int page { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool pageSpecified { get; set; }
    }

    public partial class getPagePreviewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getPagePreviewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class getMobilePagePreviewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getMobilePagePreviewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
