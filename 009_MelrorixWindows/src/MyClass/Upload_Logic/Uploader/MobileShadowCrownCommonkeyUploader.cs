/*
 * Deletes shadow mobile crown common keys on the remote service by their server ids, then tidies
 * the local store. Only Delete does any work; Add and Update are empty. Delete makes one service
 * call and treats a failure with no item entries as failure of the whole batch. Otherwise it drops
 * the failed ids, deletes the local rows for the remaining ids, and re-tags the related ideas
 * before saving them. Any exception, network errors included, is reported through OnRunTimeFailed
 * rather than as per-item results.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    public class MobileShadowCrownCommonkeyUploader : IUploader
    {
        /// <summary>
        /// Shadow entries to delete. Their ExtraideaId values are sent in list order, so failure
        /// positions index this list.
        /// </summary>
        public List<MCrownCommonKey> _shadows;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        private ServiceCrownCommonKey _commonkeysService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;
        private DBKey aDbkey;
        public MobileShadowCrownCommonkeyUploader(List<MCrownCommonKey> shadows, bool isFirst)
        {
            _shadows = shadows;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonkeysService = new ServiceCrownCommonKey();
            aDbkey = new DBKey() { Type = DBType.Common, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public void Add() { }
        public void Update() { }
        public void Delete()
        {
            UploadCompleteEventArgs arg = new UploadCompleteEventArgs();
            // The ids are taken before the try, so a null list throws to the caller rather than to
            // OnRunTimeFailed.
            var extraids = _shadows.Select(r => r.ExtraideaId).ToList();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除影子移动皇冠通用词：开始删除");
                _resHeader = _commonkeysService.DeleteShadowIdea(_authHeader, extraids.ToArray(), DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("删除影子移动皇冠通用词：完成删除");
                // A system failure names no item: nothing was deleted.
                if (_resHeader.IsFail && _resHeader.failures.Count == 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子移动皇冠通用词:" + _resHeader.desc);
                    arg.CpcType = "影子移动皇冠通用词";
                    arg.FailedCount = extraids.Count;
                    arg.TotalCount = arg.FailedCount;
                    // OnCompleted is raised only when something subscribes. This whole-batch path
                    // reports no successes and changes nothing locally.
                    if (OnCompleted != null)
                    {
                        OnCompleted(this, arg);
                    }
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加影子移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string posstr = _resHeader.failures[i].position.Split('[')[1];
                        int pos = Convert.ToInt32(posstr.Split(']')[0]);
                        // Failed ids are overwritten with -1 and filtered out below. For example,
                        // ids 101, 102 and 103 with a failure at position [1] leave 101 and 103.
                        // The filter keeps only ids above -1, so any negative id is dropped as
                        // well.
                        if (extraids[pos] != -1)
                        {
                            extraids[pos] = -1;
                        }
                    }
                }
                extraids = extraids.FindAll(r => r > -1).ToList();

                arg.CpcType = "影子移动皇冠通用词";
                // Here the failed count is the number of failure entries returned by the service,
                // not the number of distinct positions.
                arg.FailedCount = (_resHeader.failures == null) ? 0 : _resHeader.failures.Count;
                arg.SuccessCount = extraids.Count;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                // Local rows are deleted only for accepted ids. The related ideas for those ids
                // are then loaded, and an idea marked Update by the shadow delete whose content
                // matches its backup is unchanged again before all loaded entries are saved.
                BMobileCrownCommonKey.DeleteById(aDbkey, _shadows.Where(r => extraids.Contains(r.ExtraideaId)).Select(r => r.Extraideauuid).ToArray());
                var extraCommonkeyDic = BMobileCrownCommonKey.GetExtraideaByExtraideaIds(aDbkey, extraids.Select(r => r.ToString()).ToArray());
                // When none of the accepted ids has a related idea, nothing is written back.
                if (extraCommonkeyDic.Count > 0)
                {
                    foreach (var item in extraCommonkeyDic)
                    {
                        if (item.Value.Tag == OnlineType.Update && CrownCommonKeyValue.ValidateTag(item.Value) == OnlineType.Default)
                        {
                            item.Value.Tag = OnlineType.Default;
                        }
                    }
                    BMobileCrownCommonKey.Update(aDbkey, extraCommonkeyDic.Values.ToList());
                }
                if (OnCompleted != null)
                {
                    OnCompleted(this, arg);
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除影子移动皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "影子移动皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }
        private static object updatedatalock = new object();
    }
}
