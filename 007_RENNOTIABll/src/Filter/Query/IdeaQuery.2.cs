/*
 * Query that returns Ideauuid values from the Idea table through Setting.iIdea, filtered only by
 * the condition the caller passes.
 */
using RENNOTIA.API.Melrorix;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class IdeaQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // A null or empty list from the repository yields an empty set, never null.
            List<string> uuids = Setting.iIdea.GetCustomQuery(aDbkey, Sql);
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
                return "Idea";
            }
        }

        public override string Column
        {
            get
            {
                return "Ideauuid";
            }
        }
    }
}
