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
    /// <summary>
    /// Static state for user handling: login and download caches keyed by account name, the current
    /// user, and the trial, rights-limit and star-level caches filled from the ad service.
    /// </summary>
    public class BUser
    {
        #region 公共属性登陆的用户

        /// <summary>
        /// Keyed by account name; the first user added under a name stays, and later adds with the
        /// same name are ignored.
        /// </summary>
        private static Dictionary<string, MUser> loginUserDics = new Dictionary<string, MUser>();

        /// <summary>
        /// 2012-10-08 浏览器登录的用户缓存
        /// 为了多账号权限设置使用，保存搜狗账号，登录用户，company=Useruuid
        /// </summary>
        public static Dictionary<string, MUser> LoginUserDics
        {
            get
            {
                return loginUserDics;
            }
            set
            {
                loginUserDics = value;
            }
        }

        /// <summary>
        /// 将元素增加到静态属性
        /// </summary>
        /// <param name="user"></param>
        public static void LoginUserDicsAdd(MUser user)
        {
            // Users with no name are never cached, because the name is the key.
            if (user == null || string.IsNullOrEmpty(user.Name)) return;
            if (LoginUserDics == null) {
                LoginUserDics = new Dictionary<string, MUser>();
            }

            // Duplicate names keep the entry already present, so a newer object with the same name
            // does not replace it.
            if (LoginUserDics.ContainsKey(user.Name)) {
                return;
            }
            else {
                LoginUserDics.Add(user.Name, user);
            }
        }

        /// <summary>
        /// 从静态变量中获取
        /// </summary>
        /// <param name="user"></param>
        public static MUser LoginUserDicsGet(MUser user)
        {
            // Get-or-add: an unknown name is cached with the given object and that object is
            // returned, so a lookup also fills the cache.
            if (user == null || string.IsNullOrEmpty(user.Name)) return user;
            if (LoginUserDics == null) {
                LoginUserDics = new Dictionary<string, MUser>();
            }
            if (LoginUserDics.ContainsKey(user.Name)) {
                return LoginUserDics[user.Name];
            }
            else {
                LoginUserDics.Add(user.Name, user);
                return user;
            }

        }
        #endregion

        #region 公共属性下载过的用户

        /// <summary>
        /// 2012-11-09 下载过的用户
        /// 为了多账号权限设置使用，保存搜狗账号，登录用户，company=Useruuid
        /// 避免重复下载
        /// </summary>
        private static Dictionary<string, MUser> DownUserDics { get; set; }

        /// <summary>
        /// 从静态变量中获取
        /// </summary>
        /// <param name="user"></param>
        public static bool GetDownUserDics (MUser user)
        {
            // A null dictionary means nothing has been downloaded yet, so it is created and false
            // is returned. A null user here throws on user.Name.
            if (DownUserDics == null) {
                DownUserDics = new Dictionary<string, MUser>();
                return false;
            }
            return DownUserDics.ContainsKey(user.Name);
        }

        /// <summary>
        /// 将元素增加到静态属性
        /// </summary>
        /// <param name="user"></param>
        public static void DownUserDicsAdd(MUser user)
        {
            // Records that this account has been downloaded, so later checks can skip repeat
            // downloads.
            if (user == null || string.IsNullOrEmpty(user.Name)) return;
            if (DownUserDics == null) {
                DownUserDics = new Dictionary<string, MUser>();
            }
            if (DownUserDics.ContainsKey(user.Name)) {
                return;
            }
            else {
                DownUserDics.Add(user.Name, user);
            }
        }

        /// <summary>
        /// 将元素从静态属性中移除
        /// </summary>
        /// <param name="user"></param>
        public static void DownUserDicsRemove(MUser user)
        {
            // Removing an absent name or a null user does nothing, so callers can remove without
            // checking first.
            if (user == null || string.IsNullOrEmpty(user.Name)) return;
            if (DownUserDics == null) return;
            if (!DownUserDics.ContainsKey(user.Name)) return;
            DownUserDics.Remove(user.Name);
        }

        #endregion

        #region 属性

        #region 公共属性当前登录用户
        private static MUser currentUser = null;
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static MUser CurrentUser
        {
            get
            {
                return currentUser;
            }
            // Setting the user may swap in a different object: when its use type is unknown or
            // AccountID is 0, the account is fetched and stored, and the result of that becomes
            // currentUser.
            set
            {
                currentUser = value;
                if (currentUser != null) {
                    //如果账户用途为未知或AccountID为0，则调用接口去获取
                    if (currentUser.Use == MelrorixEnum.UseType.未知 || currentUser.AccountID == 0)
                    {
                        // On failure this returns the same user with ErrorCode set, so callers
                        // must check ErrorCode rather than assume the fetch worked.
                        currentUser = UpdateAccountByUser(currentUser);
                    }
                   
                }
            }
        }

        /// <summary>
        /// 获取当前用户的数据库连接
        /// </summary>
        public static DBKey CurrentDBKey
        {
            get
            {
                // With no current user there is no account database, so null is returned.
                if (CurrentUser == null) return null;
                return BAccount.GetDBKey();
            }
        }

        /// <summary>
        /// 多账号登陆使用的
        /// </summary>
        public static List<MUser> CurrentUsers { get; set; }

        /// <summary>
        /// 将获取的权限账户转换为账户，以账户为当前登录账户
        /// </summary>
        /// <param name="user">当前登录账户</param>
        /// <returns></returns>
        public static RENNOTIA.Model.MUser UpdateAccountByUser(MUser user)
        {
            // Company is copied ahead of the call so the account keeps its Company even when the
            // rights account fails validation.
            MAccount myAccount = new MAccount();
            myAccount.AccountName = user.Name;
            //自己提供这个值为了处理权限账户没有验证成功，的情况
            myAccount.Company = user.Company;
            // ErrorCode is reset so a code from an earlier call does not carry over. -1 means a
            // general failure, a positive service code is taken from the first failure, and 3
            // means no account came back.
            user.ErrorCode = 0;
            MyAuthHeader myAppAuth = BAccount.GetAuthHeader(user);

            MyResHeader reHeader = new ServiceAccount().GetAccountInfo(myAppAuth, ref myAccount);
            if (reHeader.IsFail) {
                user.ErrorCode = -1;
                string msg =AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (reHeader.failures != null && reHeader.failures.Count > 0) {
                    msg = "错误编码为：" + reHeader.failures[0].code;
                    user.ErrorCode = reHeader.failures[0].code;
                }
                MyLog.APIMelrorix.Print.Error("获取账户信息失败：" + msg);
                // Nothing is stored when the call fails; the user goes back as given, with
                // ErrorCode set.
                return user;
            }
            if (myAccount == null) {
                user.ErrorCode = 3;
                return user;
            }
            //入库
            return BAccount.Insert(BAccount.GetDBKey(myAccount.AccountID), myAccount, user.Role, user.AgentName, false, user.Password);
        }

        #endregion


        #region 公共属性绑定数据对象
        /// <summary>
        /// 绑定数据对象
        /// </summary>
        public static BindingList<MUser> BindingData { get; set; }

        #endregion

        #endregion

        #region 公共函数是
        

        /// <summary>
        /// 根据不同获取类型对对象的排序规则获取对象
        /// </summary>
        /// <param name="type">获取类型</param>
        /// <param name="columns">排序列</param>
        /// <returns></returns>
        public static List<MUser> LoadingUsers()
           {
            // Loads users whose use type is rights account, disabled or unknown, newest LogDate
            // first, and also puts each one into the login cache.
            SqlWhere where = new SqlWhere();
            where.ColumnName = EUser.UseType.ToString();
            where.Search = SearchSign.IN;
            where.Value = new string[]{
                            MelrorixEnum.UseType.权限账户.MyToInt32().ToString(), 
                            MelrorixEnum.UseType.禁用.MyToInt32().ToString(),MelrorixEnum.UseType.未知.MyToInt32().ToString()};
            SqlSort orderUp = new SqlSort();
            orderUp.ColumnName = EUser.LogDate.ToString();
            orderUp.Order = Order.Descending;
            // This also replaces CurrentUsers as a side effect, so anything reading CurrentUsers
            // sees this list.
            CurrentUsers = Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where }, new List<SqlSort> { orderUp });
            if (CurrentUsers != null) {
                foreach (var item in CurrentUsers) {
                    BUser.LoginUserDicsAdd(item);
                }
            }
            return CurrentUsers;
        }

        /// <summary>
        /// 根据ＵＳＥＲ的状态获取对应状态的对象
        /// </summary>
        /// <param name="use"></param>
        /// <returns></returns>
        public static MUser GetModelUse()
        {
            // Returns the user with the latest LogDate among use types 1 and 2, or null when there
            // are none.
            List<MUser> list = GetListUse();
            if (list != null && list.Count > 0) {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据ＵＳＥＲ的状态获取对应状态的对象
        /// </summary>
        /// <param name="use"></param>
        /// <returns></returns>
        public static List<MUser> GetListUse()
        {
            SqlWhere where = new SqlWhere();
            where.ColumnName = EUser.UseType.ToString();
            where.Search = SearchSign.IN;
            where.Value = new object[] { 1, 2 };

            List<SqlSort> sortList = new List<SqlSort>();
            SqlSort sort = new SqlSort();
            sort.ColumnName = EUser.LogDate.ToString();
            sort.Order = Order.Descending;
            sortList.Add(sort);

            return Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where }, sortList);
        }

        #region 绑定数据索引
        /// <summary>
        /// 绑定数据索引
        /// </summary>
        /// <param name="key"></param>
        public static void GetBindingDataIndex(DBKey key, SqlSort sort)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex User");
            // Later static queries in this class go through aDBKey, so this call changes the
            // database they all use.
            aDBKey = key;
            List<SqlSort> list = new List<SqlSort>();
            if (sort != null) {
                list.Add(sort);
            }
            BindingData = Setting.iUser.GetBindingList(key, null, list, null, null, EUser.Useruuid);
            // The index is rebuilt under a lock on the binding list, so readers that also lock the
            // list never see a half-built index.
            lock (BindingData) {
                BindingDataKey = new Dictionary<string, BindingKey>();
                for (int i = 0; i < BindingData.Count; i++) {
                    // Add throws if two rows share a Useruuid, so the bound data must have unique
                    // uuids.
                    BindingDataKey.Add(BindingData[i].Useruuid, new BindingKey { RowIndex = i, State = 0 });
                }
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex User");
        }
        #endregion

        /// <summary>
        /// 根据账户账户名获取一个对象
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static MUser GetUserByName(string name)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.Name.ToString();
            where1.Search = SearchSign.Equal;
            where1.Value = name;
            // Only Useruuid, AccountID and UseType are loaded; other fields on the result stay at
            // their defaults.
            List<MUser> list = Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where1 }, null, null, null, EUser.Useruuid, EUser.AccountID, EUser.UseType);
            if (list != null && list.Count > 0) {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据账户账户名获取一个对象
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static MUser GetModelByUseruuid(string Useruuid)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.Useruuid.ToString();
            where1.Search = SearchSign.Equal;
            where1.Value = Useruuid;
            List<MUser> list = Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where1 });
            if (list != null && list.Count > 0) {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据账户Id获取用户
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static MUser GetUserByAccountId(long accountId)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.AccountID.ToString();
            where1.Search = SearchSign.Equal;
            where1.Value = accountId;
            List<MUser> list = Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where1 });
            if (list != null && list.Count > 0) {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据账户Ids获取用户列表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<MUser> GetUserByAccountIds(List<string> accountIds)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.AccountID.ToString();
            where1.Search = SearchSign.IN;
            // An empty id list gives an empty IN list; what it returns depends on the data layer.
            where1.Value = accountIds.ToArray();
            return Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where1 });
        }

        /// <summary>
        /// 根据账户名获取一个账户列表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static List<MUser> GetList(string text, SqlSort sort)
        {
            if (sort == null) {
                sort = new SqlSort();
                sort.ColumnName = EUser.LogDate.ToString();
                sort.Order = Order.Descending;
            }
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(sort);
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Empty text means no filter, so all users are returned in the chosen order.
            if (!String.IsNullOrEmpty(text)) {
                SqlWhere where1 = new SqlWhere();
                where1.ColumnName = EUser.Name.ToString();
                where1.Search = SearchSign.Like;
                where1.Value = string.Format("%{0}%", text);

                //企业名称
                SqlWhere where2 = new SqlWhere();
                where2.ColumnName = EUser.CompanyName.ToString();
                //连接符
                where2.Connection = ConnectionSign.Or;
                where2.Search = SearchSign.Like;
                where2.Value = string.Format("%{0}%", text);

                wheres.Add(where1);
                wheres.Add(where2);
            }
            return Setting.iUser.GetList(aDBKey, wheres, sorts);

        }

        #region 单选插入 批量插入
        /// <summary>
        /// 根据账户名获取一个账户列表
        /// </summary>
        /// <param name="model"></param>
        public static void Insert(MUser model, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iUser.Insert(aDBKey, new List<MUser> { model }, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 根据账户名获取一个账户列表(登录账户分流账户等情况使用)
        /// </summary>
        /// <param name="model"></param>
        public static void Insert(List<MUser> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Batch upsert by account name: names already stored keep their Useruuid and new names
            // get a fresh one. Duplicate names in the input throw on operType.Add.
            List<MUser> insertlist = new List<MUser>();
            List<MUser> uplist = new List<MUser>();
            //本次操作涉及账户名
            List<string> names = new List<string>();
            //本次操作涉及账户字典
            Dictionary<string, MUser> operType = new Dictionary<string, MUser>();
            foreach (var user in list) {
                LoginUserDicsAdd(user);//按照多账户登录修改
                names.Add(user.Name);
                operType.Add(user.Name, user);
            }
            //已入库的
            List<MUser> dilist = GetUsersByNames(names);
            Dictionary<string, MUser> inserttype = new Dictionary<string, MUser>();
            foreach (var user in dilist) {
                // A stored user with no Company has its account data, local folder, database and
                // user row removed. Its name then counts as new and is inserted again.
                if(string.IsNullOrEmpty(user.Company))
                {
                    DeleteAll(user.AccountID);
                    Delete(user.AccountID,null);
                }
                else
                    inserttype.Add(user.Name, user);
            }
            foreach (string name in names) {
               MUser user =operType[name];
               if (inserttype.ContainsKey(name)) {
                    //更新数据
                    MUser dUser = inserttype[name];
                    //针对独立账户禁用 刷新账户的情况特出处理
                    if (dUser.AccountID == 0 && user.AccountID > 0 ) {
                        MUser up = new MUser();
                        up.Useruuid = dUser.Useruuid;
                        up.AccountID = user.AccountID;
                        uplist.Add(up);
                    }
                    // Carrying over the stored uuid keeps the in-memory object tied to its
                    // existing row.
                    user.Useruuid = dUser.Useruuid;
                    // The cache ignores names it already holds, so this does not replace an entry
                    // made by the first loop.
                    BUser.LoginUserDicsAdd(user); //按照用户重新处理 
                }
               else {
                    //插入数据
                    user.Useruuid = DbTools.NewGuid(); ;
                    insertlist.Add(user);
                    BUser.LoginUserDicsAdd(user); //按照用户重新处理 
                }
            }
            // The update runs before the insert; both get the same callback, so it may be called
            // once for each batch.
            Setting.iUser.Update(aDBKey, uplist, InsertAsyncCallbackEvent);
            Setting.iUser.Insert(aDBKey, insertlist, InsertAsyncCallbackEvent);
        }
        #endregion

        /// <summary>
        /// 根据用户名获取一个已经形成的用户信息
        /// </summary>
        /// <param name="name">里面是账户名</param>
        /// <returns></returns>
        public static List<MUser> GetUsersByNames(List<string> name)
        {
            if (name == null) return new List<MUser>();
            //搜狗账户名
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.Name.ToString();
            where1.Search = SearchSign.IN;
            where1.Value = name.ToArray();

            // Loads only uuid, account id, name and company name, which is all the upsert needs. A
            // null list gives an empty list with no query.
            return Setting.iUser.GetList(aDBKey, new List<SqlWhere> { where1 }, null, null, null, EUser.Useruuid, EUser.AccountID, EUser.Name, EUser.CompanyName);
        }

        #region 非绑定数据操作
        /// <summary>
        /// 根据名称删除账户账户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static void DeleteAll(long accountid)
        {
            //删除账户信息
            DBKey key = BAccount.GetDBKey(accountid);
            // Account records are removed first, then the local folder, then the database files,
            // all found from the same key.
            BAccount.Delete(key, null);

            //删除账户连接数据库
            string filePath = BAccount.GetLocalPath(key, string.Empty);
            MyPicUtils.DeleteFolder(filePath);

            //删除数据库文件内容
            ManagerConnection.DeleteDataBase(key);
        }
        #endregion

        #region (修改禁用等)修改业务
        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static void Update(MUser model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iUser.Update(aDBKey, new List<MUser> { model },UpdateAsyncCallbackEvnet);
        }


        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static void Update(DBKey key,List<MUser> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iUser.Update(key,list, UpdateAsyncCallbackEvnet);
        }

        #endregion

        #region 删除

        /// <summary>
        /// 根据名称删除账户账户
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static void Delete(long accountid, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.AccountID.ToString();
            where1.Search = SearchSign.Equal;
            where1.Value = accountid;

            // Removes every user row with this account id, not just one.
            Setting.iUser.Delete(aDBKey, new List<SqlWhere> { where1 }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 批量删除账户
        /// </summary>
        /// <param name="uuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void Delete(List<string> uuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = EUser.Useruuid.ToString();
            where1.Search = SearchSign.IN;
            where1.Value = uuids.ToArray();

            Setting.iUser.Delete(aDBKey, new List<SqlWhere> { where1 }, DeleteAsyncCallbackEvnet);
        }
        #endregion

        #region 是否拥有账户
        /// <summary>
        /// 根据账户名判断是否账户
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool IsExistsByName(string name)
        {
            SqlWhere where = new SqlWhere();
            where.ColumnName = "Name";
            where.Search = SearchSign.Equal;
            where.Value = name;

            // A null scalar would throw on ToString; a value that does not parse as an integer
            // counts as not found.
            Object result = Setting.iUser.ExecuteScalar(aDBKey, "count(Useruuid)", new List<SqlWhere> { where });
            int i = 0;
            if (Int32.TryParse(result.ToString(), out i)) {
                return i > 0;
            }
            return false;
        }
        #endregion
        #endregion

        #region 业务+==使用的

        #region 小流量账户
        /// <summary>
        /// 获取单个小流量账户名单
        /// </summary>
        /// <param name="accountId">帐户Id</param>
        /// <returns></returns>
        public static void GetSmallAcount(long accountId)
        {
            // The bool result is dropped, so callers cannot tell if the fetch failed.
            GetSmallAccountByIds(new List<string> { accountId.ToString() });
        }

        /// <summary>
        ///  根据多个账户Id获取所有账户的SampleType 属于特殊处理
        /// </summary>
        /// <parms name="accountIds">多个账户Id列表</param>
        public static void GetSmallAccountSampleTypes(List<string> accountIds)
        {
            //在每次发送请求之前清空前面发送请求返回的内容，避免获取请求超时或者请求出错时，上次的请求内容影响最后的结果
            foreach (var accountId in accountIds) {
                // Old entries are cleared first so a timeout or error cannot leave the previous
                // answer standing.
                sampleTypeDic.Remove(accountId);
            }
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
                Dictionary<string, Dictionary<string, bool>>[] obj = MyJson.Deserialize<Dictionary<string, Dictionary<string, bool>>[]>(resultJson);
                if (obj == null || obj.Length == 0) {
                    //无真正的返回值
                    return;
                }
                // Only the first element of the returned array is read; any others are ignored. An
                // id the service returns twice throws on Add, which is caught below.
                foreach (var item in obj[0]) {
                    sampleTypeDic.Add(item.Key, item.Value);
                }
               
            }
            catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("加载小流量账户名单GetSmallAccountSampleTypes异常:", ex);
            };

            //对于不再小流量账户名单里的账户，设置值为null，表示从账户接口没有获取到true值或者false值
            foreach (var accountId in accountIds) {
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
            // No entry means no fetch ran for this id, so nothing is done.
            if (!sampleTypeDic.ContainsKey(Id)) {
                //不包含该账户
                return;
            }
            //否则其Value里面的内容为空，或者为一个具体的对象

            Dictionary<string, bool> obj = sampleTypeDic[Id];
            // Each entry is used once; it is removed here so a later call needs a new fetch.
            sampleTypeDic.Remove(Id);
            if (obj != null) {
                BAccount.AddSmallAccount(Id, obj);
                //是小流量账号
                string resultJson = MyJson.SerializeObject(obj);
                //发现只有DBType=Account记录了小流量信息，
                //查询账户状态时只需要查询账户的小流量账户状态，其报表中对应的Account的DBType类型的SmallAccount列是一样的。
                //同时会出现一个问题，第一次添加账户的时候，小流量账户数据库没有新建，修改就会失败，无法添加到小流量账户中
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    BAccount.UpdateSmallAccount(new DBKey { Type = DBType.Account, Key = Id, AdType = (MelrorixAdTypes)i }, resultJson);
                }
            }
            else {
                //不是小流量账户，可能是在获取小流量账户默认列表的时候超时或者其他导致无法获取其结果，需要从账户数据库中查询获取列表
                SqlWhere sqlWhere = new SqlWhere { ColumnName = "AccountID", Search = SearchSign.Equal };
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

        /// <summary>
        /// 根据账户Id列表，获取账户列表的小流量账户信息
        /// </summary>
        /// <param name="accountIds">账户列表</param>
        /// <returns>账户状态标志(返回为空，或者找不到匹配的账号信息含义一样)</returns>
        public static bool GetSmallAccountByIds(List<string> accountIds)
        {
            string url = MyConfig.UrlGetSampleType + string.Join(",", accountIds); ;
            DBKey key = new DBKey();
            // There is no try here, so network or parse errors reach the caller. A null response
            // throws on ToString.
            string resultJson = HttpUtil.Get<object>(url).ToString();
            key.Type = DBType.Account;

            //账户接口server调用失败
            if (string.IsNullOrEmpty(resultJson)) {
                return false;
            }
            //解析返回内容，可能账户Id列表在账户体系中找不到相关的账户，返回类型不对
            Dictionary<string, Dictionary<string, bool>>[] obj =
                MyJson.Deserialize<Dictionary<string, Dictionary<string, bool>>[]>(resultJson);
            if (obj == null || obj.Length == 0) {
                //无返回内容
                return false;
            }
            foreach (var item in obj[0]) {
                // Unlike GetSmallAccountSampleTypes, this writes straight into memory and the
                // databases without going through sampleTypeDic.
                BAccount.AddSmallAccount(item.Key, item.Value);
                //是小流量账号
                string strSmallAccount = MyJson.SerializeObject(item.Value);
                key.Key = item.Key;
                //发现只有DBType=Account记录了小流量信息，
                //查询账户状态时只需要查询账户的小流量账户状态，其报表中对应的Account的DBType类型的SmallAccount列是一样的。
                //同时会出现一个问题，第一次添加账户的时候，小流量账户数据库没有新建，修改就会失败，无法添加到小流量账户中
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    BAccount.UpdateSmallAccount(new DBKey { Type = key.Type, Key = key.Key, AdType = (MelrorixAdTypes)i }, strSmallAccount);
                }
            }
            return true;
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
            // The url has no account ids, so one limits table is returned and shared by every
            // requested account.
            string url = MyConfig.GetAccountLevelLimits;
            //在每次发送请求之前清空前面发送请求返回的内容，避免获取请求超时或者请求出错时，上次的请求内容影响最后的结果
            foreach (var accountId in accountIds) {
                startLevelLimitDic.Remove(accountId);
            }

            try {
                result = HttpUtil.Get<object>(url).ToString();
                if (string.IsNullOrEmpty(result)) {
                    MyLog.DalSqlite.Print.Error("获取StarLevelLimit的详细信息时无返回内容！");
                    return false;
                }
                //获取到返回结果，处理结果
                Dictionary<string, AccountStarLevelLimitType> resultDic = MyJson.Deserialize<Dictionary<string, AccountStarLevelLimitType>>(result);
                if (resultDic == null || resultDic.Count <= 0) {
                    return false;
                }

                // The same list object is stored for every account id, so changing it for one
                // account changes it for all.
                List<MAccountStarLevelLimit> accountStarLevelList = new List<MAccountStarLevelLimit>();
                foreach (AccountStarLevelLimitType limitType in resultDic.Values) {
                    //根据不同星级，添加对应的类型，
                    for (int i = 0; i < limitType.starLevelLimits.Count; i++) {
                        MAccountStarLevelLimit accountStarLevelLimit = new MAccountStarLevelLimit();
                        accountStarLevelLimit.AdStyle = limitType.type;
                        accountStarLevelLimit.AdDescription = limitType.memo;
                        // The list index is used as the star level: a type with limits [5, 10]
                        // gives level 0 with limit 5 and level 1 with limit 10.
                        accountStarLevelLimit.StarLevel = i;
                        accountStarLevelLimit.CountLimit = limitType.starLevelLimits[i];
                        accountStarLevelList.Add(accountStarLevelLimit);
                    }
                }

                foreach (string accountId in accountIds) {
                    // Only this write is locked. The Remove above and the reads in
                    // UpdateAccountStarLevelLimits are not locked.
                    lock (startLevelLimitDic) {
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
            // With no entry the stored limits stay unchanged.
            if (!startLevelLimitDic.ContainsKey(Id)) {
                //服务器中不包含该账户，暂时设置为无该账户权益
                return;
            }
            //否则其Value里面的内容为空，或者为一个具体的对象

            List<MAccountStarLevelLimit> accountStarLevelLimits = startLevelLimitDic[Id];
            startLevelLimitDic.Remove(Id);
            // An empty or null list leaves the existing limits in place rather than clearing them.
            if (accountStarLevelLimits != null && accountStarLevelLimits.Count > 0) {
                //获取到了权益信息
                //遍历枚举，为每个表插入账户权益信息
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    // The limits are cleared and rewritten in each ad-type database for this
                    // account.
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
            string url = MyConfig.GetAccountLevel + string.Join(",", accountIds); ;
            try {
                // A response that is not a string becomes null here and is treated as no content.
                string result = HttpUtil.Get<object>(url) as string;
                MyLog.DalSqlite.Print.Info("权益信息为" + result);
                if (!string.IsNullOrEmpty(result)) {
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

            int? obj = accountLevelDic[Id];
            accountLevelDic.Remove(Id);
            // Only a real level is written, once for each ad type; null leaves the stored level as
            // it is.
            if (obj.HasValue && obj.HasValue) {
                //是S账户
                foreach (int i in Enum.GetValues(typeof(MelrorixAdTypes))) {
                    BAccount.UpdateStarLevel(new DBKey { Type = DBType.Account, Key = Id, AdType = (MelrorixAdTypes)i }, obj.Value);
                }
            }
            //否则无需处理
        }
        #endregion

        #endregion

        #region 辅助
        /// <summary>
        /// 绑定数据索引
        /// </summary>
        public static Dictionary<string, BindingKey> BindingDataKey = new Dictionary<string, BindingKey>();
        /// <summary>
        /// 当前获取对象的数据库连接
        /// </summary>
        private static DBKey aDBKey = new DBKey { Type = DBType.Sys, Key = "User" };
        #endregion

        /// <summary>
        /// Each entry in the rights-limit response: one ad style, its memo, and limits listed by
        /// star level.
        /// </summary>
        private class AccountStarLevelLimitType
        {
            public int type { get; set; }
            public string memo { get; set; }
            public List<int> starLevelLimits { get; set; }
        }
    }
}
