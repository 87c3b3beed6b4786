/*
 * Turns each selected option code into a pair of conditions on the NegativeWords and
 * ExactNegativeWords columns, each compared with the same fixed literal. Each pair is wrapped in a
 * MultiFieldsFilter. All of these go to a UnionFilter with OR connection, so the result gathers
 * the ids matched by any selected option.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll.Filter
{
    public class NegativeWordsFilter : BaseFilter
    {
        EMAdvanceSearchType _tabType;
        public override List<string> ScValues
        {
            get { return scValues; }
        }

        private List<string> scValues = new List<string>();

        public NegativeWordsFilter(List<string> scValues, EMAdvanceSearchType tabType)
        {
            this.scValues = scValues;
            this._tabType = tabType;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            List<UnoinFilterPara> upList = new List<UnoinFilterPara>();
            foreach (string scValue in scValues)
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere swW = new SqlWhere();
                SqlWhere swE = new SqlWhere();
                // Both conditions are marked with AND connection and are sent together in one
                // query through MultiFieldsFilter.
                swW.ColumnName = "NegativeWords";
                swW.Value = "[\"\"]";
                swW.Connection = ConnectionSign.AND;

                swE.ColumnName = "ExactNegativeWords";
                swE.Value = "[\"\"]";
                swE.Connection = ConnectionSign.AND;
                // Code 0 requires both columns to equal the literal, and 1 requires both to
                // differ. Code 2 requires NegativeWords to differ while ExactNegativeWords equals
                // it, and 3 is the reverse. Any other code leaves Search unset on both conditions,
                // yet the pair is still added.
                switch (scValue)
                {
                    //包含否定关键词(无否定关键词和准确否定关键词)
                    case "0":
                        {
                            swW.Search = SearchSign.IsEqual;
                            swE.Search = SearchSign.IsEqual;
                        }
                        break;
                    //不包含否定关键词(即包含否定关键词和准确否定关键词)
                    case "1":
                        {
                            swW.Search = SearchSign.NotEqual;
                            swE.Search = SearchSign.NotEqual;
                        }
                        break;
                    //不包含否定关键词
                    case "2":
                        {
                            swW.Search = SearchSign.NotEqual;
                            swE.Search = SearchSign.IsEqual;
                        }
                        break;
                    //包含否定关键词
                    case "3":
                        {
                            swW.Search = SearchSign.IsEqual;
                            swE.Search = SearchSign.NotEqual;
                        }
                        break;
                }

                wheres.Add(swW);
                wheres.Add(swE);
                // One MultiFieldsFilter is built per option; an empty scValues list hands the
                // UnionFilter an empty list.
                MultiFieldsFilter mfs = new MultiFieldsFilter(wheres, _tabType);
                UnoinFilterPara up = new UnoinFilterPara() { Filter = mfs, Connect = ConnectionSign.OR };
                upList.Add(up);
            }
            UnionFilter unionfilter = new UnionFilter(upList);
            return unionfilter.Exceute(aDbkey);
        }

        public override string FilterShowText { get; set; }
    }
}
