/*
 * Declares upload queries limited by plan uuids: materials to upload, the failure list, and a
 * yes-or-no check for upload materials.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IUploadBusiness
    {
        IEnumerable<IMaterialEntity> GetUploadMaterials(DBKey key, IEnumerable<string> planuuids);

        /// <summary>
        /// 获取上传失败的列表（不包含物料信息）
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        bool CheckHasUploadMaterials(DBKey dbKey, IEnumerable<string> planuuids);
    }
}
