/*
 * Sends a batch of ad groups to the remote group API to add, update or delete them, then reports
 * the outcome through one UploadCompleteEventArgs and brings local storage in line. Each operation
 * runs the same ladder. A system failure fails every group, and so does a first business failure
 * coded below 30. Otherwise each per-item failure is matched back to _groups by the index in its
 * position string, and that slot is nulled. Only the non-null groups left over count as successes
 * and get written back or deleted locally, and _groups keeps just those after the call.
 */
using Caliburn.Micro;
using Melrorix.Core;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CpcGrp;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Results go out only through OnCompleted and OnRunTimeFailed; none of the operations returns
    /// a value.
    /// </summary>
    public class GroupUploader : BaseUploader, IUploader
    {
        // 属性
        private List<Group> _groups;      // 推广组集合

        /// <summary>
        /// Resolved from the Caliburn.Micro IoC container in the constructor, so an ICpcGrpAPI
        /// implementation has to be registered before an uploader is created.
        /// </summary>
        private ICpcGrpAPI _grpAPI;     //推广组接口


        // 构造函数
        public GroupUploader(MAccountState accountState, IEnumerable<Group> groups, bool isFirst)
            : base(accountState)
        {
            // Copied into a list that the operations index and overwrite. Failure positions from
            // the API are read as indexes into it, so its order must match the order of the
            // request array built from it.
            this._groups = groups.ToList();
            _grpAPI = IoC.Get<ICpcGrpAPI>();
        }


        // 接口函数
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Add, Update and Delete report every handled result through OnCompleted, including
        /// whole-batch and network failures; any other exception raised inside their try blocks
        /// goes to OnRunTimeFailed instead.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        //添加推广组
        public void Add()
        {
            // The report starts empty and is filled by whichever branch below handles the
            // response; each branch ends by raising OnCompleted.
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Built outside the try block, so an error while converting the groups reaches the
            // caller directly and neither event is raised. Add passes true to the converter;
            // Update does not.
            var planAdd = Melrorix.Core.ApiModelConvert.ModelGroupToCpcGrpType(this._groups, true).ToArray();
            SortedSet<int> Failedor = new SortedSet<int>();
            UploadFailedArgs Faileds = new UploadFailedArgs();

            try
            {
                Log.Info("添加推广组：开始添加");
                var ResHeader = this._grpAPI.AddGroup(AuthHeader, planAdd);
                Log.Info("添加推广组：完成添加");
                // On a system failure every group is reported failed with the response's desc and
                // status, SuccessCount stays 0, and no local data is touched.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("添加推广组:" + ResHeader.desc);

                    for (int i = 0; i < _groups.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "推广组",
                            itemCode = ResHeader.status
                        });
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);

                    return;
                }

                // The returned groups replace the request array so that SetGroupList can later
                // read ids and status from them by index; this also happens when per-item failures
                // follow.
                planAdd = ResHeader.data.cpcGrpTypes;

                // Only the first failure decides whether the whole batch is rejected. A code below
                // 30 fails every group with that failure's message and code, e.g. a first code of
                // 12 fails all groups, while 45 falls through to per-item matching.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("添加推广组失败:"+MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < _groups.Count; i++)
                    {

                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);

                    return;
                }

                // Lists each group named by a per-item failure and nulls its slot; the nulls are
                // dropped on the next line.
                AddFailedList(args, ResHeader);

                // Dropping the nulled slots leaves only successes, e.g. five groups with failures
                // at positions 1 and 3 leave three, giving FailedCount 2, SuccessCount 3, AddCount
                // 3 and TotalCount 5.
                _groups = _groups.FindAll(r => r != null).ToList();
                args.CpcType = "推广组";
                // Counts the groups listed as failed, so a duplicate position counts once.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _groups.Count;
                args.AddCount = _groups.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // Runs after the filter and before the save: it copies status and the response's
                // cpcGrpId into the surviving groups, so UpdateGroupAfterUpload stores the ids the
                // API returned.
                SetGroupList(planAdd);

                // The true flag marks the add path; the update path saves with false from
                // SetGroupUploaderStatus.
                MyUploadService.UpdateGroupAfterUpload(this.DbKey, this._groups, true);

                OnCompleted(this, args);

            }
            catch (System.Net.WebException ex)
            {
                // A WebException becomes an ordinary completion. Every group in _groups is listed
                // with itemCode -1 and SuccessCount is 0, so callers see it like a batch rejection
                // rather than a runtime failure.
                Log.Error("添加推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode = -1
                    });
                }

                args.CpcType = "推广组";
                args.FailedCount = _groups.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a position string without a bracketed number, ends
                // here with only its message passed on and no counts reported.
                Log.Error("添加推广组异常", ex);

                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "推广组",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Copies status and cpcGrpId from the response entry at each index into the group at the
        /// same index of _groups; a null response array leaves the groups as they are.
        /// </summary>
        void SetGroupList(CpcGrpType[] groupAdd)
        {
            if (groupAdd != null)
            {
                for (int index = 0; index < _groups.Count; index++)
                {
                    // The API's numeric status is cast straight to StatusAll, so the enum's values
                    // have to match the API's status numbers.
                    this._groups[index].Status = (StatusAll)groupAdd[index].status;
                    this._groups[index].GroupId = groupAdd[index].cpcGrpId;
                }
            }
        }

        /// <summary>
        /// Handles per-item failures of an add response: each failure's position picks a group,
        /// which is added to Failedlist and then nulled in _groups; nothing happens when failures
        /// is null or empty.
        /// </summary>
        void AddFailedList(UploadCompleteEventArgs args, Framework.Response<AddCpcGrpResonse> ResHeader)
        {
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                args.CpcType = "推广组";
                Log.Error("添加推广组失败:"+MyJson.SerializeObject(ResHeader.failures));

                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    // Reads the number between the first '[' and the next ']', e.g. a position of
                    // "x[3]" gives index 3. A position without '[' or with an index past the end
                    // throws into the general catch and raises OnRunTimeFailed.
                    int reason = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);

                    if (_groups[reason] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[reason].GroupName,
                            itemUUID = _groups[reason].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "推广组",
                            itemCode = ResHeader.failures[i].code
                        });

                        // Nulling instead of removing keeps the other slots at their indexes, so
                        // later positions in the same response still point at the right group.
                        _groups[reason] = null;
                    }
                }
            }
        }


        //更新推广组
        public void Update()
        {
            // Runs the same ladder as Add against UpdateGroup; it fills UpdateCount instead of
            // AddCount and writes back only status, not ids.
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            var planAdd = Melrorix.Core.ApiModelConvert.ModelGroupToCpcGrpType(this._groups).ToArray();

            SortedSet<int> Failedor = new SortedSet<int>();

            try
            {
                Log.Info("更新推广组：开始更新");
                var ResHeader = this._grpAPI.UpdateGroup(AuthHeader, planAdd);
                Log.Info("更新推广组：完成更新");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("更新推广组:" + ResHeader.desc);

                    for (int i = 0; i < _groups.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "推广组",
                            itemCode = ResHeader.status
                        });
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;

                }

                // Kept for SetGroupUploaderStatus, which reads only the status of each returned
                // entry.
                planAdd = ResHeader.data.cpcGrpTypes;

                // Same first-failure rule as in Add: a first code below 30 rejects the whole
                // batch.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {

                    Log.Error("更新推广组失败:"+MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < _groups.Count; i++)
                    {

                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;

                }

                // Binds to the overload taking an update response, which matches failures to
                // groups the same way as the add one.
                AddFailedList(args, ResHeader);

                _groups = _groups.FindAll(r => r != null).ToList();
                args.CpcType = "推广组";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _groups.Count;
                args.UpdateCount = _groups.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // Unlike Add, the local save happens inside this call and is skipped entirely when
                // the response carried no group array.
                SetGroupUploaderStatus(planAdd);

                OnCompleted(this, args);

            }
            catch (System.Net.WebException ex)
            {
                Log.Error("更新推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode = -1
                    });
                }

                args.CpcType = "推广组";
                args.FailedCount = _groups.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新推广组异常", ex);

                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "推广组",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Copies only status from the response entry at each index, then saves the groups with the
        /// false flag; a null array skips both the copy and the save.
        /// </summary>
        void SetGroupUploaderStatus(CpcGrpType[] groupUpdate)
        {
            if (groupUpdate != null)
            {
                for (int index = 0; index < _groups.Count; index++)
                {
                    this._groups[index].Status = (StatusAll)groupUpdate[index].status;
                }
                MyUploadService.UpdateGroupAfterUpload(this.DbKey, this._groups, false);
            }
        }

        /// <summary>
        /// Update-response counterpart of the add overload, with the same position parsing, single
        /// listing per group and nulling of failed slots.
        /// </summary>
        void AddFailedList(UploadCompleteEventArgs args, Framework.Response<UpdateCpcGrpResponse> ResHeader)
        {
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("更新推广组失败:"+MyJson.SerializeObject(ResHeader.failures));
                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    args.CpcType = "推广组";
                    int reason = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                    if (_groups[reason] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[reason].GroupName,
                            itemUUID = _groups[reason].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "推广组",
                            itemCode = ResHeader.failures[i].code
                        }
                          );
                        _groups[reason] = null;
                    }
                }
            }
        }


        //删除推广组
        public void Delete()
        {
            List<string> deleteuuids = new List<string>();
            List<long> deleteids = new List<long>();
            // The API deletes by GroupId, so failure positions index into this id list, which has
            // the same order as _groups.
            _groups.ForEach(r => deleteids.Add(r.GroupId));

            SortedSet<int> Failedor = new SortedSet<int>();

            UploadCompleteEventArgs args = new UploadCompleteEventArgs();

            try
            {
                Log.Info("删除推广组：开始删除");
                var ResHeader = this._grpAPI.DeleteGroup(AuthHeader, deleteids.ToArray());
                Log.Info("删除推广组：完成删除");

                // A system failure rejects the whole batch, as in Add and Update, so nothing is
                // removed locally.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除推广组:" + ResHeader.desc);

                    for (int i = 0; i < _groups.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "推广组",
                            itemCode = ResHeader.status
                        });
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);

                    return;
                }

                // A batch-level code below 30 fails everything.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {

                    Log.Error("删除推广组失败:" + MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < _groups.Count; i++)
                    {

                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _groups[i].GroupName,
                            itemUUID = _groups[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "推广组",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }

                    args.CpcType = "推广组";
                    args.FailedCount = _groups.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);

                    return;
                }
                // Per-item failures go to SetMUploadFailedResult, which has no null check of its
                // own and depends on this guard.
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    args.CpcType = "推广组";
                    Log.Error("删除推广组失败:" + MyJson.SerializeObject(ResHeader.failures));

                    SetMUploadFailedResult(args, ResHeader);
                }

                // From here _groups holds only groups the API deleted, and only their UUIDs are
                // used for the local deletions below; failed groups and their records stay in
                // local storage.
                _groups = _groups.FindAll(r => r != null).ToList();
                args.CpcType = "推广组";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _groups.Count;
                args.DeleteCount = _groups.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;


                // Each store below is cleared of rows for these UUIDs, and the group rows
                // themselves go last through IGroupBusiness.
                var uuids = this._groups.Select(r => r.UUID.ToString()).ToArray();
                IoC.Get<IIdeaBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<IIdeaShadowBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<IExtraideaBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<IExtraShadowIdeaBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<IKeyWordBusiness>().DeleteByGroupuuids(DbKey, uuids);

                IoC.Get<ISuperCrownideaPcBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<ISuperCrownideaMobileBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<ISuperCrownkeywordPcBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<ISuperCrownkeywordMobileBusiness>().DeleteByGroupuuids(DbKey, uuids);

                IoC.Get<ICrownCommonKeyPcBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<ICrownListPcBusiness>().DeleteByGroupuuids(DbKey, uuids);
                IoC.Get<IInputStyleBindBusiness>().DeleteByGroupUuids(DbKey, uuids);
                IoC.Get<IMaterialStyleBusiness>().DeleteGrpByGroupUuids(DbKey, uuids);

                // OnCompleted fires only after every local deletion has returned.
                IoC.Get<IGroupBusiness>().DeleteByUUIDs(DbKey, uuids);
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // A network error leaves all groups in the report as failed with itemCode -1, the
                // same shape as in Add and Update.
                Log.Error("删除推广组失败:" + ex.ToString());

                for (int i = 0; i < _groups.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[i].GroupName,
                        itemUUID = _groups[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "推广组",
                        itemCode = -1
                    });
                }

                args.CpcType = "推广组";
                args.FailedCount = _groups.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除推广组异常", ex);

                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "推广组",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Matches delete failures to groups the same way as AddFailedList and nulls their slots.
        /// It does not check failures itself, so it must only be called when failures is non-null.
        /// </summary>
        void SetMUploadFailedResult(UploadCompleteEventArgs args, Framework.Response<DeleteCpcGrpResponse> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                int reason = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                if (_groups[reason] != null)
                {

                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _groups[reason].GroupName,
                        itemUUID = _groups[reason].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "推广组",
                        itemCode = ResHeader.failures[i].code
                    }
                        );
                    _groups[reason] = null;
                }
            }
        }
    }
}
