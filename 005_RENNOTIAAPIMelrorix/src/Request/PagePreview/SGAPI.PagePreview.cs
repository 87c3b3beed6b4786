/*
 * Declares the request and response shapes for the two page-preview calls, one for mobile and one
 * for PC. Each request class derives from RequestBase, names its endpoint path in APIMetadata and
 * carries a body whose only member is an adQueryRequest, so both calls take the same query fields.
 * Each response returns the preview as one string, pagePreviewContent. AuthHeader and Failure are
 * declared here for credentials and error details.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Request.PagePreview
{
    #region 数据对象
    /// <summary>
    /// 得到移动端效果预览图请求结构
    /// </summary>
    [Serializable]
    public class GetMobilePagePreviewRequestType
    {
        public adQueryRequest adQueryRequest { get; set; }
    }

    /// <summary>
    /// 得到移动端效果预览图返回结构
    /// </summary>
    [Serializable]
    public class GetMobilePagePreviewResponse
    {

        public string pagePreviewContent { get; set; }
    }

    /// <summary>
    /// 效果预览请求相关参数
    /// </summary>
    [Serializable]
    public class adQueryRequest
    {

        public string adKey { get; set; }

        public string province { get; set; }
        public string city { get; set; }
        /// <summary>
        /// page is a value type, so an object that never sets it holds 0 rather than null.
        /// </summary>
        public int page { get; set; }
    }

    /// <summary>
    /// Pc效果预览请求
    /// </summary>
    [Serializable]
    public class GetPagePreviewRequestType
    {
        public adQueryRequest adQueryRequest { get; set; }
    }

    /// <summary>
    /// Pc效果预览返回，返回内容较多，暂时没有解析
    /// </summary>
    [Serializable]
    public class GetPagePreviewResponse
    {
        public string pagePreviewContent { get; set; }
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
        /// adType is nullable, so unlike the int members it can stay null when unset, while the
        /// bool members below default to false.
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
        /// <summary>
        /// code is an int, so a Failure built without one reads 0, while message, position and
        /// content stay null.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    #endregion

    /// <summary>
    /// 得到移动端效果预览图
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/pagepreview/getMobilePagePreview")]
    public class GetMobilePagePreviewRequest : RequestBase
    {
        public GetMobilePagePreviewRequestType body { get; set; }
    }

    /// <summary>
    /// 得到Pc效果预览图
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/pagepreview/getPagePreview")]
    public class GetPagePreviewRequest : RequestBase
    {
        public GetPagePreviewRequestType body { get; set; }
    }
}
