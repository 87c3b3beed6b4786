/*
 * Keeps the application's account state in static members and wraps queries against the user
 * database. Two name-keyed dictionaries of MUser track logged-in accounts and accounts in the
 * download set, while CurrentUser and CurrentUsers hold the active account and the list loaded
 * from storage. Most reads and writes go through Setting.iUser with the static aDBKey, which
 * starts as the shared "User" database but is replaced by whatever key GetBindingDataIndex
 * receives. Assigning a CurrentUser with no use type or account ID triggers an account-service
 * lookup. The batch Insert reconciles incoming users with stored rows by name before updating and
 * inserting.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.Common.MyTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Net;
using RENNOTIA.BizConstants;

using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.DalInterface;

using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;

using RENNOTIA.API.Melrorix;
namespace RENNOTIA.Bll
{
    /// <summary>
    /// 账户(登陆的账户)管理
    /// </summary>
    public partial class BUser
    {
        #region 登陆的账户
        /// <summary>
        /// 登陆的账户
        /// </summary>
        static Dictionary<String, MUser> loginUserDics = new Dictionary<string, MUser>();

        /// <summary>
        /// 登陆的账户
        /// </summary>
        public static Dictionary<String, MUser> LoginUserDics
        {
            get
            {
                return loginUserDics;
            }
            set
            {
                // The setter accepts null; the add and get helpers below recreate an empty
                // dictionary when they find it null.
                loginUserDics = value;
            }
        }

        /// <summary>
        /// 添加账户到内存
        /// </summary>
        public static void LoginUserDicsAdd(MUser user)
        {
            // The name is the dictionary key, so null users and users without a name are ignored.
            if (user == null || String.IsNullOrEmpty(user.Name))
            {
                return;
            }
            if (LoginUserDics == null)
            {
                LoginUserDics = new Dictionary<string, MUser>();
            }
            // A name already present keeps its first MUser instance; later objects with the same
            // name are not stored, so the cached instance's fields are not refreshed from them.
            if (LoginUserDics.ContainsKey(user.Name))
            {
                return;
            }
            LoginUserDics.Add(user.Name, user);
        }

        /// <summary>
        /// 获取内存中的账户，不存在时添加
        /// </summary>
        public static MUser LoginUserDicsGet(MUser user)
        {
            // Null or nameless input is handed back as is and never cached.
            if (user == null || String.IsNullOrEmpty(user.Name))
            {
                return user;
            }
            if (LoginUserDics == null)
            {
                LoginUserDics = new Dictionary<string, MUser>();
            }
            // A known name returns the cached instance, so callers share one MUser per account
            // name; an unknown one makes the passed object itself the cached instance.
            if (LoginUserDics.ContainsKey(user.Name))
            {
                return LoginUserDics[user.Name];
            }
            LoginUserDics.Add(user.Name, user);
            return user;
        }
        #endregion

        #region 已执行下载的账户
        /// <summary>
        /// 已执行下载的账户
        /// </summary>
        static Dictionary<String, MUser> downUserDics { get; set; }

        /// <summary>
        /// 验证账户 是否已下载
        /// </summary>
        public static bool GetDownUserDics(MUser user)
        {
            // A null dictionary is created here and reports false. Once it exists, user and
            // user.Name must be non-null, because the name is read and looked up directly.
            if (downUserDics == null)
            {
                downUserDics = new Dictionary<string, MUser>();
                return false;
            }
            return downUserDics.ContainsKey(user.Name);
        }

        /// <summary>
        /// 添加账户到下载中心
        /// </summary>
        public static void DownUserDicsAdd(MUser user)
        {
            if (user == null || String.IsNullOrEmpty(user.Name))
            {
                return;
            }
            if (downUserDics == null)
            {
                downUserDics = new Dictionary<string, MUser>();
            }
            // Duplicate names are ignored, as in LoginUserDicsAdd.
            if (downUserDics.ContainsKey(user.Name))
            {
                return;
            }
            downUserDics.Add(user.Name, user);
        }
        /// <summary>
        /// 从下载中心移除账户
        /// </summary>
        public static void DownUserDicsRemove(MUser user)
        {
            if (user == null || String.IsNullOrEmpty(user.Name))
            {
                return;
            }
            // Removing from a missing dictionary or removing an unknown name is a no-op.
            if (downUserDics == null)
            {
                return;
            }
            if (!downUserDics.ContainsKey(user.Name))
            {
                return;
            }
            downUserDics.Remove(user.Name);
        }
        #endregion

        #region 当前账户
        /// <summary>
        /// 当前账户
        /// </summary>
        static MUser currentUser = null;
        #endregion

        #region 当前账户
        /// <summary>
        /// 当前账户
        /// </summary>
        public static MUser CurrentUser
        {
            get
            {
                return currentUser;
            }
            set
            {
                // The value is stored first and replaced afterwards when needed, so a null
                // assignment simply clears the current user.
                currentUser = value;
                if (currentUser != null)
                {
                    // A use type of NA or an AccountID of 0 sends the user through
                    // UpdateAccountByUser, which makes the account-service request. The property
                    // then holds that method's result, which on failure is the same object with
                    // ErrorCode set.
                    if (currentUser.Use == MelrorixEnum.UseType.NA || currentUser.AccountID == 0)
                    {
                        currentUser = UpdateAccountByUser(currentUser);
                    }
                }
            }
        }
        #endregion

        #region 当前数据库连接
        /// <summary>
        /// 临时数据地址
        /// </summary>
        static DBKey aDBKey = new DBKey()
        {
            Type = DBType.User,
            Key = "User",
            // one users database for both platforms
            AdType = MelrorixAdTypes.None
        };
        /// <summary>
        /// 当前数据库连接
        /// </summary>
        public static DBKey CurrentDBKey
        {
            get
            {
                // With no current user there is no account database to address, so callers must
                // check for null.
                if (CurrentUser == null)
                {
                    return null;
                }
                // A new key is built on each read from the account ID as text. For example,
                // AccountID 1024 gives Type Account and Key "1024", the same form
                // UpdateAccountByUser and DeleteAll use.
                return new DBKey()
                {
                    Type = DBType.Account,
                    Key = CurrentUser.AccountID.ToString()
                };
            }
        }
        #endregion

        #region 当前账户列表
        /// <summary>
        /// 当前账户列表
        /// </summary>
        public static List<MUser> CurrentUsers { get; set; }
        #endregion

        #region 根据账户更新账户信息
        /// <summary>
        /// 根据账户更新账户信息
        /// </summary>
        public static MUser UpdateAccountByUser(MUser user)
        {
            // Only the name and company identify the account in the request; GetAccountInfo fills
            // smallAccount through the ref parameter.
            MAccount smallAccount = new MAccount();
            smallAccount.AccountName = user.Name;
            smallAccount.Company = user.Company;

            // Resetting ErrorCode keeps a code from an earlier attempt from surviving a successful
            // call.
            user.ErrorCode = 0;

            MyAuthHeader myAuthHeader = new MyAuthHeader(user);
            myAuthHeader.Password = user.Password;
            RENNOTIA.API.Melrorix.Servers.ServiceAccount serviceAccount = new RENNOTIA.API.Melrorix.Servers.ServiceAccount();
            MyResHeader resHeader = serviceAccount.GetAccountInfo(myAuthHeader, ref smallAccount);
            if (resHeader.IsFail)
            {
                // The default code is -1 with the invalid-credentials message. When the response
                // carries failures, the first failure's code replaces both the code and the logged
                // text. The caller gets back the same user object.
                user.ErrorCode = -1;
                string failuresString = Melrorix.Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (resHeader.failures != null && resHeader.failures.Count > 0)
                {
                    failuresString = "错误编码为：" + resHeader.failures[0].code;
                    user.ErrorCode = (int)resHeader.failures[0].code;
                }
                MyLog.APIMelrorix.Print.Error("获取账户信息失败：" + failuresString);
                return user;
            }
            else
            {
                if (smallAccount == null)
                {
                    // A successful response without an account yields code 3 and the unchanged
                    // input user.
                    user.ErrorCode = 3;
                    return user;
                }
                else
                {

                    // The account is stored under its own account-ID database key. The role, agent
                    // name and password come from the incoming user, and BAccount.Insert's result
                    // becomes the returned user.
                    return BAccount.Insert(new RENNOTIA.Model.DBKey()
                    {
                        Type = DBType.Account,
                        Key = smallAccount.AccountID.ToString()
                    },
                    smallAccount,
                    user.Role, user.AgentName, false, user.Password, null);
                }
            }
        }
        #endregion

        #region 从SG.Users读取信息
        /// <summary>
        /// 从SG.Users读取信息
        /// </summary>
        public static List<MUser> LoadingUsers()
        {
            // Matches Use values Work, Slave and NA, each passed as its integer converted to a
            // string, and orders oldest first by CreateTime.
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.Use.ToString(),
                    Search = SearchSign.IN,
                    Value=new string[] { 
                        RENNOTIA.Common.MyTools.MyToInt32(MelrorixEnum.UseType.Work).ToString(), 
                        RENNOTIA.Common.MyTools.MyToInt32(MelrorixEnum.UseType.Slave).ToString(),
                        RENNOTIA.Common.MyTools.MyToInt32(MelrorixEnum.UseType.NA).ToString()
                    }
                }
            };
            List<SqlSort> sorts = new List<SqlSort> { 
                new SqlSort
                {
                    ColumnName=EUser.CreateTime.ToString(),
                    Order=Order.ASC
                }
            };
            // The result replaces CurrentUsers, and every loaded user is offered to the login
            // dictionary. Because that add skips known names, users cached earlier keep their
            // existing instances.
            CurrentUsers = Setting.iUser.GetList(aDBKey, wheres, sorts, null, null);
            if (CurrentUsers != null)
            {
                foreach (MUser modelTemp in CurrentUsers)
                {
                    LoginUserDicsAdd(modelTemp);
                }
            }
            return CurrentUsers;
        }


        public static MUser GetModelUse()
        {
            // Gives the earliest-created user among those GetListUse returns, or null when none
            // match or the query returns null.
            List<MUser> users = GetListUse();
            if (users != null && users.Count > 0)
            {
                return users[0];
            }
            return null;
        }
        public static List<MUser> GetListUse()
        {
            // Filters on the literal Use values 1 and 2, unlike LoadingUsers, which derives its
            // values from the enum.
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.Use.ToString(),
                    Search = SearchSign.IN,
                    Value=new object[] { 
                        1, 
                        2 
                    }
                }
            };
            List<SqlSort> sorts = new List<SqlSort>();
            SqlSort sort = new SqlSort
            {
                ColumnName = EUser.CreateTime.ToString(),
                Order = Order.ASC
            };
            sorts.Add(sort);

            // Like most queries here, this reads aDBKey, which points elsewhere once
            // GetBindingDataIndex has run.
            return Setting.iUser.GetList(aDBKey, wheres, sorts, null, null);
        }
        #endregion

        #region 绑定源数据
        /// <summary>
        /// 绑定源数据
        /// </summary>
        public static BindingList<MUser> BindingData { get; set; }

        #region 绑定源数据的索引地址
        /// <summary>
        /// 绑定源数据的索引地址
        /// </summary>
        public static Dictionary<String, BindingKey> BindingDataKey = new Dictionary<String, BindingKey>();

        #endregion

        /// <summary>
        /// 绑定源数据的索引地址
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, SqlSort sort)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex User");

            #region 获取数据集
            // Overwrites the shared aDBKey, so every later method in this class that uses aDBKey
            // addresses this key instead of the initial "User" database.
            aDBKey = key;
            List<SqlSort> sorts = new List<SqlSort>();
            if (sort != null)
            {
                sorts.Add(sort);
            }
            // All rows are loaded without a filter, ordered by the optional sort; a null sort
            // leaves the list of sorts empty.
            BindingData = Setting.iUser.GetBindingList(key, null, sorts, null, null, EUser.Useruuid);
            #endregion

            #region 将数据行与其key绑定
            // The lock only excludes other code that locks the same BindingData instance. The
            // index is replaced with a new dictionary rather than cleared.
            lock (BindingData)
            {
                BindingDataKey = new Dictionary<String, BindingKey>();
                for (int i = 0; i < BindingData.Count; i++)
                {
                    // Each Useruuid maps to its row position; for example, the third row gets
                    // RowIndex 2. A repeated Useruuid makes Add throw, leaving the index partly
                    // built.
                    BindingDataKey.Add(BindingData[i].Useruuid, new BindingKey()
                    {
                        RowIndex = i,
                        State = 0
                    });
                }
            }
            #endregion

            MyLog.Bll.Print.Debug("End GetBindingDataIndex User");
        }
        #endregion

        #region 单一查找
        /// <summary>
        /// 根据账户名获取账户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static MUser GetUserByName(string name)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.Name.ToString(),
                    Search = SearchSign.Equality,
                    Value=name
                }
            };
            List<MUser> list = Setting.iUser.GetList(aDBKey, wheres, null, null, null,
                EUser.Useruuid,
                EUser.AccountID
                );
            // With several rows of the same name, the first returned row is used; no match gives
            // null.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据唯一主键 获取 账户
        /// </summary>
        /// <param name="Useruuid"></param>
        /// <returns></returns>
        public static MUser GetModelByUseruuid(string Useruuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.Useruuid.ToString(),
                    Search = SearchSign.Equality,
                    Value=Useruuid
                }
            };
            // Returns the first row with this Useruuid, or null when there is none.
            List<MUser> list = Setting.iUser.GetList(aDBKey, wheres, null, null, null);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据账户ID获取账户信息
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static MUser GetUserByAccountId(long accountId)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.AccountID.ToString(),
                    Search = SearchSign.Equality,
                    Value=accountId
                }
            };
            // Returns the first row with this AccountID, or null when there is none.
            List<MUser> list = Setting.iUser.GetList(aDBKey, wheres, null, null, null);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据多个账户ID获取账户信息
        /// </summary>
        /// <param name="accountIds"></param>
        /// <returns></returns>
        public static List<MUser> GetUserByAccountIds(List<string> accountIds)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.AccountID.ToString(),
                    Search = SearchSign.IN,
                    Value= accountIds.ToArray()
                }
            };
            List<MUser> list = Setting.iUser.GetList(aDBKey, wheres, null, null, null);
            return list;
        }
        #endregion

        #region 多重查找
        /// <summary>
        /// 根据账户名或公司名获取账户信息
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public static List<MUser> GetList(String text, SqlSort sort)
        {
            // Without a sort, results come back ordered by CreateTime ascending.
            if (sort == null)
            {
                sort = new SqlSort();
                sort.ColumnName = EUser.CreateTime.ToString();
                sort.Order = Order.ASC;
            }
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(sort);

            List<SqlWhere> wheres = new List<SqlWhere>();
            if (!String.IsNullOrEmpty(text))
            {
                wheres.Add(new SqlWhere
                {
                    ColumnName = EUser.Name.ToString(),
                    Search = SearchSign.Like,
                    Value = string.Format("%{0}%", text)
                });
                // The company condition is joined with OR, so a user matches when the text occurs
                // anywhere in either name or company. For example, "abc" becomes the pattern %abc%
                // for both. Empty text adds no condition and returns all users.
                wheres.Add(new SqlWhere
                {
                    ColumnName = EUser.Company.ToString(),
                    Connection = ConnectionSign.OR,
                    Search = SearchSign.Like,
                    Value = string.Format("%{0}%", text)
                });
            }
            return Setting.iUser.GetList(aDBKey, wheres, sorts, null, null);
        }
        #endregion
        #region 创建/插入

        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="model"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        public static void Insert(MUser model, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Unlike the batch overload, this does no name matching against stored rows and leaves
            // the login dictionary untouched.
            Setting.iUser.Insert(aDBKey, new List<MUser>() { model }, InsertAsyncCallbackEvent);
        }
        /// <summary>
        /// 批量插入账户
        /// </summary>
        /// <param name="list"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        public static void Insert(List<MUser> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MUser> insert = new List<MUser>();
            List<MUser> update = new List<MUser>();

            List<string> names = new List<string>();
            Dictionary<string, MUser> pairsList = new Dictionary<string, MUser>();
            foreach (MUser model in list)
            {
                LoginUserDicsAdd(model);
                names.Add(model.Name);
                // pairsList.Add throws on a repeated or null name, so the incoming list must have
                // unique, non-null names.
                pairsList.Add(model.Name, model);
            }

            List<MUser> res_list = GetUsersByNames(names);

            Dictionary<string, MUser> pairs = new Dictionary<string, MUser>();
            foreach (MUser model in res_list)
            {
                // Such rows are not placed in pairs, so their names fall through to the insert
                // branch below and receive a fresh Useruuid.
                if (String.IsNullOrEmpty(model.Company))
                {//如果账户没有执行过下载，则将其账户信息从列表中删除
                    DeleteAll(model.AccountID);
                    Delete(model.AccountID, null);
                }
                else
                {
                    pairs.Add(model.Name, model);
                }
            }
            foreach (string nameTemp in names)
            {
                MUser userTemp = pairsList[nameTemp];
                if (pairs.ContainsKey(nameTemp))
                {
                    MUser user = pairs[nameTemp];
                    // This only fills a missing stored AccountID. For example, stored 0 and
                    // incoming 5001 yields an update row carrying just the Useruuid and AccountID
                    // 5001, while a stored non-zero ID is kept.
                    if (user.AccountID == 0 && userTemp.AccountID > 0)
                    {
                        MUser updateModel = new MUser()
                        {
                            Useruuid = user.Useruuid,
                            AccountID = userTemp.AccountID
                        };
                        update.Add(updateModel);
                    }
                    // The incoming object adopts the stored Useruuid, so it refers to the existing
                    // row.
                    userTemp.Useruuid = user.Useruuid;
                    LoginUserDicsAdd(userTemp);
                }
                else
                {
                    userTemp.Useruuid = RENNOTIA.DalSqlite.Common.MyTools.NewGuid();
                    insert.Add(userTemp);
                    LoginUserDicsAdd(userTemp);
                }
            }
            // Updates are issued before inserts, both against aDBKey and both with the same
            // callback.
            Setting.iUser.Update(aDBKey, update, InsertAsyncCallbackEvent);
            Setting.iUser.Insert(aDBKey, insert, InsertAsyncCallbackEvent);
        }
        /// <summary>
        /// 根据名称获取账户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<MUser> GetUsersByNames(List<string> name)
        {
            // A null list returns an empty list without querying. The requested columns include
            // Company, which the batch Insert inspects.
            if (name == null)
            {
                return new List<MUser>();
            }
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName = EUser.Name.ToString(),
                    Search = SearchSign.BelongTo,
                    Value=name.ToArray()
                }
            };
            return Setting.iUser.GetList(aDBKey, wheres, null, null, null,
                EUser.Useruuid,
                EUser.AccountID,
                EUser.Name,
                EUser.Company
                );
        }

        /// <summary>
        /// 删除账户下所有的数据
        /// </summary>
        /// <param name="accountid"></param>
        public static void DeleteAll(long accountid)
        {
            // Builds the account's own database key, calls BAccount.Delete for it, deletes the
            // folder from BAccount.GetLocalPath, and then drops the database through
            // ManagerConnection. The user row in the user database is removed separately by
            // Delete.
            DBKey key = new DBKey();
            key.Type = DBType.Account;
            key.Key = accountid.ToString();
            BAccount.Delete(key, null);

            MyPicUtils.DeleteFolder(BAccount.GetLocalPath(key, String.Empty));

            ManagerConnection.DeleteDataBase(key);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改账户
        /// </summary>
        /// <param name="model"></param>
        /// <param name="UpdateAsyncCallbackEvnet"></param>
        public static void Update(MUser model, AsyncCallback UpdateAsyncCallbackEvnet = null)
        {
            // Writes through the shared aDBKey, whereas the overload below writes to whatever key
            // the caller passes.
            Setting.iUser.Update(aDBKey, new List<MUser>() { model }, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 批量 修改账户
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvnet"></param>
        public static void Update(DBKey key, List<MUser> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iUser.Update(key, list, UpdateAsyncCallbackEvnet);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 根据账户ID删除账户信息
        /// </summary>
        /// <param name="accountid"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void Delete(long accountid, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName=EUser.AccountID.ToString(),
                    Search=SearchSign.Equality,
                    Value=accountid
                }
            };
            // Every user row with this AccountID is deleted, so rows sharing an ID all go.
            Setting.iUser.Delete(aDBKey, wheres, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据账户GUID删除账户信息
        /// </summary>
        /// <param name="uuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void Delete(List<String> uuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    // uuids must be non-null because ToArray is called on it.
                    ColumnName=EUser.Useruuid.ToString(),
                    Search=SearchSign.BelongTo,
                    Value=uuids.ToArray()
                }
            };
            Setting.iUser.Delete(aDBKey, wheres, DeleteAsyncCallbackEvnet);
        }
        #endregion

        #region 是否存在
        /// <summary>
        /// 判断账户是否已存在，根据账户名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsExistsByName(string name)
        {
            List<SqlWhere> wheres = new List<SqlWhere> { 
                new SqlWhere
                {
                    ColumnName="Name",
                    Search=SearchSign.Equality,
                    Value=name
                }
            };

            // The scalar is converted through its string form, so any result that does not parse
            // as an Int32 counts as not found.
            object count = Setting.iUser.ExecuteScalar(aDBKey, "count(Useruuid)", wheres, null, null, null);
            int count_int = 0;
            return (Int32.TryParse(count.ToString(), out count_int) && count_int > 0);
        }

        #endregion

        #region 小账户
        /// <summary>
        /// 获取小账户信息 由 BUser.GetSmallAccountByIds 代替
        /// </summary>
        /// <param name="accountId"></param>
        public static void GetSmallAcount(long accountId)
        {
            // Sends a single-ID list and discards the boolean result.
            GetSmallAccountByIds(new List<string>() { accountId.ToString() });
        }
        /// <summary>
        /// 获取小账户信息
        /// </summary>
        /// 更改为传输多个账户
        /// <param name="accountIds"></param>
        public static Boolean GetSmallAccountByIds(List<string> accountIds)
        {
            // The IDs are joined with commas onto the configured URL; for example, ["11","12"]
            // appends "11,12".
            string url = MyConfig.UrlGetSampleType + String.Join(",", accountIds);

            DBKey key = new DBKey();
            using (WebClient MyWebClient = new WebClient())
            {
                #region 取消代理
                // A null Proxy makes WebClient connect directly instead of through any default
                // proxy.
                MyWebClient.Proxy = null;
                #endregion
                #region 重写 https证书策略
                // The certificate policy is set before the URL is opened and then downloaded;
                // exceptions from either request are not caught here and reach the caller.
                RENNOTIA.API.Melrorix.Common.CertificateUtils.SetCertificatePolicy();
                #endregion
                //发送请求
                MyWebClient.OpenRead(url).Close();
                //获取响应
                string jsonString = MyWebClient.DownloadString(url);

                key.Type = DBType.Account;

                // An empty body, like an empty or null array below, yields false.
                if (String.IsNullOrEmpty(jsonString))
                {
                    return false;
                }

                // The JSON must be an array whose first element maps each account ID to a
                // string-to-flag object; only element 0 is processed.
                Dictionary<string, Dictionary<string, bool>>[] dtos = MyJson.Deserialize<Dictionary<string, Dictionary<string, bool>>[]>(jsonString);
                if (dtos == null || dtos.Length == 0)
                {
                    return false;
                }

                Dictionary<string, Dictionary<string, bool>> dic = dtos[0];
                foreach (KeyValuePair<string, Dictionary<string, bool>> pair in dic)
                {
                    // Each account is registered through AddSmallAccount. Its flags, serialized
                    // back to JSON, are then written to every MelrorixAdTypes variant of that
                    // account's key, so an enum with three members means three UpdateSmallAccount
                    // calls per account.
                    BAccount.AddSmallAccount(pair.Key, pair.Value);

                    string jsonStringStemp = MyJson.SerializeObject(pair.Value);
                    // key only carries the type and current account ID, and each
                    // UpdateSmallAccount call receives its own new DBKey built from them.
                    key.Key = pair.Key;

                    foreach (MelrorixAdTypes adType in Enum.GetValues(typeof(MelrorixAdTypes)))
                    {
                        BAccount.UpdateSmallAccount(
                            new DBKey()
                            {
                                Type = key.Type,
                                Key = key.Key,
                                AdType = adType
                            }, jsonStringStemp);
                    }
                }
            }
            // true is returned after all entries are processed, including when the first element
            // is an empty object.
            return true;
        }
        #endregion
    }
}
