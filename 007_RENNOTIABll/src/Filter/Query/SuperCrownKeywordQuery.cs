/*
 * Queries the SuperCrownKeyword table through iSuperCrownkeyword for Keyworduuid values, limited
 * to the one device type chosen by the Pc or Mobile subclass. There is no shadow variant, and
 * GetShadowQuery returns null for both keyword types.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 超级皇冠关键词查询器
    /// </summary>
    public abstract class SuperCrownKeywordQuery : BaseQuery
    {
        public abstract MelrorixEnum.DeviceType DevType { get; }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iSuperCrownkeyword.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "SuperCrownKeyword"; }
        }


        public override string Column
        {
            get { return "Keyworduuid"; }
        }

        public override string Sql
        {
            get
            {
                // Adds only the DeviceType condition, not IsShadow. For
                // MobileSuperCrownKeywordQuery with no caller condition the result is "Select
                // Keyworduuid From SuperCrownKeyword  where DeviceType=" followed by the Mobile
                // integer.
                return string.Format("{0} {1} DeviceType={2}", base.Sql,
                                       base.Sql.ToLower().Contains("where") ? "And" : "where", ((int)DevType).ToString());
            }
        }
    }

    /// <summary>
    /// Pc系列超级皇冠关键词查询器
    /// </summary>
    public class PcSuperCrownKeywordQuery : SuperCrownKeywordQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

    /// <summary>
    /// Mobile系列超级皇冠关键词查询器
    /// </summary>
    public class MobileSuperCrownKeywordQuery : SuperCrownKeywordQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }
}
