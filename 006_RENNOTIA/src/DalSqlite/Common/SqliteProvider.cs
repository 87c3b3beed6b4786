/*
 * Keeps one shared SQLite connection per database key in a static cache, opens or revives those
 * connections on demand, and closes them one at a time or all together. GetSQLiteConnection is the
 * entry point. It returns a cached connection after checking its state, or it creates the database
 * file if needed, opens a new pooled connection and caches it. For JysBase and PGood keys it then
 * runs ValidateDBSchema once per key per process, which describes each expected table as a
 * TableStructure of TableField columns, key clauses and index statements and hands each one to
 * CheckTable in turn. The dictionary, the validated-key set and the lock are static, so every
 * caller and every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melrorix.Framework;
using System.Data.SQLite;
using System.Data;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.JzbXmlQueryTool;
using System.Collections.Concurrent;
using RENNOTIA.Common;

namespace RENNOTIA.DalSqlite.Common {
    public partial class SqliteProvider {
        
        /// <summary>
        /// Open connections keyed by DBKey.GetHashCode() rather than by the key object, so two keys
        /// with equal hash codes share one entry and one connection. Entries are added only in the
        /// creation path of GetSQLiteConnection and removed only by _close, so a removed key gets a
        /// brand-new connection on its next request.
        /// </summary>
        private static Dictionary<int, SQLiteConnection> dicConnections = new Dictionary<int, SQLiteConnection>();
        /// <summary>
        /// Hash codes of keys whose schema check has started. ValidateDBSchema adds the hash before
        /// doing any work, and nothing in this class removes it, so the check runs at most once per
        /// key for the life of the process, even after CloseAll and a later reopen. In the code
        /// here it is read and written only from ValidateDBSchema, which runs inside the diclock
        /// block of GetSQLiteConnection.
        /// </summary>
        private static HashSet<int> schemaValidatedDatabases = new HashSet<int>();
        /// <summary>
        /// Guards the cache: the cached-connection lookup, the creation path below and removal on
        /// close all take this lock.
        /// </summary>
        private static object diclock = new object();

        /// <summary>
        /// Returns the shared connection for key, or null when the database file is missing and
        /// cannot be initialised, or when anything inside the try fails; that failure is logged
        /// first. Callers get the cached object itself, not a copy, so they are not meant to close
        /// or dispose it; closing goes through Close or CloseAll, which also drop the cache entry.
        /// </summary>
        internal static SQLiteConnection GetSQLiteConnection(DBKey key) {
            if (key == null) {
                new LogService().Error("DBKey 不能为空");
                // This throw sits before the try, so a null key is the one case where the method
                // raises an exception instead of returning null.
                throw new SQLiteException(SQLiteErrorCode.Error, "DBKey 不能为空");
            }
            try {
                SQLiteConnection connection = null;

                bool cached;
                // The lock covers only the dictionary lookup; the state handling and the return
                // below run after it has been released.
                lock (diclock) {
                    cached = dicConnections.TryGetValue(key.GetHashCode(), out connection);
                }
                if (cached) {
                    // Open and the busy states need no action. A Closed connection is reopened in
                    // place, so a connection that other code closed is revived rather than
                    // replaced, and its cache entry stays valid.
                    ConnectionState state = connection.State;
                    switch (state) {
                        case ConnectionState.Open:
                        case ConnectionState.Connecting:
                        case ConnectionState.Fetching:
                        case ConnectionState.Executing:
                            //do nothing
                            break;
                        case ConnectionState.Closed:
                            // Open reuses the connection string given at creation, so the same
                            // settings apply after a reopen.
                            connection.Open();
                            break;
                        case ConnectionState.Broken:
                            //Broken是连接断开
                            //需要关闭后重连
                            //必须先关闭然后再Open,不然会出现队列满异常。
                            connection.Close();
                            connection.Open();
                            break;
                        // Any other state value is left as it is, and the connection is still
                        // returned to the caller.
                        default:
                            break;
                    }
                    // Runs on every cache hit, after the state has been settled, and asks SQLite
                    // to free what memory it can for this connection. Newly created connections in
                    // the path below return without this call.
                    connection.ReleaseMemory();
                    return connection;
                }

                // The create-and-cache path is serialized. A second caller that got here for the
                // same key takes the connection cached by the first.
                lock (diclock) {
                    
                    // Returning here also skips the schema check, which the caller that created
                    // this entry already ran.
                    if (dicConnections.TryGetValue(key.GetHashCode(), out connection))
                        return connection;

                    // File.Exists is tested first, so ManagerFile.InitDataBase runs only for a
                    // missing file. If it then reports false, the method returns null without
                    // opening or caching anything. A file that already exists is opened as it is.
                    if (!File.Exists(key.GetDataBasePath()) && !ManagerFile.InitDataBase(key))
                        return null;

                    //注意：Synchronous=OFF和WAL文件的模式不能同时开启，开启后alter会无法执行的问。
                    //Synchronous=OFF需要Journal Mode=Truncate模式
                    connection = new SQLiteConnection(string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", key.GetDataBasePath()));
                    // Settings in the connection string above: Synchronous=OFF stops SQLite from
                    // waiting for disk flushes, and Pooling=True lets the provider reuse the
                    // underlying handle, which is why _close calls ClearPool. Cache Size becomes
                    // SQLite's cache_size, which counts pages when positive. With the requested
                    // 16384-byte pages, 20480 pages allow up to 20480 × 16384 = 335,544,320 bytes,
                    // about 320 MiB. SQLite honours Page Size only while a database is still
                    // empty, so an existing file keeps its own page size. If Open throws here,
                    // nothing has been cached yet and the catch returns null.
                    connection.Open();

                    // The cache was checked above under the same lock, so the new connection is
                    // added here.
                    if (!dicConnections.ContainsKey(key.GetHashCode()))
                        dicConnections.Add(key.GetHashCode(), connection);

                    // The schema check runs only after the connection has been cached.
                    // ValidateDBSchema and its helpers, AlterTable among them, call
                    // GetSQLiteConnection again and find this entry on the first lookup instead of
                    // entering the creation path a second time. Those nested calls take diclock on
                    // the same thread, which C# lock allows because Monitor is re-entrant. Keys of
                    // any other DBType get no schema check.
                    if (key.Type == DBType.JysBase) {
                        ValidateDBSchema(key);
                    }

                    // PGood keys reach the long account-set branch of ValidateDBSchema, because
                    // its JysBase branch returns after the User table.
                    if (key.Type == DBType.PGood) {
                        ValidateDBSchema(key);
                    }

                    return connection;
                }
            } catch (Exception ex) {
                // Any exception from initialising, opening or validating ends here as a logged
                // null. If it comes from ValidateDBSchema, the connection is already in the cache
                // and the key is already in schemaValidatedDatabases. Later calls therefore return
                // the cached connection and do not validate again.
                new LogService().Error("连接数据库失败:"+ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Reports whether opening the database fails with SQLite's malformed-image error. It uses
        /// its own short-lived connection with the same settings as the cache, never the cached
        /// one. It returns false for a null key, for a missing file, for a successful open and
        /// close, and for any failure with a different message.
        /// </summary>
        public static bool CheckIfDbMalformed(DBKey key) {
            if (key == null)
                return false;

            try {
                SQLiteConnection connection = null;
                

                if (!File.Exists(key.GetDataBasePath()))
                {
                    return false;
                }

                    // The connection is opened and closed at once and no query is run. Only an
                    // exception from Open or Close can change the result.
                    connection = new SQLiteConnection(
                        string.Format("data source={0};Version=3;Synchronous=OFF;Pooling=True;Cache Size=20480;Page Size=16384;", key.GetDataBasePath()));
                    connection.Open();
                    connection.Close();
                    return false;
            }
            catch (Exception ex)
            {
                // The test is a substring match on the exception message, so it depends on the
                // exact English wording SQLite reports. Any other error, such as a locked or
                // unreadable file, gives false.
                return ex.Message.Contains("database disk image is malformed");
            }
        }

        #region Close
        // 关闭全部数据库连接
        public static bool CloseAll() {
            // Returns true once the loop and the forced collection finish, even if some entries
            // failed to close, because _close catches and logs its own exceptions and its false
            // result is ignored here. schemaValidatedDatabases is not cleared, so a key reopened
            // after CloseAll is not validated again in this process.
            try{
                // _close removes its entry from the dictionary, so the keys are copied first, and
                // the lock keeps new connections from being added during the loop.
                lock (diclock) {
                    foreach(int k in dicConnections.Keys.ToList()){
                        // _close takes diclock again on the same thread, which the re-entrant lock
                        // permits, and each call removes one entry from the dictionary, not from
                        // the copied key list.
                        _close(k);
                    }
                }
                /* 上面的循环一定执行的特别快，导致万一没有释放，dll会有关闭的，但是实际还有连接的问题。
                 * 所以加上下面两句显示释放的代码。 
                 */

                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Reached even when the dictionary was empty; in that case the loop does nothing
                // and only the garbage collection runs.
                return true;
            }catch(Exception ex){
                // Only an exception from the key copy or from the collection calls reaches this
                // handler, since _close handles its own.
                new LogService().Error("关闭全部数据库连接失败:"+ex.Message, ex);
                return false;
            }
        }

        // 关闭e指定数据库连接
        public static bool Close(DBKey key) {
            // key must not be null: its hash code is taken here, outside any try, so a null key
            // throws. The result is _close's: true if a cached connection existed and was closed,
            // false if none was cached or closing failed.
            var result = _close(key.GetHashCode());

            // The forced collection runs whether or not anything was closed, for the same reason
            // given in CloseAll.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            return result;
        }

        // private method
        private static bool _close(int key) {
            // Removes, clears, closes and disposes the connection cached under one hash code, all
            // under diclock, so no other caller can pick up the entry halfway through. It returns
            // false when nothing is cached for the key or when any step throws; the exception is
            // logged and not rethrown.
            try {
                SQLiteConnection connection = new SQLiteConnection();
                lock (diclock) {
                    // The entry is removed before closing, so even if ClearPool, Close or Dispose
                    // then throws, the key no longer maps to this connection and the next
                    // GetSQLiteConnection call builds a new one.
                    if (dicConnections.TryGetValue(key, out connection)) {
                        dicConnections.Remove(key);
                        // With Pooling=True, Close alone would hand the handle back to the pool
                        // for reuse. Clearing the pool first keeps Close and Dispose from leaving
                        // that handle behind.
                        SQLiteConnection.ClearPool(connection);
                        connection.Close();
                        connection.Dispose();
                        return true;
                    }
                }
                // A hash code with no cache entry returns false without touching any connection.
                return false;
            } catch (Exception ex) {
                new LogService().Error("关闭数据库连接失败", ex);
                return false;
            }
        }
        #endregion
        #region Dispoable interface extend
        /// <summary>
        /// Although it is an instance method, it closes the static cache, so disposing any
        /// SqliteProvider closes every connection held by all users of this class.
        /// </summary>
        public virtual void Dispose() {
            CloseAll();
        }
        #endregion

        /// <summary>
        /// Describes one table's expected shape for ValidateDBSchema to pass to CheckTable. It
        /// holds the table name, the columns in the order they were added, table-level clauses such
        /// as PRIMARY KEY and FOREIGN KEY constraints, and complete CREATE INDEX IF NOT EXISTS
        /// statements. All lists start empty, so a table without keys or indexes simply leaves them
        /// that way.
        /// </summary>
        private class TableStructure
        {
            #region Member Variables
            /// <summary>
            /// Starts empty. ValidateDBSchema sets TableName through the object initializer on
            /// every TableStructure it creates.
            /// </summary>
            private String tbName = string.Empty;
            /// <summary>
            /// Order matters for reading the definitions: entries appear in the order the
            /// Fields.Add calls run.
            /// </summary>
            private List<TableField> fields = new List<TableField>();

            /// <summary>
            /// Each entry is a complete table-constraint clause with no trailing comma, for example
            /// PRIMARY KEY ([Accountuuid] ASC) or a CONSTRAINT ... FOREIGN KEY ... REFERENCES
            /// clause. A table may hold one primary-key clause and several foreign-key clauses.
            /// </summary>
            private List<string> keyStringList = new List<string>();
            /// <summary>
            /// Each entry is a whole SQL statement ending in a semicolon, not just an index
            /// definition, and uses IF NOT EXISTS so running it again finds the index already
            /// there.
            /// </summary>
            private List<string> indexStringList = new List<string>();
            #endregion

            #region Constructors
            #endregion

            #region Methods
            #endregion

            #region Properties
            public String TableName { get { return tbName; } set { tbName = value; } }
            /// <summary>
            /// The setters replace a whole list; ValidateDBSchema only appends to the lists it gets
            /// through the getters.
            /// </summary>
            public List<TableField> Fields { get { return fields; } set { fields = value; } }
            public List<string> KeyStringList { get { return keyStringList; } set { keyStringList = value; } }

            public List<String> IndexStringList { get { return indexStringList; } set { indexStringList = value; } }
            #endregion
        }

        /// <summary>
        /// 数据库表动态增加字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private static string AddColumn(string tableName, TableField field, string defaultValue)
        {
            //alter table `extraidea` add column `tjbm` varchar(300) default '';
            return string.Format("alter table [{0}] add column [{1}] {2} DEFAULT {3};", tableName, field.Name, field.Type,defaultValue);
        }

        /// <summary>
        /// Runs one SQL statement on the cached connection for dbkey and never throws. Any failure
        /// is logged with its full text and swallowed, so the caller cannot tell whether the
        /// statement ran. This includes a null connection from GetSQLiteConnection, which makes
        /// CreateCommand throw. Despite the name, it runs whatever text it is given;
        /// ValidateDBSchema uses it for a CREATE INDEX.
        /// </summary>
        private static void AlterTable(DBKey dbkey, string sql)
        {
            try
            {
                // When called from ValidateDBSchema, this finds the entry that the creation path
                // cached just before validation, so no second connection is opened.
                var sqlLiteConn = GetSQLiteConnection(dbkey);
                var command = sqlLiteConn.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Logs e.ToString(), which keeps the stack trace in the message text, instead of
                // passing the exception separately as the other handlers do.
                new LogService().Error(e.ToString());
            }
        }
        /// <summary>
        /// One column definition. Name is the bare column name, and Type is the rest of the column
        /// definition as raw SQL text, which may include constraints and defaults, for example
        /// TEXT(32) NOT NULL DEFAULT NULL or INTEGER PRIMARY KEY AUTOINCREMENT.
        /// </summary>
        private class TableField {
            #region Member Variables
            private String name = string.Empty;
            private String type = string.Empty;
            #endregion

            #region Constructors
            /// <summary>
            /// Both strings are stored exactly as given, with no trimming or checks, so stray
            /// spaces or extra SQL in either one reach any statement built from them, such as
            /// AddColumn's.
            /// </summary>
            public TableField(String name, String type) {
                this.name = name;
                this.type = type;
            }
            #endregion

            #region Methods
            #endregion

            #region Properties
            public String Name { get { return name; } set { name = value; } }
            public String Type { get { return type; } set { type = value; } }
            #endregion


        }


        /// <summary>
        /// 验证数据库结构。
        /// 1、# 按照最上面的type添加sql语句。
        /// 2、索引用 CREATE INDEX IF NOT EXISTS indexname on tablename(字段 ASC); 方式  indexname不要重名
        /// 3、例子 sql.Add("create index if not exists PLAN_CPCPLANID_INDEX on plan(CpcPlanId asc);");
        /// </summary>
        /// <param name="key"></param>
        private static void ValidateDBSchema(DBKey key) {
            // Guard on the hash set: a second call for the same hash code returns at once. The
            // hash is recorded before any table is checked, so a failure partway through is not
            // retried by later calls in this process.
            if (schemaValidatedDatabases.Contains(key.GetHashCode()))
                return;
            schemaValidatedDatabases.Add(key.GetHashCode());
            // JysBase databases get only the User table. The method returns after it, so none of
            // the account-set tables below are checked for them. Every other key type that reaches
            // this point gets the long list that follows.
            if (key.Type == DBType.JysBase) {
                TableStructure usertable = new TableStructure() { TableName = "User" };
                // Useruuid is declared NOT NULL and becomes the primary key through KeyStringList
                // below. Every other User column has no NOT NULL and may hold NULL.
                usertable.Fields.Add(new TableField("Useruuid", "TEXT(32) NOT NULL DEFAULT NULL"));
                usertable.Fields.Add(new TableField("PlatformType", "SMALLINT(2)"));
                usertable.Fields.Add(new TableField("UserType", "SMALLINT"));
                usertable.Fields.Add(new TableField("Role", "SMALLINT DEFAULT NULL"));
                usertable.Fields.Add(new TableField("Use", "SMALLINT DEFAULT NULL"));
                usertable.Fields.Add(new TableField("AccountID", "LONG DEFAULT NULL"));
                usertable.Fields.Add(new TableField("AgentName", "TEXT DEFAULT NULL"));
                usertable.Fields.Add(new TableField("Name", "TEXT DEFAULT NULL"));
                usertable.Fields.Add(new TableField("RememberPassword", "BOOL DEFAULT 0"));
                usertable.Fields.Add(new TableField("Password", "TEXT"));
                usertable.Fields.Add(new TableField("LoginNumber", "INTEGER DEFAULT NULL"));
                usertable.Fields.Add(new TableField("LoginTime", "TIMESTAMP DEFAULT NULL"));
                usertable.Fields.Add(new TableField("CreateTime", "TIMESTAMP DEFAULT NULL"));
                usertable.Fields.Add(new TableField("Company", "TEXT DEFAULT NULL"));
                usertable.KeyStringList.Add("PRIMARY KEY ([Useruuid] ASC)");
                usertable.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexID On [User] (Useruuid ASC);");
                // Name has its own unique index, so two users with the same non-null Name are
                // rejected. SQLite lets NULL repeat in a unique index, so several rows may still
                // have no name.
                usertable.IndexStringList.Add("CREATE UNIQUE INDEX IF NOT EXISTS UserIndexName On [User] (Name ASC);");
                CheckTable(key, usertable);
                return;
            }

                //#账户拉取下来的数据。
                TableStructure acctable = new TableStructure() { TableName = "Account" };
                // Account is the first account-set table described. Plan and ReportDay later
                // declare foreign keys that reference its Accountuuid.
                acctable.Fields.Add(new TableField("Accountuuid", "TEXT(32) NOT NULL"));
                acctable.Fields.Add(new TableField("AccountSID", "TEXT(50)"));
                acctable.Fields.Add(new TableField("AccountID", "INTEGER NOT NULL"));
                acctable.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                acctable.Fields.Add(new TableField("BudgetTag", "SMALLINT(1)"));
                acctable.Fields.Add(new TableField("ExcludeIpsTag", "SMALLINT(1)"));
                acctable.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                acctable.Fields.Add(new TableField("Type", "SMALLINT(2)"));
                acctable.Fields.Add(new TableField("AccountName", "TEXT(50)"));
                acctable.Fields.Add(new TableField("StarLevel", "INTEGER"));
                acctable.Fields.Add(new TableField("Balance", "DOUBLE"));
                acctable.Fields.Add(new TableField("TotalCost", "DOUBLE"));
                acctable.Fields.Add(new TableField("TotalPay", "DOUBLE"));
                acctable.Fields.Add(new TableField("Budget", "DOUBLE"));
                acctable.Fields.Add(new TableField("Regions", "TEXT"));
                acctable.Fields.Add(new TableField("ExcludeIps", "TEXT"));

                acctable.Fields.Add(new TableField("domains", "TEXT(100)"));

                acctable.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                acctable.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                acctable.Fields.Add(new TableField("DailyPriceModTimes", "INTEGER"));

                // 记录账户优选前账户上的推广区域信息与调价信息
                acctable.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
                acctable.Fields.Add(new TableField("BudgetBackup", "DOUBLE"));
                acctable.Fields.Add(new TableField("RegionsBackup", "TEXT"));
                acctable.Fields.Add(new TableField("ExcludeIpsBackup", "TEXT"));
                acctable.Fields.Add(new TableField("RCost", "DOUBLE"));
                acctable.Fields.Add(new TableField("RClick", "INTEGER"));
                acctable.Fields.Add(new TableField("RCtr", "INTEGER"));
                acctable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                acctable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                acctable.Fields.Add(new TableField("RTs", "INTEGER"));
                acctable.Fields.Add(new TableField("RImpression", "INTEGER"));
                acctable.Fields.Add(new TableField("RBeginDate", "TIMESTAMP"));
                acctable.Fields.Add(new TableField("REndDate", "TIMESTAMP"));
                acctable.Fields.Add(new TableField("RDevice", "INTEGER"));
                acctable.Fields.Add(new TableField("Company", "TEXT"));
                acctable.Fields.Add(new TableField("SmallAccount", "TEXT"));

                acctable.Fields.Add(new TableField("CostCurrent", "DOUBLE"));
                acctable.Fields.Add(new TableField("CostYestoday", "DOUBLE"));
                acctable.Fields.Add(new TableField("CostBeforeYesterday", "DOUBLE"));
                acctable.Fields.Add(new TableField("CostUpdateTime", "TIMESTAMP"));
                // Only Accountuuid is a key. AccountID, LocalState and Tag get plain non-unique
                // indexes, so several rows may share an AccountID.
                acctable.KeyStringList.Add("PRIMARY KEY ([Accountuuid] ASC)");
                acctable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexAccountID On [Account] (AccountID ASC);");
                acctable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexLocalState On [Account] (LocalState ASC);");
                acctable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS AccountIndexTag On [Account] (Tag ASC);");
                CheckTable(key, acctable);

                //record the minimum selected star levels
                //if the star level setting is smaller than current account star level, it will storage in lastest setting table.
                TableStructure acStarLevelLimitTable = new TableStructure() { TableName = "AccountStarLevelLimit" };
                // AccountStarLevelLimit gets no key clauses or indexes, so its rows are told apart
                // only by SQLite's implicit rowid, and identical rows are allowed.
                acStarLevelLimitTable.Fields.Add(new TableField("AdStyle", "INTEGER"));
                acStarLevelLimitTable.Fields.Add(new TableField("AdDescription", "TEXT"));
                acStarLevelLimitTable.Fields.Add(new TableField("StarLevel", "INTEGER"));
                acStarLevelLimitTable.Fields.Add(new TableField("CountLimit", "INTEGER"));
                CheckTable(key, acStarLevelLimitTable);

                //标记表
                TableStructure ctagsTable = new TableStructure() { TableName = "ColorTag" };
                // Id carries PRIMARY KEY AUTOINCREMENT in its own column type, so no table-level
                // key is added to KeyStringList. SQLite allows AUTOINCREMENT only on an INTEGER
                // PRIMARY KEY column written like this.
                ctagsTable.Fields.Add(new TableField("Id", "INTEGER PRIMARY KEY AUTOINCREMENT" ));//Id
                ctagsTable.Fields.Add(new TableField("Type", "INTEGER NOT NULL"));
                ctagsTable.Fields.Add(new TableField("TypeDesc", "VARCHAR(50)"));
                ctagsTable.Fields.Add(new TableField("ColorTag", "INTEGER NOT NULL"));
                ctagsTable.Fields.Add(new TableField("ColorDesc", "VARCHAR(50)"));
                CheckTable(key, ctagsTable);
                // Seeding comes right after ColorTag's CheckTable call because InitColorData
                // counts and inserts rows in that table.
                InitColorData(key);

                //#账户管理相关（1，AccountSet_****.db）
                //## 1.2、推广计划 

                TableStructure plantable = new TableStructure() { TableName = "Plan" };

                // Plan links to Account through Accountuuid (fkey0 below) and also keeps the
                // remote ids AccountID and CpcPlanId as plain columns. CpcPlanId gets a descending
                // index.
                plantable.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                plantable.Fields.Add(new TableField("Accountuuid", "TEXT(32) NOT NULL"));
                plantable.Fields.Add(new TableField("AccountID", "INTEGER"));
                plantable.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                plantable.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                plantable.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                plantable.Fields.Add(new TableField("RepeatTag", "INT"));
                plantable.Fields.Add(new TableField("BudgetTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("ExcludeIpsTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("RegionsTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("ShowProbTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("JoinUnionTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("CpcPlanNameTag", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("OfflineTimeTag", "SMALLINT(1)"));
                // Each Tag column here pairs with a live value further down, such as BudgetTag
                // with Budget or ScheduleTag with Schedule, and most also have a Backup column
                // below.
                plantable.Fields.Add(new TableField("ScheduleTag", "SMALLINT(1)"));

                plantable.Fields.Add(new TableField("CpcPlanName", "TEXT(50)"));
                plantable.Fields.Add(new TableField("Budget", "DOUBLE"));
                plantable.Fields.Add(new TableField("ShowProb", "SMALLINT(4)"));
                plantable.Fields.Add(new TableField("Pause", "BOOL(1)"));
                plantable.Fields.Add(new TableField("JoinUnion", "BOOL(1)"));
                plantable.Fields.Add(new TableField("UntionPrice", "DOUBLE"));
                plantable.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                plantable.Fields.Add(new TableField("Regions", "TEXT"));
                
                plantable.Fields.Add(new TableField("ExcludeIps", "TEXT"));
                plantable.Fields.Add(new TableField("NegativeWords", "TEXT"));
                plantable.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));
                plantable.Fields.Add(new TableField("OfflineTime", "TEXT"));
                plantable.Fields.Add(new TableField("Schedule", "TEXT"));
                plantable.Fields.Add(new TableField("IsAccountRegions", "SMALLINT(1)"));
                plantable.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                plantable.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                plantable.Fields.Add(new TableField("RCost", "DOUBLE"));
                plantable.Fields.Add(new TableField("RCpc", "DOUBLE"));
                plantable.Fields.Add(new TableField("RClick", "INTEGER"));
                plantable.Fields.Add(new TableField("RImpression", "INTEGER"));
                plantable.Fields.Add(new TableField("RCtr", "DOUBLE"));
                plantable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                plantable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                plantable.Fields.Add(new TableField("RTs", "INTEGER"));
                // 记录计划优选前计划上的推广区域信息与调价信息
                plantable.Fields.Add(new TableField("TagBackup", "INTEGER"));
                plantable.Fields.Add(new TableField("BudgetBackup", "DOUBLE"));
                plantable.Fields.Add(new TableField("ShowProbBackup", "INTEGER"));
                plantable.Fields.Add(new TableField("PauseBackup", "BOOL(1)"));
                plantable.Fields.Add(new TableField("JoinUnionBackup", "BOOL(1)"));
                plantable.Fields.Add(new TableField("RegionsBackup", "TEXT"));
                plantable.Fields.Add(new TableField("ExcludeIpsBackup", "TEXT"));
                plantable.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
                plantable.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
                plantable.Fields.Add(new TableField("CpcPlanNameBackup", "TEXT"));
                plantable.Fields.Add(new TableField("OfflineTimeBackup", "TEXT"));
                plantable.Fields.Add(new TableField("ScheduleBackup", "TEXT"));
                // MobilePriceRate follows the same value, Backup and Tag triple as the older
                // columns above.
                plantable.Fields.Add(new TableField("MobilePriceRate", "DOUBLE"));
                plantable.Fields.Add(new TableField("MobilePriceRateBackup", "DOUBLE"));
                plantable.Fields.Add(new TableField("MobilePriceRateTag", "SMALLINT"));
                //STATUS 
                //(FILTER1557,
                //BUDGET_EXHAUSTED,
                //BUDGET_STOP,
                //SUSPENDED,
                //DELETED)
                plantable.KeyStringList.Add("PRIMARY KEY ([Planuuid] ASC)");
                plantable.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
                plantable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS plan_index_cpcplanid  ON [Plan] (CpcPlanId DESC);");
                CheckTable(key, plantable);

                //#账户管理相关（1，AccountSet_****.db）
                //## 1.3、推广组
                
                TableStructure grouptable = new TableStructure() { TableName = "Group" };
                // Group links to Plan through Planuuid, and both CpcPlanId and GroupID are LONG
                // with descending indexes. GROUP is an SQL keyword, which is why every statement
                // here writes the table name as [Group].
                grouptable.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                grouptable.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                grouptable.Fields.Add(new TableField("CpcPlanId", "LONG"));
                grouptable.Fields.Add(new TableField("GroupID", "LONG"));
                grouptable.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                grouptable.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                grouptable.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                grouptable.Fields.Add(new TableField("RepeatTag", "INT"));
                grouptable.Fields.Add(new TableField("GroupNameTag", "SMALLINT(1)"));
                grouptable.Fields.Add(new TableField("MaxPriceTag", "SMALLINT(1)"));
                grouptable.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));

                grouptable.Fields.Add(new TableField("NegativeWordsTag", "SMALLINT(1)"));
                grouptable.Fields.Add(new TableField("ExactNegativeWordsTag", "SMALLINT(1)"));
                grouptable.Fields.Add(new TableField("GroupName", "TEXT(50)"));
                grouptable.Fields.Add(new TableField("MaxPrice", "DOUBLE"));
                grouptable.Fields.Add(new TableField("NegativeWords", "TEXT"));
                grouptable.Fields.Add(new TableField("ExactNegativeWords", "TEXT"));
                grouptable.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                grouptable.Fields.Add(new TableField("Pause", "BOOL(2)"));
                grouptable.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                grouptable.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                grouptable.Fields.Add(new TableField("RCost", "DOUBLE"));
                grouptable.Fields.Add(new TableField("RCpc", "DOUBLE"));
                grouptable.Fields.Add(new TableField("RClick", "INTEGER"));
                grouptable.Fields.Add(new TableField("RImpression", "INTEGER"));
                grouptable.Fields.Add(new TableField("RCtr", "INTEGER"));
                grouptable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                grouptable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                grouptable.Fields.Add(new TableField("RTs", "INTEGER"));
                // 记录推广组优选前推广组上的推广区域信息与调价信息
                grouptable.Fields.Add(new TableField("GroupNameBackup", "TEXT"));
                grouptable.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
                grouptable.Fields.Add(new TableField("NegativeWordsBackup", "TEXT"));
                grouptable.Fields.Add(new TableField("ExactNegativeWordsBackup", "TEXT"));
                grouptable.Fields.Add(new TableField("MaxPriceBackup", "DOUBLE"));
                grouptable.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                grouptable.Fields.Add(new TableField("localstatecount", "INTEGER"));
                grouptable.Fields.Add(new TableField("tagcount", "INTEGER"));



                //中间字段SystemGroupTag烂掉了，删除了一个字段，但是不删，你看吧。
                //中间字段SystemGroupTag烂掉了，删除了一个字段，但是不删，你看吧。
                //中间字段SystemGroupTag烂掉了，删除了一个字段，但是不删，你看吧。
                //中间字段SystemGroupTag烂掉了，删除了一个字段，但是不删，你看吧。
                //中间字段SystemGroupTag烂掉了，删除了一个字段，但是不删，你看吧。
                grouptable.KeyStringList.Add("PRIMARY KEY ([Groupuuid] ASC)");
                grouptable.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [Plan] ([Planuuid])");
                grouptable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_cpcplanid  ON [Group] (CpcPlanId DESC);");
                grouptable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS group_index_groupid  ON [Group] (GroupID DESC);");
                CheckTable(key, grouptable);

                //#账户管理相关（1，AccountSet_****.db）
                //##1.4、推广创意 
                TableStructure ideatable = new TableStructure() { TableName = "Idea" };
                // Idea declares foreign keys to both Group and Plan (fkey0 and fkey1), so each row
                // stores both parent uuids as well as the remote ids CpcPlanId, GroupID and
                // IdeaID. CpcPlanId, Groupuuid and IdeaID each get an index below.
                ideatable.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
                ideatable.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                ideatable.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                ideatable.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                ideatable.Fields.Add(new TableField("GroupID", "INTEGER"));
                ideatable.Fields.Add(new TableField("IdeaID", "INTEGER"));
                ideatable.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                ideatable.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                ideatable.Fields.Add(new TableField("RepeatTag", "INTEGER"));
                ideatable.Fields.Add(new TableField("TitleTag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("Description1Tag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("Description2Tag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("ShowUrlTag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                ideatable.Fields.Add(new TableField("Pause", "BOOL(2)"));
                ideatable.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                ideatable.Fields.Add(new TableField("Title", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("Description1", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("Description2", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("VisitUrl", "TEXT"));
                ideatable.Fields.Add(new TableField("ShowUrl", "TEXT"));
                // CreateTime and UpdateTime are declared TIME here, not TIMESTAMP as in Plan.
                // SQLite gives both names NUMERIC affinity, so the declared name does not limit
                // what is stored.
                ideatable.Fields.Add(new TableField("CreateTime", "TIME"));
                ideatable.Fields.Add(new TableField("UpdateTime", "TIME"));
                // 记录推广创意优选前推广创意上的推广区域信息与调价信
                ideatable.Fields.Add(new TableField("TagBackup", "SMALLINT(2)"));
                ideatable.Fields.Add(new TableField("TitleBackup", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("Description1Backup", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("Description2Backup", "TEXT(100)"));
                ideatable.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
                ideatable.Fields.Add(new TableField("ShowUrlBackup", "TEXT"));
                ideatable.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                ideatable.Fields.Add(new TableField("RCost", "DOUBLE"));
                ideatable.Fields.Add(new TableField("RCpc", "DOUBLE"));
                ideatable.Fields.Add(new TableField("RClick", "INTEGER"));
                ideatable.Fields.Add(new TableField("RImpression", "INTEGER"));
                ideatable.Fields.Add(new TableField("RCtr", "INTEGER"));
                ideatable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                ideatable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                ideatable.Fields.Add(new TableField("RTs", "INTEGER"));
                ideatable.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                ideatable.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
                ideatable.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));
                ideatable.Fields.Add(new TableField("MobileShowUrl", "TEXT"));
                ideatable.Fields.Add(new TableField("MobileShowUrlBackup", "TEXT"));
                ideatable.Fields.Add(new TableField("MobileShowUrlTag", "SMALLINT"));
                ideatable.Fields.Add(new TableField("ShadowStatus", "SMALLINT(3)"));//影子状态
                ideatable.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过的原因

                ideatable.Fields.Add(new TableField("Quality", "INTEGER"));
                ideatable.Fields.Add(new TableField("Preference", "SMALLINT"));
                ideatable.Fields.Add(new TableField("PreferenceTag", "SMALLINT"));
                ideatable.Fields.Add(new TableField("PreferenceBackup", "SMALLINT"));
                //创意颜色标记。
                ideatable.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
                ideatable.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
                ideatable.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));
                ideatable.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));
                //Tag参照 ReplaceLocalAndTagWords
                //Status: (建议：保持和api返回结果一样因为每次拉取会直接更新掉本地数据)
                //LocalState
                //    0       已处理
                //    1       待添加更新
                //    2       添加BUDGET_CROSS失败，待再次编辑到账户内
                //    3       添加FINANCIAL_CONTROL失败，待再次编辑到账户内
                //    9       审核中
                ideatable.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
                // The primary key is declared DESC. On a TEXT key SQLite enforces uniqueness in
                // the same way, and only the order of the underlying index changes.
                ideatable.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                ideatable.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [Plan] ([Planuuid])");
                ideatable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_cpcplanid  ON [Idea] (CpcPlanId DESC);");
                ideatable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_groupuuid  ON [Idea] (Groupuuid ASC);");
                ideatable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS idea_index_ideaid  ON [Idea] (IdeaID DESC);");
                CheckTable(key, ideatable);

                //#账户管理相关（1，AccountSet_****.db）
                //## 1.5、推广关键词

                TableStructure kwtable = new TableStructure() { TableName = "KeyWord" };
                // KeyWord declares foreign keys to Plan and Group and keeps CpcId, its remote id,
                // under a descending index. RepeatTag is indexed separately by the statement at
                // the end of this method.
                kwtable.Fields.Add(new TableField("KeyWorduuid", "TEXT(32) NOT NULL"));
                kwtable.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                kwtable.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                kwtable.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                kwtable.Fields.Add(new TableField("GroupID", "INTEGER"));
                kwtable.Fields.Add(new TableField("CpcId", "INTEGER"));
                kwtable.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                kwtable.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                kwtable.Fields.Add(new TableField("RepeatTag", "INT"));
                kwtable.Fields.Add(new TableField("PriceTag", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("VisitUrlTag", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("MatchTypeTag", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("IsGroupPriceTag", "SMALLINT(1)"));
                kwtable.Fields.Add(new TableField("Cpc", "TEXT(50)"));
                kwtable.Fields.Add(new TableField("Price", "DOUBLE"));
                kwtable.Fields.Add(new TableField("VisitUrl", "TEXT"));
                kwtable.Fields.Add(new TableField("MatchType", "INT"));
                kwtable.Fields.Add(new TableField("Pause", "BOOL(2)"));
                kwtable.Fields.Add(new TableField("Status", "SMALLINT(2)"));
                kwtable.Fields.Add(new TableField("IsGroupPrice", "BOOL"));
                kwtable.Fields.Add(new TableField("IsShow", "SMALLINT"));
                kwtable.Fields.Add(new TableField("CpcQuality", "INTEGER"));
                kwtable.Fields.Add(new TableField("CpcMobileQuality", "INTEGER"));
                kwtable.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                kwtable.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));
                kwtable.Fields.Add(new TableField("RCost", "DOUBLE"));
                kwtable.Fields.Add(new TableField("RCpc", "DOUBLE"));
                kwtable.Fields.Add(new TableField("RClick", "INTEGER"));
                kwtable.Fields.Add(new TableField("RImpression", "INTEGER"));
                kwtable.Fields.Add(new TableField("RCtr", "INTEGER"));
                kwtable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                kwtable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                kwtable.Fields.Add(new TableField("RTs", "INTEGER"));
                // 记录关键词优选前关键词上的推广区域信息与调价信息
                kwtable.Fields.Add(new TableField("TagBackup", "INTEGER"));
                kwtable.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
                kwtable.Fields.Add(new TableField("VisitUrlBackup", "TEXT"));
                kwtable.Fields.Add(new TableField("MatchTypeBackup", "INTEGER"));
                kwtable.Fields.Add(new TableField("PauseBackup", "BOOL"));
                kwtable.Fields.Add(new TableField("IsGroupPriceBackup", "BOOL"));
                
                kwtable.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                kwtable.Fields.Add(new TableField("MobileVisitUrlBackup", "TEXT"));
                kwtable.Fields.Add(new TableField("MobileVisitUrlTag", "SMALLINT"));
                kwtable.Fields.Add(new TableField("NotShowReason", "TEXT"));//非展现原因
                kwtable.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过原因
                
                // IsNotInsert defaults to 0, so rows that omit it read as 0. NotInsertReason has
                // no default and stays NULL until a value is written.
                kwtable.Fields.Add(new TableField("IsNotInsert", "SMALLINT DEFAULT 0"));
                kwtable.Fields.Add(new TableField("NotInsertReason", "TEXT"));


                //卡片颜色
                kwtable.Fields.Add(new TableField("Color", "INTEGER DEFAULT 0"));
                kwtable.Fields.Add(new TableField("ColorBackup", "INTEGER DEFAULT 0"));
                kwtable.Fields.Add(new TableField("ColorTag", "INTEGER DEFAULT 0"));
                kwtable.Fields.Add(new TableField("ClickValue", "INTEGER DEFAULT 0"));

                //调用链接。
                kwtable.Fields.Add(new TableField("AppInvokeUrl", "TEXT"));
                kwtable.Fields.Add(new TableField("AppInvokeUrlBackup", "TEXT"));
                kwtable.Fields.Add(new TableField("AppInvokeUrlTag", "SMALLINT"));
                //安卓包命名
                kwtable.Fields.Add(new TableField("AppPackage", "TEXT"));
                kwtable.Fields.Add(new TableField("AppPackageBackup", "TEXT"));
                kwtable.Fields.Add(new TableField("AppPackageTag", "SMALLINT"));


                kwtable.KeyStringList.Add("PRIMARY KEY ([KeyWorduuid] ASC)");
                kwtable.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Planuuid]) REFERENCES [Plan] ([Planuuid])");
                kwtable.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                kwtable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcplanid  ON [KeyWord] (CpcPlanId DESC);");
                kwtable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_groupuuid  ON [KeyWord] (Groupuuid ASC);");
                kwtable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS keyword_index_cpcid  ON [KeyWord] (CpcId DESC);");
                CheckTable(key, kwtable);


                //#账户管理相关（1，AccountSet_****.db）
                //## 1.6、图文创意 

                TableStructure extraidea = new TableStructure() { TableName = "Extraidea" };
                // Extraidea is the parent that ExtraideaPic and ExtraideaSubchain name in their
                // foreign keys, and it is described before them. Unlike Idea, its ids are BIGINT
                // and its timestamps DATETIME.
                extraidea.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                extraidea.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                extraidea.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                extraidea.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                extraidea.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                extraidea.Fields.Add(new TableField("GroupId", "BIGINT"));
                extraidea.Fields.Add(new TableField("IsNew", "INT"));
                extraidea.Fields.Add(new TableField("Tag", "INT"));
                extraidea.Fields.Add(new TableField("LocalState", "INT"));
                extraidea.Fields.Add(new TableField("Pause", "BOOL"));
                extraidea.Fields.Add(new TableField("PauseTag", "INT"));
                extraidea.Fields.Add(new TableField("PauseBackup", "BOOL"));
                extraidea.Fields.Add(new TableField("SubchainStatus", "INT"));
                extraidea.Fields.Add(new TableField("PicStatus", "INT"));
                extraidea.Fields.Add(new TableField("CreateTime", "DATETIME"));
                extraidea.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                extraidea.Fields.Add(new TableField("DeviceType", "INT"));
                extraidea.Fields.Add(new TableField("Validity", "INT"));
                extraidea.Fields.Add(new TableField("ShadowPicStatus", "INT"));
                extraidea.Fields.Add(new TableField("ShadowSubchainStatus", "INT"));
                extraidea.Fields.Add(new TableField("SubchainAuditFailedReason", "TEXT"));//审核未通过的原因
                extraidea.Fields.Add(new TableField("PicAuditFailedReason", "TEXT"));//图片审核未通过的原因
                extraidea.Fields.Add(new TableField("ShadowTag", "INT"));//影子标记

                extraidea.KeyStringList.Add("primary key ([Extraideauuid])");
                extraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_cpcplanid  ON [Extraidea] (CpcPlanId DESC);");
                extraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_groupuuid  ON [Extraidea] (Groupuuid ASC);");
                extraidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS extraidea_index_extraideaid  ON [Extraidea] (ExtraideaId DESC);");
                CheckTable(key, extraidea);

                //#账户管理相关（1，AccountSet_****.db）
                //## 1.6、 图片。

                TableStructure extraideapic = new TableStructure() { TableName = "ExtraideaPic" };
                // Pic and PicUrl each have a Backup and a Tag column. PicCdnUrl and PicId have
                // neither, and Extraideauuid links the picture to its Extraidea row.
                extraideapic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                extraideapic.Fields.Add(new TableField("Pic", "TEXT"));
                extraideapic.Fields.Add(new TableField("PicBackup", "TEXT"));
                extraideapic.Fields.Add(new TableField("PicTag", "INT"));

                extraideapic.Fields.Add(new TableField("PicUrl", "TEXT"));
                extraideapic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                extraideapic.Fields.Add(new TableField("PicUrlTag", "INT"));
                extraideapic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                extraideapic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                extraideapic.Fields.Add(new TableField("PicId", "INT"));
                extraideapic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                extraideapic.KeyStringList.Add("CONSTRAINT FKF023FE6049815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
                CheckTable(key, extraideapic);

                //#账户管理相关（1，AccountSet_****.db）
                //## 1.6、链接 

                TableStructure extraideasubchain = new TableStructure() { TableName = "ExtraideaSubchain" };
                // Name and Url carry Backup and Tag columns; Rank and SubchainId do not.
                extraideasubchain.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                extraideasubchain.Fields.Add(new TableField("Name", "TEXT"));
                extraideasubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                extraideasubchain.Fields.Add(new TableField("NameTag", "INT"));

                extraideasubchain.Fields.Add(new TableField("Url", "TEXT"));
                extraideasubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                extraideasubchain.Fields.Add(new TableField("UrlTag", "INT"));
                extraideasubchain.Fields.Add(new TableField("Rank", "INT"));
                extraideasubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                extraideasubchain.Fields.Add(new TableField("SubchainId", "INT"));

                extraideasubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                extraideasubchain.KeyStringList.Add("CONSTRAINT FK2B9EE39149815D38 FOREIGN KEY ([Extraideauuid]) REFERENCES [Extraidea] ([Extraideauuid])");
                CheckTable(key, extraideasubchain);

                //1.7 IdeaShadow 
                //取消影子创意的索引的创建。
                TableStructure ideashadow = new TableStructure() { TableName = "IdeaShadow" };
                // IdeaShadow repeats a subset of Idea's columns with the same primary key and
                // foreign keys. It has no per-column Backup or Tag columns and, unlike Idea, no
                // indexes.
                ideashadow.Fields.Add(new TableField("Ideauuid", "TEXT(32) NOT NULL"));
                ideashadow.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                ideashadow.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                ideashadow.Fields.Add(new TableField("CpcPlanId", "INTEGER"));
                ideashadow.Fields.Add(new TableField("GroupID", "INTEGER"));
                ideashadow.Fields.Add(new TableField("IdeaID", "INTEGER"));
                ideashadow.Fields.Add(new TableField("IsNew", "SMALLINT(1)"));
                ideashadow.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                ideashadow.Fields.Add(new TableField("LocalState", "SMALLINT(2)"));
                ideashadow.Fields.Add(new TableField("Pause", "BOOL(2)"));
                ideashadow.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                ideashadow.Fields.Add(new TableField("Title", "TEXT(100)"));
                ideashadow.Fields.Add(new TableField("Description1", "TEXT(100)"));
                ideashadow.Fields.Add(new TableField("Description2", "TEXT(100)"));
                ideashadow.Fields.Add(new TableField("VisitUrl", "TEXT"));
                ideashadow.Fields.Add(new TableField("ShowUrl", "TEXT"));
                ideashadow.Fields.Add(new TableField("CreateTime", "TIME"));
                ideashadow.Fields.Add(new TableField("UpdateTime", "TIME"));
                ideashadow.Fields.Add(new TableField("RCost", "DOUBLE"));
                ideashadow.Fields.Add(new TableField("RCpc", "DOUBLE"));
                ideashadow.Fields.Add(new TableField("RClick", "INTEGER"));
                ideashadow.Fields.Add(new TableField("RImpression", "INTEGER"));
                ideashadow.Fields.Add(new TableField("RCtr", "INTEGER"));
                ideashadow.Fields.Add(new TableField("MobileVisitUrl", "TEXT"));
                ideashadow.Fields.Add(new TableField("MobileShowUrl", "TEXT"));
                ideashadow.Fields.Add(new TableField("Preference", "SMALLINT"));

                ideashadow.KeyStringList.Add("PRIMARY KEY ([Ideauuid] DESC)");
                ideashadow.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Groupuuid]) REFERENCES [Group] ([Groupuuid])");
                ideashadow.KeyStringList.Add("CONSTRAINT fkey1 FOREIGN KEY ([Planuuid]) REFERENCES [Plan] ([Planuuid])");
                CheckTable(key, ideashadow);

                //1.6 ExtraShadow 
                //推广组建图文,图片，子链影子库。
                //extraidea
                TableStructure extraidea1 = new TableStructure() { TableName = "ExtraShadowIdea" };
                // The three ExtraShadow tables repeat Extraidea, ExtraideaPic and
                // ExtraideaSubchain without the Backup and per-column Tag columns. Their foreign
                // keys point at ExtraShadowIdea, not Extraidea, so shadow pictures and links refer
                // only to shadow parents.
                extraidea1.Fields.Add(new TableField("Extraideauuid", "TEXT NOT NULL"));
                extraidea1.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                extraidea1.Fields.Add(new TableField("Planuuid", "TEXT NOT NULL"));
                extraidea1.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                extraidea1.Fields.Add(new TableField("Groupuuid", "TEXT NOT NULL"));
                extraidea1.Fields.Add(new TableField("GroupId", "BIGINT"));
                extraidea1.Fields.Add(new TableField("IsNew", "INT"));
                extraidea1.Fields.Add(new TableField("Tag", "INT"));
                extraidea1.Fields.Add(new TableField("LocalState", "INT"));
                extraidea1.Fields.Add(new TableField("Pause", "BOOL"));
                extraidea1.Fields.Add(new TableField("SubchainStatus", "INT"));
                extraidea1.Fields.Add(new TableField("PicStatus", "INT"));
                extraidea1.Fields.Add(new TableField("CreateTime", "DATETIME"));
                extraidea1.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                extraidea1.Fields.Add(new TableField("DeviceType", "INT"));
                extraidea1.Fields.Add(new TableField("Validity", "INT"));

                extraidea1.KeyStringList.Add("PRIMARY KEY ([Extraideauuid])");
                CheckTable(key, extraidea1);
                //extraideapic
                TableStructure extraideapic1 = new TableStructure() { TableName = "ExtraShadowIdeaPic" };
                extraideapic1.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                extraideapic1.Fields.Add(new TableField("Pic", "TEXT"));
                extraideapic1.Fields.Add(new TableField("PicUrl", "TEXT"));
                extraideapic1.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                extraideapic1.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                extraideapic1.Fields.Add(new TableField("PicId", "INT"));
                extraideapic1.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                // A FOREIGN KEY clause without a CONSTRAINT name is valid table-constraint syntax;
                // the names used in other tables are optional.
                extraideapic1.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
                CheckTable(key, extraideapic1);

                //subchain
                TableStructure extraideasubchain1 = new TableStructure() { TableName = "ExtraShadowIdeaSubchain" };
                extraideasubchain1.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                extraideasubchain1.Fields.Add(new TableField("Name", "TEXT"));
                extraideasubchain1.Fields.Add(new TableField("Url", "TEXT"));
                extraideasubchain1.Fields.Add(new TableField("Rank", "INT"));
                extraideasubchain1.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                extraideasubchain1.Fields.Add(new TableField("SubchainId", "INT"));
                extraideasubchain1.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                extraideasubchain1.KeyStringList.Add("FOREIGN KEY ([Extraideauuid]) REFERENCES [ExtraShadowIdea] ([Extraideauuid])");
                CheckTable(key, extraideasubchain1);

                TableStructure SuperCrownidea = new TableStructure() { TableName = "SuperCrownidea" };
                // SuperCrownidea follows the Extraidea layout and adds IsShadow, Status, Style and
                // a Description value, Tag and Backup triple. The Pic and Subchain tables that
                // follow declare no foreign keys back to it, unlike ExtraideaPic and
                // ExtraideaSubchain.
                SuperCrownidea.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                SuperCrownidea.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                SuperCrownidea.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                SuperCrownidea.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                SuperCrownidea.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                SuperCrownidea.Fields.Add(new TableField("GroupId", "BIGINT"));
                SuperCrownidea.Fields.Add(new TableField("IsNew", "INT"));
                SuperCrownidea.Fields.Add(new TableField("IsShadow", "INT"));
                SuperCrownidea.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                SuperCrownidea.Fields.Add(new TableField("Style", "SMALLINT(3)"));
                SuperCrownidea.Fields.Add(new TableField("Tag", "INT"));
                SuperCrownidea.Fields.Add(new TableField("LocalState", "INT"));
                SuperCrownidea.Fields.Add(new TableField("DeviceType", "INT"));
                SuperCrownidea.Fields.Add(new TableField("Description", "TEXT(100)"));
                SuperCrownidea.Fields.Add(new TableField("DescriptionTag", "SMALLINT(1)"));
                SuperCrownidea.Fields.Add(new TableField("DescriptionBackup", "TEXT(100)"));
                SuperCrownidea.Fields.Add(new TableField("Pause", "BOOL"));
                SuperCrownidea.Fields.Add(new TableField("PauseTag", "INT"));
                SuperCrownidea.Fields.Add(new TableField("PauseBackup", "BOOL"));
                SuperCrownidea.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                SuperCrownidea.Fields.Add(new TableField("CreateTime", "DATETIME"));
                SuperCrownidea.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                SuperCrownidea.KeyStringList.Add("primary key ([Extraideauuid])");
                SuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_cpcplanid  ON [SuperCrownidea] (CpcPlanId DESC);");
                SuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_groupuuid  ON [SuperCrownidea] (Groupuuid ASC);");
                SuperCrownidea.IndexStringList.Add("CREATE INDEX IF NOT EXISTS supercrownidea_index_extraideaid  ON [SuperCrownidea] (ExtraideaId DESC);");
                CheckTable(key, SuperCrownidea);

                //创建SuperCrownideaPic表
                TableStructure SuperCrownideaPic = new TableStructure() { TableName = "SuperCrownideaPic" };
                // PicType is the only column this table adds to ExtraideaPic's list, and it
                // declares no foreign key.
                SuperCrownideaPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                SuperCrownideaPic.Fields.Add(new TableField("PicType", "INT"));
                SuperCrownideaPic.Fields.Add(new TableField("Pic", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicBackup", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicTag", "INT"));

                SuperCrownideaPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicUrlTag", "INT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                SuperCrownideaPic.Fields.Add(new TableField("PicId", "INT"));
                SuperCrownideaPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, SuperCrownideaPic);

                //创建SuperCrownideaSubchain子链表
                TableStructure SuperCrownideaSubchain = new TableStructure() { TableName = "SuperCrownideaSubchain" };
                // Same columns as ExtraideaSubchain, but without the foreign key to its parent
                // table.
                SuperCrownideaSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT NOT NULL"));
                SuperCrownideaSubchain.Fields.Add(new TableField("Name", "TEXT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("NameTag", "INT"));

                SuperCrownideaSubchain.Fields.Add(new TableField("Url", "TEXT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("UrlTag", "INT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("Rank", "INT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                SuperCrownideaSubchain.Fields.Add(new TableField("SubchainId", "INT"));
                SuperCrownideaSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, SuperCrownideaSubchain);



                //20.SuperCrownKeyword	超级创意	推广词表
                //Keyworduuid    主键
                //Cpc            页头URL
                //Pause          关键词暂停/开启
                //IsShow         关键词状态	表示审核状态	有效值（1-审核通过，2-待审核，3-审核不通过，4-审核通过在编辑）
                //Status         是否已重新提交过审核	值域【0：以审核通过的（包括审核中的），1：重新推送过的后被删除的，2：重新推送过的后审核失败的】
                //Price          关键词出价	出价超过10元用于数据填充，但产品暂时不开放设置出价超过10元
                //CpcQuality     推广词基础质量分
                //pauseTag       暂停/开启标记位
                //priceTag       出价标记位
                //pauseBackup    备份暂停/开启标记位
                //priceBackup    备份出价标记位
                TableStructure SuperCrownKeyword = new TableStructure() { TableName = "SuperCrownKeyword" };
                // Keyworduuid is the key, and KeywordId is NOT NULL, so every row needs the remote
                // id when it is inserted. CpcPlanId and GroupId are TEXT here, whereas KeyWord
                // stores them as INTEGER. No foreign keys or indexes are declared.
                SuperCrownKeyword.Fields.Add(new TableField("Keyworduuid", "TEXT(32) NOT NULL"));

                SuperCrownKeyword.Fields.Add(new TableField("Cpc", "TEXT"));
                SuperCrownKeyword.Fields.Add(new TableField("Pause", "BOOL"));
                SuperCrownKeyword.Fields.Add(new TableField("IsShow", "SMALLINT(1)"));
                SuperCrownKeyword.Fields.Add(new TableField("Status", "SMALLINT"));
                SuperCrownKeyword.Fields.Add(new TableField("Price", "DOUBLE"));
                SuperCrownKeyword.Fields.Add(new TableField("PriceTag", " SMALLINT(1)"));
                SuperCrownKeyword.Fields.Add(new TableField("PriceBackup", "DOUBLE"));
                SuperCrownKeyword.Fields.Add(new TableField("PauseBackup", "BOOL"));
                SuperCrownKeyword.Fields.Add(new TableField("PauseTag", "SMALLINT(1)"));
                SuperCrownKeyword.Fields.Add(new TableField("CpcQuality", "INTEGER"));
                SuperCrownKeyword.Fields.Add(new TableField("Planuuid", "TEXT(32) NOT NULL"));
                SuperCrownKeyword.Fields.Add(new TableField("Groupuuid", "TEXT(32) NOT NULL"));
                SuperCrownKeyword.Fields.Add(new TableField("CpcPlanId", "TEXT"));
                SuperCrownKeyword.Fields.Add(new TableField("GroupId", "TEXT"));
                SuperCrownKeyword.Fields.Add(new TableField("KeywordId", "INTEGER NOT NULL"));
                SuperCrownKeyword.Fields.Add(new TableField("NotShowReason", "TEXT"));
                SuperCrownKeyword.Fields.Add(new TableField("AuditFailedReason", "TEXT"));
                SuperCrownKeyword.Fields.Add(new TableField("Tag", "SMALLINT(2)"));
                SuperCrownKeyword.Fields.Add(new TableField("RepeatTag", "INTEGER"));
                SuperCrownKeyword.Fields.Add(new TableField("LocalState", "SMALLINT(1)"));
                SuperCrownKeyword.Fields.Add(new TableField("CreateTime", "TIMESTAMP"));
                SuperCrownKeyword.Fields.Add(new TableField("UpdateTime", "TIMESTAMP"));

                SuperCrownKeyword.KeyStringList.Add("PRIMARY KEY ([Keyworduuid] ASC)");
                CheckTable(key, SuperCrownKeyword);

                //22.CrownCommonKey 直达号	超级创意	卡片基本信息
                //Extraideauuid    主键
                //Pause            图文创意暂停/开启
                //Status           图文创意显示状态	用于审核状态
                //IsShadow         是否是影子
                //IsNew            是否新创建
                //AuditFailedReason	审核未通过的原因
                TableStructure MobileCrownCommonKey = new TableStructure() { TableName = "CrownCommonKey" };
                // CrownCommonKey and CrownList below declare the same columns, primary key and
                // index layout, each under its own table and index names. IsShadow is BOOL here,
                // whereas SuperCrownidea uses INT for the same name.
                MobileCrownCommonKey.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                MobileCrownCommonKey.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                MobileCrownCommonKey.Fields.Add(new TableField("Pause", "BOOL"));
                MobileCrownCommonKey.Fields.Add(new TableField("PauseBackup", "BOOL"));
                MobileCrownCommonKey.Fields.Add(new TableField("PauseTag", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                MobileCrownCommonKey.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                MobileCrownCommonKey.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                MobileCrownCommonKey.Fields.Add(new TableField("GroupId", "BIGINT"));
                MobileCrownCommonKey.Fields.Add(new TableField("Tag", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("RepeatTag", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("LocalState", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("CreateTime", "DATETIME"));
                MobileCrownCommonKey.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                MobileCrownCommonKey.Fields.Add(new TableField("DeviceType", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                MobileCrownCommonKey.Fields.Add(new TableField("IsShadow", "BOOL"));//是否是影子
                MobileCrownCommonKey.Fields.Add(new TableField("IsNew", "INT"));
                MobileCrownCommonKey.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过的原因
                MobileCrownCommonKey.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
                MobileCrownCommonKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_cpcplanid  ON [CrownCommonKey] (CpcPlanId DESC);");
                MobileCrownCommonKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_extraideaid  ON [CrownCommonKey] (Groupuuid ASC);");
                MobileCrownCommonKey.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrowncommonkey_index_groupuuid  ON [CrownCommonKey] (ExtraideaId DESC);");
                CheckTable(key, MobileCrownCommonKey);

                //23.CrownCommonKeySubchain 直达号子链	页头链接	存储子链信息
                //Subchainuuid     主键
                //Name             子链名字
                //Rank             子链排序
                //Url              子链url
                //Extraideauuid    图文创意关联字段
                //NameBackup       子链名字备份
                //NameTag          子链名字标记位
                //UrlBackup        子链URL备份
                //UrlTag           子链URL标记位
                TableStructure MobileCrownCommonKeySubchain = new TableStructure() { TableName = "CrownCommonKeySubchain" };
                // Same columns as CrownListSubchain below. It declares no foreign key to
                // CrownCommonKey, so Extraideauuid is a plain TEXT column.
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("SubchainId", "INTEGER"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("Name", "TEXT"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("Url", "TEXT"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("Rank", "INTEGER"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("UrlTag", "INTEGER"));
                MobileCrownCommonKeySubchain.Fields.Add(new TableField("NameTag", "INTEGER"));
                MobileCrownCommonKeySubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, MobileCrownCommonKeySubchain);

                //24.CrownCommonKeyPic	直达号图片表	存储图片信息
                //Picuuid          主键
                //Pic              推荐图
                //PicUrl           跳转URL
                //Extraideauuid    图文创意关联字段
                //Picbackup        推荐图备份
                //picTag           推荐图标记位
                //PicUrlBackup     跳转URL备份
                //PicUrlTag        跳转URL标记位
                TableStructure MobileCrownCommonKeyPic = new TableStructure() { TableName = "CrownCommonKeyPic" };
                // Column for column the same as SuperCrownideaPic, and again with no foreign key
                // to its parent.
                MobileCrownCommonKeyPic.Fields.Add(new TableField("Picuuid", "TEXT NOT NULL"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicType", "INT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("Pic", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicBackup", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicTag", "INT"));

                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicUrl", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicUrlBackup", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicUrlTag", "INT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                MobileCrownCommonKeyPic.Fields.Add(new TableField("PicId", "INT"));
                MobileCrownCommonKeyPic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, MobileCrownCommonKeyPic);


                //25.CrownList	超级创意	后台车卡
                //用于存储后台基本信息
                //Extraideauuid    主键
                //Pause            图文创意暂停/开启
                //Status           图文创意显示状态	用于审核状态
                //IsShadow         是否是影子
                //IsNew            是否新创建
                //AuditFailedReason	审核未通过的原因
                TableStructure MobileCrownList = new TableStructure() { TableName = "CrownList" };
                // Same definition as CrownCommonKey above; the two differ only in their table and
                // index names.
                MobileCrownList.Fields.Add(new TableField("Extraideauuid", "TEXT not null"));
                MobileCrownList.Fields.Add(new TableField("ExtraideaId", "BIGINT"));
                MobileCrownList.Fields.Add(new TableField("Pause", "BOOL"));
                MobileCrownList.Fields.Add(new TableField("PauseBackup", "BOOL"));
                MobileCrownList.Fields.Add(new TableField("PauseTag", "INT"));
                MobileCrownList.Fields.Add(new TableField("Planuuid", "TEXT not null"));
                MobileCrownList.Fields.Add(new TableField("Groupuuid", "TEXT not null"));
                MobileCrownList.Fields.Add(new TableField("CpcPlanId", "BIGINT"));
                MobileCrownList.Fields.Add(new TableField("GroupId", "BIGINT"));
                MobileCrownList.Fields.Add(new TableField("Tag", "INT"));
                MobileCrownList.Fields.Add(new TableField("RepeatTag", "INT"));
                MobileCrownList.Fields.Add(new TableField("LocalState", "INT"));
                MobileCrownList.Fields.Add(new TableField("CreateTime", "DATETIME"));
                MobileCrownList.Fields.Add(new TableField("UpdateTime", "DATETIME"));
                MobileCrownList.Fields.Add(new TableField("DeviceType", "INT"));
                MobileCrownList.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                MobileCrownList.Fields.Add(new TableField("IsShadow", "BOOL"));//是否是影子
                MobileCrownList.Fields.Add(new TableField("IsNew", "INT"));
                MobileCrownList.Fields.Add(new TableField("AuditFailedReason", "TEXT"));//审核未通过的原因 
                MobileCrownList.KeyStringList.Add("PRIMARY KEY ([Extraideauuid] ASC)");
                MobileCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_cpcplanid  ON [CrownList] (CpcPlanId DESC);");
                MobileCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_extraideaid  ON [CrownList] (Groupuuid ASC);");
                MobileCrownList.IndexStringList.Add("CREATE INDEX IF NOT EXISTS mobilecrownlist_index_groupuuid  ON [CrownList] (ExtraideaId DESC);");
                CheckTable(key, MobileCrownList);

                //26.CrownListSubchain 超级创意子链	闪投	后台闪投
                //Subchainuuid     主键
                //Name             子链名字
                //Rank             子链排序
                //Url              子链url
                //Extraideauuid    图文创意关联字段
                //NameBackup       子链名字备份
                //NameTag          子链名字标记位
                //UrlBackup        子链URL备份
                //UrlTag           子链URL标记位
                TableStructure MobileCrownListSubchain = new TableStructure() { TableName = "CrownListSubchain" };
                // Same column list as CrownCommonKeySubchain, including the Backup and Tag pairs
                // for Name and Url.
                MobileCrownListSubchain.Fields.Add(new TableField("Subchainuuid", "TEXT(32) NOT NULL"));
                MobileCrownListSubchain.Fields.Add(new TableField("SubchainId", "INTEGER"));
                MobileCrownListSubchain.Fields.Add(new TableField("Name", "TEXT"));
                MobileCrownListSubchain.Fields.Add(new TableField("Url", "TEXT"));
                MobileCrownListSubchain.Fields.Add(new TableField("Rank", "INTEGER"));
                MobileCrownListSubchain.Fields.Add(new TableField("Extraideauuid", "TEXT"));
                MobileCrownListSubchain.Fields.Add(new TableField("UrlBackup", "TEXT"));
                MobileCrownListSubchain.Fields.Add(new TableField("NameBackup", "TEXT"));
                MobileCrownListSubchain.Fields.Add(new TableField("UrlTag", "INTEGER"));
                MobileCrownListSubchain.Fields.Add(new TableField("NameTag", "INTEGER"));
                MobileCrownListSubchain.KeyStringList.Add("PRIMARY KEY ([Subchainuuid] ASC)");
                CheckTable(key, MobileCrownListSubchain);

                //28 InputStyle 输入框表 输入框样式
                TableStructure InputStyle = new TableStructure() { TableName = "InputStyle" };
                // InputStyle has MainTitle and SubTitle value, Backup and Tag triples, plus
                // PlanCount and GroupCount. Its links to plans and groups are held in
                // InputStyleBind, which stores both the uuid and the remote id for style, plan and
                // group.
                InputStyle.Fields.Add(new TableField("Styleuuid", "TEXT(32) NOT NULL"));
                InputStyle.Fields.Add(new TableField("StyleId", "INTEGER"));
                InputStyle.Fields.Add(new TableField("MainTitle", "TEXT"));
                InputStyle.Fields.Add(new TableField("MainTitleBackup", "TEXT"));
                InputStyle.Fields.Add(new TableField("MainTitleTag", "INTEGER"));
                InputStyle.Fields.Add(new TableField("SubTitle", "TEXT"));
                InputStyle.Fields.Add(new TableField("SubTitleBackup", "TEXT"));
                InputStyle.Fields.Add(new TableField("SubTitleTag", "INTEGER"));
                InputStyle.Fields.Add(new TableField("Status", "SMALLINT(3)"));
                InputStyle.Fields.Add(new TableField("Tag", "INTEGER"));
                InputStyle.Fields.Add(new TableField("LocalState", "INTEGER"));
                InputStyle.Fields.Add(new TableField("IsShadow", "INTEGER"));
                InputStyle.Fields.Add(new TableField("PlanCount", "INTEGER"));
                InputStyle.Fields.Add(new TableField("GroupCount", "INTEGER"));
                InputStyle.Fields.Add(new TableField("CreateTime", "TIME"));
                InputStyle.Fields.Add(new TableField("UpdateTime", "TIME"));
                InputStyle.Fields.Add(new TableField("AuditFailedReason", "TEXT"));


                InputStyle.KeyStringList.Add("PRIMARY KEY ([Styleuuid] ASC)");
                CheckTable(key, InputStyle);

                //29 InputStyleBind 输入框 计划，推广组绑定
                TableStructure InputStyleBind = new TableStructure() { TableName = "InputStyleBind" };
                // No foreign keys or indexes: Styleuuid, Planuuid and Groupuuid are plain TEXT
                // columns, so the schema does not tie a binding to existing rows.
                InputStyleBind.Fields.Add(new TableField("Binduuid", "TEXT(32) NOT NULL"));
                InputStyleBind.Fields.Add(new TableField("BindId", "INTEGER"));
                InputStyleBind.Fields.Add(new TableField("Styleuuid", "TEXT"));
                InputStyleBind.Fields.Add(new TableField("StyleId", "INTEGER"));
                InputStyleBind.Fields.Add(new TableField("Planuuid", "TEXT"));
                InputStyleBind.Fields.Add(new TableField("PlanId", "INTEGER"));
                InputStyleBind.Fields.Add(new TableField("Groupuuid", "TEXT"));
                InputStyleBind.Fields.Add(new TableField("GroupId", "INTEGER"));
                InputStyleBind.Fields.Add(new TableField("Pause", "BOOL(2)"));
                InputStyleBind.Fields.Add(new TableField("PauseBackup", "BOOL(2)"));
                InputStyleBind.Fields.Add(new TableField("PauseTag", "INTEGER"));
                InputStyleBind.Fields.Add(new TableField("Tag", "INTEGER"));


                InputStyleBind.KeyStringList.Add("PRIMARY KEY ([Binduuid] ASC)");
                CheckTable(key, InputStyleBind);

                //30 InputStyle 输入框图片
                TableStructure InputStylePic = new TableStructure() { TableName = "InputStylePic" };
                // Pictures refer to a style only through the Styleuuid column, and only Pic has a
                // Backup and Tag pair.
                InputStylePic.Fields.Add(new TableField("Picuuid", "TEXT(32) NOT NULL"));
                InputStylePic.Fields.Add(new TableField("Styleuuid", "TEXT"));
                InputStylePic.Fields.Add(new TableField("Pic", "TEXT"));
                InputStylePic.Fields.Add(new TableField("PicBackup", "TEXT"));
                InputStylePic.Fields.Add(new TableField("PicTag", "INTEGER"));
                InputStylePic.Fields.Add(new TableField("PicCdnUrl", "TEXT"));



                InputStylePic.KeyStringList.Add("PRIMARY KEY ([Picuuid] ASC)");
                CheckTable(key, InputStylePic);



                //#自增长的UUID
                TableStructure Uuidtable = new TableStructure() { TableName = "UuidGenerator" };
                // One row per UuidType, which is the primary key. CurrentMax is 0 for rows that
                // omit it. The schema seeds no rows here, unlike ColorTag.
                Uuidtable.Fields.Add(new TableField("UuidType", "SMALLINT NOT NULL"));
                Uuidtable.Fields.Add(new TableField("CurrentMax", "INTEGER NOT NULL DEFAULT 0"));
                Uuidtable.KeyStringList.Add("PRIMARY KEY ([UuidType] ASC)");
                CheckTable(key, Uuidtable);



                //#报告相关
                //## 2.1、日报表

                TableStructure dayreporttable = new TableStructure() { TableName = "ReportDay" };
                // ReportDay rows declare a foreign key to Account through Accountuuid and store
                // the ids AccountID, PlanID, GroupID, KeywordID and IdeaID, plus text names,
                // beside the metrics. Indexes cover AccountID and RDateTime, the latter
                // descending.
                dayreporttable.Fields.Add(new TableField("ReportDayuuid", "TEXT NOT NULL"));
                dayreporttable.Fields.Add(new TableField("Accountuuid", "TEXT"));
                dayreporttable.Fields.Add(new TableField("RType", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("RDateTime", "DateTime"));
                dayreporttable.Fields.Add(new TableField("AccountID", "LONG"));
                dayreporttable.Fields.Add(new TableField("PlanID", "LONG"));
                dayreporttable.Fields.Add(new TableField("GroupID", "LONG"));
                dayreporttable.Fields.Add(new TableField("KeywordID", "LONG"));
                dayreporttable.Fields.Add(new TableField("IdeaID", "LONG"));
                dayreporttable.Fields.Add(new TableField("RCost", "DOUBLE"));
                dayreporttable.Fields.Add(new TableField("RCpc", "DOUBLE"));
                dayreporttable.Fields.Add(new TableField("RClick", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("RImpression", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("RCtr", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("AccountName", "TEXT"));
                dayreporttable.Fields.Add(new TableField("PlanName", "TEXT"));
                dayreporttable.Fields.Add(new TableField("GroupName", "TEXT"));
                dayreporttable.Fields.Add(new TableField("KeywordName", "TEXT"));
                dayreporttable.Fields.Add(new TableField("SearchKey", "TEXT"));
                dayreporttable.Fields.Add(new TableField("IdeaTitle", "TEXT"));
                dayreporttable.Fields.Add(new TableField("IdeaDes1", "TEXT"));
                dayreporttable.Fields.Add(new TableField("IdeaDes2", "TEXT"));
                dayreporttable.Fields.Add(new TableField("IdeaVisitUrl", "TEXT"));
                dayreporttable.Fields.Add(new TableField("IdeaShowUrl", "TEXT"));
                dayreporttable.Fields.Add(new TableField("RDevice", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("RAvgRank", "DOUBLE"));
                dayreporttable.Fields.Add(new TableField("RKeyCount", "INTEGER"));
                dayreporttable.Fields.Add(new TableField("RTs", "INTEGER"));

                dayreporttable.KeyStringList.Add("PRIMARY KEY ([ReportDayuuid] ASC)");
                dayreporttable.KeyStringList.Add("CONSTRAINT fkey0 FOREIGN KEY ([Accountuuid]) REFERENCES [Account] ([Accountuuid])");
                dayreporttable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountID ON [ReportDay] (AccountID ASC);");
                dayreporttable.IndexStringList.Add("CREATE INDEX IF NOT EXISTS ReportAccountRIndex ON [ReportDay] (RDateTime DESC);");
                CheckTable(key, dayreporttable);

                TableStructure ctagsTable1 = new TableStructure() { TableName = "Monitor" };
                // Monitor has four plain columns and no key clauses, so it relies on SQLite's
                // rowid and allows identical rows.
                ctagsTable1.Fields.Add(new TableField("Operation", "TEXT"));
                ctagsTable1.Fields.Add(new TableField("Frequency", "INTEGER"));
                ctagsTable1.Fields.Add(new TableField("Type", "INTEGER"));
                ctagsTable1.Fields.Add(new TableField("Message", "TEXT"));
                CheckTable(key, ctagsTable1);

                // This index is created through AlterTable rather than KeyWord's IndexStringList,
                // so a failure is only logged. The lower-case keyword still names the KeyWord
                // table because SQLite matches table names without regard to case. IF NOT EXISTS
                // turns the statement into a no-op when the index is already present.
                string sql = @"create index if not exists repeattagIndex on keyword(RepeatTag)";
                AlterTable(key, sql);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="key"></param>
        private static void InitColorData(DBKey key)
        {
            // Counts rows through Interface.DUpdateDB.SelectCount. The table is written colorTag
            // here and ColorTag elsewhere, which SQLite treats as the same name. Seeding happens
            // only when the count is 0, so a table with even one row is left as it is.
            int cout = Interface.DUpdateDB.SelectCount(key, "select count(1) from colorTag");
            if(cout != 0)
                return;
            // Twelve rows are built: ColorTag values 0 to 5 for Type 1 (cpc) and the same six for
            // Type 2 (idea), each with a description. Id is left out, so AUTOINCREMENT assigns it.
            var sqllist = new List<string>();
            sqllist.Add("INSERT INTO [ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 0, '无标记')");
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 1, '红色标记')");
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 2, '蓝色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 3, '黄色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 4, '绿色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(1, 'cpc', 5, '灰色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 0, '无标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 1, '红色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 2, '蓝色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 3, '黄色标记')"); 
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 4, '绿色标记')");
            sqllist.Add("INSERT INTO[ColorTag]([Type], [TypeDesc], [ColorTag], [ColorDesc]) VALUES(2, 'idea', 5, '灰色标记')");
            // All twelve statements go to Interface.DUpdateDB.UpdateDB together in one call, with
            // null as the third argument.
            Interface.DUpdateDB.UpdateDB(key, sqllist, null);
        }


        /// <summary>
        /// Reads SQLite's user_version integer from the database header through the cached
        /// connection. It is 0 for a database that has never set it. System.Data.SQLite returns the
        /// value as a long, which the cast depends on. Nothing here catches exceptions, so a null
        /// connection or a failed query reaches the caller, unlike AlterTable.
        /// </summary>
        private static long GetUserVersion(DBKey dbkey)
        {
            SQLiteConnection conn = SqliteProvider.GetSQLiteConnection(dbkey);
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                command.CommandText = "pragma user_version;";
                return (long)command.ExecuteScalar();
            }
        }
        private static void UserVersionIncrease(DBKey dbkey)
        {
            long userversion = SqliteProvider.GetUserVersion(dbkey);

            var connection = SqliteProvider.GetSQLiteConnection(dbkey);
            using (SQLiteCommand command = new SQLiteCommand(connection))
            {
                command.CommandText = string.Format("pragma user_version = {0};", (userversion + 1));
                command.ExecuteNonQuery();
            }

        }
    }
}
