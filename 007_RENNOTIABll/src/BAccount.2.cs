using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RENNOTIA.API.Melrorix;
using RENNOTIA.DalSqlite.Common;
using System.Data.SQLite;
using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Model.ModelService.Report;
using RENNOTIA.Common;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Constants;
namespace RENNOTIA.Bll
{
    
    public class BAccount
    {
        #region 如果登录过2小时之内不需要再参数授权检验
        //key：accountId value：是否是小号
        //如果为小号 存key idea，keyword，insertkeyword && pause
        //如果不是小号 存 key adcreative ideatitle1 每个ide的是否具备pause标记
        private static Dictionary<long, Dictionary<string, bool>> _smallAccountsDic = new Dictionary<long, Dictionary<string, bool>>();
        private static DateTime alreadyLoginTime = DateTime.MinValue;
        public static void RememberCurrentUserLogin()
        {
            alreadyLoginTime = DateTime.Now;
        }

        public static void ForgetUserLogin()
        {
            alreadyLoginTime = DateTime.MinValue;
        }

        public static bool HasLogined()
        {
            if (alreadyLoginTime == DateTime.MinValue)
            {
                return false;
            }
            // A login counts as remembered for exactly two hours or less. MinValue is the "never
            // logged in" marker.
            var hours = (DateTime.Now - alreadyLoginTime).TotalHours;
            return hours <= 2;
        }
        public static void AddSmallAccount(string accountId, Dictionary<string, bool> saTypeList)
        {
            long account = 0;
            // A non-numeric or non-positive id is ignored. Re-adding an existing id replaces its
            // whole permission map instead of merging into it.
            long.TryParse(accountId, out account);
            if (account <= 0)
            {
                return;
            }
            if (_smallAccountsDic.ContainsKey(account))
            {
                _smallAccountsDic.Remove(account);
            }
            _smallAccountsDic.Add(account, saTypeList);
        }
        #endregion

        #region 单个账户的标记颜色
        private static Dictionary<long, List<MColorTag>> colorTagDic = new Dictionary<long, List<MColorTag>>();
        public static void RefreshByAccountId(List<MColorTag> mColors)
        {
            if (mColors == null)
            {
                return;
            }
            // A null list is ignored so the cached tags are never cleared by accident. The cache
            // is keyed by the current user's account id, which means CurrentUser must be set.
            colorTagDic[BUser.CurrentUser.AccountID] = mColors;
        }

        public static List<MColorTag> GetColorTags(DBKey adbkey, int type)
        {
            // Colour tags are loaded from the database only the first time for each account. After
            // that the cached list is used until RefreshByAccountId replaces it.
            if (!colorTagDic.ContainsKey(BUser.CurrentUser.AccountID))
            {
                var list = BOther.GetColorTags(adbkey);
                colorTagDic[BUser.CurrentUser.AccountID] = list;
            }
            // The list is sorted by tagValue, then the lowest value (the default colour) is moved
            // to the end. For values 0, 1, 2 the caller gets 1, 2, 0.
            var res = (from t in colorTagDic[BUser.CurrentUser.AccountID] where t.ColorType == type orderby t.tagValue select t).ToList();
            if (res.Count ==0)
            {
                return res;
            }
            var first = res[0];
            res.RemoveAt(0);
            //将默认颜色设置为最后一个，借鉴购物车书签默认颜色设置
            res.Add(first);
            return res;
        }
        public static MColorTag GetColorTag(DBKey adbkey,int type, int value)
        {
            if (!colorTagDic.ContainsKey(BUser.CurrentUser.AccountID))
            {
                var list = BOther.GetColorTags(adbkey);
                colorTagDic[BUser.CurrentUser.AccountID] = list;
            }
            return (from t in colorTagDic[BUser.CurrentUser.AccountID] where t.ColorType == type && t.tagValue == value select t).FirstOrDefault();
        }
        #endregion

