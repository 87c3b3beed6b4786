/*
 * Selects rows by the state of the NegativeWords and ExactNegativeWords columns, with one choice
 * per selected value from "0" to "3". Each value becomes a MultiFieldsFilter with two conditions
 * that compare the columns to the same literal. All of these filters go to UnionFilter with the
 * Union connection.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    public class NegativeWordsFilter : BaseFilter
    {
        private EMAdvanceSearchType _tabType;
        public NegativeWordsFilter(List<string> scValues,EMAdvanceSearchType tabType)
        {
            this.scValues = scValues;
            this._tabType = tabType;
        }

        private List<string> scValues = new List<string>();

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            List<UnoinFilterPara> unoinList = new List<UnoinFilterPara>();
            foreach (string scValue in scValues)
            {
                List<SqlWhere> sqlWhereList = new List<SqlWhere>();
                var sqlWhere = new SqlWhere();
                //精确否定词逻辑判断
                var sqlWhere1 = new SqlWhere();
                sqlWhere.ColumnName = "NegativeWords";
                // Both conditions compare against this same literal; only the sign differs from
                // case to case.
                sqlWhere.Value = "[\"\"]";
                sqlWhere.Connection = ConnectionSign.Join;

                sqlWhere1.ColumnName = "ExactNegativeWords";
                sqlWhere1.Value = "[\"\"]";
                sqlWhere1.Connection = ConnectionSign.Join;


                // The four values are the four Equals/NotIn2 combinations over the two columns:
                // "0" is Equals on both, "1" is NotIn2 on both, "2" is NotIn2 on NegativeWords
                // only, and "3" is NotIn2 on ExactNegativeWords only. Any other value leaves
                // Search at its default.
                switch (scValue)
                {
                    case "0":
                        sqlWhere.Search = SearchSign.Equals;
                        sqlWhere1.Search = SearchSign.Equals;
                        break;
                    case "1":
                        sqlWhere.Search = SearchSign.NotIn2;
                        sqlWhere1.Search = SearchSign.NotIn2;
                        break;
                    case "2":
                        sqlWhere.Search = SearchSign.NotIn2;
                        sqlWhere1.Search = SearchSign.Equals;
                        break;
                    case "3":
                        sqlWhere.Search = SearchSign.Equals;
                        sqlWhere1.Search = SearchSign.NotIn2;
                        break;
                }
                sqlWhereList.Add(sqlWhere);
                sqlWhereList.Add(sqlWhere1);
                // The two conditions for one value stay together in one MultiFieldsFilter for the
                // tab type.
                var filter = new MultiFieldsFilter(sqlWhereList, this._tabType);
                var unoin = new UnoinFilterPara()
                {
                    Filter = filter,
                    Connect = ConnectionSign.Union
                };
                unoinList.Add(unoin);
            }


            // An empty value list gives UnionFilter no entries.
            return new UnionFilter(unoinList).Exceute(aDbkey);
        }

        public override string FilterShowText { get; set; }

        public override List<string> ScValues
        {
            get
            {
                return scValues;
            }
        }
    }
}
