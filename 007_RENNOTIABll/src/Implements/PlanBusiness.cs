/*
 * Applies the business rules for promotion plans, mostly by passing queries and writes to
 * IPlanRepository and to helpers inherited from MaterialBaseBusiness, against a database chosen by
 * a DBKey. The grid search methods combine a SQL where clause from SearchCondition with an
 * optional uuid set from GetUUIDsByFilter. They share the mergedState field, which GetSearchCount
 * sets. Local edits are tracked by comparing each plan field with its Backup copy, which sets
 * per-column tags and the plan's OnlineType Tag. Restoring and deleting treat plans tagged Add or
 * Fail differently from plans tagged Online, Update or BatchDelete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Interfaces;
using System.Linq.Expressions;
using System.Data.SQLite;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Filter;
using Caliburn.Micro;

namespace RENNOTIA.Bll.Implements
{
    public class PlanBusiness:MaterialBaseBusiness<PlanEntity>,IPlanBusiness
    {
        /// <summary>
        /// Static, so every instance shares one dictionary. GetSearchList empties it, and
        /// RemoveBindingData and RefreshBindingData drop single uuids, each changing it under a
        /// lock on the dictionary itself. Nothing in this class adds entries.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        private Melrorix.Framework.ILogService _log;
        private IPlanRepository _repository;

        /// <summary>
        /// Keeps its own typed references to the logger and repository besides handing them to the
        /// base class, so plan-specific repository calls such as GetUploadPlans and
        /// ResetPlanRepeatTag are reachable.
        /// </summary>
        public PlanBusiness(Melrorix.Framework.ILogService log, RENNOTIA.DalSqlite.Interfaces.IPlanRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        public IEnumerable<PlanEntity> GetUploadPlan(DBKey key)
        {
            return _repository.GetUploadPlans(key);
        }

        /// <summary>
        /// 根据uuids查询推广计划数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public IEnumerable<PlanEntity> GetPlanByUuids(DBKey key, IEnumerable<string> uuids)
        {
            // A null uuids list means no filter, so every plan for the key is returned.
            if (uuids == null)
            {
                return this.GetList<PlanEntity>(key, null).ToList();
            }
            return this.GetList<PlanEntity>(key, m => Operator.In<string>(m.UUID, uuids)).ToList();
        }

        /// <summary>
        /// 根据推广名称获取一个列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public IEnumerable<PlanEntity> GetPlansByName(DBKey key, string[] names)
        {
            // An empty name array returns an empty list without a query. A null array throws
            // NullReferenceException here.
            if (names.Length == 0)
            {
                return new List<PlanEntity>();
            }
            return this.GetList<PlanEntity>(key, m => Operator.In<string>(m.CpcPlanName, names)).ToList();
        }

        //根据账户UUID获取推广计划列表
        public IEnumerable<PlanEntity> GetPlansByAccountuuid(DBKey key, string accountUUID)
        {
            return this.GetList<PlanEntity>(key, m => (m.Accountuuid == accountUUID)).ToList();
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterials(DBKey key, IEnumerable<string> planuuids)
        {
            // Both branches return only plans whose Tag is not Online and project just UUID,
            // CpcPlanName, Tag and LocalState. A null planuuids covers all plans for the key.
            if (planuuids == null)
            {
                return _repository.GetList<PlanEntity>(key, m => m.Tag != OnlineType.Online, null
                    , m => new { m.UUID, m.CpcPlanName, m.Tag, m.LocalState });
            }
            else
            {
               return _repository.GetList<PlanEntity>(key, m => Operator.In<string>(m.UUID, planuuids)
                    && m.Tag != OnlineType.Online, null
                    , m => new { m.UUID, m.CpcPlanName, m.Tag, m.LocalState });
            }
            
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList(dbKey, planuuids);
        }



        #region IGridSearchBusiness 成员

        public long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus)
        {
            // Stores the status in mergedState, which GetSearchList and GetSearchUUIDList read
            // without taking it as a parameter. This count must therefore be requested first for
            // those calls to use the same status; until then the field holds the enum's default
            // value.
            mergedState = mergedStatus;
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.Plan, dbKey, mergedState);
            HashSet<string> uuids = GetUUIDsByFilter(dbKey, condition);
            return _repository.Count(dbKey, sqlWhere, uuids);
        }

        /// <summary>
        /// 绑定列表内容
        /// </summary>
        public IEnumerable<object> GetSearchList(DBKey dbKey, SearchCondition condition)
        {
            _log.Info("Begin GetSearchList Plan");
            // A new search drops the cached rows and the inherited index list. The count check
            // runs outside the lock, and the Clear runs inside it.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                lock (bindingDataKey)
                {
                    bindingDataKey.Clear();
                }
            }

            if (MaterialIndexList != null && MaterialIndexList.Count > 0)
            {
                MaterialIndexList.Clear();
            }

            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.Plan, dbKey, mergedState);
            HashSet<string> uuids = GetUUIDsByFilter(dbKey, condition);
            // Builds the ORDER BY list from each OrderColumn as its column name, a space and its
            // Order value, with commas between entries and none at the end. If Order renders as
            // asc and desc, the entries (CpcPlanName, asc) and (Budget, desc) give "CpcPlanName
            // asc,Budget desc". With no order columns the string stays empty.
            StringBuilder sqlOrder = new StringBuilder();
            if (condition.OrderColumnList != null && condition.OrderColumnList.Any())
            { 
                for (int i =0 ; i< condition.OrderColumnList.Count;i ++)
                {
                    OrderColumn order = condition.OrderColumnList[i];
                    sqlOrder.Append(order.ColumnName);
                    sqlOrder.Append(" ");
                    sqlOrder.Append(order.Order);
                    if (i < condition.OrderColumnList.Count - 1)
                    { 
                        sqlOrder.Append(",");
                    }
                }
            }
            // Paging uses StartIndex and PageSize from the condition. Sorting uses the string
            // built above, whereas GetSearchUUIDList uses condition.GetOrderSql().
            IEnumerable<PlanEntity> res = _repository.GetList(dbKey, sqlWhere, uuids, sqlOrder.ToString(), condition.StartIndex, condition.PageSize);
            _log.Info("End BindingDataIndex Plan");
            return res;
        }
        #endregion




        /// <summary>
        /// Matches on Name, not on RepeatTag as the overload further down does. It leaves out the
        /// plan with the given uuid, so a plan is not reported as its own duplicate.
        /// </summary>
        public List<PlanEntity> GetSameNamePlans(DBKey key, string uuid, string name)
        {
            return this.GetList<PlanEntity>(key, m=>m.Name == name && m.UUID != uuid).ToList();
        }


        /// <summary>
        /// 获取planrowid与planuuid关系的字典
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public Dictionary<long, string> GetDicIdUUID(DBKey dbKey)
        {
            return _repository.GetDicIdUUID<PlanEntity>(dbKey);
        }


        /// <summary>
        /// 获取推广类型 表格专用
        /// </summary>
        /// <param name="uuids"></param>
        /// <param name="planType"></param>
        /// <returns></returns>
        DBKey _planTypeDbKey;
        Dictionary<string, PlanType> _planTypeDic;
        public Dictionary<string, PlanType> GetPlanType(DBKey dbKey, IEnumerable<string> uuids)
        {
            Dictionary<string, PlanType> rlt = new Dictionary<string, PlanType>();
            // The dictionary of plan types is reloaded from the repository when the cached key is
            // null or its AdType or Key differ from dbKey; otherwise the cached dictionary is
            // reused.
            if(_planTypeDbKey==null || _planTypeDbKey.AdType!=dbKey.AdType || _planTypeDbKey.Key != dbKey.Key)
            {
                _planTypeDic = _repository.GetPlanTypeDic(dbKey);
            }
            // Only uuids present in the dictionary reach the result, and unknown ones are skipped.
            // A uuid listed twice makes Add throw ArgumentException.
            foreach (var uuid in uuids)
            {
                if (_planTypeDic.ContainsKey(uuid))
                    rlt.Add(uuid, _planTypeDic[uuid]);
            }
            return rlt;
        }

        public bool CheckHasPlanType(DBKey dbKey, IEnumerable<string> uuids, List<PlanType> planTypes)
        {
            foreach (var uuid in uuids)
            {
                // Each uuid must have a plan type, because the indexer throws KeyNotFoundException
                // for one that GetPlanType left out. The method returns true at the first uuid
                // whose type is in planTypes, and false if none is.
                if (planTypes.Contains(GetPlanType(dbKey, uuids)[uuid]))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Written only by GetSearchCount and read by the other search methods. It belongs to the
        /// instance, so all searches on one instance share it.
        /// </summary>
        private IncrementMergeStatus mergedState;
        

        public List<string> GetSearchUUIDList(DBKey dbKey, SearchCondition condition)
        {
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.Plan, dbKey, mergedState);
            HashSet<string> uuids = GetUUIDsByFilter(dbKey, condition);
            // Returns every matching uuid in the order from condition.GetOrderSql(), without
            // StartIndex or PageSize paging.
            return _repository.GetUUIDList<PlanEntity>(dbKey, sqlWhere, uuids, condition.GetOrderSql()).ToList<string>();
        }

        public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Fetches the matching plans in one query, then adds the keys to the dictionary in the
            // order of uuids.
            IEnumerable<PlanEntity> planList = _repository.GetList<PlanEntity>(dbKey, m => Operator.In<string>(m.UUID, uuids));
            Dictionary<string, IMaterialEntity> res = new Dictionary<string, IMaterialEntity>();
            foreach (string uuid in uuids)
            {
                // Each uuid must match a fetched plan and occur once. First throws
                // InvalidOperationException when nothing matches, and Add throws ArgumentException
                // on a repeated uuid.
                res.Add(uuid, planList.First(m => m.UUID == uuid));
            }
            return res;
        }
        #region 2013年12月29日 临时

        public bool CheckHasUploadMaterials(DBKey dbKey, IEnumerable<string> planuuids)
        {

            // Counts plans whose Tag is not Normal, unlike CountPlansUpload, which tests against
            // Online. Returns true when at least one plan matches.
            return Count<PlanEntity>(dbKey, m => Operator.In(m.UUID, planuuids) && m.Tag != OnlineType.Normal) > 0;
        }

        /// <summary>
        ///  获取上传计划违规推广计划数量
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public long CountPlansUpload(DBKey key, IEnumerable<string> planuuids)
        {
            if (planuuids == null)
            {
                // A null list counts every plan whose Tag is not Online.
                return _repository.Count<PlanEntity>(key, m => m.Tag != OnlineType.Online);
            }
            else
            {
                return _repository.Count<PlanEntity>(key, m => Operator.In<string>(m.UUID, planuuids)
                    && m.Tag != OnlineType.Online);
            }

        }


        public long CountAllPlans(DBKey key)
        {
            return _repository.Count<PlanEntity>(key, null);
        }


        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(DBKey dbKey, PlanEntity entity)
        {
            return _repository.Insert<PlanEntity>(dbKey, entity);
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey, IEnumerable<PlanEntity> list)
        {
            return _repository.InsertList(dbKey, list);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="plan"></param>
        /// <returns></returns>
        public int Update(DBKey dbKey, PlanEntity plan, Expression<Func<PlanEntity, object>> updateColumns = null)
        {
            return _repository.Update(dbKey, plan, updateColumns);
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ideas"></param>
        /// <param name="updateColumns"></param>
        /// <returns></returns>
        public int UpdateList(DBKey dbKey, IEnumerable<PlanEntity> plans, Expression<Func<PlanEntity, object>> updateColumns)
        {
            return _repository.UpdateList(dbKey, plans, updateColumns);
        }

        /// <summary>
        /// 批量修改planuuid
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ideas"></param>
        /// <param name="updateColumns"></param>
        /// <returns></returns>
        public int UpdatePlanID(DBKey dbKey, PlanEntity plan)
        {
            return _repository.UploadPlanUUids(dbKey, plan);
        }

        public int UpdatePlanType(DBKey dbKey, PlanEntity plan, PlanType sourcePlanType)
        {
            return _repository.UpdatePlanType(dbKey, plan, sourcePlanType);
        }

        public int RestorePlanType(DBKey dbKey, PlanEntity plan, RENNOTIA.Model.MelrorixEnum.PlanType sourcePlanType)
        {
            return _repository.RestorePlanType(dbKey, plan, sourcePlanType);
        }

        
        /// <summary>
        /// 更改推广类型时，标志列为在线的推广计划为该类型的待修改
        /// </summary>
        /// <param name="ids"></param>
        public void UpdatePlanTag(List<PlanEntity> Plans)
        {
            // Only sets tags on the entities in memory, and callers must persist them. For each
            // plain field, a value equal to its backup gives ColumnState.None and a different
            // value gives Modifed.
            foreach (PlanEntity plan in Plans)
            {
                //backup修改，分别判断字段是否有修改
                if (plan.BudgetBackup == plan.Budget)
                {
                    plan.BudgetTag = ColumnState.None;
                }
                else
                {
                    plan.BudgetTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.CpcPlanNameBackup == plan.CpcPlanName)
                {
                    plan.CpcPlanNameTag = ColumnState.None;
                }
                else
                {
                    plan.CpcPlanNameTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.ExactNegativeWordsBackup == plan.ExactNegativeWords)
                {
                    plan.ExactNegativeWordsTag = ColumnState.None;
                }
                else
                {
                    plan.ExactNegativeWordsTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.ExcludeIpsBackup == plan.ExcludeIps)
                {
                    plan.ExcludeIpsTag = ColumnState.None;
                }
                else
                {
                    plan.ExcludeIpsTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.JoinUnionBackup == plan.JoinUnion)
                {
                    plan.JoinUnionTag = ColumnState.None;
                }
                else
                {
                    plan.JoinUnionTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.NegativeWordsBackup == plan.NegativeWords)
                {
                    plan.NegativeWordsTag = ColumnState.None;
                }
                else
                {
                    plan.NegativeWordsTag = ColumnState.Modifed;
                }


                //backup修改，分别判断字段是否有修改
                if (plan.MobilePriceRateBackup == plan.MobilePriceRate)
                {
                    plan.MobilePriceRateTag = ColumnState.None;
                }
                else
                {
                    plan.MobilePriceRateTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.OfflineTimeBackup == plan.OfflineTime)
                {
                    plan.OfflineTimeTag = ColumnState.None;
                }
                else
                {
                    plan.OfflineTimeTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.PauseBackup == plan.Pause)
                {
                    plan.PauseTag = ColumnState.None;
                }
                else
                {
                    plan.PauseTag = ColumnState.Modifed;
                }

                //backup修改，分别判断字段是否有修改
                if (plan.RegionsBackup.Length != plan.Regions.Length)
                {
                    plan.RegionsTag = ColumnState.Modifed;
                }
                else
                {
                    plan.RegionsTag = ColumnState.None;
                    for (int i = 0; i < plan.RegionsBackup.Length; i++)
                    {
                        if (plan.RegionsBackup[i] != plan.Regions[i])
                        {
                            plan.RegionsTag = ColumnState.Modifed;
                        }
                    }
                }

                //backup修改，分别判断字段是否有修改
                if (plan.ScheduleBackupArray.Count != plan.ScheduleArray.Count)
                {
                    plan.ScheduleTag = ColumnState.Modifed;
                }
                else
                {
                    plan.ScheduleTag = ColumnState.None;
                    for (int i = 0; i < plan.ScheduleBackupArray.Count; i++)
                    {
                        if (plan.ScheduleBackupArray[i] != plan.ScheduleArray[i])
                        {
                            plan.ScheduleTag = ColumnState.Modifed;
                        }
                    }
                }

                // The same length-then-elements comparison applies to the schedule price factors.
                if (plan.SchedulePriceFactorsBackupArray.Count != plan.SchedulePriceFactorsArray.Count)
                {
                    plan.SchedulePriceFactorsTag = ColumnState.Modifed;
                }
                else
                {
                    plan.SchedulePriceFactorsTag = ColumnState.None;
                    for (int i = 0; i < plan.SchedulePriceFactorsBackupArray.Count; i++)
                    {
                        if (plan.SchedulePriceFactorsBackupArray[i] != plan.SchedulePriceFactorsArray[i])
                        {
                            plan.SchedulePriceFactorsTag = ColumnState.Modifed;
                        }
                    }
                }
                //backup修改，分别判断字段是否有修改
                if (plan.ShowProbBackup == plan.ShowProb)
                {
                    plan.ShowProbTag = ColumnState.None;
                }
                else
                {
                    plan.ShowProbTag = ColumnState.Modifed;
                }

                // Plans tagged Add keep that tag. Any other plan whose listed tags are all None
                // becomes Online. StoreTag is read as it stands, since this loop does not
                // recompute it. A plan with a modified field keeps its existing Tag.
                if (plan.Tag != OnlineType.Add)
                {
                    if (plan.BudgetTag == ColumnState.None && plan.CpcPlanNameTag == ColumnState.None
                        && plan.ExactNegativeWordsTag == ColumnState.None && plan.ExcludeIpsTag == ColumnState.None
                        && plan.JoinUnionTag == ColumnState.None && plan.MobilePriceRateTag == ColumnState.None
                        && plan.NegativeWordsTag == ColumnState.None && plan.OfflineTimeTag == ColumnState.None
                        && plan.PauseTag == ColumnState.None && plan.RegionsTag == ColumnState.None
                        && plan.ScheduleTag == ColumnState.None && plan.SchedulePriceFactorsTag == ColumnState.None
                        && plan.StoreTag == ColumnState.None && plan.ShowProbTag == ColumnState.None)
                    {
                        plan.Tag = OnlineType.Online;
                    }
                }
            }
        }

        #endregion

        #region 2013年12月22日

        /// <summary>
        /// 该方法是重置所有类型的待修改为在线的推广计划
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <param name="effectPlans"></param>
        public override bool RestoreByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            // GetListByUUIDs returns an empty list for null or empty uuids, so in that case
            // nothing is restored or deleted.
            IEnumerable<IMaterialEntity> plans = GetListByUUIDs(dbKey, uuids);
            List<PlanEntity> list = new List<PlanEntity>();
            List<string> addUuids = new List<string>();
            List<string> updateUuids = new List<string>();
            DateTime now = DateTime.Now;
            //未被删除的计划
            HashSet<string> planuuidsIn = new HashSet<string>();

            #region 被删除的计划
            HashSet<string> planuuids = new HashSet<string>();

            #endregion
            foreach (PlanEntity plan in plans)
            {
                // planuuidsIn collects every fetched plan whatever its Tag, and is later passed to
                // ResetPlanRepeatTag.
                planuuidsIn.Add(plan.UUID);
            }

            List<string> planRepeatTag = new List<string>();
            List<string> resetedPlanRepeatTag = new List<string>();
            foreach (PlanEntity plan in plans)
            {
                // Add and Fail plans are gathered for deletion together with their child records.
                // Update and BatchDelete plans are reverted from their backups. Plans with any
                // other tag are left untouched. planRepeatTag records each repeat tag before any
                // restore, and resetedPlanRepeatTag records the tag that Restore recomputes.
                switch (plan.Tag)
                {
                    case OnlineType.Fail:
                    case OnlineType.Add:
                        addUuids.Add(plan.UUID);
                        planRepeatTag.Add(plan.RepeatTag.ToString());
                        break;
                    case OnlineType.Update:
                    case OnlineType.BatchDelete:
                        planRepeatTag.Add(plan.RepeatTag.ToString());
                        // Must run before Restore, which overwrites PlanType with PlanTypeBackup;
                        // afterwards the change from Common to Mobile could no longer be detected.
                        // RestorePlanType receives the current Mobile type as sourcePlanType.
                        if (plan.PlanTypeBackup == PlanType.Common && plan.PlanType == PlanType.Mobile && plan.Tag == OnlineType.Update)
                        {
                            RestorePlanType(dbKey, plan, plan.PlanType);
                        }
                        Restore(plan);
                        resetedPlanRepeatTag.Add(plan.RepeatTag.ToString());
                        list.Add(plan);
                        updateUuids.Add(plan.UUID);
                        break;
                }

            }

            /* 判断是否是未批量删除的,如果是直接删除该计划并且级联 */
            if (addUuids.Any())
            {
                // 计划下级创意
                BIdea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                // 计划下级关键词
                BKeyWord.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                // 计划下级附加创意
                BExtraidea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BExtraShadowIdea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BShadowIdea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BCrownCommonKey.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BMobileCrownCommonKey.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BSuperCrownidea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BSuperCrownkeyword.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BMobileSuperCrownidea.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                BMobileSuperCrownkeyword.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());
                // 计划下级电脑皇冠展现
                BCrownList.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray(), DeviceType.PC);
                // 计划下级移动皇冠展现
                BCrownList.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray(), DeviceType.Mobile);
                // 计划下级创意样式绑定
                BInputStyleBind.DeleteByPlanuids(dbKey,addUuids.ToArray());
                // 计划下级展现推广组
                BGroup.DeleteByCpcPlanuuid(dbKey, addUuids.ToArray());

                // The plans themselves are deleted only after the child tables above, which are
                // matched by plan uuid.
                DeleteByUUIDs(dbKey, addUuids);
            }

            // Writes all reverted plans in one call, passing null as the column selector. The call
            // is made even when the list is empty.
            UpdateList(dbKey, list, null);

            // 未被删除的计划和被删除的计划不存在同样的节日重复度，所以把删除的的计划的节日重复度与未删除的计划的节日重复度进行比较，
            // 看是否会有重复的，如果有需要重置
            _repository.ResetPlanRepeatTag(dbKey, planuuidsIn.ToArray(), planRepeatTag.ToArray(), resetedPlanRepeatTag.ToArray());

            // effectPlans[0] receives the reverted uuids and effectPlans[1] the deleted ones. The
            // return value is true only when at least one plan was deleted.
            effectPlans = new List<string>[2];
            effectPlans[0] = updateUuids;
            effectPlans[1] = addUuids;
            return addUuids.Any();

        }

        private void Restore(PlanEntity plan)
        {
            // Restores Name from CpcPlanNameBackup and each field's value from its backup, clears
            // each column tag, and puts Tag back to TagBackup.
            plan.Name = plan.CpcPlanNameBackup;
            plan.CpcPlanNameTag = ColumnState.None;
            plan.LocalState = ErrorCode.ErrorNone;
            plan.Tag = plan.TagBackup;
            plan.Budget = plan.BudgetBackup;
            plan.BudgetTag = ColumnState.None;
            plan.ExcludeIps = plan.ExcludeIpsBackup;
            plan.ExcludeIpsTag = ColumnState.None;
            plan.Regions = plan.RegionsBackup;
            // IsAccountRegions becomes 1 when the restored regions are null or empty, or when
            // RegionsArray matches the current account's regions according to
            // MyTools.ArrayCompare. Otherwise it becomes 0.
            if ((plan.Regions == null || plan.Regions.Length < 1 || MyTools.ArrayCompare(plan.RegionsArray, BAccount.CurrentAccount.Regions)))
            {
                plan.IsAccountRegions = Convert.ToInt16(true);
            }
            else
            {
                plan.IsAccountRegions = Convert.ToInt16(false);
            }
            plan.RegionsTag = ColumnState.None;

            plan.ShowProb = plan.ShowProbBackup;
            plan.ShowProbTag = ColumnState.None;

            plan.JoinUnion = plan.JoinUnionBackup;
            plan.JoinUnionTag = ColumnState.None;

            plan.OfflineTime = plan.OfflineTimeBackup;
            plan.OfflineTimeTag = ColumnState.None;

            plan.Schedule = plan.ScheduleBackup;
            plan.ScheduleTag = ColumnState.None;

            plan.SchedulePriceFactors = plan.SchedulePriceFactorsBackup;
            plan.SchedulePriceFactorsTag = ColumnState.None;

            plan.PlanType = plan.PlanTypeBackup;
            plan.PlanTypeTag = ColumnState.None;               

            plan.Store = plan.StoreBackup;
            plan.StoreTag = ColumnState.None;

            plan.Pause = plan.PauseBackup;
            plan.PauseTag = ColumnState.None;

            plan.NegativeWords = plan.NegativeWordsBackup;
            plan.NegativeWordsTag = ColumnState.None;

            plan.ExactNegativeWords = plan.ExactNegativeWordsBackup;
            plan.ExactNegativeWordsTag = ColumnState.None;

            plan.MobilePriceRate = plan.MobilePriceRateBackup;
            plan.MobilePriceRateTag = ColumnState.None;
            plan.UpdateTime = DateTime.Now;
            // RepeatTag is recomputed from the restored name, so RestoreByUUIDs can pass both the
            // old and the new tags to ResetPlanRepeatTag. Validation runs last, once every field
            // is back in place.
            plan.RepeatTag = PlanValue.GetPlanRepeatTag(plan.Name);
            PlanValue.Validate(plan);
        }

        /// <summary>
        /// 根据uuid删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete<PlanEntity>(dbKey, m => Operator.In<string>(m.UUID, uuids));
        }

        /// <summary>
        /// 根据Id删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete<PlanEntity>(dbKey, m => Operator.In<long>(m.Id, ids));
        }


        /// <summary>
        /// 将指定的计划，标志为删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        public override bool DeleteVirtualByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            // A null uuids list selects every plan through GetPlanByUuids.
            IEnumerable<PlanEntity> list = GetPlanByUuids(dbKey, uuids);
            List<PlanEntity> updateList = new List<PlanEntity>();
            List<string> updateUuids = new List<string>();
            List<string> deleteUuids = new List<string>();

            #region 直接删除的计划
            foreach (PlanEntity plan in list)
            {
                // Online and Update plans are only marked BatchDelete here and saved below. Add
                // and Fail plans are deleted outright together with their child records. Plans
                // with any other tag, including BatchDelete, are skipped.
                switch (plan.Tag)
                {
                    case OnlineType.Online:
                    case OnlineType.Update:
                        // Keeps a uuid that appears twice in the fetched list from being added to
                        // the update list twice.
                        if (!updateUuids.Contains(plan.UUID))
                        {
                            updateUuids.Add(plan.UUID);
                            updateList.Add(plan);
                        }
                        // May re-validate the single other plan sharing this plan's RepeatTag and
                        // save that plan's LocalState, before this plan's Tag changes.
                        CheckNameIsRepeat(dbKey, plan);
                        plan.Tag = OnlineType.BatchDelete;
                        break;
                    case OnlineType.Fail:
                    case OnlineType.Add:
                        deleteUuids.Add(plan.UUID);
                        break;
                }
            }
            #endregion

            bool hasDeleteOrDeletebatchUuids = false;
            if (deleteUuids.Any())
            {
                // 计划下级创意
                BIdea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级创意黑名单
                BShadowIdea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级附加创意
                BExtraidea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级附加创意黑名单
                BExtraShadowIdea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级关键词
                BKeyWord.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级电脑皇冠关键词
                BCrownCommonKey.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级移动皇冠关键词
                BMobileCrownCommonKey.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级电脑皇冠展现
                BCrownList.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray(), DeviceType.PC);
                // 计划下级移动皇冠展现
                BCrownList.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray(), DeviceType.Mobile);
                // 计划下级电脑高级皇冠创意
                BSuperCrownidea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级电脑高级皇冠关键词
                BSuperCrownkeyword.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级移动高级皇冠创意
                BMobileSuperCrownidea.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级移动高级皇冠关键词
                BMobileSuperCrownkeyword.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());
                // 计划下级创意样式绑定
                BInputStyleBind.DeleteByPlanuids(dbKey, deleteUuids.ToArray());
                // 计划下级展现推广组
                BGroup.DeleteByCpcPlanuuid(dbKey, deleteUuids.ToArray());

                DeleteByUUIDs(dbKey, deleteUuids);
                // Set only by physical deletion. Marking plans as BatchDelete alone leaves the
                // return value false.
                hasDeleteOrDeletebatchUuids = true;
            }

            // Only the Tag column is written for the marked plans.
            UpdateList(dbKey, updateList, m => new { m.Tag });
            // effectPlans[0] receives the uuids marked BatchDelete and effectPlans[1] the uuids
            // deleted outright.
            effectPlans = new List<string>[2];
            effectPlans[0] = updateUuids;
            effectPlans[1] = deleteUuids;
            return hasDeleteOrDeletebatchUuids;
        }

        private void CheckNameIsRepeat(DBKey dbKey, PlanEntity plan)
        {
            // Re-validation happens only when exactly one other plan shares the repeat tag. With
            // two or more, the name is still duplicated. The new LocalState is saved here.
            List<PlanEntity> otherList = this.GetList<PlanEntity>(dbKey, m => m.RepeatTag == plan.RepeatTag && m.UUID != plan.UUID).ToList();
            //只有待修改一个重复的才验证
            if (otherList != null && otherList.Count == 1)
            {
                otherList[0].LocalState = PlanValue.Validate(otherList[0]);
                Update(dbKey, otherList[0], m => new { m.LocalState });
            }

        }

        public IEnumerable<PlanEntity> GetSameNamePlans(DBKey dbKey, PlanEntity plan)
        {
            // Matches by RepeatTag, which Restore derives from the name through
            // PlanValue.GetPlanRepeatTag, and leaves out the given plan.
            return this.GetList<PlanEntity>(dbKey, m => m.RepeatTag == plan.RepeatTag && m.UUID != plan.UUID).ToList();
        }

        public int DeleteWithOthersByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // The uuids must be looked up before the plans are deleted, because the child deletes
            // below match by plan uuid and not by id.
            IEnumerable<string> uuids = _repository.GetUUIDsByIds<PlanEntity>(dbKey, ids);


            //级联删除关键词
            Caliburn.Micro.IoC.Get<IKeyWordBusiness>().DeleteByCpcPlanuuid(dbKey, uuids);

            //级联删除关联创意
            Caliburn.Micro.IoC.Get<IIdeaBusiness>().DeleteByCpcPlanuuid(dbKey, uuids);


            // The business objects are taken from the Caliburn.Micro IoC container at call time.
            // Only keywords, ideas and idea shadows are removed here, fewer child kinds than
            // DeleteVirtualByUUIDs clears.
            Caliburn.Micro.IoC.Get<IIdeaShadowBusiness>().DeleteByCpcPlanuuid(dbKey, uuids);

            // The plan rows are deleted last, by id, after their children.
            return _repository.Delete<PlanEntity>(dbKey, m => Operator.In<long>(m.Id, ids));
        }


        #endregion

        /// <summary>
        /// 是否存在某个标志状态的推广计划
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool IsHaveTag(DBKey dbKey, OnlineType tag, IEnumerable<string> uuids = null)
        {
            return _repository.IsHaveTag(dbKey, tag, uuids);
        }

        /// <summary>
        /// 查询指定uuid是否拥有的其他的损坏状态的本地推广计划，不包含被标记删除的类型
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="uuids"></param>
        public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            // Builds a literal IN list: each uuid has its single quotes doubled, and the values
            // are joined with ',' inside one pair of quotes. The uuids a and b'c give Planuuid in
            // ('a','b''c'). The repository returns the distinct LocalState values found.
            StringBuilder sb = new StringBuilder("select distinct localstate from Plan where ");
            sb.Append("Planuuid in ('");
            sb.Append(string.Join("','", uuids.Select(u => u == null ? null : u.Replace("'", "''")).ToArray()));
            sb.Append("')");

            return _repository.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        /// <summary>
        /// 查询是否还有其他损坏数据
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public override bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // True when at least one plan has a LocalState numerically greater than the integer
            // value of errorCode. limit 1 stops the query after the first such row.
            StringBuilder sb = new StringBuilder("select localstate from [Plan] where ");

            sb.Append(" localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" limit 1");
            if (_repository.GetCustomQueryLocalState(dBKey, sb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        public void RemoveBindingData(string uuid)
        {
            // Access to the shared static cache is locked. GetSearchList takes the same lock when
            // it clears it.
            lock (bindingDataKey)
            {
                bindingDataKey.Remove(uuid);
            }
        }

        public void RefreshBindingData(IEnumerable<string> affectedUuids)
        {
            // Holds the lock for the whole loop, so a clear or removal from another thread cannot
            // run between the removals.
            lock (bindingDataKey)
            {
                foreach (string uuid in affectedUuids)
                {
                    PlanBusiness.bindingDataKey.Remove(uuid);
                }
            }
        }


        #region IMaterialBusiness 

        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Null or empty input returns an empty list without a database query.
            if (uuids == null || !uuids.Any())
            {
                return new List<IMaterialEntity>();
            }
            return _repository.GetList<PlanEntity>(dbKey, m => Operator.In<string>(m.UUID, uuids));
        }

        #endregion




        #region Filter
        private HashSet<string> GetUUIDsByFilter(DBKey key, SearchCondition condition)
        {
            // isFirst tracks whether any uuid set has been taken in yet. The first set is unioned
            // into the empty result, and each later special filter is intersected with it.
            bool isFirst = true;

            HashSet<string> res = null;

            #region 搜索结果筛选器
            // Result of the general search filters. Null means they impose no restriction, and res
            // then stays null at this point.
            List<string> uuidsNeedFilter = condition.SearchFilters.GetUuidsByFilter(key);
            if (uuidsNeedFilter != null)
            {
                isFirst = false;
                if (res == null)
                {
                    res = new HashSet<string>();
                }
                res.UnionWith(uuidsNeedFilter);
            }
            #endregion

            #region 搜索推广计划结果筛选器
            // When the account has special plan filters, res becomes non-null even if it ends up
            // empty. For example, if the search filters give {a,b} and the special filters give
            // {b,c} then {b,d}, res goes from {a,b} to {b} and stays {b}. Without search filters,
            // the first special filter's set starts res.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Plan))
            {
                if (res == null)
                {
                    res = new HashSet<string>();
                }

                foreach (BaseFilter filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Plan))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        res.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        res.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            #endregion


            return res; //返回null表示不需要Uuid筛选,与返回new HasSet<string>()有区别
        }
        #endregion
    }
}
