/*
 * Sends mobile crown list components to the server for add, update and delete, then writes the
 * server's answer back to the local database. Add and Update first rebuild each item's component
 * and serialized Content, turn the batch into DTOs with the numeric account id, call the style
 * API, and copy the returned data onto the surviving items by position. Update also rebuilds local
 * shadow rows from any modified copy the server returns, using GetShadowFromDTO, which turns that
 * content JSON into ranked subchains. Each operation ends with OnCompleted, or with
 * OnRunTimeFailed for exceptions other than WebException.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Core;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ComponentService;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Entity.MaterialStyleContent;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class ListComponentUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Batch being processed. CheckUploadIsFailed receives it by ref, and each operation then
        /// reassigns it to its non-null entries, so after a call it holds only the items counted as
        /// succeeded.
        /// </summary>
        public List<CrownList> _commonLists;
        IMaterialStyleAPI _materialStyleAPI;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public ListComponentUploader(MAccountState accountState,List<CrownList> commonLists, bool isFirst) : base(accountState)
        {
            this._commonLists = commonLists;
            this._materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            this.MaterialType = MaterialType.移动皇冠列表组件;
            // Completion raised in the base class reaches this class's subscribers through this
            // relay, which does nothing when there are none.
            this.BaseOnCompleted += (object sender, UploadCompleteEventArgs e) =>
            {
                if (OnCompleted != null)
                {
                    OnCompleted(sender, e);
                }
            };
        }

        public void Add()
        {
            // Content is rebuilt from each item's current fields before conversion, so the DTO
            // carries a freshly serialized component.
            foreach (var m in this._commonLists)
            {
                m.ContentComponent = ListComponentService.GetComponent(m);
                m.Content = JsonUtils.Serialize(m.ContentComponent);
            }

            var eventArgs = new UploadCompleteEventArgs();
            //开始添加
            var addCrownListDTOs = ApiModelConvert.ModelListComponentToAddMaterialStyleType(long.Parse(this.AuthHeader.AccountId), this._commonLists);
            var opType = "添加" + this.TypeName;

            try
            {
                Log.Info("添加移动皇冠列表：开始添加");
                //调用api添加
                var crownlistResponse = this._materialStyleAPI.AddMaterialStyle(this.AuthHeader, addCrownListDTOs);
                Log.Info("添加移动皇冠列表：完成添加");

                // When the check reports failure, Add returns at once and does not touch the local
                // database.
                if (this.CheckUploadIsFailed(opType, ref _commonLists, crownlistResponse, out eventArgs))
                {
                    return;
                }

                var data = crownlistResponse.data;
                // Entries left null by the check are dropped. Later indexing relies on this
                // filtered order.
                this._commonLists = _commonLists.FindAll(r => r != null).ToList();

                //返回成功数据
                eventArgs.CpcType = Materials.ListComponentChName;
                eventArgs.FailedCount = eventArgs.Failedlist.Count;
                eventArgs.SuccessCount = _commonLists.Count;
                eventArgs.AddCount = _commonLists.Count;
                eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;

                if (data != null && _commonLists.Any())
                {
                    // data[i] is paired with the i-th surviving item by position, giving it its
                    // server Id and status. For example, the second survivor takes
                    // data[1].materialId.
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        this._commonLists[i].Id = data[i].materialId;
                        this._commonLists[i].Status = data[i].status;
                    }

                    // The true argument marks the add path; Update passes false to the same
                    // service.
                    MyUploadService.UpdateListComponentAfterUpload(this.DbKey, this._commonLists, true, DeviceType.移动端);

                }
                //广播事件
                if (OnCompleted != null)
                {
                    this.OnCompleted(this, eventArgs);
                }
            }
            catch (WebException ex)
            {
                Log.Error(opType + "失败[WebException]:" + ex.ToString());
                eventArgs = this.GetUploadFailedArgs(this._commonLists, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, eventArgs);
            }
            catch (Exception ex)
            {
                Log.Error(opType + "异常[Exception]", ex);
                if (OnRunTimeFailed != null)
                {
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
                }
            }
        }

        public void Update()
        {
            // Update also recomputes ContentTag, which Add does not.
            foreach (var m in this._commonLists)
            {
                m.ContentComponent = ListComponentService.GetComponent(m);
                m.ContentTag = ListComponentService.GetContentTag(m);
                m.Content = JsonUtils.Serialize(m.ContentComponent);
            }


            var crownListDTO = ApiModelConvert.ModelCrownListToUpdateType(long.Parse(this.AuthHeader.AccountId), this._commonLists);
            var eventArgs = new UploadCompleteEventArgs();

            var opType = "更新" + this.TypeName;

            try
            {
                Log.Info("更新移动皇冠列表：开始更新");
                var response = this._materialStyleAPI.UpdateMaterialStyle(this.AuthHeader, crownListDTO);
                Log.Info("更新移动皇冠列表：完成更新");

                if (this.CheckUploadIsFailed(opType, ref _commonLists, response, out eventArgs))
                {
                    return;
                }

                var data = response.data;
                // The result data is then matched by index to this filtered list, as in Add.
                this._commonLists = _commonLists.FindAll(r => r != null).ToList();

                eventArgs.CpcType = Materials.ListComponentChName;
                eventArgs.FailedCount = eventArgs.Failedlist.Count;
                eventArgs.SuccessCount = _commonLists.Count;
                eventArgs.UpdateCount = _commonLists.Count;
                eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;

                if (data != null && _commonLists.Any())
                {
                    var shadows = new List<CrownList>();
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        // Pause always follows the server. Status is copied unless the server
                        // reports StatusAll.推广中, in which case the local status is kept.
                        this._commonLists[i].Pause = Convert.ToBoolean(data[i].ispause);
                        if (data[i].status != StatusAll.推广中)
                            this._commonLists[i].Status = data[i].status;

                        // A non-null materialStyleModify becomes a new local shadow row, and its
                        // status is stored on the item as ShadowStatus.
                        if (data[i].materialStyleModify != null)
                        {
                            var m = data[i].materialStyleModify;
                            var shadow = this.GetShadowFromDTO(DbKey, m);
                            shadows.Add(shadow);

                            this._commonLists[i].ShadowStatus = shadow.Status;
                            this._commonLists[i].HasShadow = true;
                        }
                        else
                        {
                            this._commonLists[i].HasShadow = false;
                        }
                    }

                    var crownListBll = IoC.Get<ICrownListMobileBusiness>();
                    // Old shadows for every surviving id are removed before the new ones are
                    // inserted. Each item ends with at most the one shadow from this response, and
                    // items with HasShadow false lose theirs.
                    crownListBll.DeleteShadowsByIds(this.DbKey, _commonLists.Select(r => r.Id));
                    crownListBll.InsertList(this.DbKey, shadows);
                    MyUploadService.UpdateListComponentAfterUpload(this.DbKey, this._commonLists, false, DeviceType.移动端);
                }

                this.OnCompleted(this, eventArgs);
            }
            catch (WebException ex)
            {
                Log.Error(opType + "失败[WebException]:" + ex.ToString());
                eventArgs = this.GetUploadFailedArgs(this._commonLists, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, eventArgs);
            }
            catch (Exception ex)
            {
                Log.Error(opType + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        public void Delete()
        {
            // Server deletion uses Ids, while the local deletion below uses UUIDs.
            var uuids = this._commonLists.Select(r => r.Id).ToList();
            var eventArgs = new UploadCompleteEventArgs();
            var opType = "删除" + this.TypeName;

            try
            {
                Log.Info("删除移动皇冠列表：开始删除");
                var response = this._materialStyleAPI.DeleteMaterialStyle(this.AuthHeader, uuids.ToArray());
                Log.Info("删除移动皇冠列表：完成删除");

                if (this.CheckUploadIsFailed(opType, ref _commonLists, response, out eventArgs))
                {
                    return;
                }

                this._commonLists = _commonLists.FindAll(r => r != null).ToList();

                eventArgs.CpcType = Materials.ListComponentChName;
                eventArgs.FailedCount = eventArgs.Failedlist.Count;
                eventArgs.SuccessCount = _commonLists.Count;
                eventArgs.DeleteCount = _commonLists.Count;
                eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;

                ICrownListMobileBusiness bll = IoC.Get<ICrownListMobileBusiness>();
                // Only the survivors of the check are removed locally. Failed items stay in the
                // database.
                bll.DeleteByUUIDs(this.DbKey, _commonLists.Select(r => r.UUID.ToString()).ToArray());

                this.OnCompleted(this, eventArgs);
            }
            catch (WebException ex)
            {
                Log.Error(opType + "失败[WebException]:" + ex.ToString());
                // A network error reports the whole batch as failed with code -1 through
                // OnCompleted.
                eventArgs = this.GetUploadFailedArgs(this._commonLists, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, eventArgs);
            }
            catch (Exception ex)
            {
                Log.Error(opType + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Builds a new local CrownList flagged IsShadow from the server's modified copy. It keeps
        /// the server's materialId as Id, gets a fresh UUID, and sets clean tags and states. Its
        /// subchains come from the content JSON, one per non-empty column name, ranked by row
        /// position, and the assembled entity is then passed through CrownListValue.CompleteChain.
        /// </summary>
        private CrownList GetShadowFromDTO(DBKey dbkey, MaterialStyleVo modifyDTO)
        {
            CrownList shadow = new CrownList();
            shadow.Id = modifyDTO.materialId;
            // The fresh UUID is what each subchain points back to through Extraideauuid.
            shadow.UUID = BCrownList.NewUUID(dbkey);
            shadow.CreateTime = DateTime.Now;
            shadow.UpdateTime = DateTime.Now;
            shadow.Tag = OnlineType.NONE;
            shadow.LocalState = ErrorCode.NONE;
            shadow.IsNew = 0;
            shadow.DeviceType = (DeviceType)modifyDTO.deviceType;
            shadow.Status = (StatusAll)MyConvert.ToInt(modifyDTO.status);
            shadow.IsShadow = true;

            //重新赋值content
            ListComponentContent newContent = JsonUtils.Deserialize<ListComponentContent>(modifyDTO.content);

            List<CrownListSubchain> newChainList = new List<CrownListSubchain>();
            int rank = 1;
            var rows = newContent.ComponentRowList.ToArray();
            // Each row index from 0 to 5 resets rank to its slot start, and each non-empty column
            // then takes the next rank. For example, row 2 with only Col2 and Col5 filled gives
            // ranks 13 and 14.
            for (int i = 0; i < rows.Length; i++)
            {
                //2018年10月前旧数据读取兼容处理
                if (s_crownListSubchainRankDic == null)
                {
                    InitCrownListSubchainRankDic();
                }
                // Rows beyond index 5 have no entry, so their rank carries on from the previous
                // row's last value plus one.
                if (s_crownListSubchainRankDic.ContainsKey(i))
                {
                    rank = s_crownListSubchainRankDic[i];
                }

                ListComponentItem item = rows[i];
                // An empty name skips its column without using up a rank, so later columns in the
                // row shift down.
                if (!string.IsNullOrEmpty(item.Col1Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col1Name, item.Col1Url));
                }
                if (!string.IsNullOrEmpty(item.Col2Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col2Name, item.Col2Url));
                }
                if (!string.IsNullOrEmpty(item.Col3Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col3Name, item.Col3Url));
                }
                if (!string.IsNullOrEmpty(item.Col4Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col4Name, item.Col4Url));

                }
                if (!string.IsNullOrEmpty(item.Col5Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col5Name, item.Col5Url));

                }
                if (!string.IsNullOrEmpty(item.Col6Name))
                {
                    newChainList.Add(GetListSubchain(shadow, rank++, item.Col6Name, item.Col6Url));
                }
            }

            shadow.SubchainList = newChainList;
            // The value returned by CompleteChain replaces the shadow, so any adjustments it makes
            // are kept.
            shadow = CrownListValue.CompleteChain(shadow);
            return shadow;
        }

        static Dictionary<int, int> s_crownListSubchainRankDic;
        /// <summary>
        /// 2018年10月前旧数据读取兼容处理序号初始化
        /// </summary>
        private void InitCrownListSubchainRankDic()
        {
            // Gives each of six rows a block of six ranks: row 0 starts at 1, row 1 at 7, and so
            // on up to row 5 at 31.
            s_crownListSubchainRankDic = new Dictionary<int, int>();
            s_crownListSubchainRankDic.Add(0, 1);
            s_crownListSubchainRankDic.Add(1, 7);
            s_crownListSubchainRankDic.Add(2, 13);
            s_crownListSubchainRankDic.Add(3, 19);
            s_crownListSubchainRankDic.Add(4, 25);
            s_crownListSubchainRankDic.Add(5, 31);
        }

        private CrownListSubchain GetListSubchain(CrownList entity, int rank, string name, string url)
        {
            // The subchain is linked to its parent by UUID, and the int rank is cast straight to
            // the CrownListSubchainRank enum.
            var item = new CrownListSubchain() { Extraideauuid = entity.UUID, Rank = (CrownListSubchainRank)rank, Name = name };
            // Backups start equal to the current Name and Url, and both column tags start at NONE.
            item.NameBackup = item.Name;
            item.NameTag = ColumnState.NONE;
            item.Url = url;
            item.UrlBackup = item.Url;
            item.UrlTag = ColumnState.NONE;

            return item;
        }

    }
}
