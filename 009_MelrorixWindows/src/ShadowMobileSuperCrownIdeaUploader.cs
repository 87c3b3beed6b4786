using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;

namespace Melrorix.Windows
{
    /// <summary>
    /// Deletes the shadows (pending edits) of mobile super crown ideas. Only Delete does work.
    /// </summary>
    public class ShadowMobileSuperCrownIdeaUploader : IUploader
    {
        public List<MSuperCrownidea> _shadows;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        private SuperCrownAPI _supercrownideaAPI;
        private MyAuthHeader _authHeader;
        private DBKey aDbkey;

        public ShadowMobileSuperCrownIdeaUploader(List<MSuperCrownidea> shadows, bool isFirst)
        {
            _shadows = shadows;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _supercrownideaAPI = new SuperCrownAPI(new APIService { HostUrl = URLConsts.DAPHNE_URL }, new LogService());
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public void Add() { }

        public void Update() { }

        public void Delete()
        {
            UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            List<long> extraideaIDs = _shadows.Select(r => r.ExtraideaId).ToList();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除影子移动超级皇冠创意：开始删除");
                var res = _supercrownideaAPI.DeleteShadowIdea(_authHeader, extraideaIDs.ToArray());
                MyLog.APIMelrorix.Print.Info("删除影子移动超级皇冠创意：完成删除");
                if (res.IsSystemFailure)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子移动超级皇冠创意:" + res.desc);
                    foreach (var shadow in _shadows)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = shadow.CpcPlanId + ":" + shadow.GroupId,
                            itemUUID = shadow.Extraideauuid,
                            itemResult = "网络或系统错误",
                            itemReason = res.desc,
                            cpcType = "影子移动超级皇冠",
                            itemCode = res.status
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _shadows.Count;
                    e.TotalCount = _shadows.Count;
                    OnCompleted(this, e);
                    return;
                }
                if (res.failures != null && res.failures.Count != 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除影子移动超级皇冠创意失败:" + MyJson.SerializeObject(res.failures));
                    // The reply names no position, so the whole batch counts as failed and nothing
                    // is deleted locally.
                    foreach (var shadow in _shadows)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = shadow.CpcPlanId + ":" + shadow.GroupId,
                            itemUUID = shadow.Extraideauuid,
                            itemResult = "校验不通过",
                            itemReason = res.failures[0].message,
                            cpcType = "影子移动超级皇冠",
                            itemCode = res.failures[0].code
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _shadows.Count;
                    e.TotalCount = _shadows.Count;
                    OnCompleted(this, e);
                    return;
                }
                e.CpcType = "移动超级皇冠创意";
                e.FailedCount = 0;
                e.SuccessCount = _shadows.Count;
                e.DeleteCount = _shadows.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                BMobileSuperCrownidea.DeleteShadowById(aDbkey, _shadows.Select(r => r.Extraideauuid).ToArray());
                // An idea whose only change was the shadow is back to normal.
                var ideas = BMobileSuperCrownidea.GetExtraideaByExtraideaIds(aDbkey, _shadows.Select(r => r.ExtraideaId.ToString()).ToArray());
                if (ideas.Count > 0)
                {
                    foreach (var it in ideas.Values)
                    {
                        if (it.Tag == OnlineType.Delete && ModelService.SuperCrownideaValue.ValidateTag(it) == OnlineType.Normal)
                        {
                            it.Tag = OnlineType.Normal;
                        }
                    }
                    BMobileSuperCrownidea.Update(aDbkey, ideas.Values.ToList());
                }
                OnCompleted(this, e);
            }
            catch (Exception err)
            {
                MyLog.APIMelrorix.Print.Error("删除影子移动超级皇冠创意异常", err);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "影子移动超级皇冠创意", ErrMessage = err.Message });
            }
        }
    }
}
