/*
 * Queries the SuperCrownIdea table through iSuperCrownidea for ExtraIdea identifiers. The abstract
 * base appends DeviceType and IsShadow conditions to the inherited SQL and returns ExtraIdeauuid
 * strings. Four concrete classes cover Pc and Mobile, each in a plain and a shadow form. The
 * shadow branch selects ExtraIdeaId, sends only the where text to GetList, and returns each
 * record's ExtraideaId as a string.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 超级皇冠创意查询器
    /// </summary>
    public abstract class SuperCrownIdeaQuery : BaseQuery
    {
        public abstract MelrorixEnum.DeviceType DevType { get; }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Returns the distinct strings from the full query. A null or empty result yields an
            // empty set.
            List<string> lList = Setting.iSuperCrownidea.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "SuperCrownIdea"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }



        public virtual bool IsShadow
        {
            get { return false; }
        }

        public override string Sql
        {
            get
            {
                // Take PcSuperCrownIdeaQuery with caller condition "where X=1". The inherited SQL
                // already contains where, so the result is that SQL, then "And DeviceType=", the
                // Pc integer, and " and IsShadow=0 ".
                return string.Format("{0} {1} DeviceType={2} and IsShadow={3} ", base.Sql,
                                       base.Sql.ToLower().Contains("where") ? "And" : "where", ((int)DevType).ToString(), IsShadow ? 1.ToString() : 0.ToString());
            }
        }
    }
    /// <summary>
    /// 超级皇冠创意影子查询器
    /// </summary>
    public abstract class SuperCrownIdeaShadowQuery : SuperCrownIdeaQuery
    {

        /// <summary>
        /// 执行查询 创意
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Where is cut from the overridden Sql, so it keeps DeviceType and IsShadow=1. Whole
            // records come back, and only their ExtraideaId is kept.
            List<MSuperCrownidea> result = Setting.iSuperCrownidea.GetList(aDbkey, Where, null, null, null);
            if (result != null && result.Count >= 0)
            {
                result.ForEach(r =>
                {
                   idSet.Add(r.ExtraideaId.ToString());
                });
            }
            return idSet;
        }
        public override string Column
        {
            get { return "ExtraIdeaId"; }
        }

        public override bool IsShadow
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Pc系列超级皇冠创意查询器
    /// </summary>
    public class PcSuperCrownIdeaQuery : SuperCrownIdeaQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }
    /// <summary>
    /// Mobile系列超级皇冠创意查询器
    /// </summary>
    public class MobileSuperCrownIdeaQuery : SuperCrownIdeaQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }

    /// <summary>
    /// Pc系列超级皇冠创意影子查询器
    /// </summary>
    public class PcSuperCrownIdeaShadowQuery : SuperCrownIdeaShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

    /// <summary>
    /// Mobile系列超级皇冠创意影子查询器
    /// </summary>
    public class MobileSuperCrownIdeaShadowQuery : SuperCrownIdeaShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }
}
