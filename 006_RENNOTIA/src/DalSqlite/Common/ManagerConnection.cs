/*
 * Keeps one open SQLite connection per database key in a static cache, creates the database file
 * on first use and, for WindowsConfig and UserProject databases, brings the tables up to the
 * layout declared here once per process. GetSQLiteConnection is the entry point: it stamps the key
 * with CurrentAdType if unset, returns a cached connection after reopening it when closed or
 * broken, and otherwise opens, caches and validates a new one under diclock. ValidateDBSchema
 * describes each table as a TableStructure, and CheckTable turns each one into CREATE TABLE, ALTER
 * TABLE ADD COLUMN and index statements run through Interface.DUpdateDB. Close, CloseAll and
 * DeleteDataBase drop cached connections and force a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RENNOTIA.Log;
using System.Data.SQLite;
using System.Threading;
using System.IO;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Common
{
    /// <summary>
    /// 管理与Sqlite的连接
    /// </summary>
    public class ManagerConnection
    {
        /// <summary>
        /// Cache of open connections keyed by DBKey.GetHashCode() rather than by the key object.
        /// Any two keys whose hash codes are equal therefore share one connection, and closing
        /// either closes it for both. Entries are added only in the miss path of
        /// GetSQLiteConnection, after the connection has opened, and removed by _close and
        /// DeleteDataBase. Dictionary is not thread-safe on its own; the lookup, insert and close
        /// paths reach it while holding diclock.
        /// </summary>
        private static Dictionary<int, SQLiteConnection> dicConnections = new Dictionary<int, SQLiteConnection>();
        
        // 记录已经执行过 schema 验证的数据库文件 key，避免每次 Open 都反复 PRAGMA table_info
        private static HashSet<string> schemaValidatedDatabases = new HashSet<string>();

        /// <summary>
        /// 锁,线程安全用
        /// </summary>
        private static object diclock = new object();
        /// <summary>
        /// Ad type written into any key whose AdTypeSet is false when it passes through
        /// GetSQLiteConnection or CheckIfDbMalformed. The value is read at that moment and stored
        /// in the caller's key object, so it has to be assigned before such keys arrive. Changing
        /// it later does not alter keys that were already stamped.
        /// </summary>
        public static MelrorixAdTypes CurrentAdType { get; set; }
        /// <summary>
        /// 根据数据库key取得相应数据库连接
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static SQLiteConnection GetSQLiteConnection(DBKey key)
        {
            // A null key is logged and thrown before the try block starts. Unlike every later
            // failure, it reaches the caller as an SQLiteException instead of a null return.
            if (key == null)
            {
                MyLog.DalSqlite.Print.Error("DBKey 不能为空");
                throw new SQLiteException(SQLiteErrorCode.Error, "DBKey 不能为空");
            }
            // Stamping happens before GetHashCode is taken below, so the cache is searched with
            // the key in its final state. The caller's key object is modified in place.
            if (!key.AdTypeSet)
            {
                key.ManualSetAdTypes(CurrentAdType);
            }
            // Everything after the null check is wrapped, so a failed open, a failing ManagerFile
            // call or an error escaping schema validation is logged and turned into a null return.
            // Callers have to test the result for null.
            try
            {
                SQLiteConnection sqliteConnection = null;
                // The cache is read under the lock, so a lookup waits for any schema validation in
                // progress. Only a miss goes through the locked path that opens the file and
                // validates the schema.
                bool isCached;
                lock (diclock)
                {
                    // The lock covers only this dictionary read. The state handling of a hit below
                    // runs after diclock has been released.
                    isCached = dicConnections.TryGetValue(key.GetHashCode(), out sqliteConnection);
                }
                if (isCached)
                {
                    // A cached connection may have been closed by whoever used it. Closed is
                    // reopened, and Broken is closed first and then reopened. Every other state,
                    // including Open, is returned as it is. The default label sits between the two
                    // cases; C# permits this, and it does not change which case matches.
                    switch (sqliteConnection.State)
                    {
                        case System.Data.ConnectionState.Closed:
                            sqliteConnection.Open();
                            break;
                        default:
                            break;
                        case System.Data.ConnectionState.Broken:
                            sqliteConnection.Close();
                            sqliteConnection.Open();
                            break;
                    }
                    // Runs on every cache hit and never on a newly opened connection. The public
                    // ReleaseMemory(DBKey) at the end of the class goes through
                    // GetSQLiteConnection, and for an already-cached key this is the line it
                    // reaches.
                    sqliteConnection.ReleaseMemory();
                    return sqliteConnection;
                }
                else
                {
                    // Monitor.Enter with the isLock flag lets the finally block release diclock
                    // only if it was actually taken. The monitor is re-entrant. While this thread
                    // holds it, calls from schema validation back into GetSQLiteConnection, such
                    // as AlterTable at the end of ValidateDBSchema, pass the lock at once. They
                    // take the cache-hit path, because the new connection is stored before
                    // validation runs.
                    bool isLock = false;
                    try
                    {
                        Monitor.Enter(diclock, ref isLock);
                        // 根据key获取数据库文件路径
                        string path = ManagerFile.GetDataBasePath(key);

                        // 数据库文件不存在,创建数据库文件失败返回null
                        if (!File.Exists(path))
                        {
                            // A missing file is handed to ManagerFile.InitDataBase. If that
                            // reports failure, null is returned with nothing cached, and the
                            // finally block still releases the lock. An existing file skips this
                            // step whatever it contains.
                            if (!ManagerFile.InitDataBase(key))
                            {
                                return null;
                            }
                        }


                        // The options are the same for every cached connection. Synchronous=OFF
                        // makes SQLite carry on without waiting for writes to reach the disk.
                        // Pooling=True lets System.Data.SQLite keep the underlying handle in its
                        // pool, which is why _close clears the pool before closing.
                        // CheckIfDbMalformed builds the same string separately, so a change here
                        // has to be repeated there.
                        sqliteConnection = new SQLiteConnection(string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", path));
                        // If Open throws, the exception goes to the outer catch and null is
                        // returned. The connection was not yet added to the dictionary, so the
                        // next call starts again from the file.
                        sqliteConnection.Open();
                        // Another thread may have cached a connection for this hash between the
                        // lookup above and taking the lock. In that case the connection opened
                        // here is disposed and the cached one is returned.
                        if (!dicConnections.ContainsKey(key.GetHashCode()))
                            dicConnections.Add(key.GetHashCode(), sqliteConnection);
                        else
                        {
                            sqliteConnection.Dispose();
                            sqliteConnection = dicConnections[key.GetHashCode()];
                        }

                        // The connection is already in dicConnections when validation starts,
                        // which lets nested calls on this thread reuse it. Only WindowsConfig and
                        // UserProject databases are validated. Both branches call the same method,
                        // which picks the table set from key.Type itself. Keys of any other type
                        // are returned with no schema work.
                        if (key.Type == DBType.WindowsConfig)
                        {
                            ValidateDBSchema(key);
                        }
                        if (key.Type == DBType.UserProject)
                        {
                            ValidateDBSchema(key);
                        }

                        // Returned while diclock is still held; the finally block releases it once
                        // the return value is fixed.
                        return sqliteConnection;
                    }
                    finally
                    {
                        if (isLock)
                            Monitor.Exit(diclock);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and returns null for any failure in either path. This catch is outside the
                // Monitor try/finally, so the lock has already been released when it runs.
                MyLog.DalSqlite.Print.Error("连接数据库失败:" + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Opens a separate, uncached connection to the file and returns true only when that open
        /// throws an exception whose message contains "database disk image is malformed". A null
        /// key, a missing file, a successful open and any other kind of error all give false, so
        /// false does not mean the file was examined and found intact. It does not use
        /// dicConnections or diclock.
        /// </summary>
        public static bool CheckIfDbMalformed(DBKey key)
        {
            if (key == null)
            {
                return false;
            }
            // Same ad-type stamping as GetSQLiteConnection, done before GetDataBasePath receives
            // the key.
            if (!key.AdTypeSet)
            {
                key.ManualSetAdTypes(CurrentAdType);
            }
            try
            {
                SQLiteConnection sqliteConnection = null;
                string path = ManagerFile.GetDataBasePath(key);
                // A missing file returns false without creating anything. Unlike
                // GetSQLiteConnection, this method never calls InitDataBase.
                if (!File.Exists(path))
                {
                    return false;
                }
                sqliteConnection = new SQLiteConnection(
                    string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", path));
                sqliteConnection.Open();
                // Opening is the whole test. The connection is closed straight away and no query
                // is run.
                sqliteConnection.Close();
                return false;
            }
            catch (Exception ex)
            {
                // Matches on message text rather than on an error code, so the result depends on
                // the wording SQLite and the provider put into the exception message.
                return ex.Message.Contains("database disk image is malformed");
            }
        }

        /// <summary>
        /// 释放内存,关闭当前所有打开的数据库
        /// </summary>
        /// <returns>是否全部关闭成功</returns>
        public static bool CloseAll()
        {
            // Closes and disposes every cached connection, then forces a collection. Returns true
            // whenever the loop and the collection finish, even if some _close calls returned
            // false, because _close catches and logs its own errors. False comes only from an
            // exception outside _close.
            try
            {
                // _close removes entries, so the loop walks a copy of the keys. The lock keeps
                // other threads from adding connections meanwhile.
                lock (diclock)
                {
                    foreach (var keyHashCode in dicConnections.Keys.ToList())
                    {
                        _close(keyHashCode);
                    }
                }
                // Collect followed by WaitForPendingFinalizers makes the finalizers of SQLite
                // objects that were never disposed run now. Their hold on the database files is
                // then released before this method returns. It runs after the lock is released,
                // and Close uses the same pair.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return true;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("关闭全部数据库连接失败:" + ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public static bool Close(DBKey key)
        {
            // Closes the connection cached for this key's hash. A key that was never opened, or
            // was already closed, gives false. The key is not null-checked here, so a null key
            // throws from GetHashCode out of this method.
            bool r;
            lock (diclock)
            {
                r = _close(key.GetHashCode());
            }
            // The collection runs whatever _close returned, and outside the lock, so other threads
            // can use the cache while finalizers run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return r;
        }
        /// <summary>
        /// Returns false when no connection is cached for the hash, or when closing throws (the
        /// error is logged). A connection that closes is removed from the cache.
        /// </summary>
        private static bool _close(int key)
        {
            // Callers must already hold diclock, as Close and CloseAll do. This method reads and
            // removes dictionary entries without locking.
            try
            {
                SQLiteConnection sqliteConnection = new SQLiteConnection();
                if (dicConnections.TryGetValue(key, out sqliteConnection))
                {
                    // ClearPool comes before Close so the pooled handle is discarded instead of
                    // being returned to the pool, where it would keep the file open. If any of
                    // these three calls throws, Remove is not reached, the entry stays in the
                    // dictionary, and the catch returns false.
                    SQLiteConnection.ClearPool(sqliteConnection);
                    sqliteConnection.Close();
                    sqliteConnection.Dispose();
                    dicConnections.Remove(key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("关闭数据库连接失败" + ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一个数据库
        /// </summary>
        public static bool DeleteDataBase(DBKey key)
        {
            // Close runs first so that the connection, and through the forced collection any
            // finalizable SQLite objects, let go of the file before ManagerFile.DeletaDataBase
            // removes it. The return value is that of DeletaDataBase, not of Close. Any exception
            // is logged and gives false.
            try
            {
                ManagerConnection.Close(key);
                // After a successful Close the entry is already gone and this Remove does nothing.
                // It changes the dictionary only when _close failed and left the entry in place.
                dicConnections.Remove(key.GetHashCode());
                // schemaValidatedDatabases still holds key.Key afterwards. If a database under the
                // same key is created again in this process, ValidateDBSchema returns at its first
                // check for it.
                return ManagerFile.DeletaDataBase(key);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("删除数据库失败:" + ex.Message, ex);
                return false;
            }
        }

        private static void UpdateDBSchema(DBKey key)
        {
            long version = GetUserVersion(key);
            if (version == 1)
            {
                var sqlList = new List<string>();
                // AddColumn expands this to: alter table [KeyWord] add column [Color] INTEGER
                // DEFAULT 0; . ValidateDBSchema also declares these three KeyWord columns, so a
                // database that has been through validation already has them.
                sqlList.Add(AddColumn("KeyWord", new TableField("Color", "INTEGER"), "0"));
                sqlList.Add(AddColumn("KeyWord", new TableField("ColorBackup", "INTEGER"), "0"));
                sqlList.Add(AddColumn("KeyWord", new TableField("ColorTag", "INTEGER"), "0"));
                // version + 1 is 2 here, since the branch runs only at 1. The statement is last in
                // the list, so it comes after the column additions.
                sqlList.Add(string.Format("pragma user_version = {0};", version + 1));
                Interface.DUpdateDB.UpdateDB(key, sqlList, null);
            }
        }

        /// <summary>
        /// Called only from the miss path of GetSQLiteConnection while diclock is held, which
        /// serialises access to schemaValidatedDatabases. WindowsConfig databases get the User
        /// table and nothing else. Every other key that reaches here, which from
        /// GetSQLiteConnection means UserProject, gets the project tables in the order written,
        /// each passed to CheckTable as soon as it is described. The RepeatTag index on KeyWord
        /// follows them.
        /// </summary>
        private static void ValidateDBSchema(DBKey key)
        {
            // 同一次进程中同一个数据库只做一次 schema 校验；
            // 之后用户再新建/保存项目，只要 SQLite 连接还在缓存里，就不会再次触发 PRAGMA table_info。
            if (schemaValidatedDatabases.Contains(key.Key))
                return;

            // key.Key is recorded before any table work. A nested call for the same database
            // therefore returns at once, and a failure partway through is not retried later in
            // this process. CheckTable catches its own errors, so one failing table does not stop
            // the tables after it.
            schemaValidatedDatabases.Add(key.Key);

            if (key.Type == DBType.WindowsConfig)
            {
                //用户基本信息表
                TableStructure userTable = new TableStructure() { TableName = "User" };
                // NOT NULL together with DEFAULT NULL means an insert that leaves out Useruuid is
                // rejected rather than filled in.
                userTable.Fields.Add(new TableField("Useruuid", "TEXT(32) NOT NULL DEFAULT NULL"));

                userTable.Fields.Add(new TableField("PlatformType", "SMALLINT(2)"));
                userTable.Fields.Add(new TableField("UserType", "SMALLINT"));
                userTable.Fields.Add(new TableField("Role", "SMALLINT DEFAULT NULL"));
                userTable.Fields.Add(new TableField("Use", "SMALLINT DEFAULT NULL"));
                // LONG contains none of the type-name fragments SQLite looks for, so this column
                // gets NUMERIC affinity rather than INTEGER. Whole numbers are still stored as
                // integers.
                userTable.Fields.Add(new TableField("AccountID", "LONG DEFAULT NULL"));
                userTable.Fields.Add(new TableField("AgentName", "TEXT DEFAULT NULL"));
                userTable.Fields.Add(new TableField("Name", "TEXT DEFAULT NULL"));

                userTable.Fields.Add(new TableField("RememberPassword", "BOOL DEFAULT 0"));
                userTable.Fields.Add(new TableField("Password", "TEXT"));
                userTable.Fields.Add(new TableField("LoginNumber", "INTEGER DEFAULT NULL"));
                userTable.Fields.Add(new TableField("LoginTime", "TIMESTAMP DEFAULT NULL"));
                userTable.Fields.Add(new TableField("CreateTime", "TIMESTAMP DEFAULT NULL"));
                userTable.Fields.Add(new TableField("Company", "TEXT DEFAULT NULL"));
                // KeyStringList entries follow the column definitions inside CREATE TABLE, so they
                // apply only when the table is created. An existing User table keeps whatever keys
                // it already had.
                userTable.KeyStringList.Add("PRIMARY KEY ([Useruuid] ASC)");
                // Index statements run after any missing columns are added. They use IF NOT
                // EXISTS, so repeating them on every validation changes nothing. The unique index
                // on Name means two users with the same Name cannot both be stored.
                userTable.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexID On [User] (Useruuid ASC);");
                userTable.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexName On [User] (Name ASC);");
                ManagerConnection.CheckTable(key, userTable);
                // This return keeps WindowsConfig databases out of the project tables below.
                return;
            }

            //账户表
            TableStructure table = new TableStructure() { TableName = "Account" };
            // Type strings are copied verbatim after the column name in both CREATE TABLE and
            // ALTER TABLE. SQLite derives a column affinity from the declared type and does not
            // enforce lengths, so TEXT(32) or SMALLINT(2) accept values of any size.
            table.Fields.Add(new TableField("Accountuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("AccountSID", "TEXT(50)"));
            table.Fields.Add(new TableField("AccountID", "INTEGER NOT NULL"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
            table.Fields.Add(new TableField("BudgetTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ExcludeIpsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));

            table.Fields.Add(new TableField("Type", "SMALLINT(2)"));
            table.Fields.Add(new TableField("AccountName", "TEXT(50)"));
            table.Fields.Add(new TableField("StarLevel", "INTEGER"));
            table.Fields.Add(new TableField("Balance", "DOUBLE"));
            table.Fields.Add(new TableField("TotalCost", "DOUBLE"));
            table.Fields.Add(new TableField("TotalPay", "DOUBLE"));
            table.Fields.Add(new TableField("Budget", "DOUBLE"));
            table.Fields.Add(new TableField("Regions", "TEXT"));
            table.Fields.Add(new TableField("ExcludeIps", "TEXT"));
            table.Fields.Add(new TableField("domains", "TEXT(100)"));
            table.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("DailyPriceModTimes", "INTEGER"));
            table.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
            table.Fields.Add(new TableField("BudgetBackup", "DOUBLE"));
            table.Fields.Add(new TableField("RegionsBackup", "TEXT"));
            table.Fields.Add(new TableField("ExcludeIpsBackup", "TEXT"));

            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "INTEGER"));
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RBeginDate", "TIMESTAMP"));
            table.Fields.Add(new TableField("REndDate", "TIMESTAMP"));
            table.Fields.Add(new TableField("RDevice", "INTEGER"));
            table.Fields.Add(new TableField("Company", "TEXT"));
            //账户必填字段
            table.Fields.Add(new TableField("SmallAccount", "TEXT"));
            table.Fields.Add(new TableField("CostCurrent", "DOUBLE"));
            table.Fields.Add(new TableField("CostYestoday", "DOUBLE"));
            table.Fields.Add(new TableField("CostBeforeYesterday", "DOUBLE"));
            table.Fields.Add(new TableField("CostUpdateTime", "TIMESTAMP"));

            // A table constraint like this belongs to CREATE TABLE only. CheckTable cannot add or
            // change keys on a table that already exists.
            table.KeyStringList.Add("PRIMARY KEY ([Accountuuid] ASC)");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexAccountID On [Account] (AccountID ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexLocalState On [Account] (LocalState ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexTag On [Account] (Tag ASC);");
            ManagerConnection.CheckTable(key, table);

            //账户明细的等级限制   (这个表用于版位可用的配对)
            table = new TableStructure() { TableName = "AccountStarLevelLimit" };
            // AccountStarLevelLimit declares no key or index. Rows are identified only by SQLite's
            // implicit rowid, and duplicate rows are allowed.
            table.Fields.Add(new TableField("AdStyle", "INTEGER"));
            table.Fields.Add(new TableField("AdDescription", "TEXT"));
            table.Fields.Add(new TableField("StarLevel", "INTEGER"));
            table.Fields.Add(new TableField("CountLimit", "INTEGER"));
            ManagerConnection.CheckTable(key, table);

            //颜色标记表
            table = new TableStructure() { TableName = "ColorTag" };
            // The key is written into the column type instead of KeyStringList, which makes Id an
            // alias of the rowid. AUTOINCREMENT keeps SQLite from reusing the ids of deleted rows.
            table.Fields.Add(new TableField("Id", "INTEGER PRIMARY KEY AUTOINCREMENT"));
            table.Fields.Add(new TableField("Type", "INTEGER NOT NULL"));
            table.Fields.Add(new TableField("TypeDesc", "VARCHAR(50)"));
            table.Fields.Add(new TableField("ColorTag", "INTEGER NOT NULL"));
            table.Fields.Add(new TableField("ColorDesc", "VARCHAR(50)"));
            ManagerConnection.CheckTable(key, table);
            // Seeding has to follow CheckTable because InitColorData counts and inserts into
            // ColorTag.
            InitColorData(key);

            //计划类
            table = new TableStructure() { TableName = "Plan" };
            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Accountuuid", "TEXT(32) NOT NULL"));
            //调API用的
            table.Fields.Add(new TableField("AccountID", "INTEGER"));

            table.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
            table.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("RepeatTag", "INT"));

            table.Fields.Add(new TableField("BudgetTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ExcludeIpsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("RegionsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ShowProbTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("JoinUnionTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("CpcPlanNameTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("OfflineTimeTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ScheduleTag", "SMALLINT(1)"));


            table.Fields.Add(new TableField("CpcPlanName", "TEXT(50)"));
            table.Fields.Add(new TableField("Budget", "DOUBLE"));
            table.Fields.Add(new TableField("ShowProb", "SMALLINT(4)"));
            table.Fields.Add(new TableField("Pause", "BOOL(1)"));
            table.Fields.Add(new TableField("JoinUnion", "BOOL(1)"));
            table.Fields.Add(new TableField("UntionPrice", "DOUBLE"));
            table.Fields.Add(new TableField("Status", "SMALLINT(2)"));
            table.Fields.Add(new TableField("Regions", "TEXT"));
            table.Fields.Add(new TableField("ExcludeIps", "TEXT"));
            table.Fields.Add(new TableField("NegativeWords", "TEXT"));
            table.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));
            table.Fields.Add(new TableField("OfflineTime", "TEXT"));
            table.Fields.Add(new TableField("Schedule", "TEXT"));
            table.Fields.Add(new TableField("IsAccountRegions", "SMALLINT(1)"));
            table.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "DOUBLE"));
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));

            table.Fields.Add(new TableField("TagBackup", "INTEGER"));
            table.Fields.Add(new TableField("BudgetBackup", "DOUBLE"));
            table.Fields.Add(new TableField("ShowProbBackup", "INTEGER"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL(1)"));
            table.Fields.Add(new TableField("JoinUnionBackup", "BOOL(1)"));
            table.Fields.Add(new TableField("RegionsBackup", "TEXT"));
            table.Fields.Add(new TableField("ExcludeIpsBackup", "TEXT"));
            table.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
            table.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
            table.Fields.Add(new TableField("CpcPlanNameBackup", "TEXT"));
            table.Fields.Add(new TableField("OfflineTimeBackup", "TEXT"));
            table.Fields.Add(new TableField("ScheduleBackup", "TEXT"));

            table.Fields.Add(new TableField("MobilePriceRate", "DOUBLE"));
            table.Fields.Add(new TableField("MobilePriceRateBackup", "DOUBLE"));
            table.Fields.Add(new TableField("MobilePriceRateTag", "SMALLINT"));

            table.KeyStringList.Add("PRIMARY KEY ([Planuuid] ASC)");
            // The foreign key exists only as part of CREATE TABLE. SQLite checks such constraints
            // only on connections that have foreign-key enforcement turned on.
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
            // Index names are shared across the whole database, not per table, so each index here
            // carries a table-specific prefix.
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS plan_index_cpcplanid  ON [Plan] (CpcPlanId DESC);");
            ManagerConnection.CheckTable(key, table);

            //物料组
            table = new TableStructure() { TableName = "Group" };
            // Group is an SQL keyword. It works as a table name because CheckTable brackets the
            // table name in every statement it builds, and the index statements here bracket it
            // too.
            table.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "LONG"));
            table.Fields.Add(new TableField("GroupID", "LONG"));
            table.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("RepeatTag", "INT"));

            table.Fields.Add(new TableField("GroupNameTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("MaxPriceTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));

            table.Fields.Add(new TableField("GroupName", "TEXT(50)"));
            table.Fields.Add(new TableField("MaxPrice", "DOUBLE"));
            table.Fields.Add(new TableField("NegativeWords", "TEXT"));
            table.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));
            table.Fields.Add(new TableField("Status", "SMALLINT(2)"));
            table.Fields.Add(new TableField("Pause", "BOOL(2)"));
            table.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));

            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "INTEGER"));
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));

            table.Fields.Add(new TableField("GroupNameBackup", "TEXT"));
            table.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
            table.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
            table.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
            table.Fields.Add(new TableField("MaxPriceBackup", "DOUBLE"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
            // CheckTable matches names against existing columns without regard to case, so a
            // column stored as LocalStateCount counts as present.
            table.Fields.Add(new TableField("localstatecount", "INTEGER"));
            table.Fields.Add(new TableField("tagcount", "INTEGER"));

            table.KeyStringList.Add("PRIMARY KEY ([Groupuuid] ASC)");
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_cpcplanid  ON [Group] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_groupid  ON [Group] (GroupID DESC);");
            ManagerConnection.CheckTable(key, table);

            //创意
            table = new TableStructure() { TableName = "Idea" };
            table.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
            table.Fields.Add(new TableField("GroupID", "INTEGER"));
            table.Fields.Add(new TableField("IdeaID", "INTEGER"));
            table.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
            table.Fields.Add(new TableField("RepeatTag", "INTEGER"));

            table.Fields.Add(new TableField("TitleTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Description1Tag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Description2Tag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("ShowUrlTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));

            table.Fields.Add(new TableField("Pause", "BOOL(2)"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("Title", "TEXT(100)"));
            table.Fields.Add(new TableField("Description1", "TEXT(100)"));
            table.Fields.Add(new TableField("Description2", "TEXT(100)"));
            table.Fields.Add(new TableField("VisitUrl", "TEXT"));
            table.Fields.Add(new TableField("ShowUrl", "TEXT"));
            table.Fields.Add(new TableField("CreateTime", "TIME"));
            table.Fields.Add(new TableField("UpdateTime", "TIME"));

            table.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
            table.Fields.Add(new TableField("TitleBackup", "TEXT(100)"));
            table.Fields.Add(new TableField("Description1Backup", "TEXT(100)"));
            table.Fields.Add(new TableField("Description2Backup", "TEXT(100)"));
            table.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("ShowUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));

            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "INTEGER"));
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));

            table.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
            table.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));

            table.Fields.Add(new TableField("MobileShowUrl", "TEXT"));
            table.Fields.Add(new TableField("MobileShowUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("MobileShowUrlTag", "SMALLINT"));

            table.Fields.Add(new TableField("ShadowStatus", "SMALLINT(3)"));
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
            table.Fields.Add(new TableField("Quality", "INTEGER"));

            table.Fields.Add(new TableField("Preference", "SMALLINT"));
            table.Fields.Add(new TableField("PreferenceTag", "SMALLINT"));
            table.Fields.Add(new TableField("PreferenceBackup", "SMALLINT"));

            // When such a column is added to an existing table by ALTER TABLE, SQLite reports the
            // DEFAULT value for every row already there. Old Idea rows therefore read 0 instead of
            // NULL.
            table.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
            table.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
            table.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));

            table.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));

            // DESC on a text primary key only sets the order of its index; it does not change
            // which values are allowed.
            table.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
            table.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_cpcplanid  ON [Idea] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_groupuuid  ON [Idea] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_ideaid  ON [Idea] (IdeaID DESC);");
            ManagerConnection.CheckTable(key, table);

            //关键词
            table = new TableStructure() { TableName = "KeyWord" };
            table.Fields.Add(new TableField("KeyWorduuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
            table.Fields.Add(new TableField("GroupID", "INTEGER"));
            table.Fields.Add(new TableField("CpcId", "INTEGER"));
            table.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("RepeatTag", "INT"));

            table.Fields.Add(new TableField("PriceTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("MatchTypeTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("IsGroupPriceTag", "SMALLINT(1)"));

            table.Fields.Add(new TableField("Cpc", "TEXT(50)"));
            table.Fields.Add(new TableField("Price", "DOUBLE"));
            table.Fields.Add(new TableField("VisitUrl", "TEXT"));
            table.Fields.Add(new TableField("MatchType", "INT"));
            table.Fields.Add(new TableField("Pause", "BOOL(2)"));
            table.Fields.Add(new TableField("Status", "SMALLINT(2)"));
            table.Fields.Add(new TableField("IsGroupPrice", "BOOL"));
            table.Fields.Add(new TableField("IsShow", "SMALLINT"));
            table.Fields.Add(new TableField("CpcQuality", "INTEGER"));
            table.Fields.Add(new TableField("CpcMobileQuality", "INTEGER"));
            //搜索api
            table.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            // INTEGER affinity keeps a value that is not a whole number as REAL instead of
            // truncating it, so a fractional click rate written here is preserved.
            table.Fields.Add(new TableField("RCtr", "INTEGER"));//fix bug 8372,引用处在糗事搜索后被转为了double
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));

            table.Fields.Add(new TableField("TagBackup", "INTEGER"));
            table.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
            table.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("MatchTypeBackup", "INTEGER"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("IsGroupPriceBackup", "BOOL"));

            //mobile
            table.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
            table.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));


            table.Fields.Add(new TableField("NotShowReason", "TEXT"));//不推荐原因
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过原因
            // DEFAULT 0 means rows inserted without this column, and rows already present when it
            // is added, read 0.
            table.Fields.Add(new TableField("IsNotInsert", "SMALLINT DEFAULT 0"));//智能降低点击无效率优化相关
            table.Fields.Add(new TableField("NotInsertReason", "TEXT"));//智能降低点击无效率优化相关
            table.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
            table.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
            table.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));
            table.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));
            table.KeyStringList.Add("PRIMARY KEY ([KeyWorduuid] ASC)");
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
            table.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcplanid  ON [KeyWord] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_groupuuid  ON [KeyWord] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcid  ON [KeyWord] (CpcId DESC);");
            ManagerConnection.CheckTable(key, table);

            #region 移动版皇冠 上线15/01.26

            //皇冠创意
            table = new TableStructure() { TableName = "Extraidea" };
            // A NOT NULL column without a default is accepted in CREATE TABLE, but SQLite refuses
            // ALTER TABLE ADD COLUMN for it. Such a column can only arrive together with its
            // table.
            table.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
            table.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
            table.Fields.Add(new TableField("Planuuid", "TEXT not null"));
            table.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
            table.Fields.Add(new TableField("GroupId", "BIGINT"));
            table.Fields.Add(new TableField("IsNew", "INT"));
            table.Fields.Add(new TableField("Tag", "INT"));
            table.Fields.Add(new TableField("LocalState", "INT"));
            table.Fields.Add(new TableField("Pause", "BOOL"));
            table.Fields.Add(new TableField("PauseTag", "INT"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("SubchainStatus", "INT"));
            table.Fields.Add(new TableField("PicStatus", "INT"));
            table.Fields.Add(new TableField("CreateTime", "DATETIME"));
            table.Fields.Add(new TableField("UpdateTime", "DATETIME"));
            table.Fields.Add(new TableField("DeviceType", "INT"));
            table.Fields.Add(new TableField("Validity", "INT"));
            table.Fields.Add(new TableField("ShadowPicStatus", "INT"));
            table.Fields.Add(new TableField("ShadowSubchainStatus", "INT"));
            table.Fields.Add(new TableField("SubchainAuditFailedReason", "TEXT"));
            table.Fields.Add(new TableField("PicAuditFailedReason", "TEXT"));
            table.Fields.Add(new TableField("ShadowTag", "INT"));
           
            // SQL keywords are case-insensitive in SQLite, so a lower-case primary key behaves
            // like the upper-case form used elsewhere.
            table.KeyStringList.Add("primary key ([Extraideauuid])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_cpcplanid  ON [Extraidea] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_groupuuid  ON [Extraidea] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_extraideaid  ON [Extraidea] (ExtraideaId DESC);");
            ManagerConnection.CheckTable(key, table);

            //皇冠创意明细
            table = new TableStructure() { TableName = "ExtraideaPic" };
            table.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("Pic", "TEXT"));
            table.Fields.Add(new TableField("PicBackup", "TEXT"));
            table.Fields.Add(new TableField("PicTag", "INT"));
            table.Fields.Add(new TableField("PicUrl", "TEXT"));
            table.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("PicUrlTag", "INT"));
            table.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("PicId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
            // A named constraint. The name has to be unique within the table and has no other
            // effect.
            table.KeyStringList.Add("CONSTRAINT FKF023FE6049815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
            ManagerConnection.CheckTable(key, table);

            //子链
            table = new TableStructure() { TableName = "ExtraideaSubchain" };
            table.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("Name", "TEXT"));
            table.Fields.Add(new TableField("NameBackup", "TEXT"));
            table.Fields.Add(new TableField("NameTag", "INT"));
            table.Fields.Add(new TableField("Url", "TEXT"));
            table.Fields.Add(new TableField("UrlBackup", "TEXT"));
            table.Fields.Add(new TableField("UrlTag", "INT"));
            table.Fields.Add(new TableField("Rank", "INT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("SubchainId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
            table.KeyStringList.Add("CONSTRAINT FK2B9EE39149815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
            ManagerConnection.CheckTable(key, table);

            //皇冠创意镜像  不要动
            table = new TableStructure() { TableName = "IdeaShadow" };
            // IdeaShadow repeats part of the Idea column list with the same primary and foreign
            // key layout. The two lists are separate, so a column added to Idea is not added here.
            table.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
            table.Fields.Add(new TableField("GroupID", "INTEGER"));
            table.Fields.Add(new TableField("IdeaID", "INTEGER"));
            table.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));

            table.Fields.Add(new TableField("Pause", "BOOL(2)"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("Title", "TEXT(100)"));
            table.Fields.Add(new TableField("Description1", "TEXT(100)"));
            table.Fields.Add(new TableField("Description2", "TEXT(100)"));
            table.Fields.Add(new TableField("VisitUrl", "TEXT"));
            table.Fields.Add(new TableField("ShowUrl", "TEXT"));
            table.Fields.Add(new TableField("CreateTime", "TIME"));
            table.Fields.Add(new TableField("UpdateTime", "TIME"));

            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "INTEGER"));

            table.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
            table.Fields.Add(new TableField("MobileShowUrl", "TEXT"));

            table.Fields.Add(new TableField("Preference", "SMALLINT"));

            table.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
            table.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
            ManagerConnection.CheckTable(key, table);


            //皇冠创意镜像明细
            table = new TableStructure() { TableName = "ExtraShadowIdea" };
            table.Fields.Add(new TableField("Extraideauuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
            table.Fields.Add(new TableField("Planuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("GroupId", "BIGINT"));
            table.Fields.Add(new TableField("IsNew", "INT"));
            table.Fields.Add(new TableField("Tag", "INT"));
            table.Fields.Add(new TableField("LocalState", "INT"));
            table.Fields.Add(new TableField("Pause", "BOOL"));
            table.Fields.Add(new TableField("SubchainStatus", "INT"));
            table.Fields.Add(new TableField("PicStatus", "INT"));
            table.Fields.Add(new TableField("CreateTime", "DATETIME"));
            table.Fields.Add(new TableField("UpdateTime", "DATETIME"));
            table.Fields.Add(new TableField("DeviceType", "INT"));
            table.Fields.Add(new TableField("Validity", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Extraideauuid])");
            ManagerConnection.CheckTable(key, table);

            //皇冠创意镜像子链
            table = new TableStructure() { TableName = "ExtraShadowIdeaPic" };
            table.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("Pic", "TEXT"));
            table.Fields.Add(new TableField("PicUrl", "TEXT"));
            table.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("PicId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
            // A foreign key may be written without a CONSTRAINT name, as here; SQLite enforces it
            // the same way as the named ones above.
            table.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
            ManagerConnection.CheckTable(key, table);

            table = new TableStructure() { TableName = "ExtraShadowIdeaSubchain" };
            table.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("Name", "TEXT"));
            table.Fields.Add(new TableField("Url", "TEXT"));
            table.Fields.Add(new TableField("Rank", "INT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("SubchainId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
            table.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
            ManagerConnection.CheckTable(key, table);

            // Indexed on CpcPlanId, Groupuuid and ExtraideaId like Extraidea, but with no foreign
            // keys. No table after it up to UuidGenerator declares any foreign key either.
            table = new TableStructure() { TableName = "SuperCrownidea" };
            table.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
            table.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
            table.Fields.Add(new TableField("Planuuid", "TEXT not null"));
            table.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
            table.Fields.Add(new TableField("GroupId", "BIGINT"));
            table.Fields.Add(new TableField("IsNew", "INT"));
            table.Fields.Add(new TableField("IsShadow", "INT"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("Style", "SMALLINT(3)"));
            table.Fields.Add(new TableField("Tag", "INT"));
            table.Fields.Add(new TableField("LocalState", "INT"));
            table.Fields.Add(new TableField("DeviceType", "INT"));
            table.Fields.Add(new TableField("Description", "TEXT(100)"));
            table.Fields.Add(new TableField("DescriptionTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("DescriptionBackup", "TEXT(100)"));
            table.Fields.Add(new TableField("Pause", "BOOL"));
            table.Fields.Add(new TableField("PauseTag", "INT"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
            table.Fields.Add(new TableField("CreateTime", "DATETIME"));
            table.Fields.Add(new TableField("UpdateTime", "DATETIME"));

            table.KeyStringList.Add("primary key ([Extraideauuid])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_cpcplanid  ON [SuperCrownidea] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_groupuuid  ON [SuperCrownidea] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_extraideaid  ON [SuperCrownidea] (ExtraideaId DESC);");
            ManagerConnection.CheckTable(key, table);

            //超级皇冠创意明细
            table = new TableStructure() { TableName = "SuperCrownideaPic" };
            table.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("PicType", "INT"));
            table.Fields.Add(new TableField("Pic", "TEXT"));
            table.Fields.Add(new TableField("PicBackup", "TEXT"));
            table.Fields.Add(new TableField("PicTag", "INT"));
            table.Fields.Add(new TableField("PicUrl", "TEXT"));
            table.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("PicUrlTag", "INT"));
            table.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("PicId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //超级皇冠创意子链
            table = new TableStructure() { TableName = "SuperCrownideaSubchain" };
            table.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("Name", "TEXT"));
            table.Fields.Add(new TableField("NameBackup", "TEXT"));
            table.Fields.Add(new TableField("NameTag", "INT"));
            table.Fields.Add(new TableField("Url", "TEXT"));
            table.Fields.Add(new TableField("UrlBackup", "TEXT"));
            table.Fields.Add(new TableField("UrlTag", "INT"));
            table.Fields.Add(new TableField("Rank", "INT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("SubchainId", "INT"));

            table.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //超级皇冠通投词
            table = new TableStructure() { TableName = "SuperCrownKeyword" };
            table.Fields.Add(new TableField("Keyworduuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Cpc", "TEXT"));
            table.Fields.Add(new TableField("Pause", "BOOL"));

            table.Fields.Add(new TableField("IsShow", "SMALLINT(1)"));
            table.Fields.Add(new TableField("Status", "SMALLINT"));

            table.Fields.Add(new TableField("Price", "DOUBLE"));
            table.Fields.Add(new TableField("PriceTag", " SMALLINT(1)"));
            table.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
            table.Fields.Add(new TableField("CpcQuality", "INTEGER"));

            table.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("CpcPlanId", "TEXT"));
            table.Fields.Add(new TableField("GroupId", "TEXT"));
            table.Fields.Add(new TableField("KeywordId", "INTEGER NOT NULL"));
            table.Fields.Add(new TableField("NotShowReason", "TEXT"));//不推荐原因
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过原因
            table.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
            table.Fields.Add(new TableField("RepeatTag", "INTEGER"));
            table.Fields.Add(new TableField("LocalState", "SMALLINT(1)"));
            table.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
            table.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));

            table.KeyStringList.Add("PRIMARY KEY ([Keyworduuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //皇冠创意
            table = new TableStructure() { TableName = "CrownCommonKey" };
            table.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
            table.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
            table.Fields.Add(new TableField("Pause", "BOOL"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("PauseTag", "INT"));
            table.Fields.Add(new TableField("Planuuid", "TEXT not null"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
            table.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
            table.Fields.Add(new TableField("GroupId", "BIGINT"));
            table.Fields.Add(new TableField("Tag", "INT"));
            table.Fields.Add(new TableField("RepeatTag", "INT"));
            table.Fields.Add(new TableField("LocalState", "INT"));
            table.Fields.Add(new TableField("CreateTime", "DATETIME"));
            table.Fields.Add(new TableField("UpdateTime", "DATETIME"));
            table.Fields.Add(new TableField("DeviceType", "INT"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("IsShadow", "BOOL"));
            table.Fields.Add(new TableField("IsNew", "INT"));
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
            

            table.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
            // IF NOT EXISTS compares index names only. Changing the column list of an index that
            // an existing database already has under this name has no effect there.
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_cpcplanid  ON [CrownCommonKey] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_extraideaid  ON [CrownCommonKey] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_groupuuid  ON [CrownCommonKey] (ExtraideaId DESC);");
            ManagerConnection.CheckTable(key, table);
            //皇冠创意子链
            table = new TableStructure() { TableName = "CrownCommonKeySubchain" };
            table.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("SubchainId", "INTEGER"));
            table.Fields.Add(new TableField("Name", "TEXT"));
            table.Fields.Add(new TableField("Url", "TEXT"));
            table.Fields.Add(new TableField("Rank", "INTEGER"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("UrlBackup", "TEXT"));
            table.Fields.Add(new TableField("NameBackup", "TEXT"));
            table.Fields.Add(new TableField("UrlTag", "INTEGER"));
            table.Fields.Add(new TableField("NameTag", "INTEGER"));

            table.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //皇冠创意
            table = new TableStructure() { TableName = "CrownCommonKeyPic" };
            table.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
            table.Fields.Add(new TableField("PicType", "INT"));
            table.Fields.Add(new TableField("Pic", "TEXT"));
            table.Fields.Add(new TableField("PicBackup", "TEXT"));
            table.Fields.Add(new TableField("PicTag", "INT"));
            table.Fields.Add(new TableField("PicUrl", "TEXT"));
            table.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
            table.Fields.Add(new TableField("PicUrlTag", "INT"));
            table.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("PicId", "INT"));
            table.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //皇冠列表
            table = new TableStructure() { TableName = "CrownList" };
            table.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
            table.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
            table.Fields.Add(new TableField("Pause", "BOOL"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL"));
            table.Fields.Add(new TableField("PauseTag", "INT"));
            table.Fields.Add(new TableField("Planuuid", "TEXT not null"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
            table.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
            table.Fields.Add(new TableField("GroupId", "BIGINT"));
            table.Fields.Add(new TableField("Tag", "INT"));
            table.Fields.Add(new TableField("RepeatTag", "INT"));
            table.Fields.Add(new TableField("LocalState", "INT"));
            table.Fields.Add(new TableField("CreateTime", "DATETIME"));
            table.Fields.Add(new TableField("UpdateTime", "DATETIME"));
            table.Fields.Add(new TableField("DeviceType", "INT"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("IsShadow", "BOOL"));
            table.Fields.Add(new TableField("IsNew", "INT"));
            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
            table.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_cpcplanid  ON [CrownList] (CpcPlanId DESC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_extraideaid  ON [CrownList] (Groupuuid ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_groupuuid  ON [CrownList] (ExtraideaId DESC);");
            ManagerConnection.CheckTable(key, table);
            //皇冠列表子链
            table = new TableStructure() { TableName = "CrownListSubchain" };
            table.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("SubchainId", "INTEGER"));
            table.Fields.Add(new TableField("Name", "TEXT"));
            table.Fields.Add(new TableField("Url", "TEXT"));
            table.Fields.Add(new TableField("Rank", "INTEGER"));
            table.Fields.Add(new TableField("Extraideauuid", "TEXT"));
            table.Fields.Add(new TableField("UrlBackup", "TEXT"));
            table.Fields.Add(new TableField("NameBackup", "TEXT"));
            table.Fields.Add(new TableField("UrlTag", "INTEGER"));
            table.Fields.Add(new TableField("NameTag", "INTEGER"));

            table.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //花字
            table = new TableStructure() { TableName = "InputStyle" };
            table.Fields.Add(new TableField("Styleuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("StyleId", "INTEGER"));
            table.Fields.Add(new TableField("MainTitle", "TEXT"));
            table.Fields.Add(new TableField("MainTitleBackup", "TEXT"));
            table.Fields.Add(new TableField("MainTitleTag", "INTEGER"));
            table.Fields.Add(new TableField("SubTitle", "TEXT"));
            table.Fields.Add(new TableField("SubTitleBackup", "TEXT"));
            table.Fields.Add(new TableField("SubTitleTag", "INTEGER"));
            table.Fields.Add(new TableField("Status", "SMALLINT(3)"));
            table.Fields.Add(new TableField("Tag", "INTEGER"));
            table.Fields.Add(new TableField("LocalState", "INTEGER"));
            table.Fields.Add(new TableField("IsShadow", "INTEGER"));
            table.Fields.Add(new TableField("PlanCount", "INTEGER"));
            table.Fields.Add(new TableField("GroupCount", "INTEGER"));
            table.Fields.Add(new TableField("CreateTime", "TIME"));
            table.Fields.Add(new TableField("UpdateTime", "TIME"));

            table.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
            table.KeyStringList.Add("PRIMARY KEY ([Styleuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //花字绑定关系
            table = new TableStructure() { TableName = "InputStyleBind" };
            table.Fields.Add(new TableField("Binduuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("BindId", "INTEGER"));
            table.Fields.Add(new TableField("Styleuuid", "TEXT"));
            table.Fields.Add(new TableField("StyleId", "INTEGER"));
            table.Fields.Add(new TableField("Planuuid", "TEXT"));
            table.Fields.Add(new TableField("PlanId", "INTEGER"));
            table.Fields.Add(new TableField("Groupuuid", "TEXT"));
            table.Fields.Add(new TableField("GroupId", "INTEGER"));
            table.Fields.Add(new TableField("Pause", "BOOL(2)"));
            table.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
            table.Fields.Add(new TableField("PauseTag", "INTEGER"));
            table.Fields.Add(new TableField("Tag", "INTEGER"));
            table.KeyStringList.Add("PRIMARY KEY ([Binduuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            //花字图片
            table = new TableStructure() { TableName = "InputStylePic" };
            table.Fields.Add(new TableField("Picuuid", "TEXT(32) NOT NULL"));
            table.Fields.Add(new TableField("Styleuuid", "TEXT"));
            table.Fields.Add(new TableField("Pic", "TEXT"));
            table.Fields.Add(new TableField("PicBackup", "TEXT"));
            table.Fields.Add(new TableField("PicTag", "INTEGER"));
            table.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
            table.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
            ManagerConnection.CheckTable(key, table);
            #endregion

            //ID生成器的表
            table = new TableStructure() { TableName = "UuidGenerator" };
            // UuidType is the primary key, so there is at most one row per type. CurrentMax is 0
            // for a row inserted without it.
            table.Fields.Add(new TableField("UuidType", "SMALLINT NOT NULL"));
            table.Fields.Add(new TableField("CurrentMax", "INTEGER NOT NULL DEFAULT 0"));
            table.KeyStringList.Add("PRIMARY KEY ([UuidType] ASC)");
            ManagerConnection.CheckTable(key, table);

            //报表表
            table = new TableStructure() { TableName = "ReportDay" };
            // Keyed by ReportDayuuid, with a foreign key to Account and indexes on AccountID and
            // on RDateTime in descending order.
            table.Fields.Add(new TableField("ReportDayuuid", "TEXT NOT NULL"));//ID
            table.Fields.Add(new TableField("Accountuuid", "TEXT"));
            table.Fields.Add(new TableField("RType", "INTEGER"));//账户 计划 组 关键词 创意
            // DateTime, like TIMESTAMP and TIME elsewhere, matches none of SQLite's affinity
            // fragments, so it gets NUMERIC affinity.
            table.Fields.Add(new TableField("RDateTime", "DateTime"));//日期


            //查询关键词还需要用到别的只要提供对于的ID即可
            //计划api查询条件
            table.Fields.Add(new TableField("AccountID", "LONG"));
            //api查询条件
            table.Fields.Add(new TableField("PlanID", "LONG"));
            //api查询条件
            table.Fields.Add(new TableField("GroupID", "LONG"));
            //关键词目前为关键词ID 查寻api值是关键词ID
            table.Fields.Add(new TableField("KeywordID", "LONG"));
            //创意ID暂无
            table.Fields.Add(new TableField("IdeaID", "LONG"));

            //这些是报的数据
            table.Fields.Add(new TableField("RCost", "DOUBLE"));
            table.Fields.Add(new TableField("RCpc", "DOUBLE"));
            table.Fields.Add(new TableField("RClick", "INTEGER"));
            table.Fields.Add(new TableField("RImpression", "INTEGER"));
            table.Fields.Add(new TableField("RCtr", "INTEGER"));//fix bug 8372,引用处在糗事搜索后被转为了double

            table.Fields.Add(new TableField("AccountName", "TEXT"));
            table.Fields.Add(new TableField("PlanName", "TEXT"));
            table.Fields.Add(new TableField("GroupName", "TEXT"));
            table.Fields.Add(new TableField("KeywordName", "TEXT"));
            table.Fields.Add(new TableField("SearchKey", "TEXT"));
            table.Fields.Add(new TableField("IdeaTitle", "TEXT"));
            table.Fields.Add(new TableField("IdeaDes1", "TEXT"));
            table.Fields.Add(new TableField("IdeaDes2", "TEXT"));
            table.Fields.Add(new TableField("IdeaVisitUrl", "TEXT"));
            table.Fields.Add(new TableField("IdeaShowUrl", "TEXT"));
            table.Fields.Add(new TableField("RDevice", "INTEGER"));
            table.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
            table.Fields.Add(new TableField("RKeyCount", "INTEGER"));
            table.Fields.Add(new TableField("RTs", "INTEGER"));

            table.KeyStringList.Add("PRIMARY KEY ([ReportDayuuid] ASC)");
            table.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountID ON [ReportDay] (AccountID ASC);");
            table.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountRIndex ON [ReportDay] (RDateTime DESC);");
            ManagerConnection.CheckTable(key, table);

            //监控中心表
            table = new TableStructure() { TableName = "Monitor" };
            table.Fields.Add(new TableField("Operation", "TEXT"));//操作名
            table.Fields.Add(new TableField("Frequency", "INTEGER"));//操作频率
            table.Fields.Add(new TableField("Type", "INTEGER"));//预警级别，1为一般，2为严重，3为灾难
            table.Fields.Add(new TableField("Message", "TEXT"));//预警信息
            ManagerConnection.CheckTable(key, table);

            // Created outside CheckTable, after KeyWord exists, through AlterTable on the cached
            // connection. SQLite table names are case-insensitive, so keyword names the KeyWord
            // table. Errors are logged by AlterTable and not passed on.
            string alterSql = "create index if not exists repeattagIndex on keyword(RepeatTag)";
            ManagerConnection.AlterTable(key, alterSql);
        }

        /// <summary>
        /// Seeds ColorTag only when it holds no rows at all. It inserts twelve rows: colour tags 0
        /// to 5 for Type 1 ('cpc') and the same six for Type 2 ('idea'). A table with even one row
        /// is left as it is, so a partial seed is never completed. Id values come from
        /// AUTOINCREMENT.
        /// </summary>
        private static void InitColorData(DBKey key)
        {
            // colorTag matches the ColorTag table because SQLite table names are case-insensitive.
            int count = Interface.DUpdateDB.SelectCount(key, "select count(1) from colorTag");
            if (count != 0)
            {
                return;
            }
            var sqlList = new List<string>();
            // This statement has a space after INTO and the rest do not. SQLite accepts both forms
            // because the bracketed name is a separate token.
            sqlList.Add("INSERT INTO [ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 0, '无标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 1, '红色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 2, '蓝色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 3, '黄色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 4, '绿色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 5, '灰色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 0, '无标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 1, '红色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 2, '蓝色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 3, '黄色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 4, '绿色标记')");
            sqlList.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 5, '灰色标记')");
            // All twelve inserts go to UpdateDB as one list, the same way each schema batch in
            // this class is sent.
            Interface.DUpdateDB.UpdateDB(key, sqlList, null);
        }

        /// <summary>
        /// 创建字段
        /// </summary>
        /// <param name="dbKey">数据库key</param>
        /// <param name="table">字段结构</param>
        private static void CheckTable(DBKey dbKey, TableStructure table)
        {
            // Brings one table into line with its description in three batches sent through
            // Interface.DUpdateDB: create it if absent, add the columns it lacks, then run its
            // index statements. Existing columns are never dropped, retyped or reordered, and keys
            // apply only to a new table. Removing or changing a field in a description therefore
            // affects only databases created afterwards.
            bool isAlter = false;
            // 检查数据库中有没有该表
            StringBuilder sb = new StringBuilder();
            List<string> userProjectSql = new List<string>();
            try
            {
                // For the Monitor table this builds: CREATE TABLE IF NOT EXISTS [Monitor]
                // (Operation TEXT,Frequency INTEGER,Type INTEGER,Message TEXT); . Fields come
                // first, then key constraints, each followed by a comma.
                sb.AppendFormat("CREATE TABLE IF NOT EXISTS [{0}] (", table.TableName);
                foreach (var f in table.Fields)
                {
                    // Column names are not bracketed in CREATE TABLE, so a field name must be
                    // valid as an unquoted SQLite identifier.
                    sb.Append(f.Name + " ");
                    sb.Append(f.Type);
                    sb.Append(",");
                }
                foreach (var f in table.KeyStringList)
                {
                    sb.Append(f);
                    sb.Append(",");
                }
                // Drops the trailing comma left by the last field or key. Every table here has at
                // least one field, so there is always a comma to remove.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(");");
                userProjectSql.Add(sb.ToString());
                // The CREATE batch is sent on its own so the table exists before its columns are
                // read back in the next step.
                Interface.DUpdateDB.UpdateDB(dbKey, userProjectSql, null);

                #region 查找表结构
                sb = new StringBuilder();
                userProjectSql = new List<string>();//用于新建字段
                List<string> oldTableFieldList = new List<string>();//之前的字段

                // For a table just created, this returns the declared fields, so no ALTER
                // statements follow.
                oldTableFieldList = Interface.DUpdateDB.GetTableColumns(dbKey, table.TableName);
                foreach (TableField tf in table.Fields)
                {
                    sb = new StringBuilder();
                    // A field is missing only if no existing column matches its name
                    // case-insensitively. For example, existing tagcount and declared TagCount
                    // count as the same column.
                    isAlter = !oldTableFieldList.Any((name) => string.Equals(name, tf.Name, StringComparison.OrdinalIgnoreCase));
                    if (isAlter)
                    {
                        // For an Account table without CostUpdateTime this builds: alter table
                        // [Account] add column [CostUpdateTime] TIMESTAMP; .
                        sb.AppendFormat("alter table [{0}] ", table.TableName);
                        sb.AppendFormat("add column [{0}] ", tf.Name);
                        sb.Append(tf.Type + ";");
                        userProjectSql.Add(sb.ToString());
                    }
                }
                // All ALTER statements for the table go in one batch; when nothing is missing the
                // list is empty.
                Interface.DUpdateDB.UpdateDB(dbKey, userProjectSql, null);

                userProjectSql = new List<string>();
                // Indexes run last, so an index can refer to a column added just above.
                foreach (string indexsql in table.IndexStringList)
                {
                    userProjectSql.Add(indexsql);
                }
                Interface.DUpdateDB.UpdateDB(dbKey, userProjectSql, null);
                #endregion
            }
            catch (Exception ex)
            {
                // An exception in any of the three steps skips the remaining steps for this table
                // only. ValidateDBSchema carries on with the next table.
                MyLog.Windows.Print.Error("ValidateDBSchema CheckTable "+table, ex);
            }
        }

        private static long GetUserVersion(DBKey dbkey)
        {
            SQLiteConnection sqliteConnection = ManagerConnection.GetSQLiteConnection(dbkey);
            using (SQLiteCommand cmd = new SQLiteCommand(sqliteConnection))
            {
                cmd.CommandText = "pragma user_version;";
                return (long)cmd.ExecuteScalar();
            }

        }
        private static void UserVersionIncrease(DBKey dbkey)
        {
            long currentVersion = GetUserVersion(dbkey);
            SQLiteConnection sqliteConnection = ManagerConnection.GetSQLiteConnection(dbkey);
            using (SQLiteCommand cmd = new SQLiteCommand(sqliteConnection))
            {
                cmd.CommandText = string.Format("pragma user_version = {0};", currentVersion + 1);
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Builds an ADD COLUMN statement whose default is pasted in as SQL text. ("KeyWord", Color
        /// INTEGER, "0") gives alter table [KeyWord] add column [Color] INTEGER DEFAULT 0; . A text
        /// default must therefore include its own quotes.
        /// </summary>
        private static string AddColumn(string tableName, TableField field, string defaultValue)
        {
            return string.Format("alter table [{0}] add column [{1}] {2} DEFAULT {3};", tableName, field.Name, field.Type, defaultValue);
        }

        /// <summary>
        /// Runs one statement on the connection that GetSQLiteConnection returns, and logs any
        /// error instead of throwing. When called during validation, it re-enters diclock on the
        /// same thread and gets the connection that was just cached.
        /// </summary>
        private static void AlterTable(DBKey dbkey, string sql)
        {
            try
            {
                SQLiteConnection sqliteConnection = ManagerConnection.GetSQLiteConnection(dbkey);

                using (SQLiteCommand cmd = sqliteConnection.CreateCommand())
                {
                    cmd.CommandText = sql;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 表结构
        /// </summary>
        public class TableStructure
        {
            /// <summary>
            /// 表名
            /// </summary>
            public string TableName
            {
                get { return tbName; }
                set { tbName = value; }
            }

            /// <summary>
            /// 表的字段信息
            /// </summary>
            public List<TableField> Fields
            {
                get { return fields; }
                set { fields = value; }
            }

            /// <summary>
            /// 主键，外键
            /// </summary>
            public List<string> KeyStringList
            {
                get { return keyStringList; }
                set { keyStringList = value; }
            }

            /// <summary>
            /// 索引
            /// </summary>
            public List<string> IndexStringList
            {
                get { return indexStringList; }
                set { indexStringList = value; }
            }


            /// <summary>
            /// All four fields start non-null, so a description whose initializer sets only
            /// TableName can Add to the lists directly, as ValidateDBSchema does.
            /// </summary>
            string tbName = string.Empty;
            List<TableField> fields = new List<TableField>();
            List<string> keyStringList = new List<string>();
            List<string> indexStringList = new List<string>();
        }


        /// <summary>
        /// 表字段结构
        /// </summary>
        public class TableField
        {
            string name = string.Empty;
            string type = string.Empty;

            /// <summary>
            /// Stores name and type as given, with no checks. Both are later placed into SQL text
            /// unchanged, and the type may carry constraints such as NOT NULL or DEFAULT after the
            /// type name.
            /// </summary>
            public TableField(string name, string type)
            {
                this.name = name;
                this.type = type;
            }

            /// <summary>
            /// 字段名
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// 字段类型
            /// </summary>
            public string Type
            {
                get { return type; }
                set { type = value; }
            }
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        /// <remarks>重新打开一次数据库，当目标数据库未被打开过时，由于需要进行一系列的初始化工作，因此耗时，内存占用，耗电量等都比较大。而如果在进行批量的数据库的交互操作之前，（比如进入搜索插件等密集页面之前）首先执行一次本函数，之后的操作会快很多</remarks>
        public static void ReleaseMemory(DBKey key)
        {
            // A null key, or one whose Key is null or empty, is ignored.
            if (key == null || string.IsNullOrEmpty(key.Key))
                return;
            // A full collection runs before the connection is fetched, so objects that are already
            // unreachable are reclaimed first.
            System.GC.Collect();
            System.GC.WaitForFullGCComplete();
            // The returned connection is discarded, but it stays in the cache. For a cached key,
            // this reopens it if needed and reaches SQLiteConnection.ReleaseMemory. For an
            // uncached key, it opens the file, creating and validating it as GetSQLiteConnection
            // does; this is the setup cost the remarks describe paying in advance.
            ManagerConnection.GetSQLiteConnection(key);

        }

    }
}
