// Data types of the service as its generated client declares them; the calls go through Servers/Service* to the JSON API (Implements/*API).
namespace RENNOTIA.API.Melrorix.CpcGrpService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class CpcGrpType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcGrpId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcGrpIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcPlanId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcPlanIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string cpcGrpName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double maxPrice { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool maxPriceSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] negativeWords { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("exactNegativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] exactNegativeWords { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool pause { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool pauseSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int status { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string deepLink { get; set; }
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
}
