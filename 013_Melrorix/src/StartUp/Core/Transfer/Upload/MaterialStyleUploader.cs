/*
 * Sends a batch of material style rows to the remote material style API to add, update or delete
 * them, then writes the outcome to the local store and reports counts through events. Each
 * operation builds a request from _materialStyles and logs before and after the call. It then lets
 * the base class's CheckUploadIsFailed judge the response, drops null rows and pairs the remaining
 * rows with the response by index. Add stores the returned ids and statuses, Update also refreshes
 * source, pause, status and content and rebuilds shadow records, and Delete removes the remaining
 * rows locally by UUID. Network errors complete the whole batch as failed, while any other
 * exception raises OnRunTimeFailed instead.
 */
using Caliburn.Micro;
using Melrorix.Core;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using MyUploadService = Melrorix.StartUp.Core.Transfer.Upload.MyUploadService;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// T must derive from MaterialStyleEntity so that Id, Status, Source, Content and UUID can be
    /// set on any row type.
    /// </summary>
    public class MaterialStyleUploader<T> : BaseUploader, IUploader where T : MaterialStyleEntity
    {
        /// <summary>
        /// Current batch, which each operation reassigns: first through CheckUploadIsFailed by ref,
        /// then with null entries filtered out. After a successful call it holds only the rows
        /// counted as succeeded.
        /// </summary>
        public List<T> _materialStyles;
        protected IMaterialStyleBusiness MaterialStyleBusiness;
        private IMaterialStyleAPI _materialStyleAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        private static readonly object updatedatalock = new object();

        #region ==== 构造函数 ====

        /// <summary>
        /// 新建构建上传器
        /// </summary>
        /// <param name="accountState"></param>
        /// <param name="materialStyles"></param>
        /// <param name="isFirst"></param>
        public MaterialStyleUploader(MAccountState accountState, List<T> materialStyles, bool isFirst)
            : base(accountState)
        {

            _materialStyles = materialStyles;
            // The API client is resolved from the Caliburn.Micro IoC container during
            // construction, so IMaterialStyleAPI must already be registered there.
            _materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            // Relays completions raised by the base class to this class's OnCompleted, and only
            // when something has subscribed.
            this.BaseOnCompleted += delegate (object sender, UploadCompleteEventArgs e)
            {
                if (this.OnCompleted != null)
                {
                    OnCompleted(sender, e);
                }
            };

        }

        #endregion

        #region ==== 添加 ====

        public void Add()
        {
            UploadCompleteEventArgs args;
            // The request is built before the try block, so an exception while converting rows
            // propagates to the caller instead of raising an event.
            var req = _materialStyles.ModelMaterialStyleToAddType<T>();
            var failuredRows = new SortedSet<int>();

            string actionText = "添加" + TypeName;
            try
            {
                Log.Info(string.Format("{0}：开始添加", actionText)); // 开始执行请求
                Response<MaterialStyleVo[]> res = _materialStyleAPI.AddMaterialStyle(AuthHeader, req);
                Log.Info(string.Format("{0}：完成添加", actionText)); // 请求返回
                // When the base check reports a failed response, it must still assign args, and
                // the method returns without reaching this method's own OnCompleted call.
                if (CheckUploadIsFailed(actionText, ref _materialStyles, res, out args))
                {
                    return;
                }
                MaterialStyleVo[] data = res.data;
                // The loop below pairs the rows left after this filter with res.data by index, so
                // data needs at least as many entries as rows remain.
                _materialStyles = _materialStyles.FindAll(r => r != null).ToList();
                // 对返回结果返回统计
                args.CpcType = TypeName;
                // With no failures and 5 rows left the batch reports 5 succeeded, 0 failed, 5 in
                // total.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._materialStyles.Count;
                // AddCount equals SuccessCount here, while Update fills UpdateCount and Delete
                // fills DeleteCount instead.
                args.AddCount = this._materialStyles.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                //对比较成功的计划层级进行数据替换
                if (data != null && _materialStyles.Any())
                {
                    // Row i takes its server id and status from data[i]. For example, with 3
                    // remaining rows data[0] to data[2] are read, and a shorter array throws
                    // inside the try, which ends in OnRunTimeFailed.
                    for (int i = 0; i < _materialStyles.Count; i++)
                    {
                        _materialStyles[i].Id = data[i].materialId;
                        _materialStyles[i].Status = data[i].status;
                    }

                    //更新改变后的列
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, MaterialStyleBusiness, _materialStyles, true);
                }
                OnCompleted(this, args);
            }
            catch (System.Net.WebException webex)
            {
                Log.Error(String.Format("{0}失败[WebException]:{1}", actionText, webex.ToString()));
                // A network error marks the whole current batch as failed with code -1 and still
                // completes through OnCompleted.
                args = GetUploadFailedArgs(_materialStyles, "校验不通过", -1, "网络异常:" + webex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("{0}异常[Exception]", actionText), ex);
                // Any other exception skips OnCompleted and reports only the type name and the
                // message.
                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }
        #endregion

        #region ==== 更新 ====

        public void Update()
        {
            UploadCompleteEventArgs args;
            // Built outside the try block like the add request, so conversion errors here also
            // reach the caller directly.
            var req = _materialStyles.ModelMaterialStyleToUpdateType<T>().ToList();
            var failuredRows = new SortedSet<int>();

            string actionText = "更新" + TypeName;
            try
            {
                Log.Info(string.Format("{0}：开始更新", actionText)); // 开始执行请求
                Response<UpdateMaterialStyleVo[]> res = _materialStyleAPI.UpdateMaterialStyle(AuthHeader, req);
                Log.Info(string.Format("{0}：完成更新", actionText)); // 请求返回
                // The same early return as in Add when the base check finds the response failed.
                if (CheckUploadIsFailed(actionText, ref _materialStyles, res, out args))
                {
                    return;
                }

                UpdateMaterialStyleVo[] data = res.data;
                SetMaterialStyles();
                // 对返回结果返回统计
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._materialStyles.Count;
                args.UpdateCount = this._materialStyles.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                //对比较成功的计划层级进行数据替换
                if (data != null && _materialStyles.Any())
                {
                    var materialStyles = new List<MaterialStyleEntity>();

                    // Each row i is paired with data[i], under the same length requirement as in
                    // Add.
                    for (int i = 0; i < _materialStyles.Count; i++)
                    {
                        _materialStyles[i].Source = data[i].source;
                        _materialStyles[i].Pause = Convert.ToBoolean(data[i].ispause); // 暂停状态

                        #region ==== 更新状态 ====
                        // The status is only overwritten when the response carries a known status.
                        this.SetMaterialStyleStatus(data, i);
                        #endregion

                        // When the response carries materialStyleModify, its values are kept as a
                        // separate shadow entity, and the row records the shadow's status and
                        // HasShadow.
                        if (data[i].materialStyleModify != null)
                        {
                            #region ==== 更新不能进入草稿计划的属性 ====
                            // 应答里content不为空
                            if (data[i].content != null)
                            {
                                _materialStyles[i].Content = data[i].content;
                            }
                            #endregion
                            T newDbItem = _materialStyles[i];
                            #region ==== 保存影子 ====
                            var responseDbItem = data[i].materialStyleModify;
                            // The shadow gets fixed defaults for ContentTag, Tag and LocalState
                            // plus the current local time, and IsShadow marks it apart from the
                            // row itself.
                            var shadowDbItem = new MaterialStyleEntity
                            {
                                Id = responseDbItem.materialId,
                                AccountId = responseDbItem.accountid,
                                DeviceType = (DeviceType)responseDbItem.deviceType,
                                MaterialType = (MaterialType)responseDbItem.materialType,
                                Content = responseDbItem.content,
                                ContentBackup = responseDbItem.content, // 修正原始值,保证原始值和修改值在保存之后保持相等
                                ContentTag = ColumnState.Unknown,
                                Source = responseDbItem.source,
                                Status = responseDbItem.status,
                                Tag = OnlineType.Default,
                                LocalState = ErrorCode.UnknownError,
                                CreateTime = DateTime.Now,
                                IsShadow = true

                            };
                            materialStyles.Add(shadowDbItem);
                            #endregion ==== 保存影子 ====

                            newDbItem.ShadowStatus = shadowDbItem.Status;
                            newDbItem.HasShadow = true;
                        }
                        else
                        {
                            // Rows without materialStyleModify lose any earlier shadow flag.
                            _materialStyles[i].HasShadow = false;
                        }
                    }

                    #region ==== 删除影子并保存状态 ====
                    // Shadows are deleted for the Id of every row, including rows that got no new
                    // shadow, before the freshly built shadows are inserted. The rows themselves
                    // are then saved with false.
                    MaterialStyleBusiness.DeleteShadowsByIds(DbKey, _materialStyles.Select(r => r.Id));
                    MaterialStyleBusiness.InsertList(DbKey, materialStyles, true);
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, MaterialStyleBusiness, _materialStyles, false);
                    #endregion
                }
                // OnCompleted is raised only after the local writes above have finished.
                OnCompleted(this, args);
            }
            catch (System.Net.WebException webex)
            {
                Log.Error(String.Format("{0}失败[WebException]:{1}", actionText, webex.ToString()));
                args = GetUploadFailedArgs(_materialStyles, "校验不通过", -1, "网络异常:" + webex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("{0}异常[Exception]", actionText), ex);
                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 应答状态不为未知状态时，赋值为应答的状态
        /// </summary>
        /// <param name="updateRes"></param>
        /// <param name="i"></param>
        private void SetMaterialStyleStatus(UpdateMaterialStyleVo[] updateRes, int i)
        {
            // For example, a response status of UnknownStatus leaves the row's current status
            // untouched, while any other value replaces it.
            if (updateRes[i].status != StatusAll.UnknownStatus)
            {
                _materialStyles[i].Status = updateRes[i].status;
            }
        }

        private void SetMaterialStyles()
        {
            // Applies the same null filtering as Add and Delete, assigning a new list to the
            // field.
            _materialStyles = _materialStyles.FindAll(r => r != null).ToList();
        }
        #endregion

        #region ==== 删除 ====
        /// <summary>
        /// 删除操作
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs args;
            // Ids are sent as Int64 values in list order. This runs before the try block, so an Id
            // that Convert.ToInt64 cannot convert throws to the caller.
            List<long> req = _materialStyles.Select(r => Convert.ToInt64(r.Id)).ToList();
            var failuredRows = new SortedSet<int>();

            string actionText = "删除" + TypeName;
            try
            {
                Log.Info(string.Format("{0}：开始删除", actionText)); // 开始执行请求
                Response<MaterialStyleVo[]> res = _materialStyleAPI.DeleteMaterialStyle(AuthHeader, req.ToArray());
                Log.Info(string.Format("{0}：完成删除", actionText)); // 请求返回
                // A failed response returns early here, as in Add and Update.
                if (CheckUploadIsFailed(actionText, ref _materialStyles, res, out args))
                {
                    return;
                }
                _materialStyles = _materialStyles.FindAll(r => r != null).ToList();
                // 对返回结果返回统计
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._materialStyles.Count;
                // Deleted rows are counted in DeleteCount.
                args.DeleteCount = this._materialStyles.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // 成功删除的行按UUID从本地删除
                ((IMaterialBusiness)this.MaterialStyleBusiness).DeleteByUUIDs(DbKey, _materialStyles.Select(r => r.UUID));
                OnCompleted(this, args);
            }
            catch (System.Net.WebException webex)
            {
                Log.Error(String.Format("{0}失败[WebException]:{1}", actionText, webex.ToString()));
                // As in Add and Update, a network error reports every current row as failed and
                // still raises OnCompleted.
                args = GetUploadFailedArgs(_materialStyles, "校验不通过", -1, "网络异常:" + webex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("{0}异常[Exception]", actionText), ex);
                // Unexpected exceptions go to OnRunTimeFailed without a completion event, so local
                // rows stay as they were.
                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        #endregion
    }
}
