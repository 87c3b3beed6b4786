/*
 * Declares the SuperCrownKey operations. Five request-object methods return their matching
 * responses in Response. Two helpers read a named value from a CpcSuperCrownKeyType. Five more
 * methods take a MyAuthHeader and an int deviceType. The device here is a plain int, whereas the
 * crown interfaces use the DeviceType enum. GetSuperCrownKeysById comes in two overloads, and the
 * header form also passes back the keyword array through a ref parameter.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.SuperCrownKey;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface ISuperCrownKeyAPI
    {
        Response<GetRecomKeysByAccountIdResponse> GetRecomKeysByAccountId(GetRecomKeysByAccountIdRequest request);

        Response<GetSuperCrownKeysByIdResponse> GetSuperCrownKeysById(GetSuperCrownKeysByIdRequest request);

        Response<AddSuperCrownKeyResponse> AddSuperCrownKey(AddSuperCrownKeyRequest request);

        Response<UpdateSuperCrownKeyResponse> UpdateSuperCrownKey(UpdateSuperCrownKeyRequest request);

        Response<DeleteSuperCrownKeyResponse> DeleteSuperCrownKey(DeleteSuperCrownKeyRequest request);

        /// <summary>
        /// This returns a bare string rather than a Response, and it looks up the value named by
        /// key on the given keyword.
        /// </summary>
        string GetStringOpt(CpcSuperCrownKeyType superCrownKeyword, string key);

        /// <summary>
        /// This returns a bare double rather than a Response, and it looks up the value named by
        /// key on the given keyword.
        /// </summary>
        double GetDoubleOpt(CpcSuperCrownKeyType superCrownKeyword, string key);

        #region 扩展方法

        /// <summary>
        /// Every method in this group takes deviceType as an int, so a caller must pass the numeric
        /// value directly.
        /// </summary>
        Response<AddSuperCrownKeyResponse> AddSuperCrownKeywords(MyAuthHeader authHeader,
                                                                  CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes,
                                                                  int deviceType);

        Response<UpdateSuperCrownKeyResponse> UpdateSuperCrownKeywords(MyAuthHeader authHeader,
                                                                        CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes,
                                                                        int deviceType);

        Response<DeleteSuperCrownKeyResponse> DeleteSuperCrownKeywords(MyAuthHeader authHeader, long[] keywordIds,
                                                                        int deviceType);

        /// <summary>
        /// This takes only the header and the int deviceType, with no ids, and returns the same
        /// response type as GetRecomKeysByAccountId.
        /// </summary>
        Response<GetRecomKeysByAccountIdResponse> GetSuperCrownKeywordsByAccountId(MyAuthHeader authHeader, int deviceType);

        /// <summary>
        /// Because superCrownKeywords is ref, the caller must pass an initialised array variable,
        /// and the implementation may replace it with the keywords it reads. The keywords therefore
        /// come back both there and through the returned response.
        /// </summary>
        Response<GetSuperCrownKeysByIdResponse> GetSuperCrownKeysById(MyAuthHeader authHeader, long[] keywordIds,
                                                                      int deviceType,
                                                                      ref CpcSuperCrownKeyType[] superCrownKeywords);

        #endregion
    }
}
