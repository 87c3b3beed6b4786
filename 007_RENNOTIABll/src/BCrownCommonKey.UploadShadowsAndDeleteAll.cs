/*
 * Reads and clears rows of the promotion creative table through Setting.iCrownCommonKey, building
 * each SQL where clause as a string. GetUploadShadowExtraideas fetches the observation-version
 * (IsShadow=1) rows whose Extraideauuid is in a given list, ordered by ExtraideaId ascending.
 * DeleteAll removes every PC-device row for the account given by key.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 推广创意 业务逻辑类 
    /// </summary>
    public partial class BCrownCommonKey
    {
        #region Add Filter

        #endregion
        #region 根据关键词条件筛选 获得创意表的索引

        #endregion
        #region 获取所有的结果

        #endregion
        #region 增加

        #endregion
        #region 修改

        #endregion
        #region 获取当前筛选的UUID集合

        #endregion
        #region 关键词UUID

        #endregion

        #region 获取推广创意集合

        #endregion

        #region 获取该账户下，将上传的推广创意所有表数据,与SumData无关


        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<String> crowncommonkeyUUids)
        {
            List<MCrownCommonKey> ret = new List<MCrownCommonKey>();
            // The UUIDs are joined into a quoted IN list, so ["a","b"] gives " where Extraideauuid
            // in ('a','b') And IsShadow=1 ". A null list throws before any query runs.
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('")
                                                        .Append(string.Join("','", crowncommonkeyUUids.ToArray()))
                                                        .Append("')")
                                                        .Append(" And IsShadow=1 ");//只操作观察版创意的数据


            List<SqlSort> sort = new List<SqlSort>();

            // A single ascending sort on ExtraideaId, so callers receive the rows in id order.
            sort.Add(new SqlSort { ColumnName = ECrownCommonKey.ExtraideaId.ToString(), Order = Order.ASC });
            var extraideas = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), sort);

            // The rows are added to a new list, so the caller gets a list separate from the one
            // GetList returned.
            ret.AddRange(extraideas);

            return ret;
        }
        #endregion

        #region 推广创意的分组查找,明细统计的DAL中调用到

        #endregion
        #region 全量查询

        #endregion
        #region 根据uuid集合查询推广创意和图片

        #endregion
        #region 根据所有的推广组UUID查询创意ID为0的数据 cj2处的推广组下的宝贝推广配额检查

        #endregion
        #region 根据cpcextraideaid查询观察版创意

        #endregion
        #region 根据索引搜索创意，用于启停用功能约束判断

        #endregion
        #region 根据索引搜索创意，用于启停用功能约束判断

        #endregion
        #region 数据校验，根据 key uuid等参数校验该账户(db)下的该推广组下的推广创意，要么全部正确，要么全部为默认值

        #endregion
        #region 删除批量处理方法

        #endregion

        #region 将创意表置为初始状态
        /// <summary>
        ///  根据帐户，以及推广方案表的删除情况，为推广创意表所有数据清空操作打基础
        /// </summary>
        public static void DeleteAll(DBKey key)
        {
            // GetHashCode on an enum yields its underlying integer, so the clause compares
            // DeviceType with the Pc value, and rows of other device types are kept.
            StringBuilder whereStr = new StringBuilder().Append(@" where ")
                                       .Append(" DeviceType=" + DeviceType.Pc.GetHashCode());
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), null);
        }
        #endregion

    }
}
