namespace RENNOTIA.API.Melrorix.SuperCrownKeyService {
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

    [System.Web.Services.WebServiceBindingAttribute(Name="SuperCrownKeyServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class SuperCrownKeyService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public SuperCrownKeyService() {
            this.Url = MyConfig.URLSuperCrownKey;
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownKeyService/addSuperCrownKey", RequestElementName="addSuperCrownKeyRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addSuperCrownKey([System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownKeyTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceTypeSpecified) {
            object[] results = this.Invoke("addSuperCrownKey", new object[] {cpcSuperCrownKeyTypes, deviceType, deviceTypeSpecified});
            cpcSuperCrownKeyTypes = ((CpcSuperCrownKeyType[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownKeyService/updateSuperCrownKey", RequestElementName="updateSuperCrownKeyRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateSuperCrownKey([System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownKeyTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceTypeSpecified) {
            object[] results = this.Invoke("updateSuperCrownKey", new object[] {cpcSuperCrownKeyTypes, deviceType, deviceTypeSpecified});
            cpcSuperCrownKeyTypes = ((CpcSuperCrownKeyType[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownKeyService/deleteSuperCrownKey", RequestElementName="deleteSuperCrownKeyRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteSuperCrownKey([System.Xml.Serialization.XmlElementAttribute("cpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] cpcIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceTypeSpecified) {
            object[] results = this.Invoke("deleteSuperCrownKey", new object[] {cpcIds, deviceType, deviceTypeSpecified});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownKeyService/getRecomKeysByAccountId", RequestElementName="getRecomKeysByAccountIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownKeyTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcSuperCrownKeyType[] getRecomKeysByAccountId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceTypeSpecified) {
            object[] results = this.Invoke("getRecomKeysByAccountId", new object[] {deviceType, deviceTypeSpecified});
            return ((CpcSuperCrownKeyType[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownKeyService/getSuperCrownKeysById", RequestElementName="getSuperCrownKeysByIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownKeyTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcSuperCrownKeyType[] getSuperCrownKeysById([System.Xml.Serialization.XmlElementAttribute("cpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] cpcIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceTypeSpecified) {
            object[] results = this.Invoke("getSuperCrownKeysById", new object[] {cpcIds, deviceType, deviceTypeSpecified});
            return ((CpcSuperCrownKeyType[])(results[0]));
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class CpcSuperCrownKeyType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long accountId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string cpc { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcGrpId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcGrpIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcPlanId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcPlanIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int deviceType { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool deviceTypeSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double maxPrice { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool maxPriceSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double suggestPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double mobilePriceRate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool mobilePriceRateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int status { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string refuseReason { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int isShow { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool isShowSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string offlineReason { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int isPause { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool isPauseSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double cpcQuality { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcQualitySpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class StringMapItemType {
        public string key { get; set; }
        public string value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public partial class DoubleMapItemType {
        public string key { get; set; }
        public double value { get; set; }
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

    public partial class addSuperCrownKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal addSuperCrownKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public CpcSuperCrownKeyType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CpcSuperCrownKeyType[])(this.results[0]));
            }
        }
    }

    public partial class updateSuperCrownKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal updateSuperCrownKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public CpcSuperCrownKeyType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CpcSuperCrownKeyType[])(this.results[0]));
            }
        }
    }

    public partial class deleteSuperCrownKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal deleteSuperCrownKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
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

    public partial class getRecomKeysByAccountIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getRecomKeysByAccountIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public CpcSuperCrownKeyType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CpcSuperCrownKeyType[])(this.results[0]));
            }
        }
    }

    public partial class getSuperCrownKeysByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getSuperCrownKeysByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public CpcSuperCrownKeyType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CpcSuperCrownKeyType[])(this.results[0]));
            }
        }
    }
}
