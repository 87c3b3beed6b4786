/*
 * Declares the request and response shapes for the two redirect-info calls.
 * GetAgentRedirectInfoRequest has a body that holds only a redirectType plus optional extras,
 * while GetUserRedirectInfoRequest has a body that adds redirectPath and redirectKey. Both
 * responses expose redirectInfoType as a plain string. The OptType bag, its five typed map-item
 * classes, AuthHeader and Failure are declared again in this namespace. That makes them distinct
 * types from the same-named classes in the other request namespaces, so a value of one cannot be
 * assigned to the other without copying it member by member.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Request.Redirect
{
    #region 数据对象
    /// <summary>
    /// 推广跳转信息请求结构
    /// </summary>
    [Serializable]
    public class GetAgentRedirectInfoRequestType
    {
        /// <summary>
        /// redirectType is a plain int with no default set here, so an unset value reads 0.
        /// </summary>
        public int redirectType { get; set; }
        /// <summary>
        /// opt may be left null. Its arrays are independent, so a string extra goes in optString,
        /// an int extra in optInt, and so on.
        /// </summary>
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 推广跳转信息返回结构
    /// </summary>
    [Serializable]
    public class GetAgentRedirectInfoResponse
    {
        /// <summary>先定义string类型，目前暂时用不到</summary>
        public string redirectInfoType { get; set; }
    }

    /// <summary>
    /// 键值结构体，用于扩展参数传入
    /// </summary>
    [Serializable]
    public class OptType
    {
        /// <summary>
        /// Each array holds key/value pairs of one value type, and the keys are strings in all five
        /// item types. Nothing here stops the same key from appearing in more than one array, or
        /// twice in one array.
        /// </summary>
        public StringMapItemType[] optString { get; set; }
        public IntMapItemType[] optInt { get; set; }
        public LongMapItemType[] optLong { get; set; }
        public FloatMapItemType[] optFloat { get; set; }
        public DoubleMapItemType[] optDouble { get; set; }
    }

    /// <summary>
    /// 性能数据下载URL兑换请求结构
    /// </summary>
    [Serializable]
    public class GetUserRedirectInfoRequestType
    {
        public int redirectType { get; set; }
        /// <summary>
        /// redirectPath and redirectKey exist only on the user request type, so the agent call
        /// cannot carry them.
        /// </summary>
        public string redirectPath { get; set; }
        public string redirectKey { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 性能数据下载URL兑换返回结构
    /// </summary>
    [Serializable]
    public class GetUserRedirectInfoResponse
    {
        /// <summary>先定义string，目前暂时用不到</summary>
        public string redirectInfoType { get; set; }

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
    /// 根据证书获得推广跳转信息列表
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/redirect/getAgentRedirectInfo")]
    public class GetAgentRedirectInfoRequest : RequestBase
    {
        public GetAgentRedirectInfoRequestType body { get; set; }
    }

    /// <summary>
    /// 根据该用户的证书的获得该账户下的跳转信息列表
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/redirect/getUserRedirectInfo")]
    public class GetUserRedirectInfoRequest : RequestBase
    {
        /// <summary>
        /// This body type differs from the agent request's body type, so the two request classes
        /// cannot share one payload object.
        /// </summary>
        public GetUserRedirectInfoRequestType body { get; set; }
    }
}
