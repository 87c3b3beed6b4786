/*
 * Manages super crown keywords through the SOAP service's generated proxy. It can add, update and
 * delete them, fetch the account's recommended ones, and fetch them by id. Every operation builds
 * a fresh proxy with a converted auth header, makes one remote call with the caller's device type,
 * and converts the proxy's response header into a MyResHeader. Two static helpers read named
 * values out of a keyword's opt maps, and the two key constants name string entries for them to
 * look up. A missing response header here yields a failed header object rather than null, and
 * failures are logged at Error level.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Log;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 超级皇冠词服务
    /// </summary>
    public class ServiceSuperCrownKeywords : ServiceBase
    {
        /// <summary>
        /// Keys for GetStringOpt to look up in a returned keyword's opt.optString entries.
        /// </summary>
        public const string OPT_NOTSHOWREASON = "offlineReason";
        public const string OPT_AUDITFAILEDREASON = "refuseReason";

        /// <summary>
        /// Returns null if ValidationAuthHeader rejects the by-ref header, and
        /// GetSuperCrownKeywordsService sets that null on the proxy as is. Otherwise credentials
        /// and token are copied from the validated header, and adType comes from GetAdTypeValue.
        /// </summary>
        private AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            if (!this.ValidationAuthHeader(ref aMyAuthHeader))
            {
                return null;
            }

            int aType = this.GetAdTypeValue();

            AuthHeader header = new AuthHeader();
            header.agentusername = aMyAuthHeader.AgentName;
            header.agentpassword = aMyAuthHeader.AgentPassword;
            header.username = aMyAuthHeader.UserName;
            header.password = aMyAuthHeader.UserPassword;
            header.token = aMyAuthHeader.token;
            header.adType = aType;
            return header;
        }

        /// <summary>
        /// Never returns null: a null response header yields an object with only IsFail set to
        /// true, so callers can test IsFail directly. A null failures array returns early with
        /// IsFail at its default. Otherwise IsFail reflects whether any failures were copied, so an
        /// empty array gives false.
        /// </summary>
        private MyResHeader GetMyResHeader(SuperCrownKeyService.SuperCrownKeyService superCrownKeyService)
        {
            MyResHeader myResHeader = new MyResHeader();
            if (superCrownKeyService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取账户信息结束 aResHeader is Null");
                myResHeader.IsFail = true;
                return myResHeader;
            }

            myResHeader.desc = superCrownKeyService.ResHeaderValue.desc;
            myResHeader.oprs = superCrownKeyService.ResHeaderValue.oprs;
            myResHeader.oprtime = superCrownKeyService.ResHeaderValue.oprtime;
            myResHeader.quota = superCrownKeyService.ResHeaderValue.quota;
            myResHeader.rquota = superCrownKeyService.ResHeaderValue.rquota;
            myResHeader.status = superCrownKeyService.ResHeaderValue.status;

            if (superCrownKeyService.ResHeaderValue.failures == null)
            {
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", myResHeader.status.ToString()));
                return myResHeader;
            }

            myResHeader.failures = new List<MyFailure>();
            MyFailure myFailure;
            foreach (SuperCrownKeyService.Failure failure in superCrownKeyService.ResHeaderValue.failures)
            {
                myFailure = new MyFailure();
                myFailure.code = failure.code;
                myFailure.content = failure.content;
                myFailure.message = failure.message;
                myFailure.position = failure.position;
                myResHeader.failures.Add(myFailure);
                MyLog.APIMelrorix.Print.Error(string.Format("请求返回的错误信息 {0}", myFailure.ToString()));
            }
            myResHeader.IsFail = (myResHeader.failures.Count > 0);
            return myResHeader;
        }

        private SuperCrownKeyService.SuperCrownKeyService GetSuperCrownKeywordsService(MyAuthHeader aMyAuthHeader)
        {
            SuperCrownKeyService.SuperCrownKeyService report = new SuperCrownKeyService.SuperCrownKeyService();
            report.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return report;
        }

        /// <summary>
        /// Scans opt.optString in order and returns the first entry whose key matches exactly,
        /// using case-sensitive string equality. A null keyword, opt or optString, or no match,
        /// gives string.Empty. For example, looking up OPT_AUDITFAILEDREASON on a keyword without
        /// that entry returns an empty string.
        /// </summary>
        public static string GetStringOpt(CpcSuperCrownKeyType superCrownKeyword, string key)
        {
            string value = string.Empty;
            if (superCrownKeyword != null && superCrownKeyword.opt != null && superCrownKeyword.opt.optString != null)
            {
                foreach (SuperCrownKeyService.StringMapItemType mapItem in superCrownKeyword.opt.optString)
                {
                    if (mapItem.key == key)
                    {
                        value = mapItem.value.ToString();
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Same first-match scan over opt.optDouble. A missing entry returns 0, which callers
        /// cannot tell apart from a stored 0: with entries {a: 2.5}, key a gives 2.5 and key b
        /// gives 0.
        /// </summary>
        public static double GetDoubleOpt(CpcSuperCrownKeyType superCrownKeyword, string key)
        {
            double value = 0;
            if (superCrownKeyword != null && superCrownKeyword.opt != null && superCrownKeyword.opt.optDouble != null)
            {
                foreach (SuperCrownKeyService.DoubleMapItemType mapItem in superCrownKeyword.opt.optDouble)
                {
                    if (mapItem.key == key)
                    {
                        value = mapItem.value;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// 新建超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="cpcSuperCrownKeywordsTypes"></param>
        /// <returns></returns>
        public MyResHeader AddSuperCrownKeywords(MyAuthHeader authHeader, ref CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes, int deviceType)
        {
            SuperCrownKeyService.SuperCrownKeyService superCrownKeywordService = GetSuperCrownKeywordsService(authHeader);
            // The array is passed by ref, so the proxy can replace the caller's array with the one
            // the call returns. The literal true after deviceType is the same for every call in
            // this class.
            superCrownKeywordService.addSuperCrownKey(ref cpcSuperCrownKeywordsTypes, deviceType, true);
            return GetMyResHeader(superCrownKeywordService);
        }

        /// <summary>
        /// 修改超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="cpcSuperCrownKeywordsTypes"></param>
        /// <returns></returns>
        public MyResHeader UpdateSuperCrownKeywords(MyAuthHeader authHeader, ref CpcSuperCrownKeyType[] cpcSuperCrownKeywordsTypes, int deviceType)
        {
            SuperCrownKeyService.SuperCrownKeyService superCrownKeywordService = GetSuperCrownKeywordsService(authHeader);
            // Same by-ref exchange as add: the caller's array may be swapped for the one the
            // service returns.
            superCrownKeywordService.updateSuperCrownKey(ref cpcSuperCrownKeywordsTypes, deviceType, true);
            return GetMyResHeader(superCrownKeywordService);
        }

        /// <summary>
        /// 删除超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="keywordIds"></param>
        /// <returns></returns>
        public MyResHeader DeleteSuperCrownKeywords(MyAuthHeader authHeader, long[] keywordIds, int deviceType)
        {
            SuperCrownKeyService.SuperCrownKeyService superCrownKeywordService = GetSuperCrownKeywordsService(authHeader);
            // keywordIds is read for its Length before the call, so it must not be null. The two
            // Warn entries bracket the remote call, and the closing one is written only if
            // deleteSuperCrownKey returns without throwing.
            MyLog.APIMelrorix.Print.Warn("删除超级皇冠词：开始删除 SuperCrownKeywords Count:" + keywordIds.Length + " IdeaIDs:" + MyTools.IntsToString(keywordIds));
            superCrownKeywordService.deleteSuperCrownKey(keywordIds, deviceType, true);
            MyLog.APIMelrorix.Print.Warn("删除超级皇冠词：完成删除"); 
            return GetMyResHeader(superCrownKeywordService);
        }

        /// <summary>
        /// 获取指定账号的推荐超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="superCrownKeywords"></param>
        /// <returns></returns>
        public MyResHeader GetSuperCrownKeywordsByAccountId(MyAuthHeader authHeader, int deviceType, ref CpcSuperCrownKeyType[] superCrownKeywords)
        {
            SuperCrownKeyService.SuperCrownKeyService superCrownKeywordService = GetSuperCrownKeywordsService(authHeader);
            // No account id is passed; the remote call gets only deviceType, the literal true and
            // the auth header already on the proxy.
            superCrownKeywords = superCrownKeywordService.getRecomKeysByAccountId(deviceType, true);
            return GetMyResHeader(superCrownKeywordService);
        }

        /// <summary>
        /// 根据ID查询超级皇冠词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="keywordIds"></param>
        /// <param name="superCrownKeywords"></param>
        /// <returns></returns>
        public MyResHeader GetSuperCrownKeysById(MyAuthHeader authHeader, long[] keywordIds, int deviceType, ref CpcSuperCrownKeyType[] superCrownKeywords)
        {
            SuperCrownKeyService.SuperCrownKeyService superCrownKeywordService = GetSuperCrownKeywordsService(authHeader);
            // The returned array replaces whatever the caller held in superCrownKeywords; its
            // incoming value is not sent.
            superCrownKeywords = superCrownKeywordService.getSuperCrownKeysById(keywordIds, deviceType, true);
            return GetMyResHeader(superCrownKeywordService);
        }
    }
}
