/*
 * Query that returns ExtraIdeauuid values from SuperCrownIdeaSubchain, using only the caller's
 * condition.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class SuperCrownIdeaSubchainQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Runs through Setting.iSuperCrownidea like the other super-crown idea queries; null
            // or empty results give an empty set.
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
                return "SuperCrownIdeaSubchain";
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
