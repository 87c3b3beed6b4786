/*
 * Runs the inherited Sql against the crown list store and returns the ids as a set, which is empty
 * when the store returns null or nothing. TableName and Column name the table and id column that
 * filters use when building conditions.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class CrownListSubchainQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> result = Setting.iCrownList.GetCustomQuery(aDbkey, Sql);
            HashSet<string> selectUuids = new HashSet<string>();
            if ((result != null) && (result.Count > 0))
            {
                selectUuids = new HashSet<string>(result);
            }
            return selectUuids;
        }

        public override string TableName
        {
            get { return "CrownListSubchain"; }
        }

        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }
}
