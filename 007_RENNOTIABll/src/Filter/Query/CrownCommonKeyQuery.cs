/*
 * Queries the CrownCommonKey table for ExtraIdea identifiers, narrowed by device type and by a
 * shadow flag. The abstract base adds both conditions to the inherited SQL, and the Pc and Mobile
 * subclasses only choose DevType. The shadow branch sets IsShadow to true and selects ExtraIdeaId
 * instead of ExtraIdeauuid. It reads full records through GetList using only the where part of the
 * SQL and returns their ExtraideaId values as strings.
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
    /// 皇冠通投词查询器
    /// </summary>
    public abstract class CrownCommonKeyQuery : BaseQuery
    {
        public abstract MelrorixEnum.DeviceType DevType { get; }

        public override string Sql
        {
            get
            {
                // Joins with "And" when the inherited SQL already has a where clause; otherwise it
                // starts one. For PcCrownCommonKeyQuery with no condition the result is "Select
                // ExtraIdeauuid From CrownCommonKey  where DeviceType=", then the integer of
                // DeviceType.Pc, then " and IsShadow=0".
                return string.Format("{0} {1} DeviceType={2} and IsShadow={3}", base.Sql,
                                       base.Sql.ToLower().Contains("where") ? "And" : "where", ((int)DevType).ToString(), IsShadow ? 1.ToString() : 0.ToString());
            }
        }

        public virtual bool IsShadow
        {
            get { return false; }
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Runs the full statement and returns the distinct strings it yields. A null or empty
            // result gives an empty set.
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
            get { return "CrownCommonKey"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }

    }

    /// <summary>
    /// 皇冠通投词影子查询器
    /// </summary>
    public abstract class CrownCommonKeyShadowQuery : CrownCommonKeyQuery
    {
        /// <summary>
        /// 执行查询 创意
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Only the Where text reaches GetList, so the selected column plays no part here. The
            // condition still carries DeviceType and IsShadow=1, because Where is cut from the
            // overridden Sql.
            List<MCrownCommonKey> result = Setting.iCrownCommonKey.GetList(aDbkey, Where, null, null, null);
            if (result != null && result.Count >= 0)
            {
                result.ForEach(r =>
                {
                    // Records sharing an ExtraideaId collapse to one entry in the set.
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
    /// Pc系列通投词查询器
    /// </summary>
    public class PcCrownCommonKeyQuery : CrownCommonKeyQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

    /// <summary>
    /// Pc系列通投词影子查询器
    /// </summary>
    public class PcCrownCommonKeyShadowQuery : CrownCommonKeyShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

    /// <summary>
    /// Mobile系列通投词查询器
    /// </summary>
    public class MobileCrownCommonKeyQuery : CrownCommonKeyQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }

    /// <summary>
    /// Mobile系列通投词影子查询器
    /// </summary>
    public class MobileCrownCommonKeyShadowQuery : CrownCommonKeyShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }
}
