/*
 * Moves or duplicates advertising records (plans, groups, keywords, ideas and extra ideas) from
 * one local database, chosen by a DBKey, into another. The cut path runs PlanCut, then GroupCut,
 * then KeyWordCut and IdeaCut. At each level the source record is cloned, given a uuid issued by
 * the target and inserted, and its new ids are passed down to the children; afterwards the source
 * records are deleted or marked DELETE. The copy path runs PlanCopy, then GroupCopy, then
 * KeyWordCopy, IdeaCopy and ExtraideaCopy, and never writes to the source database. CopyDb instead
 * copies a whole database by shifting numeric uuids past the target's current maxima.
 */
using MyTools = RENNOTIA.Common.MyTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Holds only static methods and no fields. The shared state it touches is the static
    /// bindingDataKey collections of BPlan, BGroup, BKeyWord, BIdea, BExtraidea and the two super
    /// crown keyword classes; each cut removes the source record's uuid from the matching
    /// collection.
    /// </summary>
    public class BCommon
    {
        #region 一、方案
        /// <summary>
        /// [剪切到]批量计划
        /// </summary>
        /// <param name="keyOrigin">原数据库</param>
        /// <param name="keyTarget">目标数据库</param>
        /// <param name="oldPlans">原计划</param>
        /// <param name="newPlans">新计划</param>
        /// <returns></returns>
        public static Dictionary<MelrorixEnum.CommonPaste, MusterID> PlanCut(
            DBKey keyOrigin, DBKey keyTarget, List<MPlan> oldPlans, List<MPlan> newPlans)
        {
            // The result maps paste actions to id collections. ActionGroup collects one CpcPlanId
            // per processed plan, read from the clone before it is inserted.
            var outList = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
            outList[MelrorixEnum.CommonPaste.ActionPlanNew] = new MusterID();
            outList[MelrorixEnum.CommonPaste.ActionPlan] = new MusterID();
            outList[MelrorixEnum.CommonPaste.ActionGroup] = new MusterID();

            // oldListNew gathers the uuids of source plans still tagged ADD, which are deleted
            // outright after the loop. oldListDelete gathers all the others; if it is not empty,
            // the bulk DELETE marking runs.
            List<string> oldListNew = new List<string>();
            List<MPlan> oldListUpdate = new List<MPlan>();
            List<MPlan> oldListDelete = new List<MPlan>();

            MPlan newPlan;
            foreach (var item in oldPlans)
            {
                newPlan = PlanValue.Clone(item) as MPlan;
                // The duplicate-name state is recomputed against the target only when the clone is
                // clean or the source was flagged as a local duplicate; any other validation error
                // is carried over unchanged. Example: a plan flagged duplicate in the source whose
                // name is free in the target comes back NOP.
                if (newPlan.LocalState == MelrorixEnum.ErrorCode.NOP ||
                    item.LocalState == MelrorixEnum.ErrorCode.错误码情况_计划_名称重复_自身本地判断重复)
                {
                    newPlan.LocalState = GetPlanCount(keyTarget, item);
                }
                // The target copy is always a new record, whatever tag the source had.
                newPlan.Tag = MelrorixEnum.OnlineType.ADD;
                //判断是否需要删除或者更新旧计划
                if (item.Tag == MelrorixEnum.OnlineType.ADD)
                {
                    oldListNew.Add(item.Planuuid);
                    oldListUpdate.Add(item);
                }
                else
                {
                    oldListDelete.Add(item);
                }
                //获取下层组
                List<MGroup> oldGroups = BGroup.GetGroupByPlanuuid(keyOrigin, item.Planuuid);
                List<MGroup> newGroups = new List<MGroup>();
                //插入
                newPlan.AccountID = BUser.CurrentUser.AccountID;
                newPlan.Accountuuid = BUser.CurrentUser.Useruuid;
                newPlan.Planuuid = BPlan.NewUUID(keyTarget);
                outList[MelrorixEnum.CommonPaste.ActionGroup].Add(newPlan.CpcPlanId);
                newPlan.RepeatTag = PlanValue.GetPlanRepeatTag(aPlan: newPlan.CpcPlanName);
                bool lockTag = false;
                try
                {
                    // Because Monitor.Enter takes lockTag by ref, the flag becomes true only once
                    // the lock is actually held. The finally block therefore releases only a
                    // monitor this thread owns, even if Enter itself throws.
                    System.Threading.Monitor.Enter(BPlan.bindingDataKey, ref lockTag);//多线程操作的时候使用,锁定某个对象,这种方式相比lock来说比较灵活,并且性能稍好
                    BPlan.bindingDataKey.Remove(item.Planuuid);
                }
                finally
                {
                    if (lockTag) System.Threading.Monitor.Exit(BPlan.bindingDataKey);
                }
                // The clone is handed back through the caller-supplied newPlans list before it is
                // inserted.
                newPlans.Add(newPlan);
                // The plan must be inserted before GroupCut runs. KeyWordCut and IdeaCut look the
                // plan and the group up by uuid in keyTarget and move nothing when either is
                // missing. CpcPlanId is read after the insert and converted to long for the
                // children.
                BPlan.Insert(keyTarget, newPlan);
                GroupCut(keyOrigin, keyTarget, oldGroups, newGroups,
                    Convert.ToInt64(newPlan.CpcPlanId), newPlan.Planuuid);//插入操作
                // The caller's source object is retagged DELETE, so after the loop every item in
                // oldPlans carries that tag.
                item.Tag = MelrorixEnum.OnlineType.DELETE;
            }
            if (oldListNew != null && oldListNew.Count > 0)
            {
                // Source plans that were still tagged ADD are removed from keyOrigin by uuid.
                BPlan.DeleteByPlanuuids(keyOrigin, oldListNew.ToArray());
            }
            if (oldListDelete != null && oldListDelete.Count > 0)
            {
                // The update receives the whole oldPlans list, every item of which was retagged
                // DELETE in the loop. It runs only when at least one plan was not tagged ADD.
                BPlan.UpdateStateByIDs(keyOrigin, oldPlans, MelrorixEnum.OnlineType.DELETE);//更新操作成功后要删除的记录
            }
            return outList;
        }
        /// <summary>
        /// [复制到]批量计划
        /// </summary>
        /// <param name="DbKeySource"></param>
        /// <param name="DbKeyTarget"></param>
        /// <param name="plans"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static Dictionary<MelrorixEnum.CommonPaste, MusterID> PlanCopy(
            DBKey DbKeySource, DBKey DbKeyTarget, List<MPlan> plans, long accountId)
        {
            // ActionGroup collects one CpcPlanId per copied plan, read after that plan's insert.
            var dic = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
            dic[MelrorixEnum.CommonPaste.ActionGroup] = new MusterID();

            foreach (var item in plans)
            {
                var newPlan = new MPlan();
                // The new plan is filled from item through PlanValue.CopyWithNoNegativeWords. item
                // itself is not modified, and its Planuuid is what later locates the source
                // groups.
                PlanValue.CopyWithNoNegativeWords(item, ref newPlan);
                newPlan.AccountID = accountId;
                // The owner comes from the accountId argument, and the account uuid is looked up
                // in the target database, so that account must exist in DbKeyTarget.
                newPlan.Accountuuid = BAccount.GetAccountByAccountId(DbKeyTarget, accountId).Accountuuid;
                //计划插入无论成功还是失败都要有该计划和下面所有的记录
                //所以插入之前先赋值为大于0的状态，插入之后再更新自身的状态
                newPlan.Tag = MelrorixEnum.OnlineType.ADD;
                // Same rule as in PlanCut: only a clean state or a local-duplicate state is
                // rechecked against the names of the target's plans.
                if (newPlan.LocalState == MelrorixEnum.ErrorCode.NOP ||
                    newPlan.LocalState == MelrorixEnum.ErrorCode.错误码情况_计划_名称重复_自身本地判断重复)
                {
                    newPlan.LocalState = GetPlanCount(DbKeyTarget, newPlan);
                }
                newPlan.RepeatTag = PlanValue.GetPlanRepeatTag(aPlan: newPlan.CpcPlanName);
                // The insert comes before GroupCopy because the group, keyword, idea and extra
                // idea copies fetch the new plan from the target by uuid. Their rewrite loops run
                // only when that plan is found.
                BPlan.Insert(DbKeyTarget, newPlan);
                // Child groups are read from the source by the original plan uuid and attached
                // under the new plan's CpcPlanId and Planuuid.
                GroupCopy(DbKeySource, DbKeyTarget, BGroup.GetGroupByPlanuuid(
                    DbKeySource, item.Planuuid), Convert.ToInt64(newPlan.CpcPlanId), newPlan.Planuuid);
                dic[MelrorixEnum.CommonPaste.ActionGroup].Add(newPlan.CpcPlanId);
            }
            return dic;
        }
        /// <summary>
        /// 用于获取计划的统计数据，用于刷新无线计划设置页
        /// </summary>
        public static MelrorixEnum.ErrorCode GetPlanCount(DBKey key, MPlan aModelPlan)
        {
            // Any matching plan counts as a clash. Example: a count of 1 or 3 gives the local
            // duplicate code; a count of 0 gives NOP.
            int count = BPlan.GetSameNamePlans(key, aModelPlan).Count;
            if (count > 0)
            {
                return MelrorixEnum.ErrorCode.错误码情况_计划_名称重复_自身本地判断重复;
            }
            return MelrorixEnum.ErrorCode.NOP;
        }
        #endregion
        #region 二、组
        /// <summary>
        /// 批量组剪切
        /// </summary>
        /// <param name="keyOrigin"></param>
        /// <param name="keyTarget"></param>
        /// <param name="oldGroups"></param>
        /// <param name="newGroups"></param>
        /// <param name="newPlanID"></param>
        /// <param name="newPlanuuid"></param>
        public static Dictionary<MelrorixEnum.CommonPaste, MusterID> GroupCut(
            DBKey keyOrigin, DBKey keyTarget,
            List<MGroup> oldGroups, List<MGroup> newGroups, Int64 newPlanID, string newPlanuuid)
        {
            // ActionGroupNew gets the uuid of every group inserted into the target. ActionRepeat
            // and ActionPlan get the uuid and CpcPlanId of moved source groups still tagged ADD.
            // ActionKeyword gets the uuids of the other moved source groups.
            var dic = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
            dic[MelrorixEnum.CommonPaste.ActionKeyword] = new MusterID();
            dic[MelrorixEnum.CommonPaste.ActionRepeat] = new MusterID();
            dic[MelrorixEnum.CommonPaste.ActionPlan] = new MusterID();
            dic[MelrorixEnum.CommonPaste.ActionGroupNew] = new MusterID();

            // oldListNew holds the moved source groups that are not tagged ADD; these are the ones
            // later passed to UpdateStateByIDs.
            List<MGroup> oldListNew = new List<MGroup>();
            List<MGroup> oldListUpdate = new List<MGroup>();
            // plan caches the last source plan loaded for its MobilePriceRate, so consecutive
            // groups from the same plan need only one lookup. aPlanuuid holds the current group's
            // source plan uuid.
            MPlan plan = new MPlan();
            string aPlanuuid = string.Empty;
            foreach (var item in oldGroups)
            {
                MGroup newGroup = GroupValue.Clone(item) as MGroup;
                // Groups already under the destination plan uuid are skipped entirely: nothing is
                // inserted, retagged or deleted for them. Cutting a group into its own plan
                // therefore changes nothing.
                if (!newGroup.Planuuid.Equals(newPlanuuid))//以确保包来自不同的方案
                {
                    aPlanuuid = newGroup.Planuuid;
                    newGroup.CpcPlanId = newPlanID;
                    newGroup.Planuuid = newPlanuuid;
                    // A GroupID of 0 and a uuid issued by the target make the clone a distinct
                    // record in keyTarget.
                    newGroup.GroupID = 0;
                    newGroup.Groupuuid = BGroup.NewUUID(keyTarget);
                    //移动版相关-----------------
                    if (keyTarget.AdType == MelrorixAdTypes.Mobile && keyOrigin.AdType == MelrorixAdTypes.Web)
                    {
                        if (aPlanuuid != plan.Planuuid)
                        {
                            plan = BPlan.GetPlanByID(keyOrigin, aPlanuuid);
                        }
                        newGroup.MaxPrice = newGroup.MaxPrice * plan.MobilePriceRate;
                        newGroup.MaxPriceBackup = newGroup.MaxPrice;
                        newGroup.MaxPriceTag = MelrorixEnum.ColumnState.Normal;
                    }
                    //--------------------
                    if (newGroup.LocalState == MelrorixEnum.ErrorCode.NOP ||
                        item.LocalState == MelrorixEnum.ErrorCode.错误码情况_组_名称重复_自身本地判断重复)
                    {
                        newGroup.LocalState = GetGroupCount(keyTarget, newGroup);
                    }
                    newGroup.Tag = MelrorixEnum.OnlineType.ADD;
                    // Source groups still tagged ADD are queued for physical deletion through
                    // ActionRepeat. All other source groups are queued for DELETE marking through
                    // oldListNew.
                    if (item.Tag == MelrorixEnum.OnlineType.ADD)
                    {
                        dic[MelrorixEnum.CommonPaste.ActionRepeat].Add(item.Groupuuid);
                        dic[MelrorixEnum.CommonPaste.ActionPlan].Add(item.CpcPlanId);
                        oldListUpdate.Add(item);
                    }
                    else
                    {
                        dic[MelrorixEnum.CommonPaste.ActionKeyword].Add(item.Groupuuid);
                        oldListNew.Add(item);
                    }

                    // Keywords and ideas are read from the source by the original group, and they
                    // are reattached to the new group after its insert.
                    List<MKeyWord> keywordList = BKeyWord.GetKeywordsByGroupId(keyOrigin, item);
                    List<MIdea> ideaList = BIdea.GetIdeaByGroupuuid(keyOrigin, item.Groupuuid);
                    // RepeatTag depends on the destination plan uuid and the group name, so it
                    // must be computed after Planuuid is replaced.
                    newGroup.RepeatTag = GroupValue.GetGroupRepeatTag(aPlanuuid: newGroup.Planuuid, aGroupName: newGroup.GroupName);
                    bool lockTag = false;
                    try
                    {
                        System.Threading.Monitor.Enter(BGroup.bindingDataKey, ref lockTag);
                        BGroup.bindingDataKey.Remove(item.Groupuuid);
                    }
                    finally
                    {
                        if (lockTag) System.Threading.Monitor.Exit(BGroup.bindingDataKey);
                    }
                    // The insert comes before KeyWordCut and IdeaCut because both look the group
                    // up by Groupuuid in the target and skip everything if it is absent. GroupID
                    // is read after the insert.
                    BGroup.Insert(keyTarget, newGroup);
                    KeyWordCut(keyOrigin, keyTarget,
                        keywordList, newPlanID, newPlanuuid, Convert.ToInt64(newGroup.GroupID), newGroup.Groupuuid);
                    IdeaCut(keyOrigin, keyTarget, ideaList,
                        newPlanID, newPlanuuid, Convert.ToInt64(newGroup.GroupID), newGroup.Groupuuid);
                    dic[MelrorixEnum.CommonPaste.ActionGroupNew].Add(newGroup.Groupuuid);
                    newGroups.Add(newGroup);
                    // This marks the caller's source group object DELETE in memory only; the
                    // database-side changes run after the loop.
                    item.Tag = MelrorixEnum.OnlineType.DELETE;
                }
            }
            // The DELETE marking of oldListNew and the deletion of the ActionRepeat uuids in
            // keyOrigin each run only when IsUuidEmpty on the respective collection returns true.
            if (dic[MelrorixEnum.CommonPaste.ActionKeyword].IsUuidEmpty)
            {
                BGroup.UpdateStateByIDs(keyOrigin, oldListNew, MelrorixEnum.OnlineType.DELETE);
            }
            if (dic[MelrorixEnum.CommonPaste.ActionRepeat].IsUuidEmpty)
            {
                BGroup.DeleteByGroupuuid(keyOrigin,
                    dic[MelrorixEnum.CommonPaste.ActionRepeat].GetStrings);
            }
            return dic;
        }
        /// <summary>
        /// 批量组复制
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="aLsit"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        public static List<long> GroupCopy(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MGroup> aLsit, long aPlanID, string aPlanuuid)
        {
            // Returns the GroupID of each source group processed, not the ids of the new groups.
            List<long> Grouplist = new List<Int64>();
            MPlan plan = new MPlan();
            string aPlanuuidTemp = string.Empty;
            foreach (var item in aLsit)
            {
                // Each group is copied into a fresh MGroup. The source item stays untouched and is
                // still used to read its keywords, ideas and extra ideas.
                MGroup group = new MGroup();
                GroupValue.CopyWithNoNegativeWords(item, ref group);
                // The source plan uuid is captured before Planuuid is overwritten, because it
                // drives the MobilePriceRate lookup below.
                aPlanuuidTemp = group.Planuuid;
                group.CpcPlanId = aPlanID;
                group.Planuuid = aPlanuuid;
                //移动版相关-----------------
                if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Web)
                {
                    if (aPlanuuidTemp != plan.Planuuid)
                    {
                        plan = BPlan.GetPlanByID(aDKeySource, aPlanuuidTemp);
                    }
                    group.MaxPrice = group.MaxPrice * plan.MobilePriceRate;
                    group.MaxPriceBackup = group.MaxPrice;
                    group.MaxPriceTag = MelrorixEnum.ColumnState.Normal;
                }
                //---------------------------
                if (group.LocalState == MelrorixEnum.ErrorCode.NOP ||
                    group.LocalState == MelrorixEnum.ErrorCode.错误码情况_组_名称重复_自身本地判断重复)
                {
                    group.LocalState = GetGroupCount(aDKeyTarget, group);
                }
                group.Tag = MelrorixEnum.OnlineType.ADD;

                List<MKeyWord> keywordList = BKeyWord.GetKeywordsByGroupId(aDKeySource, item);
                List<MIdea> ideaList = BIdea.GetIdeaByGroupuuid(aDKeySource, item.Groupuuid);
                List<MExtraidea> extraideaList = BExtraidea.GetExtraideaByGroupuuid(aDKeySource, item.Groupuuid) as List<MExtraidea>;
                group.RepeatTag = GroupValue.GetGroupRepeatTag(aPlanuuid: group.Planuuid, aGroupName: group.GroupName);
                // The group is inserted before the child copies so that they can find it in the
                // target. Its GroupID and Groupuuid are passed to them after the insert.
                BGroup.Insert(aDKeyTarget, group);
                KeyWordCopy(aDKeySource, aDKeyTarget,
                    keywordList, aPlanID, aPlanuuid, group.GroupID, group.Groupuuid);
                IdeaCopy(aDKeySource, aDKeyTarget, ideaList, aPlanID, aPlanuuid, group.GroupID, group.Groupuuid);
                Grouplist.Add(Convert.ToInt64(item.GroupID));
                ExtraideaCopy(aDKeySource, aDKeyTarget,
                    extraideaList, group.CpcPlanId, group.Planuuid, group.GroupID, group.Groupuuid);
            }
            return Grouplist;
        }

        /// <summary>
        /// 用于刷新批量组设置页
        /// </summary>
        public static MelrorixEnum.ErrorCode GetGroupCount(DBKey key, MGroup oldGroup)
        {
            // Same rule as GetPlanCount, applied to the groups returned by GetSameNameGroups.
            int count = BGroup.GetSameNameGroups(key, oldGroup).Count;
            if (count > 0)
            {
                return MelrorixEnum.ErrorCode.错误码情况_组_名称重复_自身本地判断重复;
            }
            return MelrorixEnum.ErrorCode.NOP;
        }
        #endregion
        #region 三、关键词
        /// <summary>
        /// 批量剪切关键词(不保留原关键词)
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="aList"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aGroupuuid"></param>
        /// <returns></returns>
        public static bool KeyWordCut(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MKeyWord> aList, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
        {
            // Source keywords go into two buckets. The Update lists take those still tagged ADD,
            // which are deleted outright; the New lists take the rest, which are marked DELETE.
            // Each bucket has its own group-uuid and repeat-tag sets for DataValidation, and the
            // insert sets cover the new target keywords.
            List<int> oldUUIDListNew = new List<int>();
            List<MKeyWord> oldListNew = new List<MKeyWord>();
            List<int> oldUUIDListUpdate = new List<int>();
            List<MKeyWord> oldListUpdate = new List<MKeyWord>();
            List<MKeyWord> oldList = new List<MKeyWord>();
            HashSet<string> updateGroupuuids = new HashSet<string>();
            HashSet<string> updateRepeattagDataUuids = new HashSet<string>();
            HashSet<string> updatePriceDataUuids = new HashSet<string>();
            HashSet<string> updateUrlDataUuids = new HashSet<string>();
            HashSet<string> insertGroupuuids = new HashSet<string>();
            HashSet<string> insertRepeattagDataUuids = new HashSet<string>();
            HashSet<string> insertPriceDataUuids = new HashSet<string>();
            // Holds the CpcIds of source keywords marked DELETE; it is used afterwards to clean up
            // the matching super crown keywords.
            List<Int64> crownKeywordIdList = new List<long>();
            MPlan plan = new MPlan();
            string aPlanuuids = string.Empty;
            MPlan aDestPlan = new MPlan();//根据keywordTarget 以及 aPlanuuid 获取 的plan
            MGroup aDestGroup = new MGroup();//根据keywordTarget 以及 aGroupuuid 获取 的group
            // Both destination records are loaded from the target. Unless both exist, no keyword
            // is moved and oldList stays empty.
            if (aDestPlan.Planuuid != aPlanuuid)
            {
                aDestPlan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);
            }
            if (aDestGroup.Groupuuid != aGroupuuid)
            {
                aDestGroup = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);
            }
            if (aDestPlan != null && aDestGroup != null)
            {
                // 得到新的plan或者group 先有关键词的根据添加方案uuid和添加组uuid 替换被添加的keyword
                foreach (MKeyWord keyword in aList)
                {
                    if (aDestPlan != null && aDestGroup != null)
                    {
                        // Keywords already in the destination group and plan are skipped, so
                        // cutting into the same group changes nothing for them.
                        if (!aGroupuuid.Equals(keyword.Groupuuid) || !aPlanuuid.Equals(keyword.Planuuid))
                        {
                            //这个MKeyWord的Planuuid GroupUUID就是到底要添加到哪个方案，哪个组里的
                            MKeyWord newKeyWord = KeywordValue.Clone(keyword) as MKeyWord;
                            // aPlanuuids keeps this keyword's source plan uuid, which the
                            // MobilePriceRate lookup needs after Planuuid is replaced.
                            aPlanuuids = newKeyWord.Planuuid;
                            newKeyWord.CpcPlanId = aPlanID;
                            newKeyWord.Planuuid = aPlanuuid;
                            newKeyWord.GroupID = aGroupID;
                            newKeyWord.Groupuuid = aGroupuuid;
                            //移动版相关-----------------
                            newKeyWord.Status = MelrorixEnum.StatusAll.有效; // 复制或剪切某些关键词到一个暂停的组时先出现移动中，而不是直接出现在暂停页，所以改掉
                            newKeyWord.Tag = MelrorixEnum.OnlineType.ADD;
                            // Web to Mobile: the visit URL is emptied and the old value is kept in
                            // VisitUrlBackup. A keyword that uses the group price takes the
                            // destination group's MaxPrice; otherwise its own price is scaled by
                            // the source plan's MobilePriceRate. Example: price 0.8 with a rate of
                            // 1.5 gives 1.2, which is also stored as PriceBackup.
                            if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Web)
                            {
                                newKeyWord.VisitUrl = string.Empty;
                                newKeyWord.VisitUrlBackup = keyword.VisitUrl;
                                newKeyWord.VisitUrlTag = MelrorixEnum.ColumnState.Normal;
                                if (newKeyWord.IsGroupPrice)
                                {
                                    newKeyWord.Price = aDestGroup.MaxPrice;
                                }
                                else
                                {
                                    if (aPlanuuids != plan.Planuuid)
                                    {
                                        plan = BPlan.GetPlanByID(aDKeySource, aPlanuuids);
                                    }
                                    newKeyWord.Price = newKeyWord.Price * plan.MobilePriceRate;
                                }
                                newKeyWord.PriceBackup = newKeyWord.Price;
                                newKeyWord.PriceTag = MelrorixEnum.ColumnState.Normal;
                            }
                            //-------------------
                            newKeyWord.LocalState = KeywordValue.Validate(
                                    newKeyWord, BAccount.CurrentAccount.domains);
                            if (newKeyWord.LocalState == MelrorixEnum.ErrorCode.NOP ||
                                newKeyWord.LocalState == MelrorixEnum.ErrorCode.错误码情况_批量插入关键词_组里面已经存在同样的关键词)
                            {
                                newKeyWord.LocalState = GetKeyWordCount(aDKeyTarget, newKeyWord);
                            }
                            // A source keyword still tagged ADD is deleted outright. Its repeat
                            // tag and source group uuid queue a validation pass in the target.
                            if (keyword.Tag == MelrorixEnum.OnlineType.ADD)
                            {
                                oldUUIDListUpdate.Add(keyword.KeyWorduuid);
                                oldListUpdate.Add(keyword);
                                updateRepeattagDataUuids.Add(keyword.RepeatTag.ToString());
                                updateGroupuuids.Add(keyword.Groupuuid);
                            }
                            else
                            {
                                // Any other tag means the keyword is marked DELETE in the source.
                                // Its CpcId is queued for crown-keyword cleanup, and the repeat
                                // tags of both its old and its new position queue validation.
                                oldUUIDListNew.Add(keyword.KeyWorduuid);
                                oldListNew.Add(keyword);
                                crownKeywordIdList.Add(keyword.CpcId);
                                insertPriceDataUuids.Add(keyword.Groupuuid);
                                updateUrlDataUuids.Add(keyword.RepeatTag.ToString());
                                updatePriceDataUuids.Add(((int)KeywordValue.GetKeywordRepeatTag(newKeyWord.Groupuuid, newKeyWord.Cpc)).ToString());
                            }
                            bool lockTag = false;
                            try
                            {
                                System.Threading.Monitor.Enter(BKeyWord.BindingDataKey, ref lockTag);//多线程操作的时候使用,锁定某个对象,这种方式相比lock来说比较灵活,并且性能稍好
                                BKeyWord.BindingDataKey.Remove(keyword.KeyWorduuid);
                            }
                            finally
                            {
                                if (lockTag) System.Threading.Monitor.Exit(BKeyWord.BindingDataKey);
                            }
                            // The clone becomes a new target record: a uuid from the target
                            // generator, CpcId zero, and a repeat tag built from the destination
                            // group uuid and the keyword text.
                            newKeyWord.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDKeyTarget));
                            newKeyWord.CpcId = 0;
                            newKeyWord.RepeatTag = KeywordValue.GetKeywordRepeatTag(newKeyWord.Groupuuid, newKeyWord.Cpc);
                            oldList.Add(newKeyWord);
                            insertRepeattagDataUuids.Add(newKeyWord.RepeatTag.ToString());
                            insertGroupuuids.Add(newKeyWord.Groupuuid);
                        }
                    }
                }

            }
            // Source-side cleanup runs before the new keywords are inserted. ADD-tagged keywords
            // are deleted by uuid and the rest are marked DELETE, and each step is followed by a
            // System validation in the target.
            if (oldUUIDListUpdate.Count > 0)
            {
                BKeyWord.DeleteById(aDKeySource,
                    oldUUIDListUpdate.ToArray());
                BKeyWord.DataValidation(aDKeyTarget,
                    new List<string>(updateGroupuuids).ToArray(),
                    new List<string>(updateRepeattagDataUuids).ToArray(),
                    null, EValidationcolumn.System);
            }
            if (oldUUIDListNew.Count > 0)
            {
                BKeyWord.UpdateStateByIDs(aDKeySource, oldListNew, MelrorixEnum.OnlineType.DELETE);
                BKeyWord.DataValidation(aDKeyTarget,
                    new List<string>(insertPriceDataUuids).ToArray(),
                    new List<string>(updateUrlDataUuids).ToArray(),
                    new List<string>(updatePriceDataUuids).ToArray(),
                    EValidationcolumn.System);
            }
            // Super crown keywords tied to the keywords marked DELETE are cleaned up in the
            // source. ADD and ADD_FAILD entries are deleted by KeywordId. UPDATE and UPDATE_FAILD
            // entries are retagged DELETE, removed from bindingDataKey when that collection is not
            // null, and saved. Entries with any other tag are left as they are.
            if (crownKeywordIdList.Count > 0)
            {
                var oldSCrownKWords = BSuperCrownkeyword.GetKeywordByIDs(aDKeySource, crownKeywordIdList);
                if (oldSCrownKWords != null && oldSCrownKWords.Count > 0)
                {
                    List<MSuperCrownkeyword> updateSCList = new List<MSuperCrownkeyword>();
                    List<long> deleteSCList = new List<long>();
                    foreach (var item in oldSCrownKWords)
                    {
                        switch (item.Tag)
                        {
                            case MelrorixEnum.OnlineType.ADD:
                            case MelrorixEnum.OnlineType.ADD_FAILD://如果没添加成功，在本地删掉即可
                                deleteSCList.Add(item.KeywordId);
                                break;
                            case MelrorixEnum.OnlineType.UPDATE:
                            case MelrorixEnum.OnlineType.UPDATE_FAILD:
                                item.Tag = MelrorixEnum.OnlineType.DELETE;
                                if (BSuperCrownkeyword.bindingDataKey != null) BSuperCrownkeyword.bindingDataKey.Remove(item.Keyworduuid);
                                updateSCList.Add(item);
                                break;
                            default:
                                break;

                        }
                    }
                    BSuperCrownkeyword.Update(aDKeySource, updateSCList);
                    BSuperCrownkeyword.DeleteByIds(aDKeySource, deleteSCList.ToArray());
                }

                //新增手机超级皇冠词删除
                var oldSCrownMKWords = BMobileSuperCrownkeyword.GetKeywordByIDs(aDKeySource, crownKeywordIdList);
                // The mobile super crown keywords get the same tag-based treatment, using the same
                // CpcId list.
                if (oldSCrownMKWords != null && oldSCrownMKWords.Count > 0)
                {
                    List<MSuperCrownkeyword> updateMSCList = new List<MSuperCrownkeyword>();
                    List<long> deleteMSCList = new List<long>();
                    foreach (var item in oldSCrownMKWords)
                    {
                        switch (item.Tag)
                        {
                            case MelrorixEnum.OnlineType.ADD:
                            case MelrorixEnum.OnlineType.ADD_FAILD://如果没添加成功，在本地删掉即可
                                deleteMSCList.Add(item.KeywordId);
                                break;
                            case MelrorixEnum.OnlineType.UPDATE:
                            case MelrorixEnum.OnlineType.UPDATE_FAILD:
                                item.Tag = MelrorixEnum.OnlineType.DELETE;
                                if (BMobileSuperCrownkeyword.bindingDataKey != null) BMobileSuperCrownkeyword.bindingDataKey.Remove(item.Keyworduuid);
                                updateMSCList.Add(item);
                                break;
                            default:
                                break;

                        }
                    }
                    BMobileSuperCrownkeyword.Update(aDKeySource, updateMSCList);
                    BMobileSuperCrownkeyword.DeleteByIds(aDKeySource, deleteMSCList.ToArray());
                }
            }
            // Any exception here is logged and turned into false.
            try
            {
                //添加关键词
                BKeyWord.Insert(aDKeyTarget, oldList, isNewRecord: true);
                // Validation after the insert covers the destination group uuids and the new
                // repeat tags. The source deletes and DELETE markings were written earlier, so a
                // false return does not reverse them.
                BKeyWord.DataValidation(aDKeyTarget, new List<string>(insertGroupuuids).ToArray(),
                    null,
                    new List<string>(insertRepeattagDataUuids).ToArray(),
                    EValidationcolumn.System);
                return true;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("剪切关键词时出错", e);
            }
            return false;
        }
        /// <summary>
        /// 批量粘贴时复制插入关键词(是否要更新关键词repeattag列不保留修改_改成只做数据验证),复制就要保留
        /// </summary>
        /// <param name="aDKeySource">源数据库</param>
        /// <param name="aDKeyTarget">目标数据库</param>
        /// <param name="aLsit">复制的记录</param>
        /// <param name="aPlanID">添加方案id</param>
        /// <param name="aPlanuuid">添加方案uuid</param>
        /// <param name="aGroupID">添加组id</param>
        /// <param name="aGroupuuid">添加组uuid</param>
        public static bool KeyWordCopy(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MKeyWord> aLsit, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
        {
            // Unlike KeyWordCut, this method rewrites the keywords in aLsit in place and inserts
            // that same list. The caller's objects end up carrying the target ids and uuids.
            MPlan plan = new MPlan();
            string aPlanuuids = string.Empty;
            // Both destination records are read from the target; the rewrite loop runs only when
            // both are found.
            MPlan aDestPlan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);//根据keywordTarget 以及 aPlanuuid 获取 的plan
            MGroup aDestGroup = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);//根据keywordTarget 以及 aGroupuuid 获取 的group
            HashSet<string> updateGroupuuids = new HashSet<string>();
            HashSet<string> updateRepeattagDataUuids = new HashSet<string>();
            if (aDestPlan != null && aDestGroup != null)
            {
                foreach (MKeyWord keyword in aLsit)
                {
                    // aPlanuuids captures the keyword's source plan before Planuuid is replaced,
                    // for the MobilePriceRate lookup.
                    aPlanuuids = keyword.Planuuid;
                    keyword.CpcPlanId = aPlanID;
                    keyword.Planuuid = aPlanuuid;
                    keyword.GroupID = aGroupID;
                    keyword.Groupuuid = aGroupuuid;
                    keyword.Tag = MelrorixEnum.OnlineType.ADD;
                    // A uuid issued by the target and a CpcId of zero make each keyword a new
                    // target record. No keyword is filtered out, not even one already in the
                    // destination group.
                    keyword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDKeyTarget));
                    keyword.CpcId = 0;
                    keyword.Status = MelrorixEnum.StatusAll.有效;//复制或剪切某些关键词到一个暂停的组时先出现移动中，而不是直接出现在暂停页，所以改掉
                    //移动版相关-----------------
                    if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Web)
                    {
                        // Web to Mobile: the URL is saved to the backup before it is cleared,
                        // because here the same object is being edited. The price rule matches
                        // KeyWordCut.
                        keyword.VisitUrlBackup = keyword.VisitUrl;
                        keyword.VisitUrl = string.Empty;
                        keyword.VisitUrlTag = MelrorixEnum.ColumnState.Normal;
                        if (keyword.IsGroupPrice)
                        {
                            keyword.Price = aDestGroup.MaxPrice;
                        }
                        else
                        {
                            if (aPlanuuids != plan.Planuuid)
                            {
                                plan = BPlan.GetPlanByID(aDKeySource, aPlanuuids);
                            }
                            keyword.Price = keyword.Price * plan.MobilePriceRate;
                        }
                        keyword.PriceBackup = keyword.Price;
                        keyword.PriceTag = MelrorixEnum.ColumnState.Normal;
                    }
                    //-----------------------
                    keyword.LocalState = KeywordValue.Validate(keyword, BAccount.CurrentAccount.domains);
                    // Same duplicate rule as KeyWordCut: only a clean state or the same-group
                    // duplicate code is rechecked against the target group.
                    if (keyword.LocalState == MelrorixEnum.ErrorCode.NOP ||
                        keyword.LocalState == MelrorixEnum.ErrorCode.错误码情况_批量插入关键词_组里面已经存在同样的关键词)
                    {
                        keyword.LocalState = GetKeyWordCount(aDKeyTarget, keyword);
                    }
                    // RepeatTag is recomputed from the destination group uuid. Both the tag and
                    // the group uuid are queued for a single validation pass after the insert.
                    keyword.RepeatTag = KeywordValue.GetKeywordRepeatTag(keyword.Groupuuid, keyword.Cpc);
                    updateRepeattagDataUuids.Add(keyword.RepeatTag.ToString());

                    updateGroupuuids.Add(keyword.Groupuuid);
                }
            }
            try
            {
                BKeyWord.Insert(aDKeyTarget, aLsit, isNewRecord: true);//反正都推送上去了，就直接更新
                // Any exception from the insert or the validation is caught without logging and
                // reported as false.
                BKeyWord.DataValidation(aDKeyTarget,
                    new List<string>(updateGroupuuids).ToArray(),
                    null,
                    new List<string>(updateRepeattagDataUuids).ToArray(),
                    EValidationcolumn.System);
                return true;
            }
            catch (Exception e)
            {

            }
            return false;
        }
        /// <summary>
        /// 用于刷新批量关键词设置页
        /// </summary>
        public static MelrorixEnum.ErrorCode GetKeyWordCount(DBKey key, MKeyWord oldKey)
        {
            // A duplicate means the target already has a keyword with the same Cpc text under the
            // same group uuid.
            if (BKeyWord.IsHaveSameKeyInOneGroup(key, oldKey.Cpc, oldKey.Groupuuid))
            {
                return MelrorixEnum.ErrorCode.错误码情况_批量插入关键词_组里面已经存在同样的关键词;
            }
            return MelrorixEnum.ErrorCode.NOP;
        }
        #endregion

        #region 四、创意
        /// <summary>
        /// 批量创意剪切
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="aLsit"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aGroupuuid"></param>
        public static bool IdeaCut(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MIdea> aLsit, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
        {
            //批量粘贴创意时,添加到剪贴板时的处理类型.
            List<string> oldUUIDListNew = new List<string>();
            // Same two-bucket scheme as KeyWordCut: ideas still tagged ADD are deleted from the
            // source and the others are marked DELETE, each bucket with its own validation sets.
            // The insert sets cover the new ideas.
            List<string> oldUUIDListUpdate = new List<string>();
            List<MIdea> oldListNew = new List<MIdea>();
            List<MIdea> oldListUpdate = new List<MIdea>();
            List<MIdea> newList = new List<MIdea>();
            MPlan plan = new MPlan();//根据groupmodel.planuuid 获取 的plan
            MGroup group = new MGroup();//根据groupmodel.planuuid 以及 Groupuuid 获取 的group
            // isDestIdeasEdited becomes true as soon as any idea is moved, and it gates the
            // validation after the insert.
            var isDestIdeasEdited = false;
            HashSet<string> updateGroupuuids = new HashSet<string>();
            HashSet<string> updateRepeattagDataUuids = new HashSet<string>();
            HashSet<string> deleteGroupuuids = new HashSet<string>();
            HashSet<string> updateUrlDataUuids = new HashSet<string>();
            HashSet<string> deleteRepeattagDataUuids = new HashSet<string>();
            HashSet<string> insertGroupuuids = new HashSet<string>();
            HashSet<string> insertUrlDataUuids = new HashSet<string>();
            // The destination plan and group are loaded from the target. If either is missing, no
            // idea is moved and newList stays empty.
            if (plan.Planuuid != aPlanuuid)
            {
                plan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);
            }
            if (group.Groupuuid != aGroupuuid)
            {
                group = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);
            }
            if (plan != null && group != null)
            {
                foreach (var item in aLsit)
                {
                    // Ideas are compared by numeric GroupID and CpcPlanId, not by uuid as in
                    // KeyWordCut. An idea is moved when either id differs from the destination.
                    if (!aGroupID.Equals(item.GroupID) || !aPlanID.Equals(item.CpcPlanId))
                    {
                        isDestIdeasEdited = true;
                        MIdea newModle = IdeaValue.Clone(item) as MIdea;
                        newModle.CpcPlanId = aPlanID;
                        newModle.Planuuid = aPlanuuid;
                        newModle.GroupID = aGroupID;
                        newModle.Groupuuid = aGroupuuid;
                        newModle.Status = MelrorixEnum.StatusAll.有效; // 复制或剪切某些关键词到一个暂停的组时先出现移动中，而不是直接出现在暂停页，所以改掉
                        newModle.Tag = MelrorixEnum.OnlineType.ADD;
                        //移动版相关-----------------
                        if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Web)
                        {
                            // Web to Mobile: both mobile URLs are emptied and their old values
                            // kept in the backups. Preference becomes 不显示在无线, and the same value
                            // goes into PreferenceBackup.
                            newModle.MobileVisitUrl = string.Empty;
                            newModle.MobileVisitUrlBackup = item.MobileVisitUrl;
                            newModle.MobileVisitUrlTag = MelrorixEnum.ColumnState.Normal;
                            newModle.MobileShowUrl = string.Empty;
                            newModle.MobileShowUrlBackup = item.MobileShowUrl;
                            newModle.MobileShowUrlTag = MelrorixEnum.ColumnState.Normal;
                            newModle.Preference = MelrorixEnum.IdeaPreferenceType.不显示在无线;
                            newModle.PreferenceBackup = newModle.Preference;
                            newModle.PreferenceTag = MelrorixEnum.ColumnState.Normal;
                        }
                        // Source ideas still tagged ADD are deleted outright. The others are
                        // marked DELETE, and the repeat tags of their old and new positions plus
                        // the source group uuid queue validation.
                        if (item.Tag == MelrorixEnum.OnlineType.ADD)
                        {
                            oldUUIDListUpdate.Add(item.Ideauuid);
                            oldListUpdate.Add(item);
                            updateRepeattagDataUuids.Add(item.RepeatTag.ToString());
                            updateGroupuuids.Add(item.Groupuuid);
                        }
                        else
                        {
                            oldUUIDListNew.Add(item.Ideauuid);
                            oldListNew.Add(item);
                            updateUrlDataUuids.Add(item.RepeatTag.ToString());
                            deleteRepeattagDataUuids.Add(((int)IdeaValue.GetIdeaRepeatTag(newModle.Groupuuid, newModle.Title, newModle.Description1, newModle.Description2, newModle.ShowUrl, newModle.VisitUrl)).ToString());
                            deleteGroupuuids.Add(item.Groupuuid);
                        }
                        // A uuid issued by the target, an IdeaID of zero and a repeat tag built
                        // from the destination group uuid, title, descriptions and URLs make the
                        // clone a new record.
                        newModle.Ideauuid = BIdea.NewUUID(aDKeyTarget);
                        newModle.IdeaID = 0;
                        newModle.RepeatTag = IdeaValue.GetIdeaRepeatTag(newModle.Groupuuid, newModle.Title, newModle.Description1, newModle.Description2, newModle.ShowUrl, newModle.VisitUrl);
                        bool lockTag = false;
                        try
                        {
                            System.Threading.Monitor.Enter(BIdea.bindingDataKey, ref lockTag);//多线程操作的时候使用,锁定某个对象,这种方式相比lock来说比较灵活,并且性能稍好
                            BIdea.bindingDataKey.Remove(item.Ideauuid);
                        }
                        finally
                        {
                            if (lockTag) System.Threading.Monitor.Exit(BIdea.bindingDataKey);
                        }
                        // Validation against the current account's domains runs after the uuid and
                        // repeat tag are set.
                        newModle.LocalState = IdeaValue.Validate(newModle, BAccount.CurrentAccount.domains);
                        newList.Add(newModle);
                        insertUrlDataUuids.Add(newModle.RepeatTag.ToString());
                        insertGroupuuids.Add(newModle.Groupuuid);
                    }
                }
            }

            // As in KeyWordCut, the source cleanup and its validation happen before the insert
            // below.
            if (oldUUIDListUpdate.Count > 0)
            {
                BIdea.DeleteById(aDKeySource, oldUUIDListUpdate.ToArray());
                BIdea.DataValidation(aDKeyTarget,
                    new List<string>(updateGroupuuids).ToArray(),
                    new List<string>(updateRepeattagDataUuids).ToArray(),
                    null,
                    EValidationcolumn.System);
            }
            if (oldUUIDListNew.Count > 0)
            {
                BIdea.UpdateStateByIDs(aDKeySource, oldListNew, MelrorixEnum.OnlineType.DELETE);
                BIdea.DataValidation(aDKeyTarget,
                    new List<string>(deleteGroupuuids).ToArray(),
                    new List<string>(updateUrlDataUuids).ToArray(),
                    new List<string>(deleteRepeattagDataUuids).ToArray(),
                    EValidationcolumn.System);
            }

            try
            {
                // The new ideas are validated only when at least one idea was moved; an exception
                // is logged and returns false.
                BIdea.Insert(aDKeyTarget, newList, isNewRecord: true);
                if (isDestIdeasEdited)
                {
                    BIdea.DataValidation(aDKeyTarget,
                        new List<string>(insertGroupuuids).ToArray(),
                        null,
                        new List<string>(insertUrlDataUuids).ToArray(),
                        EValidationcolumn.System);
                }
                return true;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("剪切创意时出错", e);
            }
            return false;
        }
        /// <summary>
        /// 批量创意复制
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="aLsit"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aGroupuuid"></param>
        public static HashSet<string> IdeaCopy(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MIdea> aLsit, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid, bool isNeedDataValidation = true)
        {
            //批量粘贴创意时,添加到剪贴板时的处理类型.
            MPlan plan = new MPlan();//根据groupmodel.planuuid 获取 的plan
            // This method rewrites the caller's ideas in place and inserts aLsit itself. No idea
            // is skipped, even one already in the destination group.
            MGroup group = new MGroup();//根据groupmodel.planuuid 以及 Groupuuid 获取 的group
            HashSet<string> updateGroupuuids = new HashSet<string>();
            HashSet<string> updateRepeattagDataUuids = new HashSet<string>();
            // The destination plan and group are loaded from the target; the rewrite loop runs
            // only when both exist.
            if (plan.Planuuid != aPlanuuid)
            {
                plan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);
            }
            if (group.Groupuuid != aGroupuuid)
            {
                group = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);
            }
            if (plan != null && group != null)
            {
                foreach (var item in aLsit)
                {
                    item.CpcPlanId = aPlanID;
                    item.Planuuid = aPlanuuid;  //使用目标的planId覆盖原先的planId
                    item.GroupID = aGroupID;
                    item.Groupuuid = aGroupuuid;
                    item.Tag = MelrorixEnum.OnlineType.ADD;
                    // Each idea gets a uuid issued by the target and an IdeaID of zero, so it is
                    // inserted as a new record.
                    item.Ideauuid = BIdea.NewUUID(aDKeyTarget);
                    item.IdeaID = 0;
                    item.Status = MelrorixEnum.StatusAll.有效; // 复制或剪切某些关键词到一个暂停的组时先出现移动中，而不是直接出现在暂停页，所以改掉
                    //移动版相关-----------------
                    if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Web)
                    {
                        // Web to Mobile: same field changes as IdeaCut, but each mobile URL is
                        // saved to its backup before it is cleared, because the object being
                        // edited is the source.
                        item.MobileVisitUrlBackup = item.MobileVisitUrl;
                        item.MobileVisitUrl = string.Empty;
                        item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Normal;
                        item.MobileShowUrlBackup = item.MobileShowUrl;
                        item.MobileShowUrl = string.Empty;
                        item.MobileShowUrlTag = MelrorixEnum.ColumnState.Normal;
                        item.Preference = MelrorixEnum.IdeaPreferenceType.不显示在无线;
                        item.PreferenceBackup = item.Preference;
                        item.PreferenceTag = MelrorixEnum.ColumnState.Normal;
                    }
                    //----------------
                    item.LocalState = IdeaValue.Validate(item, BAccount.CurrentAccount.domains);
                    // The returned set holds each idea's repeat tag as a string. It is returned
                    // even when the insert throws, because the catch only logs.
                    item.RepeatTag = IdeaValue.GetIdeaRepeatTag(item.Groupuuid, item.Title, item.Description1, item.Description2, item.ShowUrl, item.VisitUrl);
                    updateRepeattagDataUuids.Add(item.RepeatTag.ToString());
                    updateGroupuuids.Add(item.Groupuuid);
                }
            }
            try
            {
                BIdea.Insert(aDKeyTarget, aLsit, isNewRecord: true);
                // Passing isNeedDataValidation as false skips the System validation pass after the
                // insert.
                if (isNeedDataValidation)
                {
                    BIdea.DataValidation(aDKeyTarget,
                        new List<string>(updateGroupuuids).ToArray(),
                        null,
                        new List<string>(updateRepeattagDataUuids).ToArray(),
                        EValidationcolumn.System);
                }
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("粘贴创意时出错", e);
            }
            return updateRepeattagDataUuids;
        }
        #endregion

        #region 五、附加创意
        /// <summary>
        /// 批量附加创意剪切
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="pasteList"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aGroupuuid"></param>
        public static bool ExtraideaCut(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MExtraidea> pasteList, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
        {
            // Keeps the same split between ADD-tagged and other source records as the other cuts,
            // but the source deletes and DELETE markings run inside the loop instead of after it.
            List<string> oldUUIDListNew = new List<string>();
            List<string> oldUUIDListUpdate = new List<string>();
            List<MExtraidea> oldListNew = new List<MExtraidea>();
            List<MExtraidea> oldListUpdate = new List<MExtraidea>();
            List<MExtraidea> newList = new List<MExtraidea>();
            MPlan plan = new MPlan();//根据groupmodel.planuuid 获取 的plan
            MGroup group = new MGroup();//根据groupmodel.planuuid 以及 Groupuuid 获取 的group
            var isDestExtraIdeasEdited = false;
            HashSet<string> updateGroupuuids = new HashSet<string>();
            if (plan.Planuuid != aPlanuuid)
            {
                plan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);
            }
            if (group.Groupuuid != aGroupuuid)
            {
                group = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);
            }
            if (plan != null && group != null)
            {
                foreach (var eitem in pasteList)
                {
                    // An extra idea is moved when its GroupId or CpcPlanId differs from the
                    // destination's, and every item is moved when either destination id is 0.
                    // Example: with aGroupID 0, all items move, even those whose GroupId is also
                    // 0.
                    if (aGroupID != eitem.GroupId || aPlanID != eitem.CpcPlanId || aGroupID == 0 || aPlanID == 0)
                    {
                        isDestExtraIdeasEdited = true;
                        var newModle = new MExtraidea();
                        // The new object is the one rewritten and inserted; eitem still supplies
                        // the original picture path and the device type.
                        ExtraideaValue.CopyPropertiesRecursive(eitem, newModle);

                        newModle.CpcPlanId = aPlanID;
                        newModle.Planuuid = aPlanuuid;

                        newModle.GroupId = aGroupID;
                        newModle.Groupuuid = aGroupuuid;

                        newModle.SubchainStatus = MelrorixEnum.StatusAll.有效; // 复制或剪切某些关键词到一个暂停的组时先出现移动中，而不是直接出现在暂停页，所以改掉
                        newModle.PicStatus = MelrorixEnum.StatusAll.有效;
                        newModle.Tag = MelrorixEnum.OnlineType.ADD;
                        //===============批量处理附加创意的关键部分
                        if (eitem.Tag == MelrorixEnum.OnlineType.ADD)
                        {
                            oldUUIDListUpdate.Add(eitem.Extraideauuid);
                            oldListUpdate.Add(eitem);
                        }
                        else
                        {
                            oldUUIDListNew.Add(eitem.Extraideauuid);
                            oldListNew.Add(eitem);
                        }
                        // The source cleanup runs once per moved item, using the lists accumulated
                        // so far, before the new record is finished.
                        if (oldUUIDListUpdate.Count > 0)
                        {
                            BExtraidea.DeleteById(aDKeySource, oldUUIDListUpdate.ToArray());
                        }
                        if (oldUUIDListNew.Count > 0)
                        {
                            BExtraidea.UpdateStateByIDs(aDKeySource, oldListNew, MelrorixEnum.OnlineType.DELETE);
                        }
                        newModle.Extraideauuid = BExtraidea.NewUUID(aDKeyTarget);
                        // Each subchain loses its uuid, is linked to the new extra idea uuid, and
                        // has its URL passed through MyTools.AddHttpHeader. Only the first entry
                        // of PicList is rewritten.
                        foreach (MExtraideaSubchain subchain in newModle.SubchainList)
                        {
                            subchain.Subchainuuid = null;
                            subchain.Extraideauuid = newModle.Extraideauuid;
                            subchain.Url = MyTools.AddHttpHeader(subchain.Url);
                        }
                        newModle.PicList[0].PicUrl = MyTools.AddHttpHeader(newModle.PicList[0].PicUrl);
                        newModle.PicList[0].Picuuid = null;
                        // Moving across databases also copies the image file. picName is the part
                        // of Pic after its first '/': for "ab/x.png", repos is 2, the start is 3
                        // and the length is 8 - 3 = 5, giving "x.png". With no '/', repos is -1
                        // and the whole string is kept.
                        if (aDKeyTarget.Key != aDKeySource.Key)
                        {
                            //如果不是复制到同一账户下,还是会走单账户操作模式
                            // 说明是验证通过了的,因为复制的时候没有验证,所以直接复制的都是验证通过的,OK
                            int repos = eitem.PicList[0].Pic.IndexOf('/');
                            string picName = eitem.PicList[0].Pic.Substring(repos + 1, eitem.PicList[0].Pic.Length - (repos + 1));
                            var newFilePath = BAccount.GetLocalPath(picName);
                            // The source path is the local path of the full Pic with the target
                            // key text replaced by the source key. The file is copied only when
                            // newFilePath does not exist yet; otherwise Pic keeps the copied
                            // value. The bool flag is true for extra ideas of the Mobile device
                            // type.
                            var filePath = BAccount.GetLocalPath(eitem.PicList[0].Pic).Replace(aDKeyTarget.Key, aDKeySource.Key);
                            //最原先的文件URL与目标URL没有进行区分，所以后续复制时没用到原先的文件URL。

                            if (!System.IO.File.Exists(newFilePath))
                            {
                                //图片不存在的话，才去复制。复制操作可以优化。使用文件是否存在来操作图片复制
                                //处理文件的传输问题
                                newModle.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(filePath, newFilePath, new bool[] { eitem.DeviceType == (int)MelrorixEnum.DeviceType.Mobile });
                            }

                        }
                        // The first picture is tied to the new extra idea and ExtraideaId is
                        // reset. Validation runs on the finished copy before the source uuid is
                        // removed from BExtraidea.bindingDataKey.
                        newModle.PicList[0].Extraideauuid = newModle.Extraideauuid;
                        newModle.ExtraideaId = 0;
                        newModle.LocalState = ExtraideaValue.Validate(newModle, BAccount.CurrentAccount.domains);
                        bool lockTag = false;
                        try
                        {
                            System.Threading.Monitor.Enter(BExtraidea.bindingDataKey, ref lockTag);//多线程操作的时候使用,锁定某个对象,这种方式相比lock来说比较灵活,并且性能稍好
                            BExtraidea.bindingDataKey.Remove(eitem.Extraideauuid);
                        }
                        finally
                        {
                            if (lockTag) System.Threading.Monitor.Exit(BExtraidea.bindingDataKey);
                        }
                        newList.Add(newModle);
                        updateGroupuuids.Add(newModle.Groupuuid);
                    }
                }
            }
            try
            {
                // After the insert, the destination groups are validated for both the PC and the
                // Mobile device types; any exception is logged and returns false.
                BExtraidea.Insert(aDKeyTarget, newList);
                if (isDestExtraIdeasEdited)
                {
                    BExtraidea.DataValidation(aDKeyTarget, new List<string>(updateGroupuuids).ToArray(),
                        new MelrorixEnum.DeviceType[] { MelrorixEnum.DeviceType.PC, MelrorixEnum.DeviceType.Mobile });
                }
                return true;
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error("附加创意复制中", e);
                return false;
            }
        }
        /// <summary>
        /// 批量附加创意复制
        /// </summary>
        /// <param name="aDKeySource"></param>
        /// <param name="aDKeyTarget"></param>
        /// <param name="aLsit"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aPlanuuid"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aGroupuuid"></param>
        public static bool ExtraideaCopy(DBKey aDKeySource, DBKey aDKeyTarget,
            List<MExtraidea> aLsit, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
        {
            // ExtraideaCopy edits the caller's items in place. isDestExtraIdeasEdited becomes true
            // as soon as the destination plan and group exist, even when the list is empty.
            MPlan plan = new MPlan();//根据groupmodel.planuuid 获取 的plan
            MGroup group = new MGroup();//根据groupmodel.planuuid 以及 Groupuuid 获取 的group
            var isDestExtraIdeasEdited = false;
            HashSet<string> updateGroupuuids = new HashSet<string>();
            if (plan.Planuuid != aPlanuuid)
            {
                plan = BPlan.GetPlanByID(aDKeyTarget, aPlanuuid);
            }
            if (group.Groupuuid != aGroupuuid)
            {
                group = BGroup.GetGroupByID(aDKeyTarget, aGroupuuid);
            }
            if (plan != null && group != null)
            {
                isDestExtraIdeasEdited = true;
                foreach (var item in aLsit)
                {
                    // The new extra idea uuid is set first so that subchains and the first picture
                    // can be linked to it. Subchain uuids are cleared and subchain ids reset.
                    item.Extraideauuid = BExtraidea.NewUUID(aDKeyTarget);
                    foreach (var subItem in item.SubchainList)
                    {
                        subItem.Subchainuuid = null;
                        subItem.Extraideauuid = item.Extraideauuid;
                        subItem.SubchainId = 0;
                        subItem.Url = MyTools.AddHttpHeader(subItem.Url);
                    }
                    item.PicList[0].Picuuid = null;
                    // Across databases the image is copied every time, with no existence check,
                    // using the same path derivation as ExtraideaCut.
                    if (aDKeyTarget.Key != aDKeySource.Key)
                    {
                        //如果不是复制到同一账户下,还是会走单账户操作模式

                        var repos = item.PicList[0].Pic.IndexOf('/');
                        string picName = item.PicList[0].Pic.Substring(repos + 1, item.PicList[0].Pic.Length - (repos + 1));
                        var newFilePath = BAccount.GetLocalPath(picName);
                        var filePath = BAccount.GetLocalPath(item.PicList[0].Pic).Replace(aDKeyTarget.Key, aDKeySource.Key);
                        //最原先的文件URL与目标URL没有进行区分，所以后续复制时没用到原先的文件URL。
                        //处理文件的传输问题
                        item.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(filePath, newFilePath, new bool[] { item.DeviceType == (int)MelrorixEnum.DeviceType.Mobile });
                    }

                    // The first picture gets the new parent uuid and an AddHttpHeader URL. The
                    // item then takes the destination ids, the ADD tag and valid statuses before
                    // validation.
                    item.PicList[0].Extraideauuid = item.Extraideauuid;
                    item.PicList[0].PicUrl = MyTools.AddHttpHeader(item.PicList[0].PicUrl);
                    item.CpcPlanId = aPlanID;
                    item.Planuuid = aPlanuuid;  //使用目标的planId覆盖原先的planId
                    item.Tag = MelrorixEnum.OnlineType.ADD;
                    item.ExtraideaId = 0;
                    item.GroupId = aGroupID;
                    item.Groupuuid = aGroupuuid;
                    item.SubchainStatus = MelrorixEnum.StatusAll.有效;
                    item.PicStatus = MelrorixEnum.StatusAll.有效;
                    item.LocalState = ExtraideaValue.Validate(item, BAccount.CurrentAccount.domains);
                    updateGroupuuids.Add(item.Groupuuid);
                }
            }
            try
            {
                // Insert, then validate for the PC and Mobile device types; an exception is caught
                // and reported as false.
                BExtraidea.Insert(aDKeyTarget, aLsit);
                if (isDestExtraIdeasEdited)
                {
                    BExtraidea.DataValidation(aDKeyTarget, new List<string>(updateGroupuuids).ToArray(),
                        new MelrorixEnum.DeviceType[] { MelrorixEnum.DeviceType.PC, MelrorixEnum.DeviceType.Mobile });
                }
                return true;
            }
            catch (Exception e)
            {

            }
            return false;
        }
        #endregion

        #region 资源共享

        /// <summary>
        /// 复制全量数据库资源其他账户
        /// </summary>
        public static List<string> CopyDb(DBKey keySrc, DBKey keyDst)
        {
            // The destination and source maxima are read before anything is inserted. Every copied
            // uuid is shifted by the destination's original maximum, and the child imports below
            // reuse those same offsets.
            var isMobile = keyDst.AdType == MelrorixAdTypes.Mobile;
            int dstMaxPlanuuid = BPlan.GetCurMaxUUID(keyDst);
            int dstMaxGroupuuid = BGroup.GetCurMaxUUID(keyDst);
            int srcMaxPlanuuid = BPlan.GetCurMaxUUID(keySrc);
            int srcMaxGroupuuid = BGroup.GetCurMaxUUID(keySrc);
            List<MPlan> srcPlanList = BPlan.GetListAll(keySrc);
            List<string> planuuidList = new List<string>();
            if (srcPlanList != null)
            {
                foreach (var plan in srcPlanList)
                {
                    // Copied plans belong to the current account. A CpcPlanId of 0 and the ADD tag
                    // mark them as new local records.
                    plan.Accountuuid = BAccount.CurrentAccount.Accountuuid;
                    plan.AccountID = BAccount.CurrentAccount.AccountID;
                    // Example: source Planuuid "7" with dstMaxPlanuuid 40 becomes "47".
                    // Convert.ToInt32 requires the uuid strings to be numeric.
                    plan.Planuuid = (Convert.ToInt32(plan.Planuuid) + dstMaxPlanuuid).ToString();
                    plan.CreateTime = DateTime.Now;
                    plan.CpcPlanId = 0L;
                    // Mobile targets get a fixed MobilePriceRate, the same value in its backup,
                    // and a Normal tag.
                    if (isMobile)
                    {
                        plan.MobilePriceRate = 1.3;
                        plan.MobilePriceRateBackUp = 1.3;
                        plan.MobilePriceRateTag = MelrorixEnum.ColumnState.Normal;
                    }
                    plan.Tag = MelrorixEnum.OnlineType.ADD;
                    plan.UpdateTime = DateTime.Now;
                    plan.RepeatTag = PlanValue.GetPlanRepeatTag(aPlan: plan.CpcPlanName);
                    // Each plan is validated first; a clean plan is then checked for name clashes
                    // with plans already in keyDst.
                    plan.LocalState = PlanValue.Validate(plan);
                    if (plan.LocalState == MelrorixEnum.ErrorCode.NOP)
                    {
                        plan.LocalState = BPlan.GetSameNamePlans(keyDst, plan).Count > 0 ? MelrorixEnum.ErrorCode.错误码情况_计划_名称重复_自身本地判断重复 : MelrorixEnum.ErrorCode.NOP;
                    }
                    // The returned list holds the shifted plan uuids.
                    planuuidList.Add(plan.Planuuid);
                }
                // The target's plan uuid pool is extended with the source maximum before the batch
                // insert.
                UUIDGenerator.ExtendUUIDPool(keyDst, MelrorixEnum.UUIDGeneratorType.Plan, srcMaxPlanuuid);
                BPlan.Insert(keyDst, srcPlanList);
            }
            if (srcPlanList != null) srcPlanList.Clear(); //清空计划列表
            var srcGroupList = BGroup.GetListAll(keySrc);
            if (srcGroupList != null)
            {
                foreach (var group in srcGroupList)
                {
                    // Each group is shifted by the same plan offset as its plan, so the parent
                    // links survive; its own uuid is shifted by dstMaxGroupuuid. Example: group
                    // "3" of plan "7" with offsets 100 and 40 becomes group "103" of plan "47".
                    group.Planuuid = (Convert.ToInt32(group.Planuuid) + dstMaxPlanuuid).ToString();
                    group.CreateTime = DateTime.Now;
                    group.GroupName = group.GroupName;
                    group.GroupID = 0L;
                    group.Groupuuid = (Convert.ToInt32(group.Groupuuid) + dstMaxGroupuuid).ToString();
                    group.Pause = group.Pause;
                    group.CpcPlanId = 0L;
                    group.Tag = MelrorixEnum.OnlineType.ADD;
                    // Copied groups start in 审核中 status, with their ids zeroed and the ADD tag.
                    group.Status = MelrorixEnum.StatusAll.审核中;
                    group.UpdateTime = DateTime.Now;
                    group.RepeatTag = GroupValue.GetGroupRepeatTag(aPlanuuid: group.Planuuid, aGroupName: group.GroupName);
                    group.LocalState = GroupValue.Validate(group);
                }
                UUIDGenerator.ExtendUUIDPool(keyDst, MelrorixEnum.UUIDGeneratorType.Group, srcMaxGroupuuid);
                BGroup.Insert(keyDst, srcGroupList);
            }
            // Ideas and keywords are imported with the same two offsets, so they land under the
            // shifted plans and groups. Extra ideas are imported only for non-Mobile targets when
            // the account check on "extraidea_industry_sample" passes.
            importIdeas(keySrc, keyDst, dstMaxPlanuuid, dstMaxGroupuuid);
            importKeywords(keySrc, keyDst, dstMaxPlanuuid, dstMaxGroupuuid);
            if (!isMobile && BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
            {
                importExtraIdea(keySrc, keyDst, dstMaxPlanuuid, dstMaxGroupuuid);
            }

            return planuuidList;
        }

        /// <summary>
        /// Copies every idea from keySrc to keyDst in pages of 1000 uuids and returns the number
        /// processed, or -1 if anything throws. Pages inserted before an exception stay in keyDst.
        /// </summary>
        public static int importIdeas(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            int records = 0;
            try
            {
                var allIdeaUuids = BIdea.GetAllIdeauuids(keySrc);
                // Whether the account passes the "normal_idea_sample" check decides, together with
                // the ad type, whether the source Preference is kept.
                var originGroupSrcMobileProportion = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");
                // Page bounds example: 2500 uuids give pages 0, 1 and 2 of 1000, 1000 and 500.
                // 2000 uuids give a third, empty page, which returns the count early; an empty
                // source does the same on page 0.
                for (int page = 0; page <= allIdeaUuids.Count / 1000; page++)
                {
                    var uuids = allIdeaUuids.Select(r => r.Ideauuid).Skip(page * 1000).Take(1000).ToList();
                    if (uuids == null || uuids.Count == 0)
                    {
                        return records;
                    }
                    List<MIdea> ls = BIdea.GetIdeaByIDs(keySrc, uuids);
                    if (allIdeaUuids != null)
                    {
                        foreach (var idea in ls)
                        {
                            // The Mobile check reads BAccount.CurrentAdType, not keyDst. When it
                            // is Mobile, the mobile URLs and their backups are cleared.
                            if (BAccount.CurrentAdType == MelrorixAdTypes.Mobile)
                            {
                                idea.MobileVisitUrl = string.Empty;
                                idea.MobileVisitUrlBackup = string.Empty;
                                idea.MobileShowUrl = string.Empty;
                                idea.MobileShowUrlBackup = string.Empty;
                                idea.Preference = MelrorixEnum.IdeaPreferenceType.不显示在无线;
                            }
                            // Plan and group uuids are shifted by the offsets CopyDb used, while
                            // the idea's own uuid comes fresh from keyDst's generator.
                            idea.Planuuid = (Convert.ToInt32(idea.Planuuid) + maxDstOrigPlanuuid).ToString();
                            idea.Groupuuid = (Convert.ToInt32(idea.Groupuuid) + maxDstOrigGroupuuid).ToString();
                            idea.Ideauuid = BIdea.NewUUID(keyDst);
                            idea.GroupID = 0L;
                            idea.CpcPlanId = 0L;
                            idea.CreateTime = DateTime.Now;
                            idea.IdeaID = 0L;
                            idea.Tag = MelrorixEnum.OnlineType.ADD;
                            idea.UpdateTime = DateTime.Now;
                            idea.LocalState = MelrorixEnum.ErrorCode.NOP;
                            // Preference is kept only when the current ad type is Web and the
                            // sample check passed; otherwise it becomes 不显示在无线, mirrored into
                            // PreferenceBackup.
                            idea.Preference = originGroupSrcMobileProportion && (BAccount.CurrentAdType == MelrorixAdTypes.Web) ? idea.Preference : MelrorixEnum.IdeaPreferenceType.不显示在无线;
                            idea.PreferenceBackup = idea.Preference;
                            idea.RepeatTag = IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                            //创意验证
                            idea.LocalState = IdeaValue.Validate(idea, BAccount.CurrentAccount.domains);
                        }
                        records += ls.Count;
                    }
                    BIdea.Insert(keyDst, ls, isNewRecord: true);
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("导入创意时出错", ex);
                return -1;
            }
            return records;
        }

        /// <summary>
        /// Same paging and -1-on-exception contract as importIdeas, applied to keywords; a null
        /// uuid list returns 0.
        /// </summary>
        public static int importKeywords(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            int records = 0;
            try
            {
                var allIdeaUuids = BKeyWord.GetALlkeywordUUids(keySrc);
                if (allIdeaUuids != null)
                {
                    for (int page = 0; page <= allIdeaUuids.Count / 1000; page++)
                    {
                        var uuids = allIdeaUuids.Select(r => r.KeyWorduuid).Skip(page * 1000).Take(1000).ToList();
                        if (uuids == null || uuids.Count == 0)
                        {
                            return records;
                        }
                        List<MKeyWord> ls = BKeyWord.GetKeywordByIDs(keySrc, uuids);
                        foreach (var keyWord in ls)
                        {
                            // When the current ad type is Mobile, the visit URL and its backup are
                            // cleared.
                            if (BAccount.CurrentAdType == MelrorixAdTypes.Mobile)
                            {
                                keyWord.VisitUrl = string.Empty;
                                keyWord.VisitUrlBackup = string.Empty;
                            }
                            keyWord.Planuuid = (Convert.ToInt32(keyWord.Planuuid) + maxDstOrigPlanuuid).ToString();
                            keyWord.Groupuuid = (Convert.ToInt32(keyWord.Groupuuid) + maxDstOrigGroupuuid).ToString();
                            // A fresh target uuid, zeroed ids and quality scores, IsShow 1 and the
                            // ADD tag make each keyword a new record. RepeatTag follows the
                            // shifted group uuid.
                            keyWord.KeyWorduuid = Convert.ToInt32(BKeyWord.NewUuid(keyDst));
                            keyWord.GroupID = 0L;
                            keyWord.CpcPlanId = 0L;
                            keyWord.CreateTime = DateTime.Now;
                            keyWord.CpcId = 0L;
                            keyWord.CpcQuality = 0L;
                            keyWord.CpcMobileQuality = 0L;
                            keyWord.IsShow = 1L;
                            keyWord.Tag = MelrorixEnum.OnlineType.ADD;
                            keyWord.LocalState = MelrorixEnum.ErrorCode.NOP;
                            keyWord.RepeatTag = KeywordValue.GetKeywordRepeatTag(keyWord.Groupuuid, keyWord.Cpc);
                            keyWord.LocalState = KeywordValue.Validate(keyWord, BAccount.CurrentAccount.domains);
                        }
                        records += ls.Count;
                        BKeyWord.Insert(keyDst, ls, isNewRecord: true);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("导入关键词时出错", ex);
                return -1;
            }
            return records;
        }

        /// <summary>
        /// Copies extra ideas page by page with no exception handling, so a failure propagates to
        /// the caller, CopyDb.
        /// </summary>
        public static void importExtraIdea(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            var allIdeaUuids = BExtraidea.GetAllExtrauuids(keySrc).Select(r => r.Extraideauuid).ToList();
            //分页数据处理
            for (int page = 0; page <= allIdeaUuids.Count / 1000; page++)
            {
                // A null page is ignored and an empty page is skipped with continue; unlike the
                // other imports, this loop does not stop early.
                List<MExtraidea> list = BExtraidea.GetExtraideaByIDs(keySrc, allIdeaUuids.Skip(page * 1000).Take(1000).ToList());

                if (list != null)
                {
                    if (list.Count == 0)
                    {
                        continue;
                    }
                    // The destination's maximum extra idea uuid is read again for every page,
                    // after the previous page's insert, and added to each source uuid. Example: a
                    // maximum of 60 and source uuid "4" give "64".
                    var maxExtraideauuid = BExtraidea.GetCurMaxUUID(keyDst);
                    foreach (var item in list)
                    {
                        item.Extraideauuid = (Convert.ToInt32(item.Extraideauuid) + maxExtraideauuid).ToString();
                        item.Planuuid = (Convert.ToInt32(item.Planuuid) + maxDstOrigPlanuuid).ToString();
                        item.Groupuuid = (Convert.ToInt32(item.Groupuuid) + maxDstOrigGroupuuid).ToString();
                        item.CpcPlanId = 0L;
                        item.GroupId = 0L;
                        item.ExtraideaId = 0L;
                        item.CreateTime = DateTime.Now;
                        item.UpdateTime = DateTime.Now;
                        item.Tag = MelrorixEnum.OnlineType.ADD;
                        if (item.SubchainList != null && item.SubchainList.Count > 0)
                        {
                            // Subchains and pictures get new GUID uuids, zeroed ids and the new
                            // parent uuid; null or empty lists are left alone.
                            foreach (var subItem in item.SubchainList)
                            {
                                subItem.Extraideauuid = item.Extraideauuid;
                                subItem.Subchainuuid = MyTools.NewGuid();
                                subItem.SubchainId = 0;
                            }
                        }
                        if (item.PicList != null && item.PicList.Count > 0)
                        {
                            foreach (var subItem in item.PicList)
                            {
                                subItem.Extraideauuid = item.Extraideauuid;
                                subItem.Picuuid = MyTools.NewGuid();
                                subItem.PicId = 0;
                            }
                        }
                        item.LocalState = ExtraideaValue.Validate(item, BAccount.CurrentAccount.domains);
                    }
                    BExtraidea.Insert(keyDst, list);
                }
            }
        }

        #endregion
    }
}
