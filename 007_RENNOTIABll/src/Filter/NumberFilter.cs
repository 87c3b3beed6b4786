/*
 * Filters one table by a numeric column using a Number setting: equal, greater, greater-or-equal,
 * less, less-or-equal, or between two bounds. GenerateSqlWhere builds the where text and the
 * table's query runs it. ScValues and ScCondition expose the setting's values and sign.
 */
using System.Collections.Generic;
using System.Globalization;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll.Filter
{
    public class NumberFilter : BaseFilter, ICondition
    {
        private Number number;
        private EMAdvanceSearchType searchType;
        private List<string> values = new List<string>();
        public NumberFilter(Number number, EMAdvanceSearchType searchType)
        {
            this.number = number;
            this.searchType = searchType;
        }

        /// <summary>
        /// Parses with the invariant culture and Float style, so "1.5" and "1e3" become "1.5" and
        /// "1000". Input such as "1,5" or plain text fails and yields the SQL word NULL, and a
        /// BETWEEN comparison against NULL is never true.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal parsed;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
            {
                return parsed.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        private string GenerateSqlWhere()
        {
            string whereSql = string.Empty;
            switch (number.Condition)
            {
                case SearchSign.Between:
                    // Only Between is formatted here. Both bounds pass through ToSqlNumber, and
                    // the column name is inserted as given.
                    whereSql = string.Format(" where {0} Between {1} And {2} ", number.ColName, ToSqlNumber(number.FirstOrMin), ToSqlNumber(number.SecondOrMax));
                    break;
                case SearchSign.IsEqual:
                case SearchSign.Greater:
                case SearchSign.GreaterEqual:
                case SearchSign.Less:
                case SearchSign.LessEqual:
                    // The single-value signs go through MyTools.GetWhere with FirstOrMin as given,
                    // not through ToSqlNumber.
                    SqlWhere sqlWhere = new SqlWhere()
                    {
                        ColumnName = number.ColName,
                        Search = number.Condition,
                        Value = number.FirstOrMin
                    };
                    whereSql = MyTools.GetWhere(sqlWhere);
                    break;
            }
            // Any other sign leaves the where text empty.
            return whereSql;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            return GetQuery(searchType).Exceute(aDbkey, GenerateSqlWhere());
        }

        public override string FilterShowText { get; set; }

        public override List<string> ScValues
        {
            get
            {
                // The list is rebuilt on each read for the known signs. For any other sign, the
                // last list built, or the initial empty one, is returned.
                switch (number.Condition)
                {
                    case SearchSign.Between:
                        values = new List<string>() { number.FirstOrMin, number.SecondOrMax };
                        break;
                    case SearchSign.IsEqual:
                    case SearchSign.Greater:
                    case SearchSign.GreaterEqual:
                    case SearchSign.Less:
                    case SearchSign.LessEqual:
                        values = new List<string>() { number.FirstOrMin };
                        break;
                }
                return values;
            }
        }

        public SearchSign ScCondition
        {
            get { return number.Condition; }
        }
    }

    /// <summary>
    /// Only the Between condition reads SecondOrMax.
    /// </summary>
    public class Number
    {
        public string ColName { get; set; } //关联的字段名称

        /// <summary>
        /// 如果是=,>,>=,<,<=,只使用这个属性
        /// </summary>
        public string FirstOrMin { get; set; } //第一个值或下限

        /// <summary>
        /// 上限
        /// </summary>
        public string SecondOrMax { get; set; }  //第二个值或上限

        /// <summary>
        /// 条件SearchSign Between,IsEqual
        /// </summary>
        public SearchSign Condition { get; set; }
    }
}
