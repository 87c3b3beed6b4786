/*
 * Business layer for input-style records, passing each request through to the injected input-style
 * repository keyed by a DBKey. It selects styles and bind UUIDs for upload, shadow styles and
 * styles looked up by UUID or style ID, and also inserts, updates and deletes rows.
 * DeleteShadowByIds chains the shadow lookup and both deletes in a fixed order. UpdateList also
 * touches the shared static BInputStyle.bindingDataKey map, which is state held outside this
 * instance.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Implements
{
    public class InputStyleBusiness : BaseBusiness, Interfaces.IInputStyleBusiness
    {
        #region base
        private ILogService _api;
        private IInputStyleRepository _repository;
        /// <summary>
        /// The base repository goes to BaseBusiness; the log service and input-style repository are
        /// kept in fields for the methods below.
        /// </summary>
        public InputStyleBusiness(ILogService log, IInputStyleRepository repository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
        }
        #endregion

        /// <summary>
        /// 获取所有要上传的输入风格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public IEnumerable<InputStyle> GetUploadInputStyles(DBKey dbkey)
        {
            // A style is chosen for upload only when its Tag is not OnlineType.None and IsShadow
            // is 0, so shadow rows never appear here.
            var result = _repository.GetList(dbkey, m => (m.Tag != MelrorixEnum.OnlineType.None && m.IsShadow == 0));
            return result;
        }

        /// <summary>
        /// 获取上传的关联Uuids
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public IEnumerable<string> GetUploaduuIds(DBKey dbkey, MelrorixEnum.OnlineType tag)
        {
            // This overload takes only a tag and leaves the selection of bind UUIDs to the
            // repository.
            return _repository.GetUploaduuIds(dbkey, tag);
        }
        /// <summary>
        /// 获取上传的方案关联Uuids
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public IEnumerable<string> GetUploaduuIds(DBKey dbkey, IEnumerable<string> planuuids, IEnumerable<string> notGroupuuids, MelrorixEnum.OnlineType tag)
        {
            // This queries InputStyleBind rows rather than InputStyle. A row qualifies when its
            // Tag equals tag, its Planuuid is among planuuids and its Groupuuid is not among
            // notGroupuuids. The Select projection is handed back as is, not copied into a list
            // here.
            var characters = _repository.GetList<InputStyleBind>(
              dbkey,
              m => m.Tag == tag && Operator.In(m.Planuuid, planuuids) && Operator.NotIn(m.Groupuuid, notGroupuuids)
                , null, null)
                .Select(m => m.Binduuid);
            return characters;
        }
        /// <summary>
        /// 根据uuid获取输入风格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public IEnumerable<InputStyle> GetInputStyleByUuids(DBKey dbkey, IEnumerable<string> uuids)
        {
            // A null or empty uuids returns an empty list without calling the repository. Count()
            // enumerates the sequence once for this check.
            if (uuids == null || uuids.Count() == 0)
            {
                return new List<InputStyle>();
            }
            return _repository.GetList(dbkey, m => Operator.In(m.UUID, uuids));
        }
        /// <summary>
        /// 获取要上传的阴影皮肤Id
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public IEnumerable<long> GetUploadShadowStyleIds(DBKey dbkey)
        {
            // Only shadow rows (IsShadow 1) tagged Original qualify, and only their StyleId values
            // are returned.
            var result = _repository.GetList(dbkey, m => m.Tag == MelrorixEnum.OnlineType.Original && m.IsShadow == 1).Select(m => m.StyleId);
            return result;
        }

        /// <summary>
        /// 获取发布失败输入风格
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList(dbKey, planuuids);
        }

        /// <summary>
        /// 获取uuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string NewUUID(DBKey key)
        {
            // The UUID comes from UUIDGenerator with the InputStyle generator type and the
            // caller's key.
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.InputStyle);
        }

        /// <summary>
        /// 批量插入输入风格
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="models"></param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey, IEnumerable<InputStyle> models)
        {
            return _repository.InsertList(dbKey, models);
        }

        /// <summary>
        /// 根据风格Id删除阴影皮肤
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="ids"></param>
        public void DeleteShadowByIds(DBKey aDbkey, IEnumerable<string> ids)
        {
            // Shadows must be read before either delete runs, because once their rows are removed
            // by StyleId this lookup finds nothing to pass on. ToArray fixes the UUID list before
            // any delete runs.
            var shadows = GetInputStyleShadowByStyleIds(aDbkey, ids);
            //删除图片
            DeletePicByUuids(aDbkey, shadows.Select(s => s.UUID).ToArray());
            //删除皮肤
            _repository.Delete(aDbkey, m => Operator.In(m.StyleId, ids) && m.IsShadow == 1);
        }

        /// <summary>
        /// 根据风格ID获取阴影皮肤
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleIds"></param>
        /// <returns></returns>
        public IEnumerable<InputStyle> GetInputStyleShadowByStyleIds(DBKey key, IEnumerable<string> styleIds)
        {
            // This applies the same StyleId and IsShadow == 1 predicate as the final delete in
            // DeleteShadowByIds.
            return _repository.GetList(key, m => Operator.In(m.StyleId, styleIds) && m.IsShadow == 1);
        }
        /// <summary>
        /// 根据uuids删除图片
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="uuids"></param>
        public void DeletePicByUuids(DBKey aDbkey, IEnumerable<string> uuids)
        {
            // This deletes through the same repository and the same UUID predicate as
            // DeleteByUuids.
            _repository.Delete(aDbkey, m => Operator.In(m.UUID, uuids));
        }

        /// <summary>
        /// 根据uuids删除输入风格
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="uuids"></param>
        public void DeleteByUuids(DBKey aDbkey, IEnumerable<string> uuids)
        {
            _repository.Delete(aDbkey, m => Operator.In(m.UUID, uuids));
        }

        /// <summary>
        /// 通过输入风格Id获取输入风格
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IEnumerable<InputStyle> GetInputStyleByStyleIds(DBKey dbkey, IEnumerable<string> ids)
        {
            // A null or empty ids list returns an empty list and skips the query. Unlike the
            // shadow lookup, this matches shadow and non-shadow rows alike.
            if (ids == null || ids.Count() == 0)
            {
                return new List<InputStyle>();
            }
            return _repository.GetList(dbkey, m => Operator.In(m.StyleId, ids));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entities"></param>
        /// <param name="updateColumns"></param>
        /// <param name="ifCountStatus"></param>
        /// <returns></returns>
        public int UpdateList(DBKey dbKey, IEnumerable<InputStyle> entities, System.Linq.Expressions.Expression<Func<InputStyle, object>> updateColumns = null, bool ifCountStatus = true)
        {
            // The repository update runs first. After that, entities is enumerated a second time
            // to clear the cached entries.
            var result = _repository.UpdateList(dbKey, entities, updateColumns, ifCountStatus);
            foreach (var entity in entities)
            {
                // For each updated entity, any entry under its UUID is removed from the shared
                // BInputStyle.bindingDataKey map. A UUID with no entry is skipped.
                if (BInputStyle.bindingDataKey.ContainsKey(entity.UUID))
                {
                    BInputStyle.bindingDataKey.Remove(entity.UUID);
                }
            }
            return result;
        }

        /// <summary>
        /// 清空数据库表中数据
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public int DropTable(DBKey dbKey)
        {
            // This returns the repository's int result for the InputStyle table with no further
            // handling.
            return _repository.DropTable<InputStyle>(dbKey);
        }

        /// <summary>
        /// 物理删除数据库表中数据
        /// </summary>
        /// <returns></returns>
        public int Delete(DBKey dbKey)
        {
            // This calls the generic repository Delete for InputStyle with no predicate and
            // returns its int result unchanged.
            return _repository.Delete<InputStyle>(dbKey);
        }
    }
}
