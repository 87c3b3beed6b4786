namespace RENNOTIA.API.Melrorix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/AccountService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_AccountService_AccountService {
            get {
                return ((string)(this["Miredor_API_Melrorix_AccountService_AccountService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcPlanService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_CpcPlanService_CpcPlanService {
            get {
                return ((string)(this["Miredor_API_Melrorix_CpcPlanService_CpcPlanService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcGrpService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_CpcGrpService_CpcGrpService {
            get {
                return ((string)(this["Miredor_API_Melrorix_CpcGrpService_CpcGrpService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_CpcService_CpcService {
            get {
                return ((string)(this["Miredor_API_Melrorix_CpcService_CpcService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/ReportService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_ReportService_ReportService {
            get {
                return ((string)(this["Miredor_API_Melrorix_ReportService_ReportService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/AccountSplitDownloadService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_AccountDownloadService_AccountDownloadService {
            get {
                return ((string)(this["Miredor_API_Melrorix_AccountDownloadService_AccountDownloadService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/AdminService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_AdminService_AdminService {
            get {
                return ((string)(this["Miredor_API_Melrorix_AdminService_AdminService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/KRService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_KRService_KRService {
            get {
                return ((string)(this["SG_API_Melrorix_KRService_KRService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcExtraIdeaService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Miredor_API_Melrorix_CpcIdeaService_CpcExtraIdeaService {
            get {
                return ((string)(this["Miredor_API_Melrorix_CpcIdeaService_CpcExtraIdeaService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcExtraIdeaService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_CpcExtraIdeaService_CpcExtraIdeaService {
            get {
                return ((string)(this["SG_API_Melrorix_CpcExtraIdeaService_CpcExtraIdeaService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/PagePreviewService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_com_melrorix_agent_api_PagePreviewService {
            get {
                return ((string)(this["SG_API_Melrorix_com_melrorix_agent_api_PagePreviewService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/SuperCrownService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_SuperCrownService_SuperCrownService {
            get {
                return ((string)(this["SG_API_Melrorix_SuperCrownService_SuperCrownService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/SuperCrownKeyService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_SuperCrownKeyService_SuperCrownKeyService {
            get {
                return ((string)(this["SG_API_Melrorix_SuperCrownKeyService_SuperCrownKeyService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com:80/sem/sms/v1/CpcIdeaService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_CpcIdeaService_CpcIdeaService {
            get {
                return ((string)(this["SG_API_Melrorix_CpcIdeaService_CpcIdeaService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/CrownCommonKeyService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_CrownCommonKeyService_CrownCommonKeyService {
            get {
                return ((string)(this["SG_API_Melrorix_CrownCommonKeyService_CrownCommonKeyService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/CrownListService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_CrownListService_CrownListService {
            get {
                return ((string)(this["SG_API_Melrorix_CrownListService_CrownListService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/RedirectService")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SG_API_Melrorix_RedirectService_RedirectService {
            get {
                return ((string)(this["SG_API_Melrorix_RedirectService_RedirectService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.agent.melrorix.com/sem/sms/v1/ColorTagService")]
        public string SG_API_Melrorix_ColorTagService_ColorTagService {
            get {
                return ((string)(this["SG_API_Melrorix_ColorTagService_ColorTagService"]));
            }
        }
    }
}
