using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace RENNOTIA.DalSqlite.Common
{
    public class ManagerConnection
    {
        /// <summary>
        /// Open connections are keyed by DBKey.GetHashCode() rather than by the key object, so any
        /// two DBKey instances whose GetHashCode returns the same value share one entry and one
        /// connection. Entries are added only in GetSQLiteConnection's locked branch. They are
        /// removed by its failed-reopen path and by DeleteDataBase; Close and CloseAll dispose a
        /// connection but leave its entry in place.
        /// </summary>
        private static Dictionary<int, SQLiteConnection> dicConnections = new Dictionary<int, SQLiteConnection>();
        /// <summary>
        /// Hash codes of databases whose tables ValidateDBSchema has already checked in this
        /// process. A code is added before the check does any work and is removed only by
        /// DeleteDataBase. A database reopened after Close or CloseAll is therefore not checked
        /// again, and a check that stopped part way is not retried until the database is deleted.
        /// </summary>
        private static HashSet<int> schemaValidatedDatabases = new HashSet<int>();
        /// <summary>
        /// Guards both collections above. A C# lock is reentrant, so the thread that holds it while
        /// ValidateDBSchema runs inside GetSQLiteConnection can reach GetSQLiteConnection again
        /// through AlterTable without blocking itself.
        /// </summary>
        private static object diclock = new object();
        /// <summary>
        /// 当前推广类型（BAccount.CurrentAdType 设置）；a key that sets no ad type takes it
        /// </summary>
        public static MelrorixAdTypes CurrentAdType { get { return DBKey.CurrentAdType; } set { DBKey.CurrentAdType = value; } }
        /// <summary>
        /// Every command of the process matches its parameters to the SQL's names without case, as
        /// the given SQL expects (UploadGroupIDs binds GroupID to "@GroupID" and "@GroupId").
        /// </summary>
        static ManagerConnection()
        {
            // Changed is a static System.Data.SQLite event, so this one subscription, made when
            // ManagerConnection is first used, applies to new commands on every SQLiteConnection
            // in the process, including connections this class never caches. Commands created
            // before that first use keep the library's default parameter matching.
            SQLiteConnection.Changed += (sender, e) => { if (e.EventType == SQLiteConnectionEventType.NewCommand) ((SQLiteCommand)e.Command).Parameters.NoCase = true; };
        }
        /// <summary>
        /// Returns the shared connection for key, reopening or creating it on demand. Apart from a
        /// null key, every failure gives null rather than an exception, including an absent file
        /// for which ManagerFile.InitDataBase returns false, so each caller must check the result.
        /// The object is shared by all callers of the same key: a caller that closes it only makes
        /// the next call reopen it, while one that disposes it affects everyone holding it.
        /// </summary>
        public static SQLiteConnection GetSQLiteConnection(DBKey key)
        {
            if (key == null)
            {
                MyLog.DalSqlite.Print.Error("DBKey 不能为空");
                // This check sits before the try block, so a null key is the one case that throws
                // out of the method instead of returning null; the log line is written first.
                throw new SQLiteException(SQLiteErrorCode.Error, "DBKey 不能为空");
            }
            //先在没有锁的情况下判断字典是否存在此连接，如果有直接返回，节省锁的时间  可大大提高速度
            try
            {
                SQLiteConnection conn = null;
                // The cache is read under diclock, as it is written, so a lookup waits for a
                // schema validation in progress.
                bool cached;
                lock (diclock)
                {
                    cached = dicConnections.TryGetValue(key.GetHashCode(), out conn);
                }
                if (cached)
                {
                    try
                    {
                        // A cached connection may have been closed by Close, CloseAll or a caller.
                        // Broken is closed and then opened again, Closed is only opened, and any
                        // other state, such as Open, is handed back as it is.
                        switch (conn.State)
                        {
                            case System.Data.ConnectionState.Broken:
                                conn.Close();
                                conn.Open();
                                break;
                            case System.Data.ConnectionState.Closed:
                                conn.Open();
                                break;
                        }
                        // Both cached branches call the connection's ReleaseMemory on every
                        // hand-out, while a freshly created connection is returned without it. The
                        // public ReleaseMemory(DBKey) method depends on this call being made here.
                        conn.ReleaseMemory();
                        return conn;
                    }
                    catch (Exception ex)
                    {
                        // A reopen that throws drops the entry under the lock and falls through to
                        // the locked branch below, which then finds no entry and builds a new
                        // connection to the same file. The error is logged with the database path
                        // and does not reach the caller.
                        lock (diclock)
                        {
                            dicConnections.Remove(key.GetHashCode());
                        }
                        MyLog.DalSqlite.Print.Error("数据库连接已关闭:" + key.GetDataBasePath(), ex);
                    }

                }
                //否则的话就通过锁访问
                lock (diclock)
                {
                    // Second lookup, now under the lock: another thread may have created or
                    // replaced the connection while this one waited, and that connection is
                    // returned instead of a second one being opened. Unlike the first branch, a
                    // reopen that throws here is not caught locally. It reaches the outer catch,
                    // which logs it and returns null while the entry stays cached.
                    if (dicConnections.TryGetValue(key.GetHashCode(), out conn))
                    {
                        switch (conn.State)
                        {
                            case System.Data.ConnectionState.Broken:
                                conn.Close();
                                conn.Open();
                                break;
                            case System.Data.ConnectionState.Closed:
                                conn.Open();
                                break;
                        }
                        conn.ReleaseMemory();
                        return conn;
                    }
                    else
                    {
                        // An existing file skips InitDataBase because && stops at the first false
                        // operand. For a file that does not exist, InitDataBase is asked to
                        // prepare it. If it returns false, the method returns null without logging
                        // and without caching anything, so the next call for the key tries again.
                        string dbPath = key.GetDataBasePath();
                        if (!File.Exists(dbPath) && !ManagerFile.InitDataBase(key))
                        {
                            return null;
                        }
                        // Synchronous=OFF lets SQLite hand writes to the operating system without
                        // waiting for them to reach the disk, which is faster but can lose recent
                        // writes on power loss. Cache Size is counted in pages: 20480 pages of
                        // 16384 bytes is 335,544,320 bytes, or 320 MiB, as an upper bound per
                        // connection. Page Size only shapes a database that has no content yet; an
                        // existing file keeps its own page size. CheckIfDbMalformed builds the
                        // same string, so the two should change together.
                        conn = new SQLiteConnection(string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", dbPath));
                        conn.Open();
                        MyLog.DalSqlite.Print.Info("创建连接:" + dbPath);
                        if (!dicConnections.ContainsKey(key.GetHashCode()))
                        {
                            dicConnections.Add(key.GetHashCode(), conn);
                        }
                        // Only User and Account databases get their schema checked. The
                        // User branch builds the User table, and every other validated type
                        // builds the account-level tables.
                        if (key.Type == DBType.User)
                        {
                           // Validation runs while diclock is held and after the new entry has
                           // been cached. The nested GetSQLiteConnection call that AlterTable
                           // makes on this thread therefore returns this same connection instead
                           // of opening another. Other threads asking for any database wait until
                           // the whole check has finished.
                           ValidateDBSchema(key);
                        }
                        if (key.Type == DBType.Account)
                        {
                            // Only CheckTable and AlterTable catch their own errors. An exception
                            // from any other step, such as InitColorData, leaves ValidateDBSchema
                            // and reaches the outer catch, so the caller gets null. The connection
                            // still stays cached and the key stays marked as validated, so the
                            // next call returns the connection without checking the tables again.
                            ValidateDBSchema(key);
                        }
                        return conn;
                    }
                }
            }
            catch (Exception e)
            {
                // Everything thrown from the locked branch ends here, including a failing Open of
                // a new connection. It is logged with its message and the caller gets null, the
                // same result as an absent file that could not be prepared.
                MyLog.DalSqlite.Print.Error("连接数据库失败:" + e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// Tells whether opening the file fails with SQLite's malformed-image error. It returns
        /// false for a null key, for an absent file and for a successful open, and true only when
        /// the exception text contains that phrase. Any other failure, such as a locked or
        /// unreadable file, also returns false. It uses its own connection and never touches the
        /// cache.
        /// </summary>
        public static bool CheckIfDbMalformed(DBKey key)
        {
            if (key == null)
                return false;
            try
            {
                SQLiteConnection conn = null;
                string dbPath = key.GetDataBasePath();
                // Without this check, opening would create an empty database file, since the
                // connection string does not set FailIfMissing. A file that does not exist
                // therefore counts as not malformed and is left uncreated.
                if (!File.Exists(dbPath))
                    return false;
                conn = new SQLiteConnection(string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", dbPath));
                conn.Open();
                conn.Close();
                return false;
            }
            catch(Exception e)
            {
                // The test matches message text, so it depends on the exact wording SQLite uses
                // for a corrupt file appearing in the exception message.
                return e.Message.Contains("database disk image is malformed");
            }
        }

        /// <summary>
        /// 关闭所有数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool CloseAll()
        {
            try
            {
                // _close disposes each connection but does not remove its entry, which is what
                // lets this foreach run over Keys; removing entries inside the loop would make the
                // enumerator throw InvalidOperationException. Because _close catches and logs its
                // own errors, one connection that fails to close does not stop the others. The
                // entries and the validated marks stay, so the next GetSQLiteConnection for a key
                // meets the disposed object first and goes through the reopen path.
                lock (diclock)
                {
                    foreach (int key in dicConnections.Keys)
                    {
                        _close(key);
                    }
                }
                // Forcing a collection and then waiting for finalizers makes the finalizers of
                // unreachable objects run before the method returns, rather than at some later
                // collection. The result is false only if the lock, the loop or these calls throw.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                return true;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("关闭全部数据库连接失败:" + e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool Close(DBKey key)
        {
            // key is dereferenced outside any try, so a null key throws NullReferenceException to
            // the caller. Unlike CloseAll, this path calls _close without taking diclock, and the
            // entry stays in the dictionary; DeleteDataBase removes it after calling this method.
            bool closed = _close(key.GetHashCode());
            //解决锁的问题
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // True when a cached connection was found and disposed; false when there was none or
            // when _close logged a failure.
            return closed;
        }

        /// <summary>
        /// Disposes the cached connection for one hash code and leaves both the dictionary and the
        /// locking to its callers. It returns true only when an entry exists and all three steps
        /// succeed. An absent entry gives false, and any exception is logged and gives false.
        /// </summary>
        private static bool _close(int key)
        {
            try
            {
                SQLiteConnection conn = new SQLiteConnection();
                if (dicConnections.TryGetValue(key, out conn))
                {
                    // ClearPool empties System.Data.SQLite's pool for this connection's connection
                    // string, so pooled handles opened with the same string are closed along with
                    // this object. Close and Dispose then release the object itself.
                    SQLiteConnection.ClearPool(conn);
                    conn.Close();
                    conn.Dispose();
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("关闭数据库连接失败" + e?.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <returns></returns>
        public static bool DeleteDataBase(DBKey key)
        {
            // Order matters here. Close disposes the connection and runs finalizers before the
            // file is deleted. The lock block then removes the dictionary entry and the validated
            // mark, so that no later call hands out the disposed object or skips the schema check.
            // A null key makes Close throw inside this try, so it is logged and gives false like
            // any other failure.
            try
            {
                Close(key);
                lock (diclock)
                {
                    dicConnections.Remove(key.GetHashCode());
                    // A new file in its place gets its tables again.
                    schemaValidatedDatabases.Remove(key.GetHashCode());
                }
                // The result is whatever MyTools.DeleteFile returns for the database path; the
                // cache entries are already gone even if the delete fails.
                return RENNOTIA.Common.MyTools.DeleteFile(key.GetDataBasePath());
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("删除数据库失败:" + e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// 读取Pragma user_version值，如果值为1则为关键词表添加颜色标记字段Color，ColorBackup，ColorTag，
        /// 并将user_version加1
        /// </summary>
        private static void UpdateDBSchema(DBKey key)
        {
            // Any user_version other than 1 leaves the database untouched, including 0 for a
            // database that never set it and 2 after this method has run once. GetUserVersion goes
            // through GetSQLiteConnection, so on the first open of an account database the schema
            // check runs before the version is read.
            long userVersion = GetUserVersion(key);
            if (userVersion == 1)
            {
                List<string> sqlList = new List<string>();
                // AddColumn("KeyWord", new TableField("Color", "INTEGER"), "0") gives alter table
                // [KeyWord] add column [Color] INTEGER DEFAULT 0; so rows already in KeyWord read
                // 0 in the new column rather than NULL.
                sqlList.Add(AddColumn("KeyWord", new TableField("Color", "INTEGER"), "0"));
                sqlList.Add(AddColumn("KeyWord", new TableField("ColorBackup", "INTEGER"), "0"));
                sqlList.Add(AddColumn("KeyWord", new TableField("ColorTag", "INTEGER"), "0"));
                sqlList.Add(string.Format("pragma user_version = {0};", userVersion + 1));
                Interface.DUpdateDB.UpdateDB(key, sqlList, null);

            }

        }

        /// <summary>
        /// 检查数据库表结构，如果表丢失则创建
        /// </summary>
        private static void ValidateDBSchema(DBKey key)
        {
            // The hash code is marked before any table is touched. This stops a nested call from
            // starting the check again, and it means a check that ends early is not repeated in
            // this process. The set is read and written here without a lock of its own; its one
            // caller, GetSQLiteConnection, already holds diclock.
            if (schemaValidatedDatabases.Contains(key.GetHashCode()))
                return;
            schemaValidatedDatabases.Add(key.GetHashCode());
            //如果表不存在则建表，已存在检查新添加的列，如果不存在则验证表；
            if (key.Key == "User")
            {
                // The branch follows key.Key, the string, not key.Type, which is what
                // GetSQLiteConnection tests. A key of type DBType.User whose Key is not "User"
                // gets the account tables, and a key of type DBType.Account whose Key is "User"
                // gets only this table.
                TableStructure tableUser = new TableStructure() { TableName = "User" };
                tableUser.Fields.Add(new TableField("Useruuid", "TEXT(32) NOT NULL DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("PlatformType", "SMALLINT(2)"));
                tableUser.Fields.Add(new TableField("UserType", "SMALLINT"));
                tableUser.Fields.Add(new TableField("Role", "SMALLINT DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("Use", "SMALLINT DEFAULT NULL"));
                // Declared types follow SQLite's affinity rules rather than strict typing. LONG
                // here and BOOL below contain none of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or
                // DOUB, so they get NUMERIC affinity; SMALLINT gets INTEGER and TEXT gets TEXT.
                tableUser.Fields.Add(new TableField("AccountID", "LONG DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("AgentName", "TEXT DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("Name", "TEXT DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("RememberPassword", "BOOL DEFAULT 0"));
                tableUser.Fields.Add(new TableField("Password", "TEXT"));
                tableUser.Fields.Add(new TableField("LoginNumber", "INTEGER DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("LoginTime", "TIMESTAMP DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("CreateTime", "TIMESTAMP DEFAULT NULL"));
                tableUser.Fields.Add(new TableField("Company", "TEXT DEFAULT NULL"));
                // KeyStringList entries are copied verbatim after all the columns inside the
                // CREATE TABLE parentheses. IndexStringList entries run later as separate
                // statements, once the table and its columns exist.
                tableUser.KeyStringList.Add("PRIMARY KEY ([Useruuid] ASC)");
                // Each index statement carries IF NOT EXISTS because CheckTable runs every one of
                // them on each first open of the database in a process; one without it would fail
                // once the index exists. The UNIQUE index on Name refuses two users with the same
                // Name. Several rows with a NULL Name are still allowed, since SQLite treats NULLs
                // as distinct in a unique index.
                tableUser.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexID On [User] (Useruuid ASC);");
                tableUser.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexName On [User] (Name ASC);");


                // CheckTable logs and swallows its own errors, so the User database ends its check
                // here whether or not the table could be built.
                CheckTable(key, tableUser);

            }

            else
            {

                // Every key other than "User" builds this account schema, with one CheckTable call
                // per table in the order below. Each call catches its own errors, so one table
                // that fails does not stop the tables after it; InitColorData is the step that can
                // end the method early.
                TableStructure tableAccount = new TableStructure() { TableName = "Account" };
                // Accountuuid and AccountID are NOT NULL with no default. SQLite's ALTER TABLE
                // cannot add such a column, nor a PRIMARY KEY or UNIQUE one, so columns of that
                // kind exist only when the table is first created. A column appended to any list
                // here later should allow NULL or carry a non-null DEFAULT, so that older
                // databases gain it too.
                tableAccount.Fields.Add(new ManagerConnection.TableField("Accountuuid", "TEXT(32) NOT NULL"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("AccountSID", "TEXT(50)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("AccountID", "INTEGER NOT NULL"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("LocalState", "SMALLINT(2)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("BudgetTag", "SMALLINT(1)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ExcludeIpsTag", "SMALLINT(1)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RegionsTag", "SMALLINT(1)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("Tag", "SMALLINT(2)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("Type", "SMALLINT(2)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("AccountName", "TEXT(50)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("StarLevel", "INTEGER"));
                // DOUBLE contains DOUB, so these columns get REAL affinity. The TIMESTAMP,
                // DATETIME and TIME columns in this method contain no affinity marker and get
                // NUMERIC, so a date stored as text that does not look like a number stays text.
                tableAccount.Fields.Add(new ManagerConnection.TableField("Balance", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("TotalCost", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("TotalPay", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("Budget", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("Regions", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ExcludeIps", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("domains", "TEXT(100)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CreateTime", "TIMESTAMP"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("UpdateTime", "TIMESTAMP"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("DailyPriceModTimes", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("TagBackup", "SMALLINT(2)"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("BudgetBackup", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RegionsBackup", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ExcludeIpsBackup", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RCost", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RCpc", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RClick", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RCtr", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RAvgRank", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RKeyCount", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RTs", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RImpression", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RBeginDate", "TIMESTAMP"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("REndDate", "TIMESTAMP"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("RDevice", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("Company", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("SmallAccount", "TEXT"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostCurrent", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostYestoday", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostBeforeYesterday", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostUpdateTime", "TIMESTAMP"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ReportDateType", "INTEGER"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostToday2Before", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("CostYesterday2Before", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ClickToday2Before", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("ClickYesterday2Before", "DOUBLE"));
                tableAccount.Fields.Add(new ManagerConnection.TableField("XAxisCost", "TEXT"));//记录账户消费趋势图x坐标
                tableAccount.Fields.Add(new ManagerConnection.TableField("YAxisCost", "TEXT"));//记录账户消费趋势图y坐标
                tableAccount.Fields.Add(new ManagerConnection.TableField("XAxisClick", "TEXT"));//记录账户点击趋势图x坐标
                tableAccount.Fields.Add(new ManagerConnection.TableField("YAxisClick", "TEXT"));//记录账户点击趋势图y坐标
                tableAccount.KeyStringList.Add("PRIMARY KEY ([Accountuuid] ASC)");
                tableAccount.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexAccountID On [Account] (AccountID ASC);");
                tableAccount.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexLocalState On [Account] (LocalState ASC);");
                tableAccount.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexTag On [Account] (Tag ASC);");
                CheckTable(key, tableAccount);

                // AccountStarLevelLimit declares no primary key, so SQLite keeps its rows only by
                // the hidden rowid and accepts identical rows. Monitor, Report and AdvanceSearch
                // below are declared the same way.
                TableStructure tableAccountStarLevelLimit = new TableStructure() { TableName = "AccountStarLevelLimit" };
                tableAccountStarLevelLimit.Fields.Add(new TableField("AdStyle", "INTEGER"));
                tableAccountStarLevelLimit.Fields.Add(new TableField("AdDescription", "TEXT"));
                tableAccountStarLevelLimit.Fields.Add(new TableField("StarLevel", "INTEGER"));
                tableAccountStarLevelLimit.Fields.Add(new TableField("CountLimit", "INTEGER"));
                CheckTable(key, tableAccountStarLevelLimit);

                // Id is INTEGER PRIMARY KEY AUTOINCREMENT, which makes it the rowid and lets
                // SQLite assign it; AUTOINCREMENT also keeps an id from being reused after its row
                // is deleted. The key lives in the field text, so this table has no KeyStringList
                // entry.
                TableStructure tableColorTag = new TableStructure() { TableName = "ColorTag" };
                tableColorTag.Fields.Add(new TableField("Id", "INTEGER PRIMARY KEY AUTOINCREMENT"));
                tableColorTag.Fields.Add(new TableField("Type", "INTEGER NOT NULL"));
                tableColorTag.Fields.Add(new TableField("TypeDesc", "VARCHAR(50)"));
                tableColorTag.Fields.Add(new TableField("ColorTag", "INTEGER NOT NULL"));
                tableColorTag.Fields.Add(new TableField("ColorDesc", "VARCHAR(50)"));
                CheckTable(key, tableColorTag);
                // InitColorData must come after the CheckTable call above, because its count query
                // reads ColorTag, which a new database does not have before this point. It runs on
                // every first open of the database in a process and seeds rows only when the table
                // is empty.
                InitColorData(key);

                TableStructure tablePlan = new TableStructure { TableName = "Plan" };
                tablePlan.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tablePlan.Fields.Add(new TableField("Accountuuid", "TEXT(32) NOT NULL"));
                tablePlan.Fields.Add(new TableField("AccountID", "INTEGER"));
                tablePlan.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                tablePlan.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tablePlan.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                // RepeatTag appears on Plan, Group, KeyWord and several later tables. Only
                // KeyWord's gets an index, added through AlterTable at the end of this method.
                tablePlan.Fields.Add(new TableField("RepeatTag", "INT"));
                tablePlan.Fields.Add(new TableField("BudgetTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("ExcludeIpsTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("RegionsTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("ShowProbTag", "SMALLINT(1)"));

                tablePlan.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("JoinUnionTag", "SMALLINT(1)"));

                tablePlan.Fields.Add(new TableField("CpcPlanNameTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("OfflineTimeTag", "SMALLINT(1)"));
                tablePlan.Fields.Add(new TableField("ScheduleTag", "SMALLINT(1)"));


                // The numbers in types such as TEXT(50), SMALLINT(4) or BOOL(1) are kept only as
                // part of the declared type text. SQLite enforces no length or size from them, so
                // a longer value is stored in full.
                tablePlan.Fields.Add(new TableField("CpcPlanName", "TEXT(50)"));
                tablePlan.Fields.Add(new TableField("Budget", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("ShowProb", "SMALLINT(4)"));
                tablePlan.Fields.Add(new TableField("Pause", "BOOL(1)"));
                tablePlan.Fields.Add(new TableField("JoinUnion", "BOOL(1)"));

                tablePlan.Fields.Add(new TableField("UntionPrice", "DOUBLE"));

                tablePlan.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                tablePlan.Fields.Add(new TableField("Regions", "TEXT"));
                tablePlan.Fields.Add(new TableField("ExcludeIps", "TEXT"));
                tablePlan.Fields.Add(new TableField("NegativeWords", "TEXT"));
                tablePlan.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));
                tablePlan.Fields.Add(new TableField("OfflineTime", "TEXT"));
                tablePlan.Fields.Add(new TableField("Schedule", "TEXT"));
                // BPlan's plan lookups select it with the schedule
                tablePlan.Fields.Add(new TableField("SchedulePriceFactors", "TEXT"));
                tablePlan.Fields.Add(new TableField("IsAccountRegions", "SMALLINT(1)"));


                tablePlan.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                tablePlan.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                tablePlan.Fields.Add(new TableField("RCost", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("RClick", "INTEGER"));
                tablePlan.Fields.Add(new TableField("RImpression", "INTEGER"));
                tablePlan.Fields.Add(new TableField("RCtr", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                tablePlan.Fields.Add(new TableField("RTs", "INTEGER"));
                tablePlan.Fields.Add(new TableField("TagBackup", "INTEGER"));
                tablePlan.Fields.Add(new TableField("BudgetBackup", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("ShowProbBackup", "INTEGER"));
                tablePlan.Fields.Add(new TableField("PauseBackup", "BOOL(1)"));
                tablePlan.Fields.Add(new TableField("JoinUnionBackup", "BOOL(1)"));
                tablePlan.Fields.Add(new TableField("RegionsBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("ExcludeIpsBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("CpcPlanNameBackup", "TEXT"));

                tablePlan.Fields.Add(new TableField("OfflineTimeBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("ScheduleBackup", "TEXT"));
                tablePlan.Fields.Add(new TableField("MobilePriceRate", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("MobilePriceRateBackup", "DOUBLE"));
                tablePlan.Fields.Add(new TableField("MobilePriceRateTag", "SMALLINT"));
                // the plan type that PlanEntity and PlanBusiness (GetPlanType, UpdatePlanType, restore) read and write
                tablePlan.Fields.Add(new TableField("PlanType", "INT"));
                tablePlan.Fields.Add(new TableField("PlanTypeBackup", "INT"));
                tablePlan.Fields.Add(new TableField("PlanTypeTag", "SMALLINT"));
                tablePlan.KeyStringList.Add("PRIMARY KEY ([Planuuid] ASC)");
                // SQLite checks FOREIGN KEY clauses only on connections with foreign_keys turned
                // on, and the connection string in GetSQLiteConnection does not set it. On those
                // connections these clauses stay in the table definition without blocking any
                // insert or delete.
                tablePlan.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
                tablePlan.IndexStringList.Add("CREATE INDEX IF NOT EXISTS plan_index_cpcplanid  ON [Plan] (CpcPlanId DESC);");
                // IsMerged is appended after the key and index lines, but CheckTable writes all
                // Fields before any KeyStringList entry, so it still lands among the columns, as
                // the last one. On an older Plan table it is added by ALTER TABLE, and its DEFAULT
                // 0 gives existing rows 0.
                tablePlan.Fields.Add(new TableField("IsMerged", "BOOL DEFAULT 0"));//粘贴合并
                CheckTable(key, tablePlan);

                // GROUP is an SQL keyword, so this name works only because CheckTable and the
                // index statements wrap it in brackets; other SQL against this table needs [Group]
                // as well.
                TableStructure tableGroup = new TableStructure() { TableName = "Group" };
                tableGroup.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                tableGroup.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tableGroup.Fields.Add(new TableField("CpcPlanId", "LONG"));
                tableGroup.Fields.Add(new TableField("GroupID", "LONG"));
                tableGroup.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tableGroup.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tableGroup.Fields.Add(new TableField("RepeatTag", "INT"));
                tableGroup.Fields.Add(new TableField("GroupNameTag", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("MaxPriceTag", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));
                tableGroup.Fields.Add(new TableField("GroupName", "TEXT(50)"));
                tableGroup.Fields.Add(new TableField("MaxPrice", "DOUBLE"));
                tableGroup.Fields.Add(new TableField("NegativeWords", "TEXT"));
                tableGroup.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));

                tableGroup.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                tableGroup.Fields.Add(new TableField("Pause", "BOOL(2)"));
                tableGroup.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                tableGroup.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                tableGroup.Fields.Add(new TableField("RCost", "DOUBLE"));
                tableGroup.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tableGroup.Fields.Add(new TableField("RClick", "INTEGER"));
                tableGroup.Fields.Add(new TableField("RImpression", "INTEGER"));
                tableGroup.Fields.Add(new TableField("RCtr", "INTEGER"));
                tableGroup.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                tableGroup.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                tableGroup.Fields.Add(new TableField("RTs", "INTEGER"));
                tableGroup.Fields.Add(new TableField("GroupNameBackup", "TEXT"));
                tableGroup.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
                tableGroup.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
                tableGroup.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
                tableGroup.Fields.Add(new TableField("MaxPriceBackup", "DOUBLE"));
                tableGroup.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                // localstatecount and tagcount are lowercase. SQLite matches column names without
                // regard to ASCII case, and so does CheckTable's absent-column test, so they match
                // however a query spells them.
                tableGroup.Fields.Add(new TableField("localstatecount", "INTEGER"));
                tableGroup.Fields.Add(new TableField("tagcount", "INTEGER"));
                tableGroup.Fields.Add(new TableField("DeepLink", "TEXT"));
                tableGroup.Fields.Add(new TableField("DeepLinkBackup", "TEXT"));
                tableGroup.Fields.Add(new TableField("DeepLinkTag", "SMALLINT(1)"));
                tableGroup.KeyStringList.Add("PRIMARY KEY ([Groupuuid] ASC)");
                tableGroup.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
                tableGroup.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_cpcplanid  ON [Group] (CpcPlanId DESC);");
                tableGroup.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_groupid  ON [Group] (GroupID DESC);");
                tableGroup.Fields.Add(new TableField("IsMerged", "BOOL DEFAULT 0"));//粘贴合并
                CheckTable(key, tableGroup);

                TableStructure tableIdea = new TableStructure() { TableName = "Idea" };
                tableIdea.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
                tableIdea.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                tableIdea.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tableIdea.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                tableIdea.Fields.Add(new TableField("GroupID", "INTEGER"));
                tableIdea.Fields.Add(new TableField("IdeaID", "INTEGER"));
                tableIdea.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tableIdea.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tableIdea.Fields.Add(new TableField("RepeatTag", "INTEGER"));
                tableIdea.Fields.Add(new TableField("TitleTag", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("Description1Tag", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("Description2Tag", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("ShowUrlTag", "SMALLINT(1)"));
                tableIdea.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));

                tableIdea.Fields.Add(new TableField("Pause", "BOOL(2)"));


                tableIdea.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tableIdea.Fields.Add(new TableField("Title", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("Description1", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("Description2", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("VisitUrl", "TEXT"));
                tableIdea.Fields.Add(new TableField("ShowUrl", "TEXT"));

                // Idea declares CreateTime and UpdateTime as TIME while Plan and Group use
                // TIMESTAMP; both spellings get NUMERIC affinity in SQLite.
                tableIdea.Fields.Add(new TableField("CreateTime", "TIME"));
                tableIdea.Fields.Add(new TableField("UpdateTime", "TIME"));
                tableIdea.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
                tableIdea.Fields.Add(new TableField("TitleBackup", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("Description1Backup", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("Description2Backup", "TEXT(100)"));
                tableIdea.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
                tableIdea.Fields.Add(new TableField("ShowUrlBackup", "TEXT"));
                tableIdea.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                tableIdea.Fields.Add(new TableField("RCost", "DOUBLE"));
                tableIdea.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tableIdea.Fields.Add(new TableField("RClick", "INTEGER"));
                tableIdea.Fields.Add(new TableField("RImpression", "INTEGER"));
                tableIdea.Fields.Add(new TableField("RCtr", "INTEGER"));
                tableIdea.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                tableIdea.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                tableIdea.Fields.Add(new TableField("RTs", "INTEGER"));
                tableIdea.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                tableIdea.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
                tableIdea.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));
                tableIdea.Fields.Add(new TableField("MobileShowUrl", "TEXT"));
                tableIdea.Fields.Add(new TableField("MobileShowUrlBackup", "TEXT"));
                tableIdea.Fields.Add(new TableField("MobileShowUrlTag", "SMALLINT"));
                tableIdea.Fields.Add(new TableField("ShadowStatus", "SMALLINT(3)"));
                tableIdea.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tableIdea.Fields.Add(new TableField("Quality", "INTEGER"));
                tableIdea.Fields.Add(new TableField("Preference", "SMALLINT"));
                tableIdea.Fields.Add(new TableField("PreferenceTag", "SMALLINT"));
                tableIdea.Fields.Add(new TableField("PreferenceBackup", "SMALLINT"));
                // These columns carry DEFAULT 0 in their type text, so when CheckTable adds them
                // to an older Idea table, existing rows read 0 instead of NULL; ClickValue below
                // works the same way.
                tableIdea.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
                tableIdea.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
                tableIdea.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));
                tableIdea.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));
                tableIdea.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
                tableIdea.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                tableIdea.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
                tableIdea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_cpcplanid  ON [Idea] (CpcPlanId DESC);");
                tableIdea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_groupuuid  ON [Idea] (Groupuuid ASC);");
                tableIdea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_ideaid  ON [Idea] (IdeaID DESC);");
                tableIdea.Fields.Add(new TableField("IsMerged", "BOOL DEFAULT 0"));//粘贴合并
                CheckTable(key, tableIdea);

                // UpdateDBSchema alters this table, and the RepeatTag index at the end of this
                // method targets it. That statement spells it keyword, which SQLite treats as the
                // same table because table names ignore ASCII case.
                TableStructure tableKeyword = new TableStructure() { TableName = "KeyWord" };
                tableKeyword.Fields.Add(new TableField("KeyWorduuid", "TEXT(32) NOT NULL"));
                tableKeyword.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tableKeyword.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                tableKeyword.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("GroupID", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("CpcId", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                tableKeyword.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tableKeyword.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tableKeyword.Fields.Add(new TableField("RepeatTag", "INT"));

                tableKeyword.Fields.Add(new TableField("PriceTag", "SMALLINT(1)"));
                tableKeyword.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
                tableKeyword.Fields.Add(new TableField("MatchTypeTag", "SMALLINT(1)"));
                tableKeyword.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));

                tableKeyword.Fields.Add(new TableField("IsGroupPriceTag", "SMALLINT(1)"));

                tableKeyword.Fields.Add(new TableField("Cpc", "TEXT(50)"));
                tableKeyword.Fields.Add(new TableField("Price", "DOUBLE"));
                tableKeyword.Fields.Add(new TableField("VisitUrl", "TEXT"));
                tableKeyword.Fields.Add(new TableField("MatchType", "INT"));
                tableKeyword.Fields.Add(new TableField("Pause", "BOOL(2)"));

                tableKeyword.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                tableKeyword.Fields.Add(new TableField("IsGroupPrice", "BOOL"));
                tableKeyword.Fields.Add(new TableField("IsShow", "SMALLINT"));
                tableKeyword.Fields.Add(new TableField("CpcQuality", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("CpcMobileQuality", "INTEGER"));

                tableKeyword.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                tableKeyword.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                tableKeyword.Fields.Add(new TableField("RCost", "DOUBLE"));
                tableKeyword.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tableKeyword.Fields.Add(new TableField("RClick", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("RImpression", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("RCtr", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                tableKeyword.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("RTs", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("TagBackup", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
                tableKeyword.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
                tableKeyword.Fields.Add(new TableField("MatchTypeBackup", "INTEGER"));
                tableKeyword.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tableKeyword.Fields.Add(new TableField("IsGroupPriceBackup", "BOOL"));
                tableKeyword.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                tableKeyword.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
                tableKeyword.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));
                tableKeyword.Fields.Add(new TableField("NotShowReason", "TEXT"));
                tableKeyword.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                // IsNotInsert defaults to 0 the same way, so rows stored before the column was
                // added read 0.
                tableKeyword.Fields.Add(new TableField("IsNotInsert", "SMALLINT DEFAULT 0"));
                tableKeyword.Fields.Add(new TableField("NotInsertReason", "TEXT"));
                tableKeyword.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
                tableKeyword.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
                tableKeyword.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));
                tableKeyword.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));
                tableKeyword.Fields.Add(new TableField("AppInvokeUrl", "TEXT"));
                tableKeyword.Fields.Add(new TableField("AppInvokeUrlBackup", "TEXT"));
                tableKeyword.Fields.Add(new TableField("AppInvokeUrlTag", "SMALLINT"));
                tableKeyword.Fields.Add(new TableField("AppPackage", "TEXT"));
                tableKeyword.Fields.Add(new TableField("AppPackageBackup", "TEXT"));
                tableKeyword.Fields.Add(new TableField("AppPackageTag", "SMALLINT"));
                tableKeyword.KeyStringList.Add("PRIMARY KEY ([KeyWorduuid] ASC)");
                tableKeyword.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
                tableKeyword.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                tableKeyword.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcplanid  ON [KeyWord] (CpcPlanId DESC);");
                tableKeyword.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_groupuuid  ON [KeyWord] (Groupuuid ASC);");
                tableKeyword.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcid  ON [KeyWord] (CpcId DESC);");
                tableKeyword.Fields.Add(new TableField("IsMerged", "BOOL DEFAULT 0"));//粘贴合并
                CheckTable(key, tableKeyword);

                // The Pic and Subchain tables that follow carry an Extraideauuid column. Only the
                // four under Extraidea and ExtraShadowIdea declare it as a FOREIGN KEY; the
                // SuperCrown and Crown ones do not.
                TableStructure tbExtraidea = new TableStructure() { TableName = "Extraidea" };
                tbExtraidea.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                tbExtraidea.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                tbExtraidea.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                tbExtraidea.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                tbExtraidea.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                tbExtraidea.Fields.Add(new TableField("GroupId", "BIGINT"));
                tbExtraidea.Fields.Add(new TableField("IsNew", "INT"));
                tbExtraidea.Fields.Add(new TableField("Tag", "INT"));
                tbExtraidea.Fields.Add(new TableField("LocalState", "INT"));
                tbExtraidea.Fields.Add(new TableField("Pause", "BOOL"));
                tbExtraidea.Fields.Add(new TableField("PauseTag", "INT"));
                tbExtraidea.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tbExtraidea.Fields.Add(new TableField("SubchainStatus", "INT"));
                tbExtraidea.Fields.Add(new TableField("PicStatus", "INT"));
                tbExtraidea.Fields.Add(new TableField("CreateTime", "DATETIME"));
                tbExtraidea.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tbExtraidea.Fields.Add(new TableField("DeviceType", "INT"));
                tbExtraidea.Fields.Add(new TableField("Validity", "INT"));
                tbExtraidea.Fields.Add(new TableField("ShadowPicStatus", "INT"));
                tbExtraidea.Fields.Add(new TableField("ShadowSubchainStatus", "INT"));
                tbExtraidea.Fields.Add(new TableField("SubchainAuditFailedReason", "TEXT"));
                tbExtraidea.Fields.Add(new TableField("PicAuditFailedReason", "TEXT"));
                tbExtraidea.Fields.Add(new TableField("ShadowTag", "INT"));
                tbExtraidea.KeyStringList.Add("primary key ([Extraideauuid])");
                tbExtraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_cpcplanid  ON [Extraidea] (CpcPlanId DESC);");
                tbExtraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_groupuuid  ON [Extraidea] (Groupuuid ASC);");
                tbExtraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_extraideaid  ON [Extraidea] (ExtraideaId DESC);");
                CheckTable(key, tbExtraidea);

                TableStructure tbExtraideaPic = new TableStructure() { TableName = "ExtraideaPic" };
                tbExtraideaPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                tbExtraideaPic.Fields.Add(new TableField("Pic", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("PicBackup", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("PicTag", "INT"));
                tbExtraideaPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("PicUrlTag", "INT"));
                tbExtraideaPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbExtraideaPic.Fields.Add(new TableField("PicId", "INT"));
                tbExtraideaPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                tbExtraideaPic.KeyStringList.Add("CONSTRAINT FKF023FE6049815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
                CheckTable(key, tbExtraideaPic);

                TableStructure tbExtraideaSubchain = new TableStructure() { TableName = "ExtraideaSubchain" };
                tbExtraideaSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                tbExtraideaSubchain.Fields.Add(new TableField("Name", "TEXT"));
                tbExtraideaSubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                tbExtraideaSubchain.Fields.Add(new TableField("NameTag", "INT"));
                tbExtraideaSubchain.Fields.Add(new TableField("Url", "TEXT"));
                tbExtraideaSubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                tbExtraideaSubchain.Fields.Add(new TableField("UrlTag", "INT"));
                tbExtraideaSubchain.Fields.Add(new TableField("Rank", "INT"));
                tbExtraideaSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbExtraideaSubchain.Fields.Add(new TableField("SubchainId", "INT"));
                tbExtraideaSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                tbExtraideaSubchain.KeyStringList.Add("CONSTRAINT FK2B9EE39149815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
                CheckTable(key, tbExtraideaSubchain);

                // IdeaShadow supplies no index statements, so only its CREATE and column steps do
                // work in CheckTable.
                TableStructure tbShadowIdea = new TableStructure() { TableName = "IdeaShadow" };
                tbShadowIdea.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
                tbShadowIdea.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                tbShadowIdea.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tbShadowIdea.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("GroupID", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("IdeaID", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                tbShadowIdea.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tbShadowIdea.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tbShadowIdea.Fields.Add(new TableField("Pause", "BOOL(2)"));
                tbShadowIdea.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tbShadowIdea.Fields.Add(new TableField("Title", "TEXT(100)"));
                tbShadowIdea.Fields.Add(new TableField("Description1", "TEXT(100)"));
                tbShadowIdea.Fields.Add(new TableField("Description2", "TEXT(100)"));
                tbShadowIdea.Fields.Add(new TableField("VisitUrl", "TEXT"));
                tbShadowIdea.Fields.Add(new TableField("ShowUrl", "TEXT"));
                tbShadowIdea.Fields.Add(new TableField("CreateTime", "TIME"));
                tbShadowIdea.Fields.Add(new TableField("UpdateTime", "TIME"));
                tbShadowIdea.Fields.Add(new TableField("RCost", "DOUBLE"));
                tbShadowIdea.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tbShadowIdea.Fields.Add(new TableField("RClick", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("RImpression", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("RCtr", "INTEGER"));
                tbShadowIdea.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                tbShadowIdea.Fields.Add(new TableField("MobileShowUrl", "TEXT"));
                tbShadowIdea.Fields.Add(new TableField("Preference", "SMALLINT"));
                tbShadowIdea.Fields.Add(new TableField("auditFailedReason", "TEXT"));
                tbShadowIdea.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
                tbShadowIdea.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                tbShadowIdea.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [] ([])");
                CheckTable(key, tbShadowIdea);

                TableStructure tbExtraShadowIdea = new TableStructure() { TableName = "ExtraShadowIdea" };
                tbExtraShadowIdea.Fields.Add(new TableField("Extraideauuid", "TEXT NOT NULL"));
                tbExtraShadowIdea.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                tbExtraShadowIdea.Fields.Add(new TableField("Planuuid", "TEXT NOT NULL"));
                tbExtraShadowIdea.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                tbExtraShadowIdea.Fields.Add(new TableField("Groupuuid", "TEXT NOT NULL"));
                tbExtraShadowIdea.Fields.Add(new TableField("GroupId", "BIGINT"));
                tbExtraShadowIdea.Fields.Add(new TableField("IsNew", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("Tag", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("LocalState", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("Pause", "BOOL"));
                tbExtraShadowIdea.Fields.Add(new TableField("SubchainStatus", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("PicStatus", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("CreateTime", "DATETIME"));
                tbExtraShadowIdea.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tbExtraShadowIdea.Fields.Add(new TableField("DeviceType", "INT"));
                tbExtraShadowIdea.Fields.Add(new TableField("Validity", "INT"));
                tbExtraShadowIdea.KeyStringList.Add("PRIMARY KEY ([Extraideauuid])");
                CheckTable(key, tbExtraShadowIdea);

                TableStructure tbExtraShadowIdeaPic = new TableStructure() { TableName = "ExtraShadowIdeaPic" };
                tbExtraShadowIdeaPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                tbExtraShadowIdeaPic.Fields.Add(new TableField("Pic", "TEXT"));
                tbExtraShadowIdeaPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                tbExtraShadowIdeaPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                tbExtraShadowIdeaPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbExtraShadowIdeaPic.Fields.Add(new TableField("PicId", "INT"));
                tbExtraShadowIdeaPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                tbExtraShadowIdeaPic.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
                CheckTable(key, tbExtraShadowIdeaPic);

                TableStructure tbExtraShadowIdeaSubchain = new TableStructure() { TableName = "ExtraShadowIdeaSubchain" };
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("Name", "TEXT"));
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("Url", "TEXT"));
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("Rank", "INT"));
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbExtraShadowIdeaSubchain.Fields.Add(new TableField("SubchainId", "INT"));
                tbExtraShadowIdeaSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                tbExtraShadowIdeaSubchain.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
                CheckTable(key, tbExtraShadowIdeaSubchain);


                // Index names share a single namespace across the whole database, so each table's
                // indexes carry their own prefix, here supercrownidea_index_. An index statement
                // that reuses a name already taken on another table is passed over by IF NOT
                // EXISTS, and no index is built on this table.
                TableStructure tbSuperCrownidea = new TableStructure() { TableName = "SuperCrownidea" };
                tbSuperCrownidea.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                tbSuperCrownidea.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                tbSuperCrownidea.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                tbSuperCrownidea.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                tbSuperCrownidea.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                tbSuperCrownidea.Fields.Add(new TableField("GroupId", "BIGINT"));
                tbSuperCrownidea.Fields.Add(new TableField("IsNew", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("IsShadow", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tbSuperCrownidea.Fields.Add(new TableField("Style", "SMALLINT(3)"));
                tbSuperCrownidea.Fields.Add(new TableField("Tag", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("LocalState", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("DeviceType", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("Description", "TEXT(100)"));
                tbSuperCrownidea.Fields.Add(new TableField("DescriptionTag", "SMALLINT(1)"));
                tbSuperCrownidea.Fields.Add(new TableField("DescriptionBackup", "TEXT(100)"));
                tbSuperCrownidea.Fields.Add(new TableField("Pause", "BOOL"));
                tbSuperCrownidea.Fields.Add(new TableField("PauseTag", "INT"));
                tbSuperCrownidea.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tbSuperCrownidea.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tbSuperCrownidea.Fields.Add(new TableField("CreateTime", "DATETIME"));
                tbSuperCrownidea.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tbSuperCrownidea.KeyStringList.Add("primary key ([Extraideauuid])");
                tbSuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_cpcplanid  ON [SuperCrownidea] (CpcPlanId DESC);");
                tbSuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_groupuuid  ON [SuperCrownidea] (Groupuuid ASC);");
                tbSuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_extraideaid  ON [SuperCrownidea] (ExtraideaId DESC);");
                CheckTable(key, tbSuperCrownidea);

                TableStructure tbSuperCrownideaPic = new TableStructure() { TableName = "SuperCrownideaPic" };
                tbSuperCrownideaPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicType", "INT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("Pic", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicBackup", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicTag", "INT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicUrlTag", "INT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbSuperCrownideaPic.Fields.Add(new TableField("PicId", "INT"));
                tbSuperCrownideaPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, tbSuperCrownideaPic);

                TableStructure tbSuperCrownideaSubchain = new TableStructure() { TableName = "SuperCrownideaSubchain" };
                tbSuperCrownideaSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("Name", "TEXT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("NameTag", "INT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("Url", "TEXT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("UrlTag", "INT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("Rank", "INT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbSuperCrownideaSubchain.Fields.Add(new TableField("SubchainId", "INT"));
                tbSuperCrownideaSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, tbSuperCrownideaSubchain);


                TableStructure tbSuperCrownKeyword = new TableStructure() { TableName = "SuperCrownKeyword" };
                tbSuperCrownKeyword.Fields.Add(new TableField("Keyworduuid", "TEXT(32) NOT NULL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Cpc", "TEXT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Pause", "BOOL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("IsShow", "SMALLINT(1)"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Status", "SMALLINT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Price", "DOUBLE"));

                tbSuperCrownKeyword.Fields.Add(new TableField("PriceTag", " SMALLINT(1)"));
                tbSuperCrownKeyword.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
                tbSuperCrownKeyword.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));

                tbSuperCrownKeyword.Fields.Add(new TableField("CpcQuality", "INTEGER"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("CpcPlanId", "TEXT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("GroupId", "TEXT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("KeywordId", "INTEGER NOT NULL"));
                tbSuperCrownKeyword.Fields.Add(new TableField("NotShowReason", "TEXT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tbSuperCrownKeyword.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tbSuperCrownKeyword.Fields.Add(new TableField("RepeatTag", "INTEGER"));
                tbSuperCrownKeyword.Fields.Add(new TableField("LocalState", "SMALLINT(1)"));
                tbSuperCrownKeyword.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                tbSuperCrownKeyword.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                // DSuperCrownkeyword and the Pc/Mobile businesses read and filter the keywords by device type
                tbSuperCrownKeyword.Fields.Add(new TableField("DeviceType", "INT"));
                // DSuperCrownKeyword reads and writes IsNew, as the other material tables hold it
                tbSuperCrownKeyword.Fields.Add(new TableField("IsNew", "INT"));
                tbSuperCrownKeyword.KeyStringList.Add("PRIMARY KEY ([Keyworduuid] ASC)");
                CheckTable(key, tbSuperCrownKeyword);

                TableStructure tbCrownKey = new TableStructure() { TableName = "CrownCommonKey" };
                tbCrownKey.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                tbCrownKey.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                tbCrownKey.Fields.Add(new TableField("Pause", "BOOL"));
                tbCrownKey.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tbCrownKey.Fields.Add(new TableField("PauseTag", "INT"));
                tbCrownKey.Fields.Add(new TableField("Planuuid", "TEXT"));
                tbCrownKey.Fields.Add(new TableField("Groupuuid", "TEXT"));
                tbCrownKey.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                tbCrownKey.Fields.Add(new TableField("GroupId", "BIGINT"));
                tbCrownKey.Fields.Add(new TableField("Tag", "INT"));
                tbCrownKey.Fields.Add(new TableField("RepeatTag", "INT"));
                tbCrownKey.Fields.Add(new TableField("LocalState", "INT"));
                tbCrownKey.Fields.Add(new TableField("CreateTime", "DATETIME"));
                tbCrownKey.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tbCrownKey.Fields.Add(new TableField("DeviceType", "INT"));
                tbCrownKey.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tbCrownKey.Fields.Add(new TableField("IsShadow", "BOOL"));
                tbCrownKey.Fields.Add(new TableField("IsNew", "INT"));
                tbCrownKey.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tbCrownKey.Fields.Add(new TableField("MaterialStyleGrpBackup", "TEXT"));
                tbCrownKey.Fields.Add(new TableField("MaterialStyleGrpTag", "SMALLINT(2)"));
                tbCrownKey.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
                tbCrownKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_cpcplanid  ON [CrownCommonKey] (CpcPlanId DESC);");
                tbCrownKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_extraideaid  ON [CrownCommonKey] (Groupuuid ASC);");
                tbCrownKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_groupuuid  ON [CrownCommonKey] (ExtraideaId DESC);");
                CheckTable(key, tbCrownKey);

                TableStructure tbCrownKeySubchain = new TableStructure() { TableName = "CrownCommonKeySubchain" };
                tbCrownKeySubchain.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
                tbCrownKeySubchain.Fields.Add(new TableField("SubchainId", "INTEGER"));
                tbCrownKeySubchain.Fields.Add(new TableField("Name", "TEXT"));
                tbCrownKeySubchain.Fields.Add(new TableField("Url", "TEXT"));
                tbCrownKeySubchain.Fields.Add(new TableField("Rank", "INTEGER"));
                tbCrownKeySubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbCrownKeySubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                tbCrownKeySubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                tbCrownKeySubchain.Fields.Add(new TableField("UrlTag", "INTEGER"));
                tbCrownKeySubchain.Fields.Add(new TableField("NameTag", "INTEGER"));
                tbCrownKeySubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, tbCrownKeySubchain);

                TableStructure tbCrownKeyPic = new TableStructure() { TableName = "CrownCommonKeyPic" };
                tbCrownKeyPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                tbCrownKeyPic.Fields.Add(new TableField("PicType", "INT"));
                tbCrownKeyPic.Fields.Add(new TableField("Pic", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicBackup", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicTag", "INT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicUrlTag", "INT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbCrownKeyPic.Fields.Add(new TableField("PicId", "INT"));
                tbCrownKeyPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, tbCrownKeyPic);

                TableStructure tbCrownList = new TableStructure() { TableName = "CrownList" };
                tbCrownList.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                tbCrownList.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                tbCrownList.Fields.Add(new TableField("Pause", "BOOL"));
                tbCrownList.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tbCrownList.Fields.Add(new TableField("PauseTag", "INT"));
                tbCrownList.Fields.Add(new TableField("Planuuid", "TEXT"));
                tbCrownList.Fields.Add(new TableField("Groupuuid", "TEXT"));
                tbCrownList.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                tbCrownList.Fields.Add(new TableField("GroupId", "BIGINT"));
                tbCrownList.Fields.Add(new TableField("Tag", "INT"));
                tbCrownList.Fields.Add(new TableField("RepeatTag", "INT"));
                tbCrownList.Fields.Add(new TableField("LocalState", "INT"));
                tbCrownList.Fields.Add(new TableField("CreateTime", "DATETIME"));
                tbCrownList.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tbCrownList.Fields.Add(new TableField("DeviceType", "INT"));
                tbCrownList.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tbCrownList.Fields.Add(new TableField("IsShadow", "BOOL"));
                tbCrownList.Fields.Add(new TableField("IsNew", "INT"));
                tbCrownList.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tbCrownList.Fields.Add(new TableField("MaterialStyleGrpBackup", "TEXT"));
                tbCrownList.Fields.Add(new TableField("MaterialStyleGrpTag", "SMALLINT(2)"));
                tbCrownList.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
                tbCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_cpcplanid  ON [CrownList] (CpcPlanId DESC);");
                tbCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_extraideaid  ON [CrownList] (Groupuuid ASC);");
                tbCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_groupuuid  ON [CrownList] (ExtraideaId DESC);");
                CheckTable(key, tbCrownList);

                TableStructure tbCrownListSubchain = new TableStructure() { TableName = "CrownListSubchain" };
                tbCrownListSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
                tbCrownListSubchain.Fields.Add(new TableField("SubchainId", "INTEGER"));
                tbCrownListSubchain.Fields.Add(new TableField("Name", "TEXT"));
                tbCrownListSubchain.Fields.Add(new TableField("Url", "TEXT"));
                tbCrownListSubchain.Fields.Add(new TableField("Rank", "INTEGER"));
                tbCrownListSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                tbCrownListSubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                tbCrownListSubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                tbCrownListSubchain.Fields.Add(new TableField("UrlTag", "INTEGER"));
                tbCrownListSubchain.Fields.Add(new TableField("NameTag", "INTEGER"));
                tbCrownListSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, tbCrownListSubchain);



                TableStructure tbInputStyle = new TableStructure() { TableName = "InputStyle" };
                tbInputStyle.Fields.Add(new TableField("Styleuuid", "TEXT(32) NOT NULL"));
                tbInputStyle.Fields.Add(new TableField("StyleId", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("MainTitle", "TEXT"));
                tbInputStyle.Fields.Add(new TableField("MainTitleBackup", "TEXT"));
                tbInputStyle.Fields.Add(new TableField("MainTitleTag", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("SubTitle", "TEXT"));
                tbInputStyle.Fields.Add(new TableField("SubTitleBackup", "TEXT"));
                tbInputStyle.Fields.Add(new TableField("SubTitleTag", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                tbInputStyle.Fields.Add(new TableField("Tag", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("LocalState", "INTEGER"));
                
                tbInputStyle.Fields.Add(new TableField("IsShadow", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("PlanCount", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("GroupCount", "INTEGER"));
                tbInputStyle.Fields.Add(new TableField("CreateTime", "TIME"));
                tbInputStyle.Fields.Add(new TableField("UpdateTime", "TIME"));
                tbInputStyle.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tbInputStyle.KeyStringList.Add("PRIMARY KEY ([Styleuuid] ASC)");
                CheckTable(key, tbInputStyle);

                TableStructure tbInputStyleBind = new TableStructure() { TableName = "InputStyleBind" };
                tbInputStyleBind.Fields.Add(new TableField("Binduuid", "TEXT(32) NOT NULL"));
                tbInputStyleBind.Fields.Add(new TableField("BindId", "INTEGER"));
                tbInputStyleBind.Fields.Add(new TableField("Styleuuid", "TEXT"));
                tbInputStyleBind.Fields.Add(new TableField("StyleId", "INTEGER"));
                tbInputStyleBind.Fields.Add(new TableField("Planuuid", "TEXT"));
                tbInputStyleBind.Fields.Add(new TableField("PlanId", "INTEGER"));
                tbInputStyleBind.Fields.Add(new TableField("Groupuuid", "TEXT"));
                tbInputStyleBind.Fields.Add(new TableField("GroupId", "INTEGER"));

                tbInputStyleBind.Fields.Add(new TableField("Pause", "BOOL(2)"));
                tbInputStyleBind.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                tbInputStyleBind.Fields.Add(new TableField("PauseTag", "INTEGER"));

                tbInputStyleBind.Fields.Add(new TableField("Tag", "INTEGER"));

                tbInputStyleBind.KeyStringList.Add("PRIMARY KEY ([Binduuid] ASC)");
                CheckTable(key, tbInputStyleBind);

                TableStructure tbInputStylePic = new TableStructure() { TableName = "InputStylePic" };
                tbInputStylePic.Fields.Add(new TableField("Picuuid", "TEXT(32) NOT NULL"));
                tbInputStylePic.Fields.Add(new TableField("Styleuuid", "TEXT"));
                tbInputStylePic.Fields.Add(new TableField("Pic", "TEXT"));
                tbInputStylePic.Fields.Add(new TableField("PicBackup", "TEXT"));
                tbInputStylePic.Fields.Add(new TableField("PicTag", "INTEGER"));
                tbInputStylePic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                tbInputStylePic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, tbInputStylePic);

                // For this table CheckTable builds CREATE TABLE IF NOT EXISTS [UuidGenerator]
                // (UuidType SMALLINT NOT NULL,CurrentMax INTEGER NOT NULL DEFAULT 0,PRIMARY KEY
                // ([UuidType] ASC)); CurrentMax is NOT NULL but has a non-null default, so unlike
                // UuidType it could still be added to an older table.
                TableStructure tbUuidGenerator = new TableStructure() { TableName = "UuidGenerator" };
                tbUuidGenerator.Fields.Add(new TableField("UuidType", "SMALLINT NOT NULL"));
                tbUuidGenerator.Fields.Add(new TableField("CurrentMax", "INTEGER NOT NULL DEFAULT 0"));
                tbUuidGenerator.KeyStringList.Add("PRIMARY KEY ([UuidType] ASC)");
                CheckTable(key, tbUuidGenerator);

                TableStructure tableRD = new TableStructure() { TableName = "ReportDay" };
                tableRD.Fields.Add(new TableField("ReportDayuuid", "TEXT NOT NULL"));
                tableRD.Fields.Add(new TableField("Accountuuid", "TEXT"));
                tableRD.Fields.Add(new TableField("RType", "INTEGER"));
                tableRD.Fields.Add(new TableField("RDateTime", "DateTime"));
                tableRD.Fields.Add(new TableField("AccountID", "LONG"));
                tableRD.Fields.Add(new TableField("PlanID", "LONG"));
                tableRD.Fields.Add(new TableField("GroupID", "LONG"));
                tableRD.Fields.Add(new TableField("KeywordID", "LONG"));
                tableRD.Fields.Add(new TableField("IdeaID", "LONG"));
                tableRD.Fields.Add(new TableField("RCost", "DOUBLE"));
                tableRD.Fields.Add(new TableField("RCpc", "DOUBLE"));
                tableRD.Fields.Add(new TableField("RClick", "INTEGER"));
                tableRD.Fields.Add(new TableField("RImpression", "INTEGER"));
                tableRD.Fields.Add(new TableField("RCtr", "INTEGER"));

                tableRD.Fields.Add(new TableField("AccountName", "TEXT"));
                tableRD.Fields.Add(new TableField("PlanName", "TEXT"));
                tableRD.Fields.Add(new TableField("GroupName", "TEXT"));
                tableRD.Fields.Add(new TableField("KeywordName", "TEXT"));
                tableRD.Fields.Add(new TableField("SearchKey", "TEXT"));
                tableRD.Fields.Add(new TableField("IdeaTitle", "TEXT"));
                tableRD.Fields.Add(new TableField("IdeaDes1", "TEXT"));
                tableRD.Fields.Add(new TableField("IdeaDes2", "TEXT"));
                tableRD.Fields.Add(new TableField("IdeaVisitUrl", "TEXT"));
                tableRD.Fields.Add(new TableField("IdeaShowUrl", "TEXT"));
                tableRD.Fields.Add(new TableField("RDevice", "INTEGER"));
                tableRD.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                tableRD.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                tableRD.Fields.Add(new TableField("RTs", "INTEGER"));



                tableRD.KeyStringList.Add("PRIMARY KEY ([ReportDayuuid] ASC)");
                tableRD.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
                tableRD.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountID ON [ReportDay] (AccountID ASC);");
                tableRD.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountRIndex ON [ReportDay] (RDateTime DESC);");
                CheckTable(key, tableRD);




                TableStructure tableMentor = new TableStructure() { TableName = "Monitor" };
                tableMentor.Fields.Add(new TableField("Operation", "TEXT"));
                tableMentor.Fields.Add(new TableField("Frequency", "INTEGER"));
                tableMentor.Fields.Add(new TableField("Type", "INTEGER"));
                tableMentor.Fields.Add(new TableField("Message", "TEXT"));

                CheckTable(key, tableMentor);

                // DAccount.Delete clears [Report] and [AdvanceSearch] with the other tables; nothing else reads or writes them
                TableStructure tableReport = new TableStructure() { TableName = "Report" };
                tableReport.Fields.Add(new TableField("Reportuuid", "TEXT"));
                CheckTable(key, tableReport);
                TableStructure tableAdvanceSearch = new TableStructure() { TableName = "AdvanceSearch" };
                tableAdvanceSearch.Fields.Add(new TableField("AdvanceSearchuuid", "TEXT"));
                CheckTable(key, tableAdvanceSearch);

                //账户库设置（DbSettingRepository）
                TableStructure tableDbSetting = new TableStructure { TableName = "DbSetting" };
                tableDbSetting.Fields.Add(new TableField("UUID", "TEXT NOT NULL"));
                tableDbSetting.Fields.Add(new TableField("LastChangeTime", "TIMESTAMP"));
                tableDbSetting.Fields.Add(new TableField("PlanIds", "TEXT"));
                tableDbSetting.Fields.Add(new TableField("DownloadString", "TEXT"));
                tableDbSetting.Fields.Add(new TableField("IsMerged", "BOOL DEFAULT 0"));
                tableDbSetting.KeyStringList.Add("PRIMARY KEY ([UUID] ASC)");
                // DbSetting's UUID key is declared NOT NULL, while the UUID keys of MaterialStyle
                // and MaterialStyleGrp below carry no such constraint.
                CheckTable(key, tableDbSetting);


                //素材库详单
                TableStructure tableManterialStyle = new TableStructure { TableName = "MaterialStyle" };

                tableManterialStyle.Fields.Add(new TableField("UUID", "VARCHAR(32)"));
                // MaterialId, AccountId, DeviceType, MaterialType, Content, Source, CreateTime and
                // UpdateTime are NOT NULL with no default. They exist only when this table is
                // first created, and every insert must supply all eight.
                tableManterialStyle.Fields.Add(new TableField("MaterialId", "BIGINT(10) NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("AccountId", "INT(10) NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("DeviceType", "SMALLINT(2) NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("MaterialType", "SMALLINT(2) NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("Name", "TEXT"));
                tableManterialStyle.Fields.Add(new TableField("Content", "TEXT NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("ContentTag", "SMALLINT(2)"));
                tableManterialStyle.Fields.Add(new TableField("ContentBackup", "TEXT"));
                tableManterialStyle.Fields.Add(new TableField("Source", "INT(10) NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("MD5", "VARCHAR(64)"));
                tableManterialStyle.Fields.Add(new TableField("MD5Similar", "VARCHAR(64)"));
                tableManterialStyle.Fields.Add(new TableField("CreateTime", "DATETIME NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("UpdateTime", "DATETIME NOT NULL"));
                tableManterialStyle.Fields.Add(new TableField("NewInt1", "INT(10)"));
                tableManterialStyle.Fields.Add(new TableField("NewInt2", "INT(10)"));
                tableManterialStyle.Fields.Add(new TableField("NewVar3", "VARCHAR(255)"));
                tableManterialStyle.Fields.Add(new TableField("NewVar4", "VARCHAR(1024)"));
                tableManterialStyle.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                tableManterialStyle.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                tableManterialStyle.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                tableManterialStyle.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                tableManterialStyle.Fields.Add(new TableField("RCost", "DOUBLE"));
                tableManterialStyle.Fields.Add(new TableField("RClick", "INT64"));
                tableManterialStyle.Fields.Add(new TableField("RImpression", "INT64"));
                tableManterialStyle.Fields.Add(new TableField("MaterialStyleGrpBackup", "TEXT"));
                tableManterialStyle.Fields.Add(new TableField("MaterialStyleGrpTag", "SMALLINT(2)"));
                tableManterialStyle.Fields.Add(new TableField("Pause", "BOOL"));
                tableManterialStyle.Fields.Add(new TableField("PauseBackup", "BOOL"));
                tableManterialStyle.Fields.Add(new TableField("PauseTag", "INT"));
                tableManterialStyle.Fields.Add(new TableField("IsShadow", "BOOL"));
                tableManterialStyle.Fields.Add(new TableField("RepeatTag", "INT"));

                tableManterialStyle.KeyStringList.Add("PRIMARY KEY ([UUID] DESC)");
                // ix_aid_dt indexes AccountId, then MaterialType, then DeviceType. SQLite can use
                // it for lookups that fix AccountId, or AccountId and MaterialType, but not for a
                // lookup on DeviceType or MaterialType alone.
                tableManterialStyle.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ix_aid_dt  ON [MaterialStyle] (AccountId,MaterialType,DeviceType);");
                CheckTable(key, tableManterialStyle);


                TableStructure tableManterialGrpDetial = new TableStructure { TableName = "MaterialStyleGrp" };

                tableManterialGrpDetial.Fields.Add(new TableField("UUID", "VARCHAR(32)"));
                // INT64 contains INT, so Id gets INTEGER affinity. Its NOT NULL comes with DEFAULT
                // 0, so it can be added to an older MaterialStyleGrp table, with existing rows
                // reading 0.
                tableManterialGrpDetial.Fields.Add(new TableField("Id", "INT64(10) NOT NULL DEFAULT 0"));
                tableManterialGrpDetial.Fields.Add(new TableField("Level", "SMALLINT(2)"));
                tableManterialGrpDetial.Fields.Add(new TableField("TargetUUID", "VARCHAR(32)"));
                tableManterialGrpDetial.Fields.Add(new TableField("TargetId", "BIGINT(10)"));
                tableManterialGrpDetial.Fields.Add(new TableField("MaterialUUID", "VARCHAR(32)"));
                tableManterialGrpDetial.Fields.Add(new TableField("DeviceType", "SMALLINT(2)"));
                tableManterialGrpDetial.Fields.Add(new TableField("MaterialType", "SMALLINT(2)"));
                tableManterialGrpDetial.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                tableManterialGrpDetial.Fields.Add(new TableField("NewInt1", "INT(10)"));
                tableManterialGrpDetial.Fields.Add(new TableField("NewInt2", "INT(10)"));
                tableManterialGrpDetial.Fields.Add(new TableField("NewVar3", "VARCHAR(255)"));
                tableManterialGrpDetial.Fields.Add(new TableField("NewVar4", "VARCHAR(1024)"));
                tableManterialGrpDetial.Fields.Add(new TableField("Tag", "SMALLINT(2)"));

                tableManterialGrpDetial.KeyStringList.Add("PRIMARY KEY ([UUID] DESC)");
                tableManterialGrpDetial.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ix_aid_type  ON [MaterialStyleGrp] (MaterialType);");
                // ix_aid_level serves lookups by TargetId alone or by TargetId with Level, not by
                // Level alone.
                tableManterialGrpDetial.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ix_aid_level  ON [MaterialStyleGrp] (TargetId,Level);");
                tableManterialGrpDetial.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ix_aid_muuid  ON [MaterialStyleGrp] (MaterialUUID);");
                CheckTable(key, tableManterialGrpDetial);

                //关键词重复判断改为后查询，为RepeatTag增加索引
                string rapeatTagIndex = "create index if not exists repeattagIndex on keyword(RepeatTag)";
                // This index goes through AlterTable instead of KeyWord's IndexStringList, so it
                // runs on the connection cached above and a failure is logged by AlterTable rather
                // than by CheckTable. It has to follow KeyWord's CheckTable call, since an index
                // on a table that does not exist yet fails.
                AlterTable(key, rapeatTagIndex);
            }

        }


        /// <summary>
        /// 初始化颜色标注数据
        /// </summary>
        /// <param name="key"></param>
        private static void InitColorData(DBKey key)
        {
            // 做下这个判断，不然每次出错都会插入
            var count = Interface.DUpdateDB.SelectCount(key, "select count(1) from colorTag");
            // A non-zero count returns at once, so seeding happens only while ColorTag is empty. A
            // table holding any rows at all, even part of the set, is left as it is.
            if (count != 0)
                return; 
            // Twelve rows: ColorTag values 0 to 5 for each of two Type values, 1 with TypeDesc cpc
            // and 2 with TypeDesc idea, so 2 times 6. Id is omitted, so AUTOINCREMENT numbers
            // them.
            List<string> sqlList = new List<string>();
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
            // All twelve inserts go to UpdateDB as one list. This method catches nothing, so an
            // exception from the count or from this call passes through ValidateDBSchema into
            // GetSQLiteConnection's outer catch.
            Interface.DUpdateDB.UpdateDB(key, sqlList, null);
        }


        /// <summary>
        /// 检查表是否存在，如果表不存在则创建，如果创建则检查字段是否都在，不在则添加字段
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="table"></param>
        private static void CheckTable(DBKey dbKey, TableStructure table)
        {
            bool addColumnTag = false;
            StringBuilder sb = new StringBuilder();
            // sqlList is reused for three batches, each a fresh list handed to UpdateDB on its
            // own: the CREATE statement, the column additions and the index statements.
            List<string> sqlList = new List<string>();
            try
            {
                // Each field is written as name, space, type text and comma, then each key clause
                // with a comma, and the last comma is replaced by the closing parenthesis and
                // semicolon; UuidGenerator in ValidateDBSchema shows the result. Column names go
                // in without brackets here, so a field name must be usable as a bare identifier;
                // the ALTER TABLE step below brackets it.
                sb.AppendFormat("CREATE TABLE IF NOT EXISTS [{0}] (", table.TableName);
                foreach (TableField field in table.Fields)
                {
                    sb.Append(field.Name + " ");
                    sb.Append(field.Type);
                    sb.Append(",");
                }
                foreach (string keyString in table.KeyStringList)
                {
                    sb.Append(keyString);
                    sb.Append(",");
                }
                // Removing the final character assumes at least one field or key clause; with both
                // lists empty it would remove the opening parenthesis instead. Every table in
                // ValidateDBSchema has at least one field.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(");");
                sqlList.Add(sb.ToString());
                // IF NOT EXISTS makes this a no-op for an existing table. SQLite does not compare
                // the stored definition, so a changed type, key or constraint never reaches a
                // table that already exists; only absent columns are added below.
                Interface.DUpdateDB.UpdateDB(dbKey, sqlList, null);

                //添加缺失列
                StringBuilder sbAddColumn = new StringBuilder();
                sqlList = new List<string>();
                // GetTableColumns gives the table's current column names. The test ignores case,
                // so a field whose name differs from an existing column only in case counts as
                // present. For a table the step above has just created, every field matches and no
                // ALTER statement is built.
                var tableColumns = Interface.DUpdateDB.GetTableColumns(dbKey, table.TableName);
                foreach (TableField field in table.Fields)
                {
                    sbAddColumn = new StringBuilder();
                    addColumnTag = !tableColumns.Any(name => string.Equals(name, field.Name, StringComparison.OrdinalIgnoreCase));
                    if (addColumnTag)
                    {
                        // Each absent field becomes its own statement with the field's full type
                        // text; a Plan table without IsMerged gets alter table [Plan] add column
                        // [IsMerged] BOOL DEFAULT 0; SQLite refuses to add a column that is
                        // PRIMARY KEY or UNIQUE, or NOT NULL without a non-null default.
                        sbAddColumn.AppendFormat("alter table [{0}] ", table.TableName);
                        sbAddColumn.AppendFormat("add column [{0}] ", field.Name);
                        sbAddColumn.Append(field.Type + ";");
                        sqlList.Add(sbAddColumn.ToString());
                    }

                }
                // The column additions run after the CREATE and before the indexes, so an index
                // statement may name a column this step has just added.
                Interface.DUpdateDB.UpdateDB(dbKey, sqlList, null);

                sqlList = new List<string>();
                foreach (string strIndex in table.IndexStringList)
                {
                    sqlList.Add(strIndex);

                }
                // Indexes run last, once the table and its columns exist. If any earlier step
                // throws, the catch below skips the rest of this table, indexes included, and the
                // caller moves on to its next table.
                Interface.DUpdateDB.UpdateDB(dbKey, sqlList, null);
            }
            catch (Exception e)
            {
                // Errors here go to the MyLog.Windows log, not to MyLog.DalSqlite where the rest
                // of this class logs.
                MyLog.Windows.Print.Error("ValidateDBSchema CheckTable " + table, e);
            }
        }



        /// <summary>
        /// Holds one table's definition in the form CheckTable reads it: the name goes in brackets,
        /// each TableField becomes a column, each KeyStringList entry is copied after the columns
        /// inside CREATE TABLE, and each IndexStringList entry runs as its own statement. All three
        /// lists start empty and non-null. Replacing one with null through its setter makes
        /// CheckTable throw, and it logs the error.
        /// </summary>
        public class TableStructure
        {
            private string tbName = string.Empty;
            private List<TableField> fields = new List<TableField>();
            public string TableName
            {
                get { return tbName; }
                set { tbName = value; }
            }
            public List<TableField> Fields
            {
                get { return fields; }
                set { fields = value; }
            }

            private List<string> keyStringList = new List<string>();
            public List<string> KeyStringList
            {
                get { return keyStringList; }
                set { keyStringList = value; }
            }

            private List<string> indexStringList = new List<string>();
            public List<string> IndexStringList
            {
                get { return indexStringList; }
                set { indexStringList = value; }
            }
        }
        /// <summary>
        /// Holds a column as a name plus raw SQL text. Type holds everything that follows the name
        /// in CREATE TABLE or ALTER TABLE, constraints and defaults included, for example INTEGER
        /// DEFAULT 0, and CheckTable inserts it unchanged. AddColumn appends its own DEFAULT after
        /// it, so a field passed there should carry none.
        /// </summary>
        public class TableField
        {
            private string name = string.Empty;
            private string type = string.Empty;
            public TableField(string name, string type)
            {
                this.name = name;
                this.type = type;
            }
            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }
            public string Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }
        }


        private static long GetUserVersion(DBKey dbkey)
        {
            SQLiteConnection conn = GetSQLiteConnection(dbkey);
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = "pragma user_version;";
                return (long)cmd.ExecuteScalar();
            }
        }

        private static void UserVersionIncrease(DBKey dbkey)
        {
            long lVersion = GetUserVersion(dbkey);
            SQLiteConnection conn = GetSQLiteConnection(dbkey);
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
                cmd.CommandText = string.Format("pragma user_version = {0};", lVersion + 1);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds one ALTER TABLE statement whose DEFAULT is the given text inserted unquoted. A
        /// number such as 0 goes in as is, while a text default must arrive already quoted, for
        /// example 'x'.
        /// </summary>
        private static string AddColumn(string tableName, TableField field, string defaultValue)
        {
            return string.Format("alter table [{0}] add column [{1}] {2} DEFAULT {3};", tableName, field.Name, field.Type, defaultValue);
        }

        /// <summary>
        /// Runs one statement on the shared connection and logs any failure instead of throwing, so
        /// the caller goes on. GetSQLiteConnection takes diclock, which this thread already holds
        /// during ValidateDBSchema, so the call does not block there. The command is disposed; the
        /// shared connection is not.
        /// </summary>
        private static void AlterTable(DBKey dbkey, string sql)
        {
            try
            {
                SQLiteConnection conn = GetSQLiteConnection(dbkey);
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error(e.ToString());
            }
        }

        /// <summary>
        /// Forces a full collection, then fetches the connection so that GetSQLiteConnection's
        /// cached branch calls the connection's ReleaseMemory; the returned connection is not used.
        /// A null key or an empty Key does nothing. If no connection is cached yet, the call opens
        /// and caches one, and for a new User or Account database it runs the schema check like any
        /// first open.
        /// </summary>
        public static void ReleaseMemory(DBKey key)
        {

            if (key == null || string.IsNullOrEmpty(key.Key))
            {
                return;
            }
            GC.Collect();
            try
            {
                GC.WaitForFullGCComplete();
            }
            catch (NotImplementedException)
            {
                // Mono has no full-collection notification; the collection above has run.
            }
            ManagerConnection.GetSQLiteConnection(key);
        }

    }
}
