/*
 * Declares the payload shapes for the seed-word keyword recommendation call.
 * GetKRBySeedWordsRequest derives from RequestBase, names its endpoint path in APIMetadata and
 * holds its payload in body. SeedWordKRResultType pairs one seed word with an array of result
 * records. OptType is a bag of typed key/value arrays, one array per value type, that lets these
 * shapes carry extra parameters.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Request.KR
{
    #region 数据对象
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
    /// 种子词及其相关推荐词
    /// </summary>
    [Serializable]
    public class SeedWordKRResultType
    {
        public string seedWord { get; set; }
        public KRResultType[] krResultTypes { get; set; }
        public OptType opt { get; set; }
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

    #endregion

    /// <summary>
    /// 根据种子词(支持批量)获得相关推荐关键词
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/keywordrecommend/getKRBySeedWords")]
    public class GetKRBySeedWordsRequest : RequestBase
    {
        public GetKRBySeedWordsRequestType body { get; set; }
       
    }
}
