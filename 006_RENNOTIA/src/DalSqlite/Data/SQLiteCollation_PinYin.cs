/*
 * Registers a SQLite collation named PinYin that orders text by .NET's default culture-sensitive
 * string comparison.
 */
using System.Data.SQLite;

namespace RENNOTIA.DalSqlite.Data
{
    [SQLiteFunction(Name = "PinYin", FuncType = FunctionType.Collation)]
    internal class SQLiteCollation_PinYin : SQLiteFunction
    {
        public override int Compare(string x, string y)
        {
            return string.Compare(x, y) ;
        }
    }
}