        #region 常用方法
        public static bool IsSmallAccountOrFullAccount(long acccountId,string type)
        {
            // True when the account has a permission map and the type is either absent from it or
            // mapped to true. An account with no map at all is always false, and a type explicitly
            // mapped to false is false.
            return _smallAccountsDic.ContainsKey(acccountId) && (!_smallAccountsDic[acccountId].ContainsKey(type) ||
                _smallAccountsDic.ContainsKey(acccountId) && _smallAccountsDic[acccountId].ContainsKey(type) && _smallAccountsDic[acccountId][type]);
        }
        public static bool IsSmallAccountOrFullAccount(string type)
        {
            if (BUser.CurrentUser == null)
            {
                return false;
            }
            return IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, type);
        }
        public static bool IsSmallAccountOrFullAccount(string type, MelrorixAdTypes adType)
        {
            if (BUser.CurrentUser == null)
            {
                return false;
            }
            return IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, type) && CurrentAdType == adType;
        }
        static MelrorixAdTypes currentAdType = MelrorixAdTypes.Search;

        public static string GetLocalPath(string name)
        {
            if (BUser.CurrentUser != null)
            {
                return MyPicUtils.GetLocalPath(string.Format("{0}\\{1}", BUser.CurrentUser.AccountID, name)); 
            }
            return string.Empty;
        }
        public static string GetLocalPath(DBKey adbkey,string name)
        {
            if (adbkey != null && !string.IsNullOrEmpty(adbkey.Key))
            {
                return MyPicUtils.GetLocalPath(string.Format("{0}\\{1}", adbkey.Key,name));
            }
            return string.Empty;
        }
        #endregion

        public static MelrorixAdTypes CurrentAdType
        {
            get
            {
                return currentAdType; 
            }
            set 
            { currentAdType = value; }
        }
        private static MAccount currentAccount = null;
        public static MAccount CurrentAccount
        {
            get
            {
                return currentAccount;
            }
            set
            {
                // Filters are cleared only when switching between two different non-null accounts.
                // Setting the account to null, or from null, leaves filters as they are.
                if (currentAccount != null && value != null)
                {
                    if (currentAccount.AccountID != value.AccountID)
                    {
                        ClearAllFilters();
                    }
                }

                currentAccount = value;
            }
        }

        /// <summary>
        /// 当切换账户时，清空之前账户的筛选条件
        /// </summary>
        public static void ClearAllFilters()
        {
            BKeyWord.CurrentFilters.Clear();
            BKeyWord.FilterEnabled = false;
            BIdea.CurrentFilters.Clear();
            BIdea.FilterEnabled = false;
            BExtraidea.CurrentFilters.Clear();
            BExtraidea.FilterEnabled = false;
            BGroup.CurrentFilters.Clear();
            BGroup.FilterEnabled = false;
            BPlan.CurrentFilters.Clear();
            BPlan.FilterEnabled = false;
            // The selected plan and group belong to the previous account, so they are reset
            // together with the filters.
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;

            BSuperCrownidea.CurrentFilters.Clear();
            BSuperCrownidea.FilterEnabled = false;

            BInputStyle.CurrentFilters.Clear();
            BInputStyle.FilterEnabled = false;

            BInputStyleBind.CurrentFilters.Clear();
            BInputStyleBind.FilterEnabled = false;


            RENNOTIA.Bll.Implements.SubchainBaseBusiness.CurrentFilters.Clear();
            RENNOTIA.Bll.Implements.SubchainBaseBusiness.FilterEnabled = false;
        }

        #region 数据库操作
        public static MUser Insert(
            DBKey key,
            MAccount model,
            MelrorixEnum.MyRole role,
            string agentname,
            bool rememberPasword,
            string password,
            AsyncCallback InsertAsyncCallbackEvent)
        {
            if (model == null)
            {
                return null;
            }
            // Users are matched by account name. An existing user is updated in place and keeps
            // its Useruuid, while a new one gets a fresh GUID.
            var user = BUser.GetUserByName(model.AccountName);
            MUser u = new MUser();
            if (user == null)
            {
                u.AgentName = agentname;
                u.AccountID = model.AccountID;
                u.Company = model.Company;
                u.CreateTime = DateTime.Now;
                u.LoginNumber = 0;
                u.LoginTime = DateTime.Now;
                u.Name = model.AccountName;
                u.PlatformType = (short)MelrorixEnum.PlatformType.DataAccount;
                u.Role = role;
                u.Use = MelrorixEnum.UseType.Have;
                u.UserType = model.Type;
                u.RememberPassword = rememberPasword;
                u.Password = password;
                u.Useruuid = DbTools.NewGuid();
                BUser.Insert(u, null);
                BUser.LoginUserDicsAdd(u);
            }
            else
            {
                u = user;
                SetMUserValue(model, user, u);
                u.AgentName = agentname;
                u.AccountID = model.AccountID;
                u.Company = model.Company;
                u.LoginTime = DateTime.Now;
                u.PlatformType = (short)MelrorixEnum.PlatformType.DataAccount;
                u.Role = role;
                u.UserType = model.Type;
                u.Name = model.AccountName;
                u.RememberPassword = rememberPasword;
                u.Password = password;
                BUser.Update(u, null);
                model.Accountuuid = user.Useruuid;
                //删除登录账户之前的账户token记录
                if (BUser.LoginUserDics.ContainsKey(u.Name))
                {
                    BUser.LoginUserDics.Remove(u.Name);
                }
                BUser.LoginUserDicsAdd(u);
            }
            // Returns null if the insert or update left the user without a uuid. In that case
            // CurrentUser is not changed.
            if (string.IsNullOrEmpty(u.Useruuid))
            {
                MyLog.Bll.Print.Error("用户添加失败");
                return null;
            }
            SqlWhere whereItem = new SqlWhere();
            whereItem.ColumnName = EAccount.AccountId.ToString();
            whereItem.Search = SearchSign.Equal;
            whereItem.Value = model.AccountID;
            var accountlist = Setting.iAccount.GetList(key, new List<SqlWhere>() { whereItem }, null, null, null, EAccount.Accountuuid);
            if (accountlist != null && accountlist.Count > 0)
            {
                // The account row already exists, so only the in-memory model gets the user's uuid
                // and nothing is written.
                model.Accountuuid = u.Useruuid;
            }
            else
            {
                //设置当前账户信息到数据库表Account
                //插入之前，设置accounteuuid，这是小号的唯一id，对应数据库表Account
                model.Accountuuid = u.Useruuid;
                // The account row is written once for each ad type, because every ad type is
                // stored under its own DBKey.
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    DBKey key1 = new DBKey() { Type = key.Type, Key = key.Key, AdType = (MelrorixAdTypes)i };
                    Setting.iAccount.Insert(key1, new List<MAccount>(){model}, InsertAsyncCallbackEvent);
                }
                //切换账户，获取小号设置权限
                BUser.GetSmallAcount(model.AccountID);
            }
            BUser.CurrentUser = u;
            return u;
        }

        private static void SetMUserValue(MAccount model, MUser user, MUser u)
        {
            if (u.AccountID != 0
                && u.Use == MelrorixEnum.UseType.None)
            {
                u.Use = MelrorixEnum.UseType.Have;
            }
            //和小号绑定说明：
            //当账户有uuid，但是没有accountid时，可以通过account和password对
            //打通小号和user表的联系。
            if (u.AccountID == 0
                && model.AccountID > 0)
            {
                u.Useruuid = user.Useruuid;
                u.AccountID = model.AccountID;
                u.Use = MelrorixEnum.UseType.Have;
            }
        }
        /// <summary>
        /// Upsert by AccountID. When the row exists, its stored Accountuuid is reused so the update
        /// hits the same row; otherwise the row is inserted and sub-account permissions are loaded.
        /// </summary>
        public static void Insert(DBKey key, MAccount model, AsyncCallback InsertAsyncCallbackEvent)
        {
            SqlWhere whereItem = new SqlWhere();
            whereItem.ColumnName = EAccount.AccountId.ToString();
            whereItem.Search = SearchSign.Equal;
            whereItem.Value = model.AccountID;
            var accountlist = Setting.iAccount.GetList(key, new List<SqlWhere>() { whereItem }, null, null, null, EAccount.Accountuuid);
            //如果存在，更新
            if (accountlist != null && accountlist.Count > 0)
            {
                model.Accountuuid = accountlist[0].Accountuuid;

                Setting.iAccount.Update(key, new List<MAccount> { model }, InsertAsyncCallbackEvent);
            }
            else
            {
                Setting.iAccount.Insert(key, new List<MAccount>{model}, InsertAsyncCallbackEvent);

                //切换账户，获取小号设置权限
                BUser.GetSmallAcount(model.AccountID);
            }
        }

        public static void Update(DBKey key, MAccount model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iAccount.Update(key, new List<MAccount> { model }, UpdateAsyncCallbackEvnet);
        }

        public static void Update(DBKey key, List<MAccount> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iAccount.Update(key, list, UpdateAsyncCallbackEvnet);
        }

        public static void Delete(DBKey key, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            Setting.iAccount.Delete(key, null, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 查找accountId账户，因为istwobrowsermodel，要找三个数据库，因此调用三次
        /// </summary>
        public static MAccount GetAccountByAccountId(DBKey key,long accountId)
        {
            SqlWhere where = new SqlWhere();
            where.ColumnName = EAccount.AccountId.ToString();
            where.Search = SearchSign.Equal;
            where.Value = accountId;
            // The caller's own key, including its ad type, is tried first. Only if that misses are
            // the other ad-type databases searched in enum order, and the first hit wins.
            var list = Setting.iAccount.GetList(key, new List<SqlWhere>() { where });
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                DBKey key1 = new DBKey() { Type = key.Type, Key = key.Key, AdType = (MelrorixAdTypes)i };
                var list1 = Setting.iAccount.GetList(key1, new List<SqlWhere>() { where });
                if (list1 != null && list1.Count > 0)
                {
                    return list1[0];
                }
            }

            return null;
        }
        /// <summary>
        /// 禁止使用这个方法获取数据登录账户名
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public static MAccount GetAccountByAccountId(DBKey dbKey)
        {
            // Key must be a numeric account id; otherwise long.Parse throws.
            long accountId = long.Parse(dbKey.Key);
            return GetAccountByAccountId(dbKey, accountId);
        }

        public static string[] GetAccountDomains(DBKey dbKey)
        {
            var mAccount = GetAccountByAccountId(dbKey);
            // Throws NullReferenceException when the account is not found in any ad-type database.
            return mAccount.domains;
        }
        /// <summary>
        /// 没有任何条件，返回所有账户
        /// </summary>
        /// <returns></returns>
        public static List<MAccount> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            List<SqlSort> sortlist = new List<SqlSort>();
            switch (sortMode)
            {
                case MyTools.SortMode.ByDate:
                    sortlist.Add(new SqlSort()
                    {
                        ColumnName = EAccount.ModifyDate.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Yes
                        ? Order.Asc
                        : Order.Desc
                    });
                    break;
                case MyTools.SortMode.ByName:
                    sortlist.Add(new SqlSort()
                    {
                        ColumnName = EAccount.ModifyDate.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Yes
                        ? Order.Asc
                        : Order.Desc
                    });
                    break;
                default:
                    break;
            }
            return Setting.iAccount.GetList(key, null, sortlist, null, null);
        }
        public static void UpdateReport(DBKey key,List<MReportDay> report)
        {
            List<MAccount> list = new List<MAccount>();
            foreach (var mReportDay in report)
            {
                // Each report row has to match a stored account, or a NullReferenceException is
                // thrown. The same updated list is then written to every ad-type database.
                MAccount guest = GetAccountByAccountId(key, mReportDay.AccountID);
                guest.RClick = mReportDay.RClick;
                guest.RCost = mReportDay.RCost;
                guest.RCpc = mReportDay.RCpc;
                guest.RCtr = (double)mReportDay.RCtr;
                guest.RImpression = mReportDay.RImpression;
                guest.RTs = (double)mReportDay.RTs;
                guest.RKeyCount =(double)mReportDay.RKeyCount;
                guest.RAvgRank = mReportDay.RAvgRank;
                list.Add(guest);
            }
            foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                Update(
                    new DBKey()
                    {
                            Type = key.Type,
                            Key = key.Key,
                            AdType = (MelrorixAdTypes)i
                    }, list, null);
            }
        }

        public static void UpdateBalance(DBKey key, MAccount acc)
        {
            List<MAccount> list = new List<MAccount>();
            list.Add(acc);
            foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes)))
        {
            Update(
                new DBKey()
                {
                        Type = key.Type,
                        Key = key.Key,
                        AdType = (MelrorixAdTypes)i
                }, list, null);
            }
        }

        public static void UpdateChart(DBKey key, MAccount acc)
        {
            Update(key, acc, null);
        }

        public static List<MAccount> GetSmallAccount(DBKey key, SqlWhere where)
        {
            return Setting.iAccount.GetList(key, new List<SqlWhere>() { where }, null, null, null, EAccount.SmallAccount);
        }
        public static void UpdateSmallAccount(DBKey key, string strSmallAccount)
        {
            string sql = string.Format("Update Account Set SmallAccount=@SmallAccount Where AccountId={0} ",
                key.Key);
            ManagerSqlite.ExecuteNonQuery(key, sql, new SQLiteParameter[]
            {
                new SQLiteParameter("@SmallAccount", string.IsNullOrEmpty(strSmallAccount) ? string.Empty : strSmallAccount)
            });
        }
        public static void UpdateStarLevel(DBKey key, int starLevel)
        {
            string sql = string.Format("Update Account Set StarLevel={0} Where AccountId={1} ",
                starLevel, key.Key);
            ManagerSqlite.ExecuteNonQuery(key, sql, null);
        }
        public static void Restore(DBKey key, List<MAccount> restoreAccount, AsyncCallback Restore_Completed)
        {
            //检查还原数据
            foreach (MAccount account in restoreAccount)
            {
                // Every editable field is reset to its backup and its column state is set to Sync.
                // LocalState is then recalculated from the restored values before writing to every
                // ad-type database.
                if (account.Tag != account.TagBackup)
                {
                    account.Tag = account.TagBackup;
                }
                if (account.Budget != account.BudgetBackup)
                {
                    account.Budget = account.BudgetBackup;
                }
                account.BudgetTag = MelrorixEnum.ColumnState.Sync;
                if (account.Regions != account.RegionsBackup)
                {
                    account.Regions = account.RegionsBackup;
                }
                account.RegionsTag = MelrorixEnum.ColumnState.Sync;
                if (account.ExcludeIps != account.ExcludeIpsBackup)
                {
                    account.ExcludeIps = account.ExcludeIpsBackup;
                }
                account.ExcludeIpsTag = MelrorixEnum.ColumnState.Sync;
                account.LocalState = AccountValue.Validate(account);
            }
            //修改数据
            foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                Update(
                    new DBKey()
                    {
                        Type = key.Type,
                        Key = key.Key,
                        AdType = (MelrorixAdTypes)i
                    }, restoreAccount, Restore_Completed);
            }

        }
        #endregion
        #region 小号筛选范围转换
        private static List<string> SplitSmallAccountRegionsToList(string strRegions)
        {
            List<string> res = new List<string>();
            // Entries are separated by ','. A province with cities is written "name(city;city)",
            // so ',' must never occur inside the brackets.
            var arr1 = strRegions.Split(',');
            foreach (string item in new List<string>(arr1))
            {
                var index1 = item.IndexOf('(');
                var index2 = item.IndexOf(')');
                if (index1 != -1 && index2 != -1)
                {
                    // Takes the text between the first '(' and the first ')' and splits it on ';'.
                    // For "广东(广州;深圳)" this gives index1 = 2 and index2 = 8, so Substring(3, 5)
                    // returns "广州;深圳". An entry with a '(' or ')' before it ends up in the
                    // province branch as a whole.
                    var list1 = new List<string>(item.Substring(index1 + 1, index2 - 1 - index1).Split(';'));
                    list1 = list1.ConvertAll(r => MyTools.UnifyCityName(r));
                    res.AddRange(list1);
                }
                else
                {
                    res.Add(MyTools.UnifyProvinceName(item));
                }
            }
            return res;
        }

        private static List<string> SplitSmallAccountOtherPlatRegionsToList(string region)
        {
            // The leading '|' lets the first entry match the same "|name(" pattern as the later
            // entries.
            region = "|" + region;
            //1转半角、2将中文|符换为英文、3将中文（）换为英文()、4中文符转英文
            //|云南(昆明市)|广东|四川省(雅安市)                   is 云南(昆明市) 广东 四川省(雅安市)
            //广东省
            //河北省(保定市|唐山市)
            region = MyConvert.ConvertToEn(MyConvert.ConvertFullToHalf(region));
            Regex regexSingleCity = new Regex(@"\|[^|()]*[\u4e00-\u9fa5]+\(");
            Regex regex = new Regex(@"\([^()]*\)");
            Match matcher;
            // Loops until no "|name(" prefix is left. Each pass shortens the string by at least
            // the name, so the loop always ends.
            while (!string.IsNullOrEmpty((matcher = regexSingleCity.Match(region)).Value))
            {
                // Removes everything between the leading '|' and the final '(' of the match, so
                // "|四川省(" becomes "|(". The province name in front of a city list is dropped and
                // only the bracketed cities are kept.
                region = region.Remove(matcher.Index + 1, matcher.Value.Length - 2);
            }
            List<string> res = new List<string>();
            // Takes out each innermost "(...)" group, splits it on '|' into city names, and
            // removes the group. Whatever is left afterwards is the list of bare provinces.
            while (!string.IsNullOrEmpty((matcher = regex.Match(region)).Value))
            {
                var list1 = new List<string>(matcher.Value.Trim('(').Trim(')').Trim().Split('|'));
                res.AddRange(list1);
                //刷新region，删除已经添加的市
                region = region.Remove(matcher.Index, matcher.Value.Length);
            }
            //市整理
            for (int i = 0; i < res.Count; i++)
            {
                res[i] = RegionService.UnifyOtherPlatCityName(res[i]);
            }
            // The remaining text holds only '|'-separated provinces. Empty pieces from the leading
            // '|' or from the removed groups are dropped.
            var list = new List<string>(region.Split('|'));
            list.RemoveAll(k => string.IsNullOrEmpty(k));
            list = list.ConvertAll(r => MyTools.UnifyProvinceName(r));
            res.AddRange(list);
            return res;
        }

        /// <summary>
        /// 格式化小号筛选范围
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static string FormalizeSmallAccountRegions(List<string> input)
        {
            var provinceCityStrDic = RegionService.GetProvinceStrCityStrDic();
            var regionCodeDic = RegionService.getRegionsCodeDic();
            List<string> res = new List<string>();
            // A province that has a city list is expanded into all of its cities. A province with
            // no cities, or a lone city, is kept only if the code map knows it. Unknown names are
            // dropped without notice, and duplicates are not removed.
            input.ForEach(cityorprovince =>
                {
                    if (provinceCityStrDic.ContainsKey(cityorprovince))
                    {
                        if (provinceCityStrDic[cityorprovince].Count == 0)
                        {
                            if (regionCodeDic.ContainsKey(cityorprovince))
                            {
                                res.Add(cityorprovince);
                            }
                        }
                        else
                        {
                            res.AddRange(provinceCityStrDic[cityorprovince]);
                        }
                    }
                    else
                    {
                        if (regionCodeDic.ContainsKey(cityorprovince))
                        {
                            res.Add(cityorprovince);
                        }
                    }
                });
            // When nothing is recognised the result is an empty string rather than a list of
            // names.
            if (res.Count == 0)
            {
                return string.Empty;
            }
            return string.Join(",", res.ToArray());
        }

        public static string PreProcessSmallAccountRegions(string strRegions)
        {
            return FormalizeSmallAccountRegions(SplitSmallAccountRegionsToList(strRegions));
        }
        public static string PreProcessSmallAccountOtherPlatRegions(string strRegions)
        {
            // The other platform's "all regions" marker is mapped to this tool's own wording
            // before any parsing, so the text is never split into regions.
            if (strRegions.Trim() == "全部区域")
            {
                return "所有地区";
            }
            return FormalizeSmallAccountRegions(SplitSmallAccountOtherPlatRegionsToList(strRegions));
        }
        #endregion

        #region 筛选框模板
        /// <summary>
        /// When FilterTemplate is null, no search type has template filters, and callers get a new
        /// empty list.
        /// </summary>
        public static Bll.Filter.FilterTemplate FilterTemplate { get; set; }
        public static bool HasFilterTemplate()
        {
            return FilterTemplate != null;
        }
        public static bool HasSpecialSearchTypeFilterTemplate(RENNOTIA.Model.EMAdvanceSearchType searchType)
        {
            if (FilterTemplate == null)
            {
                return false;
            }
            return FilterTemplate.FilterDicBySearchType.ContainsKey(searchType);
        }
        public static List<BaseFilter> GetSpecialSearchTypeFilters(RENNOTIA.Model.EMAdvanceSearchType searchType)
        {
            return HasSpecialSearchTypeFilterTemplate(searchType) ? FilterTemplate.FilterDicBySearchType[searchType] : new List<BaseFilter>();
        }
        public static void ClearFilterTemplate()
        {
            FilterTemplate = null;
        }
        #endregion

        #region 方面载体

        public static RENNOTIA.Model.MAccountState GetAccountState()
        {
            // Throws if CurrentAccount has not been set.
            return new RENNOTIA.Model.MAccountState(CurrentAccount.AccountID, CurrentAdType);
        }
        #endregion

        #region 数据库连接
        public static DBKey GetDBKey()
        {
            // The database key combines the current user's account id with the currently selected
            // ad type. Changing CurrentAdType therefore switches databases.
            return new DBKey() { Type = DBType.AccountId, AdType = RENNOTIA.Bll.BAccount.CurrentAdType, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public static DBKey GetDBKey(long accountId)
        {
            return new DBKey() { Type = DBType.AccountId, AdType = RENNOTIA.Bll.BAccount.CurrentAdType, Key = accountId.ToString() };
        }
        #endregion

        #region api

        public static MyAuthHeader GetAuthHeader()
        {
            return new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser), RENNOTIA.Bll.BAccount.CurrentAdType);
        }
        public static MyAuthHeader GetAuthHeader(MUser user)
        {
            return new MyAuthHeader(BUser.LoginUserDicsGet(user), RENNOTIA.Bll.BAccount.CurrentAdType);
        }
        #endregion
    }
}
