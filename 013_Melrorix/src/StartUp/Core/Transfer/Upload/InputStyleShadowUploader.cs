/*
 * Deletes advanced style shadows on the server by id and then updates the stored data under DbKey
 * to match. Only Delete sends a request: all ids go in one call, ids at reported failure positions
 * are dropped, the rest are deleted locally, and the styles with those ids are reloaded, re-tagged
 * and saved. Results go out through OnCompleted, and any exception, a network error included, goes
 * through OnRunTimeFailed.
 */
using Melrorix.Core;
using RENNOTIA.API;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Newtonsoft.Json.Linq;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class InputStyleShadowUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Delete writes -1 into this list, which is the caller's list object, at each failed
        /// position and then points the field at the filtered ids.
        /// </summary>
        private List<long> _shadowIds;
        private bool isFirst;

        /// <summary>
        /// 高级样式接口
        /// </summary>
        private ServiceInputStyle serviceInputStyle;
        /// <summary>
        /// 构造函数
        /// </summary>
        public InputStyleShadowUploader(MAccountState accountState, List<long> shadowIds, bool isFirst)
            : base(accountState)
        {
            _shadowIds = shadowIds;
            this.isFirst = isFirst;
            serviceInputStyle = new ServiceInputStyle();
        }

        /// <summary>
        /// 上传结果通知事件
        /// <remarks>
        /// 当队列全部通知完成后触发
        /// </remarks>
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// 客户端发生错误通知
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        #region 接口实现
        public void Add()
        {
        }

        public void Update()
        {
        }

        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<int> response = null;
            try
            {
                response = serviceInputStyle.DeleteInputStyles(AuthHeader, _shadowIds, true);
                // A whole-request failure, IsFail with the first code below 30, adds one entry for
                // the whole batch, while FailedCount is the number of ids. Nothing is deleted
                // locally.
                if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30)
                {
                    Log.Error("删除高级样式影子失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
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

                if (response.failures != null && response.failures.Count > 0)//删除部分通过
                {
                    Log.Error("删除高级样式影子失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                    for (int i = 0; i < response.failures.Count; i++)
                    {
                        // The number between '[' and ']' of the position picks the id, e.g.
                        // "ids[3]" marks _shadowIds[3] with -1.
                        int uindex = Convert.ToInt32(response.failures[i].position.Split('[')[1].Split(']')[0]);
                        _shadowIds[uindex] = -1;
                    }
                }
                // -1 is the failure mark, so this keeps only the ids the server accepted.
                _shadowIds = _shadowIds.FindAll(r => r != -1).ToList();
                // The same string ids drive both the shadow deletion and the style lookup that
                // follows.
                List<string> _s_ids = _shadowIds.Select(id => id.ToString()).ToList();

                var inputStyleShadowBusiness = IoC.Get<RENNOTIA.Bll.Interfaces.IInputStyleBusiness>();
                inputStyleShadowBusiness.DeleteShadowByIds(DbKey, _s_ids);

                //修改原始inputStyle
                var inputStyles = inputStyleShadowBusiness.GetInputStyleByStyleIds(DbKey, _s_ids).ToList();    //获取原始inputStyle
                // Shadows are removed before the styles are read, and each style goes through
                // GetTag before the whole list is saved in one UpdateList call.
                inputStyles.ForEach(i =>
                {
                    RENNOTIA.Bll.ModelService.InputStyleValue.GetTag(i);    // 更新状态
                });
                inputStyleShadowBusiness.UpdateList(DbKey, inputStyles, null, true);

                args.CpcType = "高级样式";
                // Counts failure entries from the response rather than ids marked with -1.
                args.FailedCount = (response.failures == null ? 0 : response.failures.Count);
                args.SuccessCount = _shadowIds.Count;
                args.DeleteCount = _shadowIds.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception exp)
            {
                // If the exception comes after DeleteShadowByIds, the local shadows are already
                // gone, while the styles may not be updated.
                Log.Error("删除高级样式影子失败", exp);
                RuntimeFailedEventArgs e = new RuntimeFailedEventArgs();
                e.CpcType = "高级样式";
                e.ErrMessage = exp.Message.ToString(); ;
                OnRunTimeFailed(this, e);
            }
        }
        #endregion
    }
}
