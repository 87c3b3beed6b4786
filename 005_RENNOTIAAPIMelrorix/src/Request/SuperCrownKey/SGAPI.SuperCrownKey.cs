/*
 * Declares the shapes for adding, deleting, fetching, recommending and partially updating crown
 * keywords. CpcSuperCrownKeyType is the one keyword record. Add and update send it, and add,
 * update, fetch-by-id and recommendation return arrays of it, while delete sends only cpcIds.
 * Every request body also carries its own deviceType, separate from the deviceType inside each
 * record. Each request class derives from RequestBase, names its endpoint in APIMetadata and holds
 * its payload in body. OptType, its map-item classes, AuthHeader and Failure are declared again in
 * this namespace.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Request.SuperCrownKey
{
    #region 数据对象
    /// <summary>
    /// 新增皇冠词结构
    /// </summary>
    [Serializable]
    public class AddSuperCrownKeyRequestType
    {
        public CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes { get; set; }
        /// <summary>
        /// This request-level deviceType is a separate member from the deviceType on each keyword,
        /// and nothing in these classes keeps the two equal.
        /// </summary>
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 新增皇冠词返回结构
    /// </summary>
    [Serializable]
    public class AddSuperCrownKeyResponse
    {

        public CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes { get; set; }
    }

    /// <summary>
    /// 皇冠词结构
    /// </summary>
    [Serializable]
    public class CpcSuperCrownKeyType
    {
        /// <summary>
        /// accountId, cpcId, cpcGrpId and cpcPlanId are longs that read 0 when unset.
        /// </summary>
        public long accountId { get; set; }
        public long cpcId { get; set; }
        public string cpc { get; set; }
        public long cpcGrpId { get; set; }
        public long cpcPlanId { get; set; }
        public int deviceType { get; set; }
        /// <summary>
        /// maxPrice, suggestPrice and mobilePriceRate are doubles, so fractional amounts are held
        /// in binary floating point. For example, 0.1 is not stored exactly.
        /// </summary>
        public double maxPrice { get; set; }
        public double suggestPrice { get; set; }
        public double mobilePriceRate { get; set; }
        /// <summary>
        /// status, isShow and isPause are ints rather than enums or bools, so any integer can be
        /// set, and an unset one reads 0.
        /// </summary>
        public int status { get; set; }
        public string refuseReason { get; set; }
        public int isShow { get; set; }
        public string offlineReason { get; set; }
        public int isPause { get; set; }
        public double cpcQuality { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 删除皇冠词请求结构
    /// </summary>
    [Serializable]
    public class DeleteSuperCrownKeyRequestType
    {
        /// <summary>
        /// Delete identifies keywords by cpcIds alone and returns one response string, not the
        /// removed records.
        /// </summary>
        public long[] cpcIds { get; set; }
        /// <summary>
        /// 设备类型，1为PC，2为PC+移动
        /// </summary>
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 删除皇冠词请求返回结构
    /// </summary>
    [Serializable]
    public class DeleteSuperCrownKeyResponse
    {

        public string response { get; set; }
    }

    /// <summary>
    /// 键值对
    /// </summary>
    [Serializable]
    public class DoubleMapItemType
    {
        public string key { get; set; }
        public double value { get; set; }
    }
    /// <summary>
    /// 客户获取推荐的皇冠词请求结果
    /// </summary>
    [Serializable]
    public class GetRecomKeysByAccountIdRequestType
    {
        /// <summary>
        /// deviceType is the whole body of this call, so it reads 0 if the caller does not set it.
        /// </summary>
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 客户获取推荐的皇冠词返回结果
    /// </summary>
    [Serializable]
    public class GetRecomKeysByAccountIdResponse
    {
        public CpcSuperCrownKeyType[] cpcSuperCrownKeyType { get; set; }
    }

    /// <summary>
    /// 根据cpcId获取皇冠词请求结构
    /// </summary>
    [Serializable]
    public class GetSuperCrownKeysByIdRequestType
    {
        /// <summary>
        /// cpcIds accepts several keyword ids in one call, and the response returns an array of
        /// records.
        /// </summary>
        public long[] cpcIds { get; set; }
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 根据cpcId获取皇冠词返回结构
    /// </summary>
    [Serializable]
    public class GetSuperCrownKeysByIdResponse
    {
        public CpcSuperCrownKeyType[] cpcSuperCrownKeyType { get; set; }
    }

    /// <summary>
    /// 键值对
    /// </summary>
    [Serializable]
    public class IntMapItemType
    {
        public string key { get; set; }
        public int value { get; set; }
    }

    /// <summary>
    /// 键值对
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
    public class OptType
    {
        public StringMapItemType[] optString { get; set; }
        public IntMapItemType[] optInt { get; set; }
        public LongMapItemType[] optLong { get; set; }
        public FloatMapItemType[] optFloat { get; set; }
        public DoubleMapItemType[] optDouble { get; set; }
    }

    /// <summary>
    /// 键值对
    /// </summary>
    [Serializable]
    public class StringMapItemType
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// 部分更新皇冠词请求结构
    /// </summary>
    [Serializable]
    public class UpdateSuperCrownKeyRequestType
    {
        /// <summary>
        /// Each entry is a full CpcSuperCrownKeyType, and its value-type members hold 0 when not
        /// set. An untouched maxPrice and a maxPrice set to 0 therefore look the same in the
        /// object.
        /// </summary>
        public CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes { get; set; }
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 部分更新皇冠词请求返回结构
    /// </summary>
    [Serializable]
    public class UpdateSuperCrownKeyResponse
    {
        public CpcSuperCrownKeyType[] cpcSuperCrownKeyTypes { get; set; }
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
        /// <summary>
        /// adType is nullable, so it stays null when unset, while the bool members below default to
        /// false.
        /// </summary>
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
    /// 新增皇冠词
    /// </summary>
    /// <returns>返回新增皇冠词信息</returns>
    [Serializable]
    [APIMetadata("/api/v2/supercrownkey/addSuperCrownKey")]
    public class AddSuperCrownKeyRequest : RequestBase
    {
        public AddSuperCrownKeyRequestType body { get; set; }
    }

    /// <summary>
    /// 删除皇冠词
    /// </summary>
    /// <returns>返回删除结果</returns>
    [Serializable]
    [APIMetadata("/api/v2/supercrownkey/deleteSuperCrownKey")]
    public class DeleteSuperCrownKeyRequest : RequestBase
    {
        public DeleteSuperCrownKeyRequestType body { get; set; }
    }

    /// <summary>
    /// 根据指定账户ID获取推荐皇冠词
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrownkey/getRecomKeysByAccountId")]
    public class GetRecomKeysByAccountIdRequest : RequestBase
    {
        public GetRecomKeysByAccountIdRequestType body { get; set; }
    }

    /// <summary>
    /// 根据皇冠词ID获取
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrownkey/getSuperCrownKeysById")]
    public class GetSuperCrownKeysByIdRequest : RequestBase
    {
        public GetSuperCrownKeysByIdRequestType body { get; set; }
    }

    /// <summary>
    /// 更新皇冠词(部分修改)
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrownkey/updateSuperCrownKey")]
    public class UpdateSuperCrownKeyRequest : RequestBase
    {
        public UpdateSuperCrownKeyRequestType body { get; set; }
    }
}
