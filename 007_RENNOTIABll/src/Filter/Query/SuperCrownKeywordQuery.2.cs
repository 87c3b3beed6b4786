/*
 * Abstract query over SuperCrownKeyword that returns Keyworduuid values through
 * Setting.iSuperCrownkeyword, always limited to the subclass's DeviceType.
 */
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Filter.Query
{
    public abstract class SuperCrownKeywordQuery : BaseQuery
    {
        public abstract RENNOTIA.Model.MelrorixEnum.DeviceType DevType
        {
            get;
        }

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            // Null or empty results give an empty set.
            List<string> uuids = Setting.iSuperCrownkeyword.GetCustomQuery(aDbkey, Sql);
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
                return "SuperCrownKeyword";
            }
        }

        public override string Column
        {
            get
            {
                return "Keyworduuid";
            }
        }

        public override string Sql
        {
            get
            {
                // Adds only DeviceType, with no IsShadow filter. With no condition and a DevType
                // whose int value is 1 the text is "Select Keyworduuid From SuperCrownKeyword
                // where DeviceType=1".
                return string.Format("{0} {1} DeviceType={2}", base.Sql, base.Sql.ToLower().Contains("where") ? "And" : "where", (int)DevType);
            }
        }
    }
}
