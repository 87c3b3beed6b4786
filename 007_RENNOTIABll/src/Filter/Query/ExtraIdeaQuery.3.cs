/*
 * Extra-idea query variants that differ by table name and by how ids are read. The picture and
 * subchain classes only change TableName. The shadow query runs its Sql against the shadow
 * extra-idea store and turns the long ids it gets into strings. The shadow-subchain query goes one
 * step further and maps those ids to Extraideauuid values with a second query.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 创意图片 , for search
    /// </summary>
    public class ExtraIdeaPicQuery : ExtraIdeaQuery
    {
        public override string TableName
        {
            get
            {
                return "ExtraideaPic";
            }
        }
    }

    public class ExtraIdeaShadowQuery : ExtraIdeaQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Ids come back as longs and are stored as decimal strings, so the set can be compared
            // with other string id sets.
            List<long> extraideaIds = Setting.iExtraShadowIdea.GetList(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (extraideaIds != null && extraideaIds.Count > 0)
            {
                extraideaIds.ForEach(r => idSet.Add(r.ToString()));
            }
            return idSet;
        }

        public override string TableName
        {
            get
            {
                return "ExtraShadowIdea";
            }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeaId";
            }

        }
    }

    public class ExtraIdeaShadowSubchainQuery : ExtraIdeaShadowQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<long> ids = Setting.iExtraShadowIdea.GetList(aDbkey, Sql);
            HashSet<string> extraUids = new HashSet<string>();
            if (ids != null && ids.Count > 0)
            {
                // The shadow ids are joined into the IN list, so ids 4 and 9 give "ExtraideaId in
                // (4,9)". This second query runs only when the first one found ids, and its uuids
                // replace the empty set only when it returns some.
                List<string> e = Setting.iExtraidea.GetCustomQuery(aDbkey,
                    string.Format("Select Extraideauuid Where ExtraideaId in ({0})",
                        string.Join(",", ids.Select(x => x.ToString()).ToArray<string>())));
                if (e != null && e.Count > 0)
                {
                    extraUids = new HashSet<string>(e);
                }
            }
            return extraUids;

        }

        public override string TableName
        {
            get
            {
                return "ExtraShadowIdeaSubchain";
            }
        }

    }

    /// <summary>
    /// 创意图片 , for search
    /// </summary>
    public class ExtraIdeaSubchainQuery : ExtraIdeaQuery
    {
        public override string TableName
        {
            get
            {
                return "ExtraIdeaSubchain";
            }
        }
    }
}
