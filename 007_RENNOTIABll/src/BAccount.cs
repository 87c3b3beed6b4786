/*
 * Holds process-wide account session state (the current account, a two-hour login window,
 * small-account permission maps, cached colour tags and the active ad type) and the account
 * persistence operations built on Setting.iAccount. Login goes through the role-taking Insert: it
 * creates or updates the local user by account name, links the account to that user's uuid, stores
 * the account on first sight and sets BUser.CurrentUser. Several other members key their state off
 * BUser.CurrentUser.AccountID, so that login must come first. Writes that change account figures
 * (report, balance, Excel import, restore) repeat the update against a DBKey for every
 * MelrorixAdTypes value, so every platform's database gets the same values. Small-account region
 * text is split into province and city names, normalised and expanded into a comma-joined list of
 * names that have region codes.
 */
using MyTools = RENNOTIA.Common.MyTools;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalInterface;
using System.Data.SQLite;
using RENNOTIA.Common;
using System.Data;
using System.Configuration;
using RENNOTIA.Model.ModelService;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model.Common;
using RENNOTIA.Log;
using System.Text.RegularExpressions;

namespace RENNOTIA.Bll
{
    public partial class BAccount
    {
        /// <summary>
        /// Maps an account id to its small-account permissions, each permission type name to
        /// whether it is allowed. AddSmallAccount fills it and IsSmallAccountOrFullAccount reads
        /// it; an account with no entry gets false for every type.
        /// </summary>
        private static Dictionary<long, Dictionary<string, bool>> _smallAccountsDic = new Dictionary<long, Dictionary<string, bool>>();

        private static MAccount currentAccount;
        /// <summary>
        /// 当前账户
        /// </summary>
        public static MAccount CurrentAccount
        {
            get { return currentAccount; }
            set
            {
                // Filters are cleared only when switching from one non-null account to another
                // with a different AccountID. Setting null, setting the first account, or
                // reassigning the same id keeps all list filters.
                if (currentAccount != null)
                {
                    if (value != null)
                    {
                        if (currentAccount.AccountID != value.AccountID)
                        {
                            ClearAllFilters();
                        }
                    }
                }
                currentAccount = value;
            }
        }

        /// <summary>
        /// 防止 过但未操作在试图连接 间隔2小时后重新登录
        /// </summary>
        private static DateTime alreadyLoginTime = DateTime.MinValue;

        /// <summary>
        /// Stamps the moment HasLogined measures its two-hour window from; ForgetUserLogin resets
        /// it to DateTime.MinValue, which HasLogined treats as never logged in.
        /// </summary>
        public static void RememberCurrentUserLogin()
        {
            alreadyLoginTime = DateTime.Now;
        }

        public static void ForgetUserLogin()
        {
            alreadyLoginTime = DateTime.MinValue;
        }

        /// <summary>
        /// 是否已登陆
        /// </summary>
        /// <returns></returns>
        public static bool HasLogined()
        {
            // Example: remembered at 10:00, the check is true through 12:00 (the bound is
            // inclusive) and false at 12:01. MinValue short-circuits to false before any
            // subtraction.
            return alreadyLoginTime == DateTime.MinValue ? false : (DateTime.Now - alreadyLoginTime).TotalHours <= 2;
        }

        public static void AddSmallAccount(string accountId, Dictionary<string, bool> saTypeList)
        {
            long accId = 0;
            // TryParse leaves accId at 0 on a null, empty or non-numeric string, so those ids and
            // any id at or below zero are ignored without error.
            long.TryParse(accountId,out accId);
            if (accId <= 0)
            {
                return;
            }
            // An existing entry is replaced, so the latest permission map for an account always
            // wins.
            if (_smallAccountsDic.ContainsKey(accId))
            {
                _smallAccountsDic.Remove(accId);
            }
            _smallAccountsDic.Add(accId, saTypeList);
        }

        /// <summary>
        /// Colour-tag cache keyed by the current user's AccountID. GetColorTags and GetColorTag
        /// fill it from BOther on a miss, and RefreshByAccountId overwrites it.
        /// </summary>
        private static Dictionary<long, List<MColorTag>> colorTagDic = new Dictionary<long, List<MColorTag>>();
        /// <summary>
        /// 刷新颜色标签
        /// </summary>
        /// <param name="mColors">颜色标签列表</param>
        public static void RefreshByAccountId(List<MColorTag> mColors)
        {
            if (mColors == null)
                return;
            // A null list leaves the cache untouched; otherwise the current user's entry is
            // replaced outright, so later reads skip BOther. BUser.CurrentUser must be set, as it
            // is dereferenced.
            colorTagDic[BUser.CurrentUser.AccountID] = mColors;
        }

