/*
 * Uploads content and fetches image data through the injected api service. The request-level
 * methods are private, so callers go through the MyAuthHeader overloads, which add the converted
 * header and then post.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class UploadAPI : IUploadAPI
    {
        private IAPIService api;
        private ILogService log;
        public UploadAPI(
            IAPIService api,
            ILogService log
            )
        {
            this.api = api;
            this.log = log;
        }

        private Response<List<UploadCdnResponseType>> UploadCdn(UploadCdnRequest request)
        {
            return api.Post<List<UploadCdnResponseType>>(request);
        }

        private Response<ShowCdnImageResponseType> ShowCdnImage(ShowCdnImageRequest request)
        {
            return api.Post<ShowCdnImageResponseType>(request);
        }

        public Response<List<UploadCdnResponseType>> UploadCdn(MyAuthHeader authHeader, UploadCdnRequestType data)
        {
            // data is used as the whole body, so the caller builds the upload payload, and the
            // reply data is a list of upload results.
            return this.UploadCdn(new UploadCdnRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = data
            });
        }

        public Response<ShowCdnImageResponseType> ShowCdnImage(MyAuthHeader authHeader, string data)
        {
            // The string argument becomes the body's imageUrl.
            return this.ShowCdnImage(new ShowCdnImageRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new ShowCdnImageRequestType()
                {
                    imageUrl = data
                }
            });
        }
    }
}
