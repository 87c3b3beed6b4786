/*
 * Deletes a batch of shadow creatives by id through the creative API. For the ids the API did not
 * reject, it then deletes the local shadow rows and updates the related creatives. Add and Update
 * are explicit interface implementations that throw NotSupportedException, so only Delete does
 * work. Rejected ids are marked with -1 in _shadows and filtered out before the local changes.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CpcIdea;
using RENNOTIA.Bll.Interfaces;

using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Framework;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class IdeaShadowUploader : BaseUploader, IUploader
    {
        // 属性
        public List<long> _shadows;       // 影子创意ID集合
        private ICpcIdeaAPI _ideaAPI;      // 创意API

        // 锁
        private static object updatedatalock = new object();

        // 构造函数
        public IdeaShadowUploader(MAccountState accountState, IEnumerable<long> shadows, bool isFirst)
            : base(accountState)
        {
            // Failure positions from the API index into this list, so it keeps the order of the
            // ids passed in.
            this._shadows = shadows.ToList();
            this._ideaAPI = IoC.Get<ICpcIdeaAPI>();
        }


        // 接口函数
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        //添加推广创意
        void IUploader.Add()
        {
            throw new NotSupportedException();
        }

        //更新推广创意
        void IUploader.Update()
        {
            throw new NotSupportedException();
        }

        //删除推广创意影子
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();

            try
            {
                Log.Info("删除影子创意：开始删除");

                // There is no batch-level check, unlike the group uploader. A system failure fails
                // every id; otherwise only per-item failures are handled.
                var ResHeader = this._ideaAPI.DeleteIdeaShadow(AuthHeader, this._shadows.ToArray());

                Log.Info("删除影子创意：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除影子创意:" + ResHeader.desc);
                    args.CpcType = "创意";
                    // On a system failure no ids are listed individually: only FailedCount and
                    // TotalCount are set, and nothing changes locally.
                    args.FailedCount = this._shadows.Count;
                    args.TotalCount = args.FailedCount;
                    OnCompleted(this, args);
                    return;
                }

                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除影子创意失败:" + MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        int reason = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        // Marks the failed id by position, e.g. "x[1]" sets the second id to -1; a
                        // repeated position just marks the same slot again.
                        _shadows[reason] = -1;
                    }

                }

                // Keeps only ids above zero, which drops the marked failures before the local
                // shadow rows are deleted and the creatives updated.
                this._shadows = this._shadows.FindAll(r => r > 0).ToList();

                IoC.Get<IIdeaShadowBusiness>().DeleteByIds(DbKey, this._shadows.ToArray());
                IoC.Get<IIdeaBusiness>().UpdateShadowIdea(DbKey, this._shadows);

                args.CpcType = "创意";
                // Counted from the raw failure entries, e.g. four ids with failures at positions 0
                // and 2 give FailedCount 2, SuccessCount 2 and TotalCount 4.
                args.FailedCount = ResHeader.failures == null ? 0 : ResHeader.failures.Count;
                args.SuccessCount = this._shadows.Count;
                args.DeleteCount = this._shadows.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除推广创意影子异常", ex);

                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "影子创意",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
    }
}
