/*
 * Query that returns Styleuuid values from InputStyle through Setting.iInputStyle. It is always
 * restricted by the IsShadow flag, which is false unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter.Query
{
    public class InputStyleQuery : BaseQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<string> uuids = Setting.iInputStyle.GetCustomQuery(aDbkey, Sql);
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
                return "InputStyle";
            }
        }

        public override string Column
        {
            get
            {
                return "Styleuuid";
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
                // Adds only the IsShadow filter, joined with lowercase "and" when a where already
                // exists. With no condition the text is "Select Styleuuid From InputStyle  where
                // IsShadow=0 ".
                return string.Format("{0} {1} IsShadow={2} ", base.Sql, base.Sql.ToLower().Contains("where") ? "and" : "where", IsShadow ? 1 : 0);
            }
        }
    }
}
