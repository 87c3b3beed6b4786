namespace RENNOTIA.API.Melrorix.SuperCrownService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Web.Services.Protocols;
    using System;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SuperCrownServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public class SuperCrownService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;
        
        private System.Threading.SendOrPostCallback getSuperCrownByCpcGrpIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSuperCrownByScIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback addSuperCrownOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateSuperCrownOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteSuperCrownOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public event getSuperCrownByCpcGrpIdCompletedEventHandler getSuperCrownByCpcGrpIdCompleted;
        
        public event getSuperCrownByScIdCompletedEventHandler getSuperCrownByScIdCompleted;
        
        public event addSuperCrownCompletedEventHandler addSuperCrownCompleted;
        
        public event updateSuperCrownCompletedEventHandler updateSuperCrownCompleted;
        
        public event deleteSuperCrownCompletedEventHandler deleteSuperCrownCompleted;

        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest req = base.GetWebRequest(uri);
            req.Timeout = 200000;
            req.Headers.Add("ClientVersion", MyConfig.ClientVersion);
            return req;

        }

        public SuperCrownService() {
            this.Url = MyConfig.URLSuperCrownIdea;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownService/getSuperCrownByCpcGrpId", RequestElementName="getSuperCrownByCpcGrpIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cpcGrpSuperCrowns", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpSuperCrownType[] getSuperCrownByCpcGrpId([System.Xml.Serialization.XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] cpcGrpIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int deviceType, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool deviceTypeSpecified) {
            object[] results = this.Invoke("getSuperCrownByCpcGrpId", new object[] {
                        cpcGrpIds,
                        getTemp,
                        getTempSpecified,
                        deviceType,
                        deviceTypeSpecified});
            return ((CpcGrpSuperCrownType[])(results[0]));
        }
        
        public void getSuperCrownByCpcGrpIdAsync(long[] cpcGrpIds, int getTemp, bool getTempSpecified, int deviceType, bool deviceTypeSpecified) {
            this.getSuperCrownByCpcGrpIdAsync(cpcGrpIds, getTemp, getTempSpecified, deviceType, deviceTypeSpecified, null);
        }
        
        public void getSuperCrownByCpcGrpIdAsync(long[] cpcGrpIds, int getTemp, bool getTempSpecified, int deviceType, bool deviceTypeSpecified, object userState) {
            if ((this.getSuperCrownByCpcGrpIdOperationCompleted == null)) {
                this.getSuperCrownByCpcGrpIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSuperCrownByCpcGrpIdOperationCompleted);
            }
            this.InvokeAsync("getSuperCrownByCpcGrpId", new object[] {
                        cpcGrpIds,
                        getTemp,
                        getTempSpecified,
                        deviceType,
                        deviceTypeSpecified}, this.getSuperCrownByCpcGrpIdOperationCompleted, userState);
        }
        
        private void OngetSuperCrownByCpcGrpIdOperationCompleted(object arg) {
            if ((this.getSuperCrownByCpcGrpIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSuperCrownByCpcGrpIdCompleted(this, new getSuperCrownByCpcGrpIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownService/getSuperCrownByScId", RequestElementName="getSuperCrownByScIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcSuperCrownType[] getSuperCrownByScId([System.Xml.Serialization.XmlElementAttribute("superCrownIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] superCrownIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getSuperCrownByScId", new object[] {
                        superCrownIds,
                        getTemp,
                        getTempSpecified});
            return ((CpcSuperCrownType[])(results[0]));
        }
        
        public void getSuperCrownByScIdAsync(long[] superCrownIds, int getTemp, bool getTempSpecified) {
            this.getSuperCrownByScIdAsync(superCrownIds, getTemp, getTempSpecified, null);
        }
        
        public void getSuperCrownByScIdAsync(long[] superCrownIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getSuperCrownByScIdOperationCompleted == null)) {
                this.getSuperCrownByScIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSuperCrownByScIdOperationCompleted);
            }
            this.InvokeAsync("getSuperCrownByScId", new object[] {
                        superCrownIds,
                        getTemp,
                        getTempSpecified}, this.getSuperCrownByScIdOperationCompleted, userState);
        }
        
        private void OngetSuperCrownByScIdOperationCompleted(object arg) {
            if ((this.getSuperCrownByScIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSuperCrownByScIdCompleted(this, new getSuperCrownByScIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownService/addSuperCrown", RequestElementName="addSuperCrownRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addSuperCrown([System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CpcSuperCrownType[] cpcSuperCrownTypes) {
            object[] results = this.Invoke("addSuperCrown", new object[] {
                        cpcSuperCrownTypes});
            cpcSuperCrownTypes = ((CpcSuperCrownType[])(results[0]));
        }
        
        public void addSuperCrownAsync(CpcSuperCrownType[] cpcSuperCrownTypes) {
            this.addSuperCrownAsync(cpcSuperCrownTypes, null);
        }
        
        public void addSuperCrownAsync(CpcSuperCrownType[] cpcSuperCrownTypes, object userState) {
            if ((this.addSuperCrownOperationCompleted == null)) {
                this.addSuperCrownOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSuperCrownOperationCompleted);
            }
            this.InvokeAsync("addSuperCrown", new object[] {
                        cpcSuperCrownTypes}, this.addSuperCrownOperationCompleted, userState);
        }
        
        private void OnaddSuperCrownOperationCompleted(object arg) {
            if ((this.addSuperCrownCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSuperCrownCompleted(this, new addSuperCrownCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownService/updateSuperCrown", RequestElementName="updateSuperCrownRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateSuperCrown([System.Xml.Serialization.XmlElementAttribute("cpcSuperCrownTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CpcSuperCrownType[] cpcSuperCrownTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int isReplace, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool isReplaceSpecified) {
            object[] results = this.Invoke("updateSuperCrown", new object[] {
                        cpcSuperCrownTypes,
                        isReplace,
                        isReplaceSpecified});
            cpcSuperCrownTypes = ((CpcSuperCrownType[])(results[0]));
        }
        
        public void updateSuperCrownAsync(CpcSuperCrownType[] cpcSuperCrownTypes, int isReplace, bool isReplaceSpecified) {
            this.updateSuperCrownAsync(cpcSuperCrownTypes, isReplace, isReplaceSpecified, null);
        }
        
        public void updateSuperCrownAsync(CpcSuperCrownType[] cpcSuperCrownTypes, int isReplace, bool isReplaceSpecified, object userState) {
            if ((this.updateSuperCrownOperationCompleted == null)) {
                this.updateSuperCrownOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateSuperCrownOperationCompleted);
            }
            this.InvokeAsync("updateSuperCrown", new object[] {
                        cpcSuperCrownTypes,
                        isReplace,
                        isReplaceSpecified}, this.updateSuperCrownOperationCompleted, userState);
        }
        
        private void OnupdateSuperCrownOperationCompleted(object arg) {
            if ((this.updateSuperCrownCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateSuperCrownCompleted(this, new updateSuperCrownCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/SuperCrownService/deleteSuperCrown", RequestElementName="deleteSuperCrownRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteSuperCrown([System.Xml.Serialization.XmlElementAttribute("superCrownIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] superCrownIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool getTempSpecified) {
            object[] results = this.Invoke("deleteSuperCrown", new object[] {
                        superCrownIds,
                        getTemp,
                        getTempSpecified});
            return ((string)(results[0]));
        }
        
        public void deleteSuperCrownAsync(long[] superCrownIds, int getTemp, bool getTempSpecified) {
            this.deleteSuperCrownAsync(superCrownIds, getTemp, getTempSpecified, null);
        }
        
        public void deleteSuperCrownAsync(long[] superCrownIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.deleteSuperCrownOperationCompleted == null)) {
                this.deleteSuperCrownOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSuperCrownOperationCompleted);
            }
            this.InvokeAsync("deleteSuperCrown", new object[] {
                        superCrownIds,
                        getTemp,
                        getTempSpecified}, this.deleteSuperCrownOperationCompleted, userState);
        }
        
        private void OndeleteSuperCrownOperationCompleted(object arg) {
            if ((this.deleteSuperCrownCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSuperCrownCompleted(this, new deleteSuperCrownCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
