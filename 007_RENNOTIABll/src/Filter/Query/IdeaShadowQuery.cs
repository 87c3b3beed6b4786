/*
 * Idea query over the IdeaShadow table. It runs its Sql against the shadow idea store and returns
 * the matching IdeaId values as strings, or an empty set when the store returns nothing or null.
 */
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{   
    public class IdeaShadowQuery : IdeaQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<long> ideaIds = Setting.iShadowIdea.GetList(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (ideaIds != null && ideaIds.Count > 0)
            {
                ideaIds.ForEach(r => idSet.Add(r.ToString()));
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "IdeaShadow"; }
        }

        public override string Column
        {
            get
            {
                return "IdeaId";
            }
        }
    }
}
