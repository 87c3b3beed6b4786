/*
 * Hands out numeric IDs as strings, one counter per database and ID type. Each counter's reserved
 * ceiling is stored as CurrentMax in the UuidGenerator table. A static two-level dictionary (type,
 * then DBKey) lazily creates one UUIDPool per pair. A new pool makes sure its type's row exists,
 * reads CurrentMax and starts counting from that value. When the counter reaches the in-memory
 * maximum, GenerateUUID writes a new CurrentMax of current plus pool size before it increments.
 * ClearUUIDPool drops the pool and resets the row to 0, so the next request builds a fresh pool
 * that starts at 0.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Log;
using UUIDGeneratorType = RENNOTIA.Model.MelrorixEnum.UUIDGeneratorType;

namespace RENNOTIA.DalSqlite.Common
{
    public partial struct UUIDGenerator
    {
        /// <summary>
        /// Keys are the ID type and then the DBKey. GetOrAdd lets concurrent callers share the same
        /// inner dictionary and pool.
        /// </summary>
        static ConcurrentDictionary<UUIDGeneratorType, ConcurrentDictionary<DBKey, UUIDPool>> uuidPools = new ConcurrentDictionary<UUIDGeneratorType, ConcurrentDictionary<DBKey, UUIDPool>>();

        private static UUIDPool GetUUIDPool(DBKey key, UUIDGeneratorType type)
        {
            ConcurrentDictionary<DBKey, UUIDPool> uuidDic = uuidPools.GetOrAdd(type, (k1) =>
            {
                return new ConcurrentDictionary<DBKey, UUIDPool>();
            });

            // The UUIDPool constructor runs database queries. Under a race GetOrAdd can invoke
            // this factory more than once, but only one pool is stored and returned.
            UUIDPool uuidPool = uuidDic.GetOrAdd(key, k1=> {
                return new UUIDPool(k1, type);
            });
            return uuidPool;
        }

        /// <summary>
        /// Uses only the type. The key argument plays no part in the lookup.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> GetUUIDPools(DBKey key, UUIDGeneratorType type)
        {
            return uuidPools.GetOrAdd(type, (k) =>
            {
                return new ConcurrentDictionary<DBKey, UUIDPool>();
            });
        }

        public static string NewUUID(DBKey key, UUIDGeneratorType type)
        {
            UUIDPool uuidPool = GetUUIDPool(key, type);
            string uuId = uuidPool.GenerateUUID();
            return uuId;
        }
        /// <summary>
        /// Resets the database row only when a pool for this key is currently in memory, because
        /// TryRemove must find it first.
        /// </summary>
        public static void ClearUUIDPool(DBKey key, UUIDGeneratorType type)
        {
            ConcurrentDictionary<DBKey, UUIDPool> uuidDic = GetUUIDPools(key, type);
            UUIDPool curUUIDPool;
            bool has = uuidDic.TryRemove(key, out curUUIDPool);
            if (has && curUUIDPool != null)
            {
                curUUIDPool.ClearUuidPool();
            }
        }
        /// <summary>
        /// Builds the pool if needed, then returns the CurrentMax value read from the table, not
        /// the in-memory counter.
        /// </summary>
        public static int GetCurMaxUUID(DBKey key, UUIDGeneratorType type)
        {
            UUIDPool uuidPool = GetUUIDPool(key, type);
            int uuId = uuidPool.GetCurMaxUUID();
            return uuId;
        }

        /// <summary>
        /// Reserves szAdd IDs in one step. It writes CurrentMax = current + szAdd, then moves
        /// CurUUID forward by szAdd so GenerateUUID skips that range. For example, with CurUUID
        /// 1201 and szAdd 300, the stored max becomes 1501 and CurUUID becomes 1501, so the caller
        /// can use 1202–1501.
        /// </summary>
        public static void ExtendUUIDPool(DBKey key, UUIDGeneratorType type, int szAdd)
        {
            UUIDPool uuidPool = GetUUIDPool(key, type);
            uuidPool.UUIDPoolSize = szAdd;
            uuidPool.ExtendUuidPool();
            // Later automatic extensions of this pool reserve blocks of 500, not the initial
            // 10000.
            uuidPool.UUIDPoolSize = 500;
            // After this step CurUUID equals MaxUUID, so the next GenerateUUID extends the block
            // again before it issues an ID.
            uuidPool.CurUUID += szAdd;
        }

    }

    public class UUIDPool
    {
        private int curUUID;
        private object lockObj = new object();
        /// <summary>
        /// The counter starts at the stored max, not below it. IDs up to that value may already be
        /// in use, so the first GenerateUUID always triggers an extension.
        /// </summary>
        public UUIDPool(DBKey key, UUIDGeneratorType uuidType)
        {
            this.key = key;
            this.uuidType = uuidType;
            Initialization();
            this.maxUUID = this.GetCurMaxUUID();
            this.curUUID = maxUUID;
        }

        private DBKey key;

        int maxUUID;

        UUIDGeneratorType uuidType;

        /// <summary>
        /// Number of IDs reserved per extension. ExtendUUIDPool can change it.
        /// </summary>
        int uuidPoolSize = 10000;

        public int CurUUID
        {
            get { return curUUID; }
            set { curUUID = value; }
        }

        public int MaxUUID
        {
            get { return maxUUID; }
            set { maxUUID = value; }
        }

        public int UUIDPoolSize
        {
            get { return uuidPoolSize; }
            set { uuidPoolSize = value; }
        }

        public UUIDGeneratorType UUIDType
        {
            get { return uuidType; }
            set { uuidType = value; }
        }

        /// <summary>
        /// The in-memory counters are zeroed before the update. If the update fails, they stay at 0
        /// while the row is rolled back, and the exception is rethrown.
        /// </summary>
        public void ClearUuidPool()
        {
            this.CurUUID = 0;
            this.MaxUUID = 0;
            var conn = ManagerConnection.GetSQLiteConnection(key);
            var trans = conn.BeginTransaction();
            try
            {
                String sqlUpdate = @"UPDATE [UuidGenerator] SET CurrentMax=0
                           WHERE UuidType = " + Convert.ToInt32(this.UUIDType).ToString();
                var sqlCommand = new System.Data.SQLite.SQLiteCommand(conn);
                sqlCommand.Transaction = trans;
                sqlCommand.CommandText = sqlUpdate;
                sqlCommand.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("updateUuidGenerator failed" + ex.ToString());
                trans.Rollback();
                throw;
            }
        }

        public void ExtendUuidPool()
        {
            // For example, with curUUID 1200 and the default size, the new stored max is 11200.
            int newMaxUUID = this.curUUID + this.uuidPoolSize;
            String sqlUpdate = "UPDATE [UuidGenerator] SET CurrentMax={0} WHERE UuidType = {1}";
            sqlUpdate = string.Format(sqlUpdate, newMaxUUID, Convert.ToInt32(this.UUIDType));
            try
            {
                ManagerSqlite.ExecuteNonQuery(key, sqlUpdate, null);
                // The in-memory max moves only after the database write succeeds. If the write
                // fails, the old max stays and the exception propagates to the caller.
                this.maxUUID = newMaxUUID;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("updateUuidGenerator failed" + ex.ToString(), ex);
                throw;
            }
        }

        /// <summary>
        /// Checks and raises the maximum and increments the counter under one lock, so only one
        /// thread extends the block while the others wait and no ID passes the stored maximum.
        /// </summary>
        public string GenerateUUID()
        {
            lock (lockObj)
            {
                // For example, with CurUUID = MaxUUID = 1200, this branch writes 11200 to the
                // table, and the call returns "1201".
                if (this.CurUUID >= this.MaxUUID)
                {
                    this.ExtendUuidPool();

                }

                int newCurUUID = System.Threading.Interlocked.Increment(ref curUUID);
                return newCurUUID.ToString();
            }
        }


        public int GetCurMaxUUID()
        {
            StringBuilder commandText;
            commandText = new StringBuilder();
            commandText.Append("SELECT CurrentMax FROM [UuidGenerator]");
            commandText.Append(" where UuidType = ");
            commandText.Append(Convert.ToInt32(this.UUIDType));
            int result = 0;

            object resultObj = ManagerSqlite.ExecuteScalar(key, commandText.ToString(), null);
            // Converts the scalar result to an int. A non-numeric value makes the conversion
            // throw.
            result = Convert.ToInt32(resultObj);

            return result;
        }


        private void Initialization()
        {
            StringBuilder commandText;
            commandText = new StringBuilder();
            // INSERT OR IGNORE creates the type's row with CurrentMax 0 only if none exists, so an
            // existing maximum is kept.
            commandText.Append("INSERT OR IGNORE INTO [UuidGenerator](UuidType,CurrentMax) VALUES(");
            commandText.Append(Convert.ToInt16(uuidType));
            commandText.Append(",0)");
            var conn = ManagerConnection.GetSQLiteConnection(key);
            var trans = conn.BeginTransaction();
            try
            {
                var sqlCommand = new System.Data.SQLite.SQLiteCommand(conn);
                sqlCommand.Transaction = trans;
                sqlCommand.CommandText = commandText.ToString();
                sqlCommand.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                throw;
            }
        }

    }
}