        /// <summary>
        /// 获取颜色标签列表
        /// </summary>
        /// <returns></returns>
        public static List<MColorTag> GetColorTags(DBKey adbkey, int type)
        {
            // The cache is keyed by the current user, not by adbkey, so adbkey only matters for
            // the first load for that user.
            if (!colorTagDic.ContainsKey(BUser.CurrentUser.AccountID))
            {
                List<MColorTag> mColors = BOther.GetColorTags(adbkey);
                colorTagDic[BUser.CurrentUser.AccountID] = mColors;
            }
            // Keeps tags of the requested type in a new list sorted ascending by tagValue, so the
            // cached list keeps its own order.
            List<MColorTag> retColors = colorTagDic[BUser.CurrentUser.AccountID]
                                    .Where(t => t.ColorType == type)
                                    .OrderBy(c => c.tagValue)
                                    .ToList();
            if (retColors.Count == 0)
            {
                return retColors;
            }
            else
            {
                // The lowest tagValue is rotated to the end: values 0, 1, 2 come back as 1, 2, 0.
                // A single tag comes back unchanged.
                MColorTag item = retColors[0];
                retColors.RemoveAt(0);
                retColors.Add(item);

                return retColors;
            }
        }

        /// <summary>
        /// 获取颜色标签
        /// </summary>
        /// <returns></returns>
        public static MColorTag GetColorTag(DBKey adbkey, int type,int value)
        {
            if (!colorTagDic.ContainsKey(BUser.CurrentUser.AccountID))
            {
                List<MColorTag> mColors = BOther.GetColorTags(adbkey);
                colorTagDic[BUser.CurrentUser.AccountID] = mColors;
            }
            // Returns null when no tag of that type has that value.
            return colorTagDic[BUser.CurrentUser.AccountID].FirstOrDefault(t => t.ColorType == type && t.tagValue == value);
        }

        private static MelrorixAdTypes currentAdType = MelrorixAdTypes.PCType;

        /// <summary>
        /// Starts as PCType. The setter pushes a new value to the service layer and the connection
        /// manager before storing it here, so all three hold the same ad type afterwards.
        /// </summary>
        public static MelrorixAdTypes CurrentAdType
        {
            get
            {
                return currentAdType;
            }
            set
            {
                RENNOTIA.API.Melrorix.Servers.ServiceBase.CurrentAdType = value;
                ManagerConnection.CurrentAdType = value;

                currentAdType = value;
            }
        }

        public static bool IsSmallAccountOrFullAccount(long acccountId,string type)
        {
            // True when the account is registered and the type is either absent from its map or
            // mapped to true; an unregistered account is false. Example: a map of {region_city:
            // false} gives false for region_city and true for any other type.
            return _smallAccountsDic.ContainsKey(acccountId) &&
                   (!_smallAccountsDic[acccountId].ContainsKey(type) ||
                   (_smallAccountsDic[acccountId].ContainsKey(type) && _smallAccountsDic[acccountId][type]));
        }

        public static bool IsSmallAccountOrFullAccount(string type)
        {
            // Uses the current user's AccountID, so BUser.CurrentUser must be set.
            return IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, type);
        }

        public static string GetLocalPath(string name)
        {
            if (BUser.CurrentUser != null)
            {
                // Builds "AccountID\name" for the current user and lets MyPicUtils resolve it;
                // account 12 with "a.png" becomes "12\a.png". With no current user the result is
                // an empty string.
                string path = string.Format("{0}\\{1}", BUser.CurrentUser.AccountID, name);
                return MyPicUtils.GetLocalPath(path);
            }
            return string.Empty;
        }

        public static string GetLocalPath(DBKey adbkey, string name)
        {
            if (adbkey != null && !string.IsNullOrEmpty(adbkey.Key))
            {
                // Same layout as the overload above, but keyed by adbkey.Key; a null key or empty
                // Key yields an empty string.
                string path = string.Format("{0}\\{1}", adbkey.Key, name);
                return MyPicUtils.GetLocalPath(path);
            }
            return string.Empty;
        }

        #region

        /// <summary>
        /// Resets every list's filters and disables filtering, then drops the selected plan and
        /// group, so no selection made under one account carries over to another. The
        /// CurrentAccount setter calls this on an account switch.
        /// </summary>
        public static void ClearAllFilters()
        {
            //关键词
            BKeyWord.CurrentFilters.Clear();
            BKeyWord.FilterEnabled = false;
            //创意
            BIdea.CurrentFilters.Clear();
            BIdea.FilterEnabled = false;
            BExtraidea.CurrentFilters.Clear();
            BExtraidea.FilterEnabled = false;
            //部署
            BGroup.CurrentFilters.Clear();
            BGroup.FilterEnabled = false;
            BPlan.CurrentFilters.Clear();
            BPlan.FilterEnabled = false;
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            //皇冠
            BSuperCrownidea.CurrentFilters.Clear();
            BSuperCrownidea.FilterEnabled = false;
            //输入文案
            BInputStyle.CurrentFilters.Clear();
            BInputStyle.FilterEnabled = false;

            BInputStyleBind.CurrentFilters.Clear();
            BInputStyleBind.FilterEnabled = false;
        }

