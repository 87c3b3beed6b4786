/*
 * Queries for ExtraIdea identifiers across five tables. The plain, subchain and picture queries
 * share one Exceute that returns ExtraIdeauuid strings from iExtraidea; only TableName differs.
 * The shadow query reads numeric ExtraIdeaId values from ExtraShadowIdea through iExtraShadowIdea
 * and returns them as strings. The shadow subchain query reads ids the same way from
 * ExtraShadowIdeaSubchain, then turns them into ExtraIdeauuid values with a second query.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 附加创意查询器
    /// </summary>
    public class ExtraIdeaQuery : BaseQuery
    {
        /// <summary>
        /// 执行获取 附加创意唯一标示
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iExtraidea.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }      

        public override string TableName
        {
            get { return "ExtraIdea"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }

    /// <summary>
    /// 附加创意影子查询器
    /// </summary>
    public class ExtraIdeaShadowQuery : ExtraIdeaQuery
    {
        /// <summary>
        /// 执行获取 附加创意影子唯一标示
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // GetList returns numeric ids, so each is turned into its decimal string. A null or
            // empty list gives an empty set.
            List<long> lList=Setting.iExtraShadowIdea.GetList(aDbkey,Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                lList.ForEach(r =>
                {
                    idSet.Add(r.ToString());
                }); 
            }
            return idSet;
        }  

        public override string TableName
        {
            get { return "ExtraShadowIdea"; }
        }


        public override string Column
        {
            get { return "ExtraIdeaId"; }
        }
    }

    /// <summary>
    /// 附加创意子链查询器
    /// </summary>
    public class ExtraIdeaSubchainQuery : ExtraIdeaQuery
    {
        /// <summary>
        /// Inherits Exceute and Column from ExtraIdeaQuery, so only the table name differs.
        /// </summary>
        public override string TableName
        {
            get { return "ExtraIdeaSubchain"; }
        }
    }

    /// <summary>
    /// 附加创意影子子链查询器
    /// </summary>
    public class ExtraIdeaShadowSubchainQuery : ExtraIdeaShadowQuery
    {
        /// <summary>
        /// 执行查询 附加创意
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<long> lList = Setting.iExtraShadowIdea.GetList(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                // Builds an IN list from the ids; for example, ids 5 and 9 give "in (5,9)". It
                // returns the uuids that lookup yields. When the first query found nothing, the
                // second is skipped and the set stays empty. So this query returns uuids, while
                // ExtraIdeaShadowQuery returns ids.
                List<string> ll = Setting.iExtraidea.GetCustomQuery(aDbkey, string.Format("Select Extraideauuid Where ExtraideaId in ({0})", string.Join(",", lList.Select(x=>x.ToString()).ToArray())));
                if (ll != null && ll.Count > 0)
                {
                    idSet = new HashSet<string>(ll);
                }
            }
            return idSet;
        } 

        public override string TableName
        {
            get { return "ExtraShadowIdeaSubchain"; }
        }
    }

    /// <summary>
    /// 附加创意图片查询器
    /// </summary>
    public class ExtraIdeaPicQuery : ExtraIdeaQuery
    {
        public override string TableName
        {
            get { return "ExtraideaPic"; }
        }
    }
}
