/*
 * Uploads a batch of local ideas to the remote idea service as an add, update or delete, then
 * turns the reply into a per-item result report. Each operation converts or collects the ideas and
 * calls the service with the auth header built in the constructor. If the first failure code is
 * below 30, the whole batch fails. Otherwise each failure is mapped back to one idea by the index
 * in its position string. Ideas that succeed are written back to the account's local store and the
 * report is raised through OnCompleted; a network error fails every item, and any other exception
 * raises OnRunTimeFailed instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.CpcIdeaService;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Log;
using RENNOTIA.Common;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class IdeaUploader:IUploader
    {
        /// <summary>
        /// Public and reassigned after each operation to hold only the ideas that were not reported
        /// as failed, so reading it after Add, Update or Delete gives the surviving items, not the
        /// original batch.
        /// </summary>
        public List<MIdea> _ideas;
        /// <summary>
        /// Backing delegates for the two events. They are invoked directly with no null check, so a
        /// caller must subscribe to OnCompleted and OnRunTimeFailed before calling Add, Update or
        /// Delete.
        /// </summary>
        private EventHandler<UploadCompleteEventArgs> _handle;
        private EventHandler<RuntimeFailedEventArgs> _runTimeHandle;
        private ServiceCpcIdea _ideaService;
        private MyAuthHeader _authHeader;
        /// <summary>
        /// Holds the last service reply and is shared by every operation. During Update it is
        /// overwritten again by GetIdeaShadows.
        /// </summary>
        private MyResHeader _resHeader;
        /// <summary>
        /// Points local database writes at the current user's account. It is set once at
        /// construction, so a later change of user does not affect an existing uploader.
        /// </summary>
        DBKey dbkey;
        /// <summary>
        /// The auth header and database key both come from the user who is current at construction,
        /// which binds this uploader to that user.
        /// </summary>
        public IdeaUploader(List<MIdea> ideas, bool isFirst)
        {
            _ideas = ideas;
            _authHeader = new MyAuthHeader(RENNOTIA.Bll.BUser.LoginUserDicsGet(RENNOTIA.Bll.BUser.CurrentUser));
            _ideaService = new ServiceCpcIdea();
            dbkey = new DBKey { Type = RENNOTIA.Model.DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
        }
        public event EventHandler<UploadCompleteEventArgs> OnCompleted
        {
            add { _handle += value; }
            remove { _handle -= value; }
        }

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed
        {
            add
            {
                _runTimeHandle += value;
            }
            remove
            {
                _runTimeHandle -= value;
            }
        }

        /// <summary>
        /// The converted array is passed by ref so the service can write its results back; the ids
        /// and statuses read from it later come from that reply. The conversion runs before the try
        /// block, so an exception there reaches the caller rather than OnRunTimeFailed.
        /// </summary>
        public void Add()
        {
            var args = new UploadCompleteEventArgs();
            var cpcIdeaTypes = MyModelConvert.ModelIdeaToCpcIdeaType(_ideas,true).ToArray();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加创意：开始添加");
                _resHeader = _ideaService.AddIdea(_authHeader, ref cpcIdeaTypes);
                MyLog.APIMelrorix.Print.Info("添加创意：完成添加");
                // A first failure code below 30 rejects the whole batch. For example, with code 12
                // and five ideas, five failure rows are built, each with failures[0]'s message and
                // code, and the method returns before any local write. A code that does not
                // convert to a number throws and lands in the general catch.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error(String.Concat("添加创意失败:", MyJson.SerializeObject(_resHeader.failures)));
                    for (int i = 0; i < _ideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _ideas[i].Title,
                            itemUUID = _ideas[i].Ideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "创意",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    args.CpcType = "创意";
                    args.FailedCount = _ideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    _handle(this, args);
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count>0)
                {
                    MyLog.APIMelrorix.Print.Error(String.Concat("添加创意失败:", MyJson.SerializeObject(_resHeader.failures)));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The failure position carries an index between brackets. A position such
                        // as "x[3].title" splits to "3].title" and then to "3", giving index 3
                        // into _ideas.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        // The entry is set to null after its first report, so later failures at
                        // the same index are skipped. The nulls are then filtered out, leaving
                        // only the ideas that succeeded.
                        if (_ideas[index] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _ideas[index].Title,
                                itemUUID = _ideas[index].Ideauuid,
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            _ideas[index] = null;
                        }
                    }
                }
                // Drops the failed slots, so _ideas now lists the successes in their original
                // order.
                _ideas=_ideas.FindAll(r => r != null).ToList();
                args.CpcType = "创意";
                // This counts failed items, so an item with two failures adds one here.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _ideas.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Pairs entries by position: the i-th returned entry is written onto the i-th
                // remaining idea. The loop therefore relies on the array holding one entry per
                // surviving idea, in the same order.
                if (cpcIdeaTypes != null)
                {
                    for (int i = 0; i < cpcIdeaTypes.Length; i++)
                    {
                        _ideas[i].IdeaID = cpcIdeaTypes[i].cpcIdeaId;
                        _ideas[i].Status = (MelrorixEnum.StatusAll)cpcIdeaTypes[i].status;
                    }
                    // Saves the server-assigned ids and statuses of the successful ideas to the
                    // local store.
                    MyUploadService.UpdateIdeaAfterUpload(dbkey, _ideas, false);
                }
                _handle(this, args);
            }
            catch (System.Net.WebException e)
            {
                // A network failure marks every idea as failed with code -1 and still raises
                // OnCompleted, so the caller gets a normal report rather than a runtime error.
                MyLog.APIMelrorix.Print.Error(String.Concat("添加创意失败:", e.ToString()));
                for (int i = 0; i < _ideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _ideas[i].Title,
                        itemUUID = _ideas[i].Ideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "创意",
                        itemCode = -1
                    });
                }
                args.CpcType = "创意";
                args.FailedCount = _ideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                _handle(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and reported only through OnRunTimeFailed;
                // OnCompleted is not raised for this batch.
                MyLog.APIMelrorix.Print.Error("添加创意异常", ex);
                _runTimeHandle(this, new RuntimeFailedEventArgs() { CpcType = "创意", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Handles the response the same way as Add, but before saving it splits the successful
        /// ideas into shadow ideas and plain ideas, using IsShadow.
        /// </summary>
        public void Update()
        {
            var args = new UploadCompleteEventArgs();
            var cpcIdeaTypes=MyModelConvert.ModelIdeaToCpcIdeaType(_ideas).ToArray();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新创意：开始更新");
                _resHeader = _ideaService.UpdateIdea(_authHeader, ref cpcIdeaTypes);
                MyLog.APIMelrorix.Print.Info("更新创意：完成更新");

                // Same whole-batch rule as Add: a first failure code below 30 fails every idea and
                // skips all local writes.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error(String.Concat("更新创意失败:", MyJson.SerializeObject(_resHeader.failures)));
                    for (int i = 0; i < _ideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _ideas[i].Title,
                            itemUUID = _ideas[i].Ideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "创意",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    args.CpcType = "创意";
                    args.FailedCount = _ideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    _handle(this, args);
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error(String.Concat("更新创意失败:", MyJson.SerializeObject(_resHeader.failures)));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same bracketed-index parsing as in Add; each index counts into _ideas as
                        // it stood before filtering.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_ideas[index] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _ideas[index].Title,
                                itemUUID = _ideas[index].Ideauuid,
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            _ideas[index] = null;
                        }
                    }
                }
                _ideas = _ideas.FindAll(r => r != null).ToList();
                args.CpcType = "创意";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _ideas.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (cpcIdeaTypes != null)
                {
                    var shadows = new List<MIdea>();
                    var ideas=new List<MIdea>();
                    for (int i = 0; i < cpcIdeaTypes.Length; i++)
                    {
                        // Relies on the same positional pairing as Add: the i-th returned entry
                        // belongs to the i-th remaining idea.
                        if (IsShadow(_ideas[i]))
                        {
                            shadows.Add(_ideas[i]);
                            // For a shadow idea, only the status is taken from the reply, and only
                            // when Pause differs from PauseBackup; otherwise the local status is
                            // kept. Pause itself is not overwritten.
                            _ideas[i].Status = _ideas[i].Pause != _ideas[i].PauseBackup ? (MelrorixEnum.StatusAll)cpcIdeaTypes[i].status : _ideas[i].Status ;
                        }
                        else
                        {
                            ideas.Add(_ideas[i]);
                            // A plain idea takes both its pause and its status from the returned
                            // entry.
                            _ideas[i].Pause = cpcIdeaTypes[i].pause;
                            _ideas[i].Status = (MelrorixEnum.StatusAll)cpcIdeaTypes[i].status;
                        }
                    }
                    // Shadow handling has its own try block. If it throws, the error is logged and
                    // UploadForm.ShadowFailed is set, but the plain ideas are still saved and
                    // OnCompleted is still raised.
                    try
                    {
                        MyUploadService.UpdateIdeaAfterUpload(dbkey, shadows, true);
                        if (shadows.Count > 0)
                        {
                            // Old shadow rows are deleted by IdeaID before the fresh copies
                            // fetched from the service are inserted. This replaces the stored
                            // shadows of these ideas with the server's current content.
                            RENNOTIA.Bll.BShadowIdea.DeleteById(dbkey, shadows.Select(r => r.IdeaID.ToString()).ToArray(), null);
                            var freshShadows = GetIdeaShadows(shadows);
                            if (freshShadows != null || freshShadows.Count >= 0)
                            {
                                RENNOTIA.Bll.BShadowIdea.InsertShadows(dbkey, freshShadows);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MyLog.DalSqlite.Print.Error("获取影子信息时失败", ex);
                        UploadForm.ShadowFailed = true;
                    }
                    MyUploadService.UpdateIdeaAfterUpload(dbkey, ideas, false);
                }
                _handle(this, args);
            }
            catch (System.Net.WebException e)
            {
                // A network failure here takes the same path as in Add: every idea is marked
                // failed with code -1 and OnCompleted is raised.
                MyLog.APIMelrorix.Print.Error(String.Concat("添加创意失败:", e.ToString()));
                for (int i = 0; i < _ideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _ideas[i].Title,
                        itemUUID = _ideas[i].Ideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "创意",
                        itemCode = -1
                    });
                }
                args.CpcType = "创意";
                args.FailedCount = _ideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                _handle(this, args);
            }
            catch (Exception ex)
            {
                // Other exceptions go only to OnRunTimeFailed, with the exception message.
                MyLog.APIMelrorix.Print.Error("更新推广创意异常", ex);
                _runTimeHandle(this, new RuntimeFailedEventArgs() { CpcType = "创意", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// 是否为影子创意
        /// </summary>
        private bool IsShadow(MIdea idea)
        {
            // A frozen idea is never treated as a shadow, whatever its fields hold.
            if(idea.Status== MelrorixEnum.StatusAll.FROZEN)
            {
                return false;
            }
            // Otherwise, an idea is a shadow when any of the seven content fields differs from its
            // backup. For example, a changed title with identical descriptions and URLs returns
            // true.
            if((idea.Title== idea.TitleBackup) && (idea.Description1== idea.Description1Backup) && (idea.Description2 == idea.Description2Backup)
                && (idea.ShowUrl == idea.ShowUrlBackup) && (idea.VisitUrl == idea.VisitUrlBackup) && (idea.MobileShowUrl == idea.MobileShowUrlBackup) && (idea.MobileVisitUrl == idea.MobileVisitUrlBackup))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fetches the server's current copy of each given idea by IdeaID and builds a shadow
        /// record from it. Plan, group and ids come from the local idea; title, both descriptions,
        /// status and pause come from the server. Returns null when the reply is empty or when an
        /// exception occurs, which is logged and not rethrown.
        /// </summary>
        private List<MShadowIdea> GetIdeaShadows(List<MIdea> ideas)
        {
            List<MShadowIdea> shadows=new List<MShadowIdea>();
            List<long> ideaIds=new List<long>();
            CpcIdeaType[] cpcIdeaTypes = null;
            try
            {
                foreach (var idea in ideas)
                {
                    ideaIds.Add(idea.IdeaID);
                }
                MyLog.APIMelrorix.Print.Info("更新创意：开始更新");
                // The constant 1 is passed through as given, and the reply array comes back
                // through the ref parameter. This call also replaces _resHeader.
                _resHeader = _ideaService.GetCpcIdeaByCpcIdeaId(_authHeader, ideaIds.ToArray(), 1, ref cpcIdeaTypes);
                MyLog.APIMelrorix.Print.Info("更新创意：完成更新");
                if (cpcIdeaTypes != null && cpcIdeaTypes.Length > 0)
                {
                    foreach (var item in cpcIdeaTypes)
                    {
                        // Each returned entry is matched to its local idea by IdeaID, so the
                        // result follows the server's order rather than the input order.
                        var idea = ideas.Find(r => r.IdeaID == item.cpcIdeaId);
                        MShadowIdea shadow = new MShadowIdea()
                        {
                            Planuuid=idea.Planuuid,
                            CpcPlanId=idea.CpcPlanId,
                            Groupuuid=idea.Groupuuid,
                            GroupID=idea.GroupID,
                            IdeaID=idea.IdeaID,
                            Ideauuid=idea.Ideauuid,
                            Title = item.title,
                            Description1 = item.description1,
                            Description2 = item.description2,
                            Status = (MelrorixEnum.StatusAll)item.status,
                            Pause = item.pause
                        };
                        shadows.Add(shadow);
                    }
                    return shadows;
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新推广创意异常", ex);
            }
            return null;
        }
        /// <summary>
        /// Deletes remotely by IdeaID. Nothing is written back into an array, so after the failures
        /// are mapped the only work left is local deletion.
        /// </summary>
        public void Delete()
        {
            // The ids are collected in the same order as _ideas, so the indexes in failure
            // positions line up with _ideas.
            var ideaIds = _ideas.Select(r => r.IdeaID).ToList();
            var args = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除创意：开始删除");
                _resHeader = _ideaService.DeleteIdea(_authHeader, ideaIds.ToArray());
                MyLog.APIMelrorix.Print.Info("删除创意：完成删除");
                // Same whole-batch rule: a first failure code below 30 fails every idea and
                // nothing is deleted locally.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加创意失败:"+MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _ideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _ideas[i].Title,
                            itemUUID = _ideas[i].Ideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "创意",
                            itemCode=_resHeader.failures[0].code
                        });
                    }
                    args.CpcType = "创意";
                    args.FailedCount = _ideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    _handle(this, args);
                    return;
                }
                if (_resHeader.failures!=null&& _resHeader.failures.Count>0)
                {
                    MyLog.APIMelrorix.Print.Error("添加创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same bracketed-index parsing as in Add and Update.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_ideas[index] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _ideas[index].Title,
                                itemUUID = _ideas[index].Ideauuid,
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            _ideas[index] = null;
                        }
                    }
                }
                _ideas = _ideas.FindAll(r => r != null).ToList();
                args.CpcType = "创意";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _ideas.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Only ideas the service did not report as failed are removed locally, from three
                // stores keyed by IdeaID. Failed ideas stay in the local store.
                RENNOTIA.Bll.BSuperCrownidea.DeleteBySuperCrownIdeaIds(dbkey, _ideas.Select(r => r.IdeaID).ToArray());
                RENNOTIA.Bll.BShadowIdea.DeleteById(dbkey, _ideas.Select(r => r.IdeaID).Select(r => r.ToString()).ToArray(), null);
                RENNOTIA.Bll.BIdea.DeleteByideaIDs(dbkey, _ideas.Select(r => r.IdeaID).ToArray(), null);
                _handle(this, args);
            }
            catch (System.Net.WebException e)
            {
                // A network failure fails every idea with code -1 and leaves all local rows in
                // place.
                MyLog.APIMelrorix.Print.Error("添加创意失败:" + e.ToString());
                for (int i = 0; i < _ideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _ideas[i].Title,
                        itemUUID = _ideas[i].Ideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "创意",
                        itemCode = -1
                    });
                }
                args.CpcType = "创意";
                args.FailedCount = _ideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                _handle(this, args);
            }
            catch (Exception ex)
            {
                // Other exceptions skip OnCompleted and go only to OnRunTimeFailed.
                MyLog.APIMelrorix.Print.Error("删除创意异常", ex);
                _runTimeHandle(this, new RuntimeFailedEventArgs() { CpcType = "创意", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
