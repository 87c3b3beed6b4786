/*
 * Query over the ExtraIdea table that returns ExtraIdeauuid values for whatever condition the
 * caller passes, with no filter of its own.
 */
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class ExtraIdeaQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Runs the built text through Setting.iExtraidea; null or empty results give an empty
            // set.
            List<string> uuids = Setting.iExtraidea.GetCustomQuery(aDbkey, Sql);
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
                return "ExtraIdea";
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
