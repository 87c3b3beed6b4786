/*
 * Copies or moves plans, groups, keywords, ideas, extra ideas and big-image entries between
 * DBKey-addressed stores, imports a whole source store into a destination, and checks URLs against
 * account domains. Plan cut and copy clone each plan, insert it into the target, then pass its id
 * and uuid down to the group methods. Those insert each group before calling the keyword, idea and
 * extra-idea methods, which look the plan and group up in the target and process nothing when
 * either is missing. Cut paths delete locally added source rows, re-tag the rest as
 * OnlineType.本地移动, and remove old uuids from the shared bindingDataKey collections under a lock.
 * CopyDb shifts numeric source uuids by the destination's current maxima so imported rows keep
 * their links to each other.
 */
using MyTools = RENNOTIA.Common.MyTools;
using Caliburn.Micro;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using C = RENNOTIA.Model.MelrorixEnum.ColumnState;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Holds only static methods and no instance state. The methods read BUser.CurrentUser and
    /// BAccount.CurrentAccount, and they modify the static bindingDataKey collections of BPlan,
    /// BGroup, BKeyWord, BIdea and BExtraidea.
    /// </summary>
    public class BCommon
    {
        /// <summary>
        /// 计划剪贴
        /// </summary>
        /// <param name="keyOrigin">原始计划的key</param>
        /// <param name="keyTarget">目标计划Key</param>
        /// <param name="oldPlans">原始的计划的集合</param>
        /// <param name="newPlans">新的计划集合</param>
        /// <returns></returns>
        public static Dictionary<CommonPaste, MusterID> PlanCut(DBKey keyOrigin, DBKey keyTarget, List<MPlan> oldPlans, List<MPlan> newPlans)
        {
            // The returned map has three MusterID collections keyed by CommonPaste. In this method
            // only 新计划状态 receives entries, one CpcPlanId per new plan; the two 修改计划 entries are
            // returned as they were created.
            Dictionary<CommonPaste, MusterID> pasteIds = new Dictionary<CommonPaste, MusterID>();
            // 剪贴
            pasteIds[CommonPaste.修改计划UUID] = new MusterID();
            // 剪贴
            pasteIds[CommonPaste.修改计划ID] = new MusterID();
            // 暂停，启用
            pasteIds[CommonPaste.新计划状态] = new MusterID();
            // 删除
            List<string> ls_PlanuuidDels = new List<string>();
            // Old plans are split by Tag. Plans tagged OnlineType.本地新增 are deleted from the origin
            // by uuid after the loop. All others are kept at the origin and only get a state
            // update there.
            List<MPlan> ls_ToDelPlan = new List<MPlan>();
            List<MPlan> ls_ToCutPlan = new List<MPlan>();
            foreach (MPlan oldPlan in oldPlans)
            {
                // The clone becomes the target row. The old plan object is still re-tagged at the
                // end of the iteration, so the caller's oldPlans list shows the move.
                MPlan newPlan = PlanValue.Clone(oldPlan);
                // The name-collision state is recomputed against the target only when the plan was
                // clean or had just the same-name error; any other error code is carried over.
                // Example: a clean plan whose name already exists in the target becomes
                // 精确匹配计划名已存在.
                if (newPlan.LocalState == ErrorCode.无错误 || ErrorCode.精确匹配计划名已存在 == oldPlan.LocalState)
                {
                    newPlan.LocalState = GetPlanCount(keyTarget, oldPlan);
                }
                if (OnlineType.本地新增 == oldPlan.Tag)
                {
                    ls_PlanuuidDels.Add(oldPlan.Planuuid);
                    ls_ToCutPlan.Add(oldPlan);
                }
                else
                {
                    ls_ToDelPlan.Add(oldPlan);
                }
                newPlan.Tag = OnlineType.本地新增;

                // Groups are read from the origin by the old plan uuid before the new plan is
                // inserted, so they can be re-parented onto it afterwards.
                var groups = BGroup.GetGroupByPlanuuid(keyOrigin, oldPlan.Planuuid);
                var new_Groups = new List<MGroup>();
                // Whatever account the plan came from, the cut copy is assigned to the current
                // user's account uuid and AccountID.
                newPlan.Accountuuid = BUser.CurrentUser.Useruuid;
                newPlan.AccountID = BUser.CurrentUser.AccountID;
                // 复制显示
                newPlan.Planuuid = BPlan.NewUUID(keyTarget);
                pasteIds[CommonPaste.新计划状态].Add(newPlan.CpcPlanId);
                newPlan.RepeatTag = PlanValue.GetPlanRepeatTag(newPlan.CpcPlanName);
                // The old uuid is removed from BPlan.bindingDataKey while holding a lock on that
                // collection, in the same way as the other removals in this file.
                lock (BPlan.bindingDataKey)
                {
                    BPlan.bindingDataKey.Remove(oldPlan.Planuuid);
                }
                newPlans.Add(newPlan);
                // Insert has to come before GroupCut, because KeyWordCut and IdeaCut load the plan
                // from the target by uuid and process nothing if it is not found.
                BPlan.Insert(keyTarget, newPlan, null);

                // Groups are re-parented to the new plan's id and uuid. The new_Groups list is
                // local to the iteration, so only GroupCut's database effects and its in-place tag
                // changes matter here.
                GroupCut(keyOrigin, keyTarget, groups, new_Groups, Convert.ToInt64(newPlan.CpcPlanId), newPlan.Planuuid);
                // 计划状态
                oldPlan.Tag = OnlineType.本地移动;
            }

            // All locally added plans are deleted from the origin in one batch by uuid array.
            // Nothing is deleted when no plan had the 本地新增 tag.
            if (ls_PlanuuidDels != null && ls_PlanuuidDels.Count > 0)
            {
                BPlan.DeleteByPlanuuids(keyOrigin, ls_PlanuuidDels.ToArray());
            }
            if (ls_ToDelPlan != null && ls_ToDelPlan.Count > 0)
            {
                // When at least one plan was not locally added, the origin state update is issued
                // once with the oldPlans list and OnlineType.本地移动.
                BPlan.UpdateStateByIDs(keyOrigin, oldPlans, OnlineType.本地移动);
            }
            return pasteIds;
        }

        /// <summary>
        /// 计划复制
        /// </summary>
        /// <param name="DbKeySource">原始计划的key</param>
        /// <param name="DbKeyTarget">目标计划Key</param>
        /// <param name="plans">原始的计划的集合</param>
        /// <param name="accountId">目标账户ID</param>
        /// <returns></returns>
        public static Dictionary<CommonPaste, MusterID> PlanCopy(DBKey DbKeySource, DBKey DbKeyTarget, List<MPlan> plans, long accountId)
        {
            // Copy leaves the source rows untouched. Only the 新计划状态 collection is filled, with one
            // CpcPlanId per inserted copy.
            Dictionary<CommonPaste, MusterID> pasteIds = new Dictionary<CommonPaste, MusterID>();
            // 剪贴
            pasteIds[CommonPaste.新计划状态] = new MusterID();
            foreach (MPlan oldPlan in plans)
            {
                MPlan newPlan = new MPlan();
                // The copy is filled into a fresh MPlan through PlanValue.CopyWithNoNegativeWords
                // instead of a full clone.
                PlanValue.CopyWithNoNegativeWords(oldPlan, ref newPlan);
                newPlan.AccountID = accountId;
                // Unlike PlanCut, the owner comes from the accountId argument, resolved to an
                // account uuid in the target store, not from the current user.
                newPlan.Accountuuid = BAccount.GetAccountByAccountId(DbKeyTarget, accountId).Accountuuid;
                newPlan.Tag = OnlineType.本地新增;
                // Same rule as in PlanCut: only a clean or same-name state is re-checked against
                // the target.
                if (newPlan.LocalState == ErrorCode.无错误 || ErrorCode.精确匹配计划名已存在 == newPlan.LocalState)
                {
                    newPlan.LocalState = GetPlanCount(DbKeyTarget, newPlan);
                }
                // Groups are read from the source by the old plan uuid, because the copy does not
                // change the source.
                var groups = BGroup.GetGroupByPlanuuid(DbKeySource, oldPlan.Planuuid);
                newPlan.RepeatTag = PlanValue.GetPlanRepeatTag(newPlan.CpcPlanName);
                // 复制显示
                BPlan.Insert(DbKeyTarget, newPlan, null);

                // Runs after the plan insert so that the lower-level copy methods find the new
                // plan in the target.
                GroupCopy(DbKeySource, DbKeyTarget, groups, Convert.ToInt64(newPlan.CpcPlanId), newPlan.Planuuid);

                // Style groups are copied only when the string forms of the two keys match. Each
                // of the three business services copies its own plan-level style groups from the
                // old plan uuid to the new one within DbKeySource.
                if (DbKeySource.ToString() == DbKeyTarget.ToString())
                {
                    IoC.Get<IMaterialStyleBusiness>().MaterialStyleGrpCopy(DbKeySource, MaterialStyleGrpLevel.计划级, oldPlan.Planuuid, newPlan.Planuuid);
                    IoC.Get<ICrownListMobileBusiness>().MaterialStyleGrpCopy(DbKeySource, MaterialStyleGrpLevel.计划级, oldPlan.Planuuid, newPlan.Planuuid);
                    IoC.Get<ICrownCommonKeyMobileBusiness>().MaterialStyleGrpCopy(DbKeySource, MaterialStyleGrpLevel.计划级, oldPlan.Planuuid, newPlan.Planuuid);
                }

                pasteIds[CommonPaste.新计划状态].Add(newPlan.CpcPlanId);
            }
            return pasteIds;
        }

        #region 计划辅助

        /// <summary>
        /// 获取计划的状态
        /// </summary>
        public static ErrorCode GetPlanCount(DBKey key, MPlan aModelPlan)
        {
            // Any same-named plan returned by BPlan.GetSameNamePlans yields 精确匹配计划名已存在, and zero
            // matches yield 无错误. What counts as the same name is decided by that query.
            if (BPlan.GetSameNamePlans(key, aModelPlan).Count > 0)
            {
                return ErrorCode.精确匹配计划名已存在;
            }
            return ErrorCode.无错误;
        }

        #endregion 计划辅助

        #region 推广组剪贴

        /// <summary>
        /// 推广组剪贴
        /// </summary>
        /// <param name="keyOrigin">原始推广组的key</param>
        /// <param name="keyTarget">目标推广组的KEY</param>
        /// <param name="oldGroups">原始推广组</param>
        /// <param name="newGroups">新的推广组</param>
        /// <param name="newPlanID">新的推广计划的ID</param>
        /// <param name="newPlanuuid">新计划的UUID</param>
        /// <returns></returns>
        public static Dictionary<CommonPaste, MusterID> GroupCut(DBKey keyOrigin, DBKey keyTarget, List<MGroup> oldGroups, List<MGroup> newGroups, long newPlanID, string newPlanuuid)
        {
            // Four collections are returned: uuids of locally added old groups with their plan
            // ids, uuids of the other old groups, and uuids of the newly inserted groups.
            Dictionary<CommonPaste, MusterID> pasteIds = new Dictionary<CommonPaste, MusterID>();
            // 本地唯一
            pasteIds[CommonPaste.修改组UUID] = new MusterID();
            // 待生成
            pasteIds[CommonPaste.修改组ID] = new MusterID();
            // 剪贴
            pasteIds[CommonPaste.修改计划ID] = new MusterID();
            pasteIds[CommonPaste.新组删除] = new MusterID();

            List<MGroup> ls_ToDelGroup = new List<MGroup>();
            List<MGroup> ls_ToCutGroup = new List<MGroup>();

            // hasPlan caches the source plan used for price conversion. Consecutive groups from
            // the same plan therefore need only one lookup.
            MPlan hasPlan = new MPlan();
            string currPlanuuid = string.Empty;
            foreach (MGroup oldGroup in oldGroups)
            {
                MGroup newGroup = GroupValue.Clone(oldGroup);
                // 防同计划下的复制
                if (!newGroup.Planuuid.Equals(newPlanuuid))
                {
                    // The original plan uuid is kept before it is overwritten, because the mobile
                    // price rate must come from the source plan.
                    currPlanuuid = newGroup.Planuuid;
                    newGroup.CpcPlanId = newPlanID;
                    newGroup.Planuuid = newPlanuuid;
                    // The numeric id is zeroed and a fresh target uuid is assigned, so the copy is
                    // a separate row from the old group.
                    newGroup.GroupID = 0;
                    newGroup.Groupuuid = BGroup.NewUUID(keyTarget);

                    // 组的移动价格要转换
                    if (keyTarget.AdType == MelrorixAdTypes.Mobile && keyOrigin.AdType == MelrorixAdTypes.Computer)
                    {
                        if (currPlanuuid != hasPlan.Planuuid)
                        {
                            hasPlan = BPlan.GetPlanByUuid(keyOrigin, currPlanuuid);
                        }
                        newGroup.MaxPrice = newGroup.MaxPrice * hasPlan.MobilePriceRate;
                        newGroup.MaxPriceBackup = newGroup.MaxPrice;
                        newGroup.MaxPriceTag = C.未更改;
                    }
                    // The name is re-checked against the target only for a clean group, or for one
                    // whose old state was the same-group-name error.
                    if (newGroup.LocalState == ErrorCode.无错误 || ErrorCode.同步包含相同推广组名称 == oldGroup.LocalState)
                    {
                        newGroup.LocalState = GetGroupCount(keyTarget, newGroup);
                    }
                    newGroup.Tag = OnlineType.本地新增;
                    // Locally added old groups are queued for deletion from the origin. The others
                    // are queued for a state update. Each kind is recorded in its own collection
                    // of the result.
                    if (oldGroup.Tag == OnlineType.本地新增)
                    {
                        pasteIds[CommonPaste.修改组UUID].Add(oldGroup.Groupuuid);
                        pasteIds[CommonPaste.修改计划ID].Add(oldGroup.CpcPlanId);
                        ls_ToCutGroup.Add(oldGroup);
                    }
                    else
                    {
                        pasteIds[CommonPaste.修改组ID].Add(oldGroup.Groupuuid);
                        ls_ToDelGroup.Add(oldGroup);
                    }

                    // Keywords and ideas are read from the origin before anything is cut. The
                    // group is inserted first because KeyWordCut and IdeaCut look the new group up
                    // in the target by uuid.
                    var keywords = BKeyWord.GetKeywordsByGroupId(keyOrigin, oldGroup);
                    var ideas = BIdea.GetIdeaByGroupuuid(keyOrigin, oldGroup.Groupuuid);
                    newGroup.RepeatTag = GroupValue.GetGroupRepeatTag(newGroup.Planuuid, newGroup.GroupName);
                    BGroup.Insert(keyTarget, newGroup, null);
                    KeyWordCut(keyOrigin, keyTarget, keywords, newPlanID, newPlanuuid, Convert.ToInt64(newGroup.GroupID), newGroup.Groupuuid);
                    IdeaCut(keyOrigin, keyTarget, ideas, newPlanID, newPlanuuid, Convert.ToInt64(newGroup.GroupID), newGroup.Groupuuid);
                    pasteIds[CommonPaste.新组删除].Add(newGroup.Groupuuid);
                    lock (BGroup.bindingDataKey)
                    {
                        BGroup.bindingDataKey.Remove(oldGroup.Groupuuid);
                    }
                    newGroups.Add(newGroup);
                    // Only the in-memory old group is re-tagged here. The origin database changes
                    // are made after the loop.
                    oldGroup.Tag = OnlineType.本地移动;
                }
            }

            // The origin state update and the deletion are each gated on IsUuidEmpty of their
            // matching result collection. The deletion passes that collection's uuids through
            // GetStrings.
            if (pasteIds[CommonPaste.修改组ID].IsUuidEmpty)
            {
                BGroup.UpdateStateByIDs(keyOrigin, ls_ToDelGroup, OnlineType.本地移动);
            }
            if (pasteIds[CommonPaste.修改组UUID].IsUuidEmpty)
            {
                BGroup.DeleteByGroupuuid(keyOrigin, pasteIds[CommonPaste.修改组UUID].GetStrings);
            }

            return pasteIds;
        }

        /// <summary>
        /// 推广组复制
        /// </summary>
        /// <param name="aDKeySource">原始计划的key</param>
        /// <param name="aDKeyTarget">目标计划Key</param>
        /// <param name="aLsit">原始的推广组集合</param>
        /// <param name="aPlanID">新计划ID</param>
        /// <param name="aPlanuuid">新计划UUID</param>
        public static List<long> GroupCopy(
            DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MGroup> aLsit,
            long aPlanID,
            string aPlanuuid
        )
        {
            // Unlike GroupCut there is no same-plan skip. Every group is duplicated, so copying
            // onto its own plan produces a second group.
            MPlan hasPlan = new MPlan();
            string currPlanuuid = string.Empty;

            var groupIds = new List<long>();
            foreach (MGroup oldGroup in aLsit)
            {
                MGroup newGroup = new MGroup();
                GroupValue.CopyWithNoNegativeWords(oldGroup, ref newGroup);
                // The source plan uuid is captured before reassignment so that the price rate is
                // read from the source plan.
                currPlanuuid = newGroup.Planuuid;
                newGroup.CpcPlanId = aPlanID;
                newGroup.Planuuid = aPlanuuid;

                // 组的移动价格要转换
                if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Computer)
                {
                    if (currPlanuuid != hasPlan.Planuuid)
                    {
                        hasPlan = BPlan.GetPlanByUuid(aDKeySource, currPlanuuid);
                    }
                    newGroup.MaxPrice = newGroup.MaxPrice * hasPlan.MobilePriceRate;
                    newGroup.MaxPriceBackup = newGroup.MaxPrice;
                    newGroup.MaxPriceTag = C.未更改;
                }
                // Unlike GroupCut, both sides of this check read the new group's state.
                if (newGroup.LocalState == ErrorCode.无错误 || ErrorCode.同步包含相同推广组名称 == newGroup.LocalState)
                {
                    newGroup.LocalState = GetGroupCount(aDKeyTarget, newGroup);
                }
                newGroup.Tag = OnlineType.本地新增;

                // Keywords, ideas and extra ideas are gathered from the source before the insert.
                // The extra-idea result goes through an as-cast, so any result that is not a
                // List<MExtraidea> becomes null.
                var keywordCopyItems = BKeyWord.GetKeywordsByGroupId(aDKeySource, oldGroup);
                var ideasCopyItems = BIdea.GetIdeaByGroupuuid(aDKeySource, oldGroup.Groupuuid);
                var extraIdeasCopyItems = BExtraidea.GetExtraideaByGroupuuid(aDKeySource, oldGroup.Groupuuid) as List<MExtraidea>;

                newGroup.RepeatTag = GroupValue.GetGroupRepeatTag(newGroup.Planuuid, newGroup.GroupName);
                BGroup.Insert(aDKeyTarget, newGroup, null);
                // All three copy calls need the new group to exist in the target. The extra-idea
                // call takes the plan id and uuid from the group, and these equal aPlanID and
                // aPlanuuid set above.
                KeyWordCopy(aDKeySource, aDKeyTarget, keywordCopyItems, aPlanID, aPlanuuid, newGroup.GroupID, newGroup.Groupuuid);
                IdeaCopy(aDKeySource, aDKeyTarget, ideasCopyItems, aPlanID, aPlanuuid, newGroup.GroupID, newGroup.Groupuuid);
                ExtraideaCopy(aDKeySource, aDKeyTarget, extraIdeasCopyItems, newGroup.CpcPlanId, newGroup.Planuuid, newGroup.GroupID, newGroup.Groupuuid);

                // When the key strings match, the three services copy their group-level style
                // groups from the old group uuid to the new one.
                if (aDKeySource.ToString() == aDKeyTarget.ToString())
                {
                    IoC.Get<IMaterialStyleBusiness>().MaterialStyleGrpCopy(aDKeySource, MaterialStyleGrpLevel.组级, oldGroup.Groupuuid, newGroup.Groupuuid);
                    IoC.Get<ICrownListMobileBusiness>().MaterialStyleGrpCopy(aDKeySource, MaterialStyleGrpLevel.组级, oldGroup.Groupuuid, newGroup.Groupuuid);
                    IoC.Get<ICrownCommonKeyMobileBusiness>().MaterialStyleGrpCopy(aDKeySource, MaterialStyleGrpLevel.组级, oldGroup.Groupuuid, newGroup.Groupuuid);
                }

                // The returned list holds the old groups' ids converted to long, one per input
                // group, in input order.
                groupIds.Add(Convert.ToInt64(oldGroup.GroupID));
            }
            return groupIds;
        }

        /// <summary>
        /// 获取组的统计数据
        /// </summary>
        public static ErrorCode GetGroupCount(DBKey key, MGroup oldGroup)
        {
            // Any same-named group found by BGroup.GetSameNameGroups yields 同步包含相同推广组名称; otherwise
            // the result is 无错误.
            if (BGroup.GetSameNameGroups(key, oldGroup).Count > 0)
            {
                return ErrorCode.同步包含相同推广组名称;
            }
            return ErrorCode.无错误;
        }

        #endregion 推广组剪贴

        #region 关键词剪贴

        /// <summary>
        /// 关键词剪切
        /// </summary>
        /// <param name="aDKeySource">源Key</param>
        /// <param name="aDKeyTarget">目标Key</param>
        /// <param name="aList">剪贴对象的集合</param>
        /// <param name="aPlanID">计划ID</param>
        /// <param name="aPlanuuid">计划UUID</param>
        /// <param name="aGroupID">组ID</param>
        /// <param name="aGroupuuid">组UUID</param>
        /// <returns></returns>
        public static bool KeyWordCut(DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MKeyWord> aList,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid)
        {
            // Two tracks are built. Locally added old keywords are deleted from the source. The
            // rest are re-tagged as moved, and their CpcIds drive the cleanup of the crown keyword
            // tables.
            var ls_ToDeldufus = new List<int>();
            var ls_ToCutdufus = new List<MKeyWord>();

            var ls_ToDelIds = new List<int>();
            var ls_ToCutKeywords = new List<MKeyWord>();
            var pasteList = new List<MKeyWord>();

            var setToDelGroup = new HashSet<string>();
            var setToDelKeywordCpcs = new HashSet<string>();
            var setToCutGroup = new HashSet<string>();
            var setToCutKeywordCpcs = new HashSet<string>();
            var setToDelKeywordRepeatTag = new HashSet<string>();

            var setToAddKeywordRepeatTag = new HashSet<string>();
            var setAddGroups = new HashSet<string>();
            var setToCutSuperAccountIds = new List<long>();
            MPlan hasPlan = new MPlan();
            string currPlanuuid = string.Empty;
            // newPlan and newGroup start as empty models. The target plan and group are loaded by
            // uuid unless the empty model already carries the requested uuid.
            MPlan newPlan = new MPlan();
            MGroup newGroup = new MGroup();
            if (newPlan.Planuuid != aPlanuuid)
            {
                newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            }
            if (newGroup.Groupuuid != aGroupuuid)
            {
                newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);
            }
            // If the target plan or group is missing, no keyword is processed, but the insert
            // below still runs with an empty pasteList.
            if (newPlan != null && newGroup != null)
            {
                foreach (var oldkeyword in aList)
                {
                    if (newPlan != null && newGroup != null)
                    {
                        // A keyword is cut only when its group uuid or plan uuid differs from the
                        // target's. Keywords already in the target group and plan are left as they
                        // are.
                        if (!aGroupuuid.Equals(oldkeyword.Groupuuid) || !aPlanuuid.Equals(oldkeyword.Planuuid))
                        {
                            var newKeyWord = KeywordValue.Clone(oldkeyword);
                            // 利用这个判断网页移动的价格是否有改变
                            currPlanuuid = newKeyWord.Planuuid;
                            newKeyWord.CpcPlanId = aPlanID;
                            newKeyWord.Planuuid = aPlanuuid;
                            newKeyWord.GroupID = aGroupID;
                            newKeyWord.Groupuuid = aGroupuuid;
                            newKeyWord.Status = StatusAll.待审核;

                            newKeyWord.Tag = OnlineType.本地新增;
                            // Desktop-to-mobile: VisitUrl is cleared while VisitUrlBackup keeps
                            // the old URL. With IsGroupPrice the price becomes the target group's
                            // MaxPrice; otherwise it is multiplied by the source plan's
                            // MobilePriceRate. Example: 1.5 with rate 1.2 becomes 1.8, and
                            // PriceBackup gets the same value.
                            if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Computer)
                            {
                                newKeyWord.VisitUrl = string.Empty;
                                newKeyWord.VisitUrlBackup = oldkeyword.VisitUrl;
                                newKeyWord.VisitUrlTag = C.未更改;
                                if (newKeyWord.IsGroupPrice)
                                {
                                    newKeyWord.Price = newGroup.MaxPrice;
                                }
                                else
                                {
                                    if (currPlanuuid != hasPlan.Planuuid)
                                    {
                                        hasPlan = BPlan.GetPlanByUuid(aDKeySource, currPlanuuid);
                                    }
                                    newKeyWord.Price = newKeyWord.Price * hasPlan.MobilePriceRate;
                                }
                                newKeyWord.PriceBackup = newKeyWord.Price;
                                newKeyWord.PriceTag = C.未更改;
                            }
                            // Validation runs first. Only a clean result, or the
                            // same-group-duplicate code, is then replaced by a fresh duplicate
                            // check against the target group.
                            newKeyWord.LocalState = KeywordValue.Validate(newKeyWord, BAccount.CurrentAccount.domains);
                            if (newKeyWord.LocalState == ErrorCode.无错误 || ErrorCode.同组已有相同关键词 == newKeyWord.LocalState)
                            {
                                newKeyWord.LocalState = GetKeyWordCount(aDKeyTarget, newKeyWord);
                            }
                            // 要删除的老关键词
                            // 标记关键词的状态
                            // 本地新增
                            if (oldkeyword.Tag == OnlineType.本地新增)
                            {
                                // Locally added: queued for deletion by KeyWorduuid. Its old
                                // repeat tag and group are recorded so that the target can be
                                // revalidated after the delete.
                                ls_ToDelIds.Add(oldkeyword.KeyWorduuid);
                                ls_ToCutKeywords.Add(oldkeyword);
                                setToDelKeywordCpcs.Add(oldkeyword.RepeatTag.ToString());
                                setToDelGroup.Add(oldkeyword.Groupuuid);
                            }
                            else
                            {
                                // Kept keywords are re-tagged later. Their CpcId is queued for the
                                // crown keyword tables, and the repeat tag the keyword will have
                                // in the target group is recorded, so old and new tags are both
                                // revalidated.
                                ls_ToDeldufus.Add(oldkeyword.KeyWorduuid);
                                ls_ToCutdufus.Add(oldkeyword);
                                setToCutSuperAccountIds.Add(oldkeyword.CpcId);
                                setToCutKeywordCpcs.Add(oldkeyword.RepeatTag.ToString());
                                setToCutGroup.Add(oldkeyword.Groupuuid);
                                setToDelKeywordRepeatTag.Add(KeywordValue.GetKeywordRepeatTag(newKeyWord.Groupuuid, newKeyWord.Cpc).ToString());
                            }
                            // The lock is taken on the collection returned by
                            // BKeyWord.BindingDataKey before the old uuid is removed from it.
                            var bindingDataKey = BKeyWord.BindingDataKey;
                            lock (bindingDataKey)
                            {
                                BKeyWord.BindingDataKey.Remove(oldkeyword.KeyWorduuid);
                            }
                            // A new target uuid and CpcId 0 make the pasted keyword a separate
                            // row. RepeatTag is recomputed from the target group uuid and Cpc.
                            newKeyWord.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDKeyTarget));
                            newKeyWord.CpcId = 0;
                            newKeyWord.RepeatTag = KeywordValue.GetKeywordRepeatTag(newKeyWord.Groupuuid, newKeyWord.Cpc);

                            pasteList.Add(newKeyWord);

                            setToAddKeywordRepeatTag.Add(newKeyWord.RepeatTag.ToString());
                            setAddGroups.Add(newKeyWord.Groupuuid);
                        }
                    }
                }
            }
            // Source-side deletions and state updates run before the insert. Each is followed by a
            // RepeatTag DataValidation in the target for the affected groups and tags.
            if (ls_ToDelIds.Count > 0)
            {
                BKeyWord.DeleteById(aDKeySource, ls_ToDelIds.ToArray());
                // 和被覆盖的关键词验证
                BKeyWord.DataValidation(aDKeyTarget, setToDelGroup.ToList().ToArray(), setToDelKeywordCpcs.ToList().ToArray(), null, new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            if (ls_ToDeldufus.Count > 0)
            {
                BKeyWord.UpdateStateByIDs(aDKeySource, ls_ToCutdufus, OnlineType.本地移动);
                BKeyWord.DataValidation(aDKeyTarget, setToCutGroup.ToList().ToArray(), setToCutKeywordCpcs.ToList().ToArray(), setToDelKeywordRepeatTag.ToList().ToArray(), new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            // For kept keywords, matching rows in the desktop and mobile crown keyword tables are
            // looked up by the old CpcIds. Rows tagged 本地删除 or 本地新增 are deleted by KeywordId. Rows
            // tagged 无修改 or 本地修改 become 本地移动, are dropped from their bindingDataKey and are
            // updated. Any other tag is left alone.
            if (setToCutSuperAccountIds.Count > 0)
            {
                var skds = BSuperCrownkeyword.GetKeywordByIDs(aDKeySource, setToCutSuperAccountIds);
                if (skds != null && skds.Count > 0)
                {
                    var ur_croslist = new List<MSuperCrownkeyword>();
                    var d_croslist = new List<long>();
                    foreach (var item in skds)
                    {
                        switch (item.Tag)
                        {
                            case OnlineType.本地删除:
                            case OnlineType.本地新增:
                                d_croslist.Add(item.KeywordId);
                                break;

                            case OnlineType.无修改:
                            case OnlineType.本地修改:
                                item.Tag = OnlineType.本地移动;
                                if (BSuperCrownkeyword.bindingDataKey != null)
                                    BSuperCrownkeyword.bindingDataKey.Remove(item.Keyworduuid);
                                ur_croslist.Add(item);
                                break;

                            default:
                                break;
                        }
                    }
                    BSuperCrownkeyword.Update(aDKeySource, ur_croslist);
                    BSuperCrownkeyword.DeleteByIds(aDKeySource, d_croslist.ToArray());
                }
                //mobile
                var mskds = BMobileSuperCrownkeyword.GetKeywordByIDs(aDKeySource, setToCutSuperAccountIds);
                if (mskds != null && mskds.Count > 0)
                {
                    var ur_mcroslist = new List<MSuperCrownkeyword>();
                    var d_mcroslist = new List<long>();
                    foreach (var item in mskds)
                    {
                        switch (item.Tag)
                        {
                            case OnlineType.本地删除:
                            case OnlineType.本地新增:
                                d_mcroslist.Add(item.KeywordId);
                                break;

                            case OnlineType.无修改:
                            case OnlineType.本地修改:
                                item.Tag = OnlineType.本地移动;
                                if (BMobileSuperCrownkeyword.bindingDataKey != null)
                                    BMobileSuperCrownkeyword.bindingDataKey.Remove(item.Keyworduuid);
                                ur_mcroslist.Add(item);
                                break;

                            default:
                                break;
                        }
                    }
                    BMobileSuperCrownkeyword.Update(aDKeySource, ur_mcroslist);
                    BMobileSuperCrownkeyword.DeleteByIds(aDKeySource, d_mcroslist.ToArray());
                }
            }
            // Only the insert and the final validation are inside the try. A failure returns
            // false, and the source deletions and updates made above remain in place.
            try
            {
                BKeyWord.Insert(aDKeyTarget, pasteList, null, true);
                BKeyWord.DataValidation(aDKeyTarget, setAddGroups.ToList().ToArray(), null, setToAddKeywordRepeatTag.ToList().ToArray(), new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关键词复制
        /// </summary>
        /// <param name="aDKeySource">源Key</param>
        /// <param name="aDKeyTarget">目标Key</param>
        /// <param name="aLsit">剪贴对象的集合</param>
        /// <param name="aPlanID">计划ID</param>
        /// <param name="aPlanuuid">计划UUID</param>
        /// <param name="aGroupID">组ID</param>
        /// <param name="aGroupuuid">组UUID</param>
        /// <returns></returns>
        public static bool KeyWordCopy(DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MKeyWord> aLsit,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid)
        {
            // Copy edits the passed keywords and then inserts aLsit itself. Source rows are
            // neither deleted nor re-tagged.
            var setAddGroup = new HashSet<string>();
            var setToAddKeywordRepeatTag = new HashSet<string>();

            MPlan hasPlan = new MPlan();
            string currPlanuuid = string.Empty;
            // The target plan and group are looked up directly. When either is missing, the
            // keywords are not re-parented, but the insert below still runs with aLsit.
            MPlan newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            MGroup newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);

            if (newPlan != null && newGroup != null)
            {
                foreach (var oldkeyword in aLsit)
                {
                    var newKeyWord = oldkeyword;
                    // 利用这个判断网页移动的价格是否有改变
                    currPlanuuid = newKeyWord.Planuuid;
                    newKeyWord.CpcPlanId = aPlanID;
                    newKeyWord.Planuuid = aPlanuuid;
                    newKeyWord.GroupID = aGroupID;
                    newKeyWord.Groupuuid = aGroupuuid;
                    newKeyWord.Tag = OnlineType.本地新增;
                    // A new target uuid, CpcId 0 and status 待审核 turn each item into a new keyword
                    // pending review in the target.
                    newKeyWord.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDKeyTarget));
                    newKeyWord.CpcId = 0;
                    // 改成待审核
                    newKeyWord.Status = StatusAll.待审核;
                    if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Computer)
                    {
                        newKeyWord.VisitUrl = string.Empty;
                        newKeyWord.VisitUrlBackup = newKeyWord.VisitUrl;
                        newKeyWord.VisitUrlTag = C.未更改;

                        // The price follows the same rule as in KeyWordCut: the target group's
                        // MaxPrice for group-priced keywords, otherwise the keyword price
                        // multiplied by the cached source plan's MobilePriceRate.
                        if (newKeyWord.IsGroupPrice)
                        {
                            newKeyWord.Price = newGroup.MaxPrice;
                        }
                        else
                        {
                            if (currPlanuuid != hasPlan.Planuuid)
                            {
                                hasPlan = BPlan.GetPlanByUuid(aDKeySource, currPlanuuid);
                            }
                            newKeyWord.Price = newKeyWord.Price * hasPlan.MobilePriceRate;
                        }
                        newKeyWord.PriceBackup = newKeyWord.Price;
                        newKeyWord.PriceTag = C.未更改;
                    }
                    // Validation runs first, and only a clean or same-group-duplicate result is
                    // replaced by the duplicate check against the target.
                    newKeyWord.LocalState = KeywordValue.Validate(newKeyWord, BAccount.CurrentAccount.domains);
                    if (newKeyWord.LocalState == ErrorCode.无错误 || ErrorCode.同组已有相同关键词 == newKeyWord.LocalState)
                    {
                        newKeyWord.LocalState = GetKeyWordCount(aDKeyTarget, newKeyWord);
                    }
                    // The repeat tag is computed after the target group uuid is set, so duplicates
                    // are judged within the target group.
                    newKeyWord.RepeatTag = KeywordValue.GetKeywordRepeatTag(newKeyWord.Groupuuid, newKeyWord.Cpc);

                    setToAddKeywordRepeatTag.Add(newKeyWord.RepeatTag.ToString());
                    setAddGroup.Add(newKeyWord.Groupuuid);
                }
            }

            // Returns false only when the insert or the validation throws.
            try
            {
                BKeyWord.Insert(aDKeyTarget, aLsit, null, true);
                BKeyWord.DataValidation(aDKeyTarget, setAddGroup.ToList().ToArray(), null, setToAddKeywordRepeatTag.ToList().ToArray(), new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 同组内是否已有相同关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="oldKey"></param>
        /// <returns></returns>
        public static ErrorCode GetKeyWordCount(DBKey key, MKeyWord oldKey)
        {
            // Delegates to BKeyWord.IsHaveSameKeyInOneGroup with the keyword's Cpc and group uuid.
            // True maps to 同组已有相同关键词, false to 无错误.
            if (BKeyWord.IsHaveSameKeyInOneGroup(key, oldKey.Cpc, oldKey.Groupuuid))
            {
                return ErrorCode.同组已有相同关键词;
            }
            return ErrorCode.无错误;
        }

        #endregion 关键词剪贴

        #region 创意粘贴

        /// <summary>
        /// 创意剪贴
        /// </summary>
        /// <param name="aDKeySource">数据源</param>
        /// <param name="aDKeyTarget">目标库</param>
        /// <param name="aLsit">源集合</param>
        /// <param name="aPlanID">粘贴计划ID</param>
        /// <param name="aPlanuuid">粘贴计划uuid</param>
        /// <param name="aGroupID">组ID</param>
        /// <param name="aGroupuuid">组uuid</param>
        /// <returns></returns>
        public static bool IdeaCut(
            DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MIdea> aLsit,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid)
        {
            // As with keywords, locally added old ideas are deleted from the source and the rest
            // are re-tagged as moved. Each path collects groups and repeat tags for DataValidation
            // in the target.
            var ls_ToDelIdeaIds = new List<string>();
            var ls_ToUpdateIdeas = new List<string>();

            var ls_ToDelIdeas = new List<MIdea>();
            var ls_ToAddIdeas = new List<MIdea>();
            var ls_ToCutIdeas = new List<MIdea>();

            var isHasAddIdea = false;
            var setDelGroup = new HashSet<string>();
            var setDelIdeaRepeatTag = new HashSet<string>();
            var setCutGroup = new HashSet<string>();
            var setCutIdeaRepeatTag = new HashSet<string>();
            var setCutIdeaNewRepeatTag = new HashSet<string>();

            var setAddIdeaGroup = new HashSet<string>();
            var setAddIdeaRepeatTag = new HashSet<string>();
            MPlan newPlan = new MPlan();
            MGroup newGroup = new MGroup();
            if (newPlan.Planuuid != aPlanuuid)
            {
                newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            }
            if (newGroup.Groupuuid != aGroupuuid)
            {
                newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);
            }
            if (newPlan != null && newGroup != null)
            {
                foreach (var oldIdea in aLsit)
                {
                    // The comparison uses numeric ids, not uuids as KeyWordCut does. A target id
                    // of 0 forces the cut. Example: with aGroupID 0, an idea whose GroupID and
                    // CpcPlanId both match is still cut.
                    if (!aGroupID.Equals(oldIdea.GroupID) || !aPlanID.Equals(oldIdea.CpcPlanId) || aGroupID == 0 || aPlanID == 0)
                    {
                        // Set once any idea is cut, so the final validation is skipped when
                        // nothing was added.
                        isHasAddIdea = true;

                        var newIdea = IdeaValue.Clone(oldIdea);
                        newIdea.CpcPlanId = aPlanID;
                        newIdea.Planuuid = aPlanuuid;
                        newIdea.GroupID = aGroupID;
                        newIdea.Groupuuid = aGroupuuid;
                        newIdea.Status = StatusAll.待审核;
                        newIdea.Tag = OnlineType.本地新增;
                        // Desktop-to-mobile: the mobile visit and show URLs are cleared while
                        // their backups keep the old values. Preference is reset to Empty with a
                        // matching backup, and all three tags become 未更改.
                        if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Computer)
                        {
                            // visiturl
                            newIdea.MobileVisitUrl = string.Empty;
                            newIdea.MobileVisitUrlBackup = oldIdea.MobileVisitUrl;
                            newIdea.MobileVisitUrlTag = C.未更改;
                            // Showurl
                            newIdea.MobileShowUrl = string.Empty;
                            newIdea.MobileShowUrlBackup = oldIdea.MobileShowUrl;
                            newIdea.MobileShowUrlTag = C.未更改;
                            // Preference
                            newIdea.Preference = IdeaPreferenceType.Empty;
                            newIdea.PreferenceBackup = newIdea.Preference;
                            newIdea.PreferenceTag = C.未更改;
                        }
                        if (oldIdea.Tag == OnlineType.本地新增)
                        {
                            ls_ToDelIdeaIds.Add(oldIdea.Ideauuid);
                            ls_ToDelIdeas.Add(oldIdea);
                            setDelIdeaRepeatTag.Add(oldIdea.RepeatTag.ToString());
                            setDelGroup.Add(oldIdea.Groupuuid);
                        }
                        else
                        {
                            ls_ToUpdateIdeas.Add(oldIdea.Ideauuid);
                            ls_ToCutIdeas.Add(oldIdea);
                            setCutIdeaRepeatTag.Add(oldIdea.RepeatTag.ToString());
                            // For kept ideas, the repeat tag the copy will have in the target
                            // group is recorded, so the old and new tags are both revalidated.
                            setCutIdeaNewRepeatTag.Add(IdeaValue.GetIdeaRepeatTag(newIdea.Groupuuid, newIdea.Title, newIdea.Description1, newIdea.Description2, newIdea.ShowUrl, newIdea.VisitUrl).ToString());
                            setCutGroup.Add(oldIdea.Groupuuid);
                        }
                        // New target uuid and IdeaID 0. RepeatTag is then derived from the target
                        // group uuid and the idea's title, descriptions and URLs before
                        // validation.
                        newIdea.Ideauuid = BIdea.NewUUID(aDKeyTarget);
                        newIdea.IdeaID = 0;

                        newIdea.RepeatTag = IdeaValue.GetIdeaRepeatTag(newIdea.Groupuuid, newIdea.Title, newIdea.Description1, newIdea.Description2, newIdea.ShowUrl, newIdea.VisitUrl);
                        newIdea.LocalState = IdeaValue.Validate(newIdea, BAccount.CurrentAccount.domains);
                        // The old idea uuid is removed from the shared BIdea.bindingDataKey while
                        // holding its lock.
                        lock (BIdea.bindingDataKey)
                        {
                            BIdea.bindingDataKey.Remove(oldIdea.Ideauuid);
                        }
                        ls_ToAddIdeas.Add(newIdea);
                        setAddIdeaRepeatTag.Add(newIdea.RepeatTag.ToString());
                        setAddIdeaGroup.Add(newIdea.Groupuuid);
                    }
                }
            }

            // 和被覆盖的创意验证
            if (ls_ToDelIdeaIds.Count > 0)
            {
                BIdea.DeleteById(aDKeySource, ls_ToDelIdeaIds.ToArray());
                BIdea.DataValidation(aDKeyTarget, setDelGroup.ToList().ToArray(),
                                        setDelIdeaRepeatTag.ToList().ToArray(),
                                        null,
                                        new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            if (ls_ToUpdateIdeas.Count > 0)
            {
                BIdea.UpdateStateByIDs(aDKeySource, ls_ToCutIdeas, OnlineType.本地移动);
                BIdea.DataValidation(aDKeyTarget, setCutGroup.ToList().ToArray(),
                                        setCutIdeaRepeatTag.ToList().ToArray(),
                                        setCutIdeaNewRepeatTag.ToList().ToArray(),
                                        new EValidationcolumn[] { EValidationcolumn.RepeatTag });
            }
            try
            {
                // The insert runs even when no idea was cut. An exception returns false after the
                // source-side deletions and updates above have already been applied.
                BIdea.Insert(aDKeyTarget, ls_ToAddIdeas, null, true);
                if (isHasAddIdea)
                {
                    BIdea.DataValidation(aDKeyTarget, setAddIdeaGroup.ToList().ToArray(),
                                        null,
                                        setAddIdeaRepeatTag.ToList().ToArray(),
                                        new EValidationcolumn[] { EValidationcolumn.RepeatTag });
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 创意的复制
        /// </summary>
        /// <param name="aDKeySource">数据源</param>
        /// <param name="aDKeyTarget">目标库</param>
        /// <param name="aLsit">源集合</param>
        /// <param name="aPlanID">粘贴计划ID</param>
        /// <param name="aPlanuuid">粘贴计划uuid</param>
        /// <param name="aGroupID">组ID</param>
        /// <param name="aGroupuuid">组uuid</param>
        /// <returns></returns>
        public static HashSet<string> IdeaCopy(
            DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MIdea> aLsit,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid,
            bool isNeedDataValidation = true)// 不需要数字验证 在导入数据的时候
        {
            // The input ideas are modified in place and inserted as they are. The returned set
            // holds each copied idea's new repeat tag as a string, and isNeedDataValidation false
            // skips the final DataValidation.
            var setGroup = new HashSet<string>();
            var setAddIdeaRepeatTag = new HashSet<string>();

            MPlan newPlan = new MPlan();
            MGroup newGroup = new MGroup();
            if (newPlan.Planuuid != aPlanuuid)
            {
                newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            }
            if (newGroup.Groupuuid != aGroupuuid)
            {
                newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);
            }
            if (newPlan != null && newGroup != null)
            {
                foreach (var oldIdea in aLsit)
                {
                    // Each list element is re-parented, given a new target uuid and IdeaID 0, and
                    // set to 待审核. These edits land on the caller's own objects, so afterwards the
                    // list holds the inserted rows.
                    oldIdea.CpcPlanId = aPlanID;
                    oldIdea.Planuuid = aPlanuuid;
                    oldIdea.GroupID = aGroupID;
                    oldIdea.Groupuuid = aGroupuuid;
                    oldIdea.Tag = OnlineType.本地新增;
                    // 按照粘贴的设计
                    // 新增创意
                    oldIdea.Ideauuid = BIdea.NewUUID(aDKeyTarget);
                    oldIdea.IdeaID = 0;
                    // 改成待审核
                    oldIdea.Status = StatusAll.待审核;
                    // Desktop-to-mobile: the mobile visit and show URLs and Preference are
                    // cleared, and their tags are set to 未更改.
                    if (aDKeyTarget.AdType == MelrorixAdTypes.Mobile && aDKeySource.AdType == MelrorixAdTypes.Computer)
                    {
                        // visiturl
                        oldIdea.MobileVisitUrl = string.Empty;
                        oldIdea.MobileVisitUrlBackup = oldIdea.MobileVisitUrl;
                        oldIdea.MobileVisitUrlTag = C.未更改;
                        // Showurl
                        oldIdea.MobileShowUrl = string.Empty;
                        oldIdea.MobileShowUrlBackup = oldIdea.MobileShowUrl;
                        oldIdea.MobileShowUrlTag = C.未更改;
                        // Preference
                        oldIdea.Preference = IdeaPreferenceType.Empty;
                        oldIdea.PreferenceBackup = oldIdea.Preference;
                        oldIdea.PreferenceTag = C.未更改;
                    }

                    // Validation runs before the repeat tag is computed here, the reverse of the
                    // order in IdeaCut.
                    oldIdea.LocalState = IdeaValue.Validate(oldIdea, BAccount.CurrentAccount.domains);
                    oldIdea.RepeatTag = IdeaValue.GetIdeaRepeatTag(oldIdea.Groupuuid, oldIdea.Title, oldIdea.Description1, oldIdea.Description2, oldIdea.ShowUrl, oldIdea.VisitUrl);

                    setAddIdeaRepeatTag.Add(oldIdea.RepeatTag.ToString());
                    setGroup.Add(oldIdea.Groupuuid);
                }
            }
            try
            {
                BIdea.Insert(aDKeyTarget, aLsit, null, true);
                if (isNeedDataValidation)
                {
                    BIdea.DataValidation(aDKeyTarget, setGroup.ToList().ToArray(),
                                                       null,
                                                        setAddIdeaRepeatTag.ToList().ToArray(),
                                                        new EValidationcolumn[] { EValidationcolumn.RepeatTag });
                }
            }
            catch (Exception ex)
            {
                // Errors are logged instead of returned, so the repeat-tag set comes back even
                // when the insert failed.
                MyLog.DalSqlite.Print.Error("粘贴创意时出错", ex);
            }
            return setAddIdeaRepeatTag;
        }

        /// <summary>
        /// 大图创意的复制
        /// </summary>
        public static bool BigImageCopy(DBKey aDKeySource, DBKey aDKeyTarget, List<BigImageEntity> bigImageEntities, IEnumerable<BinderModel> binders = null)
        {
            // All entities are prepared first and then validated again before each insert. A null
            // MaterialStyleGrpList on any item returns false before anything is inserted.
            var bigImageEntitiesNew = new List<BigImageEntity>();
            var setAddIdeaRepeatTag = new HashSet<string>();
            foreach (var item in bigImageEntities)
            {
                var itemNew = new BigImageEntity();
                itemNew = item;
                // An empty UUID, the current AccountID, tag 本地新增, device 移动设备, material type 大图创意,
                // the current time for creation and update, and status 待审核 prepare the entry as
                // new for the current account.
                itemNew.UUID = string.Empty;
                itemNew.AccountId = BAccount.CurrentAccount.AccountID;
                itemNew.Tag = OnlineType.本地新增;
                itemNew.DeviceType = DeviceType.移动设备;
                itemNew.CreateTime = itemNew.UpdateTime = DateTime.Now;
                itemNew.MaterialType = MaterialType.大图创意;
                itemNew.Themes = item.Themes;
                itemNew.PicVisitUrl = item.PicVisitUrl;
                itemNew.Status = StatusAll.待审核;//复制默认为待审核

                // When BigPic is set, the file is copied into a folder under the local application
                // data directory with one subfolder per current AccountID and the original file
                // name, and BigPic is pointed at the copy, so the picture path belongs to the
                // current account.
                var pic_path = item.BigPic;
                if (!string.IsNullOrEmpty(pic_path))
                {
                    var dstPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\").ToString();
                    // current_account_id is related to the pic path. Otherwise, different from different account pic can't view
                    var picName = System.IO.Path.GetFileName(pic_path);
                    var dstFilePath = dstPath + @BAccount.CurrentAccount.AccountID.ToString() + @"\" + picName;
                    RENNOTIA.Common.MyPicUtils.CopyPicWithMobileEnabled(pic_path, dstFilePath);
                    itemNew.BigPic = dstFilePath;
                }
                if (item.MaterialStyleGrpList == null)
                {
                    return false;
                }
                // Style group UUIDs are cleared before GetMaterialStyleGrpList is called with the
                // optional binders.
                foreach (var itemMaterialStyleGrp in item.MaterialStyleGrpList)
                {
                    itemMaterialStyleGrp.UUID = string.Empty;
                }
                itemNew.GetMaterialStyleGrpList(binders);
                // The first validation passes false and is stored as LocalState. The loop below
                // validates again with true, stops at the first error and returns false, so
                // entries inserted before that error stay inserted.
                itemNew.LocalState = BigImageValue.Validate(item, BAccount.CurrentAccount.domains, false);
                setAddIdeaRepeatTag.Add(item.RepeatTag.ToString());
                bigImageEntitiesNew.Add(itemNew);
            }
            try
            {
                foreach (var item in bigImageEntitiesNew)
                {
                    var errorCode = BigImageValue.Validate(item, BAccount.CurrentAccount.domains, true);
                    if (errorCode != ErrorCode.无错误)
                    {
                        ErrorCodeMessage.GetMessage(errorCode);
                        return false;
                    }
                    // Inserts go to the target key.
                    IoC.Get<IBigImageBusiness>().Insert(aDKeyTarget, item);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion 推广创意粘贴
        #region 附加创意剪贴
        public static bool ExtraideaCut(
            DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MExtraidea> pasteList,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid
            )
        {
            // Extra ideas follow the same cut scheme as ideas: locally added sources are deleted
            // and the others are re-tagged 本地移动. The copies get a new uuid, cleared subchain and
            // picture uuids, and 待审核 for subchain and picture status.
            var ls_ToDelIdeaUuids = new List<string>();
            var ls_ToUpdateUuids = new List<string>();

            var pastePlanIides = new List<MExtraidea>();
            var pasteAddPlanIides = new List<MExtraidea>();
            var ls_ToCutIdeas = new List<MExtraidea>();

            var isHasAddExtraidea = false;
            var setAddGroup = new HashSet<string>();

            MPlan newPlan = new MPlan();
            MGroup newGroup = new MGroup();
            if (newPlan.Planuuid != aPlanuuid)
            {
                newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            }
            if (newGroup.Groupuuid != aGroupuuid)
            {
                newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);
            }
            if (newPlan != null && newGroup != null)
            {
                foreach (var oldEra in pasteList)
                {
                    if (aGroupID != oldEra.GroupId || aPlanID != oldEra.CpcPlanId || aGroupID == 0 || aPlanID == 0)// aGroupID == 0 || aPlanID == 0只在创建计划时满足
                    {
                        isHasAddExtraidea = true;
                        // The copy is built into a fresh MExtraidea through
                        // ExtraideaValue.CopyPropertiesRecursive and then re-parented to the
                        // target plan and group.
                        var newIdea = new MExtraidea();
                        ExtraideaValue.CopyPropertiesRecursive(oldEra, newIdea);

                        newIdea.CpcPlanId = aPlanID;
                        newIdea.Planuuid = aPlanuuid;
                        newIdea.GroupId = aGroupID;
                        newIdea.Groupuuid = aGroupuuid;
                        newIdea.SubchainStatus = StatusAll.待审核;
                        newIdea.PicStatus = StatusAll.待审核;

                        // 新增以上设置
                        newIdea.Tag = OnlineType.本地新增;
                        if (oldEra.Tag == OnlineType.本地新增)
                        {
                            ls_ToDelIdeaUuids.Add(oldEra.Extraideauuid);
                            pastePlanIides.Add(oldEra);
                        }
                        else
                        {
                            ls_ToUpdateUuids.Add(oldEra.Extraideauuid);
                            ls_ToCutIdeas.Add(oldEra);
                        }
                        // The delete and update calls sit inside the loop and use the lists
                        // accumulated so far, so an earlier item is passed again on every later
                        // pass.
                        if (ls_ToDelIdeaUuids.Count > 0)
                        {
                            BExtraidea.DeleteById(aDKeySource, ls_ToDelIdeaUuids.ToArray());
                        }
                        if (ls_ToUpdateUuids.Count > 0)
                        {
                            BExtraidea.UpdateStateByIDs(aDKeySource, ls_ToCutIdeas, OnlineType.本地移动);
                        }

                        newIdea.Extraideauuid = BExtraidea.NewUUID(aDKeyTarget);
                        // Subchains lose their uuid, point at the new extra idea uuid, and have
                        // their Url passed through MyTools.AddHttpHeader.
                        foreach (var subschainModel in newIdea.SubchainList)
                        {
                            subschainModel.Subchainuuid = null;
                            subschainModel.Extraideauuid = newIdea.Extraideauuid;
                            subschainModel.Url = MyTools.AddHttpHeader(subschainModel.Url);
                        }

                        // Only the first picture is handled. Extra ideas without a picture skip
                        // this part.
                        if (newIdea.PicList != null && newIdea.PicList.Count > 0)
                        {
                            newIdea.PicList[0].PicUrl = MyTools.AddHttpHeader(newIdea.PicList[0].PicUrl);
                            newIdea.PicList[0].Picuuid = null;
                            // 移动图片---本地应用文件夹 -- 图片未修改
                            if (aDKeyTarget.Key != aDKeySource.Key)//图片复制
                            {
                                // Picture files are copied only between different keys. Example:
                                // Pic "x/a.png" gives start 1, so the new local path is built from
                                // "a.png"; the old path is the local path of the full Pic with the
                                // target key replaced by the source key. With no slash, start is
                                // -1 and the whole string is used.
                                int start = oldEra.PicList[0].Pic.IndexOf('/');
                                string newPic = BAccount.GetLocalPath(oldEra.PicList[0].Pic.Substring(start + 1, oldEra.PicList[0].Pic.Length - start - 1));
                                string oldPic = BAccount.GetLocalPath(oldEra.PicList[0].Pic).Replace(aDKeyTarget.Key, aDKeySource.Key);

                                // The file is copied only when the destination is missing.
                                // Otherwise Pic keeps the value carried over from the old item.
                                if (!File.Exists(newPic))
                                    newIdea.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(oldPic, newPic, oldEra.DeviceType == (int)DeviceType.移动设备);
                            }
                            newIdea.PicList[0].Extraideauuid = newIdea.Extraideauuid;
                        }
                        // ExtraideaId 0 marks the row as new before validation against the current
                        // account's domains.
                        newIdea.ExtraideaId = 0;
                        newIdea.LocalState = ExtraideaValue.Validate(newIdea, BAccount.CurrentAccount.domains);
                        lock (BExtraidea.bindingDataKey)
                        {
                            // The old extra-idea uuid is removed from BExtraidea.bindingDataKey
                            // under its lock.
                            BExtraidea.bindingDataKey.Remove(oldEra.Extraideauuid);
                        }
                        pasteAddPlanIides.Add(newIdea);
                        setAddGroup.Add(newIdea.Groupuuid);
                    }
                }
            }
            try
            {
                // A failure in the insert or the validation is logged and returns false. Deletions
                // and updates already issued in the loop remain.
                BExtraidea.Insert(aDKeyTarget, pasteAddPlanIides);

                if (isHasAddExtraidea)
                {
                    // Validation covers both device types for every group that received a copy.
                    BExtraidea.DataValidation(aDKeyTarget, setAddGroup.ToList().ToArray(), new DeviceType[] { DeviceType.电脑, DeviceType.移动设备 });
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("附加创意复制中", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 附加创意复制
        /// </summary>
        /// <param name="aDKeySource">数据源</param>
        /// <param name="aDKeyTarget">目标库</param>
        /// <param name="aLsit">源集合</param>
        /// <param name="aPlanID">粘贴计划ID</param>
        /// <param name="aPlanuuid">粘贴计划uuid</param>
        /// <param name="aGroupID">组ID</param>
        /// <param name="aGroupuuid">组uuid</param>
        /// <returns></returns>
        public static bool ExtraideaCopy(DBKey aDKeySource,
            DBKey aDKeyTarget,
            List<MExtraidea> aLsit,
            long aPlanID,
            string aPlanuuid,
            long aGroupID,
            string aGroupuuid)
        {
            // Items are edited in place and aLsit itself is inserted. Every item needs a non-null
            // SubchainList and at least one picture, because PicList[0] is read without a check.
            MPlan newPlan = new MPlan();
            MGroup newGroup = new MGroup();
            bool isHasAddExtraidea = false;
            var setGroup = new HashSet<string>();
            if (newPlan.Planuuid != aPlanuuid)
            {
                newPlan = BPlan.GetPlanByUuid(aDKeyTarget, aPlanuuid);
            }
            if (newGroup.Groupuuid != aGroupuuid)
            {
                newGroup = BGroup.GetGroupByUuid(aDKeyTarget, aGroupuuid);
            }
            if (newPlan != null && newGroup != null)
            {
                // Set as soon as the target plan and group exist, even for an empty list, so
                // validation then runs.
                isHasAddExtraidea = true;
                foreach (var oldIdea in aLsit)
                {
                    // 按照粘贴的设计
                    // 新增创意
                    oldIdea.Extraideauuid = BExtraidea.NewUUID(aDKeyTarget);
                    foreach (var subschainModel in oldIdea.SubchainList)
                    {
                        subschainModel.Subchainuuid = null;
                        subschainModel.Extraideauuid = oldIdea.Extraideauuid;
                        subschainModel.SubchainId = 0;
                        subschainModel.Url = MyTools.AddHttpHeader(subschainModel.Url);
                    }
                    oldIdea.PicList[0].Picuuid = null;
                    // 移动图片---本地应用文件夹 -- 图片未修改
                    if (aDKeyTarget.Key != aDKeySource.Key)//图片复制
                    {
                        // Between different keys, the first picture file is copied using the same
                        // path derivation as ExtraideaCut, without first checking whether the
                        // destination exists.
                        int start = oldIdea.PicList[0].Pic.IndexOf('/');
                        string newPic = BAccount.GetLocalPath(oldIdea.PicList[0].Pic.Substring(start + 1, oldIdea.PicList[0].Pic.Length - start - 1));
                        string oldPic = BAccount.GetLocalPath(oldIdea.PicList[0].Pic).Replace(aDKeyTarget.Key, aDKeySource.Key);
                        oldIdea.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(oldPic, newPic, oldIdea.DeviceType == (int)DeviceType.移动设备);
                    }
                    // The first picture is linked to the new extra idea uuid, and its PicUrl is
                    // passed through MyTools.AddHttpHeader.
                    oldIdea.PicList[0].Extraideauuid = oldIdea.Extraideauuid;
                    oldIdea.PicList[0].PicUrl = MyTools.AddHttpHeader(oldIdea.PicList[0].PicUrl);

                    oldIdea.CpcPlanId = aPlanID;
                    oldIdea.Planuuid = aPlanuuid;
                    // 新增以上设置
                    oldIdea.Tag = OnlineType.本地新增;
                    oldIdea.ExtraideaId = 0;
                    oldIdea.GroupId = aGroupID;
                    oldIdea.Groupuuid = aGroupuuid;
                    oldIdea.SubchainStatus = StatusAll.待审核;
                    oldIdea.PicStatus = StatusAll.待审核;
                    // Validation runs after re-parenting, so domain checks see the final plan and
                    // group assignment.
                    oldIdea.LocalState = ExtraideaValue.Validate(oldIdea, BAccount.CurrentAccount.domains);

                    setGroup.Add(oldIdea.Groupuuid);
                }
            }
            try
            {
                BExtraidea.Insert(aDKeyTarget, aLsit);
                if (isHasAddExtraidea)
                {
                    BExtraidea.DataValidation(aDKeyTarget, setGroup.ToList().ToArray(), new DeviceType[] { DeviceType.电脑, DeviceType.移动设备 });
                }
            }
            catch (Exception)
            {
                // Returns false only when the insert or the validation throws; the exception is
                // not logged here.
                return false;
            }
            return true;
        }

        #endregion 附加创意剪贴


        #region 导入数据库

        public static List<string> CopyDb(DBKey keySrc, DBKey keyDst)
        {
            // Imports every plan, group, idea and keyword from keySrc into keyDst, plus extra
            // ideas for non-mobile targets whose current user's account passes the
            // extraidea_industry_sample check. Returns the new plan uuids.
            bool isMobile = keyDst.AdType == MelrorixAdTypes.Mobile;

            // The srcMax values are read from keyDst and the dstMax values from keySrc. The keyDst
            // maxima are the offsets added to source uuids, which must be integer strings.
            // Example: source plan uuid "5" with a keyDst maximum of 120 becomes "125".
            int srcMaxPlanuuid = BPlan.GetCurMaxUUID(keyDst);
            int srcMaxGroupuuid = BGroup.GetCurMaxUUID(keyDst);
            int dstMaxPlanUuid = BPlan.GetCurMaxUUID(keySrc);
            int dstMaxGroupUuid = BGroup.GetCurMaxUUID(keySrc);

            var plans = BPlan.GetListAll(keySrc);
            var planUuids = new List<string>();
            if (plans != null)
            {
                foreach (var item in plans)
                {
                    // Each plan is reassigned to the current account and given CpcPlanId 0, the
                    // current time and tag 本地新增 before validation.
                    item.Accountuuid = BAccount.CurrentAccount.Accountuuid;
                    item.AccountID = BAccount.CurrentAccount.AccountID;
                    item.Planuuid = (System.Convert.ToInt32(item.Planuuid) + srcMaxPlanuuid).ToString();//生成新的planuuid
                    item.CreateTime = DateTime.Now;
                    item.CpcPlanId = 0;
                    if (isMobile)
                    {
                        // Mobile targets get a fixed MobilePriceRate of 1.3, with a matching
                        // backup and tag 未更改.
                        item.MobilePriceRate = 1.3;
                        item.MobilePriceRateBackUp = 1.3;
                        item.MobilePriceRateTag = C.未更改;
                    }
                    item.Tag = OnlineType.本地新增;
                    item.UpdateTime = DateTime.Now;
                    item.RepeatTag = PlanValue.GetPlanRepeatTag(item.CpcPlanName);
                    // Only a plan that passes PlanValue.Validate is then checked for a same-name
                    // plan in keyDst.
                    item.LocalState = PlanValue.Validate(item);
                    if (item.LocalState == ErrorCode.无错误)
                    {
                        // 包含同名为错误
                        item.LocalState = BPlan.GetSameNamePlans(keyDst, item).Count > 0 ? ErrorCode.精确匹配计划名已存在 : ErrorCode.无错误;
                    }
                    planUuids.Add(item.Planuuid);
                }
                // The destination plan uuid pool is extended with dstMaxPlanUuid, the keySrc
                // maximum, before the batch insert.
                UUIDGenerator.ExtendUUIDPool(keyDst, UUIDGeneratorType.Plan, dstMaxPlanUuid);
                BPlan.Insert(keyDst, plans);
            }
            if (plans != null)
            {
                // The plan list is cleared after the insert; planUuids already holds the strings
                // needed for the result.
                plans.Clear();
            }
            var groups = BGroup.GetListAll(keySrc);
            if (groups != null)
            {
                foreach (var item in groups)
                {
                    // Groups shift their plan uuid by the same offset as the plans, so each group
                    // still points at its imported plan.
                    item.Planuuid = (System.Convert.ToInt32(item.Planuuid) + srcMaxPlanuuid).ToString();
                    item.CreateTime = DateTime.Now;
                    item.GroupID = 0;
                    item.Groupuuid = (System.Convert.ToInt32(item.Groupuuid) + srcMaxGroupuuid).ToString();//生成新的groupuuid
                    item.CpcPlanId = 0;
                    item.Tag = OnlineType.本地新增;
                    // Imported groups are set to 有效 and validated, but no same-name check is made
                    // for them.
                    item.Status = StatusAll.有效;
                    item.UpdateTime = DateTime.Now;
                    item.RepeatTag = GroupValue.GetGroupRepeatTag(item.Planuuid, item.GroupName);
                    item.LocalState = GroupValue.Validate(item);
                }
                // The group uuid pool is extended with dstMaxGroupUuid, the keySrc maximum, before
                // the group batch insert.
                UUIDGenerator.ExtendUUIDPool(keyDst, UUIDGeneratorType.Group, dstMaxGroupUuid);
                BGroup.Insert(keyDst, groups);
            }

            // Ideas and keywords receive the same plan and group offsets. Both helpers catch their
            // own exceptions and return -1, whereas importExtraIdea lets exceptions propagate.
            importIdeas(keySrc, keyDst, srcMaxPlanuuid, srcMaxGroupuuid);
            importKeywords(keySrc, keyDst, srcMaxPlanuuid, srcMaxGroupuuid);

            if (!isMobile && BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
                importExtraIdea(keySrc, keyDst, srcMaxPlanuuid, srcMaxGroupuuid);

            return planUuids;
        }

        /// <summary>
        /// Delegates to ManagerConnection.Close for the key and returns its result.
        /// </summary>
        public static bool CloseConnection(DBKey dBKey)
        {
            // 关闭连接
            return ManagerConnection.Close(dBKey);
        }

        public static int importIdeas(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            try
            {
                // Reads all idea uuids and processes them in pages of 1000. With 2500 ideas the
                // loop runs for i = 0, 1 and 2 and takes 1000, 1000 and 500; with exactly 2000 the
                // third page is empty and the count so far is returned.
                int ideaCount = 0;
                // Accounts that pass the normal_idea_sample check keep Preference on desktop; in
                // every other case Preference is reset to Empty.
                var isNotFree = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");
                var ideas = BIdea.GetAllIdeauuids(keySrc);
                for (int i = 0; i <= ideas.Count / 1000; i++)
                {
                    //分页查询
                    var ideauuids = ideas.Select(r => r.Ideauuid).ToList().Skip(i * 1000).Take(1000).ToList();
                    if (ideauuids == null || ideauuids.Count == 0)
                    {
                        return ideaCount;
                    }
                    List<MIdea> ethydf = BIdea.GetIdeaByIDs(keySrc, ideauuids);
                    if (ideas != null)
                    {
                        foreach (var item in ethydf)
                        {
                            // The check uses BAccount.CurrentAdType, not the ad type of keyDst.
                            if (BAccount.CurrentAdType == MelrorixAdTypes.Mobile)
                            {
                                item.MobileVisitUrl = string.Empty;
                                item.MobileVisitUrlBackup = string.Empty;
                                item.MobileVisitUrlTag = C.未更改;

                                item.MobileShowUrl = string.Empty;
                                item.MobileShowUrlBackup = string.Empty;
                                item.MobileShowUrlTag = C.未更改;

                                item.Preference = IdeaPreferenceType.Empty;
                            }

                            // Plan and group uuids use the offsets passed by CopyDb, matching the
                            // shifted plans and groups.
                            item.Planuuid = (System.Convert.ToInt32(item.Planuuid) + maxDstOrigPlanuuid).ToString();
                            item.Groupuuid = (System.Convert.ToInt32(item.Groupuuid) + maxDstOrigGroupuuid).ToString();

                            // A new destination uuid and zeroed ids make each idea a new 本地新增 row.
                            item.Ideauuid = BIdea.NewUUID(keyDst);
                            item.GroupID = 0;
                            item.CpcPlanId = 0;
                            item.CreateTime = DateTime.Now;
                            item.IdeaID = 0;
                            item.Tag = OnlineType.本地新增;
                            item.UpdateTime = DateTime.Now;
                            item.LocalState = ErrorCode.无错误;//因为ErrorCodeMessage.GetMessage会对这个进行判断，所以 需要在这之前进行赋值
                            item.Preference = isNotFree && BAccount.CurrentAdType == MelrorixAdTypes.Computer ? item.Preference : IdeaPreferenceType.Empty;
                            item.PreferenceBackup = item.Preference;
                            item.RepeatTag = IdeaValue.GetIdeaRepeatTag(item.Groupuuid, item.Title,
                                                item.Description1, item.Description2, item.ShowUrl, item.VisitUrl);
                            item.LocalState = IdeaValue.Validate(item, BAccount.CurrentAccount.domains);
                        }
                        // ideaCount sums the page sizes processed. Any exception is logged and -1
                        // is returned, and pages inserted before the failure are kept.
                        ideaCount = ideaCount + ethydf.Count;
                    }
                    BIdea.Insert(keyDst, ethydf, null, true);
                }
                return ideaCount;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("导入创意时出错", ex);
                return -1;
            }
        }

        public static int importKeywords(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            // Uses the same paging scheme as importIdeas with pages of 100000 keyword uuids.
            // Exceptions are logged and yield -1.
            int keyCount = 0;
            try
            {
                var isMobile = BAccount.CurrentAdType == MelrorixAdTypes.Mobile;
                var isAppInvokeUrlForbidden = BAccount.IsSmallAccountOrFullAccount("input_app_url_sample");

                var alist = BKeyWord.GetALlkeywordUUids(keySrc);
                if (alist != null)
                {
                    for (int i = 0; i <= alist.Count / 100000; i++)
                    {
                        var keyuuids = alist.Select(r => r.KeyWorduuid).ToList().Skip(i * 100000).Take(100000).ToList();
                        if (keyuuids == null || keyuuids.Count == 0)
                        {
                            return keyCount;
                        }
                        List<MKeyWord> klist = BKeyWord.GetKeywordByIDs(keySrc, keyuuids);
                        foreach (var item in klist)
                        {
                            // Mobile targets drop VisitUrl. App invoke URL and package are cleared
                            // unless the target is mobile and the input_app_url_sample check
                            // passed. Example: a desktop target always clears them, and a mobile
                            // target with the check false clears them as well.
                            if (isMobile)
                            {
                                item.VisitUrl = string.Empty;
                                item.VisitUrlBackup = string.Empty;
                                item.VisitUrlTag = C.未更改;
                            }
                            if (!isMobile || !isAppInvokeUrlForbidden)
                            {
                                item.AppInvokeUrl = string.Empty;
                                item.AppInvokeUrlBackup = string.Empty;
                                item.AppInvokeUrlTag = C.未更改;
                                item.AppPackage = string.Empty;
                                item.AppPackageBackup = string.Empty;
                                item.AppPackageTag = C.未更改;
                            }

                            item.Planuuid = (System.Convert.ToInt32(item.Planuuid) + maxDstOrigPlanuuid).ToString();
                            item.Groupuuid = (System.Convert.ToInt32(item.Groupuuid) + maxDstOrigGroupuuid).ToString();

                            // Each keyword gets a new destination uuid, zeroed ids and quality
                            // scores, IsShow 1 and tag 本地新增 before its repeat tag and validation
                            // are computed in its shifted group.
                            item.KeyWorduuid = Convert.ToInt32(BKeyWord.NewUuid(keyDst));
                            item.GroupID = 0;
                            item.CpcPlanId = 0;
                            item.CreateTime = DateTime.Now;
                            item.CpcId = 0;
                            item.CpcQuality = 0;
                            item.CpcMobileQuality = 0;
                            item.IsShow = 1;
                            item.Tag = OnlineType.本地新增;
                            item.LocalState = ErrorCode.无错误;//因为ErrorCodeMessage.GetMessage会对这个进行判断，所以 需要在这之前进行赋值
                            item.RepeatTag = KeywordValue.GetKeywordRepeatTag(item.Groupuuid, item.Cpc);
                            item.LocalState = KeywordValue.Validate(item, BAccount.CurrentAccount.domains);
                        }
                        BKeyWord.Insert(keyDst, klist, null, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("导入关键词时出错", ex);
                return -1;
            }
            return keyCount;
        }

        //若为非试用账户，则全量导入附加创意
        public static void importExtraIdea(DBKey keySrc, DBKey keyDst, int maxDstOrigPlanuuid, int maxDstOrigGroupuuid)
        {
            // Has no try/catch, so a failure propagates to CopyDb's caller after earlier batches
            // have been inserted.
            List<string> extrauuids = BExtraidea.GetAllExtrauuids(keySrc).Select(r => r.Extraideauuid).ToList<string>();

            //分次复制，应对源数据库大波附加创意的情况,防止因为附加创意过大，导致查询过慢
            //目前采取的策略是每一批次查询1000，数量可变
            var count = extrauuids.Count / 1000;
            // Batches of 1000. Example: 1500 uuids give count 1 and two passes, of 1000 and 500.
            for (int i = 0; i <= count; i++)
            {
                var extrauuidslist = extrauuids.Skip(i * 1000).Take(1000).ToList();

                List<MExtraidea> extrass = BExtraidea.GetExtraideaByIDs(keySrc, extrauuidslist);
                if (extrass != null && extrass.Count != 0)
                {
                    // The destination's current maximum extra-idea uuid is read again for each
                    // non-empty batch and added to each source uuid.
                    int maxDstOrigExtraideauuid = BExtraidea.GetCurMaxUUID(keyDst);

                    foreach (MExtraidea extra in extrass)
                    {
                        extra.Extraideauuid = (System.Convert.ToInt32(extra.Extraideauuid) + maxDstOrigExtraideauuid).ToString();
                        extra.Planuuid = (System.Convert.ToInt32(extra.Planuuid) + maxDstOrigPlanuuid).ToString();
                        extra.Groupuuid = (System.Convert.ToInt32(extra.Groupuuid) + maxDstOrigGroupuuid).ToString();
                        extra.CpcPlanId = 0;
                        extra.GroupId = 0;
                        extra.ExtraideaId = 0;
                        extra.CreateTime = DateTime.Now;
                        extra.UpdateTime = DateTime.Now;
                        extra.Tag = OnlineType.本地新增;
                        // Subchains and pictures are re-linked to the shifted extra-idea uuid,
                        // given new GUIDs and zeroed ids. Null or empty lists are skipped.
                        if (extra.SubchainList != null && extra.SubchainList.Count > 0)
                        {
                            foreach (MExtraideaSubchain subchain in extra.SubchainList)
                            {
                                subchain.Extraideauuid = extra.Extraideauuid;
                                subchain.Subchainuuid = MyTools.NewGuid();
                                subchain.SubchainId = 0;
                            }
                        }
                        if (extra.PicList != null && extra.PicList.Count > 0)
                        {
                            foreach (MExtraideaPic pic in extra.PicList)
                            {
                                pic.Extraideauuid = extra.Extraideauuid;
                                pic.Picuuid = MyTools.NewGuid();
                                pic.PicId = 0;
                            }
                        }
                        extra.LocalState = ExtraideaValue.Validate(extra, BAccount.CurrentAccount.domains);
                    }
                    BExtraidea.Insert(keyDst, extrass, null);
                }
            }
        }

        public static bool ClearUUIDPool(RENNOTIA.Model.DBKey dbKey)
        {
            // Deletes the database for the key, then clears the UUID pool for every
            // UUIDGeneratorType value regardless of the delete result, and returns that result.
            var res = ManagerConnection.DeleteDataBase(dbKey);
            foreach (var item in Enum.GetValues(typeof(RENNOTIA.Model.MelrorixEnum.UUIDGeneratorType)))
            {
                UUIDGenerator.ClearUUIDPool(dbKey, (RENNOTIA.Model.MelrorixEnum.UUIDGeneratorType)item);
            }
            return res;
        }

        #endregion

        #region 客户端url验证

        public static bool ValidDomainUrls(string visiturl, bool withExt = true)
        {
            // Uses the current account's domains as the allowed list.
            var currentDomains = BAccount.CurrentAccount.domains;
            return ValidDomainUrls(visiturl, currentDomains, withExt);
        }

        /// <summary>
        /// Returns true when the url matches at least one allowed domain. It also returns true when
        /// the domain list is null or the url is null or empty. When withExt is false only the
        /// account's domains are matched.
        /// </summary>
        public static bool ValidDomainUrls(string visiturl, string[] domainUrls, bool withExt = true)
        {
            // A null domain list means no restriction, so the result is true.
            if (domainUrls == null)
            {
                return true;
            }
            //增加扩展域名
            var matchDomainsLst = new List<string>();
            matchDomainsLst.AddRange(domainUrls);
            // withExt adds two fixed extension domains to the list being matched.
            if (withExt)
            {
                matchDomainsLst.Add("xiangrikuijianzhan.com");
                matchDomainsLst.Add("consulter-visitor.p4p.melrorix.com");
            }

            // Also returns true when visiturl is null or empty, or the list is empty. Otherwise at
            // least one domain must pass MyTools.ValidateDomain; a URL that matches none leaves
            // validCount at 0 and returns false.
            if (matchDomainsLst.Any() && !string.IsNullOrEmpty(visiturl))
            {
                int validCount = 0;
                foreach (string validDomain in matchDomainsLst)
                {
                    if (MyTools.ValidateDomain(validDomain, visiturl))
                    {
                        validCount++; //已授权访问url
                    }
                }
                if (validCount == 0)
                {
                    return false;//未授权访问url
                }
            }
            return true;
        }

        public static string[] GetExtDomainUrls(string[] domainUrls, bool withExt = true)
        {
            //增加扩展域名
            var matchDomainsLst = new List<string>();
            // Unlike ValidDomainUrls, null input is treated as empty. Null with withExt false
            // gives an empty array, and with withExt true it gives only the two extension domains.
            if (domainUrls != null)
            {
                matchDomainsLst.AddRange(domainUrls);
            }
            if (withExt)
            {
                matchDomainsLst.Add("xiangrikuijianzhan.com");
                matchDomainsLst.Add("consulter-visitor.p4p.melrorix.com");
            }
            return matchDomainsLst.ToArray();
        }

        #endregion
    }
}
