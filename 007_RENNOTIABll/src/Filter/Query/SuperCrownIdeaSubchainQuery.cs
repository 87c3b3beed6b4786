/*
 * Two queries that return ExtraIdeauuid values from SuperCrownIdeaSubchain and SuperCrownIdeaPic,
 * both executed through iSuperCrownidea.GetCustomQuery. Neither overrides Sql, so no DeviceType or
 * IsShadow condition is added. That is why BaseFilter returns the same class for the Pc and Mobile
 * super-crown types and ignores its shadow flag for them. A null or empty result gives an empty
 * set.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class SuperCrownIdeaSubchainQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iSuperCrownidea.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "SuperCrownIdeaSubchain"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }

    public class SuperCrownIdeaPicQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iSuperCrownidea.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "SuperCrownIdeaPic"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }
}
