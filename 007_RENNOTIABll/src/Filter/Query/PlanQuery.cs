/*
 * Returns the distinct Planuuid values from the Plan table through iPlan, using the base SQL and
 * any caller condition. A null or empty result gives an empty set.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    //计划查询
    public class PlanQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iPlan.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "Plan"; }
        }


        public override string Column
        {
            get { return "Planuuid"; }
        }
    }
}
