/*
 * Calls the super crown keyword service through IAPIService and reads option values from returned
 * keywords. Five methods post a caller-built request unchanged. The header-based methods build
 * requests from a MyAuthHeader, a keyword or id array and a deviceType, then route them through
 * those five. GetStringOpt and GetDoubleOpt search a keyword's opt lists by key and fall back to
 * an empty string or 0. Deletions are logged with their count and ids, and the id lookup also
 * writes the keywords it finds back through a ref parameter.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.SuperCrownKey;
using RENNOTIA.Common;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class SuperCrownKeyAPI : ISuperCrownKeyAPI
    {
        /// <summary>
        /// Both services come from the constructor and are held for the object's lifetime, and
        /// every request goes through api.
        /// </summary>
        IAPIService api;
        ILogService log;

        public SuperCrownKeyAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        //根据账户Id获取推荐的双核心概念词
        /// <summary>
        /// 根据账户Id获取推荐的双核心概念词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetRecomKeysByAccountIdResponse> GetRecomKeysByAccountId(GetRecomKeysByAccountIdRequest request)
        {
            return api.Post<GetRecomKeysByAccountIdResponse>(request);
        }

        //根据超级皇冠词Id获取超级皇冠词
        /// <summary>
        /// 根据超级皇冠词Id获取超级皇冠词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetSuperCrownKeysByIdResponse> GetSuperCrownKeysById(GetSuperCrownKeysByIdRequest request)
        {
            return api.Post<GetSuperCrownKeysByIdResponse>(request);
        }

        //添加超级皇冠词
        /// <summary>
        /// 添加超级皇冠词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<AddSuperCrownKeyResponse> AddSuperCrownKey(AddSuperCrownKeyRequest request)
        {
            return api.Post<AddSuperCrownKeyResponse>(request);
        }

        //更新超级皇冠词
        /// <summary>
        /// 更新超级皇冠词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<UpdateSuperCrownKeyResponse> UpdateSuperCrownKey(UpdateSuperCrownKeyRequest request)
        {
            return api.Post<UpdateSuperCrownKeyResponse>(request);
        }

        //删除超级皇冠词
        /// <summary>
        /// 删除超级皇冠词
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<DeleteSuperCrownKeyResponse> DeleteSuperCrownKey(DeleteSuperCrownKeyRequest request)
        {
            return api.Post<DeleteSuperCrownKeyResponse>(request);
        }

        public string GetStringOpt(CpcSuperCrownKeyType superCrownKeyword, string key)
        {
            // Returned unchanged when nothing matches, so to the caller an absent key looks the
            // same as a missing opt.
            string optStr = string.Empty;
            // The keyword, its opt object and the list are checked for null.
            if (superCrownKeyword != null && superCrownKeyword.opt != null && superCrownKeyword.opt.optString != null)
            {
                // This is a linear scan in which the first entry whose key equals the given key
                // wins and later duplicates are ignored. The string comparison is ordinal and
                // case-sensitive, so "Price" does not match "price".
                foreach (var info in superCrownKeyword.opt.optString)
                {
                    if (info.key == key)
                    {
                        // The value is turned into text with ToString, so whatever its type, it
                        // comes back in that type's default string form.
                        optStr = info.value.ToString();
                        break;
                    }
                }
            }
            return optStr;
        }

        public double GetDoubleOpt(CpcSuperCrownKeyType superCrownKeyword, string key)
        {
            // 0 is the fallback, so a stored 0 and a missing key both return 0. A caller that
            // needs to tell them apart must read opt.optDouble itself.
            double optNum = 0;
            if (superCrownKeyword != null && superCrownKeyword.opt != null && superCrownKeyword.opt.optDouble != null)
            {
                // Same first-match scan as GetStringOpt, but over the optDouble list.
                foreach (var info in superCrownKeyword.opt.optDouble)
                {
                    if (info.key == key)
                    {
                        optNum = info.value;
                        break;
                    }
                }
            }
            return optNum;
        }

        /// <summary>
        /// 添加超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="cpcSuperCrownKeywordsTypes"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public Response<AddSuperCrownKeyResponse> AddSuperCrownKeywords(MyAuthHeader authHeader, CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes, int deviceType)
        {
            // deviceType goes into the body beside the keywords, so every keyword in the array
            // shares that one device type.
            return AddSuperCrownKey(new AddSuperCrownKeyRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddSuperCrownKeyRequestType
                {
                    cpcSuperCrownKeyTypes = cpcSuperCrownKeywordsTypes,
                    deviceType = deviceType
                }
            });
        }

        /// <summary>
        /// 更新超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="cpcSuperCrownKeywordsTypes"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public Response<UpdateSuperCrownKeyResponse> UpdateSuperCrownKeywords(MyAuthHeader authHeader, CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes, int deviceType)
        {
            // Mirrors AddSuperCrownKeywords with the same body shape, routed through
            // UpdateSuperCrownKey.
            return UpdateSuperCrownKey(new UpdateSuperCrownKeyRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateSuperCrownKeyRequestType
                {
                    cpcSuperCrownKeyTypes = cpcSuperCrownKeywordsTypes,
                    deviceType = deviceType
                }
            });
        }

        /// <summary>
        /// 删除超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="keywordIds"></param>
        /// <returns></returns>
        public Response<DeleteSuperCrownKeyResponse> DeleteSuperCrownKeywords(MyAuthHeader authHeader, long[] keywordIds, int deviceType)
        {
            // keywordIds.Length is read for the log, so a null array fails here before any request
            // is built.
            log.Info("删除超级皇冠词：开始删除 CrownCommon Count:" + keywordIds.Length + " CrownCommonIDs:" + MyTools.IntsToString(keywordIds));

            // The ids travel as cpcIds in the body, together with deviceType.
            var res = DeleteSuperCrownKey(new DeleteSuperCrownKeyRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteSuperCrownKeyRequestType
                {
                    cpcIds = keywordIds,
                    deviceType = deviceType
                }
            });

            log.Info("删除超级皇冠词：完成删除");

            return res;
        }

        /// <summary>
        /// 获取账户推荐的超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public Response<GetRecomKeysByAccountIdResponse> GetSuperCrownKeywordsByAccountId(MyAuthHeader authHeader, int deviceType)
        {
            // No account id is sent in the body; besides deviceType, the request carries only what
            // the converted header holds.
            return GetRecomKeysByAccountId(new GetRecomKeysByAccountIdRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetRecomKeysByAccountIdRequestType
                {
                    deviceType = deviceType
                }
            });
        }

        /// <summary>
        /// 法超级皇冠词Id获取超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="keywordIds"></param>
        /// <param name="superCrownKeywords"></param>
        /// <returns></returns>
        public Response<GetSuperCrownKeysByIdResponse> GetSuperCrownKeysById(MyAuthHeader authHeader, long[] keywordIds, int deviceType, ref CpcSuperCrownKeyType[] superCrownKeywords)
        {
            // The keywords found are also written into superCrownKeywords; a reply without data
            // leaves it as it was.
            var response = GetSuperCrownKeysById(new GetSuperCrownKeysByIdRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetSuperCrownKeysByIdRequestType
                {
                    cpcIds = keywordIds,
                    deviceType = deviceType
                }
            });
            if (response.data != null)
            {
                superCrownKeywords = response.data.cpcSuperCrownKeyType;
            }
            return response;
        }
    }
}
