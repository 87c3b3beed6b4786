/*
 * Sends a batch of promotion groups to the remote group service as an add, update or delete, then
 * brings the local database in line with what the service accepted and reports the outcome through
 * OnCompleted. Each operation reads the service's per-item failures and uses each failure's
 * position as an index into _groups. It nulls the failed entries, compacts the list, and counts
 * what remains as successes. A failed response whose first failure code is below 30 fails the
 * whole batch; a WebException fails every group as a network error; any other exception goes to
 * OnRunTimeFailed instead of OnCompleted. Both events are raised without a null check, so callers
 * must subscribe before starting an operation.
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
    /// <summary>
    /// One instance holds one list of groups, and each operation replaces _groups with only the
    /// groups the service accepted. A later call on the same instance therefore sees the reduced
    /// list.
    /// </summary>
    public class GroupUploader : IUploader
    {
        /// <summary>
        /// 数据库操作对象
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// 推广组数据
        /// </summary>
        private List<MGroup> _groups = null;

        /// <summary>
        /// Raised once per operation whenever the service answered or the network failed; its
        /// counts always satisfy TotalCount = FailedCount + SuccessCount.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// Raised in place of OnCompleted when any exception other than WebException escapes an
        /// operation; it carries only the exception message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// 推广组服务对象
        /// </summary>
        private ServiceCpcGrp _grpService;
        /// <summary>
        /// 授权头
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// 返回头
        /// </summary>
        private MyResHeader _resHeader;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="isFirst"></param>
        public GroupUploader(List<MGroup> groups, bool isFirst)
        {
            // The caller's list is kept by reference, so the null markers written into failed
            // slots are visible to the caller until the list is compacted into a new one.
            this._groups = groups;

            // The auth header is built from the stored login values of BUser.CurrentUser, which
            // must therefore be set before construction.
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _grpService = new ServiceCpcGrp();
            // Every local database read and write in this class goes through this key for the
            // current account.
            aDbkey = new DBKey { Type = DBType.UserStatus, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// 添加推广组
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs anArgs = new UploadCompleteEventArgs();
            // Failure positions from the service are later used directly as indexes into _groups,
            // so they are read against the order of this converted array.
            CpcGrpService.CpcGrpType[] _cpcGroup = MyModelConvert.ModelGroupToCpcGrpType(_groups, true).ToArray();//将推广组转换为接口数据类型
            SortedSet<int> intSet = new SortedSet<int>();
            UploadFailedArgs anFailedFrame = new UploadFailedArgs();

            try
            {
                MyLog.APIMelrorix.Print.Info("添加推广组：开始添加");
                // The array is passed by ref, so afterwards _cpcGroup holds what the service
                // returned in it; status and group ID are read from it below.
                _resHeader = _grpService.AddGroup(_authHeader, ref _cpcGroup);
                MyLog.APIMelrorix.Print.Info("添加推广组：完成添加");

                #region 异常处理
                // A failed response whose first failure code is below 30 ends the batch here.
                // Every group is reported with that first failure's message and code, and nothing
                // is written locally.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)//授权异常
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _groups.Count; i++)
                    {
                        anArgs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].Groupuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode=_resHeader.failures[0].code
                        });
                    }
                    anArgs.CpcType = "推广组";
                    anArgs.FailedCount = _groups.Count;
                    anArgs.SuccessCount = 0;
                    anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                    this.OnCompleted(this, anArgs);//执行上传完成事件
                    return;//执行失败处理，直接返回
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    anArgs.CpcType = "推广组";
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The index is the text between the first '[' and the next ']'. For
                        // example, a position "x[2].name" splits to "2].name" and then to "2",
                        // giving index 2.
                        string resolvePosition = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(resolvePosition.Split(']')[0]);
                        // The null check makes several failures for the same group count once,
                        // because the first failure has already nulled that slot.
                        if (_groups[index] != null)
                        {
                            anArgs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _groups[index].GroupName,
                                itemUUID = _groups[index].Groupuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "推广组",
                                itemCode=_resHeader.failures[i].code
                            });
                            // Nulling instead of removing keeps the indexes of later failures in
                            // this loop pointing at the right groups.
                            _groups[index] = null;
                        }
                    }
                }
                // Drops the failed groups; the groups left are the successes counted below and
                // written to the database.
                _groups = _groups.FindAll(r => r != null).ToList();
                anArgs.CpcType = "推广组";
                // FailedCount counts distinct failed groups, so TotalCount is the number sent.
                anArgs.FailedCount = anArgs.Failedlist.Count;
                anArgs.SuccessCount = _groups.Count;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                #endregion

                if (_cpcGroup != null)
                {
                    // Pairs _groups[i] with _cpcGroup[i] and copies the status and the group ID
                    // the service assigned onto each surviving group.
                    for (int i = 0; i < _groups.Count; i++)
                    {
                        _groups[i].Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)_cpcGroup[i].status;
                        _groups[i].GroupID = _cpcGroup[i].cpcGrpId;
                    }
                }
                // Saves the surviving groups locally with the flag set to true; Update makes the
                // same call with false.
                MyUploadService.UpdateGroupAfterUpload(aDbkey, _groups, true);


                this.OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (System.Net.WebException ex)
            {
                // A network failure marks every group still in _groups as failed, with the reason
                // "network exception" and code -1, and still raises OnCompleted.
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    anArgs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].Groupuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode= -1
                    });
                }
                anArgs.CpcType = "推广组";
                anArgs.FailedCount = _groups.Count;
                anArgs.SuccessCount = 0;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                this.OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (Exception ex)
            {
                // Any other exception skips OnCompleted and reports only its message through
                // OnRunTimeFailed.
                MyLog.APIMelrorix.Print.Error("添加推广组异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "推广组", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 修改推广组
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs anArgs = new UploadCompleteEventArgs();
            // Uses the same conversion as Add but without the flag, so the array order again
            // matches _groups for failure positions.
            CpcGrpService.CpcGrpType[] _cpcGroup = MyModelConvert.ModelGroupToCpcGrpType(_groups).ToArray();//将推广组转换为接口数据类型
            SortedSet<int> intSet = new SortedSet<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新推广组：开始更新");
                // The returned array is read below only for each surviving group's status.
                _resHeader = _grpService.UpdateGroup(_authHeader, ref _cpcGroup);
                MyLog.APIMelrorix.Print.Info("更新推广组：完成更新");

                #region 异常处理
                // Same whole-batch rule as Add: a first failure code below 30 fails every group
                // with that failure's message and returns before any local write.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)//授权异常
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _groups.Count; i++)
                    {                        
                        anArgs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].Groupuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode=_resHeader.failures[0].code
                        });
                    }
                    anArgs.CpcType = "推广组";
                    anArgs.FailedCount = _groups.Count;
                    anArgs.SuccessCount = 0;
                    anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                    this.OnCompleted(this, anArgs);//执行上传完成事件
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        anArgs.CpcType = "推广组";
                        string resolvePosition = _resHeader.failures[i].position.Split('[')[1];
                        // Same position parsing as Add: "x[3]" yields index 3 into _groups.
                        int index = Convert.ToInt32(resolvePosition.Split(']')[0]);//索引
                        if (_groups[index] != null)
                        {
                            anArgs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _groups[index].GroupName,
                                itemUUID = _groups[index].Groupuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "推广组",
                                itemCode= _resHeader.failures[i].code
                            });
                            // Nulling rather than removing keeps later failure indexes valid;
                            // repeated positions are skipped by the null check.
                            _groups[index] = null;
                        }
                    }
                }
                _groups = _groups.FindAll(r => r != null).ToList();
                anArgs.CpcType = "推广组";
                anArgs.FailedCount = anArgs.Failedlist.Count;
                anArgs.SuccessCount = _groups.Count;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                #endregion

                // Unlike Add, only status is copied back, and the local save runs only when the
                // returned array is not null.
                if (_cpcGroup != null)
                {
                    for (int i = 0; i < _groups.Count; i++)
                    {
                        _groups[i].Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)_cpcGroup[i].status;
                    }
                    // The false flag separates this save after an update from the save after an
                    // add.
                    MyUploadService.UpdateGroupAfterUpload(aDbkey, _groups, false);
                }
                this.OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (System.Net.WebException ex)
            {
                // Network failure: every group is reported failed with code -1, and no local
                // changes are made.
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    anArgs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].Groupuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode=-1
                    });
                }
                anArgs.CpcType = "推广组";
                anArgs.FailedCount = _groups.Count;
                anArgs.SuccessCount = 0;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                this.OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新推广组异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "推广组", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 根据ID删除推广组
        /// </summary>
        public void Delete()
        {
            List<string> aTabname= new List<string>();
            List<long> deleteids = new List<long>();
            // The service deletes by remote GroupID, so each group needs the ID it was given when
            // it was added. The order of this array matches _groups, which failure positions
            // index.
            _groups.ForEach(r => { deleteids.Add(r.GroupID); });//初始化要删除的项            
            SortedSet<int> intSet = new SortedSet<int>();
            UploadCompleteEventArgs anArgs = new UploadCompleteEventArgs();

            try
            {
                MyLog.APIMelrorix.Print.Info("删除推广组：开始删除");
                _resHeader = this._grpService.DeleteGroup(_authHeader, deleteids.ToArray());
                MyLog.APIMelrorix.Print.Info("删除推广组：完成删除");
                #region 异常处理
                // A first failure code below 30 fails the whole delete; no local rows are removed
                // in that case.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)//授权异常
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _groups.Count; i++)
                    {                        
                        anArgs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].Groupuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode=_resHeader.failures[0].code
                        });
                    }
                    anArgs.CpcType = "推广组";
                    anArgs.FailedCount = _groups.Count;
                    anArgs.SuccessCount = 0;
                    anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                    this.OnCompleted(this, anArgs);//执行上传完成事件
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    anArgs.CpcType = "推广组";
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string resolvePosition = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(resolvePosition.Split(']')[0]);
                        // Skips a group already recorded as failed, so each failed group appears
                        // once in Failedlist.
                        if (_groups[index] != null)
                        {
                            anArgs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _groups[index].GroupName,
                                itemUUID = _groups[index].Groupuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "推广组",
                                itemCode= _resHeader.failures[i].code
                            });
                            _groups[index] = null;
                        }
                    }
                }
                // Only groups the service deleted remain, and only their local rows are removed
                // below.
                _groups = _groups.FindAll(r => r != null).ToList();
                anArgs.CpcType = "推广组";
                anArgs.FailedCount = anArgs.Failedlist.Count;
                anArgs.SuccessCount = _groups.Count;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                #endregion
                
                // Deletes, by the surviving groups' local uuids, the rows in each related idea,
                // keyword and style-binding table. If no groups survived, each call receives an
                // empty array.
                BIdea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BShadowIdea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BExtraidea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BExtraShadowIdea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BKeyWord.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BSuperCrownidea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BMobileSuperCrownidea.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BSuperCrownkeyword.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BMobileSuperCrownkeyword.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BCrownCommonKey.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BMobileCrownCommonKey.DeleteByGroupuuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                BInputStyleBind.DeleteByGroupUuids(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());
                // The group rows themselves are deleted last, after every table keyed by their
                // uuids.
                BGroup.DeleteByGroupuuid(aDbkey, _groups.Select(r => r.Groupuuid.ToString()).ToArray());

                OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (System.Net.WebException ex)
            {
                // Network failure: every group is reported failed with code -1, and local data is
                // left as it was.
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    anArgs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].Groupuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode=-1
                    });
                }
                anArgs.CpcType = "推广组";
                anArgs.FailedCount = _groups.Count;
                anArgs.SuccessCount = 0;
                anArgs.TotalCount = anArgs.FailedCount + anArgs.SuccessCount;
                this.OnCompleted(this, anArgs);//执行上传完成事件
            }
            catch (Exception ex)
            {
                // Other exceptions raised by the service call or the local deletes are reported
                // through OnRunTimeFailed, and OnCompleted is not raised.
                MyLog.APIMelrorix.Print.Error("删除推广组异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "推广组", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
