/*
 * Two queries that return ExtraIdeauuid values, one from CrownCommonKeySubchain and one from
 * CrownCommonKeyPic. Both run through iCrownCommonKey.GetCustomQuery with the base SQL alone, so
 * no DeviceType or IsShadow condition is added. That is why BaseFilter hands out the same class
 * for Pc and Mobile common keys. A null or empty result yields an empty set.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class CrownCommonKeySubchainQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iCrownCommonKey.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "CrownCommonKeySubchain"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }

    /// <summary>
    /// 皇冠通投词 图片查询器
    /// </summary>
    public class CrownCommonKeyPicQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iCrownCommonKey.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "CrownCommonKeyPic"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }
    }
}
