/*
 * Matches column names case-insensitively against the ECrownList names, and hands
 * Setting.iCrownList.Delete an always-true where clause for a given key.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;

#endregion

namespace RENNOTIA.Bll
{
    public partial class BCrownList
    {
        private static bool IsCrownListColumn(String col)
        {
            // Null gives false; a name that differs from an ECrownList member only in letter case
            // still matches.
            return col != null && Enum.GetNames(typeof(ECrownList)).Any(n => String.Equals(n, col, StringComparison.OrdinalIgnoreCase));
        }

        public static void DeleteAll(DBKey key)
        {
            // The always-true condition narrows nothing, so the clause places no filter on the
            // delete.
            StringBuilder sb = new StringBuilder(" where 1=1");
            Setting.iCrownList.Delete(key, sb.ToString());
        }
    }
}
