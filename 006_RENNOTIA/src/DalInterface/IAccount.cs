/*
 * Data-access contract for MAccount records, each call scoped by a DBKey. Reads take optional
 * where, sort, group and limit objects plus a column selection, and return a List, BindingList or
 * DataTable. Writes take a list of records and an optional AsyncCallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using RENNOTIA.Model;

namespace RENNOTIA.DalInterface
{
	
	public interface IAccount
	{
		List<MAccount> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EAccount[] columns);
		BindingList<MAccount> GetBindingList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EAccount[] columns);
		DataTable GetTable(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EAccount[] columns);
		/// <summary>
		/// Takes the column to return as a plain string instead of an EAccount value, and returns
		/// the single value untyped as object.
		/// </summary>
		object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
		void Insert(DBKey key, List<MAccount> list, AsyncCallback InsertAsyncCallbackEvent = null);
		void Update(DBKey key, List<MAccount> list, AsyncCallback UpdateAsyncCallbackEvnet = null);
		/// <summary>
		/// The conditions list has no default here, so a caller must always pass one to delete.
		/// </summary>
		void Delete(DBKey key,List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
	}
}
