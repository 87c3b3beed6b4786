/*
 * Settles local campaign entities after an upload so that their stored values and their Backup
 * copies agree again. This covers plans, groups, keywords, ideas, extra ideas, input styles and
 * bindings, crown components, super crown ideas and keywords, subchains and material styles. Each
 * public method mutates the entities it is given in place: it sets the row Tag (None, or Modify
 * for the two Cpc keyword methods) and marks each column tag Backup. A flag such as isAdd,
 * ifShadow or HasShadow decides per method whether current values are copied into backups or
 * restored from them. The list is then written through a business interface resolved from
 * Caliburn.Micro's IoC container, picked by device type where PC and mobile stores both exist. The
 * methods share no state, and some also recompute repeat tags, push server IDs or send negated
 * per-group counts to UpdateTagCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using System.Linq.Expressions;
using Caliburn.Micro;
using RENNOTIA.Bll;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Holds only static members; each public method takes a DBKey and the uploaded entity list,
    /// changes those entities in place and then persists them, so the caller's own objects carry
    /// the new Tag and backup values after the call.
    /// </summary>
    public class MyUploadService
    {
        private static object diclock = new object();
        private static object mylocker = new object();
        private static object SuperCrownLocker = new object();

        #region ret


        #region upload plan

        /// <summary>
        /// Marks one plan as in sync: every editable column is copied into its Backup field without
        /// comparing it to the old backup, each column tag becomes Backup and Tag becomes None. The
        /// plan is then saved with Update, and only when isAdd is true does UpdatePlanID run
        /// afterwards, so an existing plan's stored ID is left as it was.
        /// </summary>
        public static void UploadPlan(DBKey dbkey, PlanEntity _plan, bool isAdd)
        {
            _plan.Tag = MelrorixEnum.OnlineType.None;
            _plan.MobilePriceRateBackup = _plan.MobilePriceRate;
            _plan.MobilePriceRateTag = MelrorixEnum.ColumnState.Backup;
            _plan.BudgetBackup = _plan.Budget;
            _plan.BudgetTag = MelrorixEnum.ColumnState.Backup;
            _plan.CpcPlanNameBackup = _plan.CpcPlanName;
            _plan.CpcPlanNameTag = MelrorixEnum.ColumnState.Backup;
            _plan.ExactNegativeWordsBackup = _plan.ExactNegativeWords;
            _plan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Backup;
            _plan.ExcludeIpsBackup = _plan.ExcludeIps;
            _plan.ExcludeIpsTag = MelrorixEnum.ColumnState.Backup;
            _plan.JoinUnionBackup = _plan.JoinUnion;
            _plan.JoinUnionTag = MelrorixEnum.ColumnState.Backup;
            _plan.NegativeWordsBackup = _plan.NegativeWords;
            _plan.NegativeWordsTag = MelrorixEnum.ColumnState.Backup;
            _plan.PauseBackup = _plan.Pause;
            _plan.PauseTag = MelrorixEnum.ColumnState.Backup;
            _plan.RegionsBackup = _plan.Regions;
            _plan.RegionsTag = MelrorixEnum.ColumnState.Backup;
            _plan.ScheduleBackup = _plan.Schedule;
            _plan.ScheduleTag = MelrorixEnum.ColumnState.Backup;
            _plan.SchedulePriceFactorsBackup = _plan.SchedulePriceFactors;
            _plan.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.Backup;
            _plan.ShowProbBackup = _plan.ShowProb;
            _plan.ShowProbTag = MelrorixEnum.ColumnState.Backup;
            _plan.StoreBackup = _plan.Store;
            _plan.StoreTag = MelrorixEnum.ColumnState.Backup;

            // Recomputed from CpcPlanName just before the save so the stored RepeatTag matches the
            // name being persisted.
            _plan.RepeatTag = PlanValue.GetPlanRepeatTag(_plan.CpcPlanName);
            // Update runs first so the row already holds its backups and tags before UpdatePlanID
            // is called for a new plan.
            IoC.Get<IPlanBusiness>().Update(dbkey, _plan);
            if (isAdd)
            {
                IoC.Get<IPlanBusiness>().UpdatePlanID(dbkey, _plan);
            }
        }

        #endregion

        #region upload group

        /// <summary>
        /// Same pattern as UploadPlan for a list of groups: each group's editable columns are
        /// copied into their backups and marked Backup, Tag becomes None, and RepeatTag is rebuilt.
        /// The whole list is written with one UpdateList call, and UpdateGroupid then runs over the
        /// same list only when isadd is true. An empty list still reaches both business calls.
        /// </summary>
        public static void UpdateGroupAfterUpload(DBKey dbkey, List<Group> groups, Boolean isadd)
        {

            for (int i = 0; i < groups.Count; i++)
            {
                groups[i].Tag = MelrorixEnum.OnlineType.None;
                groups[i].ExactNegativeWordsBackup = groups[i].ExactNegativeWords;
                groups[i].ExactNegativeWordsTag = MelrorixEnum.ColumnState.Backup;
                groups[i].GroupNameBackup = groups[i].GroupName;
                groups[i].GroupNameTag = MelrorixEnum.ColumnState.Backup;
                groups[i].MaxPriceBackup = groups[i].MaxPrice;
                groups[i].MaxPriceTag = MelrorixEnum.ColumnState.Backup;
                groups[i].NegativeWordsBackup = groups[i].NegativeWords;
                groups[i].NegativeWordsTag = MelrorixEnum.ColumnState.Backup;
                groups[i].PauseBackup = groups[i].Pause;
                groups[i].PauseTag = MelrorixEnum.ColumnState.Backup;
                // The repeat tag is built from the group's UUID together with its current name, so
                // two groups with equal names but different UUIDs give different inputs.
                groups[i].RepeatTag = GroupValue.GetGroupRepeatTag(groups[i].UUID,groups[i].GroupName);
                groups[i].DeepLinkBackup = groups[i].DeepLink;
                groups[i].DeepLinkTag = MelrorixEnum.ColumnState.Backup;
            }


            IoC.Get<IGroupBusiness>().UpdateList(dbkey, groups);

            if (isadd)
            {
                // For new groups this second call follows UpdateList and receives the same list
                // objects.
                IoC.Get<IGroupBusiness>().UpdateGroupid(dbkey, groups);
            }
        }

        #endregion

        #region upload keyword

        #region PC
        /// <summary>
        /// Marks uploaded keywords as in sync, and an empty list returns before any business call.
        /// For each keyword Tag becomes None, and each tracked column goes through the same test:
        /// the backup is overwritten and the tag set to Backup only when the value differs from the
        /// backup or the tag is still Local. After the UpdateList call limited by the selector, the
        /// number of uploaded keywords in each group is sent negated to UpdateTagCount.
        /// </summary>
        public static void UpdateKeywordAfterUpload(DBKey dbkey, List<KeyWord> keys)
        {
            if (keys.Count == 0)
                return;
            foreach (KeyWord item in keys)
            {
                item.Tag = MelrorixEnum.OnlineType.None;

                // Example: MatchType 2 with MatchTypeBackup 1 copies 2 into the backup and tags it
                // Backup; an equal value with tag Local only flips the tag; an equal value with
                // any other tag leaves both as they are.
                if (item.MatchTypeBackup != item.MatchType || item.MatchTypeTag == MelrorixEnum.ColumnState.Local)
                {
                    item.MatchTypeBackup = item.MatchType;
                    item.MatchTypeTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.PauseBackup != item.Pause || item.PauseTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PauseBackup = item.Pause;
                    item.PauseTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.ColorBackup != item.Color || item.ColorTag == MelrorixEnum.ColumnState.Local)
                {
                    item.ColorBackup = item.Color;
                    item.ColorTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.PriceBackup != item.Price || item.PriceTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PriceBackup = item.Price;
                    item.PriceTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.VisitUrlBackup != item.VisitUrl || item.VisitUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.VisitUrlBackup = item.VisitUrl;
                    item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.MobileVisitUrlBackup != item.MobileVisitUrl || item.MobileVisitUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.MobileVisitUrlBackup = item.MobileVisitUrl;
                    item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.AppInvokeUrlBackup != item.AppInvokeUrl || item.AppInvokeUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.AppInvokeUrlBackup = item.AppInvokeUrl;
                    item.AppInvokeUrlTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.AppPackageBackup != item.AppPackage || item.AppPackageTag == MelrorixEnum.ColumnState.Local)
                {
                    item.AppPackageBackup = item.AppPackage;
                    item.AppPackageTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.IsGroupPriceBackup != item.IsGroupPrice || item.IsGroupPriceTag == MelrorixEnum.ColumnState.Local)
                {
                    item.IsGroupPriceBackup = item.IsGroupPrice;
                    item.IsGroupPriceTag = MelrorixEnum.ColumnState.Backup;
                }

            }

            // The selector lists the members handed to UpdateList: Tag, Id, Status and Pause, plus
            // each Backup and Tag pair set above. The current MatchType, Color, Price and URL
            // values are not among them, only their backups and tags.
            IoC.Get<IKeyWordBusiness>().UpdateList(dbkey, keys, m => new
            {
                Tag = m.Tag,
                Id = m.Id,
                Status = m.Status,
                Pause = m.Pause,
                MatchTypeBackup = m.MatchTypeBackup,
                MatchTypeTag = m.MatchTypeTag,
                PauseBackup = m.PauseBackup,
                PauseTag = m.PauseTag,
                ColorBackup = m.ColorBackup,
                ColorTag = m.ColorTag,
                PriceBackup = m.PriceBackup,
                PriceTag = m.PriceTag,
                VisitUrlBackup = m.VisitUrlBackup,
                VisitUrlTag = m.VisitUrlTag,
                MobileVisitUrlBackup = m.MobileVisitUrlBackup,
                MobileVisitUrlTag = m.MobileVisitUrlTag,
                AppInvokeUrlBackup = m.AppInvokeUrlBackup,
                AppInvokeUrlTag = m.AppInvokeUrlTag,
                AppPackageBackup = m.AppPackageBackup,
                AppPackageTag = m.AppPackageTag,
                IsGroupPriceBackup=m.IsGroupPriceBackup,
                IsGroupPriceTag=m.IsGroupPriceTag
            }, false);

            // Groups the keywords by Groupuuid and maps each group to the negated number of its
            // keywords; for five keywords in groups A, A, A, B, B the dictionary is {A: -3, B:
            // -2}.
            var ren = keys.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -(x.Count()));
            IoC.Get<IOtherBusiness>().UpdateTagCount(dbkey, ren);
        }
        #endregion

        #region Cpc

        /// <summary>
        /// Settles only the app invoke URL and app package columns. Unlike
        /// UpdateKeywordAfterUpload, it leaves every keyword's Tag at Modify rather than None and
        /// sends no tag counts. An empty list returns before any write.
        /// </summary>
        public static void UpdateKeywordAppUrlAfterUpload(DBKey dbkey, List<KeyWord> keys)
        {
            if (keys.Count == 0)
                return;
            foreach (KeyWord item in keys)
            {
                item.Tag = MelrorixEnum.OnlineType.Modify;

                // Same differs-or-Local test as the PC method: the backup is refreshed only when
                // it no longer matches the value or the column tag is still Local.
                if (item.AppInvokeUrlBackup != item.AppInvokeUrl || item.AppInvokeUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.AppInvokeUrlBackup = item.AppInvokeUrl;
                    item.AppInvokeUrlTag = MelrorixEnum.ColumnState.Backup;
                }

                if (item.AppPackageBackup != item.AppPackage || item.AppPackageTag == MelrorixEnum.ColumnState.Local)
                {
                    item.AppPackageBackup = item.AppPackage;
                    item.AppPackageTag = MelrorixEnum.ColumnState.Backup;
                }
            }

            // Only the two app columns' backups and tags are listed, together with Tag, Id, Status
            // and Pause.
            IoC.Get<IKeyWordBusiness>().UpdateList(dbkey, keys, m => new
            {
                Tag = m.Tag,
                Id = m.Id,
                Status = m.Status,
                Pause = m.Pause,
                AppInvokeUrlBackup = m.AppInvokeUrlBackup,
                AppInvokeUrlTag = m.AppInvokeUrlTag,
                AppPackageBackup = m.AppPackageBackup,
                AppPackageTag = m.AppPackageTag
            }, false);
        }

        /// <summary>
        /// Settles every tracked keyword column except the app invoke URL and app package, which
        /// UpdateKeywordAppUrlAfterUpload covers. Like that method it sets Tag to Modify and does
        /// not call UpdateTagCount, and its per-column differs-or-Local test matches
        /// UpdateKeywordAfterUpload.
        /// </summary>
        public static void UpdateKeywordCpcAfterUpload(DBKey dbkey, List<KeyWord> keys)
        {
            if (keys.Count == 0)
                return;
            foreach (KeyWord item in keys)
            {
                item.Tag = MelrorixEnum.OnlineType.Modify;

                if (item.MatchTypeBackup != item.MatchType || item.MatchTypeTag == MelrorixEnum.ColumnState.Local)
                {
                    item.MatchTypeBackup = item.MatchType;
                    item.MatchTypeTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.PauseBackup != item.Pause || item.PauseTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PauseBackup = item.Pause;
                    item.PauseTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.ColorBackup != item.Color || item.ColorTag == MelrorixEnum.ColumnState.Local)
                {
                    item.ColorBackup = item.Color;
                    item.ColorTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.PriceBackup != item.Price || item.PriceTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PriceBackup = item.Price;
                    item.PriceTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.VisitUrlBackup != item.VisitUrl || item.VisitUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.VisitUrlBackup = item.VisitUrl;
                    item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.MobileVisitUrlBackup != item.MobileVisitUrl || item.MobileVisitUrlTag == MelrorixEnum.ColumnState.Local)
                {
                    item.MobileVisitUrlBackup = item.MobileVisitUrl;
                    item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
                }
                if (item.IsGroupPriceBackup != item.IsGroupPrice || item.IsGroupPriceTag == MelrorixEnum.ColumnState.Local)
                {
                    item.IsGroupPriceBackup = item.IsGroupPrice;
                    item.IsGroupPriceTag = MelrorixEnum.ColumnState.Backup;
                }

            }

            // Mirrors the PC selector without the app URL and app package pairs.
            IoC.Get<IKeyWordBusiness>().UpdateList(dbkey, keys, m => new
            {
                Tag = m.Tag,
                Id = m.Id,
                Status = m.Status,
                Pause = m.Pause,
                MatchTypeBackup = m.MatchTypeBackup,
                MatchTypeTag = m.MatchTypeTag,
                PauseBackup = m.PauseBackup,
                PauseTag = m.PauseTag,
                ColorBackup = m.ColorBackup,
                ColorTag = m.ColorTag,
                PriceBackup = m.PriceBackup,
                PriceTag = m.PriceTag,
                VisitUrlBackup = m.VisitUrlBackup,
                VisitUrlTag = m.VisitUrlTag,
                MobileVisitUrlBackup = m.MobileVisitUrlBackup,
                MobileVisitUrlTag = m.MobileVisitUrlTag,
                IsGroupPriceBackup=m.IsGroupPriceBackup,
                IsGroupPriceTag=m.IsGroupPriceTag

            }, false);

        }
        #endregion
        #endregion

        #region upload idea
        #region PC
        /// <summary>
        /// Settles uploaded ideas in one of two directions chosen by ifShadow. With a shadow, the
        /// title, description, URL and preference columns are restored from their backups,
        /// discarding the local values, while pause and color keep their current values and copy
        /// them into backups. RepeatTag is then rebuilt. Without a shadow, every current value is
        /// copied into its backup. Both paths set Tag to None, write the list and report negated
        /// per-group counts to UpdateTagCount.
        /// </summary>
        public static void UpdateIdeaAfterUpload(DBKey dbkey, List<Idea> ideas, Boolean ifShadow)
        {
            if (ifShadow)
            {
                foreach (Idea item in ideas)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.PauseTag = MelrorixEnum.ColumnState.Backup;
                    item.ColorBackup = item.Color;
                    item.ColorTag = MelrorixEnum.ColumnState.Backup;
                    // Name is the current title and TitleBackup its backup; this branch restores
                    // Name from the backup, while the non-shadow branch copies in the opposite
                    // direction.
                    item.Name = item.TitleBackup;
                    item.TitleTag = MelrorixEnum.ColumnState.Backup;
                    item.Description1 = item.Description1Backup;
                    item.Description1Tag = MelrorixEnum.ColumnState.Backup;
                    item.Description2 = item.Description2Backup;
                    item.Description2Tag = MelrorixEnum.ColumnState.Backup;
                    item.VisitUrl = item.VisitUrlBackup;
                    item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
                    item.ShowUrl = item.ShowUrlBackup;
                    item.ShowUrlTag = MelrorixEnum.ColumnState.Backup;
                    item.MobileVisitUrl = item.MobileVisitUrlBackup;
                    item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
                    item.MobileShowUrl = item.MobileShowUrlBackup;
                    item.MobileShowUrlTag = MelrorixEnum.ColumnState.Backup;
                    item.Preference = item.PreferenceBackup;
                    item.PreferenceTag = MelrorixEnum.ColumnState.Backup;
                    // Must run after the restores above, because the tag is built from the group
                    // UUID, name, both descriptions and both URLs as restored; computed earlier,
                    // it would come from the discarded local values.
                    item.RepeatTag = IdeaValue.GetIdeaRepeatTag(item.Groupuuid, item.Name, item.Description1, item.Description2, item.ShowUrl, item.VisitUrl);
                }
                // This selector lists the current text and URL columns themselves, since the
                // restore changed them, plus RepeatTag; the non-shadow selector lists the Backup
                // columns instead.
                IoC.Get<IIdeaBusiness>().UpdateList(dbkey, ideas, m => new
                {
                    Tag = m.Tag,
                    Id = m.Id,
                    Pause = m.Pause,
                    Status = m.Status,
                    PauseBackup = m.PauseBackup,
                    PauseTag = m.PauseTag,
                    ColorBackup = m.ColorBackup,
                    ColorTag = m.ColorTag,
                    Name = m.Name,
                    TitleTag = m.TitleTag,
                    Description1 = m.Description1,
                    Description1Tag = m.Description1Tag,
                    Description2 = m.Description2,
                    Description2Tag = m.Description2Tag,
                    VisitUrl = m.VisitUrl,
                    VisitUrlTag = m.VisitUrlTag,
                    ShowUrl = m.ShowUrl,
                    ShowUrlTag = m.ShowUrlTag,
                    MobileVisitUrl = m.MobileVisitUrl,
                    MobileVisitUrlTag = m.MobileVisitUrlTag,
                    MobileShowUrl = m.MobileShowUrl,
                    MobileShowUrlTag = m.MobileShowUrlTag,
                    Preference = m.Preference,
                    PreferenceTag = m.PreferenceTag,
                    RepeatTag = m.RepeatTag
                }, false);
                // Same negated per-group count as the keyword method; ideas in groups A, B, B send
                // {A: -1, B: -2}. The return keeps the non-shadow loop below from running over
                // rows just restored.
                var ren = ideas.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -(x.Count()));
                IoC.Get<IOtherBusiness>().UpdateTagCount(dbkey, ren);
                return;
            }

            // Non-shadow path: current values become the new backups. RepeatTag is not recomputed,
            // since none of the values it depends on change in this branch.
            foreach (Idea item in ideas)
            {
                item.Tag = MelrorixEnum.OnlineType.None;
                item.PauseBackup = item.Pause;
                item.PauseTag = MelrorixEnum.ColumnState.Backup;
                item.TitleBackup = item.Name;
                item.TitleTag = MelrorixEnum.ColumnState.Backup;
                item.Description1Backup = item.Description1;
                item.Description1Tag = MelrorixEnum.ColumnState.Backup;
                item.Description2Backup = item.Description2;
                item.Description2Tag = MelrorixEnum.ColumnState.Backup;
                item.VisitUrlBackup = item.VisitUrl;
                item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
                item.ShowUrlBackup = item.ShowUrl;
                item.ShowUrlTag = MelrorixEnum.ColumnState.Backup;
                item.MobileVisitUrlBackup = item.MobileVisitUrl;
                item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
                item.MobileShowUrlBackup = item.MobileShowUrl;
                item.MobileShowUrlTag = MelrorixEnum.ColumnState.Backup;
                item.ColorBackup = item.Color;
                item.ColorTag = MelrorixEnum.ColumnState.Backup;
                item.PreferenceBackup = item.Preference;
                item.PreferenceTag = MelrorixEnum.ColumnState.Backup;
            }
            // Writes the Backup columns rather than the current ones, which this branch leaves
            // untouched.
            IoC.Get<IIdeaBusiness>().UpdateList(dbkey, ideas, m => new
            {
                Tag = m.Tag,
                Id = m.Id,
                Pause = m.Pause,
                Status = m.Status,
                PauseBackup = m.PauseBackup,
                PauseTag = m.PauseTag,
                TitleBackup = m.TitleBackup,
                TitleTag = m.TitleTag,
                Description1Backup = m.Description1Backup,
                Description1Tag = m.Description1Tag,
                Description2Backup = m.Description2Backup,
                Description2Tag = m.Description2Tag,
                VisitUrlBackup = m.VisitUrlBackup,
                VisitUrlTag = m.VisitUrlTag,
                ShowUrlBackup = m.ShowUrlBackup,
                ShowUrlTag = m.ShowUrlTag,
                MobileVisitUrlBackup = m.MobileVisitUrlBackup,
                MobileVisitUrlTag = m.MobileVisitUrlTag,
                MobileShowUrlBackup = m.MobileShowUrlBackup,
                MobileShowUrlTag = m.MobileShowUrlTag,
                ColorBackup = m.ColorBackup,
                ColorTag = m.ColorTag,
                PreferenceBackup=m.PreferenceBackup,
                PreferenceTag=m.PreferenceTag

            }, false);

            // Same per-group negated counts as the shadow path.
            var _ren = ideas.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -(x.Count()));
            IoC.Get<IOtherBusiness>().UpdateTagCount(dbkey, _ren);
        }
        #endregion

        #region Extraidea

        /// <summary>
        /// Settles uploaded extra ideas. New rows get Tag None and LocalState Success, pause is
        /// backed up, and SetChainAndPicList copies subchain and first-picture values into backups.
        /// For existing rows the pause comparison picks the branch: unchanged pause restores
        /// subchains from backups, changed pause copies current subchain values into backups. Both
        /// existing-row branches restore the first picture from its backup, and each path ends in
        /// one UpdateList call.
        /// </summary>
        public static void UpdateExtraIdeaAfterUpload(DBKey key, List<Extraidea> extraideas, Boolean isAdd)
        {
            if (isAdd)
            {
                foreach (var item in extraideas)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    SetChainAndPicList(item);
                }
                // The return keeps new rows out of the pause comparison below.
                IoC.Get<IExtraideaBusiness>().UpdateList(key, extraideas);
                return;
            }
            foreach (var item in extraideas)
            {
                // Pause matches its backup: subchain names and URLs are reset to their backup
                // values.
                if (item.Pause == item.PauseBackup)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.Pause = item.PauseBackup;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    if (item.SubchainList != null)
                    {
                        foreach (var sub in item.SubchainList)
                        {
                            sub.NameTag = MelrorixEnum.ColumnState.Backup;
                            sub.Name = sub.NameBackup;
                            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                            sub.Url = sub.UrlBackup;
                        }
                    }
                    // Only PicList[0] is touched, so later pictures keep their values and tags;
                    // the Count check keeps an empty list from throwing on index 0.
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].Pic = item.PicList[0].PicBackup;
                        item.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].PicUrl = item.PicList[0].PicUrlBackup;
                    }

                }
                else
                {
                    // Pause differs from its backup: the new pause becomes the backup and subchain
                    // values are copied into their backups, the reverse of the branch above.
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    if (item.SubchainList != null)
                    {
                        foreach (var sub in item.SubchainList)
                        {
                            sub.NameTag = MelrorixEnum.ColumnState.Backup;
                            sub.NameBackup = sub.Name;
                            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                            sub.UrlBackup = sub.Url;
                        }
                    }
                    // In this branch the first picture is still restored from its backup, in the
                    // opposite direction from the subchains just above.
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].Pic = item.PicList[0].PicBackup;
                        item.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].PicUrl = item.PicList[0].PicUrlBackup;
                    }
                }

            }
            IoC.Get<IExtraideaBusiness>().UpdateList(key, extraideas);
        }

        /// <summary>
        /// Copies each subchain's name and URL and the first picture's Pic and PicUrl into their
        /// backups and marks those tags Backup. Null subchain or picture lists are skipped, and
        /// pictures after index 0 are left alone.
        /// </summary>
        private static void SetChainAndPicList(Extraidea _extraidea)
        {
            if (_extraidea.SubchainList != null)
            {
                foreach (var _extraideaSubchain in _extraidea.SubchainList)
                {
                    _extraideaSubchain.NameTag = MelrorixEnum.ColumnState.Backup;
                    _extraideaSubchain.NameBackup = _extraideaSubchain.Name;
                    _extraideaSubchain.UrlTag = MelrorixEnum.ColumnState.Backup;
                    _extraideaSubchain.UrlBackup = _extraideaSubchain.Url;
                }
            }
            if (_extraidea.PicList != null && _extraidea.PicList.Count > 0)
            {
                _extraidea.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                _extraidea.PicList[0].PicBackup = _extraidea.PicList[0].Pic;
                _extraidea.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Backup;
                _extraidea.PicList[0].PicUrlBackup = _extraidea.PicList[0].PicUrl;
            }
        }

        #endregion

        #endregion

        #region create inputstyle


        /// <summary>
        /// Marks each input style binding as in sync by backing up its pause flag and setting Tag
        /// to None, then writes the list. There is no empty check, so an empty list still goes to
        /// UpdateList.
        /// </summary>
        public static void UpdateInputStyleBindAfterUpload(DBKey key, List<InputStyleBind> inputStyleBinds)
        {
            foreach (var item in inputStyleBinds)
            {
                item.Tag = MelrorixEnum.OnlineType.None;
                item.PauseBackup = item.Pause;
                item.PauseTag = MelrorixEnum.ColumnState.Backup;
            }
            IoC.Get<IInputStyleBindBusiness>().UpdateList(key, inputStyleBinds);
        }

        #endregion

        #region inputstylebind

        /// <summary>
        /// After input styles are added, copies each style's StyleId into the bindings that refer
        /// to it. It collects the styles' UUIDs, loads the bindings whose style UUID is among them,
        /// sets each binding's StyleId from the style with the matching UUID, and writes the
        /// bindings back. It returns without writing when the style list or the loaded binding list
        /// is empty.
        /// </summary>
        public static void UpdateInputStyleBindAfterAddInputStyleUpload(DBKey key, List<InputStyle> inputStyles)
        {
            if (inputStyles.Count == 0)
            {
                return;
            }
            //更新后，修改样式绑定服务器ID关联
            List<string> inputStyleBindUUIDs = inputStyles.Select(s => s.UUID).ToList();
            // Bindings are looked up by the passed styles' UUIDs, so only bindings to these styles
            // are changed.
            IEnumerable<InputStyleBind> inputStyleBindList = IoC.Get<IInputStyleBindBusiness>().GetListByStyleUuid(key, inputStyleBindUUIDs);
            if (inputStyleBindList.Count() == 0)
            {
                return;
            }
            foreach (var inputStyleBind in inputStyleBindList)
            {
                // Every loaded binding needs a style with the same UUID in inputStyles; if Find
                // returns null, reading StyleId throws a NullReferenceException. With styles u1 →
                // 10 and u2 → 11, a binding whose Styleuuid is u2 gets StyleId 11.
                inputStyleBind.StyleId = inputStyles.Find(s => s.UUID == inputStyleBind.Styleuuid).StyleId;
            }
            // Only the StyleId values changed; the bindings are written back in one call.
            IoC.Get<IInputStyleBindBusiness>().UpdateList(key, inputStyleBindList);
        }

        #endregion

        #region inputstyle

        /// <summary>
        /// Settles input styles in one of two directions. With ifShadow true, the main title,
        /// subtitle and first picture are restored from their backups; otherwise their current
        /// values are copied into the backups. Either way Tag becomes None and the column tags
        /// become Backup before one UpdateList call.
        /// </summary>
        public static void UpdateInputStyleAfterUpload(DBKey key, List<InputStyle> inputStyles, Boolean ifShadow)
        {
            if (ifShadow)
            {
                foreach (var item in inputStyles)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.MainTitle = item.MainTitleBackup;
                    item.MainTitleTag = MelrorixEnum.ColumnState.Backup;
                    item.SubTitle = item.SubTitleBackup;
                    item.SubTitleTag = MelrorixEnum.ColumnState.Backup;
                    // Only the first picture's Pic is handled, and only when the list is non-null
                    // and non-empty; PicUrl is not touched by this method.
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].Pic = item.PicList[0].PicBackup;
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
            }
            else
            {
                foreach (var item in inputStyles)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.MainTitleBackup = item.MainTitle;
                    item.MainTitleTag = MelrorixEnum.ColumnState.Backup;
                    item.SubTitleBackup = item.SubTitle;
                    item.SubTitleTag = MelrorixEnum.ColumnState.Backup;
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].PicBackup = item.PicList[0].Pic;
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
            }
            // Both directions share this single write.
            IoC.Get<IInputStyleBusiness>().UpdateList(key, inputStyles);
        }
        #endregion

        #region crown

        #region commonkeyword

        /// <summary>
        /// Settles crown common keywords and writes them to the PC or mobile business chosen by
        /// type. New rows may switch status to ShadowStatus, and their current pause, subchain and
        /// first-picture values become backups. Existing rows restore subchains and every picture
        /// from backups, while pause is still copied into its backup. Both paths set Tag to None
        /// and LocalState to Success.
        /// </summary>
        public static void UpdateCrownCommonKeywordAfterUpload(DBKey dbkey, List<CrownCommonKey> list, MelrorixEnum.DeviceType type,Boolean isAdd)
        {
            if (isAdd)
            {
                foreach (CrownCommonKey item in list)
                {
                    // Only an unpaused row whose status is CrownWaitingAccept or CrownAccepted
                    // takes its ShadowStatus. An unpaused row in CrownAccepted switches to
                    // ShadowStatus; a paused row in CrownAccepted, or a row in any other status,
                    // keeps its status.
                    if (!item.Pause)
                    {
                        if (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)
                        {
                            item.Status = item.ShadowStatus;
                        }
                    }
                    item.PauseBackup = item.Pause;
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    if (item.SubchainList != null)
                    {
                        foreach (var subTemp in item.SubchainList)
                        {
                            subTemp.NameBackup = subTemp.Name;
                            subTemp.NameTag = MelrorixEnum.ColumnState.Backup;
                            subTemp.UrlBackup = subTemp.Url;
                            subTemp.UrlTag = MelrorixEnum.ColumnState.Backup;
                        }
                    }
                    // PicList is checked for null and for being empty before PicList[0] is
                    // read.
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].PicBackup = item.PicList[0].Pic;
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].PicUrlBackup = item.PicList[0].PicUrl;
                        item.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
            }
            else
            {
                foreach (var item in list)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    item.PauseBackup = item.Pause;
                
                    if (item.SubchainList != null)
                    {
                        foreach (var sub in item.SubchainList)
                        {
                            sub.Name = sub.NameBackup;
                            sub.NameTag = MelrorixEnum.ColumnState.Backup;
                            sub.Url = sub.UrlBackup;
                            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                        }
                    }

                    // Every picture is restored here, not only index 0 as in the add branch; an
                    // empty list loops zero times.
                    if (item.PicList != null)
                    {
                        foreach (var pict in item.PicList)
                        {
                            pict.Pic = pict.PicBackup;
                            pict.PicTag = MelrorixEnum.ColumnState.Backup;
                            pict.PicUrl = pict.PicUrlBackup;
                            pict.PicUrlTag = MelrorixEnum.ColumnState.Backup;
                        }
                    }
                }
            }
            // Any type other than DeviceType.PC goes to the mobile business.
            if (type == MelrorixEnum.DeviceType.PC)
            {
                IoC.Get<ICrownCommonKeyPcBusiness>().UpdateList(dbkey, list);
            }
            else
            {
                IoC.Get<ICrownCommonKeyMobileBusiness>().UpdateList(dbkey, list);
            }
        }
        #endregion

        #region common

        /// <summary>
        /// Same add path as UpdateCrownCommonKeywordAfterUpload. For existing rows HasShadow picks
        /// the direction per row: without a shadow, current pause, subchain and all picture values
        /// are copied into backups; with a shadow, they are all restored from backups. Every row
        /// ends with Tag None and LocalState Success, and both paths write through
        /// UpdateListICrownCommonKeyPcBusiness.
        /// </summary>
        public static void UpdateCommonKeyAfterUpload(DBKey dbkey, List<CrownCommonKey> list, MelrorixEnum.DeviceType type,Boolean isAdd)
        {
            if (isAdd)
            {
                foreach (CrownCommonKey item in list)
                {
                    if (!item.Pause)
                    {
                        if (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)
                        {
                            item.Status = item.ShadowStatus;
                        }
                    }
                    item.PauseBackup = item.Pause;
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;

                    // Copies subchain names and URLs into backups, the same work the sibling
                    // method does inline.
                    SetCrownCommonKeySubChain(item);
                    // Only index 0 is read, and only when PicList holds at least one
                    // picture.
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        item.PicList[0].PicBackup = item.PicList[0].Pic;
                        item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
                        item.PicList[0].PicUrlBackup = item.PicList[0].PicUrl;
                        item.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
                // The helper sends PC lists to the PC business and every other type to the mobile
                // one.
                UpdateListICrownCommonKeyPcBusiness(dbkey, list, type);
            }
            else
            {
                foreach (var item in list)
                {
                    // No shadow: the uploaded values are kept and become the new backups, for
                    // every picture rather than only the first.
                    if (!item.HasShadow)
                    {
                        item.PauseBackup = item.Pause;
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;
                        SetCrownCommonKeySubChain(item);
                        if (item.PicList!=null)
                        {
                            foreach (CrownCommonKeyPic pic in item.PicList)
                            {
                                pic.PicBackup = pic.Pic;
                                pic.PicTag = MelrorixEnum.ColumnState.Backup;
                                pic.PicUrlBackup = pic.PicUrl;
                                pic.PicUrlTag = MelrorixEnum.ColumnState.Backup;
                            }
                        }
                    }
                    else
                    {
                        // Shadow: local pause, subchain and picture edits are replaced by their
                        // backups.
                        item.Pause = item.PauseBackup;
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;
                        if (item.SubchainList != null)
                        {
                            foreach (var subTemp in item.SubchainList)
                            {
                                subTemp.Name = subTemp.NameBackup;
                                subTemp.NameTag = MelrorixEnum.ColumnState.Backup;
                                subTemp.Url = subTemp.UrlBackup;
                                subTemp.UrlTag = MelrorixEnum.ColumnState.Backup;
                            }
                        }
                        if (item.PicList != null)
                        {
                            foreach (var pict in item.PicList)
                            {
                                pict.Pic = pict.PicBackup;
                                pict.PicTag = MelrorixEnum.ColumnState.Backup;
                                pict.PicUrl = pict.PicUrlBackup;
                                pict.PicUrlTag = MelrorixEnum.ColumnState.Backup;
                            }
                        }
                    }
                    // Set after either branch, so every row ends with Tag None and LocalState
                    // Success whatever its HasShadow value.
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                }
                UpdateListICrownCommonKeyPcBusiness(dbkey, list, type);
            }
        }

        /// <summary>
        /// Copies each subchain's name and URL into its backup and marks both tags Backup; a null
        /// SubchainList is skipped.
        /// </summary>
        private static void SetCrownCommonKeySubChain(CrownCommonKey _crownCommonkey)
        {
            if (_crownCommonkey.SubchainList != null)
            {
                foreach (var _crownCommonKeySubchain in _crownCommonkey.SubchainList)
                {
                    _crownCommonKeySubchain.NameBackup = _crownCommonKeySubchain.Name;
                    _crownCommonKeySubchain.NameTag = MelrorixEnum.ColumnState.Backup;
                    _crownCommonKeySubchain.UrlBackup = _crownCommonKeySubchain.Url;
                    _crownCommonKeySubchain.UrlTag = MelrorixEnum.ColumnState.Backup;
                }
            }
        }

        /// <summary>
        /// Routes the list by device type: PC goes to ICrownCommonKeyPcBusiness, and every other
        /// value goes to ICrownCommonKeyMobileBusiness.
        /// </summary>
        private static void UpdateListICrownCommonKeyPcBusiness(DBKey dbkey, List<CrownCommonKey> list, MelrorixEnum.DeviceType type)
        {
            if (type == MelrorixEnum.DeviceType.PC)
            {
                IoC.Get<ICrownCommonKeyPcBusiness>().UpdateList(dbkey, list);
            }
            else
            {
                IoC.Get<ICrownCommonKeyMobileBusiness>().UpdateList(dbkey, list);
            }
        }
        #endregion

        #region list

        /// <summary>
        /// Settles crown list components and writes them to the PC or mobile business chosen by
        /// deviceType. New rows back up pause and copy subchain names and URLs into backups.
        /// Existing rows first apply the status rule, then back up pause and restore subchains from
        /// backups. Both branches iterate SubchainList without a null check, so each CrownList must
        /// carry a non-null list or the foreach throws NullReferenceException.
        /// </summary>
        public static void UpdateMobileCrownListAfterUpload(DBKey key, List<CrownList> crownlist, Boolean isAdd,MelrorixEnum.DeviceType deviceType)
        {
            if (isAdd)
            {
                foreach (CrownList item in crownlist)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    foreach (CrownListSubchain sub in item.SubchainList)
                    {
                        sub.NameBackup = sub.Name;
                        sub.NameTag = MelrorixEnum.ColumnState.Backup;
                        sub.UrlBackup = sub.Url;
                        sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
                if (deviceType == MelrorixEnum.DeviceType.PC)
                    IoC.Get<ICrownListPcBusiness>().UpdateList(key, crownlist);
                else
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(key, crownlist);
            }
            else
            {
                foreach (var item in crownlist)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    // An unpaused row in CrownWaitingAccept or CrownAccepted ends with its
                    // ShadowStatus; a paused row keeps its status.
                    if (!item.Pause)
                    {
                        if (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)
                        {
                            item.Status = item.ShadowStatus;
                        }
                    }
                    item.PauseBackup = item.Pause;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    foreach (var sub in item.SubchainList)
                    {
                        sub.Name = sub.NameBackup;
                        sub.NameTag = MelrorixEnum.ColumnState.Backup;
                        sub.Url = sub.UrlBackup;
                        sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                    }
                }
                if (deviceType == MelrorixEnum.DeviceType.PC)
                    IoC.Get<ICrownListPcBusiness>().UpdateList(key, crownlist);
                else
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(key, crownlist);
            }
        }

        /// <summary>
        /// Same add path as UpdateMobileCrownListAfterUpload. For existing rows HasShadow picks the
        /// direction per row: without a shadow, pause and subchain values are backed up; with a
        /// shadow, the status rule runs first and then pause and subchains are restored from
        /// backups. SubchainList must be non-null for every row.
        /// </summary>
        public static void UpdateListComponentAfterUpload(DBKey key, List<CrownList> crownlist, Boolean isAdd,MelrorixEnum.DeviceType deviceType)
        {
            if (isAdd)
            {
                foreach (CrownList item in crownlist)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                    foreach (CrownListSubchain sub in item.SubchainList)
                    {
                        sub.NameBackup = sub.Name;
                        sub.NameTag = MelrorixEnum.ColumnState.Backup;
                        sub.UrlBackup = sub.Url;
                        sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                    }
                }

                if (deviceType == MelrorixEnum.DeviceType.PC)
                    IoC.Get<ICrownListPcBusiness>().UpdateList(key, crownlist);
                else
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(key, crownlist);

            }
            else
            {
                foreach (var item in crownlist)
                {
                    if (!item.HasShadow)
                    {
                        item.PauseBackup = item.Pause;
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;

                        foreach (var sub in item.SubchainList)
                        {
                            sub.NameBackup = sub.Name;
                            sub.NameTag = MelrorixEnum.ColumnState.Backup;
                            sub.UrlBackup = sub.Url;
                            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
                        }

                    }
                    else
                    {
                        // The status test reads Pause before the next lines overwrite it, so it
                        // uses the local value rather than the backup. Example: Pause false,
                        // PauseBackup true and status CrownAccepted give ShadowStatus first, then
                        // Pause becomes true.
                        if (!item.Pause)
                        {
                            if (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)
                            {
                                item.Status = item.ShadowStatus;
                            }
                        }
                        item.Pause = item.PauseBackup;
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;

                        foreach (var sub in item.SubchainList)
                        {
                            sub.Name = sub.NameBackup;
                            sub.Url = sub.UrlBackup;
                            sub.NameTag = MelrorixEnum.ColumnState.Backup;
                            sub.UrlTag = MelrorixEnum.ColumnState.Backup;

                        }

                    }
                    // Applied to every row after either branch.
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                }

                if (deviceType == MelrorixEnum.DeviceType.PC)
                    IoC.Get<ICrownListPcBusiness>().UpdateList(key, crownlist);
                else
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(key, crownlist);
            }
        }

        #endregion

        #region superidea

        /// <summary>
        /// Settles super crown ideas. New rows copy pause, description, every picture and every
        /// subchain into their backups. Existing rows back up pause but restore description,
        /// pictures and subchains from backups, and an unpaused row in SuperCrownWaitingAccept
        /// takes its ShadowStatus. The store is chosen from the first element's DeviceType, so an
        /// empty list throws on index 0, and a type other than PC or Mobile leaves the list
        /// unsaved.
        /// </summary>
        public static void UpdateSuperCrownideaAfterUpload(DBKey dbkey, List<SuperCrownidea> supercrownideas, Boolean isadd)
        {
            if (isadd)
            {
                foreach (var item in supercrownideas)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.PauseTag = MelrorixEnum.ColumnState.Backup;
                    item.DescriptionBackup = item.Description;
                    item.DescriptionTag = MelrorixEnum.ColumnState.Backup;
                    SetPicAndSub(item);
                }
                if (supercrownideas[0].DeviceType == MelrorixEnum.DeviceType.PC)
                {
                    IoC.Get<ISuperCrownideaPcBusiness>().UpdateList(dbkey, supercrownideas);
                }
                else if (supercrownideas[0].DeviceType == MelrorixEnum.DeviceType.Mobile)
                {
                    IoC.Get<ISuperCrownideaMobileBusiness>().UpdateList(dbkey, supercrownideas);
                }
            }
            else
            {
                foreach (SuperCrownidea t in supercrownideas)
                {
                    t.Tag = MelrorixEnum.OnlineType.None;
                    t.PauseBackup = t.Pause;
                    t.PauseTag = MelrorixEnum.ColumnState.Backup;
                    t.Description = t.DescriptionBackup;
                    t.DescriptionTag = MelrorixEnum.ColumnState.Backup;
                    // Only SuperCrownWaitingAccept is tested, whereas the crown methods also
                    // accept CrownAccepted. An unpaused row in that status takes ShadowStatus; a
                    // paused one keeps its status.
                    if (!t.Pause&&t.Status==MelrorixEnum.StatusAll.SuperCrownWaitingAccept)
                    {
                        t.Status = t.ShadowStatus;
                    }
                    if (t.PicList != null)
                    {
                        foreach (var tmp in t.PicList)
                        {
                            tmp.PicUrl = tmp.PicUrlBackup;
                            tmp.PicUrlTag = MelrorixEnum.ColumnState.Backup;
                            tmp.Pic = tmp.PicBackup;
                            tmp.PicTag = MelrorixEnum.ColumnState.Backup;
                        }
                    }


                    if (t.SubchainList != null)
                    {
                        foreach (var tmp in t.SubchainList)
                        {
                            tmp.Name = tmp.NameBackup;
                            tmp.NameTag = MelrorixEnum.ColumnState.Backup;
                            tmp.Url = tmp.UrlBackup;
                            tmp.UrlTag = MelrorixEnum.ColumnState.Backup;
                        }
                    }


                }
                // The first row's DeviceType picks the store for the whole list.
                if (supercrownideas[0].DeviceType == MelrorixEnum.DeviceType.PC)
                {
                    IoC.Get<ISuperCrownideaPcBusiness>().UpdateList(dbkey, supercrownideas);
                }
                else if (supercrownideas[0].DeviceType == MelrorixEnum.DeviceType.Mobile)
                {
                    IoC.Get<ISuperCrownideaMobileBusiness>().UpdateList(dbkey, supercrownideas);
                }
            }
        }

        /// <summary>
        /// Copies every picture's PicUrl and Pic and every subchain's Name and Url into their
        /// backups and marks those tags Backup. Null lists are skipped, and unlike
        /// SetChainAndPicList all pictures are handled, not only the first.
        /// </summary>
        private static void SetPicAndSub(SuperCrownidea t)
        {
            if (t.PicList != null)
            {
                foreach (SuperCrownideaPic pic in t.PicList)
                {
                    pic.PicUrlBackup = pic.PicUrl;
                    pic.PicUrlTag = MelrorixEnum.ColumnState.Backup;
                    pic.PicBackup = pic.Pic;
                    pic.PicTag = MelrorixEnum.ColumnState.Backup;
                }
            }
            if (t.SubchainList != null)
            {
                foreach (SuperCrownideaSubchain tmp in t.SubchainList)
                {
                    tmp.NameBackup = tmp.Name;
                    tmp.NameTag = MelrorixEnum.ColumnState.Backup;
                    tmp.UrlBackup = tmp.Url;
                    tmp.UrlTag = MelrorixEnum.ColumnState.Backup;
                }
            }
        }
        #endregion

        #region keyword
        /// <summary>
        /// Settles super crown keywords: Tag becomes None, LocalState becomes Success, pause is
        /// copied into its backup, and price goes through the differs-or-Local test. The list then
        /// goes to the PC business when type is PC and to the mobile business otherwise.
        /// </summary>
        public static void UpdateSuperCrownKeywordUploader(DBKey dbkey, List<SuperCrownkeyword> list, MelrorixEnum.DeviceType type)
        {
            foreach (var item in list)
            {
                item.Tag = MelrorixEnum.OnlineType.None;
                item.PauseBackup = item.Pause;
                item.LocalState = MelrorixEnum.ErrorCode.Success;
                if (item.PauseBackup != item.Pause || item.PauseTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PauseBackup = item.Pause;
                    item.PauseTag = MelrorixEnum.ColumnState.Backup;
                }
                // Price 3.0 with PriceBackup 2.5 sets the backup to 3.0 and the tag to Backup; an
                // equal price with tag Local changes only the tag.
                if (item.PriceBackup != item.Price || item.PriceTag == MelrorixEnum.ColumnState.Local)
                {
                    item.PriceBackup = item.Price;
                    item.PriceTag = MelrorixEnum.ColumnState.Backup;

                }

            }
            if (type == MelrorixEnum.DeviceType.PC)
            {
                // Any type other than PC goes to the mobile keyword business.
                IoC.Get<ISuperCrownkeywordPcBusiness>().UpdateList(dbkey, list);
            }
            else
            {
                IoC.Get<ISuperCrownkeywordMobileBusiness>().UpdateList(dbkey, list);
            }
        }

        #endregion

        #region material

        /// <summary>
        /// Marks each subchain with Tag None and LocalState Success without touching any column
        /// backups, and writes the list as is, even when empty.
        /// </summary>
        public static void UpdateSubchainAfterUpload(DBKey dbkey, List<SubchainEntity> list)
        {
            foreach (var item in list)
            {
                item.Tag = MelrorixEnum.OnlineType.None;
                item.LocalState = MelrorixEnum.ErrorCode.Success;
            }
            IoC.Get<ISubchainBusiness>().UpdateList(dbkey, list);
        }

        /// <summary>
        /// Settles material styles of any MaterialStyleEntity subtype through the business instance
        /// the caller passes in. New rows back up pause and content. For existing rows HasShadow
        /// picks the direction per row: without a shadow, pause and content become backups; with a
        /// shadow, both are restored from backups and the group backup is rebuilt from the current
        /// group list. Each path ends in one UpdateList call.
        /// </summary>
        public static void UpdateMaterialStyleAfterUpload<T>(DBKey key, IMaterialStyleBusiness materialStyleBusiness, List<T> materialStylelist,bool isAdd)
            where T : MaterialStyleEntity
        {
            if (isAdd)
            {
                foreach (T item in materialStylelist)
                {
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.PauseBackup = item.Pause;
                    item.ContentBackup = item.Content;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                }
                materialStyleBusiness.UpdateList(key, materialStylelist);
            }
            else
            {
                foreach (T item in materialStylelist)
                {
                    if (!item.HasShadow)
                    {
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;
                        item.PauseBackup = item.Pause;
                        item.ContentBackup = item.Content;
                        item.ContentTag = MelrorixEnum.ColumnState.Backup;

                        // MaterialStyleGrpBackup itself is not rewritten in this branch; only its
                        // tag changes.
                        item.MaterialStyleGrpTag = MelrorixEnum.ColumnState.Backup;
                    }
                    else
                    {
                        item.Pause = item.PauseBackup;
                        item.PauseTag = MelrorixEnum.ColumnState.Backup;
                        item.Content = item.ContentBackup;
                        item.ContentTag = MelrorixEnum.ColumnState.Backup;

                        // When MaterialStyleGrpList is null, the existing backup string is kept
                        // but still tagged Backup.
                        if (item.MaterialStyleGrpList != null)
                        {
                            // Targets are sorted by TargetUUID before serialization, so the string
                            // does not depend on list order: targets "b" then "a" serialize as the
                            // "a" binder followed by the "b" binder. Each binder carries Level,
                            // TargetId as Id and TargetUUID as UUID.
                            var t = item.MaterialStyleGrpList.OrderBy(m => m.TargetUUID).Select(m => new BinderModel { Level = m.Level, Id = m.TargetId, UUID = m.TargetUUID });
                            item.MaterialStyleGrpBackup = JsonUtils.Serialize(t);
                        }

                        item.MaterialStyleGrpTag = MelrorixEnum.ColumnState.Backup;
                    }
                    // Set after either branch, so every existing row ends with Tag None and
                    // LocalState Success.
                    item.Tag = MelrorixEnum.OnlineType.None;
                    item.LocalState = MelrorixEnum.ErrorCode.Success;
                }
                materialStyleBusiness.UpdateList(key, materialStylelist);
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
