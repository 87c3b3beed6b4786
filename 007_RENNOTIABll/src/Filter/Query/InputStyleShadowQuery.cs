using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{   
    public class InputStyleShadowQuery : InputStyleQuery
    {
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // The StyleId column that Sql selects is read from the shadow input-style rows, as the
            // link to the owning style.
            List<string> styleIds = Setting.iInputStyle
                .GetCustomQueryByColumnName(aDbkey, Sql, RENNOTIA.Model.ColumnName.EInputStyle.StyleId.ToString());
            // Count >= 0 is always true, so only the null check matters here.
            if (styleIds != null && styleIds.Count >= 0)
            {
                styleIds.ForEach(r => idSet.Add(r));
            }
            return idSet;
        }

        public override string Column
        {
            get{ return "StyleId"; }
        }
        public override bool IsShadow
        {
            get { return true; }
        }
    }
}
