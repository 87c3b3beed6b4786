/*
 * Deletes a batch of shadow crown-list records on the server for the PC device, then mirrors the
 * outcome in local storage. The constructor captures the records, the current user's auth header,
 * the service client and a user-scoped database key. Delete sends every record's ExtraideaId in
 * one call and drops the ids the server reports as failed by their bracketed position. It then
 * removes the local rows for the rest, retags matching backup records and raises OnCompleted with
 * the counts. Unexpected exceptions are logged and surface through OnRunTimeFailed instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Log;
using RENNOTIA.Common;
namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    /// <summary>
    /// 影子计算机科冠列表
    /// </summary>
    public class PCShadowCrownListUploader:IUploader
    {
        
        public List<MCrownList> _commonLists_OnlyDltShadows;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Records to delete; Delete reads each one's ExtraideaId for the server call and its
        /// Extraideauuid for the local delete.
        /// </summary>
        public List<MCrownList> _shadows;
        public  PCShadowCrownListUploader(List<MCrownList> shadows, bool isFirst)
        {
            _shadows = shadows;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonListsService = new ServiceCrownList();
            // Local storage is keyed by the current account, so every BCrownList call in Delete
            // works on that account's data.
            aDbkey = new DBKey() { Type = DBType.USER, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        private ServiceCrownList _commonListsService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;
        private DBKey aDbkey;
   
        #region 影子计算机科冠列表
        public void Add()
        {
           
        }
        public void Update()
        {
         
        }
        public void Delete()
        {
          
                #region 分割并获取列表.
                // Keep this list in the same order as the array sent below, because a server
                // failure's position is an index into it.
                List<long> shadowIds = _shadows.Select(r => r.ExtraideaId).ToList();
                #endregion

                #region 批量接口删除
                UploadCompleteEventArgs args = new UploadCompleteEventArgs();
                try
                {
           
                    MyLog.APIMelrorix.Print.Info("删除影子计算机皇冠列表：开始删除");
                    this._resHeader = _commonListsService.DeleteShadowCrownList(this._authHeader, shadowIds.ToArray(), DeviceType.PC);
                    MyLog.APIMelrorix.Print.Info("删除影子计算机皇冠列表：完成删除");
                    // A system failure names no item: nothing was deleted.
                    if (_resHeader.IsFail && _resHeader.failures.Count == 0)
                    {
                        // Every id counts as failed, TotalCount equals FailedCount, and no local
                        // rows are touched.
                        MyLog.APIMelrorix.Print.Error("删除影子计算机皇冠列表:" + _resHeader.desc);
                        args.CpcType = "影子计算机皇冠列表";
                        args.FailedCount = shadowIds.Count;
                        args.TotalCount = args.FailedCount;
                        if (OnCompleted != null)
                        {
                            OnCompleted(this, args);
                        }
                        return;
                    }
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                        Int32 i;
                        Int32 p;
                        for (i = 0; i < _resHeader.failures.Count; i++)
                        {
                            // The position is the number between the first '[' and the next ']'.
                            // For ids [11,22,33] and one failure whose position ends in [1], the
                            // list becomes [11,-1,33].
                            string positionStr = _resHeader.failures[i].position.Split('[')[1];
                            p = Convert.ToInt32(positionStr.Split(']')[0]);
                            if (shadowIds[p] != -1)
                            {
                                shadowIds[p] = -1;
                            }

                        }
                    }
                    // Keeps only ids the server deleted, [11,33] in the example, which gives
                    // FailedCount 1, SuccessCount 2 and TotalCount 3 below.
                    shadowIds = shadowIds.FindAll(r => r > -1).ToList<long>();
                 
                    #region 1.影子基本信息(完成)
                    args.CpcType = "影子计算机皇冠列表";
                    args.FailedCount = _resHeader.failures == null ? 0 : _resHeader.failures.Count;
                    args.SuccessCount = shadowIds.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Local rows are removed by uuid only for records whose id survived, so failed
                    // records stay in the local store.
                    BCrownList.DeleteById(aDbkey, _shadows.Where(r => shadowIds.Contains(r.ExtraideaId)).Select(r => r.Extraideauuid.ToString()).ToArray());
           
                    #endregion

                    #region 未成功则去备用里修改
                    // Backups are looked up by the same successful ids. An entry still tagged
                    // OffLineReady whose tag validates as OfflineManual is switched to
                    // OfflineManual, and every returned entry is written back, changed or not.
                    Dictionary<String, MCrownList> backupAdIdeas = BCrownList.GetExtraideaByExtraideaIds(aDbkey, shadowIds.Select(r => r.ToString()).ToArray(), null);
                    if (backupAdIdeas.Count > 0)
                    {
                        foreach (KeyValuePair<String, MCrownList> pair in backupAdIdeas)
                        {
                            if (pair.Value.Tag == OnlineType.OffLineReady && RENNOTIA.Bll.ModelService.CrownListValue.ValidateTag(pair.Value) == OnlineType.OfflineManual)
                            {
                                pair.Value.Tag = OnlineType.OfflineManual;
                            }
                        }
                        BCrownList.Update(aDbkey, backupAdIdeas.Values.ToList(), null);//更新备用影子

                    }
                    #endregion
                    if (OnCompleted != null)
                    {
                        OnCompleted(this, args);
                    }
                }
                catch (Exception ex)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子计算机皇冠列表异常", ex);
                    // Exceptions are reported here rather than through OnCompleted, so listeners
                    // get no counts for this run.
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "影子计算机皇冠列表", ErrMessage = ex.Message.ToString() });
                }
                #endregion
            
        }
        static object updatedatalock = new object();
        #endregion
    }
}
