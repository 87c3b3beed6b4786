/*
 * Query classes for common-key searches. The picture and subchain queries run their Sql through
 * the common-key store as a custom query and return the strings it yields as ids, keyed by
 * ExtraIdeauuid on their own tables. The shadow query instead loads common-key rows that match its
 * Where text, returns each row's ExtraideaId as a string, and marks itself as a shadow query keyed
 * by ExtraIdeaId. The Mobile and Pc classes only fix DevType on the plain and shadow common-key
 * queries.
 */
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 推词 , for search
    /// </summary>
    public class CrownCommonKeyPicQuery : BaseQuery
    {
        /// <summary>
        /// 推词Pic原创搜索类的结果
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // A null or empty result leaves the new empty set as the answer, so callers always get
            // a set and never null.
            List<string> extraids = Setting.iCrownCommonKey.GetCustomQuery(aDbkey, Sql);
            HashSet<string> crownCommonKeyPicIDSet = new HashSet<string>();
            if (extraids != null && extraids.Count > 0)
            {
                crownCommonKeyPicIDSet = new HashSet<string>(extraids);
            }
            return crownCommonKeyPicIDSet;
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

    public abstract class CrownCommonKeyShadowQuery : CrownCommonKeyQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Unlike the picture and subchain queries, this one reads full rows with Where rather
            // than Sql, and repeated ExtraideaId values become one entry in the set.
            List<MCrownCommonKey> crownCommonKeys = Setting.iCrownCommonKey.GetList(aDbkey, Where);
            if (crownCommonKeys != null && crownCommonKeys.Count >= 0)
            {
                crownCommonKeys.ForEach(r => idSet.Add(r.ExtraideaId.ToString()));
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
    /// 推词 , for search
    /// </summary>
    public class CrownCommonKeySubchainQuery : BaseQuery
    {
        /// <summary>
        /// 推词子链搜索类的结果
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Same steps as the picture query, but Sql is built over the CrownCommonKeySubchain
            // table.
            List<string> extraids = Setting.iCrownCommonKey.GetCustomQuery(aDbkey, Sql);
            HashSet<string> crownCommonKeySubchainIDSet = new HashSet<string>();
            if (extraids != null && extraids.Count > 0)
            {
                crownCommonKeySubchainIDSet = new HashSet<string>(extraids);
            }
            return crownCommonKeySubchainIDSet;

        }

        public override string TableName
        {
            get { return "CrownCommonKeySubchain"; }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeauuid";
            }

        }
    }

    /// <summary>
    /// Each device class changes only DevType and takes all query building from its base.
    /// </summary>
    public class MobileCrownCommonKeyQuery : CrownCommonKeyQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Movile;
            }
        }
    }
    public class MobileCrownCommonKeyShadowQuery : CrownCommonKeyShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Movile;
            }
        }
    }

    public class PcCrownCommonKeyQuery : CrownCommonKeyQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Pc;
            }
        }
    }
    public class PcCrownCommonKeyShadowQuery : CrownCommonKeyShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Pc;
            }
        }
    }
}
