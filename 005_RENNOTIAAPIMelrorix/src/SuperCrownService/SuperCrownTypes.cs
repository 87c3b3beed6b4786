namespace RENNOTIA.API.Melrorix.SuperCrownService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class SuperCrownActivitySubChainType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long activitySubChainId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string activitySubChainName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string activitySubChainUrl { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class SuperCrownPicType {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public long picId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool picIdSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string picUploadUrl { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public string picVisitUrl { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] public byte[] picBytes { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")] public OptType opt { get; set; }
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
