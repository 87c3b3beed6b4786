/*
 * Filters by a numeric condition held in a Number object. Between writes its where text directly,
 * with both bounds normalized by ToSqlNumber. The single-value signs go through DbTools.GetWhere
 * with FirstOrMin. The resulting text runs through the search type's query, and ScValues reports
 * the bound or bounds the condition uses.
 */
using System.Collections.Generic;
using System.Globalization;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class NumberFilter : BaseFilter, ICondition
    {
        private Number number;
        private EMAdvanceSearchType searchType;
        /// <summary>
        /// Each ScValues get rebuilds this for the known signs; other signs return its last value,
        /// which starts empty.
        /// </summary>
        private List<string> values = new List<string>();

        public NumberFilter(Number number, EMAdvanceSearchType searchType)
        {
            this.number = number;
            this.searchType = searchType;
        }

        private string GenerateSqlWhere()
        {
            string where = string.Empty;
            // Any sign not listed leaves where empty, and that empty text is still passed to the
            // query.
            switch (number.Condition)
            {
                case SearchSign.Between:
                    where = string.Format(" where {0} Between {1} And {2} ",
                        number.ColName,
                        ToSqlNumber(number.FirstOrMin),
                        ToSqlNumber(number.SecondOrMax));
                    break;

                case SearchSign.EqualsLen:
                case SearchSign.Equals:
                case SearchSign.LessThan:
                case SearchSign.MoreThan:
                case SearchSign.LessThanLen:
                    where = DbTools.GetWhere(new SqlWhere()
                    {
                        ColumnName = number.ColName,
                        Search = number.Condition,
                        Value = number.FirstOrMin
                    });
                    break;
            }


            return where;
        }

        /// <summary>
        /// Parses the value with the invariant culture and prints it back, so only a plain number
        /// reaches the SQL text. "12.50" stays "12.50" and "1e3" becomes "1000", while "abc" and
        /// "1,5" become NULL.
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

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            return GetQuery(searchType).Exceute(aDbkey, GenerateSqlWhere());
        }

        public override string FilterShowText { get; set; }

        public override List<string> ScValues
        {
            get
            {
                // Between reports both bounds; the other numeric signs report only the first.
                switch (number.Condition)
                {
                    case SearchSign.Between:
                        values = new List<string>() { number.FirstOrMin, number.SecondOrMax };
                        break;
                    case SearchSign.EqualsLen:
                    case SearchSign.Equals:
                    case SearchSign.LessThan:
                    case SearchSign.MoreThan:
                    case SearchSign.LessThanLen:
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
}
