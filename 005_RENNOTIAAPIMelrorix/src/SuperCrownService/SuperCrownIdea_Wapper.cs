namespace RENNOTIA.API.Melrorix.SuperCrownService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Web.Services.Protocols;
    using System;
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.melrorix.com/sem/common/v1", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string agentusernameField;
        
        private string agentpasswordField;
        
        private string usernameField;
        
        private string passwordField;
        
        private string tokenField;
        
        private string apiusertypeField;

        private Nullable<int> adTypeField;

        public string agentusername {
            get {
                return this.agentusernameField;
            }
            set {
                this.agentusernameField = value;
            }
        }
        
        public string agentpassword {
            get {
                return this.agentpasswordField;
            }
            set {
                this.agentpasswordField = value;
            }
        }
        
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string apiusertype {
            get {
                return this.apiusertypeField;
            }
            set {
                this.apiusertypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public Nullable<int> adType {
            get {
                return this.adTypeField;
            }
            set {
                this.adTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public class SuperCrownColumnType {
        
        private long colIdField;
        
        private bool colIdFieldSpecified;
        
        private string colNameField;
        
        private string colUrlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long colId {
            get {
                return this.colIdField;
            }
            set {
                this.colIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colIdSpecified {
            get {
                return this.colIdFieldSpecified;
            }
            set {
                this.colIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string colName {
            get {
                return this.colNameField;
            }
            set {
                this.colNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string colUrl {
            get {
                return this.colUrlField;
            }
            set {
                this.colUrlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.melrorix.com/sem/sms/v1")]
    public class SuperCrownSublistType {
        
        private SuperCrownColumnType column1Field;
        
        private SuperCrownColumnType column2Field;
        
        private SuperCrownColumnType column3Field;
        
        private SuperCrownColumnType column4Field;
        
        private SuperCrownColumnType column5Field;
        
        private OptType optField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuperCrownColumnType column1 {
            get {
                return this.column1Field;
            }
            set {
                this.column1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuperCrownColumnType column2 {
            get {
                return this.column2Field;
            }
            set {
                this.column2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuperCrownColumnType column3 {
            get {
                return this.column3Field;
            }
            set {
                this.column3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuperCrownColumnType column4 {
            get {
                return this.column4Field;
            }
            set {
                this.column4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SuperCrownColumnType column5 {
            get {
                return this.column5Field;
            }
            set {
                this.column5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
        public OptType opt {
            get {
                return this.optField;
            }
            set {
                this.optField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public class OptType {
        
        private StringMapItemType[] optStringField;
        
        private IntMapItemType[] optIntField;
        
        private LongMapItemType[] optLongField;
        
        private FloatMapItemType[] optFloatField;
        
        private DoubleMapItemType[] optDoubleField;
        
        [System.Xml.Serialization.XmlElementAttribute("optString")]
        public StringMapItemType[] optString {
            get {
                return this.optStringField;
            }
            set {
                this.optStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optInt")]
        public IntMapItemType[] optInt {
            get {
                return this.optIntField;
            }
            set {
                this.optIntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optLong")]
        public LongMapItemType[] optLong {
            get {
                return this.optLongField;
            }
            set {
                this.optLongField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optFloat")]
        public FloatMapItemType[] optFloat {
            get {
                return this.optFloatField;
            }
            set {
                this.optFloatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optDouble")]
        public DoubleMapItemType[] optDouble {
            get {
                return this.optDoubleField;
            }
            set {
                this.optDoubleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public class StringMapItemType {
        
        private string keyField;
        
        private string valueField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.melrorix.com/sem/common/v1")]
    public class IntMapItemType {
        
        private string keyField;
        
        private int valueField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public int value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

}
