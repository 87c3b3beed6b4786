/*
 * Queries style data. InputStyleBindQuery returns Binduuid values from InputStyleBind with no
 * extra condition. InputStyleQuery returns Styleuuid values from InputStyle and appends an
 * IsShadow condition. InputStyleShadowQuery sets that flag, selects StyleId instead, and reads the
 * results by that column name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using ColumnName = RENNOTIA.Model.ColumnName;

namespace RENNOTIA.Bll.Filter.Query
{
    /// <summary>
    /// 样式查询器
    /// </summary>
    public class InputStyleBindQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iInputStyleBind.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "InputStyleBind"; }
        }


        public override string Column
        {
            get { return "Binduuid"; }
        }
    }

      /// <summary>
    /// 样式查询器
    /// </summary>
    public class InputStyleQuery : BaseQuery
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<string> lList = Setting.iInputStyle.GetCustomQuery(aDbkey, Sql);
            HashSet<string> idSet = new HashSet<string>();
            if (lList != null && lList.Count > 0)
            {
                idSet = new HashSet<string>(lList);
            }
            return idSet;
        }

        public override string TableName
        {
            get { return "InputStyle"; }
        }


        public override string Column
        {
            get { return "Styleuuid"; }
        }

        public virtual bool IsShadow
        {
            get { return false; }
        }

        public override string Sql
        {
            get
            {
                // Only the shadow flag is added, with no device type. With no caller condition the
                // result is "Select Styleuuid From InputStyle  where IsShadow=0 ". If the caller
                // passes a where clause, the flag is joined to it with "and".
                return string.Format("{0} {1} IsShadow={2} ", base.Sql,
                                       base.Sql.ToLower().Contains("where") ? "and" : "where", IsShadow ? 1.ToString() : 0.ToString());
            }
        }
    }

    /// <summary>
    /// 样式查询器
    /// </summary>
    public class InputStyleShadowQuery : InputStyleQuery
    {

        /// <summary>
        /// 执行查询 样式
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> idSet = new HashSet<string>();
            // Unlike the other shadow queries, this passes the full Sql rather than only Where. It
            // asks for the StyleId column by name, so the returned strings go into the set without
            // numeric conversion.
            List<string> result = Setting.iInputStyle.GetCustomQueryByColumnName(aDbkey, Sql, ColumnName.EInputStyle.StyleId.ToString());
            if (result != null && result.Count >= 0)
            {
                result.ForEach(r =>
                {
                    idSet.Add(r);
                });
            }
            return idSet;
        }
        public override string Column
        {
            get { return "StyleId"; }
        }

        public override bool IsShadow
        {
            get { return true; }
        }
    }
}
