using System;
using System.Collections.Generic;



using System.Windows.Forms;
using RENNOTIA.API.Melrorix.CpcIdeaService;

using RENNOTIA.Log;

using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using System.Diagnostics;
using RENNOTIA.Model;
using Melrorix.Language;
using System.Linq;



namespace Melrorix.Windows
{
    /// <summary>
    /// Pulls status, pause state, refusal reason and quality degree for ads, live and pending, and
    /// prunes pending rows the service no longer returns.
    /// </summary>
    public class IdeaUpdateQualityStatus : UpdateQuliatyStatusBase
    {
        private ServiceCpcIdea _ideaService;
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;

        public IdeaUpdateQualityStatus(UpdateQualityStatusDirector director)
            : base(director)
        {
            _ideaService = new ServiceCpcIdea();
        }

        #region 业务

        ///<summary>
        /// 批量保存数据
        ///</summary>
        public override void BatchSave()
        {
            watcher.Reset();
            watcher.Start();
            List<long> list = BIdea.GetIdeaIDsServer(aDbkey);
            if (list == null || list.Count == 0)
            {
                return;
            }

            try
            {
                //循环处理 传递arry 10000 数据
                bool shadowQueryFailed = false;
                for (int i = 0; i <= (list.Count / 10000) + 1; i++)
                {
                    if (list.Count < (i * 10000))
                    {
                        break;
                    }
                    List<long> temp = list.Skip(i * 10000).Take(10000).ToList();

                    #region API查询 && 调用
                    CpcIdeaType[] CpcIdea = GetUpdatedIdeas(temp );
                    CpcIdeaType[] CpcShadow = GetUpdatedShadowIdeas(temp );
                    // A failed request returns no shadow copies, which would read as all of them gone.
                    if (_resHeader.IsFail)
                        shadowQueryFailed = true;

                    #region 导入状态信息
                    #region 创意
                    if (CpcIdea != null)
                    {
                        for (int j = 0; j < CpcIdea.Length; j++)
                        {
                            ideaQuality.CpcIdeas.Add(CpcIdea[j].cpcIdeaId.ToString());
                            ideaQuality.StatusList.Add(CpcIdea[j].status);
                            ideaQuality.PauseList.Add(CpcIdea[j].pause ? 1 : 0);
                            // GetStringOpt's result has ToString called on it, so a null result
                            // throws and the whole run skips its writes.
                            ideaQuality.AuditFailedReasons.Add(ServiceCpcIdea.GetStringOpt(CpcIdea[j], "refuseReason").ToString());
                            ideaQuality.Qualities.Add(ServiceCpcIdea. GetLongOpt(CpcIdea[j], "qualityDegree"));
                        }
                    }
                    #endregion

                    #region 创意影子表status:
                    if (CpcShadow != null)
                    {
                        // Loaded again for every batch, so each batch checks the full local
                        // pending table.
                        List<long> shadowIdeaIDFromDb = BShadowIdea.GetShadowIdeaIDs(aDbkey);
                        for (int j = 0; j < CpcShadow.Length; j++)
                        {
                            ideaShadowQuality.Updates.Add(CpcShadow[j].cpcIdeaId.ToString());
                            ideaShadowQuality.StatusList.Add(CpcShadow[j].status);
                            ideaShadowQuality.PauseList.Add(CpcShadow[j].pause ? 1 : 0);
                        }
                        //防止库中已有数据(不存在当前批次中)，把数据库中存在但这些数据中不存在的ID提取出来作为待删除对象
                        ideaShadowQuality.Removes.Clear();
                        foreach (long ideaid in shadowIdeaIDFromDb)
                        {
                            if (!ideaShadowQuality.Updates.Contains(ideaid.ToString()))
                            {
                                ideaShadowQuality.Removes.Add(ideaid.ToString());
                            }
                        }
                    }

                    #endregion
                    #endregion
                    #endregion
                }


                #region 调用数据库连接操作
                //支持重入
                if (ideaQuality.CpcIdeas != null && ideaQuality.CpcIdeas.Count > 0)
                {
                    BIdea.UpdateStatus(aDbkey, ideaQuality.CpcIdeas, ideaQuality.StatusList, ideaQuality.PauseList, ideaQuality.AuditFailedReasons, ideaQuality.Qualities, AsyncUpdateQualityCallback);
                    if (ideaShadowQuality.Updates != null && ideaShadowQuality.Updates.Count > 0)
                    {
                        BShadowIdea.UpdateStatus(aDbkey, ideaShadowQuality.Updates, ideaShadowQuality.StatusList, ideaShadowQuality.PauseList, AsyncUpdateQualityCallback);
                        // Runs right after the pending update, so rows just updated are never in
                        // Removes from the final pass.
                        if (ideaShadowQuality.Removes.Count > 0 && !shadowQueryFailed)
                        {
                            BShadowIdea.DeleteById(aDbkey, ideaShadowQuality.Removes.ToArray(), null);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                //支持重入,出现异常就log一下,后面继续
                MyLog.TimeLog.Print.Error("更新创意质量度时出错,", ex);
            }
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("创意 原{0}个，{1}毫秒", list.Count, watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// 获取生效创意
        /// </summary>
        /// <param name="aIdeaIDs"></param>
        /// <returns></returns>
        private CpcIdeaType[] GetUpdatedIdeas(List<long> aIdeaIDs)
        {
            CpcIdeaType[] tempArray = new CpcIdeaType[] { };


            MyLog.APIMelrorix.Print.Info("根据ID获取创意:开始获取 生效创意");
            // Type argument 0 asks for live ads; 1 in GetUpdatedShadowIdeas asks for pending ones.
            _resHeader = _ideaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 0, ref tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取创意:完成获取 生效创意");
            return tempArray;
        }

        /// <summary>
        /// 获取未生效创意
        /// </summary>
        /// <param name="aIdeaIDs"></param>
        /// <returns></returns>
        private CpcIdeaType[] GetUpdatedShadowIdeas(List<long> aIdeaIDs)
        {
            CpcIdeaType[] tempArray = new CpcIdeaType[] { };


            MyLog.APIMelrorix.Print.Info("根据ID获取创意:开始获取 未生效创意");
            _resHeader = _ideaService.GetCpcIdeaByCpcIdeaId(_authHeader, aIdeaIDs.ToArray(), 1, ref  tempArray);
            MyLog.APIMelrorix.Print.Info("根据ID获取创意:完成获取 未生效创意");
            return tempArray;
        }
        #endregion 业务

        /// <summary>
        /// These holders persist across calls and are never cleared between runs.
        /// </summary>
        private MIdeaUpdateQuality ideaQuality = new MIdeaUpdateQuality();
        private MIdeaShadowUpdateQuality ideaShadowQuality = new MIdeaShadowUpdateQuality();
        Stopwatch watcher = new Stopwatch();//计算使用时间
        public override string DownloadCompleteTip
        {
            get { return "创意下载完成"; }
        }

        public override string SaveTip
        {
            get { return "创意更新:{0}/{1}"; }
        }

        public override string StatusMessage
        {
            get { throw new NotImplementedException(); }
        }

        public override RENNOTIA.Model.EnumUpdateQualityProgressType Type
        {
            get { return EnumUpdateQualityProgressType.idea; }
        }
    }
}
