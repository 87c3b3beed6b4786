/*
 * Reads and writes rows of the SQLite table InputStyleBind, where each row ties a style to a plan
 * and a group by uuid and id, and carries pause and tag state. Insert, Update and Delete each run
 * inside a transaction on the connection for the DBKey. They report progress through an
 * AsyncCallback wrapping a result with State, Totality and CurrentNumber. After committing, they
 * pass the affected group uuids to DOther.UpdateTagCountV2; Delete collects them first through
 * GetDistinctGroupUuids using the same filter. The read methods build SQL with DbTools from the
 * where, sort, group and limit objects and read through ManagerSqlite readers. GetTabllAll merges
 * GetList's rows with a joined detail query into a DataTable.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.ColumnName;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
#endregion

namespace RENNOTIA.DalSqlite.Interface
{
	/// <summary>
	/// DInputStyleBind
	/// </summary>
	public class DInputStyleBind : IInputStyleBind
	{
		/// <summary>
		/// 根据自定义Sql语句获取单列的列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sqlstring"></param>
		/// <returns></returns>
		public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
		{
			// The returned column defaults to Binduuid, so the caller's SQL must select a column
			// with that name or the reader lookup fails.
			return GetCustomQueryByColumnName(key, sqlstring, EInputStyleBind.Binduuid.ToString(), parameters);
		}

		/// <summary>
		/// 根据自定义Sql语句获取单列的列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sqlstring">Sql语句</param>
		/// <param name="columnName">返回列名</param>
		/// <returns></returns>
		public List<string> GetCustomQueryByColumnName(DBKey key, string sqlstring, string columnName, System.Data.SQLite.SQLiteParameter[] parameters = null)
		{
			// Each row contributes the string form of one column, in reader order. A query with no
			// rows gives an empty list, not null, and a NULL cell becomes an empty string because
			// DBNull.ToString returns String.Empty.
			List<string> values = new List<string>();
			using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
			{
				while (reader.Read())
				{
					values.Add(reader[columnName].ToString());
				}
			}
			return values;
		}

		/// <summary>
		/// 插入列表
		/// </summary>
		/// <param name="aDbkey"></param>
		/// <param name="inputStyleBindList"></param>
		/// <param name="insertAsyncCallbackEvent">
		/// insertAsyncCallbackEvent 插入回调事件
		/// （每插入5000次 事件回调时，记录完成数和总插入数）
		/// （最后一次插入，记录完成数和总插入数）
		/// </param>
		public void Insert(DBKey aDbkey, List<MInputStyleBind> inputStyleBindList, System.AsyncCallback insertAsyncCallbackEvent)
		{
			// A null or empty list returns at once, so no transaction is opened and the callback
			// is never raised.
			if (inputStyleBindList == null || inputStyleBindList.Count < 1)
			{
				return;
			}

			MyLog.DalSqlite.Print.Debug("Begin Insert InputStyleBind");
			// Totality is fixed at the list size before any row is written, so progress callbacks
			// can report CurrentNumber against it.
			InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult 
			{
				State       = MyAsyncCallbackModel.StateType.Doing,
				Totality = inputStyleBindList.Count,
			};

			// The command below is bound to this same connection so its inserts run inside the
			// transaction, and nothing is visible to other readers until Commit.
			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(aDbkey);
			using (DbTransaction transaction = connection.BeginTransaction())
			{
				bool committed = false;
				try
				{
					// Collects every distinct Groupuuid seen in the batch, so tag counts are
					// refreshed once per group after the commit instead of once per row.
					HashSet<string> euuids = new HashSet<string>();

					StringBuilder sbInsert = new StringBuilder();
					string col_Binduuid         = EInputStyleBind.Binduuid.ToString();
					string col_BindId           = EInputStyleBind.BindId.ToString();
					string col_Styleuuid        = EInputStyleBind.Styleuuid.ToString();
					string col_StyleId          = EInputStyleBind.StyleId.ToString();
					string col_Planuuid         = EInputStyleBind.Planuuid.ToString();
					string col_PlanId           = EInputStyleBind.PlanId.ToString();
					string col_Groupuuid        = EInputStyleBind.Groupuuid.ToString();
					string col_GroupId          = EInputStyleBind.GroupId.ToString();
					string col_Pause            = EInputStyleBind.Pause.ToString();
					string col_PauseTag         = EInputStyleBind.PauseTag.ToString();
					string col_PauseBackup      = EInputStyleBind.PauseBackup.ToString();
					string col_Tag              = EInputStyleBind.Tag.ToString();

					// The column list and the VALUES list must stay in the same order, with one @
					// name per column. Tag sits before Pause here, unlike the order of the
					// column-name variables above.
					sbInsert.Append("INSERT INTO [InputStyleBind] (");
					sbInsert.Append(col_Binduuid + ","                                                                );
					sbInsert.Append(col_BindId + ","                                                                  );
					sbInsert.Append(col_Styleuuid + ","                                                               );
					sbInsert.Append(col_StyleId + ","                                                                 );
					sbInsert.Append(col_Planuuid + ","                                                                );
					sbInsert.Append(col_PlanId + ","                                                                  );
					sbInsert.Append(col_Groupuuid + ","                                                               );
					sbInsert.Append(col_GroupId + ","                                                                 );
					sbInsert.Append(col_Tag + ","                                                                     );
					sbInsert.Append(col_Pause + ","                                                                   );
					sbInsert.Append(col_PauseTag + ","                                                                );
					sbInsert.Append(col_PauseBackup                                                                   );
					sbInsert.Append(") VALUES (");
					// Each placeholder is the column name prefixed with @, which matches the
					// parameter names added below without the prefix, so parameters can be looked
					// up by column name.
					sbInsert.Append("@" + col_Binduuid + ","                                                          );
					sbInsert.Append("@" + col_BindId + ","                                                            );
					sbInsert.Append("@" + col_Styleuuid + ","                                                         );
					sbInsert.Append("@" + col_StyleId + ","                                                           );
					sbInsert.Append("@" + col_Planuuid + ","                                                          );
					sbInsert.Append("@" + col_PlanId + ","                                                            );
					sbInsert.Append("@" + col_Groupuuid + ","                                                         );
					sbInsert.Append("@" + col_GroupId + ","                                                           );
					sbInsert.Append("@" + col_Tag + ","                                                               );
					sbInsert.Append("@" + col_Pause + ","                                                             );
					sbInsert.Append("@" + col_PauseTag + ","                                                          );
					sbInsert.Append("@" + col_PauseBackup                                                             );
					sbInsert.Append(");"                                                                          );

					using (SQLiteCommand command = new SQLiteCommand())
					{
						command.Connection = connection;
						command.CommandText = sbInsert.ToString();
						// One parameter per placeholder is created once, with no value yet. The
						// loop then only swaps values, which lets the prepared statement be reused
						// for every row.
						command.Parameters.Add(new SQLiteParameter(col_Binduuid       ));
						command.Parameters.Add(new SQLiteParameter(col_BindId         ));
						command.Parameters.Add(new SQLiteParameter(col_Styleuuid      ));
						command.Parameters.Add(new SQLiteParameter(col_StyleId        ));
						command.Parameters.Add(new SQLiteParameter(col_Planuuid       ));
					    command.Parameters.Add(new SQLiteParameter(col_PlanId));
					    command.Parameters.Add(new SQLiteParameter(col_Groupuuid));
					    command.Parameters.Add(new SQLiteParameter(col_GroupId));
					    command.Parameters.Add(new SQLiteParameter(col_Tag));
					    command.Parameters.Add(new SQLiteParameter(col_Pause));
					    command.Parameters.Add(new SQLiteParameter(col_PauseTag));
					    command.Parameters.Add(new SQLiteParameter(col_PauseBackup));

						// Preparing once before the loop means each row runs the same compiled
						// statement with new parameter values.
						command.Prepare();

						foreach (MInputStyleBind inputStyle in inputStyleBindList)
						{
							// A missing Binduuid, whether null or empty, gets a fresh uuid from
							// UUIDGenerator for this database. The generated value is written to
							// the table only; the model object keeps its empty Binduuid.
							command.Parameters[col_Binduuid       ].Value = string.IsNullOrEmpty(inputStyle.Binduuid) ? UUIDGenerator.NewUUID(aDbkey, MelrorixEnum.UUIDGeneratorType.InputStyle) : inputStyle.Binduuid;
							command.Parameters[col_BindId         ].Value = inputStyle.BindId;
							command.Parameters[col_Styleuuid      ].Value = inputStyle.Styleuuid;
							command.Parameters[col_StyleId        ].Value = inputStyle.StyleId;
							command.Parameters[col_Planuuid       ].Value = inputStyle.Planuuid;
							command.Parameters[col_PlanId         ].Value = inputStyle.PlanId;
							command.Parameters[col_Groupuuid      ].Value = inputStyle.Groupuuid;
							command.Parameters[col_GroupId        ].Value = inputStyle.GroupId;
							// Tag and PauseTag are enums stored as their integer values. GetList
							// casts them back with ToInt.
							command.Parameters[col_Tag            ].Value = ( int )inputStyle.Tag;
							command.Parameters[col_Pause          ].Value = inputStyle.Pause;
							command.Parameters[col_PauseTag       ].Value = ( int )inputStyle.PauseTag;
							command.Parameters[col_PauseBackup    ].Value = inputStyle.PauseBackup;
							command.ExecuteNonQuery();

							// 每完成5000条回调一次
							if (insertAsyncCallbackEvent != null)
							{
								// CurrentNumber only advances when a callback was given. For 12000
								// rows this fires at 5000 and 10000, and the final callback after
								// the commit reports 12000.
								if (++result.CurrentNumber % 5000 == 0)
								{
									insertAsyncCallbackEvent( new MyAsyncResult(result) );
								}
							}

                            // A null Groupuuid can be added to the set as well, so
                            // UpdateTagCountV2 may receive a null entry.
                            if (!euuids.Contains(inputStyle.Groupuuid))
                            {
                                euuids.Add(inputStyle.Groupuuid);
                            }
						}
						
					}

					// Commit comes before the tag refresh and the Compeleted callback. A failure
					// in the refresh still lands in the catch, which then reports Error even
					// though the rows are stored.
					MyLog.DalSqlite.Print.Debug("Commit Insert InputStyleBind");
					transaction.Commit();
					committed = true;
					MyLog.DalSqlite.Print.Debug("End Insert InputStyleBind");

				    // Tag counts are refreshed only after the commit, so the refresh reads the
				    // rows just inserted. If the refresh throws, the catch below skips Rollback
				    // because the transaction has already been committed.
				    if (euuids != null && euuids.Count > 0)
				    {
				        DOther.UpdateTagCountV2(aDbkey, euuids.ToList());
				    }

					// 最后一次回调
					result.State = MyAsyncCallbackModel.StateType.Compeleted;
					result.CurrentNumber = result.Totality;
					if (insertAsyncCallbackEvent != null)
					{
						insertAsyncCallbackEvent( new MyAsyncResult(result) );
					}
				}
				catch (System.Exception ex)
				{
					MyLog.DalSqlite.Print.Debug("Rollback Insert inputStyleBind", ex);
					// The committed flag keeps Rollback from being called on a transaction that
					// has already been committed.
					if (!committed)
					{
						transaction.Rollback();
					}
					result.State = MyAsyncCallbackModel.StateType.Error;

					// 异常回调
					if (insertAsyncCallbackEvent != null)
					{
						insertAsyncCallbackEvent( new MyAsyncResult(result) );
					}

					// Only an error whose message contains this text is rethrown to the caller.
					// Every other failure is reported only through the log and the Error callback,
					// so the caller returns normally.
					if (ex.Message.Contains("database or disk is full"))
					{
						throw ex;
					}
				}
			}
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <param name="DeleteAsyncCallbackEvnet"></param>
		public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
		{
			// No Totality is set for deletes, so the final CurrentNumber = Totality assignment
			// copies whatever default the result type holds.
			MyLog.DalSqlite.Print.Debug("Begin Delete InputStyleBind");
			DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
			result.State = MyAsyncCallbackModel.StateType.Doing;

			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
			// The connection object is locked for the whole transaction, so another Delete or
			// Update on the same connection waits until this one commits or rolls back.
			lock (connection)
			{
			using (DbTransaction transaction = connection.BeginTransaction())
			{
				StringBuilder sbDelete = new StringBuilder();
				List<SQLiteParameter> pDelete = new List<SQLiteParameter>();
				sbDelete.Append("DELETE FROM [InputStyleBind] ");
				// GetWhere appends the WHERE clause and its parameters. The same wheres are reused
				// in GetDistinctGroupUuids so both statements select the same rows.
				DbTools.GetWhere(wheres, ref sbDelete, ref pDelete);
				bool committed = false;

				try
				{
				    List<string> euuids = new List<string>();
                    // Group uuids must be read before the DELETE runs, because afterwards the
                    // matching rows are gone. With null wheres the list stays empty and no tag
                    // refresh happens.
                    if (wheres != null)
                    {
                        euuids = GetDistinctGroupUuids(key, wheres);
                    }

					// The DELETE goes through ManagerSqlite with the DBKey rather than through a
					// command built on the local connection object.
					ManagerSqlite.ExecuteNonQuery(key, sbDelete.ToString(), pDelete.ToArray());
					MyLog.DalSqlite.Print.Debug("Commit Delete InputStyleBind");
					transaction.Commit();
					committed = true;
					MyLog.DalSqlite.Print.Debug("End Delete InputStyleBind");

					// Success is recorded and the tag refresh runs before the callback, so a
					// listener sees Compeleted only after the group counts are updated.
					result.State = MyAsyncCallbackModel.StateType.Compeleted;
					result.CurrentNumber = result.Totality;

                    if (euuids != null && euuids.Count > 0)
                    {
                        DOther.UpdateTagCountV2(key, euuids);
                    }

					if (DeleteAsyncCallbackEvnet != null)
					{
						DeleteAsyncCallbackEvnet( new MyAsyncResult(result) );
					}
				}
				catch (System.Exception ex)
				{
					MyLog.DalSqlite.Print.Debug("Rollback Delete InputStyleBind " + sbDelete.ToString(), ex);
					// The log line includes the generated DELETE text to show which filter failed.
					// As in Insert, Rollback is skipped once Commit has succeeded.
					if (!committed)
					{
						transaction.Rollback();
					}
					result.State = MyAsyncCallbackModel.StateType.Error;
					if (DeleteAsyncCallbackEvnet != null)
					{
						DeleteAsyncCallbackEvnet( new MyAsyncResult(result) );
					}
				}
				finally
				{
					wheres = null;
				}
			}
			}
		}

		/// <summary>
		/// 获取符合条件的去重单元UUID列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <returns></returns>
		public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
		{
            // Returns an empty list when no row matches, but null when the query throws. Delete
            // checks for null before using the result.
            List<string> collection = new List<string>();
			List<SQLiteParameter> pSelect = new List<SQLiteParameter>();
			StringBuilder sbSelect = new StringBuilder();
			// DISTINCT makes each group appear once even when many bind rows belong to it.
			sbSelect.Append("select DISTINCT groupuuid from [InputStyleBind] ");
			DbTools.GetWhere(wheres, ref sbSelect, ref pSelect);

			try
			{
				using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sbSelect.ToString(), pSelect.ToArray()))
				{
					while (reader.Read())
					{
					    // The column is read as Groupuuid although the SELECT names it groupuuid,
					    // so this lookup depends on the reader matching the name without regard to
					    // case.
					    collection.Add(reader["Groupuuid"].ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				MyLog.DalSqlite.Print.Error("ExecuteScalar InputStyleBind " + sbSelect.ToString(), ex);
				// A failure is logged with the SQL text, and the null return tells the caller
				// nothing could be read. The finally block logs the end in both cases.
				return null;
			}
			finally
			{
				MyLog.DalSqlite.Print.Debug("End ExecuteScalar InputStyleBind");
			}

		    return collection;
		}

		/// <summary>
		/// 获取列表
		/// </summary>
		public List<MInputStyleBind> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
		{
			StringBuilder strSql = new StringBuilder();
			List<MInputStyleBind> inputStyleBinds = new List<MInputStyleBind>();
			List<SQLiteParameter> pSelect = new List<SQLiteParameter>();

			try
			{
				MyLog.DalSqlite.Print.Debug("Begin GetList");
				// The query clauses are appended in SQL order: WHERE with its parameters, then
				// GROUP BY, ORDER BY and LIMIT. Each DbTools helper returns text for its own
				// clause.
				strSql = new StringBuilder("SELECT * FROM [InputStyleBind] ");
				DbTools.GetWhere(wheres, ref strSql, ref pSelect);
				strSql.Append(DbTools.GroupToString(group))
				.Append(DbTools.SortToString(sorts))
				.Append(DbTools.LimitToString(limit));

				SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
				using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), pSelect.ToArray()))
				{
					// The null check lets a reader that could not be created yield an empty list
					// instead of an exception.
					while (reader != null && reader.Read())
					{
						MInputStyleBind inputStyleBind = new MInputStyleBind();
						inputStyleBind.Binduuid        = MyConvert.ToString  (reader[EInputStyleBind.Binduuid       .ToString()]);
						inputStyleBind.BindId          = MyConvert.ToLong    (reader[EInputStyleBind.BindId         .ToString()]);
						inputStyleBind.Styleuuid       = MyConvert.ToString  (reader[EInputStyleBind.Styleuuid      .ToString()]);
						inputStyleBind.StyleId         = MyConvert.ToLong    (reader[EInputStyleBind.StyleId        .ToString()]);
						inputStyleBind.Planuuid        = MyConvert.ToString  (reader[EInputStyleBind.Planuuid       .ToString()]);
						inputStyleBind.PlanId          = MyConvert.ToLong    (reader[EInputStyleBind.PlanId         .ToString()]);
						inputStyleBind.Groupuuid       = MyConvert.ToString  (reader[EInputStyleBind.Groupuuid      .ToString()]);
						inputStyleBind.GroupId         = MyConvert.ToLong    (reader[EInputStyleBind.GroupId        .ToString()]);
						inputStyleBind.Pause           = MyConvert.ToBool    (reader[EInputStyleBind.Pause          .ToString()]);
						// PauseTag and Tag come back as integers and are cast to their enums. This
						// mirrors the int casts used when writing them in Insert.
						inputStyleBind.PauseTag        = ( MelrorixEnum.ColumnState )MyConvert.ToInt (reader[EInputStyleBind.PauseTag.ToString()]);
						inputStyleBind.PauseBackup     = MyConvert.ToBool    (reader[EInputStyleBind.PauseBackup    .ToString()]);
						inputStyleBind.Tag             = ( MelrorixEnum.OnlineType )MyConvert.ToInt  (reader[EInputStyleBind.Tag            .ToString()]);
						inputStyleBinds.Add(inputStyleBind);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any error is logged and the rows read so far are returned, so a failed query
				// looks the same to the caller as a short or empty result.
				MyLog.DalSqlite.Print.Error(ex.Message);
			}
			finally
			{
				strSql = null;
			}

			return inputStyleBinds;
		}

		/// <summary>
		/// 获取列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <param name="sorts"></param>
		/// <param name="group"></param>
		/// <param name="limit"></param>
		/// <returns></returns>
		public DataTable GetTabllAll(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
		{
			// Sorting, grouping and limit are passed on to the list query, which decides the
			// rows of the table and their order.
			List<MInputStyleBind> list = this.GetList(key, wheres, sorts, group, limit);

			// The second query fetches display fields for the same filter. Its rows are later
			// matched to the GetList rows by Binduuid.
			List<SQLiteParameter> pSelect = new List<SQLiteParameter>();
			StringBuilder strSql = new StringBuilder();

			//取出PicUrl
			strSql = new StringBuilder(
				"SELECT [b].[Binduuid],[b].[BindId],[b].[Styleuuid], " +
				"[s].[MainTitle],[s].[SubTitle],[pic].[Pic],[s].[Status],[s].[AuditFailedReason],[b].[Pause],[p].[CpcPlanName],[g].[GroupName] "
				);

			// Every join is INNER, so a bind row missing its plan, group, style or picture gets no
			// detail row. Its DataTable row then keeps only the fields taken from GetList.
			strSql.Append(" FROM [InputStyleBind] AS [b]");
			strSql.Append("INNER JOIN [Plan] AS [p] ");
			strSql.Append("ON [b].[Planuuid] = [p].[Planuuid] ");
			strSql.Append("INNER JOIN [Group] AS [g] ");
			strSql.Append("ON [b].[Groupuuid] = [g].[Groupuuid] ");
			strSql.Append("INNER JOIN [InputStyle]  AS [s] ");
			strSql.Append("ON [b].[Styleuuid] = [s].[Styleuuid] ");
			strSql.Append("INNER JOIN [InputStylePic]  AS [pic] ");
			strSql.Append("ON [s].[Styleuuid] = [pic].[Styleuuid] ");
			DbTools.GetWhere(wheres, ref strSql, ref pSelect);
			// Each entry is a string array of eight fields, indexed as follows: 0 Binduuid, 1
			// Status, 2 MainTitle, 3 SubTitle, 4 AuditFailedReason, 5 CpcPlanName, 6 GroupName, 7
			// Pic.
			IList inputStyleUrlCollection = new List<string[]>();
			using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), pSelect.ToArray()))
			{
				while (reader != null && reader.Read())
				{
					// The order of indexes here must match the order read back in the merge loop
					// below, not the SELECT column order.
					string[] items = new string[8];
					items[0] = reader[EInputStyleBind.Binduuid.ToString()].ToString();
					items[1] = reader[EInputStyle.Status.ToString()].ToString();
					items[2] = reader[EInputStyle.MainTitle.ToString()].ToString();
					items[3] = reader[EInputStyle.SubTitle.ToString()].ToString();
					items[4] = reader[EInputStyle.AuditFailedReason.ToString()].ToString();
					items[5] = reader["CpcPlanName"].ToString();
					items[6] = reader["GroupName"].ToString();
					items[7] = reader[EInputStylePic.Pic.ToString()].ToString();
					inputStyleUrlCollection.Add(items);
				}
			}

			// Columns that are never assigned below, such as StyleId, ShowStyle, ShowUrl and IP,
			// stay DBNull in every row.
			DataTable dt = new DataTable();
			dt.Columns.Add(EInputStyleBind.Binduuid.ToString(), typeof(string));
			dt.Columns.Add(EInputStyleBind.BindId.ToString(), typeof(string));
			dt.Columns.Add(EInputStyleBind.Styleuuid.ToString(), typeof(string));

			dt.Columns.Add(EInputStyleBind.StyleId.ToString(), typeof(string));
			dt.Columns.Add(EInputStyle.Status.ToString(), typeof(string));
			// This column and the other literal names below, ShowStyle, BuildingName, ShowUrl,
			// MobileShowUrl, IP, PlanName and GroupName, are not filled from the query.
			dt.Columns.Add("ShowStyle", typeof(string));
			dt.Columns.Add("BuildingName", typeof(string));
			dt.Columns.Add(EInputStyle.MainTitle.ToString(), typeof(string));
			dt.Columns.Add("ShowUrl", typeof(string));
			dt.Columns.Add("MobileShowUrl", typeof(string));
			dt.Columns.Add(EInputStyle.SubTitle.ToString(), typeof(string));
			dt.Columns.Add(EInputStyleBind.Tag.ToString(), typeof(string));
			dt.Columns.Add("IP", typeof(string));
			dt.Columns.Add(EInputStyleBind.Planuuid.ToString(), typeof(DateTime));
			dt.Columns.Add(EInputStyleBind.PlanId.ToString(), typeof(DateTime));
			dt.Columns.Add(EInputStyleBind.Groupuuid.ToString(), typeof(DateTime));
			dt.Columns.Add(EInputStyleBind.GroupId.ToString(), typeof(DateTime));

			dt.Columns.Add(EInputStyleBind.Pause.ToString(), typeof(string));
			dt.Columns.Add(EInputStyleBind.PauseTag.ToString(), typeof(string));
			dt.Columns.Add(EInputStyleBind.PauseBackup.ToString(), typeof(string));
			dt.Columns.Add(EInputStyle.AuditFailedReason.ToString(), typeof(string));
			dt.Columns.Add(EInputStylePic.Pic.ToString(), typeof(string));
			dt.Columns.Add("PlanName", typeof(string));
			dt.Columns.Add("GroupName", typeof(string));

			// One DataTable row is produced per GetList result, so the sorting, grouping and limit
			// from GetList decide which rows appear and their order.
			foreach (MInputStyleBind inputStyle in list)
			{
				DataRow dr = dt.NewRow();
				dr[EInputStyleBind.Binduuid.ToString()]   = inputStyle.Binduuid;
				dr[EInputStyleBind.BindId.ToString()]     = inputStyle.BindId;
				dr[EInputStyleBind.Styleuuid.ToString()]  = inputStyle.Styleuuid;
				dr[EInputStyleBind.Tag.ToString()]        = ( int )inputStyle.Tag;
				dr[EInputStyleBind.Pause.ToString()]      = inputStyle.Pause;

                // The detail rows are scanned linearly for each bind, so the cost is the product
                // of both counts. The string arrays are read through object[] by array covariance.
                foreach (object[] items in inputStyleUrlCollection)
                {
                    // The first detail row with the same Binduuid wins. If the picture join
                    // returns several rows for one style, only the first one read is used.
                    if (items[0].ToString() == inputStyle.Binduuid.ToString())
                    {
                        dr[EInputStyle.Status.ToString()]               = items[1].ToString();
                        dr[EInputStyle.MainTitle.ToString()]            = items[2].ToString();
                        dr[EInputStyle.SubTitle.ToString()]             = items[3].ToString();
                        dr[EInputStyle.AuditFailedReason.ToString()]    = items[4].ToString();
                        dr["PlanName"]                                  = items[5].ToString();
                        dr["GroupName"]                                 = items[6].ToString();
                        dr[EInputStylePic.Pic.ToString()]               = items[7].ToString();
                        break;
                    }
                }

                dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="key"></param>
		/// <param name="list"></param>
		public void Update(DBKey key, List<MInputStyleBind> list, AsyncCallback UpdateAsyncCallbackEvent)
		{
            // An empty or null list returns without logging, locking or calling the callback.
            if (list == null || list.Count < 1)
            {
                return;
            }

            MyLog.DalSqlite.Print.Warn("Begin Update InputStyleBind");
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
			result.Totality = list.Count;

			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
			// The lock matches Delete's, so updates and deletes on one connection run one
			// transaction at a time.
			lock (connection)
			{
			using (DbTransaction transaction = connection.BeginTransaction())
			{
				bool committed = false;
				try
				{
                    // Groupuuid is collected from every model, whether or not its Groupuuid was
                    // marked for update. The refresh therefore covers the group value held in
                    // memory.
                    HashSet<string> euuids = new HashSet<string>();

                    string col_Binduuid = EInputStyleBind.Binduuid.ToString();
                    string col_BindId = EInputStyleBind.BindId.ToString();
                    string col_Styleuuid = EInputStyleBind.Styleuuid.ToString();
                    string col_StyleId = EInputStyleBind.StyleId.ToString();
                    string col_Planuuid = EInputStyleBind.Planuuid.ToString();
                    string col_PlanId = EInputStyleBind.PlanId.ToString();
                    string col_Groupuuid = EInputStyleBind.Groupuuid.ToString();
                    string col_GroupId = EInputStyleBind.GroupId.ToString();
                    string col_Pause = EInputStyleBind.Pause.ToString();
                    string col_PauseTag = EInputStyleBind.PauseTag.ToString();
                    string col_PauseBackup = EInputStyleBind.PauseBackup.ToString();
                    string col_Tag = EInputStyleBind.Tag.ToString();

					foreach (MInputStyleBind inputStyle in list)
					{
						// A new statement is built per row, because each model can enable a
						// different set of columns through its IsEnabled flags.
						StringBuilder sbUpdate = new StringBuilder();
						List<SQLiteParameter> pUpdate = new List<SQLiteParameter>();

						sbUpdate.Append("UPDATE [InputStyleBind] SET ");

						// The Binduuid parameter is always added because it feeds the WHERE
						// clause. Binduuid itself is never part of the SET list.
						pUpdate.Add(new SQLiteParameter() { ParameterName = col_Binduuid, Value = inputStyle.Binduuid });

						// Each enabled column appends "col=@col," and its parameter. For example,
						// enabling only Pause and Tag gives "UPDATE [InputStyleBind] SET
						// Pause=@Pause,Tag=@Tag," before the trim below.
						if (inputStyle.IsEnabled_BindId)
						{
							sbUpdate.Append(col_BindId + "=@" + col_BindId + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_BindId, Value = inputStyle.BindId });
						}
						if (inputStyle.IsEnabled_Styleuuid)
						{
							sbUpdate.Append(col_Styleuuid + "=@" + col_Styleuuid + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_Styleuuid, Value = inputStyle.Styleuuid });
						}
						if (inputStyle.IsEnabled_StyleId)
						{
							sbUpdate.Append(col_StyleId + "=@" + col_StyleId + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_StyleId, Value = inputStyle.StyleId });
						}
						if (inputStyle.IsEnabled_Planuuid)
						{
							sbUpdate.Append(col_Planuuid + "=@" + col_Planuuid + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_Planuuid, Value = inputStyle.Planuuid });
						}
						if (inputStyle.IsEnabled_PlanId)
						{
							sbUpdate.Append(col_PlanId + "=@" + col_PlanId + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_PlanId, Value = inputStyle.PlanId });
						}
						if (inputStyle.IsEnabled_Groupuuid)
						{
							sbUpdate.Append(col_Groupuuid + "=@" + col_Groupuuid + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_Groupuuid, Value = inputStyle.Groupuuid });
						}
						if (inputStyle.IsEnabled_GroupId)
						{
							sbUpdate.Append(col_GroupId + "=@" + col_GroupId + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_GroupId, Value = inputStyle.GroupId });
						}
						if (inputStyle.IsEnabled_Pause)
						{
							sbUpdate.Append(col_Pause + "=@" + col_Pause + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_Pause, Value = inputStyle.Pause });
						}
						if (inputStyle.IsEnabled_PauseTag)
						{
							sbUpdate.Append(col_PauseTag + "=@" + col_PauseTag + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_PauseTag, Value = inputStyle.PauseTag });
						}
						if (inputStyle.IsEnabled_PauseBackup)
						{
							sbUpdate.Append(col_PauseBackup + "=@" + col_PauseBackup + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_PauseBackup, Value = inputStyle.PauseBackup });
						}
						if (inputStyle.IsEnabled_Tag)
						{
							sbUpdate.Append(col_Tag + "=@" + col_Tag + ",");
							pUpdate.Add(new SQLiteParameter() { ParameterName = col_Tag, Value = ( int )inputStyle.Tag });
						}

						// This removes the trailing comma left by the last enabled column, so the
						// SET list ends cleanly before WHERE.
						if (sbUpdate.ToString().EndsWith(","))
						{
							sbUpdate.Remove(sbUpdate.Length - 1, 1);
						}
						// Rows are matched by Binduuid alone. A model whose Binduuid matches no
						// row updates nothing and raises no error.
						sbUpdate.Append(" WHERE " + col_Binduuid + "=@" + col_Binduuid);
						sbUpdate.Append(";");
						ManagerSqlite.ExecuteNonQuery(key, sbUpdate.ToString(), pUpdate.ToArray());

						if (UpdateAsyncCallbackEvent != null)
						{
							// Progress fires every 1000 rows here, not every 5000 as in Insert,
							// and again only when a callback was given.
							if (++result.CurrentNumber % 1000 == 0)
							{
								UpdateAsyncCallbackEvent( new MyAsyncResult(result) );
							}
						}

                        // The HashSet ignores repeats, so a group shared by many updated rows is
                        // refreshed once.
                        if (!euuids.Contains(inputStyle.Groupuuid))
                        {
                            euuids.Add(inputStyle.Groupuuid);
                        }
                    }

					MyLog.DalSqlite.Print.Warn("Commit Update InputStyleBind");
					transaction.Commit();
					committed = true;
					MyLog.DalSqlite.Print.Warn("End Update InputStyleBind");
					result.State = MyAsyncCallbackModel.StateType.Compeleted;
					result.CurrentNumber = result.Totality;

					if (UpdateAsyncCallbackEvent != null)
					{
						UpdateAsyncCallbackEvent( new MyAsyncResult(result) );
					}

                    // Unlike Insert and Delete, the Compeleted callback fires before the tag-count
                    // refresh here. Failures in the update are logged and reported through the
                    // Error callback, with no exception for the caller.
                    if (euuids != null && euuids.Count > 0)
                    {
                        DOther.UpdateTagCountV2(key, euuids.ToList());
                    }
				}
				catch (System.Exception ex)
				{
					MyLog.DalSqlite.Print.Debug("Rollback Update InputStyleBind", ex);
					if (!committed)
					{
						transaction.Rollback();
					}
					result.State = MyAsyncCallbackModel.StateType.Error;
					if (UpdateAsyncCallbackEvent != null)
					{
						UpdateAsyncCallbackEvent( new MyAsyncResult(result) );
					}
				}
				finally
				{
					list = null;
				}
			}
			}
		}

		/// <summary>
		/// 根据创意UUIDS获取将要修改的创意列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="styleUuids"></param>
		/// <returns></returns>
		public List<MInputStyle> GetNeedUpdateInputListByStyleuuids(DBKey key, List<string> styleUuids)
		{
			// A null or empty input returns an empty list, so the query never runs with an empty
			// IN list.
			if (styleUuids == null || styleUuids.Count == 0)
			{
				return new List<MInputStyle>();
			}

			StringBuilder strSql = new StringBuilder();
			List<string> inputUuidNeedToAdd = new List<string>();
			List<SQLiteParameter> pSelect = new List<SQLiteParameter>();
			List<MInputStyle> models = new List<MInputStyle>();

			strSql = new StringBuilder(
				"SELECT [Styleuuid], COUNT(DISTINCT[Planuuid]) AS [PlanCount], COUNT(DISTINCT[Groupuuid]) AS [GroupCount] FROM [InputStyleBind]"
			);
			// Bind rows whose Tag is 3 are left out of the counts, so a style bound only by such
			// rows returns no row here and falls into the zero-count list below.
			strSql.Append(" WHERE [Tag] != 3");
			strSql.Append(" GROUP  BY [Styleuuid]");
			// The IN filter is applied in HAVING after grouping. Each style's plan and group
			// counts are distinct counts over its remaining bind rows.
			strSql.Append(" HAVING [Styleuuid] IN ('");
			// The uuids are inlined as quoted SQL literals rather than parameters. Single quotes
			// are doubled and a null uuid becomes an empty string, and pSelect stays empty.
			strSql.Append(string.Join("','", styleUuids.Select(uuid => (uuid ?? string.Empty).Replace("'", "''")).ToArray()));
			strSql.Append("')");

			using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), pSelect.ToArray()))
			{
				while (reader != null && reader.Read())
				{
					MInputStyle inputStyle  = new MInputStyle();
					inputStyle.Styleuuid    = MyConvert.ToString(reader[EInputStyleBind.Styleuuid.ToString()]);
					inputStyle.PlanCount    = MyConvert.ToInt(reader[EInputStyle.PlanCount.ToString()]);
					inputStyle.GroupCount   = MyConvert.ToInt(reader[EInputStyle.GroupCount.ToString()]);
					// Remove deletes only the first matching entry from the caller's own list.
					// With input [A, A], one A stays and is added again below with zero counts.
					styleUuids.Remove(inputStyle.Styleuuid); // 曾经出现 重复问题，此处表示，只要出现结果后，就表示这个创意是可以修改的创意

					models.Add(inputStyle);
				}
			}
			// Uuids left in the list had no qualifying bind rows. They are returned with PlanCount
			// and GroupCount of 0. For input [A, B] where only A has rows with 2 plans and 3
			// groups, the result is A(2,3) then B(0,0).
			foreach (string uuid in styleUuids)
			{
				// 对其他不可修改的创意，也添加到结果
				MInputStyle inputStyle = new MInputStyle();
				inputStyle.Styleuuid = uuid;
				inputStyle.PlanCount = 0;
				inputStyle.GroupCount = 0;
				models.Add(inputStyle);
			}
			// Styles found by the query come first, in reader order, followed by the leftover
			// uuids in their input order.
			return models;
		}
	}
}
