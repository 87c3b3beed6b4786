/*
 * Turns the model's query objects (SqlSort, SqlWhere, SqlSelect, SqlLimit, SqlGroup) into SQL
 * fragments for SQLite, and adds small helpers such as NewGuid and ReadDouble. WHERE clauses are
 * built in two ways. The list overloads of GetWhere run through the two private getWhere methods:
 * they append conditions to the caller's StringBuilder and add SQLiteParameter objects named from
 * the column and its position. GetWhere(SqlWhere) and GetWheres instead return text with the
 * values written inline as literals. GetSelect builds a whole SELECT through the parameterised
 * path and recurses for a child select, adding every parameter to one shared list. Most fragment
 * methods return empty text for missing input, so callers can concatenate them in SQL order
 * without checks.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Globalization;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Common
{
    /// <summary>
    /// Every member is static, so no instance is needed; the only state is lockGuid, which NewGuid
    /// uses.
    /// </summary>
    public class DbTools
    {
        /// <summary>
        /// 生成唯一标识
        /// </summary>
        /// <returns></returns>
        public static string NewGuid()
        {
            // Every NewGuid call takes the same lock, so concurrent calls run one at a time.
            lock (lockGuid)
            {
                Guid guid = Guid.NewGuid();
                // The default format is 32 hex digits split by four hyphens; removing the hyphens
                // leaves a 32-character lowercase hex string.
                return guid.ToString().Replace("-", "");
            }
        }

        /// <summary>
        /// Renders one sort item as a column plus a direction. The direction is Order's enum member
        /// name written as is, so that name is the keyword SQLite sees. With tablename "T" and
        /// column "Age" the result is "[T].Age " followed by that name; only the table is
        /// bracketed, and the column is written raw. A null sort gives empty text.
        /// </summary>
        public static string SortToString(string tablename, SqlSort sort)
        {
            if (sort == null)
            {
                return string.Empty;
            }
            string result = string.Empty;
            if (string.IsNullOrEmpty(tablename))
            {
                result = string.Format("{0} {1}", sort.ColumnName, sort.Order.ToString());
            }
            else
            {
                result = string.Format("[{0}].{1} {2}", tablename, sort.ColumnName, sort.Order.ToString());
            }
            return result;
        }

        /// <summary>
        /// Same as the list overload below, with no table prefix on the columns.
        /// </summary>
        public static string SortToString(List<SqlSort> sorts)
        {
            return SortToString(string.Empty, sorts);
        }

        /// <summary>
        /// Joins the items into one clause with a leading and a trailing space; two items give "
        /// ORDER BY a &lt;dir&gt;,b &lt;dir&gt; ", ready to append after a WHERE clause. A null or
        /// empty list gives empty text, so callers can append the result without checking.
        /// </summary>
        public static string SortToString(string tablename, List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" ORDER BY ");
            foreach (var item in sorts)
            {
                // Each item is followed by a comma, and the last comma is removed below so the
                // list ends cleanly before the closing space.
                sb.Append(SortToString(tablename, item) + ",");
            }
            if (sb.ToString().EndsWith(","))
            {
                sb.Remove(sb.Length - 1, 1);
            }
            // The trailing space keeps whatever the caller appends next, such as a limit, from
            // running into the last direction keyword.
            sb.Append(" ");
            return sb.ToString();
        }


        /// <summary>
        /// 转为Sql 类型的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToSqlString(object value)
        {
            // Both null and DBNull become the bare keyword NULL, and the WHERE builders compare
            // the result with "NULL" to switch to is NULL. A string that holds the text NULL is
            // quoted as 'NULL', so it is not mistaken for a null value.
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            // A date is written in the text form the DAL stores dates in, so it compares with them.
            string escaped = (value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) : value.ToString()).Replace("'", "''");
            // Other values use ToString, which follows the current culture. Each single quote is
            // doubled so the text stays one literal: it's becomes 'it''s'. Numbers are quoted as
            // well, so 5 becomes '5'.
            return "'" + escaped + "'";
        }

        /// <summary>
        /// Writes numeric values bare with the invariant culture, so 1.5 stays 1.5 even where the
        /// current culture uses a decimal comma. Anything else, including null and dates, goes
        /// through ToSqlString and comes back quoted or as NULL.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return ToSqlString(value);
        }

        /// <summary>
        /// Reads a column as the number stored in it, NULL as 0. The reader converts a value by its
        /// column's declared type, so a 0.37 in an INTEGER column (RCtr) would come back as 0.
        /// </summary>
        public static double ReadDouble(SQLiteDataReader reader, int ordinal)
        {
            return reader.IsDBNull(ordinal) ? 0d : reader.GetDouble(ordinal);
        }

        public static void GetWhere(List<SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
        {
            getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "WHERE");
        }

        /// <summary>
        /// Opens with "and" instead of WHERE, so the conditions extend a WHERE clause the caller
        /// has already written into sql.
        /// </summary>
        public static void GetWhereWithAndPrefix(List<SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
        {
            getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "and");
        }

        /// <summary>
        /// Puts [tablename]. before each column unless the item sets its own TableName.
        /// </summary>
        public static void GetWhere(string tablename, List<SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
        {
            getWhere(string.Empty, tablename, where, ref sql, ref parameters, "WHERE");
        }

        /// <summary>
        /// Writes one condition for a single SqlWhere, chosen by its Search sign. The equality,
        /// comparison, BitXor and Between branches bind values as parameters named ColumnName +
        /// tag. The LIKE-style, IN and NOT IN branches write values inline. A sign with no case
        /// here writes nothing.
        /// </summary>
        private static void getWhere(string tag, string tablename, SqlWhere where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
        {
            if (where == null)
                return;
            // tabpre is either empty or "[T].", and it goes before every column name this call
            // writes.
            string tabpre = string.IsNullOrEmpty(tablename) ? string.Empty : "[" + tablename + "].";
            switch (where.Search)
            {
                default:
                    return;
                case SearchSign.EQUAL:
                case SearchSign.Equality:
                case SearchSign.EQ:
                case SearchSign.Accurate:
                case SearchSign.等于:
                case SearchSign.Equal:
                    // An array value is compared with its first element only; an empty array means
                    // is NULL.
                    if (where.Value != null && where.Value.GetType().IsArray)
                    {
                        // The cast needs an array of a reference type, such as object[] or
                        // string[]; an array of a value type, such as int[], throws
                        // InvalidCastException here.
                        object[] os = (object[])where.Value;
                        if (os == null || os.Length == 0)
                        {
                            sql.Append(tabpre + where.ColumnName + " is NULL ");
                            return;
                        }
                        sql.Append(tabpre + where.ColumnName + " = @" + where.ColumnName + tag + " ");
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = os[0] });
                    }
                    else
                    {
                        // ToSqlString is used here only to spot null or DBNull, which become is
                        // NULL; any other value is bound unchanged as a parameter, not written
                        // into the text.
                        string ox = ToSqlString(where.Value);
                        if (ox == "NULL")
                        {
                            sql.Append(tabpre + where.ColumnName + " is NULL ");
                            return;
                        }
                        sql.Append(tabpre + where.ColumnName + " = @" + where.ColumnName + tag + " ");
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    }
                    return;
                case SearchSign.Unequal:
                case SearchSign.UnEqual:
                case SearchSign.NoEqual:
                case SearchSign.NotEquals:
                case SearchSign.EqualNot:
                case SearchSign.NotEQ:
                case SearchSign.NotEqualTo:
                case SearchSign.不等于:
                case SearchSign.Contain:
                case SearchSign.NotEqual:
                    // Mirrors the equality branch with != and is not NULL; an empty array or a
                    // null value gives is not NULL.
                    if (where.Value != null && where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null || os.Length == 0)
                        {
                            sql.Append(tabpre + where.ColumnName + " is not NULL ");
                            return;
                        }
                        sql.Append(tabpre + where.ColumnName + "!= @" + where.ColumnName + tag + " ");
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = os[0] });
                    }
                    else
                    {
                        string ox = ToSqlString(where.Value);
                        if (ox == "NULL")
                        {
                            sql.Append(tabpre + where.ColumnName + " is not NULL ");
                            return;
                        }
                        sql.Append(tabpre + where.ColumnName + " != @" + where.ColumnName + tag + " ");
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    }
                    return;
                // Matches the value anywhere in the column. Values are wrapped in % and written
                // inline through ToSqlString rather than bound, and a null value writes nothing.
                case SearchSign.Contains:
                case SearchSign.Include:
                case SearchSign.Ciphertext:
                case SearchSign.Like:
                    if (where.Value == null)
                    {
                        return;
                    }
                    if (where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null)
                        {
                            return;
                        }
                        bool first = true;
                        // An array becomes alternatives joined with OR inside parentheses:
                        // ["ab","cd"] gives (Col like '%ab%'  OR Col like '%cd%' ).
                        sql.Append("(");
                        foreach (object item in os)
                        {
                            if (first)
                            {
                                sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                first = false;
                            }
                            else
                            {
                                sql.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}%", item)) + " ");
                            }
                        }
                        sql.Append(")");
                    }
                    else
                    {
                        // The wrapped pattern is written back into where.Value, so the caller's
                        // SqlWhere holds "%value%" after this call.
                        if (where.Value != null)
                        {
                            where.Value = string.Format("%{0}%", where.Value);
                        }
                        sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                    }
                    return;
                // Excludes rows that contain the value. Array items are joined with AND and,
                // unlike in the LIKE branch, are not put in parentheses.
                case SearchSign.NotContains:
                case SearchSign.NotInclude:
                case SearchSign.NotLike:
                    if (where.Value == null)
                    {
                        return;
                    }
                    if (where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null)
                        {
                            return;
                        }
                        bool first = true;

                        foreach (object item in os)
                        {
                            if (first)
                            {
                                sql.Append(tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                first = false;
                            }
                            else
                            {
                                sql.Append(" AND " + tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(string.Format("%{0}%", item)) + " ");
                            }
                        }

                    }
                    else
                    {
                        if (where.Value != null)
                        {
                            where.Value = string.Format("%{0}%", where.Value);
                        }
                        sql.Append(tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(where.Value) + " ");
                    }
                    return;
                // The value's bits XORed with the column's (SQLite has no ^): true where they differ.
                case SearchSign.BitXor:
                    // Example: column 6 (110) and value 3 (011) give (6|3)-(6&3) = 7-2 = 5, which
                    // is non-zero, so the row matches; equal values give 0 and do not match.
                    sql.Append("((" + tabpre + where.ColumnName + " | @" + where.ColumnName + tag + ") - (" + tabpre + where.ColumnName + " & @" + where.ColumnName + tag + ")) != 0 ");
                    parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    return;
                // The comparison branches bind Value as it stands, so the parameter passes its CLR
                // type to SQLite.
                case SearchSign.GreaterThan:
                    sql.Append(tabpre + where.ColumnName + " > @" + where.ColumnName + tag + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    return;
                case SearchSign.LessThan:
                    sql.Append(tabpre + where.ColumnName + " < @" + where.ColumnName + tag + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    return;
                case SearchSign.GreaterThanOrEqual:
                    sql.Append(tabpre + where.ColumnName + " >= @" + where.ColumnName + tag + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    return;
                case SearchSign.LessOrEqual:
                case SearchSign.LessThanOrEqual:
                    sql.Append(tabpre + where.ColumnName + " <= @" + where.ColumnName + tag + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag, Value = where.Value });
                    return;
                case SearchSign.Between:
                    {
                        // Value must be a two-element array, and anything else writes nothing. The
                        // bounds take the tag plus 1 and 2, so a first item on Age binds @Age_01
                        // and @Age_02.
                        object[] os = (object[])where.Value;
                        if (os == null || os.Length != 2)
                        {
                            return;
                        }
                        sql.Append(tabpre + where.ColumnName + " BETWEEN @" + where.ColumnName + tag + "1 AND @" + where.ColumnName + tag + "2 ");
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag + "1", Value = os[0] });
                        parameters.Add(new SQLiteParameter() { ParameterName = where.ColumnName + tag + "2", Value = os[1] });
                    }
                    break;
                case SearchSign.IN:
                case SearchSign.EqualsIn:
                case SearchSign.LargeEqual:
                case SearchSign.BelongTo:
                case SearchSign.In:
                    {
                        // Value must be a non-null IList here, because ArrayList.Adapter throws
                        // ArgumentNullException for null. The items are written inline through
                        // ToSqlString, so numbers are quoted too: [1, 2] gives Col IN ('1','2' ).
                        object[] os = (object[])ArrayList.Adapter((IList)where.Value).ToArray(typeof(object));
                        if (os == null)
                        {
                            return;
                        }
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < os.Length; i++)
                        {
                            sb.Append(ToSqlString(os[i])).Append(",");
                        }
                        if (sb.ToString().EndsWith(","))
                        {
                            sb.Remove(sb.Length - 1, 1);
                        }
                        sb.Append(" ");
                        sql.Append(tabpre).Append(where.ColumnName).Append(" IN (").Append(sb.ToString()).Append(") ");
                    }
                    break;
                case SearchSign.NotIn2:
                case SearchSign.EqualsNotIn:
                case SearchSign.NotLargeEqual:
                case SearchSign.NotIn:
                    {
                        // Unlike the IN branch, a null Value is checked first and writes nothing.
                        object[] os = where.Value == null ? null : (object[])ArrayList.Adapter((IList)where.Value).ToArray(typeof(object));
                        if (os == null)
                        {
                            return;
                        }
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < os.Length; i++)
                        {
                            sb.Append(ToSqlString(os[i]) + ",");
                        }
                        if (sb.ToString().EndsWith(","))
                        {
                            sb.Remove(sb.Length - 1, 1);
                        }
                        sb.Append(" ");
                        sql.Append(tabpre + where.ColumnName + " NOT IN (" + sb.ToString() + ") ");
                    }
                    break;
                case SearchSign.NULL:
                case SearchSign.Childs:
                    // A group: its child conditions are written inside parentheses with no prefix
                    // and reuse this item's tag, so the second child of the first item binds names
                    // ending in _0_1. A group without children writes nothing.
                    if (where.Wheres == null || where.Wheres.Count == 0)
                    {
                        return;
                    }
                    sql.Append(" (");
                    getWhere(tag, tablename, where.Wheres, ref sql, ref parameters, string.Empty);
                    sql.Append(") ");
                    return;
                // LeftLike matches values that start with the text (abc%), and RightLike below
                // matches values that end with it (%abc). Both otherwise follow the LIKE branch,
                // including OR grouping for arrays and writing the pattern back into where.Value.
                case SearchSign.LeftLike:
                    if (where.Value == null)
                    {
                        return;
                    }
                    if (where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null)
                        {
                            return;
                        }
                        bool first = true;
                        sql.Append("(");
                        foreach (object item in os)
                        {
                            if (first)
                            {
                                sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("{0}%", item)) + " ");
                                first = false;
                            }
                            else
                            {
                                sql.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("{0}%", item)) + " ");
                            }
                        }
                        sql.Append(")");
                    }
                    else
                    {
                        if (where.Value != null)
                        {
                            where.Value = string.Format("{0}%", where.Value);
                        }
                        sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                    }
                    return;
                case SearchSign.RightLike:
                    if (where.Value == null)
                    {
                        return;
                    }
                    if (where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null)
                        {
                            return;
                        }
                        bool first = true;
                        sql.Append("(");
                        foreach (object item in os)
                        {
                            if (first)
                            {
                                sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}", item)) + " ");
                                first = false;
                            }
                            else
                            {
                                sql.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}", item)) + " ");
                            }
                        }
                        sql.Append(")");
                    }
                    else
                    {
                        if (where.Value != null)
                        {
                            where.Value = string.Format("%{0}", where.Value);
                        }
                        sql.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                    }
                    return;
            }

        }

        /// <summary>
        /// Joins the inline conditions of GetWhere(SqlWhere) into one clause. The first keeps its "
        /// Where " prefix; later ones have it removed and are joined by AND when Connection is And,
        /// and by OR for any other value. Two equality items give " Where A = '1'  AND B = '2' ". A
        /// null list gives empty text.
        /// </summary>
        public static string GetWheres(List<SqlWhere> wheres)
        {
            bool first = true;
            if (wheres == null)
            {
                return string.Empty;
            }
            string sql = string.Empty;
            foreach (SqlWhere item in wheres)
            {
                if (first)
                {
                    first = false;
                    sql += GetWhere(item);
                }
                else
                {
                    string connect = item.Connection == ConnectionSign.And ? " AND " : " OR ";
                    string tsql = GetWhere(item);
                    if (!string.IsNullOrEmpty(tsql))
                    {
                        sql += connect + (tsql.StartsWith(" Where ") ? tsql.Substring(" Where ".Length) : tsql);
                    }
                }
            }
            return sql;
        }

        /// <summary>
        /// 子查询语句
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public static string GetWhere(SqlWhere where)
        {
            // Builds one condition as text, with the value written inline rather than as a
            // parameter, and always returns it after " Where ". A sign this switch does not
            // handle, such as BitXor or Childs, yields just " Where ". A null where gives empty
            // text.
            if (where == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // The column prefix comes only from the item's own TableName; there is no table
            // argument here.
            string tabpre = string.IsNullOrEmpty(where.TableName) ? string.Empty : "[" + where.TableName + "].";
            switch (where.Search)
            {
                case SearchSign.EQUAL:
                case SearchSign.Equality:
                case SearchSign.EQ:
                case SearchSign.Accurate:
                case SearchSign.等于:
                case SearchSign.Equal:
                    // The first array element goes through ToSqlLiteral and stays bare if it is
                    // numeric, while a single value goes through ToSqlString and is always quoted:
                    // [5] gives = 5, but 5 gives = '5'.
                    if (where.Value != null && where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null || os.Length == 0)
                        {
                            sb.Append(tabpre + where.ColumnName + " is NULL ");
                        }
                        else
                            sb.Append(tabpre + where.ColumnName + " = " + ToSqlLiteral(os[0]) + " ");
                    }
                    else
                    {
                        string ox = ToSqlString(where.Value);
                        if (ox == "NULL")
                        {
                            sb.Append(tabpre + where.ColumnName + " is NULL ");
                        }
                        else
                            sb.Append(tabpre + where.ColumnName + " = " + ox + " ");
                    }
                    break;
                case SearchSign.Unequal:
                case SearchSign.UnEqual:
                case SearchSign.NoEqual:
                case SearchSign.NotEquals:
                case SearchSign.EqualNot:
                case SearchSign.NotEQ:
                case SearchSign.NotEqualTo:
                case SearchSign.不等于:
                case SearchSign.Contain:
                case SearchSign.NotEqual:
                    if (where.Value != null && where.Value.GetType().IsArray)
                    {
                        object[] os = (object[])where.Value;
                        if (os == null || os.Length == 0)
                        {
                            sb.Append(tabpre + where.ColumnName + " is not NULL ");
                        }
                        else
                            sb.Append(tabpre + where.ColumnName + "!= " + ToSqlLiteral(os[0]) + " ");
                    }
                    else
                    {
                        string ox = ToSqlString(where.Value);
                        if (ox == "NULL")
                        {
                            sb.Append(tabpre + where.ColumnName + " is not NULL ");
                        }
                        else
                            sb.Append(tabpre + where.ColumnName + " != " + ox + " ");
                    }
                    break;
                case SearchSign.Contains:
                case SearchSign.Include:
                case SearchSign.Ciphertext:
                case SearchSign.Like:
                    // Same patterns as the parameterised LIKE branch, and a single value is also
                    // written back into where.Value in its wrapped form.
                    if (where.Value != null)
                    {
                        if (where.Value.GetType().IsArray)
                        {
                            object[] os = (object[])where.Value;
                            if (os != null)
                            {
                                bool first = true;
                                sb.Append("(");
                                foreach (object item in os)
                                {
                                    if (first)
                                    {
                                        sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                        first = false;
                                    }
                                    else
                                    {
                                        sb.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                    }
                                }
                                sb.Append(")");
                            }
                        }
                        else
                        {
                            if (where.Value != null)
                            {
                                where.Value = string.Format("%{0}%", where.Value);
                            }
                            sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                        }
                    }
                    break;
                case SearchSign.NotContains:
                case SearchSign.NotInclude:
                case SearchSign.NotLike:
                    if (where.Value != null)
                    {
                        if (where.Value.GetType().IsArray)
                        {
                            object[] os = (object[])where.Value;
                            if (os != null)
                            {
                                bool first = true;

                                foreach (object item in os)
                                {
                                    if (first)
                                    {
                                        sb.Append(tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                        first = false;
                                    }
                                    else
                                    {
                                        sb.Append(" AND " + tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(string.Format("%{0}%", item)) + " ");
                                    }
                                }

                            }
                        }
                        else
                        {
                            if (where.Value != null)
                            {
                                where.Value = string.Format("%{0}%", where.Value);
                            }
                            sb.Append(tabpre + where.ColumnName + " NOT LIKE " + ToSqlString(where.Value) + " ");
                        }
                    }
                    break;
                case SearchSign.GreaterThan:
                    // Comparisons use ToSqlLiteral, so 18 gives Col > 18 and a date gives its
                    // quoted invariant text.
                    sb.Append(tabpre + where.ColumnName + " > " + ToSqlLiteral(where.Value) + " ");
                    break;
                case SearchSign.LessThan:
                    sb.Append(tabpre + where.ColumnName + " < " + ToSqlLiteral(where.Value) + " ");
                    break;
                case SearchSign.GreaterThanOrEqual:
                    sb.Append(tabpre + where.ColumnName + " >= " + ToSqlLiteral(where.Value) + " ");
                    break;
                case SearchSign.LessOrEqual:
                case SearchSign.LessThanOrEqual:
                    sb.Append(tabpre + where.ColumnName + " <= " + ToSqlLiteral(where.Value) + " ");
                    break;
                case SearchSign.Between:
                    {
                        object[] os = (object[])where.Value;
                        if (os != null && os.Length == 2)
                        {
                            // Bounds [1, 10] give "Col BETWEEN  1  AND  10"; unlike the other
                            // branches, no trailing space is added.
                            sb.Append(tabpre + where.ColumnName + " BETWEEN  " + ToSqlLiteral(os[0]) + "  AND  " + ToSqlLiteral(os[1]));
                        }
                    }
                    break;
                case SearchSign.IN:
                case SearchSign.EqualsIn:
                case SearchSign.LargeEqual:
                case SearchSign.BelongTo:
                case SearchSign.In:
                    {
                        // Null is checked before the IList conversion; items are quoted by
                        // ToSqlString, as in the parameterised IN branch.
                        object[] os = where.Value == null ? null : (object[])ArrayList.Adapter((IList)where.Value).ToArray(typeof(object));
                        if (os != null)
                        {
                            StringBuilder inList = new StringBuilder();
                            for (int i = 0; i < os.Length; i++)
                            {
                                inList.Append(ToSqlString(os[i]) + ",");
                            }
                            if (inList.ToString().EndsWith(","))
                            {
                                inList.Remove(inList.Length - 1, 1);
                            }
                            inList.Append(" ");
                            sb.Append(tabpre + where.ColumnName + " IN (" + inList.ToString() + ") ");
                        }
                    }
                    break;
                case SearchSign.NotIn2:
                case SearchSign.EqualsNotIn:
                case SearchSign.NotLargeEqual:
                case SearchSign.NotIn:
                    {
                        object[] os = where.Value == null ? null : (object[])ArrayList.Adapter((IList)where.Value).ToArray(typeof(object));
                        if (os != null)
                        {
                            StringBuilder notInList = new StringBuilder();
                            for (int i = 0; i < os.Length; i++)
                            {
                                notInList.Append(ToSqlString(os[i]) + ",");
                            }
                            if (notInList.ToString().EndsWith(","))
                            {
                                notInList.Remove(notInList.Length - 1, 1);
                            }
                            notInList.Append(" ");
                            sb.Append(tabpre + where.ColumnName + " NOT IN (" + notInList.ToString() + ") ");
                        }
                    }
                    break;
                case SearchSign.LeftLike:
                    if (where.Value != null)
                    {
                        if (where.Value.GetType().IsArray)
                        {
                            object[] os = (object[])where.Value;
                            if (os != null)
                            {
                                bool first = true;
                                sb.Append("(");
                                foreach (object item in os)
                                {
                                    if (first)
                                    {
                                        sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("{0}%", item)) + " ");
                                        first = false;
                                    }
                                    else
                                    {
                                        sb.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("{0}%", item)) + " ");
                                    }
                                }
                                sb.Append(")");
                            }
                        }
                        else
                        {
                            if (where.Value != null)
                            {
                                where.Value = string.Format("{0}%", where.Value);
                            }
                            sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                        }
                    }
                    break;
                case SearchSign.RightLike:
                    if (where.Value != null)
                    {
                        if (where.Value.GetType().IsArray)
                        {
                            object[] os = (object[])where.Value;
                            if (os != null)
                            {
                                bool first = true;
                                sb.Append("(");
                                foreach (object item in os)
                                {
                                    if (first)
                                    {
                                        sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}", item)) + " ");
                                        first = false;
                                    }
                                    else
                                    {
                                        sb.Append(" OR " + tabpre + where.ColumnName + " like " + ToSqlString(string.Format("%{0}", item)) + " ");
                                    }
                                }
                                sb.Append(")");
                            }
                        }
                        else
                        {
                            if (where.Value != null)
                            {
                                where.Value = string.Format("%{0}", where.Value);
                            }
                            sb.Append(tabpre + where.ColumnName + " like " + ToSqlString(where.Value) + " ");
                        }
                    }
                    break;
            }
            return " Where " + sb.ToString();

        }



        /// <summary>
        /// Writes prefix, then each condition in list order. Every condition after the first is
        /// preceded by its own Connection enum name, so item i is joined to what came before by
        /// item i's connection, not by the previous item's. Each item gets tag + "_" + index, which
        /// keeps parameter names distinct within one list, and its TableName overrides the table
        /// passed in.
        /// </summary>
        private static void getWhere(string tag, string tablename, List<SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters, string prefix)
        {
            if (where == null || where.Count == 0)
            {
                return;
            }
            sql.Append(prefix + " ");
            for (int i = 0; i < where.Count; i++)
            {
                if (i > 0)
                {
                    sql.Append(where[i].Connection.ToString() + " ");
                }
                string tname = tablename;
                if (!string.IsNullOrEmpty(where[i].TableName))
                {
                    tname = where[i].TableName;
                }
                getWhere(tag + "_" + i.ToString(), tname, where[i], ref sql, ref parameters);
                // When CaseSensitive is false, COLLATE NOCASE follows the condition, so SQLite
                // compares ASCII letters without regard to case.
                if (!where[i].CaseSensitive)
                {
                    sql.Append(" COLLATE NOCASE ");
                }
            }
        }

        /// <summary>
        /// 获取Select 语句
        /// </summary>
        /// <param name="select"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        public static string GetSelect(SqlSelect select, ref List<SQLiteParameter> ps)
        {
            // Builds SELECT columns FROM TabName, then a WHERE clause from select.Where, then an
            // optional IN or NOT IN subquery; parameters from every level are added to ps. Columns
            // and TabName are inserted as written, and no columns means *.
            StringBuilder sql = new StringBuilder();
            StringBuilder sqlChild = new StringBuilder();
            sql.Append("SELECT ");
            if (select.Columns == null || select.Columns.Length == 0)
            {
                sql.Append("*");
            }
            else
            {
                foreach (var item in select.Columns)
                {
                    sql.Append(item + ",");
                }
                if (sql.ToString().EndsWith(","))
                {
                    sql.Remove(sql.Length - 1, 1);
                }
            }
            sql.Append(" FROM " + select.TabName + " ");
            if (select.Where != null)
            {
                // Where and its Wheres are flattened into one list with Where first, so the
                // children become siblings joined by their own Connection rather than a
                // parenthesised group.
                List<SqlWhere> tmp = new List<SqlWhere>();
                tmp.Add(select.Where);
                if (select.Where.Wheres != null)
                {
                    tmp.AddRange(select.Where.Wheres);
                }
                GetWhere(tmp, ref sql, ref ps);
            }
            if (select.ChildSelect != null)
            {
                // The subquery clause starts with "where", or with "and" when Where already
                // opened the WHERE clause.
                string op = select.Search == SearchSign.In ? " IN" : " NOT IN";
                // The child select's columns are listed before the operator. Only SearchSign.In
                // gives IN; any other sign, including SearchSign.IN, gives NOT IN.
                sqlChild.Append((select.Where != null ? "  and " : "  where ") + string.Join(",", select.ChildSelect.Columns) + op + " (");
                // The child is built by this same method and adds its parameters to the same ps
                // list.
                sqlChild.Append(GetSelect(select.ChildSelect, ref ps));
                sqlChild.Append(")");
            }

            return sql.ToString() + sqlChild.ToString();
        }

        /// <summary>
        /// One SET item of an update whose columns are each switched by a parameter: writes @column
        /// when @column_Enabled is 1, and otherwise keeps the stored value.
        /// </summary>
        public static string EnabledColumnSet(string column)
        {
            // Example: "Name" gives Name=CASE WHEN @Name_Enabled=1 THEN @Name ELSE Name END, with
            // a trailing comma. The caller trims the last comma and binds both Name and
            // Name_Enabled.
            return column + "=CASE WHEN @" + column + "_Enabled=1 THEN @" + column + " ELSE " + column + " END,";
        }

        public static string LimitToString(SqlLimit limit)
        {
            if (limit == null)
            {
                return string.Empty;
            }
            // A limit is dropped only when both values are 0, and a null limit is dropped too.
            if (limit.StartLine == 0 && limit.EndLine == 0)
            {
                return string.Empty;
            }
            // SQLite reads LIMIT a,b as offset a and row count b, so StartLine is the number of
            // rows skipped and EndLine the number returned: 20 and 10 give rows 21 to 30.
            return " limit " + limit.StartLine.ToString() + "," + limit.EndLine.ToString();
        }

        public static string GroupToString(SqlGroup group)
        {
            // Gives " GROUP BY a,b" from the column names with no trailing space; null or empty
            // columns give empty text.
            if (group == null || group.ColumnName == null || group.ColumnName.Length == 0)
            {
                return string.Empty;
            }
            return " GROUP BY " + string.Join(",", group.ColumnName);
        }

        /// <summary>
        /// Lock object for NewGuid, static so all callers share it.
        /// </summary>
        private static object lockGuid = new object();
    }
}
