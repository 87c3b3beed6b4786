/*
 * Returns the distinct Groupuuid values from the Group table, read through iGroup. The table name
 * is bracketed because GROUP is an SQL keyword, and an empty result gives an empty set.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class GroupQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iGroup.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "[Group]"; }
        }

        public override string Column
        {
            get { return "Groupuuid"; }
        }       
    }
}
