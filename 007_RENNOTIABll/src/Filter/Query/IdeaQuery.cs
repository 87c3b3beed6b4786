/*
 * Defines two queries over idea data. IdeaQuery runs the inherited Sql through the idea store and
 * returns string ids. IdeaShadowQuery reuses it but reads numeric ids from the shadow idea store.
 * Both return an empty set on a null or empty result.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class IdeaQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> result = Setting.iIdea.GetCustomQuery(aDbkey, Sql);
            HashSet<string> selectUuids = new HashSet<string>();
            if ((result != null) && (result.Count > 0))
            {
                selectUuids = new HashSet<string>(result);
            }
            return selectUuids;
        }

        public override string TableName
        {
            get { return "Idea"; }
        }

        public override string Column
        {
            get { return "Ideauuid"; }
        }
    }

    public class IdeaShadowQuery : IdeaQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Ids arrive as long and are converted with ToString, so repeated ids collapse into
            // one set entry.
            List<long> result = Setting.iShadowIdea.GetList(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if ((result != null) && (result.Count > 0))
            {
                result.ForEach(r => idSet.Add(r.ToString()));
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "IdeaShadow"; }
        }

        public override string Column
        {
            get { return "IdeaId"; }
        }
    }
}
