namespace RENNOTIA.API.Melrorix.RedirectService {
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

    [System.Web.Services.WebServiceBindingAttribute(Name="RedirectServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class RedirectService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public RedirectService() {
            this.Url = MyConfig.URLRedirectService;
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/RedirectService/getUserRedirectInfo", RequestElementName="getUserRedirectInfoRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("redirectInfoType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getUserRedirectInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int redirectType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool redirectTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string redirectPath, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string redirectKey, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] OptType opt) {
            object[] results = this.Invoke("getUserRedirectInfo", new object[] {redirectType, redirectTypeSpecified, redirectPath, redirectKey, opt});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/RedirectService/getAgentRedirectInfo", RequestElementName="getAgentRedirectInfoRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("redirectInfoType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getAgentRedirectInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int redirectType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool redirectTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] OptType opt) {
            object[] results = this.Invoke("getAgentRedirectInfo", new object[] {redirectType, redirectTypeSpecified, opt});
            return ((string)(results[0]));
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class OptType {
        [System.Xml.Serialization.XmlElementAttribute("optString")] public StringMapItemType[] optString { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("optInt")] public IntMapItemType[] optInt { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("optLong")] public LongMapItemType[] optLong { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("optFloat")] public FloatMapItemType[] optFloat { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("optDouble")] public DoubleMapItemType[] optDouble { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class StringMapItemType {
        public string key { get; set; }
        public string value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class IntMapItemType {
        public string key { get; set; }
        public int value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class LongMapItemType {
        public string key { get; set; }
        public long value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class FloatMapItemType {
        public string key { get; set; }
        public float value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class DoubleMapItemType {
        public string key { get; set; }
        public double value { get; set; }
    }

    public partial class getUserRedirectInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getUserRedirectInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public partial class getAgentRedirectInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getAgentRedirectInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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
