/*
 * Deletes input-style shadows on the remote service by id and then updates the per-account local
 * database to match. Add and Update throw NotSupportedException. Delete sends all ids in one
 * DeleteInputStyles call and drops the ids the service rejected by position. It then removes the
 * remaining shadows locally, re-reads the style rows for those ids, passes each row to
 * InputStyleValue.GetTag and writes the rows back with BInputStyle.Update. Any exception, network
 * errors included, raises OnRunTimeFailed.
 */
using System.Collections.Generic;

using System;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;
using System.Data;

namespace Melrorix.Windows
{
    public class InputStyleShadowUploader : IUploader
    {
        /// <summary>
        /// Holds the caller's list itself: rejected entries are overwritten with -1 in it before
        /// the field is rebound to the surviving ids.
        /// </summary>
        List<long> _shadowIds;
        bool isFirst = false;
        ServiceInputStyle serviceInputStyle;
        MyAuthHeader _authHeader;

        DBKey dbkey;
        public InputStyleShadowUploader(List<long> shadowIds, bool isFirst)
        {
            _shadowIds = shadowIds;
            this.isFirst = isFirst;
            serviceInputStyle = new ServiceInputStyle();
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            dbkey = new DBKey() { Type = DBType.DB_Melrorix_TongYong_Xuanci_Shuju, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public void Add()
        {
            //不需要此方法
            throw new NotSupportedException();
        }

        public void Update()
        {
            //不需要此方法
            throw new NotSupportedException();
        }

        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<int> response = null;
            try
            {
                response = serviceInputStyle.DeleteInputStyles(_authHeader, _shadowIds, true);
                // A first failure code below 30 rejects the whole call: one failure record is
                // added, every id counts as failed, and the return skips every local change.
                if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30) //参数级别的错误处理
                {
                    MyLog.APIMelrorix.Print.Error("删除高级样式影子失败:" + MyJson.SerializeObject(response.failures));
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "删除高级样式影子失败",
                        itemUUID = "",
                        itemResult = "校验不通过",
                        itemReason = response.failures[0].message,
                        cpcType = "高级样式",
                        itemCode = response.failures[0].code
                    });
                    args.CpcType = "高级样式";
                    args.FailedCount = _shadowIds.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else
                {
                    if (response.failures != null && response.failures.Count > 0)
                    {
                        MyLog.APIMelrorix.Print.Error("删除高级样式影子失败:" + MyJson.SerializeObject(response.failures));
                        for (int j = 0; j < response.failures.Count; j++)
                        {
                            // The position is parsed as in the binding uploader; for example,
                            // "ids[3]" gives index 3, and that id is then marked with -1.
                            string positionStr = response.failures[j].position.Split(new char[] { '[' })[1];
                            int index = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                            _shadowIds[index] = -1;
                        }
                    }
                    // -1 serves as the removed marker, and the surviving ids keep their order.
                    _shadowIds = _shadowIds.FindAll(r => r != -1).ToList();//要删除的影子Id列表
                    var temp = _shadowIds.Select(id => id.ToString()).ToList();
                    BInputStyle.DeleteShadowByIds(dbkey, temp);
                    // The same id strings that were deleted locally are used to look up the style
                    // rows that are then tagged and written back.
                    var item = BInputStyle.GetInputStyleByStyleIds(dbkey, temp);
                    item.ForEach(i =>
                    {
                        InputStyleValue.GetTag(i);
                    });
                    BInputStyle.Update(dbkey, item, null);
                    args.CpcType = "高级样式";
                    // FailedCount is the number of failure entries the service returned, and
                    // SuccessCount is the number of ids left after filtering.
                    args.FailedCount = response.failures == null ? 0 : response.failures.Count;
                    args.SuccessCount = _shadowIds.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除高级样式影子失败", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "高级样式",
                    ErrMessage = ex.Message.ToString()
                });
            }

        }
    }
}
