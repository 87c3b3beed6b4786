/*
 * Declares the CDN image calls, each of which takes a MyAuthHeader. ShowCdnImage takes a string,
 * and UploadCdn returns a list of results.
 */
using System.Collections.Generic;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface IUploadAPI
    {
        Response<ShowCdnImageResponseType> ShowCdnImage(MyAuthHeader authHeader, string data);

        Response<List<UploadCdnResponseType>> UploadCdn(MyAuthHeader authHeader, UploadCdnRequestType data);
    }
}
