/*
 * Deletes a batch of mobile shadow crown lists on the remote service, then brings the local upload
 * database in line with the result. The constructor keeps the batch, builds an auth header from
 * the current user's login data, and makes a DBKey for that account's upload database. Delete
 * sends the batch's ExtraideaId values, drops the items the response reports as failed, deletes
 * the rest locally and retags their matching records. The outcome goes to OnCompleted with counts,
 * or to OnRunTimeFailed when an exception escapes; Add and Update do nothing.
 */
using Melrorix.Windows.MyControl;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.ModelService;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    public class MobileShadowCrownListUploader : IUploader
    {
        /// <summary>
        /// Delete nulls the failed entries in this batch and then replaces it with a compacted list
        /// of the items the service accepted.
        /// </summary>
        public List<MCrownList> _shadows;
        //完成时的回调函数
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        //异常时的回调函数
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        //声明服务
        private ServiceCrownList _commonListsService;
        //认证SOAP头
        private MyAuthHeader _authHeader;
        //响应SOAP头
        private MyResHeader _resHeader;
        //上传的快捷
        private DBKey aDbkey;


        public MobileShadowCrownListUploader(List<MCrownList> shadows, bool isFirst)
        {
            _shadows = shadows;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonListsService = new ServiceCrownList();
            //获取上传库的快捷方式
            aDbkey = new DBKey
            {
                Type = RENNOTIA.Model.DBType.UploadDB,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
        }

        public void Add()
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// 删除移动影子皇冠列表发送请求
        /// </summary>
        public void Delete()
        {
            // Ids are taken in list order, so a failure position in the response indexes both this
            // array and _shadows.
            List<long> mIds = _shadows.Select(r => r.ExtraideaId).ToList();
            UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除影子移动皇冠列表：开始删除");
                _resHeader = _commonListsService.DeleteShadowCrownList(_authHeader, mIds.ToArray(), MelrorixEnum.DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("删除影子移动皇冠列表：完成删除");
                // A system failure names no item: nothing was deleted.
                if (_resHeader.IsFail && _resHeader.failures.Count == 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子移动皇冠列表:" + _resHeader.desc);
                    e.CpcType = "影子移动皇冠列表";
                    e.FailedCount = mIds.Count;
                    e.TotalCount = e.FailedCount;
                    OnCompleted(this, e);
                    return;
                }

                #region 删除出错的创意
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加影子创意失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The index is the text between the first '[' and the next ']'. For a
                        // position such as x[2], Split('[')[1] gives 2] and Split(']')[0] gives 2,
                        // so _shadows[2] is marked failed. A repeated position finds the entry
                        // already null.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int fi = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_shadows[fi] != null)
                        {
                            _shadows[fi] = null;
                        }
                    }
                }
                // Compaction waits until every position has been read, because removing entries
                // earlier would shift the indexes that later failures refer to.
                _shadows = _shadows.FindAll(r => r != null).ToList();

                e.CpcType = "影子移动皇冠列表";
                // With 4 shadows and 1 failure entry, FailedCount is 1, SuccessCount is 3 and
                // TotalCount is 4.
                e.FailedCount = _resHeader.failures == null ? 0 : _resHeader.failures.Count;
                e.SuccessCount = _shadows.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;

                #endregion

                #region 更新数据库(删除成功的影子修改成非影子的，或者把影子设置为删除)
                // Only the accepted shadows are removed from the local upload database, keyed by
                // Extraideauuid; the failed ones are kept.
                BCrownList.DeleteById(aDbkey, _shadows.Select(r => r.Extraideauuid).ToArray());

                //把影子修改为非影子
                Dictionary<string, MCrownList> keywordDictionary = BCrownList.GetExtraideaByExtraideaIds(aDbkey, _shadows.Select(r => r.ExtraideaId.ToString()).ToArray());
                // Records found for the accepted ids that are tagged 实质上线 take the 移动端离线 tag when
                // ValidateTag returns it. The whole dictionary is then written back, whether or
                // not a record changed.
                if (keywordDictionary.Count > 0)
                {
                    foreach (KeyValuePair<string, MCrownList> k in keywordDictionary)
                    {
                        if (k.Value.Tag == MelrorixEnum.OnlineType.实质上线)
                        {
                            if (CrownListValue.ValidateTag(k.Value) == MelrorixEnum.OnlineType.移动端离线)
                            {
                                k.Value.Tag = MelrorixEnum.OnlineType.移动端离线;
                            }
                        }
                    }
                    BCrownList.Update(aDbkey, keywordDictionary.Values.ToList());
                }
                #endregion
                // Both events are raised without a null check, so callers subscribe to them before
                // calling Delete.
                OnCompleted(this, e);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除影子移动皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "影子移动皇冠列表", ErrMessage = ex.Message.ToString() });
                return;
            }
        }

        static Object updatedatalock = new Object();
    }
}
