/*
 * Matches image URLs on the image query of a table and returns the ids found. GeneralteUrlSqlWhere
 * maps the sign to a positive form and splits the URL list into groups of at most 50 conditions.
 * Exceute runs each group as its own query and unions the results. For a negative sign it
 * subtracts them from every id of the table's main query.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll.Filter
{
    public class PicUrlFilter : BaseFilter
    {
        private const int maxOneValueCount = 50;
        private List<string> urlValues = new List<string>();
        private List<string> picTypeValues = new List<string>();
        private SearchSign urlSearch = SearchSign.IN;
        private EMAdvanceSearchType searchType;
        private BaseQuery query;
        public override List<string> ScValues
        {
            get { return urlValues; }
        }

        public PicUrlFilter(List<string> urlValues, SearchSign urlSearch, List<string> picTypeValues, EMAdvanceSearchType searchType)
        {
            this.urlSearch = urlSearch;
            this.urlValues = urlValues;
            this.picTypeValues = picTypeValues;

            this.searchType = searchType;
            // The image query is kept here for its table name; Exceute asks GetPicQuery again for
            // each group.
            this.query = GetPicQuery(this.searchType);
        }

        public List<SqlWhere> GeneralteUrlSqlWhere(ref bool isNegSearch)
        {
            isNegSearch = false;
            SearchSign tmpSign = SearchSign.IN;
            // NotIn, NotEqual and NotLike set isNegSearch and map to IN, IsEqual and Like. Any
            // sign not listed falls back to IN with no negation.
            switch (urlSearch)
            {
                case SearchSign.IN: isNegSearch = false; tmpSign = SearchSign.IN; break;
                case SearchSign.IsEqual: isNegSearch = false; tmpSign = SearchSign.IsEqual; break;
                case SearchSign.NotIn: isNegSearch = true; tmpSign = SearchSign.IN; break;
                case SearchSign.NotEqual: isNegSearch = true; tmpSign = SearchSign.IsEqual; break;

                case SearchSign.Like: isNegSearch = false; tmpSign = SearchSign.Like; break;
                case SearchSign.NotLike: isNegSearch = true; tmpSign = SearchSign.Like; break;
            }
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            int valueCount = urlValues.Count;
            if (valueCount <= maxOneValueCount)
            {
                SqlWhere sqlWhere = new SqlWhere()
                {
                    ColumnName = "PicUrl",
                    Search = tmpSign,
                    TableName = query.TableName,
                    Value = urlValues.ToArray(),
                };
                sqlWheres.Add(sqlWhere);
            }
            else
            {
                // This uses the same grouping as NameFilter: the first group takes valueCount
                // modulo 50 and the rest take 50 each. For 75 URLs, iCount = 2 and the ranges are
                // 0–25 and 25–75.
                int iCount = valueCount % maxOneValueCount == 0 ? valueCount / maxOneValueCount : valueCount / maxOneValueCount + 1;
                int idex1 = 0;
                int idex2 = valueCount % maxOneValueCount == 0 ? maxOneValueCount : valueCount % maxOneValueCount;
                for (int ix = 0; ix < iCount; ix++)
                {
                    SqlWhere sqlWhere = new SqlWhere()
                    {
                        ColumnName = "PicUrl",
                        Search = tmpSign,
                        TableName = query.TableName,
                    };
                    List<string> tmp = new List<string>();

                    tmp.AddRange(urlValues.GetRange(idex1, idex2 - idex1));
                    sqlWhere.Value = tmp.ToArray();
                    sqlWhere.Connection = ConnectionSign.AND;
                    sqlWheres.Add(sqlWhere);
                    idex1 = idex2;
                    idex2 = idex2 + maxOneValueCount;
                }
            }
            return sqlWheres;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Results of all groups are merged here, so a URL in any group counts as a match.
            HashSet<string> uuids = new HashSet<string>();
            bool isNegSearch = false;
            List<SqlWhere> queryStrings = GeneralteUrlSqlWhere(ref isNegSearch);
            foreach (SqlWhere s in queryStrings)
            {
                MyTools.GetWhere(s);
                uuids.UnionWith(GetPicQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { s }));
            }
            if (isNegSearch)
            {
                // The complement is taken against the ids of GetQuery, the table's main query, not
                // the image query. Ids with no image row are therefore included for negative
                // signs.
                HashSet<string> allUseful = GetQuery(searchType).Exceute(aDbkey);
                allUseful.ExceptWith(uuids);
                uuids = allUseful;
            }
            return uuids;
        }

        public override string FilterShowText { get; set; }
    }
}
