/*
 * Collects the client's static endpoint strings. Two bases from URLConsts feed nearly everything:
 * Bizmobile_sdk_url for notification, feedback and monitoring calls, and Uri for the input-style
 * API, the /sem/sms/v1 services and the helper endpoints. Static readonly fields are initialized
 * once, in declaration order, when the class is first used. Each base must stay declared above the
 * fields that concatenate it; a field that read a base declared later would see null and get only
 * its path suffix, with no host.
 */
namespace RENNOTIA.API.Melrorix
{
    using RENNOTIA.API.Melrorix.Common;
    using System;

    /// <summary>
    /// Every member is static and readonly, so no value can change after type initialization.
    /// </summary>
    public class MyConfig
    {
        /// <summary>
        /// 消息通知服务 及 监控和辅助服务(反馈/升级等接口)
        /// </summary>
        public static readonly string Bizmobile_sdk_url = URLConsts.BIZ_MOBILE_URL;
        /// <summary>
        /// 版本号，在升级检查中使用 (the ClientVersion header of every call)
        /// </summary>
        public static readonly string ClientVersion = "1.0.0";
        /// <summary>
        /// Initialized inline and readonly, so its value is fixed for the whole process.
        /// </summary>
        public static readonly bool IsClientVersion = true;
        /// <summary>
        /// Melrorix  API URI
        /// </summary>
        public static readonly string Uri = URLConsts.DAPHNE_URL;
        /// <summary>
        /// Holds the same string as ClientStateReportUrl further down: the monitor report endpoint
        /// on the Bizmobile base.
        /// </summary>
        public static readonly string ClientStateReport = Bizmobile_sdk_url + "/monitor/report.do";
        /// <summary>
        /// Dictionary lookups sit under /application/dict, as FeedbackSceneList does, while the
        /// other feedback calls sit under /feedback.
        /// </summary>
        public static readonly string FeedbackCateList = Bizmobile_sdk_url + "/application/dict/feedbackCate.do";
        public static readonly string FeedbackHotCateList = Bizmobile_sdk_url + "/application/dict/feedbackHotCate.do";
        /// <summary>
        /// Worked example: for a base B this yields B + "/feedback/hotList.do"; no separator is
        /// added, so a base ending in a slash would produce a double slash.
        /// </summary>
        public static readonly string FeedbackHotList = Bizmobile_sdk_url + "/feedback/hotList.do";
        /// <summary>
        /// 反馈查询
        /// </summary>
        public static readonly string FeedbackQueryList = Bizmobile_sdk_url + "/feedback/queryList.do";
        /// <summary>
        /// 反馈消息未读总数
        /// </summary>
        public static readonly string FeedbackQueryUnreadCount = Bizmobile_sdk_url + "/feedback/queryUnreadCount.do";
        /// <summary>
        /// 回复反馈
        /// </summary>
        public static readonly string FeedbackReply = Bizmobile_sdk_url + "/feedback/replay.do";
        /// <summary>
        /// 获取反馈回复列表
        /// </summary>
        public static readonly string FeedbackReplyList = Bizmobile_sdk_url + "/feedback/replayList.do";
        /// <summary>
        /// 获取反馈现场列表
        /// </summary>
        public static readonly string FeedbackSceneList = Bizmobile_sdk_url + "/application/dict/feedbackScene.do";
        /// <summary>
        /// 设置已读状态
        /// </summary>
        public static readonly string FeedbackSetReadStatus = Bizmobile_sdk_url + "/feedback/setReadStatus.do";
        /// <summary>
        /// 反馈提交
        /// </summary>
        public static readonly string FeedbackSubmit = Bizmobile_sdk_url + "/feedback/submit.do";
        /// <summary>
        /// 上传图片、附件
        /// </summary>
        public static readonly string FeedbackUpload = Bizmobile_sdk_url + "/util/upload.do";
        /// <summary>
        /// 客户端绑定
        /// </summary>
        public static readonly string NotifyBind = Bizmobile_sdk_url + "/notify/bind4Win.do";
        /// <summary>
        /// 拉取消息
        /// </summary>
        public static readonly string NotifyHistoryMessage = Bizmobile_sdk_url + "/notify/getHistoryMessage.do";
        /// <summary>
        /// 拉取消息
        /// </summary>
        public static readonly string NotifyLastestMessage = Bizmobile_sdk_url + "/notify/getLastestMessage.do";
        /// <summary>
        /// 客户端解绑
        /// </summary>
        public static readonly string NotifyUnBind = Bizmobile_sdk_url + "/notify/unbind4Win.do";
        /// <summary>
        /// 添加输入风格
        /// </summary>
        public static readonly string AddInputStyle = Uri + "/api/v2/inputStyle/addInputStyle";
        /// <summary>
        /// 创建输入组
        /// </summary>
        public static readonly string CreateInputStyleGroup = Uri + "/api/v2/inputStyle/createInputStyleGroup";
        /// <summary>
        /// 删除输入组
        /// </summary>
        public static readonly string DeleteInputGroups = Uri + "/api/v2/inputStyle/deleteInputGroups";
        /// <summary>
        /// 删除输入风格
        /// </summary>
        public static readonly string DeleteInputStyle = Uri + "/api/v2/inputStyle/deleteInputStyle";
        /// <summary>
        /// 账户等级接口地址
        /// </summary>
        public static readonly string GetAccountLevel = Uri + "/accountLevelByIds.do?accountIds=";
        /// <summary>
        /// 账户等级权限接口
        /// </summary>
        public static readonly string GetAccountLevelLimits = Uri + "/accountLevelInfo.do";
        /// <summary>
        /// Region and city lookup, a root-level .do endpoint on the main host rather than under
        /// /api/v2.
        /// </summary>
        public static readonly string GetCityCode = Uri + "/getAllRegionCityDesc.do";
        /// <summary>
        /// 获取输入风格修改版本
        /// </summary>
        public static readonly string GetInputStyleShadows = Uri + "/api/v2/inputStyle/getModis";
        /// <summary>
        /// The one /api/v2/cpc path here; the other v2 paths are under /api/v2/inputStyle.
        /// </summary>
        public static readonly string UpdateCpcInput = Uri + "/api/v2/cpc/updateCpcInput";
        /// <summary>
        /// 更新输入风格
        /// </summary>
        public static readonly string UpdateInputStyle = Uri + "/api/v2/inputStyle/updateInputStyle";
        /// <summary>
        /// 修改输入风格状态
        /// </summary>
        public static readonly string UpdatePauseForInputGroup = Uri + "/api/v2/inputStyle/updatePauseForInputGroup";
        /// <summary>
        /// SMS  SOA API URI
        /// </summary>
        public static readonly string URLAccounService = Uri + "/sem/sms/v1/AccountService";
        /// <summary>
        /// Like URLAccounService above, each of these is Uri + "/sem/sms/v1/" + a service name.
        /// </summary>
        public static readonly string URLAccountSplitDownloadService = Uri + "/sem/sms/v1/AccountSplitDownloadService";
        public static readonly string URLAdminService = Uri + "/sem/sms/v1/AdminService";
        /// <summary>
        /// Field name and service name differ here: this targets ColorTagService.
        /// </summary>
        public static readonly string URLColorService = Uri + "/sem/sms/v1/ColorTagService";
        public static readonly string URLCpcExtraIdeaService = Uri + "/sem/sms/v1/CpcExtraIdeaService";
        public static readonly string URLCpcGrpService = Uri + "/sem/sms/v1/CpcGrpService";
        public static readonly string URLCpcIdeaService = Uri + "/sem/sms/v1/CpcIdeaService";
        public static readonly string URLCpcPlanService = Uri + "/sem/sms/v1/CpcPlanService";
        public static readonly string URLCpcService = Uri + "/sem/sms/v1/CpcService";
        /// <summary>
        /// Targets CrownCommonKeyService, and URLCrownList below targets CrownListService.
        /// </summary>
        public static readonly string URLCrownCommonKey = Uri + "/sem/sms/v1/CrownCommonKeyService";
        public static readonly string URLCrownList = Uri + "/sem/sms/v1/CrownListService";
        /// <summary>
        /// 获取Key的接口
        /// </summary>
        public static readonly string UrlGetKey = Uri + "/getkey.do?username=";
        /// <summary>
        /// 样板接口
        /// </summary>
        public static readonly string UrlGetSampleType = Uri + "/getSampleType.do?accountids=";
        /// <summary>
        /// Get Timestamp
        /// </summary>
        public static readonly string UrlGetTimestamp = Uri + "/getDynamicTime";
        /// <summary>
        /// Continues the /sem/sms/v1 service group after the key, sample-type and timestamp
        /// helpers.
        /// </summary>
        public static readonly string URLKRService = Uri + "/sem/sms/v1/KRService";
        public static readonly string URLPagePreviewService = Uri + "/sem/sms/v1/PagePreviewService";
        public static readonly string URLRedirectService = Uri + "/sem/sms/v1/RedirectService";
        public static readonly string URLReportService = Uri + "/sem/sms/v1/ReportService";
        /// <summary>
        /// URLSuperCrownIdea targets SuperCrownService, and URLSuperCrownKey targets
        /// SuperCrownKeyService.
        /// </summary>
        public static readonly string URLSuperCrownIdea = Uri + "/sem/sms/v1/SuperCrownService";
        public static readonly string URLSuperCrownKey = Uri + "/sem/sms/v1/SuperCrownKeyService";
        /// <summary>
        /// BatchService belongs to the same v1 group.
        /// </summary>
        public static readonly string URLBatchService = Uri + "/sem/sms/v1/BatchService";
        /// <summary>
        /// Same value as ClientStateReport, so either name yields the same URL.
        /// </summary>
        public static readonly string ClientStateReportUrl = Bizmobile_sdk_url + "/monitor/report.do";
        /// <summary>
        /// 服务端日志上传
        /// </summary>
        public static readonly string LogUploadUrl = Bizmobile_sdk_url + "/monitor/uploadLogs.do";
        /// <summary>
        /// 无数据接口上报
        /// </summary>
        public static readonly string NoLogReportUrl = Bizmobile_sdk_url + "/monitor/uploadNoLog.do";
        /// <summary>
        /// Client-info endpoint on the main host with no query string, unlike UrlGetKey, to which
        /// ApiGetPassword appends a user name.
        /// </summary>
        public static readonly string UrlGetPara = Uri + "/clientInfo.do";
        /// <summary>
        /// 远程环境配置; on the P4P host, so that the address file points it at the same machine.
        /// </summary>
        public static readonly string TraceConfigUrl = Uri + "/guanjia/TraceConfig.json";
        /// <summary>
        /// Taken straight from URLConsts rather than built from Uri or Bizmobile_sdk_url.
        /// </summary>
        public static readonly string TraceDesignUrl = URLConsts.TRACE_DESIGN_URL; //追踪日志设计地址
    }
}
