/*
 * Contract for InputStyle records on the base contract. It deletes by uuid and by shadow id, drops
 * or deletes the table, and looks up by style id or uuid. It also provides upload lists, batch
 * insert and update, and a new string uuid for a given database.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IInputStyleBusiness : IBaseBusiness
    {
        void DeleteByUuids(DBKey aDbkey, IEnumerable<string> uuids);

        /// <summary>
        /// Shadow ids are strings here, while the shadow deletes in the CrownList and
        /// CrownCommonKey PC contracts take long ids.
        /// </summary>
        void DeleteShadowByIds(DBKey aDbkey, IEnumerable<string> ids);

        int DropTable(DBKey dbKey);

        int Delete(DBKey dbKey);

        #region Models

        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        IEnumerable<InputStyle> GetInputStyleByStyleIds(DBKey dbkey, IEnumerable<string> ids);

        IEnumerable<InputStyle> GetInputStyleByUuids(DBKey dbkey, IEnumerable<string> uuids);

        IEnumerable<InputStyle> GetUploadInputStyles(DBKey dbkey);

        /// <summary>
        /// Returns long ids, unlike the string-uuid upload lists that follow.
        /// </summary>
        IEnumerable<long> GetUploadShadowStyleIds(DBKey dbkey);

        IEnumerable<string> GetUploaduuIds(DBKey dbkey, OnlineType tag);

        /// <summary>
        /// Overload that adds plan uuids and a notGroupuuids list to the OnlineType tag.
        /// </summary>
        IEnumerable<string> GetUploaduuIds(DBKey dbkey, IEnumerable<string> planuuids,
            IEnumerable<string> notGroupuuids, OnlineType tag);

        long InsertList(DBKey dbKey, IEnumerable<InputStyle> models);


        /// <summary>
        /// Returns a string uuid scoped by the given DBKey.
        /// </summary>
        string NewUUID(DBKey key);

        int UpdateList(DBKey dbKey, IEnumerable<InputStyle> entities,
            Expression<Func<InputStyle, object>> updateColumns = null, bool ifCountStatus = true);

        #endregion
    }
}
