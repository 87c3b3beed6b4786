/*
 * Query that returns Planuuid values from the Plan table through Setting.iPlan, using only the
 * caller's condition.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class PlanQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // A null or empty repository result yields an empty set, so callers never get null.
            List<string> uuids = Setting.iPlan.GetCustomQuery(aDbkey, Sql);
            HashSet<string> uuidsSet = new HashSet<string>();
            if (uuids != null && uuids.Count > 0)
            {
                uuidsSet = new HashSet<string>(uuids);
            }
            return uuidsSet;
        }

        public override string TableName
        {
            get
            {
                return "Plan";
            }
        }

        public override string Column
        {
            get
            {
                return "Planuuid";
            }
        }
    }
}
