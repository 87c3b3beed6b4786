/*
 * Adds bulk insert and update of material styles to the partial business class by passing each
 * list straight to the style repository under the given database key and returning the
 * repository's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Models.Params;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Framework.Database;

namespace RENNOTIA.Bll.Implements.Base {
    public partial class MaterialStyleBaseBusiness : MaterialBaseBusiness, IMaterialStyleBusiness {

        #region Fields

        private const int GroupLevel = 3;
        private const int CampaignLevel = 2;
        #endregion


        /// <summary>
        /// The ifCountStatus flag defaults to true and goes to the repository unchanged, and the
        /// returned long is whatever the repository insert reports.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<MaterialStyle> list, bool ifCountStatus = true) {
            return _materialStyleRepository.InsertList(dbKey, list, ifCountStatus);
        }

        /// <summary>
        /// Derived classes may override this method; the repository call receives only the key and
        /// the list.
        /// </summary>
        public virtual int UpdateList(DBKey dbKey, IEnumerable<MaterialStyle> list, System.Linq.Expressions.Expression<Func<MaterialStyle, object>> expression = null) {
            return _materialStyleRepository.UpdateList(dbKey, list);
        }
    }
}
