using System;
using System.Collections.Generic;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request
{
    /// <summary>
    /// Pictures go up to the CDN; the reply holds one entry per picture, in the order sent.
    /// </summary>
    [APIMetadata("/api/v2/upload/uploadCdn")]
    [Serializable]
    public class UploadCdnRequest : RequestBase
    {
        public UploadCdnRequestType body { get; set; }
    }

    [Serializable]
    public class UploadCdnRequestType
    {
        public List<byte[]> picbytes { get; set; }
        public int materialType { get; set; }
        public int? deviceType { get; set; }
    }

    [Serializable]
    public class UploadCdnResponseType
    {
        public string picUrl { get; set; }
        public string smallPicUrl { get; set; }
        public string errmsg { get; set; }
    }

    [APIMetadata("/api/v2/upload/showCdnImage")]
    [Serializable]
    public class ShowCdnImageRequest : RequestBase
    {
        public ShowCdnImageRequestType body { get; set; }
    }

    [Serializable]
    public class ShowCdnImageRequestType
    {
        public string imageUrl { get; set; }
    }

    [Serializable]
    public class ShowCdnImageResponseType
    {
        public byte[] picbytes { get; set; }
    }
}
