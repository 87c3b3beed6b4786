/*
 * Shadow form of the super-crown idea query: IsShadow is true, so its filter adds IsShadow=1 next
 * to the device type.
 */
using RENNOTIA.Model;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public abstract class SuperCrownIdeaShadowQuery : SuperCrownIdeaQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Instead of a custom query, it passes only the where part of Sql to GetList and
            // collects each row's ExtraideaId as a string. Any non-null list is read, so no rows
            // gives an empty set.
            List<MSuperCrownidea> supercrownIdeaShadows = Setting.iSuperCrownidea.GetList(aDbkey, Where, null, null, null);
            if (supercrownIdeaShadows != null && supercrownIdeaShadows.Count >= 0)
            {
                supercrownIdeaShadows.ForEach(r => idSet.Add(r.ExtraideaId.ToString()));
            }
            return idSet;
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeaId";
            }
        }

        public override bool IsShadow
        {
            get
            {
                return true;
            }
        }
    }
}
