/*
 * Refreshes stored status data for PC crown lists and PC super crown ideas for the current
 * account, using data from the server. Each concrete status class registers itself with an
 * UpdateQualityStatusDirector when it is constructed and takes the director's callback.
 * BatchUpdateStatus then runs the subclass's BatchSave and signals CompleteEvent. BatchSave reads
 * the stored IDs and queries the server in chunks of 10000 for both live and pending (shadow)
 * copies. It then writes the statuses through the BLL and deletes stored pending copies the server
 * did not return. Progress reaches the director through AsyncUpdateQualityCallback, which fills in
 * a tip text before passing the call on.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.DalSqlite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;

namespace Melrorix.Windows
{
    /// <summary>
    /// Shared base for one kind of status update. It holds the account key, the API auth header and
    /// the sync events, and turns BLL progress callbacks into tip text for the director.
    /// </summary>
    public abstract class UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Copied from the director in AddInDirector; every progress callback is passed on to it
        /// after the tip has been set.
        /// </summary>
        private event AsyncCallback DirectorAsyncUpdateQualityCallback;

        //この方法は、このインスタンスを作成したディレクタのバッチ処理のメソッドです。
        public void BatchUpdateStatus()
        {
          
            // BatchSave returns normally on its early exits, so CompleteEvent is set in those
            // cases too. An AutoResetEvent releases one waiting thread and then resets itself.
            BatchSave();
            //同期ロック用Eventは、更新完了後にスレッドを実行し続けます。
            CompleteEvent.Set();
        }

        /// <summary>
        /// Account database key built in the constructor from the current account ID; subclasses
        /// pass it to every BLL read and write.
        /// </summary>
        protected DBKey aDbkey;
        protected MyAuthHeader _authHeader;//API認証用ヘッドファイル
        /// <summary>
        /// Selects the tip in AsyncUpdateQualityCallback: Download uses DownloadCompleteTip, and
        /// any other value uses the formatted SaveTip.
        /// </summary>
        private QualityStatusStep step;

        public abstract EnumUpdateQualityProgressType Type { get; }

        public abstract string DownloadCompleteTip { get; }
        /// <summary>
        /// Format string with {0} for the current number and {1} for the total, both taken from the
        /// callback's state.
        /// </summary>
        public abstract string SaveTip { get; }
        public abstract string StatusMessage { get; }

        //保存時必須のメソッド
        public abstract void BatchSave();
        //同期ロック用Event
        private AutoResetEvent SaveEvent { get; set; }
        /// <summary>
        /// Set by BatchUpdateStatus after BatchSave finishes; the constructor creates it
        /// unsignalled.
        /// </summary>
        public AutoResetEvent CompleteEvent { get; private set; }
        public AutoResetEvent BatchSaveEvent { get; set; }

        //ディレクターのメソッドを呼び出コンストラクタの固定的な作成
        private void AddInDirector(UpdateQualityStatusDirector director)
        {
            // The director's callback, its list registration and its BeginSaveEvent are all taken
            // here, so one instance is tied to one director.
            DirectorAsyncUpdateQualityCallback = director.DirectorAsyncUpdateQualityCallback;
            director.AddQualityStatus(this);
            this.SaveEvent = director.BeginSaveEvent;
        }

        public UpdateQuliatyStatusBase(UpdateQualityStatusDirector director)
        {
            // Registration happens first, so the director already holds this instance before the
            // auth header, events and account key below are created.
            AddInDirector(director);

            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            CompleteEvent = new AutoResetEvent(false);
            this.BatchSaveEvent = new AutoResetEvent(false);
            aDbkey = new DBKey()
            {
                Type = DBType.Account,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
        }

        //QualityUpdateCallback 单个质量度更新回调 用于向ui线程传送信息
        protected void AsyncUpdateQualityCallback(IAsyncResult ar)
        {
            //回调函数中带有表示进度的AsyncState
            UpdateAsyncCallbackEvnetResult handler = ar.AsyncState as UpdateAsyncCallbackEvnetResult;
            // A callback whose AsyncState is not an UpdateAsyncCallbackEvnetResult is dropped and
            // not passed on.
            if (handler == null)
                return;
            if(step == QualityStatusStep.Download)
                handler.UpdateTip = DownloadCompleteTip;
            else
                handler.UpdateTip = string.Format(SaveTip, handler.CurrentNumber, handler.Totality);
            // The same IAsyncResult is passed on, so the director reads the tip just written into
            // its state.
            this.DirectorAsyncUpdateQualityCallback(ar);
        }
    }

    /// <summary>
    /// Updates PC crown list statuses for both live and pending copies, and removes stored pending
    /// copies the server no longer returns.
    /// </summary>
    public class PcCrownListUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCrownList _CpcCrownListService;
        /// <summary>
        /// Header of the latest API call. Both query helpers overwrite it, so after each chunk it
        /// holds the header of the pending-copy query.
        /// </summary>
        private MyResHeader _resHeader;
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// Parallel lists filled across every chunk of a run; index k of each list describes the
        /// same item.
        /// </summary>
        MCrownListQuality pcCrownListQuality = new MCrownListQuality();
        MCrownListShadowUpdateQuality pcShadowCrownListQuality = new MCrownListShadowUpdateQuality();
        public PcCrownListUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _CpcCrownListService = new ServiceCrownList();
        }
        public override void BatchSave()
        {
            // Times the whole run for the debug log at the end; the early return below skips that
            // log.
            watcher.Reset();
            watcher.Start();

            List<long> ids = BCrownList.GetExtraideaIdsServer(this.aDbkey, DeviceType.PC);
            if (ids == null || ids.Count == 0)
            {
                // With no stored IDs nothing is queried or written, and BatchUpdateStatus still
                // signals completion.
                return;
            }
            try
            {
                bool shadowQueryFailed = false;
                // Splits the IDs into chunks of 10000. With 25000 IDs the bound is 3: i = 0, 1 and
                // 2 take 10000, 10000 and 5000 IDs, and i = 3 stops at the check below because
                // 25000 < 30000.
                for (int i = 0; i <= ids.Count / 10000 + 1; i++)
                {
                    if (ids.Count < i * 10000)
                        break;

                    List<long> data = ids.Skip(i * 10000).Take(10000).ToList();
                    CrownListService.CrownListType[] aligible = GetUpdatedCrownList(data, DeviceType.PC);
                    // This call must run after the live query, because the failure check below
                    // reads _resHeader and expects the header of this pending query.
                    CrownListService.CrownListType[] alistShadows = GetUpdatedShadowCrownList(data, DeviceType.PC);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    if (aligible != null)
                    {
                        for (int j = 0; j < aligible.Length; j++)
                        {
                            // The four lists grow together, one entry per returned item, which
                            // keeps their indexes aligned.
                            pcCrownListQuality.CpcExtraideaIds.Add(aligible[j].crownListId.ToString());
                            pcCrownListQuality.StatusList.Add(aligible[j].status);
                            pcCrownListQuality.PauseList.Add(aligible[j].isPause);
                            pcCrownListQuality.AuditFailedReasons.Add(aligible[j].refuseReason);
                        }
                    }

                    if (alistShadows != null)
                    {
                        // Stored PC pending IDs, read again on each chunk.
                        var exisitExtraids = BCrownList.GetShadowExtraideaIdsServer(aDbkey, DeviceType.PC);
                        for (int j = 0; j < alistShadows.Length; j++)
                        {
                            pcShadowCrownListQuality.Updates.Add(alistShadows[j].crownListId.ToString());
                            pcShadowCrownListQuality.StatusList.Add(alistShadows[j].status);
                            pcShadowCrownListQuality.PauseList.Add(alistShadows[j].isPause);
                        }

                        // A stored pending ID is queued for deletion if the server returned no
                        // pending copy for it in the chunks processed so far. The list is rebuilt
                        // on each chunk, so the last chunk checks against every pending copy.
                        pcShadowCrownListQuality.Removes.Clear();
                        foreach (long id in exisitExtraids)
                        {
                            if (!pcShadowCrownListQuality.Updates.Contains(id.ToString()))
                            {
                                pcShadowCrownListQuality.Removes.Add(id.ToString());
                            }
                        }
                    }
                }


                if (pcCrownListQuality.CpcExtraideaIds != null)
                {
                    // Live statuses are written first; the pending updates and deletions below run
                    // only inside this branch.
                    BCrownList.updateStatus(aDbkey, DeviceType.PC, pcCrownListQuality.CpcExtraideaIds, pcCrownListQuality.StatusList, pcCrownListQuality.PauseList, pcCrownListQuality.AuditFailedReasons, AsyncUpdateQualityCallback);

                    if (pcShadowCrownListQuality.Updates != null)
                    {
                        BCrownList.updateShadowStatus(aDbkey, DeviceType.PC, pcShadowCrownListQuality.Updates, pcShadowCrownListQuality.StatusList, pcShadowCrownListQuality.PauseList, AsyncUpdateQualityCallback);

                        // Deletion is skipped if the pending query failed on any chunk, since
                        // Removes would then hold IDs the server still has.
                        if (!shadowQueryFailed)
                            BCrownList.DeleteById(aDbkey, pcShadowCrownListQuality.Removes.ToArray());

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining chunks or writes and is logged; the timing log
                // below still runs.
                MyLog.TimeLog.Print.Error("更新PC皇冠列表质量度时出错,", ex);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("皇冠列表 原{0}个,{1}毫秒", ids.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// 根据皇冠广告id,从服务器获取生效的计算机皇冠列表。
        /// </summary>
        /// <param name="aExtraIdeaIDs">皇冠广告id列表</param>
        /// <param name="devicetype">设备类型</param>
        private CrownListService.CrownListType[] GetUpdatedCrownList(List<long> aExtraIdeaIDs, DeviceType devicetype)
        {
            // Starts empty and is filled by the service through ref; if the service fills nothing,
            // the caller adds nothing.
            CrownListService.CrownListType[] aCpc = new CrownListService.CrownListType[] { };
            //通过API获得"计算机皇冠列表质量度数据"(普通版)
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠列表:开始获取 生效皇冠列表");
            // The response header is kept in _resHeader. It is not checked for this live call, so
            // a failed call simply produces fewer or no updates.
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraIdeaIDs.ToArray(), 0, (int)devicetype, ref aCpc);
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠列表:完成获取 生效皇冠列表");
            return aCpc;
        }

        private CrownListService.CrownListType[] GetUpdatedShadowCrownList(List<long> aExtraShadowIdeaIDs, DeviceType devicetype)
        {
            CrownListService.CrownListType[] aCpcShadow = new CrownListService.CrownListType[] { };

            //通过API获得"计算机皇冠列表质量度数据"(普通版)
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠列表:开始获取 未生效皇冠列表");
            // Same service call as the live query except for the selector argument, 1 here and 0
            // there; its header replaces _resHeader.
            _resHeader = _CpcCrownListService.GetCrownListsById(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, (int)devicetype, ref aCpcShadow);
            MyLog.APIMelrorix.Print.Info("根据ID获取计算机皇冠列表:完成获取 未生效皇冠列表");
            return aCpcShadow;
        }

        public override string DownloadCompleteTip
        {
            get
            {
                return "计算机皇冠列表下载完成";
            }
        }

        public override string SaveTip
        {
            get
            {
                return "计算机皇冠列表更新:{0}/{1}";
            }
        }

        public override string StatusMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Identifies this update's progress category to the director.
        /// </summary>
        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.PcCrownList; }
        }
    }

    /// <summary>
    /// Follows the same flow as the crown list class for PC super crown ideas, except the service
    /// returns items for every device type, so results are filtered to PC.
    /// </summary>
    public class PcSuperCrownIdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpcSuperCrownidea _cpcSuperCrownIdeaService;
        private MyResHeader _resHeader;
        Stopwatch watcher = new Stopwatch();

        MSupercrownideaQuality pcSuperCrownIdeaQuality = new MSupercrownideaQuality();
        MSupercrownideaShadowUpdateQuality pcSuperCrownIdeaShadowQuality = new MSupercrownideaShadowUpdateQuality();



        public PcSuperCrownIdeaUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _cpcSuperCrownIdeaService = new ServiceCpcSuperCrownidea();
        }
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();

            // Stored IDs are read without a device type, unlike the crown list query.
            List<long> ids = BSuperCrownidea.GetExtraideaIdsServer(this.aDbkey);
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            try
            {
                bool shadowQueryFailed = false;
                for (int i = 0; i <= ids.Count / 10000 + 1; i++)
                {
                    if (ids.Count < i * 10000)
                        break;

                    List<long> data = ids.Skip(i * 10000).Take(10000).ToList();

                    SuperCrownService.CpcSuperCrownType[] aligible = GetUpdatedSupercrownIdeas(data);
                    // A failure here is detected by a null pending array, not by _resHeader as in
                    // the crown list class.
                    SuperCrownService.CpcSuperCrownType[] aligibleShadows = GetUpdatedSupercrownShadowIdeas(data);
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (aligibleShadows == null)
                        shadowQueryFailed = true;

                    // The service call takes no device type, so only PC items are kept.
                    if (aligible != null)
                        foreach (var sc in aligible)
                            if (sc.scDeviceType == (int)DeviceType.PC)
                            {
                                pcSuperCrownIdeaQuality.CpcSupercrownideaIds.Add(sc.scId.ToString());
                                pcSuperCrownIdeaQuality.StatusList.Add(sc.scStatus);
                                pcSuperCrownIdeaQuality.PauseList.Add(sc.isPause);
                                pcSuperCrownIdeaQuality.AuditFailedReasons.Add(sc.scRefuseReason);
                            }

                    if (aligibleShadows != null)
                    {
                        // Stored pending records with their device type; only the PC ones are
                        // compared below.
                        var exisitExtraids = BSuperCrownidea.GetSuperCrownideaShadowByIds(this.aDbkey);
                        foreach (var sc in aligibleShadows)
                            if (sc.scDeviceType == (int)DeviceType.PC)
                            {
                                pcSuperCrownIdeaShadowQuality.Updates.Add(sc.scId.ToString());
                                pcSuperCrownIdeaShadowQuality.StatusList.Add(sc.scStatus);
                                pcSuperCrownIdeaShadowQuality.PauseList.Add(sc.isPause);
                            }
                        // Rebuilt on each chunk against all pending updates gathered so far, so
                        // the last chunk checks against every returned pending copy.
                        pcSuperCrownIdeaShadowQuality.Removes.Clear();
                        foreach (var item in exisitExtraids)
                            if (item.DeviceType == (int)DeviceType.PC)
                                if (!pcSuperCrownIdeaShadowQuality.Updates.Contains(item.ExtraideaId.ToString()))
                                {
                                    pcSuperCrownIdeaShadowQuality.Removes.Add(item.ExtraideaId.ToString());
                                }
                    }
                }


                if (pcSuperCrownIdeaQuality.CpcSupercrownideaIds != null)
                {
                    // The false flag marks live records; the pending write below passes true and
                    // no refusal reasons.
                    BSuperCrownidea.updateStatus(aDbkey, pcSuperCrownIdeaQuality.CpcSupercrownideaIds, pcSuperCrownIdeaQuality.StatusList, pcSuperCrownIdeaQuality.PauseList, pcSuperCrownIdeaQuality.AuditFailedReasons, false, AsyncUpdateQualityCallback);
                }
                // Unlike the crown list class, this write does not depend on the live-ID check
                // above.
                if (pcSuperCrownIdeaShadowQuality.Updates != null)
                {
                    BSuperCrownidea.updateStatus(aDbkey, pcSuperCrownIdeaShadowQuality.Updates, pcSuperCrownIdeaShadowQuality.StatusList, pcSuperCrownIdeaShadowQuality.PauseList, null, true, AsyncUpdateQualityCallback);

                    // Deletion is skipped if a pending query returned null on any chunk.
                    if (!shadowQueryFailed)
                        BSuperCrownidea.DeleteShadowById(aDbkey, pcSuperCrownIdeaShadowQuality.Removes.ToArray());

                }
            }
            catch (Exception ex)
            {
                MyLog.TimeLog.Print.Error("更新PC皇冠列表质量度时出错,", ex);
            }

            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("计算机超级皇冠创意 原{0}个,{1}毫秒", ids.Count, watcher.ElapsedMilliseconds));
        }

        private SuperCrownService.CpcSuperCrownType[] GetUpdatedSupercrownIdeas(List<long> aExtraIdeaIDs)
        {
            SuperCrownService.CpcSuperCrownType[] aCpc = new SuperCrownService.CpcSuperCrownType[] { };
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 生效计算机超级皇冠创意");
            // Selector 0 asks for live copies; the shadow helper passes 1.
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraIdeaIDs.ToArray(), 0, ref aCpc);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 生效计算机超级皇冠创意");

            return aCpc;
        }

        private SuperCrownService.CpcSuperCrownType[] GetUpdatedSupercrownShadowIdeas(List<long> aExtraShadowIdeaIDs)
        {
            SuperCrownService.CpcSuperCrownType[] aCpcShadow = new SuperCrownService.CpcSuperCrownType[] { };

            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:开始获取 未生效计算机超级皇冠创意");
            //调用GetCpcSupercrownideaByCpcSupercrownideaId 获取服务器质量度数据
            _resHeader = _cpcSuperCrownIdeaService.GetCpcSupercrownideaByCpcSupercrownideaId(_authHeader, aExtraShadowIdeaIDs.ToArray(), 1, ref aCpcShadow);
            MyLog.APIMelrorix.Print.Info("根据ID获取超级皇冠创意:完成获取 未生效计算机超级皇冠创意");
            return aCpcShadow;

        }

        public override string DownloadCompleteTip
        {
            get
            {
                return "计算机皇冠创意下载完成";
            }
        }

        /// <summary>
        /// Formatted in AsyncUpdateQualityCallback as current/total.
        /// </summary>
        public override string SaveTip
        {
            get
            {
                return "计算机皇冠创意更新:{0}/{1}";
            }
        }

        public override string StatusMessage
        {
            get { return string.Empty; }
        }

        public override EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.PcSuperCrownIdea; }
        }
    }
}
