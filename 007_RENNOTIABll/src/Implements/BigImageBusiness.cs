/*
 * Manages big-image materials that are stored as MaterialStyle rows. Rows become BigImageEntity
 * objects through TransExp plus TransFromContent, and edits are packed back into Content with
 * TransToContent before saving. Searches combine the SQL from a SearchCondition with a UUID list,
 * made by intersecting the results of the static filters, and they use the merge status that
 * GetSearchCount stores. All instances share a static cache of DataRows keyed by UUID; entries are
 * dropped when a record is updated or deleted, and the whole cache is cleared at the start of
 * GetSearchList. Inserts, updates and deletes keep Tag, ContentTag and ContentBackup in step so
 * that changes can be synced later.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements.Base;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Implements
{
	public class BigImageBusiness : MaterialStyleBaseBusiness<BigImageEntity>,
		IBigImageBusiness
	{
		private ILogService _log;
		private IMaterialStyleRepository _repository;
		/// <summary>
		/// Instance field that only GetSearchCount assigns; GetSearchList and GetSearchUUIDList
		/// read it, so before the first count they see the default value.
		/// </summary>
		private IncrementMergeStatus mergedStatus;

		/// <summary>
		/// Static, so every instance applies the same filters; the results of all entries are
		/// intersected by GetUuidsByFilter.
		/// </summary>
		static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        static bool filterEnabled = false;

		/// <summary>
		/// Static cache shared across instances; the update, delete and refresh methods below
		/// remove entries by UUID, and GetSearchList clears it entirely.
		/// </summary>
		public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

		public static Dictionary<string, BaseFilter> CurrentFilters
		{
			get { return currentFilters; }
			set { currentFilters = value; }
		}

		public static bool FilterEnabled
		{
			get { return filterEnabled; }
			set { filterEnabled = value; }
		}

		/// <summary>
		/// Merges by key. A new key with a non-null filter is added and a new key with null is
		/// ignored. An existing key is replaced by a non-null filter or removed by null. For
		/// example, merging {"size": null} into {"size": f} leaves the dictionary without "size".
		/// </summary>
		public static void AddFilters(Dictionary<string, BaseFilter> filters)
		{
			foreach (var key in filters)
			{
				if (!currentFilters.ContainsKey(key.Key))
				{
					if (key.Value != null)
					{
						currentFilters.Add(key.Key, key.Value);
					}
				}
				else
				{
					if (key.Value != null)
					{
						currentFilters[key.Key] = key.Value;
					}
					else
					{
						currentFilters.Remove(key.Key);
					}
				}
			}
		}

		private IMaterialStyleGrpRepository _materialStyleGrpRepository;

		public BigImageBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository,
			IMaterialStyleGrpRepository materialStyleGrpRepository)
			: base(log, materialStyleRepository, materialStyleGrpRepository)
		{
			_log = log;
			_materialStyleGrpRepository = materialStyleGrpRepository;
			_repository = materialStyleRepository;

			// The base-class queries, upload counts and RestoreShadows below filter on this value.
			this.MaterialType = MaterialType.BigImage;
		}

		/// <summary>
		/// The first filter's UUIDs seed the set and each later filter intersects it, so the
		/// filters combine as AND: {a,b,c} then {b,c,d} gives {b,c}. With no filters it returns
		/// null rather than an empty list, and the list order follows HashSet enumeration.
		/// </summary>
		private List<string> GetUuidsByFilter(DBKey dbKey)
		{
			if (currentFilters != null && currentFilters.Count > 0)
			{
				var uuides = new HashSet<string>();
				bool first = true;
				foreach (var filter in currentFilters.Values)
				{
					if (first)
					{
						first = false;
						uuides.UnionWith(filter.Exceute(dbKey));
					}
					else
					{
						uuides.IntersectWith(filter.Exceute(dbKey));
					}
				}
				return uuides.ToList();
			}
			return null;
		}

		public long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus)
		{
			// Stored so that later GetSearchList and GetSearchUUIDList calls build the same WHERE
			// clause as this count.
			this.mergedStatus = mergedStatus;
			string sql = condition.Sqlwhere(EMAdvanceSearchType.BigImage, dbKey, mergedStatus);
			var uuids = GetUuidsByFilter(dbKey);
			long count = _repository.Count(dbKey,sql, uuids);
            return count;
		}

		public IEnumerable<BigImageEntity> GetSearchList(DBKey dbKey, SearchCondition condition)
		{
			_log.Info("Begin GetSearchList BigImage");

			if (bindingDataKey != null && bindingDataKey.Count > 0)
			{
				bindingDataKey.Clear();
			}

			// This uses the mergedStatus field, which GetSearchCount sets from its argument.
			StringBuilder wheresql = new StringBuilder(condition.Sqlwhere(EMAdvanceSearchType.BigImage, dbKey, mergedStatus));
			var uuids = GetUuidsByFilter(dbKey);
			StringBuilder orderbySql = new StringBuilder();
			// Builds pairs of "column order" joined by commas with no trailing comma; two columns
			// give "A x,B y", and an empty or null list leaves an empty string.
			if (condition.OrderColumnList != null && condition.OrderColumnList.Any())
			{
				for (int i = 0; i < condition.OrderColumnList.Count; i++)
				{
					OrderColumn orderColumn = condition.OrderColumnList[i];
					orderbySql.Append(orderColumn.ColumnName);
					orderbySql.Append(" ");
					orderbySql.Append(orderColumn.Order);
					if (i < condition.OrderColumnList.Count - 1)
					{
						orderbySql.Append(",");
					}
				}
			}
			// StartIndex and PageSize from the condition page the query; the filter UUIDs and the
			// WHERE clause both narrow the rows.
			var materialStyleList = _repository.GetList(dbKey, wheresql.ToString(), uuids, orderbySql.ToString(), condition.StartIndex, condition.PageSize);

			var bigPicList = TransToBigPicList(materialStyleList);

			_log.Info("End BindingDataIndex BigImage");

			return bigPicList;
		}

		public IEnumerable<BigImageEntity> GetListByType(DBKey dbKey, MaterialType[] materialTypes)
		{
			// A null or empty type array returns an empty list without querying; the query itself
			// also excludes shadow rows.
			if (materialTypes == null || materialTypes.Length == 0)
			{
				return new List<BigImageEntity>();
			}
			var entityList = _repository.GetList(dbKey, m => Operator.In(m.MaterialType, materialTypes)
				&& m.IsShadow == false);
			var picList = TransToBigPicList(entityList);
			return picList;
		}

		public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
		{
			if (uuids == null || !uuids.Any())
			{
				return new List<IMaterialEntity>();
			}
			var entityList = _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
			var picList = TransToBigPicList(entityList);
			return picList;
		}


		public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
		{
			// Null or empty ids short-circuit before any query; Count() enumerates the sequence
			// once for this check.
			if (ids == null || ids.Count() == 0)
			{
				return new List<BigImageEntity>();
			}
			var entityList = _repository.GetList(dbKey, m => Operator.In(m.Id, ids));
			var picList = TransToBigPicList(entityList);
			return picList;
		}

		public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
		{
			// Only shadow rows whose Id is in the list are returned.
			var entityList = _repository.GetList(dbKey, m => m.IsShadow == true && Operator.In(m.Id, ids));
			var picList = TransToBigPicList(entityList);
			return picList;
		}

		public IEnumerable<BigImageEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<Func<MaterialStyleEntity, object>> orderField = null)
		{
			IEnumerable<MaterialStyleEntity> entityList;
			// Null or empty text returns all rows that are neither deleted nor shadows; otherwise
			// Content must also contain the text. A null orderField is passed through to the
			// repository unchanged.
			if (String.IsNullOrEmpty(searchText))
			{
				entityList = _repository.GetList(dbKey, (m) =>
					m.Tag != OnlineType.Delete
					&& m.IsShadow == false
					, orderField);
			}
			else
			{
				entityList = _repository.GetList(dbKey, (m) =>
					m.Content.Contains(searchText) &&
					m.Tag != OnlineType.Delete
					&& m.IsShadow == false
					, orderField);
			}
			IEnumerable<BigImageEntity> bigPicList = TransToBigPicList(entityList);

			return bigPicList;
		}
		public BigImageEntity GetSingleByUUID(DBKey dbKey, string uuid)
		{
			var materialStyle = _repository.GetSingle(dbKey, m => m.UUID == uuid);

			// The stored row is converted and its Content unpacked into the entity's fields.
			var picEntity = TransExp<MaterialStyleEntity, BigImageEntity>.Trans(materialStyle);
			picEntity.TransFromContent();
			return picEntity;
		}

		public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
		{
			return _repository.GetUploadMaterialCount<BigImageEntity>(dbKey,
				new MaterialType[] { this.MaterialType });
		}

		public override bool CheckHasUploadMaterials(DBKey dbKey)
		{
			var uploadCount = _repository.CheckHasUploadMaterials<MaterialStyleEntity>(dbKey,
				this.MaterialType);
			if (uploadCount)
			{
				return true;
			}
			return false;
		}

		public IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, MaterialType materialType)
		{
			return _repository.GetUploadShadowMaterialuuids(dbKey, materialType);
		}

		public long Insert(DBKey dbKey, BigImageEntity entity)
		{
			// Packs the fields into Content, and setting ContentBackup equal to it with an
			// Unchanged tag gives UpdateList a baseline to compare later edits against.
			entity.TransToContent();
			entity.ContentTag = ColumnState.Unchanged;
			entity.ContentBackup = entity.Content;
			return _repository.InsertList(dbKey, new BigImageEntity[] { entity });
		}

		public long InsertList(DBKey dbKey, IEnumerable<BigImageEntity> list, bool ifCountStatus = true)
		{
			foreach (var item in list)
			{
				item.TransToContent();
				item.ContentTag = ColumnState.Unchanged;
				item.ContentBackup = item.Content;
			}
			return _repository.InsertList(dbKey, list, ifCountStatus);
		}

		public int UpdateContent(DBKey dbKey, IEnumerable<BigImageEntity> list)
		{
			// RefreshBindingData is passed as the callback, so the base UpdateContent can evict
			// the cached rows of the UUIDs it touches.
			return this.UpdateContent<BigImageEntity>(dbKey, list, RefreshBindingData);
		}

		public int Update(DBKey dbKey, BigImageEntity entity)
		{
			int result = _repository.Update(dbKey, entity);
			// Evicts the cached row so that it is not reused after the change.
			if (bindingDataKey.ContainsKey(entity.UUID))
			{
				bindingDataKey.Remove(entity.UUID);
			}
			return result;
		}

		public int UpdateList(DBKey dbKey, IEnumerable<BigImageEntity> list)
		{
			foreach (var material in list)
			{
				// Content is captured before repacking; if repacking produces the same string,
				// tags and backup are left as they were.
				string beforeContent = material.Content;
				material.TransToContent();
				if (beforeContent != material.Content)
				{
					// A first change to synced or unchanged content keeps the pre-edit content as
					// the backup and marks a synced record for upload as an update. Later edits keep
					// that first backup.
					if (material.Tag == OnlineType.Online || material.ContentTag == ColumnState.Unchanged)
					{
						material.ContentBackup = beforeContent;
						material.ContentTag = ColumnState.Changed;
						if (material.Tag == OnlineType.Online)
							material.Tag = OnlineType.Update;
					}
					else if (material.Tag == OnlineType.Update
						&& material.ContentBackup == material.Content)
					{
						// A record in Update state whose new content equals its backup has had its
						// edit undone, so it returns to Online and Unchanged; e.g. content "X"
						// edited to "Y" and back to "X".
						material.Tag = OnlineType.Online;
						material.ContentTag = ColumnState.Unchanged;
					}
				}
			}
			// The database write comes first; cache entries are evicted afterwards for every item
			// in the list, whether or not its content changed.
			int result = _repository.UpdateList(dbKey, list);
			foreach (var material in list)
			{
				if (bindingDataKey.ContainsKey(material.UUID))
				{
					bindingDataKey.Remove(material.UUID);
				}
			}
			return result;
		}

		/// <summary>
		/// Restores deleted shadow rows of this material type whose Ids appear in the list: each is
		/// retagged Online and only the Tag column is written. Ids of zero or less are excluded
		/// from the lookup.
		/// </summary>
		protected override void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
		{
			var entities = new List<MaterialStyleEntity>();
			var ids = list.Where(m => m.Id > 0).Select(m => m.Id);
			var linkedEntities = GetList<MaterialStyleEntity>(dbKey, m => m.IsShadow == true
				&& m.MaterialType == this.MaterialType
				&& Operator.In(m.Id, ids)
				&& m.Tag == OnlineType.Delete);
			if (linkedEntities.Any())
			{
				foreach (var m in linkedEntities)
				{
					m.Tag = OnlineType.Online;
					entities.Add(m);
				}
				UpdateList(dbKey, entities, m => new { m.Tag });
			}
		}

		public void DeleteList(DBKey dbKey, IEnumerable<BigImageEntity> list)
		{
			var updateEntities = new List<BigImageEntity>();
			var removeUUids = new List<string>();
			var deleteUUids = new List<string>();
			foreach (var item in list)
			{
				var state = item.Tag;
				switch ((int)state)
				{
					// Records never synced (Upload) are deleted outright. Synced records (Online,
					// the unchanged 0 that None also names, or Update) are only tagged Delete so
					// the removal can be synced later. Any other tag is skipped.
					case (int)OnlineType.Upload:
						deleteUUids.Add(item.UUID);
						break;
					case (int)OnlineType.Online:
					case (int)OnlineType.Update:
						item.Tag = OnlineType.Delete;
						updateEntities.Add(item);
						removeUUids.Add(item.UUID);
						RemoveBindingData(item.UUID);
						break;
				}
			}
			// Upload-tagged rows are deleted by UUID before the Online and Update rows retagged
			// Delete are saved.
			if (deleteUUids.Any())
			{
				DeleteByUUIDs(dbKey, deleteUUids.ToArray());
			}
			if (updateEntities.Any())
			{
				_repository.UpdateList(dbKey, updateEntities);
			}
		}


		public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
		{
			// Builds a quoted IN list, doubling single quotes inside each UUID, so O'Neil becomes
			// 'O''Neil'; string.Join writes a null UUID as an empty string. Returns the distinct
			// localstate values found.
			var command = new StringBuilder("select distinct localstate from MaterialStyle where ");
			command.Append("UUID in ('");
			command.Append(string.Join("','", uuids.Select(u => u == null ? null : u.Replace("'", "''")).ToArray()));
			command.Append("')");
			return _repository.GetCustomQueryLocalState(dBKey, command.ToString());
		}


		public override bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
		{
			// True when any big-image row has a localstate greater than the numeric value of
			// errorCode; "limit 1" stops the query after the first match.
			var command = new StringBuilder("select localstate from [MaterialStyle] where ");
			command.Append(" localstate > ");
			command.Append(((int)errorCode).ToString());
			command.Append(" AND MaterialType IN (");
			command.Append(((int)MaterialType.BigImage).ToString());
			command.Append(") limit 1");
			var hashset = _repository.GetCustomQueryLocalState(dBKey, command.ToString());
			if (hashset.Count > 0)
			{
				return true;
			}
			return false;
		}
		public void RemoveBindingData(string uuid)
		{
			// The lock serialises removals made through this method and RefreshBindingData.
			lock (bindingDataKey)
			{
				bindingDataKey.Remove(uuid);
			}
		}

		public void RefreshBindingData(IEnumerable<string> affectedUuids)
		{
			lock (bindingDataKey)
			{
				foreach (var uuid in affectedUuids)
				{
					bindingDataKey.Remove(uuid);
				}
			}
		}

		private IEnumerable<BigImageEntity> TransToBigPicList(IEnumerable<MaterialStyleEntity> materialStyles)
		{
			// Converts each row, then unpacks Content into the entity's fields so callers receive
			// populated objects.
			var bigPicList = TransExp<MaterialStyleEntity, BigImageEntity>.Trans(materialStyles);
			foreach (var item in bigPicList)
			{
				item.TransFromContent();
			}
			return bigPicList;
		}

		protected override ErrorCode GetLocalState(MaterialStyleEntity materialStyle, string[] domains)
		{
			// An entity that is already a BigImageEntity is validated as it is; any other row is
			// converted and unpacked first.
			if (materialStyle is BigImageEntity)
			{
				return BigImageValue.Validate((BigImageEntity)materialStyle, domains);
			}
			var model = TransExp<MaterialStyleEntity, BigImageEntity>.Trans(materialStyle);
			model.TransFromContent();
			return BigImageValue.Validate(model, domains);
		}

		public List<string> GetSearchUUIDList(DBKey dbKey, SearchCondition condition)
		{
			// Reads the mergedStatus stored by the last GetSearchCount and uses the condition's
			// own order SQL in place of the clause GetSearchList builds.
			string sql = condition.Sqlwhere(EMAdvanceSearchType.BigImage, dbKey, mergedStatus);
			var uuids = GetUuidsByFilter(dbKey);
			return _repository.GetUUIDList<BigImageEntity>(dbKey, sql, uuids, condition.GetOrderSql()).ToList();
		}

		public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
		{
			// The result follows the order of the uuids argument. A UUID with no matching row
			// makes First throw, and a repeated UUID makes Add throw. Each entity's Content is
			// repacked before it is returned.
			var entityList = _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
			var picList = TransToBigPicList(entityList);
			var dic = new Dictionary<string, IMaterialEntity>();
			foreach (var uuid in uuids)
			{
				var pic = picList.First(m => m.UUID == uuid);
				pic.TransToContent();
				dic.Add(uuid, pic);
			}
			return dic;
		}

		public int RestoreList(DBKey dbKey, IEnumerable<BigImageEntity> list)
		{
			// The cast selects the RestoreList overload that takes MaterialStyleEntity items.
			return RestoreList(dbKey, list.Cast<MaterialStyleEntity>());
		}
	}
}
