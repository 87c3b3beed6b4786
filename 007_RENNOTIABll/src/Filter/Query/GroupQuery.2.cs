/*
 * Query that returns Groupuuid values from the group table through Setting.iGroup, using only the
 * caller's condition.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class GroupQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<string> uuids = Setting.iGroup.GetCustomQuery(aDbkey, Sql);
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
                // Group is an SQL keyword, so the table name is bracketed to be read as an
                // identifier.
                return "[Group]";
            }
        }

        public override string Column
        {
            get
            {
                return "Groupuuid";
            }
        }
    }
}
