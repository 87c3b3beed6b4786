/*
 * Declares the shapes for a three-step report exchange. GetReportIdRequest sends the query, and
 * its response carries a reportId string. That reportId is the whole body of
 * GetReportStateRequest, whose response reports isGenerated, and of GetReportPathRequest, whose
 * response carries reportPath. Each request class derives from RequestBase, names its endpoint in
 * APIMetadata and holds its payload in body. The supporting types for extra parameters,
 * credentials and failures are declared again in this namespace.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;


namespace RENNOTIA.API.Melrorix.Request.Report
{
    #region 数据对象
    /// <summary>
    /// 性能数据请求类
    /// </summary>
    [Serializable]
    public class ReportRequestType
    {
        /// <summary>
        /// ReportRequestType has the same member names and types as GetReportIdRequestType, but the
        /// two are separate classes. Only GetReportIdRequestType is the body of GetReportIdRequest,
        /// so filling a ReportRequestType does not feed that call.
        /// </summary>
        public string[] performanceData { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public bool idOnly { get; set; }
        public int levelOfDetails { get; set; }
        public int format { get; set; }
        public int reportType { get; set; }
        public long[] statIds { get; set; }
        public int statRange { get; set; }
        public int unitOfTime { get; set; }
        public int platform { get; set; }
        public int products { get; set; }
        public int[] regions { get; set; }
        public int showLocateMode { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表请求结构
    /// </summary>
    [Serializable]
    public class GetReportIdRequestType
    {
        public string[] performanceData { get; set; }
        /// <summary>
        /// startDate and endDate are plain strings, so no date format is enforced here. Whatever
        /// text the caller sets is what the object holds.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
        /// <summary>
        /// The bool and int members are value types, so any that the caller leaves unset hold false
        /// or 0 rather than being absent.
        /// </summary>
        public bool idOnly { get; set; }
        public int levelOfDetails { get; set; }
        public int format { get; set; }
        public int reportType { get; set; }
        /// <summary>
        /// statIds and regions are arrays, so they stay null unless assigned, unlike the int
        /// members beside them.
        /// </summary>
        public long[] statIds { get; set; }
        public int statRange { get; set; }
        public int unitOfTime { get; set; }
        public int platform { get; set; }
        public int products { get; set; }
        public int[] regions { get; set; }
        public int showLocateMode { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表返回结构
    /// </summary>
    [Serializable]
    public class GetReportIdResponse
    {
        /// <summary>
        /// reportId is kept as a string, and the state and path request types take it in the same
        /// string form, so it passes from one call to the next without conversion.
        /// </summary>
        public string reportId { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表下载URL请求结构
    /// </summary>
    [Serializable]
    public class GetReportPathRequestType
    {
        public string reportId { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表下载URL返回结构
    /// </summary>
    [Serializable]
    public class GetReportPathResponse
    {
        public string reportPath { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表状态请求结构
    /// </summary>
    [Serializable]
    public class GetReportStateRequestType
    {
        public string reportId { get; set; }
    }

    /// <summary>
    /// 获取性能数据报表状态返回结构
    /// </summary>
    [Serializable]
    public class GetReportStateResponse
    {
        /// <summary>
        /// isGenerated is an int rather than a bool, and a response whose field was never filled
        /// reads 0.
        /// </summary>
        public int isGenerated { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class OptType
    {
        public StringMapItemType[] optString { get; set; }
        public IntMapItemType[] optInt { get; set; }
        public LongMapItemType[] optLong { get; set; }
        public FloatMapItemType[] optFloat { get; set; }
        public DoubleMapItemType[] optDouble { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class StringMapItemType
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class IntMapItemType
    {
        public string key { get; set; }
        public int value { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class LongMapItemType
    {
        public string key { get; set; }
        public long value { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class FloatMapItemType
    {
        public string key { get; set; }
        public float value { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class DoubleMapItemType
    {
        public string key { get; set; }
        public double value { get; set; }
    }

    /// <summary>
    /// 认证头信息
    /// </summary>
    [Serializable]
    public class AuthHeader
    {
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string apiusertype { get; set; }
        public int? adType { get; set; }
        public string EncodedMustUnderstand { get; set; }
        public string EncodedMustUnderstand12 { get; set; }
        public bool MustUnderstand { get; set; }
        public string Actor { get; set; }
        public string Role { get; set; }
        public bool DidUnderstand { get; set; }
        public string EncodedRelay { get; set; }
        public bool Relay { get; set; }
    }

    /// <summary>
    /// 失败信息
    /// </summary>
    [Serializable]
    public class Failure
    {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    #endregion

    /// <summary>
    /// 根据参数请求报表
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/report/getReportId")]
    public class GetReportIdRequest : RequestBase
    {
        public GetReportIdRequestType body { get; set; }
    }

    /// <summary>
    /// 根据报表号请求报表URL下载地址
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/report/getReportPath")]
    public class GetReportPathRequest : RequestBase
    {
        /// <summary>
        /// GetReportPathRequest and GetReportStateRequest both send only a reportId, so one id
        /// obtained from GetReportIdRequest serves both calls.
        /// </summary>
        public GetReportPathRequestType body { get; set; }
    }

    /// <summary>
    /// 根据报表号请求报表状态
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/report/getReportState")]
    public class GetReportStateRequest : RequestBase
    {
        public GetReportStateRequestType body { get; set; }
    }
}