        #endregion

        #region 账户(MAccount) 预算  限定地区

        /// <summary>
        /// 结构账户信息 返回MUser登陆用户
        /// </summary>
        /// <returns></returns>
        public static MUser Insert(DBKey key, MAccount model, MelrorixEnum.MyRole role,string agentname, bool rememberPasword, string password, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null account yields null, and no user is created or changed.
            if (model == null)
            {
                return null;
            }
            // The local user is looked up by account name, so a returning login updates the stored
            // user instead of adding a second one.
            MUser modeluser;
            //判断用户是否登录过
            MUser users = BUser.GetUserByName(model.AccountName);
            // First login under this name: a new user gets a fresh Useruuid and a login count of
            // zero. It is inserted, then replaces any same-named entry in the login list.
            if (users == null)
            {
                //插入
                modeluser = new MUser();
                modeluser.AgentName = agentname;//代理商
                modeluser.AccountID = model.AccountID;
                modeluser.Company = model.Company;
                modeluser.CreateTime = DateTime.Now;
                modeluser.LoginNumber = 0;
                modeluser.LoginTime = DateTime.Now;
                modeluser.Name = model.AccountName;
                modeluser.PlatformType = (short)MelrorixEnum.PlatformType.鼠标推广类;
                modeluser.Role = role;
                modeluser.Use = MelrorixEnum.UseType.常用;
                modeluser.UserType = model.Type;
                modeluser.RememberPassword = rememberPasword;
                modeluser.Password = password;
                modeluser.Useruuid = RENNOTIA.DalSqlite.Common.MyTools.NewGuid();
                BUser.Insert(modeluser, null);
                //添加到登陆列表
                BUser.LoginUserDics.Remove(modeluser.Name);
                BUser.LoginUserDicsAdd(modeluser);
            }
            else
            {
                //设置 参数
                modeluser = users;

                // An existing user that has an account id but was marked deleted is reactivated to
                // 常用 on login.
                if (modeluser.AccountID != 0 && modeluser.Use == MelrorixEnum.UseType.已删除)
                    modeluser.Use = MelrorixEnum.UseType.常用;
                // A user stored without an account id is also reactivated when the incoming
                // account has a positive id.
                if (modeluser.AccountID == 0 && model.AccountID > 0)
                {
                    modeluser.Useruuid = users.Useruuid;
                    modeluser.AccountID = model.AccountID;
                    modeluser.Use = MelrorixEnum.UseType.常用;
                }
                modeluser.AgentName = agentname;//代理商
                modeluser.AccountID = model.AccountID;
                modeluser.Company = model.Company;
                modeluser.LoginTime = DateTime.Now;
                modeluser.PlatformType = (short)MelrorixEnum.PlatformType.鼠标推广类;
                modeluser.Role = role;
                modeluser.UserType = model.Type;
                modeluser.Name = model.AccountName;
                modeluser.RememberPassword = rememberPasword;
                modeluser.Password = password;
                //执行update操作
                BUser.Update(modeluser, null);

                // The account carries its user's uuid as Accountuuid; this is the link between the
                // two records.
                model.Accountuuid = users.Useruuid;

                // Removing first lets LoginUserDicsAdd hold the freshly updated user under its
                // current name.
                if (BUser.LoginUserDics.ContainsKey(modeluser.Name))
                {
                    BUser.LoginUserDics.Remove(modeluser.Name);
                }
                BUser.LoginUserDicsAdd(modeluser);
            }
            // An empty uuid means the account cannot be linked to a user. The login is logged as
            // failed and null is returned; the account is not stored and CurrentUser keeps its old
            // value.
            if (string.IsNullOrEmpty(modeluser.Useruuid))
            {
                MyLog.Bll.Print.Error("用户添加失败");
                return null;
            }
            else
            {
                //判断账户是否已经登录过
                SqlWhere swWhere = new SqlWhere()
                {
                    ColumnName = EAccount.AccountID.ToString(),
                    Search = SearchSign.等于,
                    Value = model.AccountID
                };

                // Looks up the account only in the database the caller's key selects; a miss leads
                // to the first-login writes below.
                List<MAccount> accounts = Setting.iAccount
                    .GetList(key, new List<SqlWhere> { swWhere }
                    , null, null, null, default(EAccount));

                if (accounts != null && accounts.Count > 0) //存在账户记录（更新账户关联的用户Id  accountId）
                {
                    //（用第一方案更新账户关联的用户Id，理由方案 账户的uuid uuid在修改后，账户的其他数据都需要验证修改 此方案暂时可行）
                    model.Accountuuid = modeluser.Useruuid;
                }
                else
                {
                    //修改了账户信息的user字段，所以再次赋值给上一级变量
                    model.Accountuuid = modeluser.Useruuid;
                    // A first login writes the account into the database of each platform, so that
                    // each has its own copy (every other ad type names one of the two, and a second
                    // insert of the account into one fails).
                    foreach (int item in new[] { MelrorixAdTypes.Web, MelrorixAdTypes.InPut })
                    {
                        // Each platform gets its own DBKey with the caller's Type and Key, so only
                        // AdType differs; the same model and callback go to both inserts.
                        DBKey dbKey = new DBKey();
                        dbKey.Type = key.Type;
                        dbKey.Key = key.Key;
                        dbKey.AdType = (MelrorixAdTypes)item;
                        Setting.iAccount.Insert(dbKey, new List<MAccount>() { model }, InsertAsyncCallbackEvent);
                    }
                    //如果是小号账户登录更新一下小号权限
                    BUser.GetSmallAcount(model.AccountID);
                }

                //刚登录成功将user 更新到 last账户
                BUser.CurrentUser = modeluser;
                // BUser.CurrentUser is set only on this success path, after the account is stored,
                // and the same user object is returned.
                return modeluser;
            }
        }

