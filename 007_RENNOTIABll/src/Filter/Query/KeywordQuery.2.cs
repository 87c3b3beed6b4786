/*
 * Query that returns Keyworduuid values from the Keyword table, using only the caller's condition.
 */
namespace RENNOTIA.Bll.Filter.Query
{
    using RENNOTIA.Model;
    using System.Collections.Generic;

    public class KeywordQuery : BaseQuery
    {
        #region 方法

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Unlike most queries here, it calls GetUuidCustomQuery on Setting.iKeyWord. Each id
            // is added to the set, so repeats appear once, and null or empty gives an empty set.
            List<string> uuids = Setting.iKeyWord.GetUuidCustomQuery(aDbkey, Sql);

            HashSet<string> uuidSet = new HashSet<string>();
            if (uuids != null && uuids.Count > 0)
            {
                uuids.ForEach(r => uuidSet.Add(r));
            }

            return uuidSet;
        }

        #endregion

        public override string TableName
        {
            get { return "Keyword"; }
        }

        //select Keyworduuid from Keyword where xxx
        public override string Column
        {
            get
            {
                return "Keyworduuid";
            }
        }
    }
}
