/*
 * Runs the inherited Sql through the keyword store's uuid query and returns the uuids as a set,
 * empty on a null or empty result. TableName and Column give the keyword table and its uuid column
 * for filters.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class KeywordQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<string> result = Setting.iKeyWord.GetUuidCustomQuery(aDbkey, Sql);
            HashSet<string> uuidSet = new HashSet<string>();
            if ((result != null) && (result.Count > 0))
            {
                result.ForEach(r => uuidSet.Add(r));
            }
            return uuidSet;
        }

        public override string TableName
        {
            get { return "Keyword"; }
        }

        public override string Column
        {
            get { return "Keyworduuid"; }
        }
    }
}
