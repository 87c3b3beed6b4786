/*
 * Central static configuration: client flags, the API base address and every service endpoint
 * string. The base address uri comes from SetConfig.GetUrls when the class is first used, and the
 * readonly endpoint fields are built from it once, by concatenation, during the same static
 * initialization. Notification endpoints use a separate fixed base, and the trace addresses stand
 * alone.
 */
using RENNOTIA.API.Melrorix.Common;

namespace RENNOTIA.API.Melrorix
{
    public class MyConfig
    {
        /// <summary>
        /// 客户端接入号
        /// </summary>
        public static bool IsClientVersion = true;

        /// <summary>
        /// 客户端版本号
        /// </summary>
        public static string ClientVersion = "1.0.0";

        /// <summary>
        /// Static field initializers run in textual order, so uri must stay above every field built
        /// from it; moved below, those fields would concatenate a null and hold only their path,
        /// such as "/getDynamicTime". Assigning uri later changes none of the readonly fields
        /// already built.
        /// </summary>
        public static string uri = SetConfig.GetUrls();

        /// <summary>
        /// notifyUri is fixed in code, not read from the XML file, and feeds the four notification
        /// endpoints below, so it too must precede them.
        /// </summary>
        public static string notifyUri = "https://bizmobile.p4p.melrorix.com/sdk";

        #region 日志设计
        /// <summary>
        /// These two addresses do not use uri, so the XML override does not affect them.
        /// </summary>
        public static readonly string TraceConfigUrl = "http://fuwu.melrorix.com/guanjia/TraceConfig.json";//远程环境配置
        public static readonly string TraceDesignUrl = "http://localhost:5566/api/builder/UIMetadata"; //追踪日志设计地址
        #endregion

        /// <summary>
        /// Ends in a query parameter with no value; GeneratePwd appends the user name, so for user
        /// name N it requests uri + "/getkey.do?username=" + N.
        /// </summary>
        public  static readonly string UrlGetKey= uri + "/getkey.do?username=";

        public static readonly string UrlGetPara = uri + "/clientInfo.do";

        /// <summary>获取样式类型</summary>
        public static readonly string UrlGetSampleType = uri + "/getSampleType.do?accountids=";

        public static readonly string UrlGetTimestamp = uri + "/getDynamicTime";

        public static readonly string URLAccounService = uri + "/sem/sms/v1/AccountService";

        public static readonly string URLRedirectService = uri + "/sem/sms/v1/RedirectService";

        public static readonly string URLCpcPlanService = uri + "/sem/sms/v1/CpcPlanService";

        public static readonly string URLCpcGrpService = uri + "/sem/sms/v1/CpcGrpService";

        public static readonly string URLCpcService = uri + "/sem/sms/v1/CpcService";

        public static readonly string URLCpcIdeaService = uri + "/sem/sms/v1/CpcIdeaService";

        public static readonly string URLCpcExtraIdeaService = uri + "/sem/sms/v1/CpcExtraIdeaService";

        public static readonly string URLReportService = uri + "/sem/sms/v1/ReportService";

        public static readonly string URLCrownCommonKey = uri + "/sem/sms/v1/CrownCommonKeyService";

        public static readonly string URLCrownList = uri + "/sem/sms/v1/CrownListService";

        public static readonly string URLSuperCrownKey = uri + "/sem/sms/v1/SuperCrownKeyService";

        public static readonly string URLSuperCrownIdea = uri + "/sem/sms/v1/SuperCrownService";

        #region 输入法模板服务
        /// <summary>
        /// 新增输入法模板服务
        /// </summary>
        public static readonly string AddInputStyle = uri + "/api/v2/inputStyle/addInputStyle";

        /// <summary>
        /// 修改输入法模板服务
        /// </summary>
        public static readonly string UpdateInputStyle = uri + "/api/v2/inputStyle/updateInputStyle";

        /// <summary>
        /// 删除输入法模板服务
        /// </summary>
        public static readonly string DeleteInputStyle = uri + "/api/v2/inputStyle/deleteInputStyle";

        /// <summary>
        /// 查询输入法影子服务
        /// </summary>
        public static readonly string GetInputStyleShadows = uri + "/api/v2/inputStyle/getModis";

        /// <summary>
        /// 创建输入法与关键词组的绑定关系服务
        /// </summary>
        public static readonly string CreateInputStyleGroup = uri + "/api/v2/inputStyle/createInputStyleGroup";

        /// <summary>
        /// 修改输入法与关键词组绑定关系服务
        /// </summary>
        public static readonly string UpdatePauseForInputGroup = uri + "/api/v2/inputStyle/updatePauseForInputGroup";

        /// <summary>
        /// 删除输入法与关键词组绑定关系服务
        /// </summary>
        public static readonly string DeleteInputGroups = uri + "/api/v2/inputStyle/deleteInputGroups";
        #endregion

        public static readonly string URLAccountSplitDownloadService = uri + "/sem/sms/v1/AccountSplitDownloadService";

        public static readonly string URLColorService = uri + "/sem/sms/v1/ColorTagService";

        /// <summary>
        /// 后台账户管理API路径
        /// </summary>
        public static readonly string URLAdminService = uri + "/sem/sms/v1/AdminService";

        public static readonly string URLKRService = uri + "/sem/sms/v1/KRService";

        public static readonly string GetCityCode = uri + "/getAllRegionCityDesc.do";

        public static readonly string GetAccountLevelLimits = uri + "/accountLevelInfo.do";

        /// <summary>
        /// Like UrlGetKey and UrlGetSampleType, expects account ids appended after the trailing
        /// "="; GetAccountLevelLimits above takes no such suffix.
        /// </summary>
        public static readonly string GetAccountLevel = uri + "/accountLevelByIds.do?accountIds=";

        #region 通知推送
        /// <summary>
        /// Built from notifyUri rather than uri, so the notification endpoints keep their base
        /// whatever the XML file sets.
        /// </summary>
        public static readonly string NotifyBind = notifyUri + "/notify/bind4Win.do";
        public static readonly string NotifyUnBind = notifyUri + "/notify/unbind4Win.do";
        public static readonly string NotifyLastestMessage = notifyUri + "/notify/getLastestMessage.do";
        public static readonly string NotifyHistoryMessage = notifyUri + "/notify/getHistoryMessage.do";
        #endregion
    }
}
