/*
 * Deletes, for the given DBKey, the rows whose DeviceType equals the mobile value, by building a
 * where clause and handing it to Setting.iSuperCrownidea.Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Collections;
using RENNOTIA.Model.MelrorixEnum;
using System.Data;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    public partial class BSuperCrownidea
    {

        /// <summary>
        /// 删除所有移动版大通栏创意
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteAll(DBKey key)
        {
            // The clause includes the leading "where" keyword and the integer value of
            // DeviceType.Mobile, so rows with any other DeviceType value do not match it.
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString());
            // The finished clause goes to Delete as plain text, with null as the third argument.
            Setting.iSuperCrownidea.Delete(key, where.ToString(), null);
        }
        #region 过滤器相关方法

        #endregion


    }
}
