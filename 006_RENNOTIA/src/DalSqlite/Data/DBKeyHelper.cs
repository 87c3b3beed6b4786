/*
 * Provides an IDbContext for a DBKey's SQLite connection. Its static constructor registers a
 * scalar SQL function named CpcLength the first time the class is used. CpcLength counts the
 * characters of its single argument: codes 1–254 count 1 and every other character counts 2. For
 * example, "ab中" gives 1 + 1 + 2 = 4. A null or empty value gives 0.
 */
using System;
using System.Security.Cryptography;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using System.Data.SQLite;
using Melrorix.Framework.Database;

namespace RENNOTIA.DalSqlite.Data
{
    public static class DBKeyHelper
    {
        public static IDbContext GetDbContext(this DBKey dbKey) 
        {
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbKey);

            return new DbContext(conn, DatasourceType.SQLite);

        }
        /// <summary>
        /// Runs once, before GetDbContext is first called, so contexts created here can call
        /// CpcLength in SQL.
        /// </summary>
        static DBKeyHelper() 
        {
            SQLiteFunction.RegisterFunction(typeof(SQLiteCollation_CpcLength));
        }
    }

    [SQLiteFunctionAttribute(Name = "CpcLength", Arguments = 1, FuncType = FunctionType.Scalar)]
    class SQLiteCollation_CpcLength : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            // An argument that is not a string becomes null through the cast, so it yields 0.
            string oneStr = args[0] as string;
            return StrLength(oneStr);
        }
        public int StrLength(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            int count = 0;
            CharEnumerator enumerator = text.GetEnumerator();
            while (enumerator.MoveNext())
            {
                //汉字为2个字符，英文字母和数字为1个字符
                count += (enumerator.Current > '\0' && enumerator.Current < 255)
                             ? 1
                             : 2;
            }
            return count;
        }
    }


}
