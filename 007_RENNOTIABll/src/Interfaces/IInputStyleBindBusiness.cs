/*
 * Contract for InputStyleBind records on the base contract. It provides lookups by uuid, style
 * uuid and upload scope, and deletes by list, plan uuids or group uuids. It also covers batch
 * insert and update, a failed-check list, and whole-table drop and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
namespace RENNOTIA.Bll.Interfaces
{
    public interface IInputStyleBindBusiness : IBaseBusiness
    {
        /// <summary>
        /// Takes the bind entities themselves rather than their uuids, and returns nothing.
        /// </summary>
        void DeleteInputStyleBind(DBKey dbKey, IEnumerable<InputStyleBind> bindList);

        #region Models

        IEnumerable<InputStyleBind> GetInputStyleBindByUuids(DBKey dbkey, IEnumerable<string> uuids);

        IEnumerable<InputStyleBind> GetListByStyleUuid(DBKey key, IEnumerable<string> styleUuids);

        IEnumerable<InputStyleBind> GetUploadInputStyleBinds(DBKey dbkey, IEnumerable<string> planuuids,
            IEnumerable<string> GroupUuids);

        /// <summary>
        /// Returns string uuids, whereas IIdeaShadowBusiness.GetUploaduuids, with parameters of the
        /// same shape, returns long ids.
        /// </summary>
        IEnumerable<string> GetUploaduuIds(DBKey dbkey, IEnumerable<string> planuuids,
            IEnumerable<string> notGroupuuids, OnlineType tag);

        /// <summary>
        /// Both uuid-based deletes return void, so callers get no affected-row count.
        /// </summary>
        void DeleteByCpcPlanuuid(DBKey aDbkey, IEnumerable<string> uuids);

        void DeleteByGroupUuids(DBKey aDbkey, IEnumerable<string> uuids);

        int UpdateList(DBKey dbKey, IEnumerable<InputStyleBind> entities, Expression<Func<InputStyleBind, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// Returns MCheckFailedModel entries for the given plan uuids.
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);


        long InsertList(DBKey dbKey, IEnumerable<InputStyleBind> list);

        /// <summary>
        /// DropTable and Delete take only a DBKey and return int.
        /// </summary>
        int DropTable(DBKey dbKey);

        int Delete(DBKey dbKey);
        #endregion
    }
}
