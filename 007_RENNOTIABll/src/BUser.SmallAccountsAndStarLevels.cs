/*
 * Keeps three static caches keyed by account id string: small-traffic sample types, star-level
 * limits and star levels. Each Get method first clears the requested ids, then fills its cache
 * from an HTTP response. GetSmallAccountSampleTypes and GetAccountStarLevel also store null for
 * any id the response lacked. The matching Update method is meant to run afterwards for one
 * account. It takes that account's entry out of the cache and, when a value is present, writes it
 * to the account's databases once for every MelrorixAdTypes value. An Update call for an id with
 * no entry returns at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.DalSqlite;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix;
using System.Linq;
using Melrorix.Language;

namespace RENNOTIA.Bll
{
    public partial class BUser
    {
        #region 公共属性登陆的用户

        #endregion

        #region 公共属性下载过的用户

        /// <summary>
        /// 2012-11-09 下载过的用户
        /// 为了多账号权限设置使用，保存搜狗账号，登录用户，company=Useruuid
        /// 避免重复下载
        /// </summary>
        private static Dictionary<string, MUser> DownUserDics { get; set; }
        #endregion
        #region 属性
        #region 公共属性当前登录用户

        #endregion
        #region 公共属性绑定数据对象

        #endregion
        #endregion
        #region 公共函数是

        #region 绑定数据索引

        #endregion

        #region 单选插入 批量插入

        #endregion

        #region 非绑定数据操作

        #endregion
        #region (修改禁用等)修改业务

        #endregion
        #region 删除

        #endregion
        #region 是否拥有账户

        #endregion
        #endregion
        #region 业务+==使用的
        #region 小流量账户


        /// <summary>
        ///  根据多个账户Id获取所有账户的SampleType 属于特殊处理
        /// </summary>
        /// <parms name="accountIds">多个账户Id列表</param>
        public static void GetSmallAccountSampleTypes(List<string> accountIds)
        {
            //在每次发送请求之前清空前面发送请求返回的内容，避免获取请求超时或者请求出错时，上次的请求内容影响最后的结果
            foreach (var accountId in accountIds) {
                // Clearing first means a request that fails or times out leaves these ids without
                // an earlier response's values.
                sampleTypeDic.Remove(accountId);
            }
            // The ids are appended comma-separated, e.g. ["12","34"] gives UrlGetSampleType
            // followed by "12,34".
            string url = MyConfig.UrlGetSampleType + string.Join(",", accountIds); ;
            DBKey key = new DBKey();
            try {
                string resultJson = HttpUtil.Get<object>(url).ToString();
                if (string.IsNullOrEmpty(resultJson)) {
                    //无返回内容
                    return;
                }
                //有返回值
                key.Type = DBType.Account;
                // The response is read as a JSON array of objects, each mapping an account id to a
                // name-to-bool map; only the first element is used.
                Dictionary<string, Dictionary<string, bool>>[] sampleTypeResults = MyJson.Deserialize<Dictionary<string, Dictionary<string, bool>>[]>(resultJson);
                if (sampleTypeResults == null || sampleTypeResults.Length == 0) {
                    //无真正的返回值
                    return;
                }
                foreach (var item in sampleTypeResults[0]) {
                    // Dictionary.Add throws on a key already present; that exception is caught
                    // below and logged, and the remaining items of the response are skipped.
                    sampleTypeDic.Add(item.Key, item.Value);
                }
               
            }
            catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("加载小流量账户名单GetSmallAccountSampleTypes异常:", ex);
            };

            //对于不再小流量账户名单里的账户，设置值为null，表示从账户接口没有获取到true值或者false值
            foreach (var accountId in accountIds) {
                // This runs after the try block even when it failed, so every requested id ends up
                // with an entry; null tells UpdateSmallAccount to fall back to the database.
                if (!sampleTypeDic.ContainsKey(accountId)) {
                    sampleTypeDic.Add(accountId, null);
                }
            }
        }

        /// <summary>
        /// 小流量账户缓存字典，开启一个线程，定时获取小流量账户列表，触发一个事件，将其保存到缓存
        /// </summary>
        private static Dictionary<string, Dictionary<string, bool>> sampleTypeDic = new Dictionary<string, Dictionary<string, bool>>();

        /// <summary>
        /// 更新账户对应的小流量账户信息,将对应账户信息保存到账户数据库的表SmallAccount中去，并保存到static账户对象中
        /// </summary>
        public static void UpdateSmallAccount(long accountId)
        {
            string Id = accountId.ToString();
            if (!sampleTypeDic.ContainsKey(Id)) {
                //不包含该账户
                return;
            }
            //否则其Value里面的内容为空，或者为一个具体的对象

            Dictionary<string, bool> sampleTypes = sampleTypeDic[Id];
            // Each entry is consumed once, so a second call for the same account returns early
            // until the next GetSmallAccountSampleTypes.
            sampleTypeDic.Remove(Id);
            if (sampleTypes != null) {
                // A server answer is cached in memory through BAccount and also written, as JSON,
                // to every ad-type database of the account.
                BAccount.AddSmallAccount(Id, sampleTypes);
                //是小流量账号
                string resultJson = MyJson.SerializeObject(sampleTypes);
                //发现只有DBType=Account记录了小流量信息，
                //查询账户状态时只需要查询账户的小流量账户状态，其报表中对应的Account的DBType类型的SmallAccount列是一样的。
                //同时会出现一个问题，第一次添加账户的时候，小流量账户数据库没有新建，修改就会失败，无法添加到小流量账户中
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    // Each MelrorixAdTypes value gets its own DBKey with Type Account and Key set
                    // to the account id.
                    BAccount.UpdateSmallAccount(new DBKey { Type = DBType.Account, Key = Id, AdType = (MelrorixAdTypes)i }, resultJson);
                }
            }
            else {
                //不是小流量账户，可能是在获取小流量账户默认列表的时候超时或者其他导致无法获取其结果，需要从账户数据库中查询获取列表
                SqlWhere sqlWhere = new SqlWhere { ColumnName = "AccountID", Search = SearchSign.Equal };
                // Without a server answer the stored value is used instead: rows whose AccountID
                // equals the id are read. If the first row's SmallAccount JSON deserializes to a
                // non-null map, that map goes into the memory cache only, with no database write.
                DBKey key = BAccount.GetDBKey(accountId);
                sqlWhere.Value = accountId;
                List<MAccount> accounts = BAccount.GetSmallAccount(key, sqlWhere);
                if (accounts.Count > 0) {
                    //数据库中已经存在该账户,如果账户为小流量账户，查询账户的小流量账户列表保存到内存中
                    Dictionary<string, bool> smallAccount = MyJson.Deserialize<Dictionary<string, bool>>(accounts[0].SmallAccount);
                    if (smallAccount != null) {
                        //是小流量账户 
                        BAccount.AddSmallAccount(accountId.ToString(), smallAccount);
                    }
                }
                //否则无需处理
            }
        }
        #endregion

        #region 账户权益信息处理（StarLevel）

        /// <summary>
        /// 账户权益信息缓存字典，开启一个线程，定时获取账户权益信息列表，将其保存到缓存
        /// </summary>
        private static Dictionary<string, List<MAccountStarLevelLimit>> startLevelLimitDic = new Dictionary<string, List<MAccountStarLevelLimit>>();

        /// <summary>
        /// 根据账户Id，获取账户列表的账户权益信息
        /// </summary>
        /// <param name="accountIds">账户列表</param>
        /// <returns>是否获取成功</returns>
        public static bool GetAccountStarLevelLimits(string[] accountIds)
        {
            string result = string.Empty;
            // The URL carries no account ids, so the single response applies to every id in
            // accountIds.
            string url = MyConfig.GetAccountLevelLimits;
            //在每次发送请求之前清空前面发送请求返回的内容，避免获取请求超时或者请求出错时，上次的请求内容影响最后的结果
            foreach (var accountId in accountIds) {
                startLevelLimitDic.Remove(accountId);
            }

            try {
                result = HttpUtil.Get<object>(url).ToString();
                // Returns false on empty content, a null or empty map, or any exception; the ids
                // cleared above then have no entry, so UpdateAccountStarLevelLimits returns at
                // once for them.
                if (string.IsNullOrEmpty(result)) {
                    MyLog.DalSqlite.Print.Error("获取StarLevelLimit的详细信息时无返回内容！");
                    return false;
                }
                //获取到返回结果，处理结果
                Dictionary<string, AccountStarLevelLimitType> resultDic = MyJson.Deserialize<Dictionary<string, AccountStarLevelLimitType>>(result);
                if (resultDic == null || resultDic.Count <= 0) {
                    return false;
                }

                List<MAccountStarLevelLimit> accountStarLevelList = new List<MAccountStarLevelLimit>();
                foreach (AccountStarLevelLimitType limitType in resultDic.Values) {
                    //根据不同星级，添加对应的类型，
                    for (int i = 0; i < limitType.starLevelLimits.Count; i++) {
                        MAccountStarLevelLimit accountStarLevelLimit = new MAccountStarLevelLimit();
                        accountStarLevelLimit.AdStyle = limitType.type;
                        accountStarLevelLimit.AdDescription = limitType.memo;
                        accountStarLevelLimit.StarLevel = i;
                        accountStarLevelLimit.CountLimit = limitType.starLevelLimits[i];
                        accountStarLevelList.Add(accountStarLevelLimit);
                    }
                }

                // The same list instance is stored for every account id, so a change made through
                // one entry shows in all of them.
                foreach (string accountId in accountIds) {
                    lock (startLevelLimitDic) {
                        // Removing any existing entry before Add keeps Add from throwing on an id
                        // already present.
                        if (startLevelLimitDic.ContainsKey(accountId)) {
                            startLevelLimitDic.Remove(accountId);
                        }
                        startLevelLimitDic.Add(accountId, accountStarLevelList);
                    }
                }
            }
            catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("加载账户权益信息异常:", ex);
                return false;
            };
            return true;
        }

        /// <summary>
        /// 更新账户对应的账户权益信息,将对应账户信息保存到账户数据库的表AccountStarLevelLimit中去，并保存到static账户对象中
        /// </summary>
        public static void UpdateAccountStarLevelLimits(long accountId)
        {
            string Id = accountId.ToString();
            if (!startLevelLimitDic.ContainsKey(Id)) {
                //服务器中不包含该账户，暂时设置为无该账户权益
                return;
            }
            //否则其Value里面的内容为空，或者为一个具体的对象

            List<MAccountStarLevelLimit> accountStarLevelLimits = startLevelLimitDic[Id];
            startLevelLimitDic.Remove(Id);
            // A null or empty list writes nothing; otherwise every ad-type database of the account
            // has its limits cleared and replaced with this list.
            if (accountStarLevelLimits != null && accountStarLevelLimits.Count > 0) {
                //获取到了权益信息
                //遍历枚举，为每个表插入账户权益信息
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    BAccountStarLevelLimit.ClearAndUpdateAllLimits(new DBKey { Type = DBType.Account, Key = Id, AdType = (MelrorixAdTypes)i }, accountStarLevelLimits);
                }
            }
        }
        #endregion

        #region 账户等级信息处理（StarLevel）

        /// <summary>
        /// 账户等级列表缓存,开启一个线程，定时获取账户等级列表，将其保存到缓存
        /// </summary>
        private static Dictionary<string, int?> accountLevelDic = new Dictionary<string, int?>();

        /// <summary>
        /// 根据账户Id列表，获取账户列表的账户等级信息
        /// </summary>
        /// <param name="accountIds">账户列表</param>
        public static void GetAccountStarLevel(List<string> accountIds)
        {
            //在每次发送请求之前清空前面发送请求返回的内容，避免获取请求超时或者请求出错时，上次的请求内容影响最后的结果
            foreach (var accountId in accountIds) {
                accountLevelDic.Remove(accountId);
            }
            // As with the sample-type request, the ids are appended comma-separated.
            string url = MyConfig.GetAccountLevel + string.Join(",", accountIds); ;
            try {
                // The as cast yields null when the response is not a string, and that is handled
                // the same as empty content.
                string result = HttpUtil.Get<object>(url) as string;
                MyLog.DalSqlite.Print.Info("权益信息为" + result);
                if (!string.IsNullOrEmpty(result)) {
                    // The JSON is expected to map account id to an integer level; a key already in
                    // accountLevelDic makes Add throw, and the catch below logs it.
                    Dictionary<string, int> accountIdToLevel = MyJson.Deserialize<Dictionary<string, int>>(result);

                    if (accountIdToLevel != null && accountIdToLevel.Count > 0) {
                        foreach (KeyValuePair<string, int> dic in accountIdToLevel) {
                            //等级列表的值进行了可空处理，获取的时候如果没有获取到，直接在添加的时候赋值null到之前的等级字典
                            accountLevelDic.Add(dic.Key, dic.Value);
                        }
                    }
                }
            }
            catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("加载账户权益信息异常:", ex);
            };

            //对于不在在权益中的账户，设置值为null，表示从账户接口没有获到真正的权益值
            foreach (var accountId in accountIds) {
                // Ids the server did not return get null, so UpdateAccountStarLevel later consumes
                // them without writing anything.
                if (!accountLevelDic.ContainsKey(accountId)) {
                    accountLevelDic.Add(accountId, null);
                }
            }
        }

        /// <summary>
        /// 更新账户对应的账户权益信息,将对应账户信息保存到账户数据库的表StarLevel中去，并保存到static账户对象中
        /// </summary>
        public static void UpdateAccountStarLevel(long accountId)
        {
            string Id = accountId.ToString();
            if (!accountLevelDic.ContainsKey(Id)) {
                //不包含该账户
                return;
            }
            //否则其Value里面的内容为空，或者为一个具体的对象

            int? starLevel = accountLevelDic[Id];
            accountLevelDic.Remove(Id);
            // Only a level that has a value is written, once for every MelrorixAdTypes value.
            if (starLevel.HasValue && starLevel.HasValue) {
                //是S账户
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    BAccount.UpdateStarLevel(new DBKey { Type = DBType.Account, Key = Id, AdType = (MelrorixAdTypes)i }, starLevel.Value);
                }
            }
            //否则无需处理
        }
        #endregion
        #endregion
        #region 辅助

        #endregion

        /// <summary>
        /// JSON shape of one entry in the star-level-limit response: type becomes AdStyle, memo
        /// becomes AdDescription, and the index within starLevelLimits becomes StarLevel.
        /// </summary>
        private class AccountStarLevelLimitType
        {
            public int type { get; set; }
            public string memo { get; set; }
            public List<int> starLevelLimits { get; set; }
        }
    }
}
