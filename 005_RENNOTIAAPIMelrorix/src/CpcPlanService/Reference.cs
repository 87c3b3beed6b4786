// Data types of the service as its generated client declares them; the calls go through Servers/Service* to the JSON API (Implements/*API).
namespace RENNOTIA.API.Melrorix.CpcPlanService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class CpcPlanType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long cpcPlanId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool cpcPlanIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string cpcPlanName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double budget { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool budgetSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int cpcPlanType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int[] regions { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] excludeIps { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] negativeWords { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("exactNegativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string[] exactNegativeWords { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("schedule", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public ScheduleType[] schedule { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("schedulePriceFactors", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public SchedulePriceFactorsType[] schedulePriceFactors { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("budgetOfflineTime", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public OfflineTimeType[] budgetOfflineTime { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int showProb { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool pause { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool pauseSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool joinUnion { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool joinUnionSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double unionPrice { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double mobilePriceRate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool mobilePriceRateSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int status { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public bool isMerged { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool isMergedSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class ScheduleType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int weekDay { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long startHour { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long endHour { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class SchedulePriceFactorsType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int timeId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public double priceFactor { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class OfflineTimeType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public int flag { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public System.DateTime time { get; set; }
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
