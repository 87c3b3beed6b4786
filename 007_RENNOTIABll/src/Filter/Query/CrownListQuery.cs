/*
 * Queries the CrownList table for ExtraIdea identifiers through iCrownList. The base appends
 * DeviceType and IsShadow conditions, and the Pc and Mobile subclasses fix DevType. The shadow
 * branch switches to ExtraIdeaId and reads records through GetList with only the where text.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 小图标查询器
    /// </summary>
    public abstract class CrownListQuery : BaseQuery
    {
        public abstract MelrorixEnum.DeviceType DevType { get; }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // The Sql passed here already includes the device and shadow conditions. Null or empty
            // output gives an empty set.
            List<string> lList = Setting.iCrownList.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }  

         public virtual bool IsShadow
        {
            get { return false; }
        }

        public override string TableName
        {
            get { return "CrownList"; }
        }


        public override string Column
        {
            get { return "ExtraIdeauuid"; }
        }

        public override string Sql
        {
            get
            {
                // IsShadow is formatted as the integer 1 or 0 directly, producing the same text as
                // the other crown queries. For MobileCrownListShadowQuery with no condition the
                // result is "Select ExtraIdeaId From CrownList  where DeviceType=", then the
                // Mobile integer, then " and IsShadow=1".
                return string.Format("{0} {1} DeviceType={2} and IsShadow={3}", base.Sql,
                                       base.Sql.ToLower().Contains("where") ? "And" : "where", ((int)DevType).ToString(), IsShadow ? 1 : 0);
            }
        }
    }

    public abstract class CrownListShadowQuery : CrownListQuery
    {
         public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Where here is "where DeviceType=… and IsShadow=1" plus any caller condition, cut
            // from the Sql above.
            List<MCrownList> result = Setting.iCrownList.GetList(aDbkey, Where, null, null, null);
            if (result != null && result.Count >= 0)
            {
                result.ForEach(r =>
                {
                    // Each record contributes its ExtraideaId as a string, and repeats collapse in
                    // the set.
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
    /// PC小图标查询器
    /// </summary>
    public class PcCrownListQuery : CrownListQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

     /// <summary>
    /// PC小图标影子查询器
    /// </summary>
    public class PcCrownListShadowQuery : CrownListShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Pc; }
        }
    }

     /// <summary>
    /// Mobile小图标查询器
    /// </summary>
    public class MobileCrownListQuery : CrownListQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }

    /// <summary>
    /// Mobile小图标影子查询器
    /// </summary>
    public class MobileCrownListShadowQuery : CrownListShadowQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get { return MelrorixEnum.DeviceType.Mobile; }
        }
    }
}
