/*
 * Query that returns Binduuid values from InputStyleBind through Setting.iInputStyleBind, using
 * only the caller's condition.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class InputStyleBindQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Duplicate ids from the repository collapse into one entry, and a null or empty list
            // gives an empty set.
            List<string> uuids = Setting.iInputStyleBind.GetCustomQuery(aDbkey, Sql);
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
                return "InputStyleBind";
            }
        }

        public override string Column
        {
            get
            {
                return "Binduuid";
            }
        }
    }
}
