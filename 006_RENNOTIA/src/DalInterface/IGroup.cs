/*
 * Data-access contract for MGroup records scoped by a DBKey. Reads use SqlWhere, sort, group and
 * limit objects and return lists, BindingLists or DataTables. Some overloads also filter by a
 * gname string or select EKeyWord columns. Further members cover validation, grouped counts, raw
 * SQL and upload selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using RENNOTIA.Model;

namespace RENNOTIA.DalInterface
{
	
	public interface IGroup
	{
		List<MGroup> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EGroup[] columns);
		BindingList<MGroup> GetBindingList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EGroup[] columns);
		DataTable GetTable(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EGroup[] columns);
        /// <summary>
        /// Adds a gname string before the columns. Because of that, all preceding arguments lose
        /// their defaults and must be passed.
        /// </summary>
        DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit,string gname , params EGroup[] columns);
        /// <summary>
        /// Selects EKeyWord columns, not EGroup columns, even though it sits on the group
        /// interface.
        /// </summary>
        DataTable GetTableALL(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EKeyWord[] columns);
        DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, string gname, params EKeyWord[] columns);

        /// <summary>
        /// Takes the column as a string and returns an untyped object.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
		void Insert(DBKey key, List<MGroup> list, AsyncCallback InsertAsyncCallbackEvent = null);
		/// <summary>
		/// needUpdateTagCount defaults to true, so callers must pass false explicitly to opt out of
		/// the tag-count update.
		/// </summary>
		void Update(DBKey key, List<MGroup> list, AsyncCallback UpdateAsyncCallbackEvnet = null ,bool needUpdateTagCount=true );
		void Delete(DBKey key,List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
		/// <summary>
		/// 查询指定planuuids 按指定columns列分组后的行数量
		/// </summary>
		Dictionary<string, int> GetCountGroupByColumn(DBKey key, EGroup column, List<SqlWhere> wheres = null);
        /// <param name="planuuids">计划UUID列表</param>
        /// <param name="aRepTags">限定只能这些不为空，若为空，则表示不限定</param>
        /// <param name="bRepTags">限定只能这些不为NULL，若为空，则表示不限定</param>
        /// <param name="columns">要检验的列</param>
        void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns);
		/// <summary>
		/// Runs the given SQL string and returns nothing.
		/// </summary>
		void ExecuteNonQuery(DBKey key, string sqlString);

		/// <summary>
		/// Runs caller-supplied SQL and maps the rows to MGroup records.
		/// </summary>
		List<MGroup> ExecuteQueryGroup(DBKey key, string sql);

        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);

        /// <summary>
        /// Returns the distinct int values of one EGroup column for the given group uuids.
        /// </summary>
        HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> groupUuids, EGroup column);

        /// <summary>
        /// The filter is optional and defaults to null.
        /// </summary>
        List<string> GetDistinctPlanUuids(DBKey key, List<SqlWhere> wheres = null);

        /// <summary>
        /// Takes only plan uuids, with no device type.
        /// </summary>
        List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids);

		/// <summary>
		/// Takes plan uuids, a list of group uuids to leave out, and an int tag, and returns group
		/// uuids.
		/// </summary>
		List<string> GetuploadGroupUUid(DBKey key, List<string> planuuids, List<string> notGroupuuids, int tag);
	}
}
