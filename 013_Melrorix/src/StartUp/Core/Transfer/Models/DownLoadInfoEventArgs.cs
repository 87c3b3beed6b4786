/*
 * Carries one download request from the sender of an event to its handlers: the account, ad type,
 * material IDs, full or partial mode, whether the request comes from account deletion, and the
 * data type. The six-argument constructor fixes these values, which are then exposed read-only.
 * Only DtRange and IsDownloadAllPlans can be changed after construction.
 */
using Melrorix.Framework;
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.StartUp.Core.Transfer.Models
{
    /// <summary>
    /// 下载事件参数
    /// </summary>
    public class DownLoadInfoEventArgs : EventArgs
    {
        #region 字段

        MelrorixAdTypes adType;
        MUser user;
        List<long> ids;
        MelrorixEnum.DataDown downloadType;
        bool isDeleteAccount;
        DataDownLoadType dataDownloadType;
        /// <summary>
        /// Starts as an empty DateTimePair instead of null, whichever constructor is used.
        /// </summary>
        DateTimePair dtRange = new DateTimePair();
        #endregion

        #region 构造函数

        /// <summary>
        /// Leaves every constructor-set field at its default, so User and Ids are null and
        /// IsDeleteAccount is false.
        /// </summary>
        public DownLoadInfoEventArgs() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="adType">当前物料的推广类型：搜索/网盟</param>
        /// <param name="user">账户实体</param>
        /// <param name="ids">账户下的物料ID列表</param>
        /// <param name="type">下载类型：全部/部分物料下载</param>
        /// <param name="deleteAll">是否删除账户实体</param>
        /// <param name="dataDownloadType">物料下载类型：成长/移动物料</param>
        public DownLoadInfoEventArgs(MelrorixAdTypes adType, MUser user, List<long> ids, MelrorixEnum.DataDown type, bool deleteAll, DataDownLoadType dataDownloadType)
        {
            // ids holds the caller's own list, so later changes to that list show through Ids.
            this.adType = adType;
            this.user = user;
            this.ids = ids;
            this.downloadType = type;
            this.isDeleteAccount = deleteAll;
            this.dataDownloadType = dataDownloadType;
        }
        #endregion
        #region 属性

        /// <summary>
        /// 账户当前推广类型:搜索/网盟
        /// </summary>
        public MelrorixAdTypes AdType
        {
            get { return this.adType; }
        }

        /// <summary>
        /// 账户实体
        /// </summary>
        public MUser User
        {
            get { return user; }
        }

        /// <summary>
        /// 账户删除时的物料ID：计划/组/创意ID
        /// </summary>
        public List<long> Ids
        {
            get { return ids; }
        }

        /// <summary>
        /// 更新物料的类型：全部/部分物料
        /// </summary>
        public MelrorixEnum.DataDown DataDown
        {
            get { return downloadType; }
        }

        /// <summary>
        /// 是否是账户删除时的完整下载物料
        /// </summary>
        public bool IsDeleteAccount
        {
            get { return this.isDeleteAccount; }
        }

        /// <summary>
        /// 数据物料类型属性：成长或移动
        /// </summary>
        public DataDownLoadType DataType
        {
            get { return this.dataDownloadType; }
        }

        /// <summary>
        /// Besides IsDownloadAllPlans, the only value that can be set after construction; neither
        /// constructor assigns it.
        /// </summary>
        public DateTimePair DtRange
        {
            get { return dtRange; }
            set { dtRange = value;}
        }

        /// <summary>
        /// 是否强制全量下载
        /// </summary>
        public bool IsDownloadAllPlans
        {
            // Defaults to false, since neither constructor sets it.
            get;
            set;
        }
        #endregion

    }
}