        /// <summary>
        /// Upsert for a single database: a stored record with the same AccountID is updated, and
        /// otherwise the model is inserted and small-account permissions are refreshed. Unlike the
        /// login overload, it writes only to the key's database.
        /// </summary>
        public static void Insert(DBKey key, MAccount model, AsyncCallback InsertAsyncCallbackEvent)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EAccount.AccountID.ToString(),
                Search = SearchSign.等于,
                Value = model.AccountID
            };
            List<MAccount> accounts = Setting.iAccount
                .GetList(key, new List<SqlWhere> { where }, null, null, null, default(EAccount));
            if (accounts != null && accounts.Count > 0) //存在账户记录（update账户）
            {
                // Copying the stored uuid means the updated record keeps the Accountuuid it
                // already had, whatever the caller's model carried.
                model.Accountuuid = accounts[0].Accountuuid;
                Setting.iAccount.Update(key, new List<MAccount>() { model }, InsertAsyncCallbackEvent);
            }
            else
            {
                Setting.iAccount.Insert(key, new List<MAccount>() { model }, InsertAsyncCallbackEvent);
                //如果是小号账户登录更新一下小号权限
                BUser.GetSmallAcount(model.AccountID);
            }
        }

        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static void Update(DBKey key, MAccount model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // Thin wrappers over the data layer; the callback is passed through unchanged.
            Setting.iAccount.Update(key, new List<MAccount>() { model }, UpdateAsyncCallbackEvnet);
        }

        public static void Update(DBKey key, List<MAccount> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iAccount.Update(key, list, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static void Delete(DBKey key, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            Setting.iAccount.Delete(key, null, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 获取账户
        /// </summary>
        /// <param name="key"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static MAccount GetAccountByAccountId(DBKey key, long accountId)
        {
            //初始化查询
            SqlWhere swWhere = new SqlWhere()
            {
                ColumnName = EAccount.AccountID.ToString(),
                Search = SearchSign.等于,
                Value = accountId
            };
            //直接调用接口
            List<MAccount> list = Setting.iAccount
                .GetList(key, new List<SqlWhere> { swWhere }, null, null,null);
            // The caller's key is tried first. On a miss every MelrorixAdTypes value is tried in
            // enum order with the same Type and Key, and the first hit is returned; null means no
            // platform database holds the id.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                foreach (int item in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    DBKey dbKey = new DBKey();
                    dbKey.Type = key.Type;
                    dbKey.Key = key.Key;
                    dbKey.AdType = (MelrorixAdTypes)item;
                    list = Setting.iAccount
                        .GetList(dbKey, new List<SqlWhere> { swWhere }, null, null,null);
                    if (list != null && list.Count > 0)
                    {
                        return list[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 昨天账户数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="report"></param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            // Each report row's figures are copied onto the stored account for its AccountID, so
            // the list holds full account records rather than bare report values.
            List<MAccount> list = new List<MAccount>();
            foreach (MReportDay mrd in report)
            {
                MAccount ma = GetAccountByAccountId(key, mrd.AccountID);
                ma.RClick = mrd.RClick;
                ma.RCost = mrd.RCost;
                ma.RCpc = mrd.RCpc;
                ma.RCtr = mrd.RCtr;
                ma.RImpression = mrd.RImpression;
                ma.RTs = mrd.RTs;
                ma.RKeyCount = mrd.RKeyCount;
                ma.RAvgRank = mrd.RAvgRank;
                list.Add(ma);
            }

            // The same list is written to the database of every ad type, so each platform's copy
            // carries the same report figures.
            foreach (int item in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                Update(new DBKey()
                {
                    Type = key.Type,
                    Key = key.Key,
                    AdType = (MelrorixAdTypes)item
                }, list, null);
            }
        }

        /// <summary>
        /// 更新账户余额
        /// </summary>
        /// <param name="key"></param>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static void UpdateBalance(DBKey key, MAccount acc)
        {
            List<MAccount> list = new List<MAccount>();
            list.Add(acc);

            // Like UpdateReport, the single account is written to every ad type's database, with
            // no callback.
            foreach (int item in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                Update(new DBKey()
                {
                    Type = key.Type,
                    Key = key.Key,
                    AdType = (MelrorixAdTypes)item
                }, list, null);
            }
        }

        /// <summary>
        /// 获取账户小号类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static List<MAccount> GetSmallAccount(DBKey key, SqlWhere where)
        {
            // Applies the caller's one condition and passes EAccount.SmallAccount as the last
            // argument of GetList.
            return Setting.iAccount.GetList(key, new List<SqlWhere>() { where }, null, null, null, EAccount.SmallAccount);
        }

        /// <summary>
        /// 更新账户小号类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="strSmallAccount"></param>
        public static void UpdateSmallAccount(DBKey key, string strSmallAccount)
        {
            // key.Key is bound as the AccountId, so this key must name the account; a null value
            // is stored as an empty string. Both values are bound as parameters, not spliced into
            // the SQL.
            string strSql = "Update Account Set SmallAccount=@SmallAccount Where AccountId=@AccountId ";
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@SmallAccount", strSmallAccount ?? string.Empty),
                new SQLiteParameter("@AccountId", key.Key)
            };
            RENNOTIA.DalSqlite.Common.ManagerSqlite.ExecuteNonQuery(key, strSql, parameters);
        }

        /// <summary>
        /// 更新账户星系指数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="starLevel"></param>
        public static void UpdateStarLevel(DBKey key, int starLevel)
        {
            // Same pattern as UpdateSmallAccount, again matching rows on key.Key.
            string strSql = "Update Account Set StarLevel=@StarLevel Where AccountId=@AccountId ";
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@StarLevel", starLevel),
                new SQLiteParameter("@AccountId", key.Key)
            };
            RENNOTIA.DalSqlite.Common.ManagerSqlite.ExecuteNonQuery(key, strSql, parameters);
        }

        /// <summary>
        /// 从Excel中加载账户信息,导入并插入数据库
        /// </summary>
        /// <param name="account">账户信息</param>
        /// <param name="liAccounts">从excel读取到的account</param>
        /// <param name="imp"></param>
        /// <returns></returns>
        public static List<ModelImpAccountDTO> ImportAccountFromExcel(DBKey key, ref MAccount account, List<ModelImpAccountDTO> liAccounts, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            bool allImported = true;
            // Null or empty input appends a reason and returns the input as is; imp gets no
            // OpResult in that case.
            if (liAccounts == null || liAccounts.Count < 1)
            {
                imp.FailedReason += "没有账户信息";
                return liAccounts;
            }

            // More than one row marks the overall result as failed, yet every row is still
            // validated and written. Each valid row overwrites the same account's budget and
            // regions, so the last valid row is what stays.
            if (liAccounts.Count > 1)
            {
                allImported = false;
                imp.FailedReason += "只允许填入一行";
            }

            ImportAsyncCallbackEvnetResult res = new ImportAsyncCallbackEvnetResult()
            {
                Totality = liAccounts.Count
            };
            int index = 0;
            foreach (var item in liAccounts)
            {
                // Progress is reported before each row, with a 1-based counter against the total:
                // 1 of 3, 2 of 3, 3 of 3.
                res.CurrentNumber = ++index;
                Import_Callback(new MyAsyncResult(res));


                //1.验证excel每条数据是否合乎格式
                List<string> reasons = new List<string>();
                // The current account's region_city permission is stored on the row before
                // validation, so BAccount.CurrentAccount must be set.
                item.IsSmallAccount = IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "region_city");
                if (!item.InsertValidate(ref reasons))
                {
                    allImported = false;
                    // Reasons from every failing row are appended to imp.FailedReason with no
                    // separator between rows, while each row keeps its own joined reasons.
                    imp.FailedReason += string.Join(";", reasons.ToArray());
                    item.ImportResult = false;
                    item.FailedReason = string.Join(";", reasons.ToArray());
                }
                else
                {
                    //2.将参数赋值给account

                    //赋值Budget
                    account.Budget = string.IsNullOrEmpty(item.Budget) ? 0 : Convert.ToDouble(item.Budget);
                    //赋值Regoin
                    account.Regions = item.RegionID.ToArray();

                    //标记账户为修改状态
                    account.Tag = MelrorixEnum.OnlineType.修改;
                    //3.调用updata接口，插入数据库
                    foreach (int t in Enum.GetValues(typeof(MelrorixAdTypes)))
                    {
                        Update(new DBKey()
                        {
                            Type = key.Type,
                            Key = key.Key,
                            AdType = (MelrorixAdTypes)t
                        }, account, null);
                    }
                    item.ImportResult = true;
                }
            }
            // OpResult is 导入成功 only when exactly one row was given and it passed validation.
            imp.OpResult = allImported ? "导入成功" : "导入失败";
            return liAccounts;
        }

        public static DataTable ConvertDTOToDataTable(List<ModelImpAccountDTO> liAccount)
        {
            // Null input gives null rather than an empty table.
            if (liAccount == null)
            {
                return null;
            }
            DataTable dt = new DataTable("账户");
            dt.Columns.Add("账户预算（选填）", typeof(string));
            dt.Columns.Add("账户投放地区（选填）", typeof(string));


            dt.Columns.Add("导入结果", typeof(string));
            dt.Columns.Add("失败原因", typeof(string));

            foreach (var item in liAccount)
            {
                DataRow row = dt.NewRow();
                // A null Budget becomes an empty cell. Failed rows carry their reason and
                // successful rows get an empty one.
                row["账户预算（选填）"] = item.Budget == null ? "" : item.Budget;
                row["账户投放地区（选填）"] = item.Regions;
                row["导入结果"] = item.ImportResult ? "导入成功" : "导入失败";
                row["失败原因"] = item.ImportResult ? "" : item.FailedReason;
                dt.Rows.Add(row);
            }
            return dt;
        }

        public static List<ModelImpAccountDTO> GetAccountImportDTO(System.Data.DataTable dtAccount)
        {
            List<ModelImpAccountDTO> liAccountItem = new List<ModelImpAccountDTO>();
            // Column 0 is read as the budget and column 1 as the regions. Both are converted to
            // half-width and simplified characters, then passed through ReplaceChar.
            foreach (DataRow item in dtAccount.Rows)
            {
                string regions = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(item[1].ToString())));

                // For a registered small account whose region_city type is allowed, the region
                // text becomes the comma-joined name list from PreProcessSmallAccountRegions.
                // BAccount.CurrentAccount must be set.
                if (IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "region_city"))
                {
                    regions = PreProcessSmallAccountRegions(regions);
                }

                liAccountItem.Add(new ModelImpAccountDTO()
                {
                    Budget = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(item[0].ToString()))),
                    Regions = regions
                });
            }
            return liAccountItem;
        }
        #endregion

        #region 覆盖

        /// <summary>
        /// 覆盖账户
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restoreAccount"></param>
        public static void Restore(DBKey key, List<MAccount> restoreAccount, AsyncCallback Restore_Completed)
        {
            // Each account's tag, budget, regions and excluded IPs return to their backup values,
            // and every column state goes back to 规范.
            foreach (MAccount item in restoreAccount)
            {
                //预算撤销
                if (item.Tag != item.TagBackup)
                {
                    item.Tag = item.TagBackup;
                }

                if (item.Budget != item.BudgetBackup)
                {
                    item.Budget = item.BudgetBackup;
                }

                item.BudgetTag = MelrorixEnum.ColumnState.规范;
                //地域撤销

                if (item.Regions != item.RegionsBackup)
                {
                    // After this assignment Regions and RegionsBackup refer to the same object, so
                    // an in-place change to one later shows in both.
                    item.Regions = item.RegionsBackup;
                }
                item.RegionsTag = MelrorixEnum.ColumnState.规范;
                //账户屏蔽Ip撤销
                if (item.ExcludeIps != item.ExcludeIpsBackup)
                {
                    item.ExcludeIps = item.ExcludeIpsBackup;
                }

                item.ExcludeIpsTag = MelrorixEnum.ColumnState.规范;
                // Validate is called only after all fields are restored, so LocalState reflects
                // the restored account.
                item.LocalState = AccountValue.Validate(item);
            }

            //最终都将覆盖后的信息扔到数据库。
            foreach (int item in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                // The whole list is written to every ad type's database, and Restore_Completed is
                // handed to each of those Update calls, not just the last.
                Update(new DBKey()
                {
                    Type = key.Type,
                    Key = key.Key,
                    AdType = (MelrorixAdTypes)item
                }, restoreAccount, Restore_Completed);
            }
        }
        #endregion

        #region 小号地域处理

        /// <summary>
        /// 将小号账户的地域信息字符串切分成地域列表
        /// </summary>
        /// <param name="strRegions"></param>
        /// <returns></returns>
        private static List<string> SplitSmallAccountRegionsToList(string strRegions)
        {
            // strRegions must not be null, as it is split directly.
            List<string> list = new List<string>();
            //1)以逗号为分隔符切分
            List<string> listStr = new List<string>(strRegions.Split(','));

            foreach (string item in listStr)
            {
                //2)将每部分分为省和市两部分
                int index = item.IndexOf('(');
                int rightIndex = item.IndexOf(')');
                // A part with brackets contributes only its city names; the province text before
                // '(' is dropped. Example: "A,B(c1;c2)" gives A as a province, then c1 and c2 as
                // cities. For "B(c1;c2)" index is 1 and rightIndex is 7, so Substring(2, 5) yields
                // "c1;c2".
                if (index != -1 && rightIndex != -1)//该部分带有城市,且带有城市的情况下，';'号是小号分隔的，不存在小写字母缩写情况
                {
                    string strCitys = item.Substring(index + 1, rightIndex - 1 - index);//取出城市一段
                    List<string> listCitys = new List<string>(strCitys.Split(';'));//以分号分割城市
                    for (int i = 0; i < listCitys.Count; i++)
                    {
                        //3)规范市的名称
                        listCitys[i] = RENNOTIA.Common.MyTools.UnifyCityName(listCitys[i]);
                    }

                    list.AddRange(listCitys);
                }
                else//不带城市
                {
                    // A part without brackets is taken whole as a province name.
                    list.Add(RENNOTIA.Common.MyTools.UnifyProvinceName(item));
                }
            }

            return list;
        }

        /// <summary>
        /// 将小号账户非三大平台的地域信息字符串切分成地域列表
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        private static List<string> SplitSmallAccountOtherPlatRegionsToList(string region)
        {
            // The leading '|' lets the province pattern, which starts at '|', match the first
            // entry too.
            region = "|" + region;
            region = MyConvert.ConvertToEn(MyConvert.ConvertFullToHalf(region));

            // The province pattern needs a '|', then text without '|' or brackets that ends in at
            // least one CJK character, then '('.
            Regex regexProvince = new Regex("\\|[^\\|\\(\\)]*[\\u4e00-\\u9fa5]+\\(");//匹配省份
            Regex regexCity = new Regex("\\([^\\(\\)]*\\)");//匹配城市
            //先匹配出所有的省份进行替换（替换的作用在于在匹配带城市的全省时不会匹配到其他省份的不带括号的省份名，例如"新疆(1|1);1(2|2)"，
            //最开始第一个1在匹配带城市的省份"新疆(1|1)"的时候如果不做替换会将第二个不带括号的"1"匹配进来）
            Match fp = null;
            while (!string.IsNullOrEmpty((fp = regexProvince.Match(region)).Value))
            {
                // Removes only the province text and keeps the '|' and '(' around it, so
                // "|P(a|b)|Q" becomes "|(a|b)|Q". Each pass removes at least one character, so the
                // loop ends.
                region = region.Remove(fp.Index + 1, fp.Value.Length - 2);
            }
            //赋值完毕，开始切割

            List<string> regionList = new List<string>();

            Match cityMath = null;
            // Each bracket group's content is split on '|' into city names and the group is then
            // removed. For example, "|(a|b)|Q" yields a and b and leaves "||Q".
            while (!string.IsNullOrEmpty((cityMath = regexCity.Match(region)).Value))//没有匹配括号时返回string.Empty，所以这个循环能终止
            {
                //1.根据|切割
                string castCity = cityMath.Value.Trim(new char[] { '(' });
                string cutRight = castCity.Trim(new char[] { ')' }).Trim();
                List<string> cutRightList = new List<string>(cutRight.Split(new char[] { '|' }));
                regionList.AddRange(cutRightList);

                //2.分完之后剔除
                region = region.Remove(cityMath.Index, cityMath.Value.Length);
            }
            //处理地域没有括号的
            for (int i = 0; i < regionList.Count; i++)
            {
                regionList[i] = RegionService.UnifyOtherPlatCityName(regionList[i]);
            }

            // What remains between '|' separators are provinces without cities; empty pieces left
            // by removed groups are dropped. Cities come first in the result, then provinces.
            List<string> provinceList = new List<string>(region.Split('|'));
            provinceList.RemoveAll(k => string.IsNullOrEmpty(k));
            for (int i = 0; i < provinceList.Count; i++)
            {
                provinceList[i] = RENNOTIA.Common.MyTools.UnifyProvinceName(provinceList[i]);
            }
            regionList.AddRange(provinceList);
            return regionList;
        }

        /// <summary>
        /// 将小号账户的地域信息整理成新的地域信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static string FormalizeSmallAccountRegions(List<string> input)
        {
            //省字符串以及对应城市的Code映射
            Dictionary<string, List<string>> ProvinceStrCityStrDic = RegionService.GetProvinceStrCityStrDic();
            //省市字符串对应的Code映射
            Dictionary<string, int> RegionCodeDic = RegionService.getRegionsCodeDic();

            List<string> res = new List<string>();

            // A province with cities expands to all its city names. A province with no cities, or
            // any other name, is kept only if it has a region code; anything else is dropped.
            // Duplicates stay: province P with cities c1, c2 plus a separate c1 yields "c1,c2,c1".
            input.ForEach(cityorprovince =>
            {
                if (ProvinceStrCityStrDic.ContainsKey(cityorprovince))
                {
                    if (ProvinceStrCityStrDic[cityorprovince].Count != 0)
                    {

                        res.AddRange(ProvinceStrCityStrDic[cityorprovince]);
                        return;
                    }
                    else if (RegionCodeDic.ContainsKey(cityorprovince))
                    {
                        res.Add(cityorprovince);
                        return;
                    }
                }
                else if (RegionCodeDic.ContainsKey(cityorprovince))
                {
                    res.Add(cityorprovince);
                    return;
                }
            });

            if (res.Count == 0)
            {
                return string.Empty;
            }
            return string.Join(",", res.ToArray());
        }

        /// <summary>
        /// 将小号账户的地域转换成地域的新格式
        /// </summary>
        /// <param name="strRegions"></param>
        /// <returns></returns>
        public static string PreProcessSmallAccountRegions(string strRegions)
        {
            // Chains the comma-and-bracket splitter with FormalizeSmallAccountRegions;
            // GetAccountImportDTO uses it for small-account region text.
            return FormalizeSmallAccountRegions(BAccount.SplitSmallAccountRegionsToList(strRegions));
        }

        public static string PreProcessSmallAccountOtherPlatRegions(string strRegions)
        {
            // The trimmed text 全部区域 maps straight to 所有地区 without splitting; any other text goes
            // through the '|' and bracket splitter.
            if (strRegions.Trim() == "全部区域")//新飓风的全部区域
            {
                return "所有地区";
            }
            else
            {
                return FormalizeSmallAccountRegions(BAccount.SplitSmallAccountOtherPlatRegionsToList(strRegions));
            }
        }

        #endregion

        #region 高级搜索模板筛选

        /// <summary>
        /// Holds the active advanced-search template; null means none, and ClearFilterTemplate sets
        /// it back to null.
        /// </summary>
        public static RENNOTIA.Bll.Filter.FilterTemplate FilterTemplate { get; set; }
        /// <summary>
        /// 判断是否有筛选模板
        /// </summary>
        /// <returns></returns>
        public static bool HasFilterTemplate()
        {
            return FilterTemplate != null;
        }

        /// <summary>
        /// 判断是否有指定类型的筛选模板
        /// </summary>
        /// <param name="searchType"></param>
        /// <returns></returns>
        public static bool HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType searchType)
        {
            if (FilterTemplate == null)
            {
                return false;
            }

            // FilterDicBySearchType groups the filters by search type, and a type without an entry
            // counts as absent.
            return FilterTemplate.FilterDicBySearchType.ContainsKey(searchType);
        }

        /// <summary>
        /// 获取特定类型的筛选条件
        /// </summary>
        /// <param name="searchType"></param>
        /// <returns></returns>
        public static List<RENNOTIA.Bll.Filter.BaseFilter> GetSpecialSearchTypeFilters(EMAdvanceSearchType searchType)
        {
            if (!HasSpecialSearchTypeFilterTemplate(searchType))
            {
                // Callers always get a list: a fresh empty one when the template or the type is
                // missing, otherwise the list stored for that type.
                return new List<RENNOTIA.Bll.Filter.BaseFilter>();
            }

            return FilterTemplate.FilterDicBySearchType[searchType];
        }

        /// <summary>
        /// 清除模板
        /// </summary>
        public static void ClearFilterTemplate()
        {
            FilterTemplate = null;
        }
        #endregion

    }
}
