namespace RENNOTIA.API.Melrorix.AccountService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class AccountInfoType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long accountid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double balance { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double totalCost { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double totalPay { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double budget { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool budgetSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int type { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int[] regions { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] excludeIps { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("domains", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] domains { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int accountLevel { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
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

    public partial class getAccountInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getAccountInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AccountInfoType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AccountInfoType)(this.results[0]));
            }
        }
    }

    public partial class updateAccountInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal updateAccountInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public AccountInfoType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AccountInfoType)(this.results[0]));
            }
        }
    }

    public partial class getChangedCpcPlanIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getChangedCpcPlanIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }

    public partial class getChangedCpcGrpIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getChangedCpcGrpIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }

    public partial class getChangedCpcMaterialIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getChangedCpcMaterialIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }

    public partial class getChangedIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getChangedIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
    }

    public delegate void getAccountInfoCompletedEventHandler(object sender, getAccountInfoCompletedEventArgs e);

    public delegate void updateAccountInfoCompletedEventHandler(object sender, updateAccountInfoCompletedEventArgs e);

    public delegate void getChangedCpcPlanIdCompletedEventHandler(object sender, getChangedCpcPlanIdCompletedEventArgs e);

    public delegate void getChangedCpcGrpIdCompletedEventHandler(object sender, getChangedCpcGrpIdCompletedEventArgs e);

    public delegate void getChangedCpcMaterialIdCompletedEventHandler(object sender, getChangedCpcMaterialIdCompletedEventArgs e);

    public delegate void getChangedIdCompletedEventHandler(object sender, getChangedIdCompletedEventArgs e);
}
