/*
 * Query that returns ExtraIdeauuid values from SuperCrownIdeaPic, using only the caller's
 * condition.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class SuperCrownIdeaPicQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // The text names SuperCrownIdeaPic but runs through Setting.iSuperCrownidea; null or
            // empty results give an empty set.
            List<string> uuids = Setting.iSuperCrownidea.GetCustomQuery(aDbkey, Sql);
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
                return "SuperCrownIdeaPic";
            }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeauuid";
            }
        }
    }
}
