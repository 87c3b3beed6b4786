/*
 * Abstract query over CrownCommonKey that returns ExtraIdeauuid values, always limited to the
 * subclass's DeviceType and to IsShadow 0 unless IsShadow is overridden.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public abstract class CrownCommonKeyQuery : BaseQuery
    {
        public abstract RENNOTIA.Model.MelrorixEnum.DeviceType DevType
        {
            get;
        }

        public override string Sql
        {
            get
            {
                // Joins with And when the base text already has a where, else opens one. With no
                // condition and a DevType whose int value is 1 it gives "Select ExtraIdeauuid From
                // CrownCommonKey  where DeviceType=1 and IsShadow=0".
                return string.Format("{0} {1} DeviceType={2} and IsShadow={3}", base.Sql, base.Sql.ToLower().Contains("where") ? "And" : "where", (int)DevType, IsShadow ? 1 : 0);
            }
        }

        public virtual bool IsShadow
        {
            get
            {
                return false;
            }
        }

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // A null or empty result gives an empty set, and duplicate ids collapse into one.
            List<string> uuids = Setting.iCrownCommonKey.GetCustomQuery(aDbkey, Sql);
            HashSet<string> uuidsSet = new HashSet<string>();
            if (uuids != null && uuids.Count > 0)
            {
                uuidsSet = new HashSet<string>(uuids);
            }
            return uuidsSet;
        }

        public override string TableName
        {
            get
            {
                return "CrownCommonKey";
            }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeauuid";
            }
        }
    }
}
