namespace RENNOTIA.API.Melrorix.BatchService {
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

    [System.Web.Services.WebServiceBindingAttribute(Name="BatchServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class BatchService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public BatchService() {
            this.Url = MyConfig.URLBatchService;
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/BatchService/uploadFile", RequestElementName="uploadFileRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void uploadFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int opType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool opTypeSpecified, [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] byte[] file, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long taskId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isSync) {
            object[] results = this.Invoke("uploadFile", new object[] {opType, opTypeSpecified, file});
            taskId = ((long)(results[0]));
            isSync = ((bool)(results[1]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/BatchService/queryTaskStatus", RequestElementName="queryTaskStatusRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTaskStatus([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long taskId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int status, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isFinish) {
            object[] results = this.Invoke("queryTaskStatus", new object[] {taskId});
            status = ((int)(results[0]));
            isFinish = ((bool)(results[1]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/BatchService/getDownloadFilePath", RequestElementName="getDownloadFilePathRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("filePath", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getDownloadFilePath([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long taskId) {
            object[] results = this.Invoke("getDownloadFilePath", new object[] {taskId});
            return ((string)(results[0]));
        }
    }
}
