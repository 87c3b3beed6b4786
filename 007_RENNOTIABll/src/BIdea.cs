/*
 * Business-layer access to idea rows. Most methods build SqlWhere, SqlSort and SqlLimit objects
 * and hand them to Setting.iIdea, while a few send hand-written SQL. Static state is shared by
 * every caller: currentFilters feeds GetUuidsByFilter, which GetBindingDataIndex uses to narrow
 * ideaIndexList, and bindingDataKey caches DataRows that the list Update and ModifyIdeaFromExcel
 * evict after writing. Edits follow one pattern: change a field, set its IsEnabled_ flag, compare
 * it with its Backup column to set the column tag, reset Tag to Default when nothing differs and
 * the idea is not Uploaded, then call Update. Excel import turns DataTable rows into
 * ModelImpIdeaDTO objects, validates and saves them as MIdea, and records each row's outcome on
 * the DTO so ConvertImpDTOToDataTable can write it back.
 */
using MyTools = RENNOTIA.Common.MyTools;
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Bll.ModelService;
using System.Data;
using System.Text;
using RENNOTIA.Common;
using Melrorix.Language;
using System.Diagnostics;
using RENNOTIA.Model.Common;
using System.Linq;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalInterface;
using RENNOTIA.Bll.Filter;
using RENNOTIA.BizConstants;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
	public partial class BIdea
	{
		/// <summary>
		/// Row cache keyed by Ideauuid. GetBindingDataIndex clears it on every rebind. The list
		/// Update overload and ModifyIdeaFromExcel remove the entry of each idea they write, so the
		/// next read goes to fresh values. It is static, so every caller in the process shares it.
		/// </summary>
		public static Dictionary<string,DataRow> bindingDataKey = new Dictionary<string, DataRow>();
		/// <summary>
		/// Ideauuids produced by the last GetBindingDataIndex call, in the order the custom SQL
		/// returned them. That method sometimes replaces the list object instead of clearing it.
		/// Callers should therefore read the field again after each rebind rather than keep an old
		/// reference.
		/// </summary>
		public static List<string> ideaIndexList = new List<string>();

		private static bool filterEnabled = false;
		public static bool FilterEnabled 
		{ 
			get { return filterEnabled; } 
			set { filterEnabled = value; } 
		}

		/// <summary>
		/// Active custom filters, keyed by a caller-chosen name. GetUuidsByFilter intersects the
		/// uuid sets they return. A non-empty dictionary makes GetBindingDataIndex apply that
		/// intersection.
		/// </summary>
		private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
		public static Dictionary<string, BaseFilter> CurrentFilters
		{
			get { return currentFilters; }
		}
		/// <summary>
		/// Merges a batch of filter changes. A new key with a value is added, an existing key with
		/// a value is replaced, and an existing key with null is removed. A null value for a key
		/// that is not present is ignored, so null is how a caller switches one filter off without
		/// touching the others.
		/// </summary>
		public static void AddFilters(Dictionary<string, BaseFilter> filters)
		{
			foreach (var item in filters)
			{
				if (!currentFilters.ContainsKey(item.Key))//添加新的Filter
				{
					if (item.Value != null)
					{
						currentFilters.Add(item.Key, item.Value);
					}
				}
				else
				{
					if (item.Value != null)//添加存在的Filter
					{
						currentFilters[item.Key] = item.Value;
					}
					else//移除Filter
					{
						currentFilters.Remove(item.Key);
					}
				}
			}
		}
		/// <summary>
		/// Re-runs the list query and rebuilds ideaIndexList. It first empties both shared
		/// collections so no stale rows or uuids survive. When filters are active, the SQL result
		/// keeps SQL order but is narrowed to uuids the filters accept: SQL rows [7,3,9] with
		/// filter set {3,9,12} give [3,9]. If either side is empty, the list is replaced with an
		/// empty one. Without filters the SQL result is taken as is.
		/// </summary>
		public static void GetBindingDataIndex(DBKey key,string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)//绑定sql数据 存下index
		{
			MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Idea");
			if (bindingDataKey != null && bindingDataKey.Count > 0)
			{
				bindingDataKey.Clear();
			}
			if (ideaIndexList != null && ideaIndexList.Count > 0)
			{
				ideaIndexList.Clear();
			}
			// The approved-quality special filter counts as active even when currentFilters is
			// empty, so either condition sends the query down the filtered path.
			if (BIdea.CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.QualityStatusIsApproved))
			{
				// Computed before the SQL query. Building it runs each filter's own query against
				// the database.
				HashSet< string> uuids = GetUuidsByFilter(key);
				List<string> sqluuids = Setting.iIdea.GetCustomQuery(key, sql, parameters);
				if (sqluuids != null && sqluuids.Count > 0 && uuids.Count > 0)
				{
					foreach (string uuid in sqluuids)
					{
						if (uuids.Contains(uuid))
						{
							ideaIndexList.Add(uuid);
						}
					}
				}
				else
				{
					ideaIndexList = new List<string>();
				}
			}
			else
			{
				// The list object returned by the data layer becomes the shared index list
				// directly.
				ideaIndexList = Setting.iIdea.GetCustomQuery(key, sql, parameters);
			}
			MyLog.Bll.Print.Debug("End GetBindingDataIndex Idea");
		}
        

		/// <summary>
		/// Existence check that returns true when at least one idea in uuids carries the given Tag.
		/// EndLine 1 asks the data layer for a single row, and only the Ideauuid column is loaded,
		/// so the query stays light for long uuid lists.
		/// </summary>
		public static Boolean isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
		{

			SqlLimit limit = new SqlLimit();
			limit.EndLine = 1;
			List<SqlWhere> wheres = new List<SqlWhere>();

			var ideauuidWhere = new SqlWhere();
			ideauuidWhere.ColumnName = EIdea.Ideauuid.ToString();
			ideauuidWhere.Search = SearchSign.IN;
			ideauuidWhere.Value = uuids.ToArray();
			wheres.Add(ideauuidWhere);

			var tagWhere = new SqlWhere();
			tagWhere.ColumnName = "Tag";
			tagWhere.Search = SearchSign.Equal;
			// The enum is cast to short before binding, so the comparison is against the numeric
			// Tag value.
			tagWhere.Value = (short)tag;
			tagWhere.Connection = ConnectionSign.AND;
			wheres.Add(tagWhere);

			var ret = Setting.iIdea.GetList(key, wheres, null, null, limit, EIdea.Ideauuid);
			return (ret != null && ret.Count > 0);
		}
		/// <summary>
		/// Existence check that returns true when any idea in uuids has a value in col different
		/// from value. The NotEqual condition comes first and the IN condition is joined to it with
		/// AND. At most one Ideauuid row is fetched.
		/// </summary>
		public static Boolean isHaveOtherValue(DBKey key,string col, string value, List<string> uuids)
		{

			SqlLimit limit = new SqlLimit();
			limit.EndLine = 1;
			List<SqlWhere> wheres = new List<SqlWhere>();

			var valueWhere = new SqlWhere();
			valueWhere.ColumnName = col;
			valueWhere.Search = SearchSign.NotEqual;
			valueWhere.Value = value;
			wheres.Add(valueWhere);

			var ideauuidWhere = new SqlWhere();
			ideauuidWhere.ColumnName = EIdea.Ideauuid.ToString();
			ideauuidWhere.Search = SearchSign.IN;
			ideauuidWhere.Value = uuids.ToArray();
			ideauuidWhere.Connection = ConnectionSign.AND;
			wheres.Add(ideauuidWhere);

			var ret = Setting.iIdea.GetList(key, wheres, null, null, limit, EIdea.Ideauuid);
			return (ret != null && ret.Count > 0);
		}

		//绑定excle
		public static DataTable GetTableALL(DBKey key,List<SqlSort> sorts, string[] indexs)
		{
			// Loads whole rows as a DataTable, restricted to the given Ideauuids and ordered by
			// sorts. No grouping or limit is passed.
			SqlWhere uuid = new SqlWhere();
			uuid.ColumnName = EIdea.Ideauuid.ToString();
			uuid.Search = SearchSign.IN;
			uuid.Value = indexs;
			var wheres = new List<SqlWhere>() { uuid };
			return Setting.iIdea.GetTableALL(key, wheres, sorts, null, null);
		}

		/// <summary>
		/// Maps repeat tags to the Ideauuids that carry them. A null or empty tag array returns an
		/// empty list without touching the database. Only the Ideauuid column is loaded.
		/// </summary>
		public static List<string> GetIdeaUuidsByRepeatTags(DBKey key, string[] repeatTags)
		{
			List<string> ideaIds = new List<string>();
			if (repeatTags == null || repeatTags.Length <= 0) return ideaIds;

			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.RepeatTag.ToString();
			where.Search = SearchSign.IN;
			where.Value = repeatTags;
			var wheres = new List<SqlWhere>() { where };

			var ideas = Setting.iIdea.GetList(key, wheres, null, null, null, EIdea.Ideauuid);
			return ideas.Select(i => i.Ideauuid).ToList();
		}

		public static List<MIdea> GetListRestoreByIndex(DBKey key, String[] indexs)
		{
			List<SqlWhere> wheres=new List<SqlWhere>();
			var ideauuidWhere = new SqlWhere();
			ideauuidWhere.ColumnName = EIdea.Ideauuid.ToString();
			ideauuidWhere.Search = SearchSign.IN;
			ideauuidWhere.Value =indexs ;
			wheres.Add(ideauuidWhere);
			// Only ideas with a non-zero Tag are returned, whole rows: Restore compares each column
			// with its backup.
			var tagWhere = new SqlWhere();
			tagWhere.Connection = ConnectionSign.AND;
			tagWhere.ColumnName = EIdea.Tag.ToString();
			tagWhere.Search = SearchSign.NotEqual;
			tagWhere.Value = 0;
			wheres.Add(tagWhere);
			return Setting.iIdea.GetList(key, wheres, null, null, null);
		}

		/// <summary>
		/// Pure pass-through. The group uuids, the two repeat-tag arrays and the column selection
		/// are all interpreted by the data layer.
		/// </summary>
		public static void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
		{
			Setting.iIdea.DataValidation(key, groupuuids, aRepTags, bRepTags, columns);
		}

		/// <summary>
		/// 获取重复的Idea
		/// </summary>
		/// <param name="key"></param>
		/// <param name="repleatTags"></param>
		/// <returns></returns>
		public static List<MIdea> GetExistRepeatTags(DBKey key, List<string> repleatTags)
		{
			// Returns existing ideas whose RepeatTag is in repleatTags, loading only the RepeatTag
			// column, so callers can test which tags already exist. Null or empty input returns an
			// empty list with no query.
			if (repleatTags == null || repleatTags.Count == 0)
			{
				return new List<MIdea>();
			}
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.RepeatTag.ToString();
			where.Search = SearchSign.IN;
			where.Value = repleatTags.ToArray();
			var wheres = new List<SqlWhere>() { where };
			return Setting.iIdea.GetList(key, wheres, null, null, null, EIdea.RepeatTag);
		}

		/// <summary>
		/// Wraps one idea in a list and inserts it with ifCountStatus true.
		/// </summary>
		public static void Insert(DBKey key, MIdea model, AsyncCallback InsertAsyncCallbackEvent)
		{
            Setting.iIdea.Insert(key, new List<MIdea>() { model }, InsertAsyncCallbackEvent, true);
		}
		/// <summary>
		/// The callback goes to the data layer, which decides when it fires. ImportIdeaFromExcel
		/// and CopyDb pass null.
		/// </summary>
		public static void Insert(DBKey key, List<MIdea> list, AsyncCallback InsertAsyncCallbackEvent, bool ifCountStatus = true)
		{
			Setting.iIdea.Insert(key, list, InsertAsyncCallbackEvent, ifCountStatus);
		}

		/// <summary>
		/// Calls the data layer directly, so unlike the list overload it does not remove the idea
		/// from bindingDataKey.
		/// </summary>
		public static void Update(DBKey key, MIdea model, AsyncCallback UpdateAsyncCallbackEvnet = null)
		{
			Setting.iIdea.Update(key, new List<MIdea>() { model }, UpdateAsyncCallbackEvnet, true);
		}
		/// <summary>
		/// Writes the ideas, then drops each one's cached DataRow so the next binding reads the
		/// saved values. A uuid with no cache entry is skipped.
		/// </summary>
		public static void Update(DBKey key, List<MIdea> list, AsyncCallback UpdateAsyncCallbackEvnet = null, bool ifCountStatus = true)
		{
			Setting.iIdea.Update(key, list, UpdateAsyncCallbackEvnet, ifCountStatus);

			string ideauuid = string.Empty;
			foreach (MIdea m in list)
			{
				ideauuid = m.Ideauuid;
				if (bindingDataKey.ContainsKey(ideauuid))
				{
					bindingDataKey.Remove(ideauuid);
				}
			}
		}

		/// <summary>
		/// Deletes every idea whose CpcPlanId is in cpcPlanIds. A single IN condition sends all ids
		/// in one data-layer call.
		/// </summary>
		public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
		{
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.CpcPlanId.ToString();
			where.Search = SearchSign.IN;
			where.Value = cpcPlanIds;
			Setting.iIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
		}
		/// <summary>
		/// Same single-IN delete, matched on the local plan uuid.
		/// </summary>
		public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
		{
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Planuuid.ToString();
			where.Search = SearchSign.IN;
			where.Value = planuuids;
			Setting.iIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
		}
		/// <summary>
		/// Same single-IN delete, matched on the local group uuid.
		/// </summary>
		public static void DeleteByGroupuuids(DBKey key, string[] groupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
		{
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Groupuuid.ToString();
			where.Search = SearchSign.IN;
			where.Value = groupuuids;
			Setting.iIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
		}
		/// <summary>
		/// Returns the first idea whose Ideauuid equals uuid, with all columns loaded, or null when
		/// no row matches.
		/// </summary>
		public static MIdea GetIdeaByID(DBKey key, String uuid)
		{
			List<SqlWhere> wheres = new List<SqlWhere>();
			var uuidWhere = new SqlWhere();
			uuidWhere.ColumnName = EIdea.Ideauuid.ToString();
			uuidWhere.Search = SearchSign.Equal;
			uuidWhere.Value = uuid;
			wheres.Add(uuidWhere);
			var results = Setting.iIdea.GetList(key, wheres, null, null, null);
			if (results.Count > 0)
			{
				return results[0];
			}
			return null;
		}

		/// <summary>
		/// 根据创意ID，返回创意对象
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ideaids"></param>
		/// <returns></returns>
		public static Dictionary<string, MIdea> GetIdeaByIdeaIds(DBKey key, string[] ideaids)
		{
			// Passes a null column array to the overload below, which forwards it to the data
			// layer unchanged.
			return GetIdeaByIdeaIds(key, ideaids, null);
		}

		/// <summary>
		/// 根据创意ID，返回创意列表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ideaids"></param>
		/// <param name="columns">可指定的字段</param>
		/// <returns></returns>
		public static Dictionary<string, MIdea> GetIdeaByIdeaIds(DBKey key, string[] ideaids, params EIdea[] columns)
		{
			// Looks ideas up by IdeaID and keys the result by IdeaID as a decimal string, so 12345
			// becomes "12345". UpdateStatus and ModifyIdeaFromExcel look entries up with that
			// form. Rows with IdeaID 0 are left out. Dictionary.Add throws if two rows share a
			// non-zero IdeaID.
			List<SqlWhere> wheres = new List<SqlWhere>();
			var uuidWhere = new SqlWhere();
			uuidWhere.ColumnName = EIdea.IdeaID.ToString();
			uuidWhere.Search = SearchSign.IN;
			uuidWhere.Value = ideaids;
			wheres.Add(uuidWhere);
			var results = Setting.iIdea.GetList(key, wheres, null, null, null, columns);
			Dictionary<string, MIdea> ret = new Dictionary<string, MIdea>();
            foreach (MIdea model in results)
            {
                if (model.IdeaID == 0) continue;
                ret.Add(model.IdeaID.ToString(), model);
            }
			return ret;
		}
		//获取点击比不为0的创意
		public static List<MIdea> GetAllClickValues(DBKey key,params EIdea[] columns)
		{
			List<SqlWhere> wheres=new List<SqlWhere>();
			var imprWhere = new SqlWhere();
			imprWhere.ColumnName = EIdea.ClickValue.ToString();
			imprWhere.Search = SearchSign.NotEqual;
			imprWhere.Value = 0;
			wheres.Add(imprWhere);
			return Setting.iIdea.GetList(key, wheres, null, null, null, columns);
		}

		/// <summary>
		/// Loads full rows by Ideauuid. Null or empty ids return an empty list before any condition
		/// is built.
		/// </summary>
		public static List<MIdea> GetIdeaByIDs(DBKey key,List<String> ids)
		{
			List<SqlWhere> setting = null;
			if (ids == null || ids.Count == 0)
			{
				return new List<MIdea>();
			}
			setting = new List<SqlWhere>();
			var imprWhere = new SqlWhere();
			imprWhere.ColumnName = EIdea.Ideauuid.ToString();
			imprWhere.Search = SearchSign.IN;
			imprWhere.Value = ids.ToArray();
			setting.Add(imprWhere);
			return Setting.iIdea.GetList(key, setting);
		}

		/// <summary>
		/// 通过已上传、未下载而导出的
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ids"></param>
		/// <returns></returns>
		public static List<MIdea> ExportIdeas(DBKey key, List<string> ids)
		{
			// Returns null, not an empty list, for a null or empty id list or a null key, so
			// callers must check for null. Otherwise the data layer chooses which rows to export.
			if (ids == null || ids.Count == 0) return null;

			if (key == null) return null;
			return Setting.iIdea.GetEportIdeas(key, ids);
		}

        //web2.3新增：批量获取信息专用
        public static List<MIdea> GetIdeaByBatch(DBKey key, List<SqlSort> sqlSorts, List<String> ids, int pageNo, int pageSize)
        {
            // Pages through ideas by uuid. When the only sort is rowid and the uuids form one
            // unbroken numeric run, the id list is replaced by a range on cast(Ideauuid as int);
            // otherwise an IN condition is used. pageNo and pageSize go to the data layer
            // unchanged.
            List<SqlWhere> setting = new List<SqlWhere>();
            if (ids == null || ids.Count == 0)
            {
                return new List<MIdea>();
            }
            string sqlWhere = "select * from idea where 1=1 ";
            bool hasRange = false;
            int startUuid = 0, endUuid = 0;
            //指定所有id字段范围（从小到大）
            if (sqlSorts != null && sqlSorts.Count == 1 && sqlSorts[0].ColumnName == "rowid" && ids.Count > 1)
            {
                // Start comes from the last id and end from the first, so the range test expects
                // ids in descending order. ["105","104","103","102","101"] gives 101..105, whose
                // span 5 equals Count 5, so the range is used. ["105","103","101"] gives span 5
                // against Count 3, so it is not. int.Parse throws on a non-numeric id.
                startUuid = int.Parse(ids.Last());
                endUuid = int.Parse(ids.First());
                hasRange = ids.Count == (endUuid - startUuid + 1);
            }
            //直接传所有id的范围
            if (hasRange)
                sqlWhere += string.Format(" and cast(Ideauuid as int) >= {0} and cast(Ideauuid as int) <= {1} ", startUuid, endUuid);
            //根据ID传list
            else
            {
                var imprWhere = new SqlWhere();
                imprWhere.ColumnName = EIdea.Ideauuid.ToString();
                imprWhere.Search = SearchSign.IN;
                imprWhere.Value = ids.ToArray();
                setting.Add(imprWhere);
            }
            return Setting.iIdea.GetListCustom(key, sqlWhere, setting, pageNo, pageSize);
        }

		public static Dictionary<string, List<MIdea>> GetIdeasByGroupId(DBKey key, string[] groupUuids)
		{
			// Returns one list per group that has ideas; groups without ideas get no key. An empty
			// array returns an empty dictionary, and a null array throws on Length. Rows are also
			// passed a SqlGroup on (Groupuuid, Ideauuid).
			if (groupUuids.Length == 0)
			{
				return new Dictionary<string, List<MIdea>>();
			}
			List<SqlWhere> wheres = new List<SqlWhere>();

			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Groupuuid.ToString();
			where.Search = SearchSign.IN;
			where.Value = groupUuids;
			wheres.Add(where);

			SqlGroup group = new SqlGroup();
			group.ColumnName = new string[] { EIdea.Groupuuid.ToString(), EIdea.Ideauuid.ToString() };

			var results = Setting.iIdea.GetList(key, wheres, null, group, null);
			Dictionary<string, List<MIdea>> ret = new Dictionary<string, List<MIdea>>();
			List<MIdea> ideas;
			foreach (MIdea idea in results)
			{
				// Reset on every pass so a list from the previous row cannot leak in. Null after
				// the lookup means this group is seen for the first time.
				ideas = null;
				if (ret.ContainsKey(idea.Groupuuid))
				{
					ret.TryGetValue(idea.Groupuuid, out ideas);
				}
				if (ideas == null)
				{
					ideas = new List<MIdea>();
					ideas.Add(idea);
					ret.Add(idea.Groupuuid, ideas);
				}
				else
				{
					ret[idea.Groupuuid].Add(idea);
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns every idea of one group with all columns. No null check is made on groupuuid.
		/// </summary>
		public static List<MIdea> GetIdeaByGroupuuid(DBKey key, string groupuuid)
		{
			List<SqlWhere> wheres = new List<SqlWhere>();
			var uuidWhere = new SqlWhere();
			uuidWhere.ColumnName = EIdea.Groupuuid.ToString();
			uuidWhere.Search = SearchSign.Equal;
			uuidWhere.Value = groupuuid;
			wheres.Add(uuidWhere);

			return Setting.iIdea.GetList(key, wheres, null, null, null);
		}
		/// <summary>
		/// Returns every idea of one plan. A null or empty planuuid returns an empty list without a
		/// query.
		/// </summary>
		public static List<MIdea> GetIdeaByPlanuuid(DBKey key, string planuuid)
		{
			if (string.IsNullOrEmpty(planuuid))
			{
				return new List<MIdea>();
			}
			List<SqlWhere> wheres = new List<SqlWhere>();
			var uuidWhere = new SqlWhere();
			uuidWhere.ColumnName = EIdea.Planuuid.ToString();
			uuidWhere.Search = SearchSign.Equal;
			uuidWhere.Value = planuuid;
			wheres.Add(uuidWhere);

			return Setting.iIdea.GetList(key, wheres, null, null, null);
		}

		public static int IdeaCount(DBKey key)
		{
			// Counts all ideas through ExecuteScalar with count(1). GetTotalIdeaCount reaches the
			// same count with hand-written SQL.
			return Convert.ToInt32(Setting.iIdea.ExecuteScalar(key, "count(1)"));
		}

		/// <summary>
		/// Counts ideas whose Pause column equals 0.
		/// </summary>
		public static int EnabledIdeaCount(DBKey key)
		{
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Pause.ToString();
			where.Value = 0;
			where.Search = SearchSign.Equal;
			return Convert.ToInt32(Setting.iIdea.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { where }));
		}

		/// <summary>
		/// 根据Idea获取推广计划
		/// </summary>
		/// <param name="selectedUuidList"></param>
		/// <returns></returns>
		public static List<MPlan> GetDistinctPlans(DBKey key, List<string> selectedUuidList)
		{
			// Two-step lookup: the data layer returns the distinct Planuuids of the selected
			// ideas, then BPlan loads those plans. A null or empty selection returns an empty list
			// without a query.
			if (selectedUuidList == null || selectedUuidList.Count == 0) return new List<MPlan>();//没有选中
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Ideauuid.ToString();
			where.Search = SearchSign.IN;
			where.Value = selectedUuidList.ToArray();
			var distinctPlanUuids = Setting.iIdea.GetDistinctPlanUuids(key, new List<SqlWhere>() { where });
			return BPlan.GetListByIndex(key, distinctPlanUuids.ToArray());
		}
       
        /// <summary>
        /// 根据Idea获取推广组
        /// </summary>
        /// <param name="selectedUuidList"></param>
        /// <returns></returns>
        public static List<MGroup> GetDistinctGroups(DBKey key, List<string> selectedUuidList)
        {
            // Same two-step lookup for groups: distinct Groupuuids first, then BGroup loads the
            // groups.
            if (selectedUuidList == null || selectedUuidList.Count == 0) return new List<MGroup>();//没有选中
            SqlWhere where = new SqlWhere();
            where.ColumnName = EIdea.Ideauuid.ToString();
            where.Search = SearchSign.IN;
            where.Value = selectedUuidList.ToArray();
			var distinctGroupUuids = Setting.iIdea.GetDistinctGroupUuids(key, new List<SqlWhere>() { where });
			return BGroup.GetListByIndex(key, distinctGroupUuids.ToArray());
		}

		/// <summary>
		/// Counts the ideas of one plan with hand-built SQL. Single quotes in planuuid are doubled
		/// so the value stays inside the literal: a'b becomes 'a''b'. A null or empty planuuid
		/// returns 0.
		/// </summary>
		public static int GetIdeaCountByPlanuuid(DBKey key, string planuuid)
		{
			if (string.IsNullOrEmpty(planuuid))
			{
				return 0;
			}
			StringBuilder sql = new StringBuilder();
			sql.Append("select count(1) from Idea where ");
			sql.Append(EIdea.Planuuid.ToString());
			sql.Append("='");
			sql.Append(planuuid.Replace("'", "''"));
			sql.Append("'");
			return Convert.ToInt32(Setting.iIdea.ExecuteScalarCustom(key, sql.ToString()));
		}

		/// <summary>
		/// Like GetIdeasByGroupId, but also restricted to one plan with Planuuid = planUuid AND
		/// Groupuuid IN groupUuids. A null or empty planUuid returns an empty dictionary.
		/// </summary>
		public static Dictionary<string, List<MIdea>> GetIdeasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
		{
			if (String.IsNullOrEmpty(planUuid))
			{
				return new Dictionary<string, List<MIdea>>();
			}
			List<SqlWhere> wheres = new List<SqlWhere>();
			var uuidWhere = new SqlWhere();
			uuidWhere.ColumnName = EIdea.Planuuid.ToString();
			uuidWhere.Search = SearchSign.Equal;
			uuidWhere.Value = planUuid;
			wheres.Add(uuidWhere);

			var groupIdWhere = new SqlWhere();
			groupIdWhere.Connection = ConnectionSign.AND;
			groupIdWhere.ColumnName = EIdea.Groupuuid.ToString();
			groupIdWhere.Search = SearchSign.IN;
			groupIdWhere.Value = groupUuids;
			wheres.Add(groupIdWhere);

			SqlGroup group = new SqlGroup();
			group.ColumnName = new string[] { EIdea.Groupuuid.ToString(), EIdea.Ideauuid.ToString() };
			Dictionary<string, List<MIdea>> ret = new Dictionary<string, List<MIdea>>();

			var results = Setting.iIdea.GetList(key, wheres, null, group, null);
			List<MIdea> ideas;
			foreach (MIdea idea in results)
			{
				ideas = null;
				if (ret.ContainsKey(idea.Groupuuid))
				{
					ret.TryGetValue(idea.Groupuuid, out ideas);
				}
				else
				{
					ideas = new List<MIdea>();
					ret.Add(idea.Groupuuid, ideas);
				}
				// ideas is either the list found by TryGetValue or the one just added to ret, so
				// appending here updates the dictionary entry in place.
				ideas.Add(idea);

			}
			return ret;
		}

		/// <summary>
		/// Deletes by local Ideauuid, all ids in one IN condition.
		/// </summary>
		public static void DeleteById(DBKey key, string[] ideaUuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
		{
			//删除条件
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.Ideauuid.ToString();
			where.Search = SearchSign.IN;
			where.Value = ideaUuids;
			Setting.iIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
		}
		/// <summary>
		/// Deletes by numeric IdeaID. Import leaves this id at 0, so rows not yet assigned an id
		/// cannot be reached this way unless 0 is passed.
		/// </summary>
		public static void DeleteByideaIDs(DBKey key, long[] ideaIDs, AsyncCallback DeleteAsyncCallbackEvnet)
		{
			//删除条件
			SqlWhere where = new SqlWhere();
			where.ColumnName = EIdea.IdeaID.ToString();
			where.Search = SearchSign.IN;
			where.Value = ideaIDs;
			Setting.iIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
		}

		/// <summary>
		/// Finds an idea by exact match on six fields: title, both descriptions, visit URL, show
		/// URL and group. The parameter order puts visiturl before showurl. Returns the first match
		/// or null.
		/// </summary>
		public static MIdea GetIdeaByTitle(DBKey key, string title, string desc1, string desc2, string visiturl, string showurl, string groupuuid)
		{
			List<SqlWhere> wheres = new List<SqlWhere>();
			var titleWhere = new SqlWhere();
			titleWhere.ColumnName = EIdea.Title.ToString();
			titleWhere.Search = SearchSign.Equal;
			titleWhere.Value = title;
			wheres.Add(titleWhere);

			var desc1Where = new SqlWhere();
			desc1Where.Connection = ConnectionSign.AND;
			desc1Where.ColumnName = EIdea.Description1.ToString();
			desc1Where.Search = SearchSign.Equal;
			desc1Where.Value = desc1;
			wheres.Add(desc1Where);

			var desc2Where = new SqlWhere();
			desc2Where.Connection = ConnectionSign.AND;
			desc2Where.ColumnName = EIdea.Description2.ToString();
			desc2Where.Search = SearchSign.Equal;
			desc2Where.Value = desc2;
			wheres.Add(desc2Where);

			var visiturlWhere = new SqlWhere();
			visiturlWhere.Connection = ConnectionSign.AND;
			visiturlWhere.ColumnName = EIdea.VisitUrl.ToString();
			visiturlWhere.Search = SearchSign.Equal;
			visiturlWhere.Value = visiturl;
			wheres.Add(visiturlWhere);

			var showurlWhere = new SqlWhere();
			showurlWhere.Connection = ConnectionSign.AND;
			showurlWhere.ColumnName = EIdea.ShowUrl.ToString();
			showurlWhere.Search = SearchSign.Equal;
			showurlWhere.Value = showurl;
			wheres.Add(showurlWhere);
			


			var groupuuidWhere = new SqlWhere();
			groupuuidWhere.Connection = ConnectionSign.AND;
			groupuuidWhere.ColumnName = EIdea.Groupuuid.ToString();
			groupuuidWhere.Search = SearchSign.Equal;
			groupuuidWhere.Value = groupuuid;
			wheres.Add(groupuuidWhere);

			var ret = Setting.iIdea.GetList(key, wheres, null, null, null);
			if (ret == null || ret.Count < 1)
			{
				return null;
			}
			return ret[0];
		}

		/// <summary>
		/// 还原创
		/// </summary>
		/// <param name="key"></param>
		/// <param name="restoreIdeas"></param>
		/// <param name="RestoreCompleted"></param>
		public static void Restore(DBKey key, List<MIdea> restoreIdeas, AsyncCallback RestoreCompleted = null)
		{
			foreach (MIdea m in restoreIdeas)
			{//当修改了后台数据或者导出的ExcelIdea文件的值，与修改过数据库中的值。不相等时，把期改为默认值TagBackup
				if (m.Title != m.TitleBackup)
				{
					m.Title = m.TitleBackup;
					m.IsEnabled_Title = true;
					m.TitleTag = ColumnState.Default;
				}
				if (m.Description1 != m.Description1Backup)
				{
					m.Description1 = m.Description1Backup;
					m.IsEnabled_Description1 = true;
					m.Description1Tag = ColumnState.Default;
				}
				if (m.Description2 != m.Description2Backup)
				{
					m.Description2 = m.Description2Backup;
					m.IsEnabled_Description2 = true;
					m.Description2Tag = ColumnState.Default;
				}
				if (m.Pause != m.PauseBackup)// PauseTag=0
				{
					m.Pause = m.PauseBackup;
					m.IsEnabled_Pause = true;
					m.PauseTag = ColumnState.Default;
				}
				if (m.Color != m.ColorBackup)
				{
					m.Color = m.ColorBackup;
					m.IsEnabled_Color = true;
					m.ColorTag = ColumnState.Default;
				}
				
				if (m.ShowUrl != m.ShowUrlBackup)
				{
					m.ShowUrl = m.ShowUrlBackup;
					m.IsEnabled_ShowUrl = true;
					m.ShowUrlTag = ColumnState.Default;
				}
				if (m.VisitUrl != m.VisitUrlBackup)
				{
					m.VisitUrl = m.VisitUrlBackup;
					m.IsEnabled_VisitUrl = true;
					m.VisitUrlTag = ColumnState.Default;
				}
				if (m.MobileShowUrl != m.MobileShowUrlBackup)
				{
					m.MobileShowUrl = m.MobileShowUrlBackup;
					m.IsEnabled_MobileShowUrl = true;
					m.MobileShowUrlTag = ColumnState.Default;
				}
				if (m.MobileVisitUrl != m.MobileVisitUrlBackup)
				{
					m.MobileVisitUrl = m.MobileVisitUrlBackup;
					m.IsEnabled_MobileVisitUrl = true;
					m.MobileVisitUrlTag = ColumnState.Default;
				}
				if (m.Preference != m.PreferenceBackup)
				{
					m.Preference = m.PreferenceBackup;
					m.IsEnabled_Preference = true;
					m.PreferenceTag = ColumnState.Default;
				}

				// Tag is restored the same way but has no column tag of its own to reset.
				if (m.Tag != m.TagBackup)
				{
					m.Tag = m.TagBackup;
					m.IsEnabled_Tag = true;
				}
				// Recomputed after all restores because the repeat tag is derived from group,
				// title, both descriptions, show URL and visit URL. Computing it earlier would
				// hash the edited values.
				m.RepeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(m.Groupuuid, m.Title, m.Description1, m.Description2, m.ShowUrl, m.VisitUrl);
			}
			Update(key, restoreIdeas, RestoreCompleted);
		}

		/// <summary>
		/// 更新推广创意状态
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ideas"></param>
		/// <param name="tag"></param>
		/// <param name="UpdateStateCompleted"></param>
		public static void UpdateStateByIDs(DBKey key, List<MIdea> ideas, OnlineType tag, AsyncCallback UpdateStateCompleted = null)
		{
			// Sets the same Tag on every idea, flags it with IsEnabled_Tag and saves through the
			// list Update. No other field is changed.
			foreach (MIdea m in ideas)
			{
				m.Tag = tag;
				m.IsEnabled_Tag = true;
			}
			Update(key, ideas, UpdateStateCompleted);
		}
        /// <summary>
        /// 更新点击比
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideas">传入List<>：需一次性修改的创意</param>
        public static void UpdateClickValue(DBKey key, List<MIdea> ideas)
        {
            // Callers set ClickValue beforehand. This only flags that column and saves with
            // ifCountStatus false.
            foreach (MIdea m in ideas)
            {
                m.IsEnabled_ClickValue = true;
            }
            Update(key, ideas, null, false);
        }
        /// <summary>
        /// 重置点点击比
        /// </summary>
        /// <param name="key"></param>
        public static void ClearClickValue(DBKey key)
        {
            // Resets ClickValue to 0 on every row of the Idea table in one statement.
            Setting.iIdea.ExecuteNonQuery(key, "update Idea set ClickValue = 0");//批量修改点击比为0
        }

		/// <summary>
		/// For each of the four URL columns, sets the column tag to Modify when the value differs
		/// from its backup and to Default when it matches, then flags the column. Tag falls back to
		/// Default only when the idea is not Uploaded and all eight listed column tags are Default.
		/// An edited visit URL put back to its backup value therefore clears the pending change if
		/// nothing else differs. Saved with ifCountStatus false.
		/// </summary>
		public static void UpdateUrl(DBKey key, List<MIdea> ideas, AsyncCallback updateCallBack = null)
		{
			foreach (MIdea m in ideas)
			{//更新url
				if (m.VisitUrl == m.VisitUrlBackup)
				{
					m.VisitUrlTag = ColumnState.Default;
				}
				else
				{
					m.VisitUrlTag = ColumnState.Modify;
				}
				m.IsEnabled_VisitUrl = true;

				if (m.ShowUrl == m.ShowUrlBackup)
				{
					m.ShowUrlTag = ColumnState.Default;
				}
				else
				{
					m.ShowUrlTag = ColumnState.Modify;
				}
				m.IsEnabled_ShowUrl = true;

				if (m.MobileVisitUrl == m.MobileVisitUrlBackup)
				{
					m.MobileVisitUrlTag = ColumnState.Default;
				}
				else
				{
					m.MobileVisitUrlTag = ColumnState.Modify;
				}
				m.IsEnabled_MobileVisitUrl = true;

				if (m.MobileShowUrl == m.MobileShowUrlBackup)
				{
					m.MobileShowUrlTag = ColumnState.Default;
				}
				else
				{
					m.MobileShowUrlTag = ColumnState.Modify;
				}
				m.IsEnabled_MobileShowUrl = true;


				//更新Tag
				if (m.Tag != OnlineType.Uploaded && m.Description1Tag == ColumnState.Default && m.Description2Tag == ColumnState.Default && m.PauseTag == ColumnState.Default && m.ShowUrlTag == ColumnState.Default && m.TitleTag == ColumnState.Default && m.VisitUrlTag == ColumnState.Default && m.MobileShowUrlTag == ColumnState.Default &&m.MobileVisitUrlTag == ColumnState.Default)
				{
					m.Tag = OnlineType.Default;
				}
			}
			Update(key, ideas, updateCallBack, false);
		}

		/// <summary>
		/// 获取待上传的创意Tag上传状态为初次上传或者已经暂停状态，或者已经禁止命中的创意
		/// </summary>
		/// <returns></returns>
		public static List<MIdea> GetUploadIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
		{
			// Collects upload candidates from the selected plans minus failed plans: rows tagged
			// Uploaded, HitForbidden or Paused, with failed groups optionally excluded.
			// HitForbidden rows are then dropped when ValidateTag returns Default for them.
			// planSelect must be non-null.
			List<MIdea> ideas = new List<MIdea>();
			// Failed plans are removed in memory before the IN condition is built. With no failed
			// plans, every selected plan uuid is used.
			var planuuids = failedPlan != null && failedPlan.Any() ? planSelect.Select(p => p.Planuuid).Where(planuuid => !failedPlan.Contains(planuuid)).ToList() : planSelect.Select(p => p.Planuuid).ToList();
			List<SqlWhere> wheres = new List<SqlWhere>();
			var planuuidWhere = new SqlWhere();
			planuuidWhere.ColumnName = EIdea.Planuuid.ToString();
			planuuidWhere.Search = SearchSign.IN;
			planuuidWhere.Value = planuuids.ToArray();
			wheres.Add(planuuidWhere);

			var tagWhere = new SqlWhere();
			tagWhere.Connection = ConnectionSign.AND;
			tagWhere.ColumnName = EIdea.Tag.ToString();
			tagWhere.Search = SearchSign.Equal;
			// The enum is converted to its integer and then to a string before binding.
			tagWhere.Value = MyTools.MyToInt32(OnlineType.Uploaded).ToString();
			wheres.Add(tagWhere);

			var groupWhere = new SqlWhere();
			groupWhere.Connection = ConnectionSign.AND;
			groupWhere.ColumnName = EIdea.Groupuuid.ToString();
			// The group exclusion is added only when there are failed groups, so an empty NOT IN
			// list is never sent.
			if (failedGroup != null && failedGroup.Count > 0)
			{
				groupWhere.Search = SearchSign.NotIn;
				groupWhere.Value = failedGroup.ToArray();
				wheres.Add(groupWhere);
			}
			ideas.AddRange(Setting.iIdea.GetList(key, wheres));
			// The same wheres list is reused for three queries, and only tagWhere.Value changes
			// between them. The plan and group conditions therefore stay identical, and the
			// results are concatenated in the order Uploaded, HitForbidden, Paused.
			tagWhere.Value = MyTools.MyToInt32( OnlineType.HitForbidden).ToString();
			ideas.AddRange(Setting.iIdea.GetList(key, wheres));
			tagWhere.Value = MyTools.MyToInt32(OnlineType.Paused ).ToString();
			ideas.AddRange(Setting.iIdea.GetList(key, wheres));
			if (ideas.Count > 0)
			{
				ideas.RemoveAll(idea =>
				{
					return idea.Tag == OnlineType.HitForbidden && ModelService.IdeaValue.ValidateTag(idea) == OnlineType.Default;
				});
			}
			return ideas;
		}

		public static List<MIdea> GetUploadIdeasCount(DBKey dbkey, List<string> planuuids, List<string> GroupUuids)
		{
			// Loads Ideauuid, Tag and LocalState of ideas that are in planuuids, outside
			// GroupUuids, and not tagged Default. Both lists must be non-null because ToArray is
			// called on them. The rows themselves are returned, not a count.
			List<SqlWhere> wheres = new List<SqlWhere>();
			SqlWhere sqlPlanUuid = new SqlWhere();
			sqlPlanUuid.ColumnName = EIdea.Planuuid.ToString();
			sqlPlanUuid.Search = SearchSign.IN;
			sqlPlanUuid.Value = planuuids.ToArray();
			wheres.Add(sqlPlanUuid);

			SqlWhere groupWhere = new SqlWhere();
			groupWhere.Connection = ConnectionSign.AND;
			groupWhere.ColumnName = EIdea.Groupuuid.ToString();
			groupWhere.Search = SearchSign.NotIn;
			groupWhere.Value = GroupUuids.ToArray();
			wheres.Add(groupWhere);

			SqlWhere sqlTag = new SqlWhere();
			sqlTag.Connection = ConnectionSign.AND;
			sqlTag.ColumnName = EIdea.Tag.ToString();
			sqlTag.Search = SearchSign.NotEqual;
			sqlTag.Value = OnlineType.Default;
			wheres.Add(sqlTag);
			return Setting.iIdea.GetList(dbkey, wheres, null, null, null, EIdea.Ideauuid, EIdea.Tag, EIdea.LocalState);
		} 
		public static List<MIdea> GetUploadIdeasExcept(DBKey dbkey, List<string> planuuids, List<string> GroupUuids)
		{
			// Same three columns and plan filter, but limited to ideas inside GroupUuids whose Tag
			// is not Default and whose LocalState is NoError.
			List<SqlWhere> wheres = new List<SqlWhere>();
			SqlWhere sqlPlanUuid = new SqlWhere();
			sqlPlanUuid.ColumnName = EIdea.Planuuid.ToString();
			sqlPlanUuid.Search = SearchSign.IN;
			sqlPlanUuid.Value = planuuids.ToArray();
			wheres.Add(sqlPlanUuid);

			SqlWhere groupWhere = new SqlWhere();
			groupWhere.Connection = ConnectionSign.AND;
			groupWhere.ColumnName = EIdea.Groupuuid.ToString();
			groupWhere.Search = SearchSign.IN;
			groupWhere.Value = GroupUuids.ToArray();
			wheres.Add(groupWhere);

			SqlWhere sqlTag = new SqlWhere();
			sqlTag.Connection = ConnectionSign.AND;
			sqlTag.ColumnName = EIdea.Tag.ToString();
			sqlTag.Search = SearchSign.NotEqual;
			sqlTag.Value = OnlineType.Default;
			wheres.Add(sqlTag);

			SqlWhere sqlLocalState = new SqlWhere();
			sqlLocalState.Connection = ConnectionSign.AND;
			sqlLocalState.ColumnName = EIdea.LocalState.ToString();
			sqlLocalState.Search = SearchSign.Equal;
			sqlLocalState.Value = ErrorCode.NoError;
			wheres.Add(sqlLocalState);

			return Setting.iIdea.GetList(dbkey, wheres, null, null, null, EIdea.Ideauuid, EIdea.Tag, EIdea.LocalState);

		}
        //获取待上传Ideauuid的List<string>
        public static List<string> GetUploaduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            // Returns Ideauuids with the given tag in the given plans and outside notGroupuuids,
            // ordered by IdeaID ascending. For every tag other than Paused, only rows with
            // LocalState NoError qualify. Paused rows are returned whatever their local state.
            // Both lists must be non-null.
            List<MIdea> ideas = new List<MIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            //状态标签
            var tagWhere = new SqlWhere();
            tagWhere.ColumnName = EIdea.Tag.ToString();
            tagWhere.Search = SearchSign.Equal;
            tagWhere.Value = tag;
            wheres.Add(tagWhere);
            if (tag != OnlineType.Paused)
            {
                var statusWhere = new SqlWhere();
                statusWhere.Connection = ConnectionSign.AND;
                statusWhere.ColumnName = EIdea.LocalState.ToString();
                statusWhere.Search = SearchSign.Equal;
                statusWhere.Value = ErrorCode.NoError;
                wheres.Add(statusWhere);
            }
            //Planuuid
            var planuuidWhere = new SqlWhere();
            planuuidWhere.Connection = ConnectionSign.AND;
            planuuidWhere.ColumnName = EIdea.Planuuid.ToString();
            planuuidWhere.Search = SearchSign.IN;
            planuuidWhere.Value = planuuids.ToArray();
            wheres.Add(planuuidWhere);
            //Groupuuid
            var groupWhere = new SqlWhere();
            groupWhere.Connection = ConnectionSign.AND;
            groupWhere.ColumnName = EIdea.Groupuuid.ToString();
            groupWhere.Search = SearchSign.NotIn;
            groupWhere.Value = notGroupuuids.ToArray();
            wheres.Add(groupWhere);
            //order by IdeaID asc
            List<SqlSort> sqlSorts = new List<SqlSort>();
            SqlSort sqlSort = new SqlSort();
            sqlSort.ColumnName = EIdea.IdeaID.ToString();
            sqlSort.Order = Order.ASC;
            sqlSorts.Add(sqlSort);

            ideas = Setting.iIdea.GetList(key, wheres, sqlSorts, null, null, EIdea.Ideauuid);
            return ideas.Select(r => r.Ideauuid.ToString()).ToList();
        }
		public static List<MIdea> GetUploadIdeaByuuids(DBKey key, List<string> ideauuids)
        {
            // Returns full rows for the given Ideauuids. ideauuids must be non-null.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var tagWhere = new SqlWhere();
            tagWhere.ColumnName = EIdea.Ideauuid.ToString();
            tagWhere.Search = SearchSign.IN;
            tagWhere.Value = ideauuids.ToArray();
            wheres.Add(tagWhere);
            return Setting.iIdea.GetList(key, wheres, null, null, null);
        }

		/// <summary>
		/// 更新创意报表
		/// </summary>
		/// <param name="key"></param>
		/// <param name="report"></param>
		public static void UpdateReport(DBKey key, List<MReportDay> report)
		{
			// Builds one UPDATE per report entry, matched on ideaid and joined with semicolons,
			// and runs them as a single batch through Setting.iKeyWord's ExecuteNonQuery. Values
			// are appended in their default ToString form. Null or empty input does nothing.
			if (report == null || report.Count == 0)
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			foreach (MReportDay rd in report)
			{
				sb.Append("update Idea set RClick=");
				sb.Append(rd.RClick);
				sb.Append(",RCost=");
				sb.Append(rd.RCost);
				sb.Append(",RCpc=");
				sb.Append(rd.RCpc);
				sb.Append(",RCtr=");
				sb.Append(rd.RCtr);
				sb.Append(",RImpression=");
				sb.Append(rd.RImpression);
				sb.Append(" where ideaid=");
				sb.Append(rd.IdeaID);
				sb.Append(";");
			}
			Setting.iKeyWord.ExecuteNonQuery(key, sb.ToString());
		}

		public static List<int> GetAllRepeatTags(DBKey key)
		{
			// Returns every stored RepeatTag. ImportIdeaFromExcel seeds its duplicate set from
			// this list.
			return Setting.iIdea.GetAllRepeatTags(key);
		}

		/// <param name="key"></param>
		/// <param name="liIdeas"></param>
		/// <param name="imp"></param>
		/// <param name="Import_Callback"></param>
		/// <returns></returns>
		public static List<ModelImpIdeaDTO> ImportIdeaFromExcel(DBKey key, List<ModelImpIdeaDTO> liIdeas ,ref ImportResultDTO imp, AsyncCallback Import_Callback)
		{
			// Imports new ideas from parsed sheet rows. Plans and their named groups are loaded
			// once up front. Each row is checked for plan, preference, group and duplicate, and
			// passing rows become MIdea objects inserted in batches. Failures are recorded on each
			// DTO, and the same list is returned for ConvertImpDTOToDataTable. Import_Callback is
			// invoked directly once per row, so it must not be null.
			bool importResult = true;
			// A null list fails the whole import and returns null. imp still receives the failure
			// text, so it must be non-null.
			if (liIdeas == null)
			{
				importResult = false;
				imp.OpResult = importResult ? "导入成功" : "导入失败";
				return null;
			}


			List<MIdea> validateIdeas = new List<MIdea>();
			// The account id is parsed from key.Key as a long. Its domain list is attached to
			// every row and later used by validation.
			string[] domainUrls = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;
			//开始统计
			Stopwatch s = new Stopwatch();
			s.Reset();
			s.Start();
            var ImportAsyncCallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = liIdeas.Count };
            int number = 0;
            // The first pass collects the distinct plan names and, for each plan name, the set of
            // group names used under it. Groups are then fetched per plan only for names that
            // appear in the file.
            HashSet<string> planNamesSet = new HashSet<string>();//从liIdeas中取出PlanName
            Dictionary<string, List<MGroup>> dicPlanGroup = new Dictionary<string, List<MGroup>>();//key为planUuid
            Dictionary<string, HashSet<string>> dicPlanNameAndChildNames = new Dictionary<string, HashSet<string>>();
            foreach (ModelImpIdeaDTO idea in liIdeas)
            {
                planNamesSet.Add(idea.PlanName);
                if (!dicPlanNameAndChildNames.ContainsKey(idea.PlanName)) dicPlanNameAndChildNames[idea.PlanName] = new HashSet<string>();
                dicPlanNameAndChildNames[idea.PlanName].Add(idea.GroupName);
            }
			List<MPlan> plans = BPlan.GetPlansByName(key, planNamesSet.ToArray());
			// ToDictionary throws ArgumentException if two returned plans share a CpcPlanName.
			Dictionary<string, MPlan> dicPlan = plans.ToDictionary(p => p.CpcPlanName, p => p);
			HashSet<string> planNames = new HashSet<string>();//获取真正需要操作的PlanName
						
			foreach (MPlan p in plans)
			{
				planNames.Add(p.CpcPlanName);
				// Indexing dicPlanNameAndChildNames by the plan's name expects BPlan to return
				// only plans whose name was requested. Any other name throws KeyNotFoundException.
				dicPlanGroup.Add(p.Planuuid, BGroup.GetGroupsByName(key, dicPlanNameAndChildNames[p.CpcPlanName].ToArray(), p.Planuuid));
			}
            //判断是不是小号模板创意
            bool isSmallAccount = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");
			//批量保存
            HashSet<int> allHashSet = new HashSet<int>(GetAllRepeatTags(key)); //从缓存中查验创意是否重复
			foreach (ModelImpIdeaDTO ideaImp in liIdeas)
			{
				MPlan plan = new MPlan();
				MGroup childGroup = new MGroup();
				ImportAsyncCallbackEvnetResult.CurrentNumber = ++number;
                // Progress is reported before any check, so CurrentNumber counts rows attempted,
                // failures included.
                Import_Callback(new MyAsyncResult(ImportAsyncCallbackEvnetResult));
				//先判断计划是否存在
				if (!planNames.Contains(ideaImp.PlanName))
				{
					importResult = false;
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = "推广计划不存在";
					continue;
				}
				// Every name in planNames is a key of dicPlan, since both were built from the same
				// plans list.
				plan = (MPlan)dicPlan[ideaImp.PlanName];
				ideaImp.DomainUrls = domainUrls;
                
                //和创意倾向有关的创意数据
                if (isSmallAccount && BAccount.CurrentAdType == MelrorixAdTypes.AdTypePc)
                {
                    if (string.IsNullOrEmpty(ideaImp.Preference))
                    {
                        importResult = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = "创意偏好填写不符合规范，请填写八准创意或普通创意。";
                        continue;
                    }
                    if (!ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) && !ideaImp.Preference.Equals(AppSetting.IdeaNormalString))
                    {
                        importResult = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = "创意偏好填写不符合规范，仅支持八准创意和普通创意。";
                        continue;
                    }
                } else
                {
                    ideaImp.Preference = ModelService.IdeaValue.PreferenceStr(IdeaPreferenceType.Normal);
                }
                
				//找分组
				if (dicPlanGroup.ContainsKey(plan.Planuuid))
				{
					List<MGroup> childGroups = dicPlanGroup[plan.Planuuid];
					childGroup = childGroups.Find(g => g.GroupName.Equals(ideaImp.GroupName));
				}
				//如果分组不存在
				if (childGroup == null)
				{
					importResult = false;
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = "推广组不存在";
					continue;
				}

				var adType = BAccount.CurrentAdType;
				// For the Wap ad type the mobile URL cells are blanked before the repeat tag is
				// computed and the idea is built.
				if (adType == MelrorixAdTypes.AdTypeWap)
				{
					ideaImp.MobileNavigateUrl = string.Empty;
					ideaImp.MobileDisplayUrl = string.Empty;
				}
				// The tag combines group uuid, title, both descriptions, display URL and navigate
				// URL. Two rows with the same values in the same group yield the same tag, which
				// is how duplicates are detected.
				int repeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(childGroup.Groupuuid,
					ideaImp.IdeaTitle,
					ideaImp.IdeaDescp1,
					ideaImp.IdeaDescp2,
					ideaImp.DisplayUrl,
					ideaImp.NavigateUrl);

                var repeated = allHashSet.Contains(repeatTag);
				if (repeated)
				{
					importResult = false;
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = "同组内创意已经存在";
					continue;//重复 导入失败
				}
				allHashSet.Add(repeatTag);

				// New ideas start with Tag Uploaded, the state GetUploadIdeas queries for. A fresh
				// local uuid comes from NewUUID.
				MIdea idea = new MIdea()
				{
					Ideauuid = NewUUID(key),
					Planuuid = plan.Planuuid,
					Groupuuid = childGroup.Groupuuid,
					CreateTime = DateTime.Now,
					Description1 = ideaImp.IdeaDescp1,
					Description2 = ideaImp.IdeaDescp2,
					GroupID = childGroup.GroupID,
					IdeaID = 0,//服务器生成
					Pause = ideaImp.Pause,
					CpcPlanId = plan.CpcPlanId,
					ShowUrl = ideaImp.DisplayUrl,
					Tag = OnlineType.Uploaded,
					Title = ideaImp.IdeaTitle,
					UpdateTime = DateTime.Now,
					VisitUrl = ideaImp.NavigateUrl,
					MobileShowUrl = ideaImp.MobileDisplayUrl,
					MobileVisitUrl=ideaImp.MobileNavigateUrl,
                    Preference=ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString)? IdeaPreferenceType.EightCriteria : IdeaPreferenceType.Normal,
					RepeatTag = repeatTag,
				};
				// LocalState stores the validation result against the account domains. The row is
				// queued for insert whatever that result is.
				idea.LocalState = ModelService.IdeaValue.Validate(idea, domainUrls);
				validateIdeas.Add(idea);
				//每1万条插入一次数据库
				if (validateIdeas.Count % 10000 == 0)
				{
					Insert(key, validateIdeas, null);
					validateIdeas.Clear();
				}				
			}
			//保存剩下的创意数据
			if (validateIdeas.Count > 0)
			{
                Insert(key, validateIdeas, null);
				validateIdeas.Clear();
			}
			s.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的推广创意：{0}个，{1}毫秒", liIdeas.Count, s.ElapsedMilliseconds));
			// A single failed row makes OpResult the failure text, even though the other rows were
			// inserted.
			imp.OpResult = importResult ? "导入成功" : "导入失败";
		   return liIdeas;
		}

		public static List<ModelImpIdeaDTO> ModifyIdeaFromExcel(DBKey key, List<ModelImpIdeaDTO> liIdeas, ref ImportResultDTO imp, AsyncCallback Import_Callback)
		{
			// Applies edits from an update sheet to existing ideas. Rows are matched by IdeaId
			// through one bulk lookup, or, when IdeaId is "0", by exact content within the named
			// group. Edited ideas are validated and their Tag recomputed. UpdateIdeasTag then sets
			// column tags against the backups, and all collected rows are saved with one Update.
			bool importResult = true;
			if (liIdeas == null)
			{
				importResult = false;
				imp.OpResult = importResult ? "导入成功" : "导入失败";
				return null;
			}
			
			//开始统计
			Stopwatch s = new Stopwatch();
			s.Reset();
			s.Start();
			List<MIdea> lstIdea = new List<MIdea>();
			HashSet<string> setIdeaId = new HashSet<string>();
			foreach (var ideaImp in liIdeas)
			{
				setIdeaId.Add(ideaImp.IdeaId);
			}
			//根据ID 查询创意所属计划、推广组
			Dictionary<string, MIdea> ideasDic = BIdea.GetIdeaByIdeaIds(key, new List<string>(setIdeaId).ToArray());
			var ImportAsyncCallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = liIdeas.Count };
            int number = 0;
            // Distinct plan and group names across all rows. Groups are not tied to their plan
            // here, so each plan is searched for every group name in the file.
            List<string> planNames= new List<string>();
			List<string> groupNames = new List<string>();
			//收集需要操作的PlanName、GroupName
			foreach (var idea in liIdeas)
			{
				if (!planNames.Contains(idea.PlanName))
				{
					planNames.Add(idea.PlanName);
				}
				if (!groupNames.Contains( idea.GroupName))
				{
					groupNames.Add(idea.GroupName);
				}
			}
			//执行数据库操作
			List<MPlan> plans=new List<MPlan>();
			 plans =BPlan.GetPlansByName(key, planNames.ToArray());
			 Dictionary<string , List<MGroup>> dicPlanGroup = new Dictionary<string , List<MGroup>>();
			HashSet<string> repetoryName = new HashSet<string>();
			foreach(var p in plans)
			{
				if (!repetoryName.Contains(p.CpcPlanName))
				{
					repetoryName.Add(p.CpcPlanName);
				}
				if (!dicPlanGroup.ContainsKey(p.Planuuid))
				{
					// Each plan gets the groups matching any name in the file. The per-row Find
					// then picks the one named on that row.
					dicPlanGroup.Add(p.Planuuid, BGroup.GetGroupsByName(key, groupNames.ToArray(), p.Planuuid));
				}
			}
            //判断是不是小号模板创意
            bool isSmallAccount = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");

			//循环产生更改的数据
			foreach (ModelImpIdeaDTO ideaImp in liIdeas)
			{
				MPlan plan = new MPlan();
				MGroup childGroup = new MGroup();
				MIdea idea = null;
				ImportAsyncCallbackEvnetResult.CurrentNumber=++number;
				Import_Callback( new MyAsyncResult( ImportAsyncCallbackEvnetResult));
				if (string.IsNullOrEmpty(ideaImp.IdeaId))
				{
					importResult = false;
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = "创意ID未填写";
					continue;
				}
				// Plan and group names are optional. When the plan is blank neither is checked,
				// and childGroup stays the fresh MGroup created at the top of the loop.
				if (!String.IsNullOrEmpty(ideaImp.PlanName))
				{
					if (!repetoryName.Contains(ideaImp.PlanName)) //如果计划不存在
					{
						importResult = false;
						ideaImp.ImportResult = false;
						ideaImp.FailedReason = "推广计划不存在";
						continue;
					}
					plan = (MPlan)plans.Find(m => m.CpcPlanName.Equals(ideaImp.PlanName));
					if (!String.IsNullOrEmpty(ideaImp.GroupName))
					{
						if (dicPlanGroup.ContainsKey(plan.Planuuid))
						{
							List<MGroup> childGroups = dicPlanGroup[plan.Planuuid];
							childGroup = childGroups.Find(g => g.GroupName.Equals(ideaImp.GroupName));

						}
						if (childGroup == null)
						{
							importResult = false;
							ideaImp.ImportResult = false;
							ideaImp.FailedReason = "推广组不存在";
							continue;
						}
					}
				}
				// A non-zero id must be among the bulk-loaded ideas. An id of "0" looks the idea
				// up by title, descriptions, URLs and the group found above.
				if (ideaImp.IdeaId!="0")
				{
					if(!ideasDic.TryGetValue(ideaImp.IdeaId,out idea))
					{
						importResult = false;
						ideaImp.ImportResult = false;
						ideaImp.FailedReason = "创意ID不存在";
						continue;
					}
				}
				else
				{
					idea = BIdea.GetIdeaByTitle(key, ideaImp.IdeaTitle, ideaImp.IdeaDescp1, ideaImp.IdeaDescp2, ideaImp.NavigateUrl, ideaImp.DisplayUrl, childGroup.Groupuuid);
				}
				if (idea == null)
				{
					importResult = false;
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = "创意ID不存在";
					continue;
				}
				List<string> errMsgs = new List<string>();
				ideaImp.DomainUrls = BAccount.CurrentAccount.domains;
				// UpdateValidate fills errMsgs. The messages are stored on the row and also
				// appended to imp.FailedReason, with no separator between one row's messages and
				// the next.
				if (!ideaImp.UpdateValidate(ref errMsgs))
				{                  
					importResult = false;
					imp.FailedReason += string.Join(";", errMsgs.ToArray());                   
					ideaImp.ImportResult = false;
					ideaImp.FailedReason = string.Join(";", errMsgs.ToArray());                  

					continue;
				}
                //和创意倾向有关的创意数据
                if (isSmallAccount && BAccount.CurrentAdType == MelrorixAdTypes.AdTypePc)
                {
                    if (string.IsNullOrEmpty(ideaImp.Preference))
                    {
                        importResult = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = "创意偏好填写不符合规范，请填写八准创意或普通创意。";
                        continue;
                    }
                    if (!ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) && !ideaImp.Preference.Equals(AppSetting.IdeaNormalString))
                    {
                        importResult = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = "创意偏好填写不符合规范，仅支持八准创意和普通创意。";
                        continue;
                    }
                }
                else
                {
                    ideaImp.Preference = ModelService.IdeaValue.PreferenceStr(IdeaPreferenceType.Normal);
                }

                idea.Title = ideaImp.IdeaTitle;
                idea.Description1 = ideaImp.IdeaDescp1;
                idea.Description2 = ideaImp.IdeaDescp2;
                idea.ShowUrl = ideaImp.DisplayUrl;
                idea.VisitUrl = ideaImp.NavigateUrl;

                // Mobile URLs are optional: a blank cell keeps the stored value, the literal 删除
                // clears it, and anything else replaces it.
                idea.MobileShowUrl = string.IsNullOrEmpty(ideaImp.MobileDisplayUrl) ? idea.MobileShowUrl : ideaImp.MobileDisplayUrl.Equals("删除") ? "" : ideaImp.MobileDisplayUrl;
                idea.MobileVisitUrl = string.IsNullOrEmpty(ideaImp.MobileNavigateUrl) ? idea.MobileVisitUrl : ideaImp.MobileNavigateUrl.Equals("删除") ? "" : ideaImp.MobileNavigateUrl;

                idea.Preference = ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) ? IdeaPreferenceType.EightCriteria : IdeaPreferenceType.Normal;
				idea.UpdateTime = DateTime.Now;
				// Validated without a domain list, unlike the insert path, which passes the
				// account domains.
				idea.LocalState=ModelService.IdeaValue.Validate(idea,null);
				// Ideas already Uploaded keep that tag. For others, ValidateTag decides the tag
				// from their current values.
				if ((OnlineType.Uploaded) != idea.Tag)//如果只是在本地修改
				{
					idea.Tag = ModelService.IdeaValue.ValidateTag(idea);
				}

				// Only ideas that end up HitForbidden or still Uploaded are collected and written.
				// Other rows are not saved.
				if (idea.Tag == OnlineType.HitForbidden || idea.Tag == OnlineType.Uploaded)// 如果修改后需要要上传：创意变成待上传
				{
					lstIdea.Add(idea);
					if (bindingDataKey.ContainsKey(idea.Ideauuid))
					{
						bindingDataKey.Remove(idea.Ideauuid);
					}
					// Rows that are not collected keep the ImportResult set by
					// GetIdeaImportUpdateDTO, which starts it at true.
					ideaImp.ImportResult = true;
				}
			}
			s.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的推广创意：{0}个，{1}毫秒", liIdeas.Count, s.ElapsedMilliseconds));
			//批量修改创意数据并tag被修改过的
			s.Reset();
			s.Start();
			// Column tags must be recomputed before Update so the saved rows carry their Modify or
			// Default marks and any Tag reset.
			UpdateIdeasTag(lstIdea);//已修改与未修改
			Update(key, lstIdea, null);
			s.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库修改的推广创意：{0}个，{1}毫秒", liIdeas.Count, s.ElapsedMilliseconds));
			s = null;
			imp.OpResult = importResult ? "导入成功" : "导入失败";
			return liIdeas;
		}

		public static void CreatePlanuuidAndTagIndex(DBKey key)
		{
            // Creates a composite index on (Planuuid, Tag), the pair GetUploadIdeas filters on. IF
            // NOT EXISTS makes repeated calls harmless.
            Setting.iKeyWord.ExecuteNonQuery(key, "CREATE INDEX IF NOT EXISTS idea_index_tag ON Idea (Planuuid,Tag)");
		}

		public static DataTable  ConvertImpDTOToDataTable(List<ModelImpIdeaDTO> liIdea)
		{
            // Builds the result sheet in the same column order GetIdeaImportDTO reads by position,
            // plus result and reason columns. Failed rows show their FailedReason and successful
            // rows an empty reason. A null list returns null rather than an empty table.
            DataTable dtIdea = new DataTable("创意");
            dtIdea.Columns.Add("推广计划名称（必填）", typeof(string));
			dtIdea.Columns.Add("推广组（必填）", typeof(string));
            dtIdea.Columns.Add("标题（必填）", typeof(string));
			dtIdea.Columns.Add("描述1（必填）", typeof(string));
			dtIdea.Columns.Add("描述2（选填）", typeof(string));

			dtIdea.Columns.Add("默认访问url（必填）", typeof(string));
			dtIdea.Columns.Add("默认显示url（选填）", typeof(string));

            dtIdea.Columns.Add("移动访问url（选填）", typeof(string));
            dtIdea.Columns.Add("移动显示URL（选填）", typeof(string));

            dtIdea.Columns.Add("创意偏好（选填）", typeof(string));

            dtIdea.Columns.Add("导入结果", typeof(string));
            dtIdea.Columns.Add("失败原因", typeof(string));
            if (liIdea != null)
            {
                foreach (ModelImpIdeaDTO idea in liIdea)
                {
                    DataRow dr = dtIdea.NewRow();
                    dr["推广计划名称（必填）"] = idea.PlanName;
					dr["推广组（必填）"] = idea.GroupName;
                    dr["标题（必填）"] = idea.IdeaTitle;
					dr["描述1（必填）"] = idea.IdeaDescp1;
					dr["描述2（选填）"] = idea.IdeaDescp2;
					dr["默认访问url（必填）"] = idea.NavigateUrl;

					dr["默认显示url（选填）"] = idea.DisplayUrl;
                    dr["移动访问url（选填）"] = idea.MobileNavigateUrl;
                    dr["移动显示URL（选填）"] = idea.MobileDisplayUrl;

                    dr["创意偏好（选填）"] = idea.Preference;
                    dr["导入结果"] = idea.ImportResult ? "导入成功" : "导入失败";
                    dr["失败原因"] = idea.ImportResult ? "" : idea.FailedReason;
                    dtIdea.Rows.Add(dr);
                }
            }
            else
            {
                return null;
            }
            return dtIdea;
		}

		//把DataTable中的数据填充到liIdeas（格式化处理方式如下：字符串去除空格，全角转半角，繁体转简体）
		public static List<ModelImpIdeaDTO> GetIdeaImportDTO(DataTable dtIdea)
		{
			List<ModelImpIdeaDTO> liIdeaImp = new List<ModelImpIdeaDTO>();
			foreach (DataRow dr in dtIdea.Rows)
			{
				// Cells are read by position: 0 plan, 1 group, 2 title, 3 and 4 descriptions, 5
				// visit URL, 6 display URL, 7 mobile visit URL, 8 mobile display URL, 9
				// preference. Text and preference also get the traditional-to-simplified step. URL
				// fields get the ideographic full stop turned into '.'. Plan and group names get
				// only space removal and ReplaceChar. Every DTO starts as succeeded with Pause
				// false.
				liIdeaImp.Add(new ModelImpIdeaDTO()
                {
                    DisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[6].ToString().Trim()))).Replace('。', '.'),
                    MobileDisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[8].ToString().Trim()))).Replace('。', '.'),
					GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(dr[1].ToString().Trim())),
                    IdeaDescp1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[3].ToString().Trim())))),
                    IdeaDescp2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[4].ToString().Trim())))),
                    IdeaTitle = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[2].ToString().Trim())))),
                    NavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[5].ToString().Trim()))).Replace('。', '.'),
                    MobileNavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[7].ToString().Trim()))).Replace('。', '.'),
                    Preference = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[9].ToString().Trim())))),
					PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(dr[0].ToString().Trim())),
                    FailedReason = String.Empty,
                    ImportResult = true,
                    Pause = false

                });
			}
			return liIdeaImp;
		}

        //把DataTable中的数据填充到liIdeas（格式化处理方式如下：字符串去除空格，全角转半角，繁体转简体）
        public static List<ModelImpIdeaDTO> GetIdeaImportUpdateDTO(DataTable dtIdea)
        {
            List<ModelImpIdeaDTO> liIdeaImp = new List<ModelImpIdeaDTO>();
			foreach (DataRow dr in dtIdea.Rows)
            {
                // Same layout shifted by one, with the idea id in column 0. Unlike the insert
                // reader, only the preference cell is trimmed and stripped of spaces.
                liIdeaImp.Add(new ModelImpIdeaDTO()
                {
                    DisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[7].ToString())).Replace('。', '.'),
                    MobileDisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[9].ToString())).Replace('。', '.'),
					GroupName = MyConvert.ReplaceChar(dr[2].ToString()),
                    IdeaDescp1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(dr[4].ToString()))),
                    IdeaDescp2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(dr[5].ToString()))),
                    IdeaTitle = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(dr[3].ToString()))),
                    NavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[6].ToString())).Replace('。', '.'),
					MobileNavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[8].ToString())).Replace('。', '.'),
                    Preference = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(dr[10].ToString().Trim())))),
                    PlanName = MyConvert.ReplaceChar(dr[1].ToString()),
                    IdeaId = MyConvert.ReplaceChar(dr[0].ToString()),
                    FailedReason = String.Empty,
					ImportResult = true,
					Pause = false
                });
            }
            return liIdeaImp;
        }

        public static List<long> GetIdeaIDsServer(DBKey key)
        {
            // Loads every idea with all columns and returns their IdeaIDs, including 0 for ideas
            // never assigned one.
            List<MIdea> ideas = Setting.iIdea.GetList(key, null);
            List<long> ideaIDs = new List<long>();
            foreach (MIdea item in ideas)
            {
                ideaIDs.Add(item.IdeaID);
            }
            return ideaIDs;
        }

        public static int GetTotalIdeaCount(DBKey key)
        {
            // Counts all rows with custom SQL. MyToInt32 converts the scalar result.
            string sql = "SELECT count(1) From Idea";
            object count = Setting.iIdea.ExecuteScalarCustom(key, sql);
            return MyTools.MyToInt32(count);
        }

        public static void UpdateIdeaPlanId(DBKey key, string planuuid, long planid)
        {
            // Sets CpcPlanId on every idea of one plan. planid is a long and enters the SQL as
            // digits. The uuid has its quotes doubled, and a null uuid becomes an empty string.
            var sbSql = new StringBuilder("UPDATE Idea SET CpcPlanId = " + planid);
            sbSql.AppendFormat(" WHERE Planuuid = '{0}'", (planuuid ?? string.Empty).Replace("'", "''"));
            Setting.iIdea.ExecuteNonQuery(key, sbSql.ToString());
        }

        public static void UpdateIdeaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        { 
            // One UPDATE per dictionary entry, run as one batch, with quotes in each group uuid
            // doubled. An empty dictionary sends an empty string to ExecuteNonQuery.
            var sbSql = new StringBuilder();
            foreach (KeyValuePair<string, long> de in grpUuidAndIdDic)
            {
                sbSql.AppendFormat("UPDATE Idea SET GroupId = {0} WHERE Groupuuid = '{1}';", de.Value, de.Key.Replace("'", "''"));
            }
            Setting.iIdea.ExecuteNonQuery(key, sbSql.ToString());
        }

		public static void UpdateMisc(DBKey key, List<MIdea> aModelIdeas, ComBoxValue4AdvancedEditor ComBoxValue, AsyncCallback UpdateAsyncCallbackEvnet)
		{
			// Recomputes column tags only for the fields the advanced-editor choice covers. It
			// then resets Tag to Default when no tag is Modify and the idea is not Uploaded.
			// Comparison uses Equals on the backup value, so a null backup for the chosen field
			// throws NullReferenceException.
			foreach (MIdea m in aModelIdeas)
			{
				switch (ComBoxValue)
				{
					case ComBoxValue4AdvancedEditor.Title://标题
						if (m.TitleBackup.Equals(m.Title))//表示修改后与原来的一样
						{
							m.TitleTag = ColumnState.Default;
						}
						else
						{
							m.TitleTag = ColumnState.Modify;
						}
						m.IsEnabled_Title = true;
						break;
					case ComBoxValue4AdvancedEditor.D1://描述1
						if (m.Description1Backup.Equals(m.Description1))//表示修改后与原来的一样
						{
							m.Description1Tag = ColumnState.Default;
						}
						else
						{
							m.Description1Tag = ColumnState.Modify;
						}
						m.IsEnabled_Description1 = true;
						break;
					case ComBoxValue4AdvancedEditor.D2://描述2
						if (m.Description2Backup.Equals(m.Description2))//表示修改后与原来的一样
						{
							m.Description2Tag = ColumnState.Default;
						}
						else
						{
							m.Description2Tag = ColumnState.Modify;
						}
						m.IsEnabled_Description2 = true;
						break;
					// This case recomputes the title tag as well as both description tags.
					case ComBoxValue4AdvancedEditor.D1AndD2://描述1、描述2
						if (m.TitleBackup.Equals(m.Title))//表示修改后与原来的一样
						{
							m.TitleTag = ColumnState.Default;
						}
						else
						{
							m.TitleTag = ColumnState.Modify;
						}
						m.IsEnabled_Title = true;
						if (m.Description1Backup.Equals(m.Description1))//表示修改后与原来的一样
						{
							m.Description1Tag = ColumnState.Default;
						}
						else
						{
							m.Description1Tag = ColumnState.Modify;
						}
						m.IsEnabled_Description1 = true;
						if (m.Description2Backup.Equals(m.Description2))//表示修改后与原来的一样
						{
							m.Description2Tag = ColumnState.Default;
						}
						else
						{
							m.Description2Tag = ColumnState.Modify;
						}
						m.IsEnabled_Description2 = true;
						break;
				}
				//更新Tag
				if ((m.Tag != OnlineType.Uploaded) && m.Description1Tag == ColumnState.Default && m.Description2Tag == ColumnState.Default && m.PauseTag == ColumnState.Default && m.ShowUrlTag == ColumnState.Default && m.TitleTag == ColumnState.Default && m.VisitUrlTag == ColumnState.Default && m.MobileVisitUrlTag == ColumnState.Default && m.MobileShowUrlTag == ColumnState.Default)
				{
					m.Tag = OnlineType.Default;
				}
			}
			Update(key, aModelIdeas, UpdateAsyncCallbackEvnet);
		}

        /// <summary>
        /// 更新创意推广质量度、卡背原因
        /// </summary>
		/// <param name="aDbkey"></param>
		/// <param name="cpcIdeaIdList"></param>
		/// <param name="statusList"></param>
		/// <param name="pauseList"></param>
		/// <param name="auditFailedReasonList"></param>
		/// <param name="qualities"></param>
		/// <param name="AsyncUpdateQualityCallback"></param>
		public static void UpdateStatus(
			DBKey aDbkey,
			List<string> cpcIdeaIdList,
			List<int> statusList,
			 List<int> pauseList,
			List<string> auditFailedReasonList,
			 List<long> qualities,
			AsyncCallback AsyncUpdateQualityCallback)
		{
			// Copies server-reported status, pause flag, audit reason and quality onto local
			// ideas. The five lists are parallel: entry u of each belongs to cpcIdeaIdList[u], so
			// every list needs at least that many entries. Ideas are loaded with only Ideauuid and
			// IdeaID and written straight through the data layer, so bindingDataKey is left as is.
			// Ids not found locally are skipped.
			if (cpcIdeaIdList == null || cpcIdeaIdList.Count == 0)
			{
				return;
			}
			var ideas = GetIdeaByIdeaIds(aDbkey, cpcIdeaIdList.ToArray(), new EIdea[] { EIdea.Ideauuid, EIdea.IdeaID });

			if (ideas != null && ideas.Count > 0)
			{
				for (int u = 0; u < cpcIdeaIdList.Count; u++)
				{
					string cpcIdeaId = cpcIdeaIdList[u];
					if (ideas.ContainsKey(cpcIdeaId))
					{
						ideas[cpcIdeaId].Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)statusList[u];
						// A pause value of 1 means paused; any other value means not paused.
						ideas[cpcIdeaId].Pause = pauseList[u] == 1;
						ideas[cpcIdeaId].AuditFailedReason = auditFailedReasonList[u];
						ideas[cpcIdeaId].Quality = qualities[u];
					}
				}
				Setting.iIdea.Update(aDbkey, ideas.Values.ToList(), AsyncUpdateQualityCallback);
			}
		}

		/// <summary>
		/// 根据创意uuid，返回不同的本地状态
		/// </summary>
		/// <param name="dBKey"></param>
		/// <param name="ideaUuids"></param>
		/// <returns></returns>
		public static HashSet<int> idHaveOtherLocalState(DBKey dBKey, List<string> ideaUuids)
		{
			// Returns the distinct LocalState values of the given ideas. Each uuid is quoted with
			// its single quotes doubled and null becomes empty, so [a, b'c] gives in ('a','b''c').
			// An empty list gives in (''). ideaUuids itself must be non-null.
			StringBuilder sb = new StringBuilder("select distinct localstate from idea where ideauuid in ('");
			sb.Append(string.Join("','", ideaUuids.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()));
			sb.Append("')");
			return Setting.iIdea.GetCustomQueryLocalState(dBKey, sb.ToString());
		}
		public static Boolean idHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
		{
			// True when any idea has a LocalState numerically greater than errorCode. The limit of
			// 1 stops after the first such row.
			StringBuilder sb = new StringBuilder("select localstate from idea where localstate > ");
			sb.Append((int)errorCode);
			sb.Append(" limit 1");
			HashSet<int> states = Setting.iIdea.GetCustomQueryLocalState(dBKey, sb.ToString());
			if (states.Count > 0)
			{
				return true;
			}
			return false;
		}

		public static void UpdateIdeasTag(List<MIdea> ideas)
		{
			// Recomputes all nine column tags by comparing each value with its backup using ==.
			// Tag is reset to Default when the idea is not Uploaded and every column tag is
			// Default. Only the in-memory models change; callers save them afterwards, as
			// ModifyIdeaFromExcel does.
			foreach (MIdea m in ideas)
			{
				if (m.Description1Backup == m.Description1)
				{
					m.Description1Tag = ColumnState.Default;
				}
				else
				{
					m.Description1Tag = ColumnState.Modify;
				}
				if (m.Description2Backup == m.Description2)
				{
					m.Description2Tag = ColumnState.Default;
				}
				else
				{
					m.Description2Tag = ColumnState.Modify;
				}
				if (m.TitleBackup == m.Title)
				{
					m.TitleTag = ColumnState.Default;
				}
				else
				{
					m.TitleTag = ColumnState.Modify;
				}
				if (m.PauseBackup == m.Pause)
				{
					m.PauseTag = ColumnState.Default;
				}
				else
				{
					m.PauseTag = ColumnState.Modify;
				}
				if (m.VisitUrlBackup == m.VisitUrl)
				{
					m.VisitUrlTag = ColumnState.Default;
				}
				else
				{
					m.VisitUrlTag = ColumnState.Modify;
				}
				if (m.MobileVisitUrlBackup == m.MobileVisitUrl)
				{
					m.MobileVisitUrlTag = ColumnState.Default;
				}
				else
				{
					m.MobileVisitUrlTag = ColumnState.Modify;
				}
				if (m.ShowUrlBackup == m.ShowUrl)
				{
					m.ShowUrlTag = ColumnState.Default;
				}
				else
				{
					m.ShowUrlTag = ColumnState.Modify;
				}
				if (m.MobileShowUrlBackup == m.MobileShowUrl)
				{
					m.MobileShowUrlTag = ColumnState.Default;
				}
				else
				{
					m.MobileShowUrlTag = ColumnState.Modify;
				}
				if (m.PreferenceBackup == m.Preference)
                {
					m.PreferenceTag = ColumnState.Default;
				}
				else
				{
					m.PreferenceTag = ColumnState.Modify;
				}

				//更新Tag
				if ((m.Tag != OnlineType.Uploaded) && m.Description1Tag == ColumnState.Default
					&& m.Description2Tag == ColumnState.Default
					&& m.PauseTag == ColumnState.Default
					&& m.ShowUrlTag == ColumnState.Default
					&& m.TitleTag == ColumnState.Default
					&& m.VisitUrlTag == ColumnState.Default
					&& m.MobileShowUrlTag == ColumnState.Default
					&& m.MobileVisitUrlTag == ColumnState.Default
					&& m.PreferenceTag == ColumnState.Default
					)
				{
					m.Tag = OnlineType.Default;
				}
			}
		}

		#region [店铺推广]
		/// <summary>
		/// 产生UUID
		/// </summary>
		/// <returns></returns>
		public static string NewUUID(DBKey key)
		{
			// Asks UUIDGenerator for the next uuid in the Idea sequence of this database.
			return UUIDGenerator.NewUUID(key,UUIDGeneratorType.Idea);
		}
		private static HashSet< string> GetUuidsByFilter(DBKey key)
		{
			// Combines filters by intersection. The first filter seeds the empty set with a union
			// and each later one intersects, so {1,2,3} then {2,3,4} give {2,3}. The special
			// approved-quality filters continue the same chain and narrow the result further. With
			// no filters at all the set stays empty. Each Exceute call runs the filter's own
			// query.
			bool isFirst = true;
			HashSet<string> result = new HashSet<string>();
			if (currentFilters != null && currentFilters.Count > 0)//自定义筛选器
			{
				foreach (var f in currentFilters.Values)
				{
					if (isFirst)
					{
						result.UnionWith(f.Exceute(key));
						isFirst = false;
					}
					else
					{
						result.IntersectWith(f.Exceute(key));
					}
				}
			}
			
			if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.QualityStatusIsApproved))
			{
				foreach (var f in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.QualityStatusIsApproved))
				{
					if (isFirst)
					{
						result.UnionWith(f.Exceute(key));
						isFirst = false;
					}
					else
					{
						result.IntersectWith(f.Exceute(key));
					}
				}
			}

			return result;
		}
		#endregion

		public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
		{
			return Setting.iIdea.GetDistinctGroupUuids(key, wheres);
		}

		public static List<MIdea> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EIdea[] columns)
		{
			// Pass-through to the data layer with every query part supplied by the caller.
			return Setting.iIdea.GetList(key, wheres, sorts, group, limit, columns);
		}

		public static List<MIdea> GetListAll(DBKey key)
		{
			// Loads every idea with a fixed list of columns. CopyDb copies from this result, so a
			// column not listed here is not carried into the destination.
			return Setting.iIdea.GetList(key, null, null, null, null,
					EIdea.Groupuuid, 
					EIdea.Planuuid, 
					EIdea.Quality,
					EIdea.LocalState, 
					EIdea.RepeatTag, 
					
					EIdea.Status,
					EIdea.TitleTag, 
					EIdea.Description1Tag,	
					EIdea.Description2Tag,
					EIdea.PauseTag, 
					EIdea.ShowUrlTag, 
					EIdea.VisitUrlTag,
					EIdea.Pause,
					EIdea.Title,
					EIdea.Description1, 
					EIdea.Description2,
					EIdea.VisitUrl, 
					EIdea.ShowUrl, 
					
					
					EIdea.MobileVisitUrl,
					EIdea.MobileShowUrl,
					EIdea.TitleBackup,
					EIdea.Description1Backup,
					EIdea.Description2Backup,
                    EIdea.PauseBackup,
					EIdea.MobileVisitUrlBackup,
					EIdea.Preference,
					EIdea.PreferenceBackup,
					EIdea.PreferenceTag);		
		  }

		public static int GetCurMaxUUID(DBKey key)
		{
			// Highest uuid issued for ideas in this database. CopyDb uses the plan and group
			// counterparts as offsets.
			return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.Idea);
		}

		public static List<MIdea> GetAllIdeauuids(DBKey dBKey)
		{
			// Returns every idea with only the Ideauuid column loaded.
			return Setting.iIdea.GetList(dBKey, null, null, null, null, EIdea.Ideauuid);
		}

		public static void CopyDb(DBKey keySrc, DBKey keyDst)
		{
			// Copies all ideas from one database into another. Plan and group uuids are shifted by
			// the destination's current maximum, so with a destination maximum plan uuid of 40,
			// source Planuuid "3" becomes "43". Server ids are cleared, Ideauuid is emptied and
			// Tag becomes Uploaded before the batch insert. Convert.ToInt32 throws if a uuid is
			// not numeric.
			List<MIdea> ideas = GetListAll(keySrc);
			if (ideas != null)
			{
				int planuuid = BPlan.GetCurMaxUUID(keyDst);
				int groupuuid = BGroup.GetCurMaxUUID(keyDst);
				foreach (MIdea idea in ideas)
				{
					idea.Planuuid = (Convert.ToInt32(idea.Planuuid) + planuuid).ToString();
					idea.Groupuuid = (Convert.ToInt32(idea.Groupuuid) + groupuuid).ToString();
					idea.Ideauuid = string.Empty;
					idea.GroupID = 0;
					idea.CpcPlanId = 0;

					idea.CreateTime = DateTime.Now;
					idea.IdeaID = 0;

					idea.Tag = OnlineType.Uploaded;
					idea.UpdateTime = DateTime.Now;
					// Set to NoError first, then replaced by the Validate result against the
					// current account's domains below.
					idea.LocalState = ErrorCode.NoError;
					// Computed after Groupuuid is shifted, so the tag matches the group uuid the
					// idea will have in the destination.
					idea.RepeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(
						 idea.Groupuuid,
						 idea.Title,
						 idea.Description1,
						 idea.Description2,
						 idea.ShowUrl,
						 idea.VisitUrl);
					//验证并赋值LocalState
                    idea.LocalState = ModelService.IdeaValue.Validate(idea, BAccount.CurrentAccount.domains);
                }
				Insert(keyDst, ideas, null);
			}
		}

		public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
		{
			List<MCheckFailedModel> ret = new List<MCheckFailedModel>();

			// Delegates to the data layer, which builds the failed-check models for the given plan
			// uuids.
			ret = Setting.iIdea.GetFailedCheck(dbkey, planuuids);
			return ret;
		}

        public static void UpdateShadowIdea(DBKey dbkey, List<long> ideaid)
        {
            // Delegates to the data layer with the list of numeric idea ids.
            Setting.iIdea.UpdateShadowStatus(dbkey, ideaid);
        }

        public static Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            // Delegates to the data layer, which maps each requested status to its count as
            // strings.
            return Setting.iIdea.GetStatusCount(dbkey, statusList);
        }


    }
}
