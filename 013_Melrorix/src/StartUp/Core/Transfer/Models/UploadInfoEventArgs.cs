using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrorix.StartUp.Core.Transfer.Models
{
    /// <summary>
    /// 采集上传完成事件
    /// </summary>
    public class UploadInfoEventArgs : EventArgs
    {
        /// <summary>
        /// 账户
        /// </summary>
        public MUser User { get; set; }

        /// <summary>
        /// 推广类型：搜索/网盟
        /// </summary>
        public MelrorixAdTypes AdType { get; set; }

        /// <summary>
        /// 已经入库的计划UUId
        /// </summary>
        public List<String> PlanUUids { get; set; }

        /// <summary>
        /// 入库失败的组UUId
        /// </summary>
        public List<String> FailedGroupUUids { get; set; }

        /// <summary>
        /// 上传结果信息
        /// </summary>
        public List<UploadInfoModel> Results { get; set; }

        /// <summary>
        ///具体上传的物料类型
        /// </summary>
        public List<MelrorixEnum.MaterialType> UploadMaterialStyleTypes { get; set; }
    }
}
