/*
 * Deletes a batch of shadow ideas by remote ID through the idea service. It then removes the
 * accepted ones from the local shadow-idea table, passes their IDs to BIdea.UpdateShadowIdea and
 * reports counts through OnCompleted. Only Delete is supported; Add and Update throw
 * NotSupportedException. A failed item is found from the index in its failure position, marked -1,
 * and filtered out before the local writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public class IdeaShadowUploader : IUploader
    {
        /// <summary>
        /// Delete writes -1 into failed entries of the caller's list, then replaces this field with
        /// the filtered list.
        /// </summary>
        public List<long> _shadows;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// 创意服务对象
        /// </summary>

        private ServiceCpcIdea _ideaService;

        /// <summary>
        /// 授权头
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// 返回头
        /// </summary>
        private MyResHeader _resHeader;

        private DBKey aDbkey;

        private static object updatedatalock = new object();//修改数据库对象锁

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shadows"></param>
        /// <param name="isFirst"></param>
        public IdeaShadowUploader(List<long> shadows, bool isFirst)
        {
            this._shadows = shadows;

            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _ideaService = new ServiceCpcIdea();
            aDbkey = new DBKey { Type = DBType.UserStatus, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Add and Update are explicit interface implementations, reachable only through an
        /// IUploader reference, and they always throw.
        /// </summary>
        void IUploader.Add()
        {
            throw new NotSupportedException();
        }

        void IUploader.Update()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 根据ID删除影子创意
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs anArgs = new UploadCompleteEventArgs();

            try
            {
                MyLog.APIMelrorix.Print.Info("删除影子创意：开始删除");
                _resHeader = _ideaService.DeleteIdeaShadow(_authHeader, _shadows.ToArray());
                MyLog.APIMelrorix.Print.Info("删除影子创意：完成删除");
                // A system failure names no item: nothing was deleted.
                if (_resHeader.IsFail && _resHeader.failures.Count == 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子创意:" + _resHeader.desc);
                    anArgs.CpcType = "创意";
                    // Every ID counts as failed and SuccessCount keeps its default; no local rows
                    // are changed.
                    anArgs.FailedCount = _shadows.Count;
                    anArgs.TotalCount = anArgs.FailedCount;
                    OnCompleted(this, anArgs);
                    return;
                }

                #region 异常处理
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {                        
                        string resolvePosition = _resHeader.failures[i].position.Split('[')[1];
                        // Position "x[1]" gives index 1 into _shadows.
                        int index = Convert.ToInt32(resolvePosition.Split(']')[0]);

                        // Marks the failed ID; the filter below keeps only values above zero, so
                        // this entry and any non-positive ID are dropped.
                        _shadows[index] = -1;
                    }
                }

                _shadows = _shadows.FindAll(r => r > 0).ToList();

                // Local shadow rows are deleted by the surviving IDs as strings, and then the same
                // IDs are passed to BIdea.UpdateShadowIdea.
                BShadowIdea.DeleteById(aDbkey, _shadows.Select(r => r.ToString()).ToArray());
                BIdea.UpdateShadowIdea(aDbkey, _shadows);

                //执行成功事件
                anArgs.CpcType = "创意";
                // FailedCount is the number of failure entries the service returned.
                anArgs.FailedCount = _resHeader.failures == null ? 0 : _resHeader.failures.Count;
                anArgs.SuccessCount = _shadows.Count;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                this.OnCompleted(this, anArgs);//执行上传完成事件
                #endregion
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除推广创意影子异常", ex);
                // Runtime failures name the type as shadow idea, while completed events use idea.
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "影子创意", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
