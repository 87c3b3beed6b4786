/*
 * Static helpers that turn the model's sort, filter, select, limit and group objects into SQLite
 * SQL text. Filters are built two ways: the list overloads of GetWhere append to a caller's
 * StringBuilder and add SQLiteParameter objects to a shared list. The single-condition GetWhere
 * and GetWheres return a finished string with values written into it as literals. In both paths,
 * values for LIKE, NOT LIKE, IN and NOT IN are written as quoted literals through ToSqlString.
 * GetSelect combines the parameterised filter with an optional nested sub-select, and both parts
 * fill the same parameter list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Text;

namespace RENNOTIA.DalSqlite.Common
{
	public class MyTools
	{
		/// <summary>
		/// Lock object used only by NewGuid; the class has no other shared state.
		/// </summary>
		private static object lockGuid = new object();

		/// <summary>
		/// Returns a new Guid as 32 hex digits with its dashes removed, created while holding
		/// lockGuid.
		/// </summary>
		public static string NewGuid()
		{
			lock (MyTools.lockGuid)
			{
				return Guid.NewGuid().ToString().Replace("-", "");
			}
		}

		/// <summary>
		/// Renders one sort term as column, collation, then Order in its string form. For example,
		/// column Name with Order DESC gives "Name COLLATE PinYin DESC". A null sort gives an empty
		/// string.
		/// </summary>
		public static string SortToString(string tablename, RENNOTIA.Model.SqlSort sort)
		{
			string result;
			if (sort == null)
			{
				result = string.Empty;
			}
			else
			{
				// SQLite accepts this only if a collation named PinYin is registered on the
				// connection that runs the query.
				string collation = " COLLATE PinYin ";
				string sortText = string.Empty;
				if (string.IsNullOrEmpty(tablename))
				{
					sortText = sort.ColumnName + collation + sort.Order;
				}
				else
				{
					// With a table name the column is qualified, e.g. "[User].Name COLLATE PinYin
					// ASC".
					sortText = string.Concat(new object[]
					{
						"[",
						tablename,
						"].",
						sort.ColumnName,
						collation,
						sort.Order
					});
				}
				result = sortText;
			}
			return result;
		}

		/// <summary>
		/// Same as the table-qualified overload, but the column names are left unqualified.
		/// </summary>
		public static string SortToString(List<RENNOTIA.Model.SqlSort> sorts)
		{
			return MyTools.SortToString(string.Empty, sorts);
		}

		/// <summary>
		/// Joins the terms into a clause like " ORDER BY a COLLATE PinYin ASC,b COLLATE PinYin DESC
		/// ". A null or empty list returns an empty string, so the result can always be
		/// concatenated.
		/// </summary>
		public static string SortToString(string tablename, List<RENNOTIA.Model.SqlSort> sorts)
		{
			string result;
			if (sorts == null || sorts.Count == 0)
			{
				result = string.Empty;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(" ORDER BY ");
				foreach (RENNOTIA.Model.SqlSort sort in sorts)
				{
					stringBuilder.Append(MyTools.SortToString(tablename, sort) + ",");
				}
				// Each term was followed by a comma, so the last one is dropped here before the
				// closing space.
				if (stringBuilder.ToString().EndsWith(","))
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
				}
				stringBuilder.Append(" ");
				result = stringBuilder.ToString();
			}
			return result;
		}

		/// <summary>
		/// Turns a value into a quoted SQL literal. Null and DBNull become the bare word NULL.
		/// Every other value is quoted, including numbers: 5 becomes '5', and O'Brien becomes
		/// 'O''Brien' because single quotes are doubled.
		/// </summary>
		public static string ToSqlString(object value)
		{
			string result;
			if (value == null || value == DBNull.Value)
			{
				result = "NULL";
			}
			else
			{
				// A date is written in the text form the DAL stores dates in, so it compares with them.
				string escaped = (value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) : value.ToString()).Replace("'", "''");
				result = "'" + escaped + "'";
			}
			return result;
		}

		/// <summary>
		/// Writes numeric types without quotes so that comparisons stay numeric, using the
		/// invariant culture so 1.5 prints as 1.5 rather than 1,5. Any other value goes through
		/// ToSqlString.
		/// </summary>
		private static string ToSqlLiteral(object value)
		{
			if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal)
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return MyTools.ToSqlString(value);
		}

		/// <summary>
		/// Appends " WHERE " and the conditions to sql, adding one parameter per bound value.
		/// Nothing is appended when the list is null or empty.
		/// </summary>
		public static void GetWhere(List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "WHERE");
		}

		/// <summary>
		/// Same as GetWhere, but the conditions start with "and", so they can extend a WHERE clause
		/// the caller has already written.
		/// </summary>
		public static void GetWhereWithAndPrefix(List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "and");
		}

		/// <summary>
		/// tablename qualifies every column, unless a condition sets its own TableName.
		/// </summary>
		public static void GetWhere(string tablename, List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, tablename, where, ref sql, ref parameters, "WHERE");
		}

		/// <summary>
		/// Appends one condition to sql. The tag suffix makes parameter names unique across
		/// conditions. Signs not listed in the switch append nothing.
		/// </summary>
		private static void getWhere(string tag, string tablename, RENNOTIA.Model.SqlWhere where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			if (where != null)
			{
				// An empty prefix leaves the column unqualified; otherwise it becomes e.g.
				// "[User].".
				string columnPrefix = string.IsNullOrEmpty(tablename) ? string.Empty : ("[" + tablename + "].");
				switch (where.Search)
				{
				case RENNOTIA.Model.SearchSign.EQUAL:
				case RENNOTIA.Model.SearchSign.Equality:
				case RENNOTIA.Model.SearchSign.EQ:
				case RENNOTIA.Model.SearchSign.Accurate:
				case RENNOTIA.Model.SearchSign.等于:
				case RENNOTIA.Model.SearchSign.Equal:
					// For an array value only its first element is bound, and an empty array is
					// treated like null. The cast expects an object[].
					if (where.Value != null && where.Value.GetType().IsArray)
					{
						object[] equalValues = (object[])where.Value;
						if (equalValues == null || equalValues.Length == 0)
						{
							sql.Append(columnPrefix + where.ColumnName + " is NULL ");
						}
						else
						{
							// The parameter name is column plus tag. For example, the first
							// condition on Name gives "Name = @Name_0 " with parameter Name_0.
							sql.Append(columnPrefix + where.ColumnName + " = @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = equalValues[0]
							});
						}
					}
					else
					{
						// ToSqlString returns NULL only for null or DBNull, so those values become
						// "is NULL" instead of a bound parameter.
						string sqlValue = MyTools.ToSqlString(where.Value);
						if (sqlValue == "NULL")
						{
							sql.Append(columnPrefix + where.ColumnName + " is NULL ");
						}
						else
						{
							sql.Append(columnPrefix + where.ColumnName + " = @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = where.Value
							});
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.Unequal:
				case RENNOTIA.Model.SearchSign.UnEqual:
				case RENNOTIA.Model.SearchSign.NoEqual:
				case RENNOTIA.Model.SearchSign.NotEquals:
				case RENNOTIA.Model.SearchSign.EqualNot:
				case RENNOTIA.Model.SearchSign.NotEQ:
				case RENNOTIA.Model.SearchSign.NotEqualTo:
				case RENNOTIA.Model.SearchSign.不等于:
				// Contain is grouped with the inequality signs, so it yields != rather than LIKE.
				case RENNOTIA.Model.SearchSign.Contain:
				case RENNOTIA.Model.SearchSign.NotEqual:
					if (where.Value != null && where.Value.GetType().IsArray)
					{
						object[] unequalValues = (object[])where.Value;
						if (unequalValues == null || unequalValues.Length == 0)
						{
							sql.Append(columnPrefix + where.ColumnName + " is not NULL ");
						}
						else
						{
							sql.Append(columnPrefix + where.ColumnName + "!= @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = unequalValues[0]
							});
						}
					}
					else
					{
						string sqlValue = MyTools.ToSqlString(where.Value);
						if (sqlValue == "NULL")
						{
							sql.Append(columnPrefix + where.ColumnName + " is not NULL ");
						}
						else
						{
							sql.Append(columnPrefix + where.ColumnName + " != @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = where.Value
							});
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.Contains:
				case RENNOTIA.Model.SearchSign.Include:
				case RENNOTIA.Model.SearchSign.Ciphertext:
				case RENNOTIA.Model.SearchSign.Like:
					// A null value appends nothing. Values are wrapped in % on both sides and
					// written as literals, not parameters.
					if (where.Value != null)
					{
						if (where.Value.GetType().IsArray)
						{
							object[] likeValues = (object[])where.Value;
							if (likeValues != null)
							{
								bool isFirst = true;
								// Array items are joined with OR inside parentheses. For example,
								// ["a","b"] gives "(Name like '%a%'  OR Name like '%b%' )".
								sql.Append("(");
								object[] likeItems = likeValues;
								for (int i = 0; i < likeItems.Length; i++)
								{
									object item = likeItems[i];
									if (isFirst)
									{
										sql.Append(columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										isFirst = false;
									}
									else
									{
										sql.Append(" OR " + columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
									}
								}
								sql.Append(")");
							}
						}
						else
						{
							// The condition object keeps the %-wrapped value after this call
							// returns.
							if (where.Value != null)
							{
								where.Value = string.Format("%{0}%", where.Value);
							}
							sql.Append(columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.NotContains:
				case RENNOTIA.Model.SearchSign.NotInclude:
				case RENNOTIA.Model.SearchSign.NotLike:
					if (where.Value != null)
					{
						// Array items are joined with AND and no parentheses, so every pattern
						// must fail to match.
						if (where.Value.GetType().IsArray)
						{
							object[] notLikeValues = (object[])where.Value;
							if (notLikeValues != null)
							{
								bool isFirst = true;
								object[] notLikeItems = notLikeValues;
								for (int j = 0; j < notLikeItems.Length; j++)
								{
									object item = notLikeItems[j];
									if (isFirst)
									{
										sql.Append(columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										isFirst = false;
									}
									else
									{
										sql.Append(" AND " + columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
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
							sql.Append(columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				// The value's bits XORed with the column's (SQLite has no ^): true where they differ.
				case RENNOTIA.Model.SearchSign.BitXor:
					// (a|b) - (a&b) leaves only the bits set in exactly one operand. For example,
					// column 6 (110) and value 3 (011) give 7 - 2 = 5, so the row matches.
					sql.Append("((" + columnPrefix + where.ColumnName + " | @" + where.ColumnName + tag + ") - (" + columnPrefix + where.ColumnName + " & @" + where.ColumnName + tag + ")) != 0 ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.MoreThan:
					sql.Append(columnPrefix + where.ColumnName + " > @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				// NotMoreThan emits a strict < here, and NotMoreThanOrEqual below emits <=.
				case RENNOTIA.Model.SearchSign.NotMoreThan:
					sql.Append(columnPrefix + where.ColumnName + " < @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.MoreThanOrEqual:
					sql.Append(columnPrefix + where.ColumnName + " >= @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThanOrEqual:
					sql.Append(columnPrefix + where.ColumnName + " <= @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.Between:
				{
					// Value must be an object[] of exactly two bounds; any other length appends
					// nothing.
					object[] bounds = (object[])where.Value;
					if (bounds != null && bounds.Length == 2)
					{
						// The bounds get the tag plus 1 and 2. For example, condition index 1 on
						// Age gives @Age_11 and @Age_12.
						sql.Append(columnPrefix + where.ColumnName + " BETWEEN @" + where.ColumnName + tag + "1 AND @" + where.ColumnName + tag + "2 ");
						parameters.Add(new SQLiteParameter
						{
							ParameterName = where.ColumnName + tag + "1",
							Value = bounds[0]
						});
						parameters.Add(new SQLiteParameter
						{
							ParameterName = where.ColumnName + tag + "2",
							Value = bounds[1]
						});
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.IN:
				case RENNOTIA.Model.SearchSign.EqualsIn:
				case RENNOTIA.Model.SearchSign.LargeEqual:
				case RENNOTIA.Model.SearchSign.BelongTo:
				case RENNOTIA.Model.SearchSign.In:
				{
					// ArrayList.Adapter copies any array type, such as int[], into an object[],
					// which a direct cast cannot do for value-type arrays. Value must be a
					// non-null array here.
					object[] inValues = (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (inValues != null)
					{
						StringBuilder inList = new StringBuilder();
						for (int k = 0; k < inValues.Length; k++)
						{
							// Items are quoted literals, not parameters, so [1,2] gives "IN
							// ('1','2' ) ".
							inList.Append(MyTools.ToSqlString(inValues[k])).Append(",");
						}
						if (inList.ToString().EndsWith(","))
						{
							inList.Remove(inList.Length - 1, 1);
						}
						inList.Append(" ");
						sql.Append(columnPrefix).Append(where.ColumnName).Append(" IN (").Append(inList.ToString()).Append(") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.NotIn2:
				case RENNOTIA.Model.SearchSign.EqualsNotIn:
				case RENNOTIA.Model.SearchSign.NotLargeEqual:
				case RENNOTIA.Model.SearchSign.NotIn:
				{
					// A null value skips the clause here, unlike the IN case above.
					object[] notInValues = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (notInValues != null)
					{
						StringBuilder notInList = new StringBuilder();
						for (int l = 0; l < notInValues.Length; l++)
						{
							notInList.Append(MyTools.ToSqlString(notInValues[l]) + ",");
						}
						if (notInList.ToString().EndsWith(","))
						{
							notInList.Remove(notInList.Length - 1, 1);
						}
						notInList.Append(" ");
						sql.Append(columnPrefix + where.ColumnName + " NOT IN (" + notInList.ToString() + ") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.Expression:
					// A group whose own column and value are ignored; its child conditions are
					// rendered inside parentheses.
					if (where.Wheres != null && where.Wheres.Count != 0)
					{
						sql.Append(" (");
						// The empty prefix adds no keyword, and the children carry this
						// condition's tag. For example, group _2 gives children _2_0, _2_1, and so
						// on.
						MyTools.getWhere(tag, tablename, where.Wheres, ref sql, ref parameters, string.Empty);
						sql.Append(") ");
					}
					break;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Builds a literal-only filter string with no parameters. The first condition keeps its "
		/// Where " prefix, and each later one replaces it with AND or OR from its own Connection. A
		/// null list gives an empty string.
		/// </summary>
		public static string GetWheres(List<RENNOTIA.Model.SqlWhere> wheres)
		{
			bool isFirst = true;
			string result;
			if (wheres == null)
			{
				result = string.Empty;
			}
			else
			{
				string wheresText = string.Empty;
				foreach (RENNOTIA.Model.SqlWhere condition in wheres)
				{
					if (isFirst)
					{
						isFirst = false;
						wheresText += MyTools.GetWhere(condition);
					}
					else
					{
						// Any Connection other than And is treated as OR.
						string connector = condition.Connection == RENNOTIA.Model.ConnectionSign.And ? " AND " : " OR ";
						string where = MyTools.GetWhere(condition);
						if (!string.IsNullOrEmpty(where))
						{
							// Strips the 7-character " Where " that GetWhere puts in front of
							// every result, so only the first keeps the keyword.
							wheresText = wheresText + connector + where.Substring(" Where ".Length);
						}
					}
				}
				result = wheresText;
			}
			return result;
		}

		/// <summary>
		/// Returns " Where " followed by one condition, with values written inline instead of
		/// bound. Signs not in this switch, such as BitXor or Expression, leave only " Where ". A
		/// null condition returns an empty string.
		/// </summary>
		public static string GetWhere(RENNOTIA.Model.SqlWhere where)
		{
			string result;
			if (where == null)
			{
				result = string.Empty;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				// The column prefix comes only from the condition's own TableName.
				string columnPrefix = string.IsNullOrEmpty(where.TableName) ? string.Empty : ("[" + where.TableName + "].");
				switch (where.Search)
				{
				case RENNOTIA.Model.SearchSign.EQUAL:
				case RENNOTIA.Model.SearchSign.Equality:
				case RENNOTIA.Model.SearchSign.EQ:
				case RENNOTIA.Model.SearchSign.Accurate:
				case RENNOTIA.Model.SearchSign.等于:
				case RENNOTIA.Model.SearchSign.Equal:
					if (where.Value != null && where.Value.GetType().IsArray)
					{
						object[] equalValues = (object[])where.Value;
						if (equalValues == null || equalValues.Length == 0)
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " is NULL ");
						}
						else
						{
							// Only the first array element is used, and numbers stay unquoted
							// through ToSqlLiteral.
							stringBuilder.Append(columnPrefix + where.ColumnName + " = " + MyTools.ToSqlLiteral(equalValues[0]) + " ");
						}
					}
					else
					{
						// Scalar values are always quoted here, so a number compares as text, e.g.
						// = '5'.
						string sqlValue = MyTools.ToSqlString(where.Value);
						if (sqlValue == "NULL")
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " is NULL ");
						}
						else
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " = " + sqlValue + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.Unequal:
				case RENNOTIA.Model.SearchSign.UnEqual:
				case RENNOTIA.Model.SearchSign.NoEqual:
				case RENNOTIA.Model.SearchSign.NotEquals:
				case RENNOTIA.Model.SearchSign.EqualNot:
				case RENNOTIA.Model.SearchSign.NotEQ:
				case RENNOTIA.Model.SearchSign.NotEqualTo:
				case RENNOTIA.Model.SearchSign.不等于:
				case RENNOTIA.Model.SearchSign.Contain:
				case RENNOTIA.Model.SearchSign.NotEqual:
					if (where.Value != null && where.Value.GetType().IsArray)
					{
						object[] unequalValues = (object[])where.Value;
						if (unequalValues == null || unequalValues.Length == 0)
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " is not NULL ");
						}
						else
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + "!= " + MyTools.ToSqlLiteral(unequalValues[0]) + " ");
						}
					}
					else
					{
						string sqlValue = MyTools.ToSqlString(where.Value);
						if (sqlValue == "NULL")
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " is not NULL ");
						}
						else
						{
							stringBuilder.Append(columnPrefix + where.ColumnName + " != " + sqlValue + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.Contains:
				case RENNOTIA.Model.SearchSign.Include:
				case RENNOTIA.Model.SearchSign.Ciphertext:
				case RENNOTIA.Model.SearchSign.Like:
					if (where.Value != null)
					{
						if (where.Value.GetType().IsArray)
						{
							object[] likeValues = (object[])where.Value;
							if (likeValues != null)
							{
								bool isFirst = true;
								stringBuilder.Append("(");
								object[] likeItems = likeValues;
								for (int i = 0; i < likeItems.Length; i++)
								{
									object item = likeItems[i];
									if (isFirst)
									{
										stringBuilder.Append(columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										isFirst = false;
									}
									else
									{
										stringBuilder.Append(" OR " + columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
									}
								}
								stringBuilder.Append(")");
							}
						}
						else
						{
							// As in the parameterised version, the condition keeps the %-wrapped
							// value afterwards.
							if (where.Value != null)
							{
								where.Value = string.Format("%{0}%", where.Value);
							}
							stringBuilder.Append(columnPrefix + where.ColumnName + " like " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.NotContains:
				case RENNOTIA.Model.SearchSign.NotInclude:
				case RENNOTIA.Model.SearchSign.NotLike:
					if (where.Value != null)
					{
						if (where.Value.GetType().IsArray)
						{
							object[] notLikeValues = (object[])where.Value;
							if (notLikeValues != null)
							{
								bool isFirst = true;
								object[] notLikeItems = notLikeValues;
								for (int j = 0; j < notLikeItems.Length; j++)
								{
									object item = notLikeItems[j];
									if (isFirst)
									{
										stringBuilder.Append(columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										isFirst = false;
									}
									else
									{
										stringBuilder.Append(" AND " + columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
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
							stringBuilder.Append(columnPrefix + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.MoreThan:
					// These comparisons use ToSqlLiteral, so numeric values stay unquoted.
					stringBuilder.Append(columnPrefix + where.ColumnName + " > " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThan:
					stringBuilder.Append(columnPrefix + where.ColumnName + " < " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.MoreThanOrEqual:
					stringBuilder.Append(columnPrefix + where.ColumnName + " >= " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThanOrEqual:
					stringBuilder.Append(columnPrefix + where.ColumnName + " <= " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.Between:
				{
					// Value must be an object[] of two bounds; any other length leaves the body
					// empty.
					object[] bounds = (object[])where.Value;
					if (bounds != null && bounds.Length == 2)
					{
						stringBuilder.Append(columnPrefix + where.ColumnName + " BETWEEN  " + MyTools.ToSqlLiteral(bounds[0]) + "  AND  " + MyTools.ToSqlLiteral(bounds[1]));
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.IN:
				case RENNOTIA.Model.SearchSign.EqualsIn:
				case RENNOTIA.Model.SearchSign.LargeEqual:
				case RENNOTIA.Model.SearchSign.BelongTo:
				case RENNOTIA.Model.SearchSign.In:
				{
					// Converts any array type to object[] for quoting; a null value skips the
					// clause.
					object[] inValues = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (inValues != null)
					{
						StringBuilder inList = new StringBuilder();
						for (int k = 0; k < inValues.Length; k++)
						{
							inList.Append(MyTools.ToSqlString(inValues[k]) + ",");
						}
						if (inList.ToString().EndsWith(","))
						{
							inList.Remove(inList.Length - 1, 1);
						}
						inList.Append(" ");
						stringBuilder.Append(columnPrefix + where.ColumnName + " IN (" + inList.ToString() + ") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.NotIn2:
				case RENNOTIA.Model.SearchSign.EqualsNotIn:
				case RENNOTIA.Model.SearchSign.NotLargeEqual:
				case RENNOTIA.Model.SearchSign.NotIn:
				{
					object[] notInValues = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (notInValues != null)
					{
						StringBuilder notInList = new StringBuilder();
						for (int l = 0; l < notInValues.Length; l++)
						{
							notInList.Append(MyTools.ToSqlString(notInValues[l]) + ",");
						}
						if (notInList.ToString().EndsWith(","))
						{
							notInList.Remove(notInList.Length - 1, 1);
						}
						notInList.Append(" ");
						stringBuilder.Append(columnPrefix + where.ColumnName + " NOT IN (" + notInList.ToString() + ") ");
					}
					break;
				}
				}
				result = " Where " + stringBuilder.ToString();
			}
			return result;
		}

		/// <summary>
		/// Writes the prefix, then each condition in turn, with a table name and a unique tag for
		/// each.
		/// </summary>
		private static void getWhere(string tag, string tablename, List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters, string prefix)
		{
			if (where != null && where.Count != 0)
			{
				sql.Append(prefix + " ");
				for (int i = 0; i < where.Count; i++)
				{
					if (i > 0)
					{
						// The enum name of the Connection, such as And, is written as the SQL
						// keyword. The first condition's Connection is never written.
						sql.Append(where[i].Connection + " ");
					}
					// A condition's own TableName overrides the table passed in by the caller.
					string conditionTable = tablename;
					if (!string.IsNullOrEmpty(where[i].TableName))
					{
						conditionTable = where[i].TableName;
					}
					// Index i gives this condition the tag _i, which keeps parameter names apart
					// when two conditions use the same column.
					MyTools.getWhere(tag + "_" + i, conditionTable, where[i], ref sql, ref parameters);
					// COLLATE NOCASE goes directly after the condition text, so it applies to the
					// last operand SQLite parses there.
					if (!where[i].CaseSensitive)
					{
						sql.Append(" COLLATE NOCASE ");
					}
				}
			}
		}

		/// <summary>
		/// Builds SELECT columns FROM table, adds the parameterised filter, and then optionally
		/// adds a column IN (sub-select) test. The sub-select is built by recursion into the same
		/// ps list.
		/// </summary>
		public static string GetSelect(RENNOTIA.Model.SqlSelect select, ref List<SQLiteParameter> ps)
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder childSelectSql = new StringBuilder();
			stringBuilder.Append("SELECT ");
			// Columns are joined as given; with none, * is selected.
			if (select.Columns != null && select.Columns.Length != 0)
			{
				string[] columns = select.Columns;
				for (int i = 0; i < columns.Length; i++)
				{
					string column = columns[i];
					stringBuilder.Append(column + ",");
				}
				if (stringBuilder.ToString().EndsWith(","))
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
				}
			}
			else
			{
				stringBuilder.Append("*");
			}
			stringBuilder.Append(" FROM " + select.TabName + " ");
			if (select.Where != null)
			{
				// Where and its Wheres are flattened into one top-level list. The children are
				// joined by their own connections rather than being grouped.
				List<RENNOTIA.Model.SqlWhere> wheres = new List<RENNOTIA.Model.SqlWhere>();
				wheres.Add(select.Where);
				if (select.Where.Wheres != null)
				{
					wheres.AddRange(select.Where.Wheres);
				}
				MyTools.GetWhere(wheres, ref stringBuilder, ref ps);
			}
			if (select.ChildSelect != null)
			{
				// Only SearchSign.In produces IN; every other value, including the other IN
				// aliases, produces NOT IN.
				string inOperator = (select.Search != RENNOTIA.Model.SearchSign.In) ? " NOT IN" : " IN";
				// The test opens with "and" when a WHERE clause was already written, and with
				// "where" otherwise.
				childSelectSql.Append(((select.Where != null) ? "  and " : "  where ") + string.Join(",", select.ChildSelect.Columns) + inOperator + " (");
				childSelectSql.Append(MyTools.GetSelect(select.ChildSelect, ref ps));
				childSelectSql.Append(")");
			}
			return stringBuilder.ToString() + childSelectSql.ToString();
		}

		/// <summary>
		/// Returns " limit StartLine,EndLine", or an empty string when limit is null or both
		/// numbers are 0. SQLite reads "LIMIT a,b" as offset a and then at most b rows. For
		/// example, StartLine 20 and EndLine 10 skip 20 rows and return up to 10.
		/// </summary>
		public static string LimitToString(RENNOTIA.Model.SqlLimit limit)
		{
			string result;
			if (limit == null)
			{
				result = string.Empty;
			}
			else if (limit.StartLine == 0 && limit.EndLine == 0)
			{
				result = string.Empty;
			}
			else
			{
				result = string.Concat(new object[]
				{
					" limit ",
					limit.StartLine,
					",",
					limit.EndLine
				});
			}
			return result;
		}

		/// <summary>
		/// Joins the column names into " GROUP BY a,b". A null group or a null or empty name array
		/// gives an empty string.
		/// </summary>
		public static string GroupToString(RENNOTIA.Model.SqlGroup group)
		{
			string result;
			if (group == null || group.ColumnName == null || group.ColumnName.Length == 0)
			{
				result = string.Empty;
			}
			else
			{
				result = " GROUP BY " + string.Join(",", group.ColumnName);
			}
			return result;
		}
	}
}
