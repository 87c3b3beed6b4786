/*
 * Hands out increasing integer IDs, as strings, for one UuidType, reserving them in blocks in the
 * UuidGenerator table of the database chosen by a DBKey. The constructor makes sure the type's row
 * exists, then starts both the current and the maximum counter at the stored CurrentMax, so a new
 * pool starts above every number an earlier pool reserved. GenerateUUID stores the next block's
 * ceiling as CurrentMax before it issues any number from that block. ClearUuidPool sets both
 * counters and the stored value back to zero.
 */
using System;
using System.Threading;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System.Data.SQLite;

namespace RENNOTIA.DalSqlite.Common
{
    public class UUIDPool
    {
        private readonly object lockObj = new object();
        private int curUUID;
        private DBKey key;
        private int maxUUID;
        private int uuidPoolSize = 10000;
        private MelrorixEnum.UUIDGeneratorType uuidType;

        public UUIDPool(DBKey key, MelrorixEnum.UUIDGeneratorType uuidType)
        {
            this.key = key;
            this.uuidType = uuidType;
            // Initialization must run first: it creates the row that GetCurMaxUUID reads, and if
            // it throws, the constructor fails with it.
            Initialization();
            maxUUID = GetCurMaxUUID();
            curUUID = maxUUID;
        }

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

        /// <summary>
        /// A new size takes effect at the next extension: with size 10000 and curUUID 20000, the
        /// stored maximum becomes 30000.
        /// </summary>
        public int UUIDPoolSize
        {
            get { return uuidPoolSize; }
            set { uuidPoolSize = value; }
        }

        public MelrorixEnum.UUIDGeneratorType UUIDType
        {
            get { return uuidType; }
            set { uuidType = value; }
        }

        /// <summary>
        ///     清空Uuid池
        /// </summary>
        public void ClearUuidPool()
        {
            // The counters are zeroed before the update, so they read zero whether it commits or
            // rolls back. The next GenerateUUID then extends from 0 and returns 1.
            CurUUID = 0;
            MaxUUID = 0;
            var connection = ManagerConnection.GetSQLiteConnection(key);
            var trans = connection.BeginTransaction();
            try
            {
                var strSql = string.Format(@"UPDATE [UuidGenerator] SET CurrentMax=0
                           WHERE UuidType = {0}", Convert.ToInt32(UUIDType));

                var cmd = new SQLiteCommand(connection) { Transaction = trans, CommandText = strSql };
                cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("updateUuidGenerator failed" + e.ToString());
                trans.Rollback();
            }
        }


        /// <summary>
        ///     扩展Uuid池
        /// </summary>
        public void ExtendUuidPool()
        {
            // The new ceiling counts from curUUID, not maxUUID: with curUUID 10000 and pool size
            // 10000, the stored CurrentMax becomes 20000. maxUUID changes only after the update
            // succeeds, so a failure leaves the pool exhausted.
            var intUuid = curUUID + uuidPoolSize;
            var strSql = "UPDATE [UuidGenerator] SET CurrentMax={0} WHERE UuidType = {1}";
            strSql = string.Format(strSql, intUuid, Convert.ToInt32(UUIDType));
            try
            {
                ManagerSqlite.ExecuteNonQuery(key, strSql, null);
                maxUUID = intUuid;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("updateUuidGenerator failed" + e.ToString(), e);
            }
        }

        public string GenerateUUID()
        {
            // The check, the extension and the increment all run under the lock, so no ID is
            // handed out beyond the stored maximum.
            lock (lockObj)
            {
                if (curUUID >= maxUUID)
                {
                    ExtendUuidPool();
                }
                // Reached when the extension failed and only logged its error, leaving maxUUID
                // unchanged.
                if (curUUID >= maxUUID)
                {
                    throw new InvalidOperationException("UUID pool could not be extended");
                }

                // The increment returns the new value, so a fresh pool at 0 issues 1 first, and
                // the last ID of a block equals maxUUID.
                var currentValue = Interlocked.Increment(ref curUUID);
                return currentValue.ToString();
            }
        }


        public int GetCurMaxUUID()
        {
            var strSql = new System.Text.StringBuilder();
            strSql = new System.Text.StringBuilder();
            strSql.Append("SELECT CurrentMax FROM [UuidGenerator]");
            strSql.Append(" where UuidType = ");
            strSql.Append(Convert.ToInt32(UUIDType));

            var result = ManagerSqlite.ExecuteScalar(key, strSql.ToString(), null);
            int id;
            // Convert.ToInt32 turns a null scalar into 0.
            id = Convert.ToInt32(result);
            return id;
        }

        private void Initialization()
        {
            var strSql = new System.Text.StringBuilder();
            // OR IGNORE skips the insert when it conflicts with an existing row, so that row keeps
            // its CurrentMax.
            strSql.Append("INSERT OR IGNORE INTO [UuidGenerator](UuidType,CurrentMax) VALUES(");
            strSql.Append(Convert.ToInt16(uuidType));
            strSql.Append(",0)");
            var connection = ManagerConnection.GetSQLiteConnection(key);
            var trans = connection.BeginTransaction();
            try
            {
                var cmd = new SQLiteCommand(connection) { Transaction = trans, CommandText = strSql.ToString() };
                cmd.ExecuteNonQuery();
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
