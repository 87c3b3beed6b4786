/*
 * Abstract query over SuperCrownIdea that returns ExtraIdeauuid values, limited to the subclass's
 * DeviceType and, by default, to non-shadow rows. The shadow subclass sets IsShadow to true.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Filter.Query
{
    public abstract class SuperCrownIdeaQuery : BaseQuery
    {
        public abstract RENNOTIA.Model.MelrorixEnum.DeviceType DevType
        {
            get;
        }

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Null or empty results give an empty set.
            List<string> uuids = Setting.iSuperCrownidea.GetCustomQuery(aDbkey, Sql);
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
                return "SuperCrownIdea";
            }
        }

        public override string Column
        {
            get
            {
                return "ExtraIdeauuid";
            }
        }

        public virtual bool IsShadow
        {
            get
            {
                return false;
            }
        }

        public override string Sql
        {
            get
            {
                // With no condition and a DevType whose int value is 2 this gives "Select
                // ExtraIdeauuid From SuperCrownIdea  where DeviceType=2 and IsShadow=0 ". When the
                // caller gave a condition, And joins instead.
                return string.Format("{0} {1} DeviceType={2} and IsShadow={3} ", base.Sql, base.Sql.ToLower().Contains("where") ? "And" : "where", (int)DevType, IsShadow ? 1 : 0);
            }
        }
    }
}
