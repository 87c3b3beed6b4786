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
		private static object lockGuid = new object();

		public static string NewGuid()
		{
			lock (MyTools.lockGuid)
			{
				return Guid.NewGuid().ToString().Replace("-", "");
			}
		}

		public static string SortToString(string tablename, RENNOTIA.Model.SqlSort sort)
		{
			string result;
			if (sort == null)
			{
				result = string.Empty;
			}
			else
			{
				string ch = " COLLATE PinYin ";
				string text = string.Empty;
				if (string.IsNullOrEmpty(tablename))
				{
					text = sort.ColumnName + ch + sort.Order;
				}
				else
				{
					text = string.Concat(new object[]
					{
						"[",
						tablename,
						"].",
						sort.ColumnName,
						ch,
						sort.Order
					});
				}
				result = text;
			}
			return result;
		}

		public static string SortToString(List<RENNOTIA.Model.SqlSort> sorts)
		{
			return MyTools.SortToString(string.Empty, sorts);
		}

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
				foreach (RENNOTIA.Model.SqlSort current in sorts)
				{
					stringBuilder.Append(MyTools.SortToString(tablename, current) + ",");
				}
				if (stringBuilder.ToString().EndsWith(","))
				{
					stringBuilder.Remove(stringBuilder.Length - 1, 1);
				}
				stringBuilder.Append(" ");
				result = stringBuilder.ToString();
			}
			return result;
		}

		public static string ToSqlString(object value)
		{
			string result;
			if (value == null || value == DBNull.Value)
			{
				result = "NULL";
			}
			else
			{
				string text = value.ToString().Replace("'", "''");
				result = "'" + text + "'";
			}
			return result;
		}

		private static string ToSqlLiteral(object value)
		{
			if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal)
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return MyTools.ToSqlString(value);
		}

		public static void GetWhere(List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "WHERE");
		}

		public static void GetWhereWithAndPrefix(List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, string.Empty, where, ref sql, ref parameters, "and");
		}

		public static void GetWhere(string tablename, List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			MyTools.getWhere(string.Empty, tablename, where, ref sql, ref parameters, "WHERE");
		}

		private static void getWhere(string tag, string tablename, RENNOTIA.Model.SqlWhere where, ref StringBuilder sql, ref List<SQLiteParameter> parameters)
		{
			if (where != null)
			{
				string str = string.IsNullOrEmpty(tablename) ? string.Empty : ("[" + tablename + "].");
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
						object[] array = (object[])where.Value;
						if (array == null || array.Length == 0)
						{
							sql.Append(str + where.ColumnName + " is NULL ");
						}
						else
						{
							sql.Append(str + where.ColumnName + " = @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = array[0]
							});
						}
					}
					else
					{
						string text = MyTools.ToSqlString(where.Value);
						if (text == "NULL")
						{
							sql.Append(str + where.ColumnName + " is NULL ");
						}
						else
						{
							sql.Append(str + where.ColumnName + " = @" + where.ColumnName + tag + " ");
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
				case RENNOTIA.Model.SearchSign.Contain:
				case RENNOTIA.Model.SearchSign.NotEqual:
					if (where.Value != null && where.Value.GetType().IsArray)
					{
						object[] array2 = (object[])where.Value;
						if (array2 == null || array2.Length == 0)
						{
							sql.Append(str + where.ColumnName + " is not NULL ");
						}
						else
						{
							sql.Append(str + where.ColumnName + "!= @" + where.ColumnName + tag + " ");
							parameters.Add(new SQLiteParameter
							{
								ParameterName = where.ColumnName + tag,
								Value = array2[0]
							});
						}
					}
					else
					{
						string text = MyTools.ToSqlString(where.Value);
						if (text == "NULL")
						{
							sql.Append(str + where.ColumnName + " is not NULL ");
						}
						else
						{
							sql.Append(str + where.ColumnName + " != @" + where.ColumnName + tag + " ");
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
					if (where.Value != null)
					{
						if (where.Value.GetType().IsArray)
						{
							object[] array3 = (object[])where.Value;
							if (array3 != null)
							{
								bool flag = true;
								sql.Append("(");
								object[] array4 = array3;
								for (int i = 0; i < array4.Length; i++)
								{
									object item = array4[i];
									if (flag)
									{
										sql.Append(str + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										flag = false;
									}
									else
									{
										sql.Append(" OR " + str + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
									}
								}
								sql.Append(")");
							}
						}
						else
						{
							if (where.Value != null)
							{
								where.Value = string.Format("%{0}%", where.Value);
							}
							sql.Append(str + where.ColumnName + " like " + MyTools.ToSqlString(where.Value) + " ");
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
							object[] array5 = (object[])where.Value;
							if (array5 != null)
							{
								bool flag2 = true;
								object[] array6 = array5;
								for (int j = 0; j < array6.Length; j++)
								{
									object item = array6[j];
									if (flag2)
									{
										sql.Append(str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										flag2 = false;
									}
									else
									{
										sql.Append(" AND " + str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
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
							sql.Append(str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				// The value's bits XORed with the column's (SQLite has no ^): true where they differ.
				case RENNOTIA.Model.SearchSign.BitXor:
					sql.Append("((" + str + where.ColumnName + " | @" + where.ColumnName + tag + ") - (" + str + where.ColumnName + " & @" + where.ColumnName + tag + ")) != 0 ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.MoreThan:
					sql.Append(str + where.ColumnName + " > @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThan:
					sql.Append(str + where.ColumnName + " < @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.MoreThanOrEqual:
					sql.Append(str + where.ColumnName + " >= @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThanOrEqual:
					sql.Append(str + where.ColumnName + " <= @" + where.ColumnName + tag + " ");
					parameters.Add(new SQLiteParameter
					{
						ParameterName = where.ColumnName + tag,
						Value = where.Value
					});
					break;
				case RENNOTIA.Model.SearchSign.Between:
				{
					object[] array7 = (object[])where.Value;
					if (array7 != null && array7.Length == 2)
					{
						sql.Append(str + where.ColumnName + " BETWEEN @" + where.ColumnName + tag + "1 AND @" + where.ColumnName + tag + "2 ");
						parameters.Add(new SQLiteParameter
						{
							ParameterName = where.ColumnName + tag + "1",
							Value = array7[0]
						});
						parameters.Add(new SQLiteParameter
						{
							ParameterName = where.ColumnName + tag + "2",
							Value = array7[1]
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
					object[] array8 = (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (array8 != null)
					{
						StringBuilder stringBuilder = new StringBuilder();
						for (int k = 0; k < array8.Length; k++)
						{
							stringBuilder.Append(MyTools.ToSqlString(array8[k])).Append(",");
						}
						if (stringBuilder.ToString().EndsWith(","))
						{
							stringBuilder.Remove(stringBuilder.Length - 1, 1);
						}
						stringBuilder.Append(" ");
						sql.Append(str).Append(where.ColumnName).Append(" IN (").Append(stringBuilder.ToString()).Append(") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.NotIn2:
				case RENNOTIA.Model.SearchSign.EqualsNotIn:
				case RENNOTIA.Model.SearchSign.NotLargeEqual:
				case RENNOTIA.Model.SearchSign.NotIn:
				{
					object[] array9 = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (array9 != null)
					{
						StringBuilder stringBuilder2 = new StringBuilder();
						for (int l = 0; l < array9.Length; l++)
						{
							stringBuilder2.Append(MyTools.ToSqlString(array9[l]) + ",");
						}
						if (stringBuilder2.ToString().EndsWith(","))
						{
							stringBuilder2.Remove(stringBuilder2.Length - 1, 1);
						}
						stringBuilder2.Append(" ");
						sql.Append(str + where.ColumnName + " NOT IN (" + stringBuilder2.ToString() + ") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.Expression:
					if (where.Wheres != null && where.Wheres.Count != 0)
					{
						sql.Append(" (");
						MyTools.getWhere(tag, tablename, where.Wheres, ref sql, ref parameters, string.Empty);
						sql.Append(") ");
					}
					break;
				default:
					return;
				}
			}
		}

		public static string GetWheres(List<RENNOTIA.Model.SqlWhere> wheres)
		{
			bool flag = true;
			string result;
			if (wheres == null)
			{
				result = string.Empty;
			}
			else
			{
				string text = string.Empty;
				foreach (RENNOTIA.Model.SqlWhere current in wheres)
				{
					if (flag)
					{
						flag = false;
						text += MyTools.GetWhere(current);
					}
					else
					{
						string str = current.Connection == RENNOTIA.Model.ConnectionSign.And ? " AND " : " OR ";
						string where = MyTools.GetWhere(current);
						if (!string.IsNullOrEmpty(where))
						{
							text = text + str + where.Substring(" Where ".Length);
						}
					}
				}
				result = text;
			}
			return result;
		}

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
				string str = string.IsNullOrEmpty(where.TableName) ? string.Empty : ("[" + where.TableName + "].");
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
						object[] array = (object[])where.Value;
						if (array == null || array.Length == 0)
						{
							stringBuilder.Append(str + where.ColumnName + " is NULL ");
						}
						else
						{
							stringBuilder.Append(str + where.ColumnName + " = " + MyTools.ToSqlLiteral(array[0]) + " ");
						}
					}
					else
					{
						string text = MyTools.ToSqlString(where.Value);
						if (text == "NULL")
						{
							stringBuilder.Append(str + where.ColumnName + " is NULL ");
						}
						else
						{
							stringBuilder.Append(str + where.ColumnName + " = " + text + " ");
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
						object[] array2 = (object[])where.Value;
						if (array2 == null || array2.Length == 0)
						{
							stringBuilder.Append(str + where.ColumnName + " is not NULL ");
						}
						else
						{
							stringBuilder.Append(str + where.ColumnName + "!= " + MyTools.ToSqlLiteral(array2[0]) + " ");
						}
					}
					else
					{
						string text2 = MyTools.ToSqlString(where.Value);
						if (text2 == "NULL")
						{
							stringBuilder.Append(str + where.ColumnName + " is not NULL ");
						}
						else
						{
							stringBuilder.Append(str + where.ColumnName + " != " + text2 + " ");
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
							object[] array3 = (object[])where.Value;
							if (array3 != null)
							{
								bool flag = true;
								stringBuilder.Append("(");
								object[] array4 = array3;
								for (int i = 0; i < array4.Length; i++)
								{
									object item = array4[i];
									if (flag)
									{
										stringBuilder.Append(str + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										flag = false;
									}
									else
									{
										stringBuilder.Append(" OR " + str + where.ColumnName + " like " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
									}
								}
								stringBuilder.Append(")");
							}
						}
						else
						{
							if (where.Value != null)
							{
								where.Value = string.Format("%{0}%", where.Value);
							}
							stringBuilder.Append(str + where.ColumnName + " like " + MyTools.ToSqlString(where.Value) + " ");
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
							object[] array4 = (object[])where.Value;
							if (array4 != null)
							{
								bool flag2 = true;
								object[] array5 = array4;
								for (int j = 0; j < array5.Length; j++)
								{
									object item = array5[j];
									if (flag2)
									{
										stringBuilder.Append(str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
										flag2 = false;
									}
									else
									{
										stringBuilder.Append(" AND " + str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(string.Format("%{0}%", item)) + " ");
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
							stringBuilder.Append(str + where.ColumnName + " NOT LIKE " + MyTools.ToSqlString(where.Value) + " ");
						}
					}
					break;
				case RENNOTIA.Model.SearchSign.MoreThan:
					stringBuilder.Append(str + where.ColumnName + " > " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThan:
					stringBuilder.Append(str + where.ColumnName + " < " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.MoreThanOrEqual:
					stringBuilder.Append(str + where.ColumnName + " >= " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.NotMoreThanOrEqual:
					stringBuilder.Append(str + where.ColumnName + " <= " + MyTools.ToSqlLiteral(where.Value) + " ");
					break;
				case RENNOTIA.Model.SearchSign.Between:
				{
					object[] array6 = (object[])where.Value;
					if (array6 != null && array6.Length == 2)
					{
						stringBuilder.Append(str + where.ColumnName + " BETWEEN  " + MyTools.ToSqlLiteral(array6[0]) + "  AND  " + MyTools.ToSqlLiteral(array6[1]));
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.IN:
				case RENNOTIA.Model.SearchSign.EqualsIn:
				case RENNOTIA.Model.SearchSign.LargeEqual:
				case RENNOTIA.Model.SearchSign.BelongTo:
				case RENNOTIA.Model.SearchSign.In:
				{
					object[] array7 = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (array7 != null)
					{
						StringBuilder stringBuilder2 = new StringBuilder();
						for (int k = 0; k < array7.Length; k++)
						{
							stringBuilder2.Append(MyTools.ToSqlString(array7[k]) + ",");
						}
						if (stringBuilder2.ToString().EndsWith(","))
						{
							stringBuilder2.Remove(stringBuilder2.Length - 1, 1);
						}
						stringBuilder2.Append(" ");
						stringBuilder.Append(str + where.ColumnName + " IN (" + stringBuilder2.ToString() + ") ");
					}
					break;
				}
				case RENNOTIA.Model.SearchSign.NotIn2:
				case RENNOTIA.Model.SearchSign.EqualsNotIn:
				case RENNOTIA.Model.SearchSign.NotLargeEqual:
				case RENNOTIA.Model.SearchSign.NotIn:
				{
					object[] array8 = (where.Value == null) ? null : (object[])ArrayList.Adapter((Array)where.Value).ToArray(typeof(object));
					if (array8 != null)
					{
						StringBuilder stringBuilder3 = new StringBuilder();
						for (int l = 0; l < array8.Length; l++)
						{
							stringBuilder3.Append(MyTools.ToSqlString(array8[l]) + ",");
						}
						if (stringBuilder3.ToString().EndsWith(","))
						{
							stringBuilder3.Remove(stringBuilder3.Length - 1, 1);
						}
						stringBuilder3.Append(" ");
						stringBuilder.Append(str + where.ColumnName + " NOT IN (" + stringBuilder3.ToString() + ") ");
					}
					break;
				}
				}
				result = " Where " + stringBuilder.ToString();
			}
			return result;
		}

		private static void getWhere(string tag, string tablename, List<RENNOTIA.Model.SqlWhere> where, ref StringBuilder sql, ref List<SQLiteParameter> parameters, string prefix)
		{
			if (where != null && where.Count != 0)
			{
				sql.Append(prefix + " ");
				for (int i = 0; i < where.Count; i++)
				{
					if (i > 0)
					{
						sql.Append(where[i].Connection + " ");
					}
					string text = tablename;
					if (!string.IsNullOrEmpty(where[i].TableName))
					{
						text = where[i].TableName;
					}
					MyTools.getWhere(tag + "_" + i, text, where[i], ref sql, ref parameters);
					if (!where[i].CaseSensitive)
					{
						sql.Append(" COLLATE NOCASE ");
					}
				}
			}
		}

		public static string GetSelect(RENNOTIA.Model.SqlSelect select, ref List<SQLiteParameter> ps)
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			stringBuilder.Append("SELECT ");
			if (select.Columns != null && select.Columns.Length != 0)
			{
				string[] columns = select.Columns;
				for (int i = 0; i < columns.Length; i++)
				{
					string str = columns[i];
					stringBuilder.Append(str + ",");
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
				List<RENNOTIA.Model.SqlWhere> list = new List<RENNOTIA.Model.SqlWhere>();
				list.Add(select.Where);
				if (select.Where.Wheres != null)
				{
					list.AddRange(select.Where.Wheres);
				}
				MyTools.GetWhere(list, ref stringBuilder, ref ps);
			}
			if (select.ChildSelect != null)
			{
				string str2 = (select.Search != RENNOTIA.Model.SearchSign.In) ? " NOT IN" : " IN";
				stringBuilder2.Append(((select.Where != null) ? "  and " : "  where ") + string.Join(",", select.ChildSelect.Columns) + str2 + " (");
				stringBuilder2.Append(MyTools.GetSelect(select.ChildSelect, ref ps));
				stringBuilder2.Append(")");
			}
			return stringBuilder.ToString() + stringBuilder2.ToString();
		}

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

		public static string GroupToString(RENNOTIA.Model.SqlGroup group)
		{
			string result;
			if (group == null || group.ColumnName == null || group.ColumnName.Length == 0)
			{
				result = string.Empty;
			}
			else
			{
				result = "GROUP BY " + string.Join(",", group.ColumnName);
			}
			return result;
		}
	}
}
