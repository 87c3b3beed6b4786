/*
 * Query classes for crown-list searches. The shadow query loads crown-list rows that match its
 * Where text, returns their ExtraideaId values as strings, and reports itself as a shadow query
 * keyed by ExtraIdeaId. The subchain query runs its Sql as a custom query and returns the strings
 * that come back. The Mobile and Pc classes only fix DevType to Movile or Pc on the plain and
 * shadow crown-list queries.
 */
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public  abstract class CrownListShadowQuery : CrownListQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Rows are filtered with the Where text from the base rather than Sql, and each id is
            // the row's ExtraideaId turned into a string.
            List<MCrownList> crownCommonKeys = Setting.iCrownList.GetList(aDbkey, Where);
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
    /// 推广 , for search
    /// </summary>
    /// <remarks>推广</remarks>
    public class CrownListSubchainQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // The strings are used as ids just as the custom query returns them; a null or empty
            // result gives an empty set.
            List<string> extraideaIds = Setting.iCrownList.GetCustomQuery(aDbkey, Sql);
            if (extraideaIds != null && extraideaIds.Count > 0)
            {
                idSet = new HashSet<string>(extraideaIds);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "CrownListSubchain"; }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeauuid";
            }

        }
    }
    public class MobileCrownListQuery : CrownListQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Movile;
            }
        }
    }
    public class MobileCrownListShadowQuery : CrownListShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Movile;
            }
        }
    }

    public class PcCrownListQuery : CrownListQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Pc;
            }
        }
    }
    public class PcCrownListShadowQuery : CrownListShadowQuery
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
