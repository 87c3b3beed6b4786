/*
 * Declares the request and response shapes for creating, fetching, updating and deleting
 * super-crown creatives. A creative, CpcSuperCrownType, nests the pieces it is built from. These
 * are a text sub-chain block with four link slots, an array of activity entries that each have
 * three sub-chain slots and a picture, an array of sublist blocks with five column slots each, and
 * a picture. Most of these nested types also carry an OptType for extras. Add, update and
 * fetch-by-id move arrays of creatives, fetch-by-group returns them grouped per group id, and
 * delete takes only ids. Each request class derives from RequestBase, names its endpoint in
 * APIMetadata and holds its payload in body.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Request.SuperCrown
{
    #region 数据对象
    /// <summary>
    /// 新增创意请求参数类
    /// </summary>
    [Serializable]
    public class AddSuperCrownRequestType
    {
        /// <summary>
        /// The same CpcSuperCrownType serves as input here and as output in AddSuperCrownResponse,
        /// so one class describes a creative both before and after the add.
        /// </summary>
        public CpcSuperCrownType[] cpcSuperCrownTypes { get; set; }
    }

    /// <summary>
    /// 新增创意返回参数类
    /// </summary>
    [Serializable]
    public class AddSuperCrownResponse
    {
        public CpcSuperCrownType[] cpcSuperCrownTypes { get; set; }
    }

    /// <summary>
    /// 获取根据创意组ID获取创意请求参数类
    /// </summary>
    [Serializable]
    public class GetSuperCrownByCpcGrpIdRequestType
    {
        /// <summary>
        /// cpcGrpIds accepts several group ids in one call, and the response groups the creatives
        /// per id in CpcGrpSuperCrownType.
        /// </summary>
        public long[] cpcGrpIds { get; set; }
        /// <summary>
        /// getTemp and deviceType are ints with no defaults set, so they read 0 unless assigned.
        /// </summary>
        public int getTemp { get; set; }
        public int deviceType { get; set; }
    }

    /// <summary>
    /// 获取根据创意组ID获取创意返回参数类
    /// </summary>
    [Serializable]
    public class GetSuperCrownByCpcGrpIdResponse
    {
        public CpcGrpSuperCrownType[] cpcGrpSuperCrowns { get; set; }
    }

    /// <summary>
    /// 获取根据创意ID获取创意请求参数类
    /// </summary>
    [Serializable]
    public class GetSuperCrownByScIdRequestType
    {
        public long[] superCrownIds { get; set; }
        public int getTemp { get; set; }
    }

    /// <summary>
    /// 获取根据创意ID获取创意返回参数类
    /// </summary>
    [Serializable]
    public class GetSuperCrownByScIdResponse
    {
        /// <summary>
        /// This holds an array of creatives, as in the add response, not a single creative.
        /// </summary>
        public CpcSuperCrownType[] cpcSuperCrownType { get; set; }
    }

    /// <summary>
    /// 创意组返回结构
    /// </summary>
    [Serializable]
    public class CpcGrpSuperCrownType
    {
        public long cpcGrpId { get; set; }
        /// <summary>
        /// Each entry pairs one group id with the creatives under it, so the response keeps that
        /// grouping rather than flattening all creatives into one array.
        /// </summary>
        public CpcSuperCrownType[] cpcSuperCrownTypes { get; set; }
    }

    /// <summary>
    /// 创意返回结构
    /// </summary>
    [Serializable]
    public class CpcSuperCrownType
    {
        /// <summary>
        /// scId, cpcGrpId and cpcPlanId are longs that default to 0, so an object built for a
        /// request carries 0 in any id it does not fill.
        /// </summary>
        public long scId { get; set; }
        public long cpcGrpId { get; set; }
        public long cpcPlanId { get; set; }
        public string scDesc { get; set; }
        public int isPause { get; set; }
        /// <summary>
        /// 创意设备状态
        /// pc 1
        /// 移动 2
        /// pc和移动 3
        /// </summary>
        public int scDeviceType { get; set; }
        public int scType { get; set; }
        public int scStatus { get; set; }
        public string scRefuseReason { get; set; }
        /// <summary>
        /// scTextSubChainType is a single block, while scActivityType and scSublistType are arrays
        /// of blocks. These three, and scPicure, are reference types and can each be left null.
        /// </summary>
        public SuperCrownTextSubChainType scTextSubChainType { get; set; }
        public SuperCrownActivityType[] scActivityType { get; set; }
        public SuperCrownSublistType[] scSublistType { get; set; }
        public SuperCrownPicType scPicure { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 活动
    /// </summary>
    [Serializable]
    public class SuperCrownActivitySubChainType
    {
        public long activitySubChainId { get; set; }
        public string activitySubChainName { get; set; }
        public string activitySubChainUrl { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 活动入口类
    /// </summary>
    [Serializable]
    public class SuperCrownActivityType
    {
        public long activityId { get; set; }
        public string activityDesc { get; set; }
        public string activityUrl { get; set; }
        /// <summary>
        /// The three sub-chain slots are separate properties, not an array, so an activity holds at
        /// most three, and each slot can be null on its own.
        /// </summary>
        public SuperCrownActivitySubChainType activitySubChainType1 { get; set; }
        public SuperCrownActivitySubChainType activitySubChainType2 { get; set; }
        public SuperCrownActivitySubChainType activitySubChainType3 { get; set; }
        public SuperCrownPicType activityPicure { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 内链列元素
    /// </summary>
    [Serializable]
    public class SuperCrownColumnType
    {
        public long colId { get; set; }
        public string colName { get; set; }
        public string colUrl { get; set; }
    }

    /// <summary>
    /// 图片
    /// </summary>
    [Serializable]
    public class SuperCrownPicType
    {
        public long picId { get; set; }
        public string picUploadUrl { get; set; }
        public string picVisitUrl { get; set; }
        /// <summary>
        /// picBytes sits beside the two URL strings, and the class does not require any one of the
        /// three forms, so each can be null.
        /// </summary>
        public byte[] picBytes { get; set; }
        public OptType opt { get; set; }

    }

    /// <summary>
    /// 内链模块
    /// </summary>
    [Serializable]
    public class SuperCrownSublistType
    {
        /// <summary>
        /// Five fixed column properties rather than an array cap a sublist at five columns, and
        /// unused slots stay null.
        /// </summary>
        public SuperCrownColumnType column1 { get; set; }
        public SuperCrownColumnType column2 { get; set; }
        public SuperCrownColumnType column3 { get; set; }
        public SuperCrownColumnType column4 { get; set; }
        public SuperCrownColumnType column5 { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 超级皇冠扩展内链
    /// </summary>
    [Serializable]
    public class SuperCrownTextSubChainType
    {
        /// <summary>
        /// Four fixed properties cap the text sub-chain at four links, each of which can be null.
        /// </summary>
        public TextSubChainElement subChain1 { get; set; }
        public TextSubChainElement subChain2 { get; set; }
        public TextSubChainElement subChain3 { get; set; }
        public TextSubChainElement subChain4 { get; set; }
        public OptType opt { get; set; }
    }

    /// <summary>
    /// 文字链
    /// </summary>
    [Serializable]
    public class TextSubChainElement
    {
        public long textSubChainId { get; set; }
        public string TextSubChainName { get; set; }
        public string TextSubChainUrl { get; set; }
    }

    /// <summary>
    /// 更新创意请求参数类
    /// </summary>
    [Serializable]
    public class UpdateSuperCrownRequestType
    {
        /// <summary>
        /// Update sends whole creatives in the same shape that the add call uses.
        /// </summary>
        public CpcSuperCrownType[] cpcSuperCrownTypes { get; set; }
        /// <summary>
        /// 是否更新创意状态,1是更新，0是不更新
        /// </summary>
        public int isReplace { get; set; }
    }

    /// <summary>
    /// 删除创意请求参数类
    /// </summary>
    [Serializable]
    public class DeleteSuperCrownRequestType
    {
        /// <summary>
        /// Delete takes only creative ids plus getTemp, and its response is a single string rather
        /// than the deleted objects.
        /// </summary>
        public long[] superCrownIds { get; set; }
        public int getTemp { get; set; }
    }

    /// <summary>
    /// 删除创意返回参数类
    /// </summary>
    [Serializable]
    public class DeleteSuperCrownResponse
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
    /// 键值对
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
    /// 新增创意
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrown/addSuperCrown")]
    public class AddSuperCrownRequest : RequestBase
    {
        public AddSuperCrownRequestType body { get; set; }
    }

    /// <summary>
    /// 根据创意ID获取创意
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrown/getSuperCrownByScId")]
    public class GetSuperCrownByScIdRequest : RequestBase
    {
        public GetSuperCrownByScIdRequestType body { get; set; }
    }

    /// <summary>
    /// 更新超级皇冠
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrown/updateSuperCrown")]
    public class UpdateSuperCrownRequest : RequestBase
    {
        public UpdateSuperCrownRequestType body { get; set; }
    }

    /// <summary>
    /// 删除创意
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrown/deleteSuperCrown")]
    public class DeleteSuperCrownRequest : RequestBase
    {
        public DeleteSuperCrownRequestType body { get; set; }
    }
}
