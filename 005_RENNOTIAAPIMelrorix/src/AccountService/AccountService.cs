namespace RENNOTIA.API.Melrorix.AccountService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountServiceSOAP", Namespace="https://api.melrorix.com/sem/sms/v1")]
    public partial class AccountService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;

        /// <remarks/>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            System.Net.WebRequest wr = base.GetWebRequest(uri);

            wr.Headers.Add("ClientVersion", MyConfig.ClientVersion);
            // 设置连接超时时间      
            ((System.Net.HttpWebRequest)wr).Proxy = null;
            ((System.Net.HttpWebRequest)wr).ServicePoint.Expect100Continue = false;
            ((System.Net.HttpWebRequest)wr).ServicePoint.ConnectionLimit = Int32.MaxValue;
            ((System.Net.HttpWebRequest)wr).ProtocolVersion = System.Net.HttpVersion.Version11;
            ((System.Net.HttpWebRequest)wr).KeepAlive = false;
            ((System.Net.HttpWebRequest)wr).Timeout = 600000;
            return wr;
        }

        private System.Threading.SendOrPostCallback getAccountInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAccountInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedCpcPlanIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedCpcGrpIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedCpcMaterialIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedIdOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public AccountService() {
            this.Url = MyConfig.URLAccounService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event getAccountInfoCompletedEventHandler getAccountInfoCompleted;
        
        /// <remarks/>
        public event updateAccountInfoCompletedEventHandler updateAccountInfoCompleted;
        
        /// <remarks/>
        public event getChangedCpcPlanIdCompletedEventHandler getChangedCpcPlanIdCompleted;
        
        /// <remarks/>
        public event getChangedCpcGrpIdCompletedEventHandler getChangedCpcGrpIdCompleted;
        
        /// <remarks/>
        public event getChangedCpcMaterialIdCompletedEventHandler getChangedCpcMaterialIdCompleted;
        
        /// <remarks/>
        public event getChangedIdCompletedEventHandler getChangedIdCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/getAccountInfo", RequestElementName="getAccountInfoRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("accountInfoType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AccountInfoType getAccountInfo() {
            object[] results = this.Invoke("getAccountInfo", new object[0]);
            return ((AccountInfoType)(results[0]));
        }
        
        /// <remarks/>
        public void getAccountInfoAsync() {
            this.getAccountInfoAsync(null);
        }
        
        /// <remarks/>
        public void getAccountInfoAsync(object userState) {
            if ((this.getAccountInfoOperationCompleted == null)) {
                this.getAccountInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAccountInfoOperationCompleted);
            }
            this.InvokeAsync("getAccountInfo", new object[0], this.getAccountInfoOperationCompleted, userState);
        }
        
        private void OngetAccountInfoOperationCompleted(object arg) {
            if ((this.getAccountInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccountInfoCompleted(this, new getAccountInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/updateAccountInfo", RequestElementName="updateAccountInfoRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateAccountInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AccountInfoType accountInfoType) {
            object[] results = this.Invoke("updateAccountInfo", new object[] {
                        accountInfoType});
            accountInfoType = ((AccountInfoType)(results[0]));
        }
        
        /// <remarks/>
        public void updateAccountInfoAsync(AccountInfoType accountInfoType) {
            this.updateAccountInfoAsync(accountInfoType, null);
        }
        
        /// <remarks/>
        public void updateAccountInfoAsync(AccountInfoType accountInfoType, object userState) {
            if ((this.updateAccountInfoOperationCompleted == null)) {
                this.updateAccountInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateAccountInfoOperationCompleted);
            }
            this.InvokeAsync("updateAccountInfo", new object[] {
                        accountInfoType}, this.updateAccountInfoOperationCompleted, userState);
        }
        
        private void OnupdateAccountInfoOperationCompleted(object arg) {
            if ((this.updateAccountInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateAccountInfoCompleted(this, new updateAccountInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/getChangedCampaignId", RequestElementName="getChangedCpcPlanIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getChangedCpcPlanId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool cpcPlanLevel, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool cpcPlanLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool cpcGrpLevel, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool cpcGrpLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool cpcMaterialLevel, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool cpcMaterialLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedCpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcPlanIdType[] changedCpcPlanIds) {
            object[] results = this.Invoke("getChangedCpcPlanId", new object[] {
                        startTime,
                        cpcPlanLevel,
                        cpcPlanLevelSpecified,
                        cpcGrpLevel,
                        cpcGrpLevelSpecified,
                        cpcMaterialLevel,
                        cpcMaterialLevelSpecified});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedCpcPlanIds = ((ChangedCpcPlanIdType[])(results[2]));
        }
        
        /// <remarks/>
        public void getChangedCpcPlanIdAsync(System.DateTime startTime, bool cpcPlanLevel, bool cpcPlanLevelSpecified, bool cpcGrpLevel, bool cpcGrpLevelSpecified, bool cpcMaterialLevel, bool cpcMaterialLevelSpecified) {
            this.getChangedCpcPlanIdAsync(startTime, cpcPlanLevel, cpcPlanLevelSpecified, cpcGrpLevel, cpcGrpLevelSpecified, cpcMaterialLevel, cpcMaterialLevelSpecified, null);
        }
        
        /// <remarks/>
        public void getChangedCpcPlanIdAsync(System.DateTime startTime, bool cpcPlanLevel, bool cpcPlanLevelSpecified, bool cpcGrpLevel, bool cpcGrpLevelSpecified, bool cpcMaterialLevel, bool cpcMaterialLevelSpecified, object userState) {
            if ((this.getChangedCpcPlanIdOperationCompleted == null)) {
                this.getChangedCpcPlanIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedCpcPlanIdOperationCompleted);
            }
            this.InvokeAsync("getChangedCpcPlanId", new object[] {
                        startTime,
                        cpcPlanLevel,
                        cpcPlanLevelSpecified,
                        cpcGrpLevel,
                        cpcGrpLevelSpecified,
                        cpcMaterialLevel,
                        cpcMaterialLevelSpecified}, this.getChangedCpcPlanIdOperationCompleted, userState);
        }
        
        private void OngetChangedCpcPlanIdOperationCompleted(object arg) {
            if ((this.getChangedCpcPlanIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedCpcPlanIdCompleted(this, new getChangedCpcPlanIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/getChangedAdgroupId", RequestElementName="getChangedCpcGrpIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getChangedCpcGrpId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] cpcPlanIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool cpcGrpLevel, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool cpcGrpLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool cpcMaterialLevel, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool cpcMaterialLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedCpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcGrpIdType[] changedCpcGrpIds) {
            object[] results = this.Invoke("getChangedCpcGrpId", new object[] {
                        startTime,
                        cpcPlanIds,
                        cpcGrpLevel,
                        cpcGrpLevelSpecified,
                        cpcMaterialLevel,
                        cpcMaterialLevelSpecified});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedCpcGrpIds = ((ChangedCpcGrpIdType[])(results[2]));
        }
        
        /// <remarks/>
        public void getChangedCpcGrpIdAsync(System.DateTime startTime, long[] cpcPlanIds, bool cpcGrpLevel, bool cpcGrpLevelSpecified, bool cpcMaterialLevel, bool cpcMaterialLevelSpecified) {
            this.getChangedCpcGrpIdAsync(startTime, cpcPlanIds, cpcGrpLevel, cpcGrpLevelSpecified, cpcMaterialLevel, cpcMaterialLevelSpecified, null);
        }
        
        /// <remarks/>
        public void getChangedCpcGrpIdAsync(System.DateTime startTime, long[] cpcPlanIds, bool cpcGrpLevel, bool cpcGrpLevelSpecified, bool cpcMaterialLevel, bool cpcMaterialLevelSpecified, object userState) {
            if ((this.getChangedCpcGrpIdOperationCompleted == null)) {
                this.getChangedCpcGrpIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedCpcGrpIdOperationCompleted);
            }
            this.InvokeAsync("getChangedCpcGrpId", new object[] {
                        startTime,
                        cpcPlanIds,
                        cpcGrpLevel,
                        cpcGrpLevelSpecified,
                        cpcMaterialLevel,
                        cpcMaterialLevelSpecified}, this.getChangedCpcGrpIdOperationCompleted, userState);
        }
        
        private void OngetChangedCpcGrpIdOperationCompleted(object arg) {
            if ((this.getChangedCpcGrpIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedCpcGrpIdCompleted(this, new getChangedCpcGrpIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/getChangedItemId", RequestElementName="getChangedCpcMaterialIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getChangedCpcMaterialId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int levelType, [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedCpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcIdType[] changedCpcIds, [System.Xml.Serialization.XmlElementAttribute("changedCpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            object[] results = this.Invoke("getChangedCpcMaterialId", new object[] {
                        startTime,
                        levelType,
                        ids});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedCpcIds = ((ChangedCpcIdType[])(results[2]));
            changedCpcIdeaIds = ((ChangedCpcIdeaIdType[])(results[3]));
        }
        
        /// <remarks/>
        public void getChangedCpcMaterialIdAsync(System.DateTime startTime, int levelType, long[] ids) {
            this.getChangedCpcMaterialIdAsync(startTime, levelType, ids, null);
        }
        
        /// <remarks/>
        public void getChangedCpcMaterialIdAsync(System.DateTime startTime, int levelType, long[] ids, object userState) {
            if ((this.getChangedCpcMaterialIdOperationCompleted == null)) {
                this.getChangedCpcMaterialIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedCpcMaterialIdOperationCompleted);
            }
            this.InvokeAsync("getChangedCpcMaterialId", new object[] {
                        startTime,
                        levelType,
                        ids}, this.getChangedCpcMaterialIdOperationCompleted, userState);
        }
        
        private void OngetChangedCpcMaterialIdOperationCompleted(object arg) {
            if ((this.getChangedCpcMaterialIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedCpcMaterialIdCompleted(this, new getChangedCpcMaterialIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.melrorix.com/sem/sms/v1/AccountService/getChangedId", RequestElementName="getChangedIdRequest", RequestNamespace="https://api.melrorix.com/sem/sms/v1", ResponseNamespace="https://api.melrorix.com/sem/sms/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getChangedId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedCpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcPlanIdType[] changedCpcPlanIds, [System.Xml.Serialization.XmlElementAttribute("changedCpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcGrpIdType[] changedCpcGrpIds, [System.Xml.Serialization.XmlElementAttribute("changedCpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcIdType[] changedCpcIds, [System.Xml.Serialization.XmlElementAttribute("changedCpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            object[] results = this.Invoke("getChangedId", new object[] {
                        startTime});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedCpcPlanIds = ((ChangedCpcPlanIdType[])(results[2]));
            changedCpcGrpIds = ((ChangedCpcGrpIdType[])(results[3]));
            changedCpcIds = ((ChangedCpcIdType[])(results[4]));
            changedCpcIdeaIds = ((ChangedCpcIdeaIdType[])(results[5]));
        }
        
        /// <remarks/>
        public void getChangedIdAsync(System.DateTime startTime) {
            this.getChangedIdAsync(startTime, null);
        }
        
        /// <remarks/>
        public void getChangedIdAsync(System.DateTime startTime, object userState) {
            if ((this.getChangedIdOperationCompleted == null)) {
                this.getChangedIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedIdOperationCompleted);
            }
            this.InvokeAsync("getChangedId", new object[] {
                        startTime}, this.getChangedIdOperationCompleted, userState);
        }
        
        private void OngetChangedIdOperationCompleted(object arg) {
            if ((this.getChangedIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedIdCompleted(this, new getChangedIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
