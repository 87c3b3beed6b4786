/*
 * Checks plans, groups, ideas and keywords before they are sent to the promotion API, and after
 * the API replies it writes the returned server ids and statuses back onto the local model objects
 * and saves them through the B* data classes. The validators return false and set or append
 * errMsg. Every validator passes an item tagged IsSetOnline without any check. The SetUpload*
 * methods pair each response item with a local object, either through a uuid list that runs in
 * parallel with the response or by comparing content. They then copy the server id and status, set
 * Tag to IsSetSucOnline and reset each edited column's backup and tag. Call order matters:
 * SetUploadedPlan pushes the server plan id into all child lists and SetUploadedGroup pushes
 * server group ids into them. Several later matches compare local GroupID or GroupId with the
 * response's cpcGrpId, so they only find items whose group ids have already been set.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows {
  public partial class MyUploadService {
    #region 成员变量
      /// <summary>
      /// Alternation of characters that idea and keyword text must not contain. Regex.IsMatch
      /// succeeds when any alternative occurs anywhere in the input, so a single such character
      /// anywhere fails the check.
      /// </summary>
      private static string _pattern = "\x0003|\x000d|｜|＠|@|\\|＼|●|♥|♦|▉|【|】|『|』|○|●|△|▲|◎|☆|★|◇|◆|□|■|▽|▼|⊙|¤";
      private static string _urlPattern = @"http://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
      private static object diclock = new object();
    #endregion


    #region 推广计划验证
    /// <summary>
    /// Checks run in order and each failure overwrites errMsg, so when the local state and the
    /// limit check both fail the caller sees only the limit message. The result is false whenever
    /// either check fails.
    /// </summary>
    public static bool PlanUploadValidate(DBKey key, MPlan plan, ref string errMsg) {
      bool nResult = true;
      // An item already tagged IsSetOnline skips every check and counts as valid.
      if (plan.Tag == MelrorixEnum.OnlineType.IsSetOnline) {
        return nResult;
      }
      
      // Any LocalState other than None, whatever the error code, blocks the upload.
      if (plan.LocalState != MelrorixEnum.ErrorCode.None) {
        nResult = false;
        errMsg = "本地信息设置错误";
      }
      // Only a plan that is being inserted counts against the limit; plans with other tags never
      // reach the count query.
      if (plan.Tag == MelrorixEnum.OnlineType.IsInsertOnline) {
        // The count is of plans already uploaded for this account. With 299 uploaded a new insert
        // passes; with 300 it fails.
        if (BPlan.GetUploadedCount(key, plan.AccountID) >= 300) {
          nResult = false;
          errMsg = "推广计划数目超过限制";
        }
      }
      return nResult;
    }
    #endregion
    #region 推广组验证
    /// <summary>
    /// Same shape as PlanUploadValidate, except the limit is counted per plan (by Planuuid) instead
    /// of per account, and each failure overwrites errMsg instead of appending to it.
    /// </summary>
    public static bool GroupUploadValidate(DBKey key, MGroup group, ref string errMsg) {
      bool nResult = true;
      if (group.Tag == MelrorixEnum.OnlineType.IsSetOnline) {
        return nResult;
      }
      
      if (group.LocalState != MelrorixEnum.ErrorCode.None) {
        nResult = false;
        errMsg = "本地设置错误";
      }

      if (group.Tag == MelrorixEnum.OnlineType.IsInsertOnline) {
        // Example: a plan with 999 uploaded groups still accepts one inserted group; at 1000 the
        // insert is refused.
        if (BGroup.GetUploadGroupCount(key, group.Planuuid) >= 1000) {
          nResult = false;
          errMsg = "推广组数目超过限制";
        }
      }
      

      return nResult;
    }
    #endregion
    #region 创意验证
    /// <summary>
    /// Text checks append their messages with semicolons, so one call can report several faults.
    /// The domain check assigns errMsg instead, which replaces any text appended earlier in this
    /// call and anything the caller passed in.
    /// </summary>
    public static bool IdeaUploadValidate(MAccount account, MIdea idea, ref string errMsg) {
      bool nResult = true;
      if (idea.Tag == MelrorixEnum.OnlineType.IsSetOnline) {
        return nResult;
      }
      
      //创意的标题，描述1和描述2出现了非法字节
      if (System.Text.RegularExpressions.Regex.IsMatch(idea.Title, _pattern)) {
        nResult = false;
        errMsg += "标题包含非法字节;";
      }
      if (System.Text.RegularExpressions.Regex.IsMatch(idea.Description1, _pattern)) {
        nResult = false;
        errMsg += "描述1包含非法字节;";
      }
      // Description2 is only tested when it is not string.Empty, so an empty second description is
      // allowed. Title and Description1 are always tested.
      if (idea.Description2 != string.Empty && System.Text.RegularExpressions.Regex.IsMatch(idea.Description2, _pattern)) {
        nResult = false;
        errMsg += "描述2包含非法字节";
      }
      // With a null account or no bound domains the domain check is skipped entirely, so only the
      // text checks decide the result.
      if (account != null && account.domains != null) {
      
        //创意访问URL域名验证
        if (!MyTools.ValidateDomains(account.domains, idea.VisitUrl, false)) {
          nResult = false;
          errMsg = "访问URL连接主域名和绑定的URL的主域名不一致";
        }
      }
      return nResult;
    }
    /// <summary>
    /// Extra ideas, super crown ideas, super crown keywords and crown common keys have no upload
    /// checks: these four validators accept every item and leave errMsg as it was.
    /// </summary>
    public static bool ExtraIdeaUploadValidate(MAccount account, MExtraidea idea, ref string errMsg) {
      return true;
    }
    public static bool SuperCrownideaUploadValidate(MAccount account, MSuperCrownidea idea, ref string errMsg) {
      return true;
    }
    public static bool SuperCrownkeywordUploadValidate(MAccount account, MSuperCrownkeyword keyword, ref string errMsg) {
      return true;
    }
    public static bool CrownCommonKeyUploadValidate(MAccount account, MCrownCommonKey keyword, ref string errMsg) {
      return true;
    }

    #endregion
    #region 关键词验证
    /// <summary>
    /// Key.Cpc is the text that is tested against the pattern and both negative-word lists. Every
    /// failing check appends its own message, so errMsg can collect up to four entries in one call.
    /// </summary>
    public static bool KeyUploadValidate(MAccount account, MPlan plan, MKeyWord key, ref string errMsg) {
      bool nResult = true;
      if (key.Tag == MelrorixEnum.OnlineType.IsSetOnline) {
        return nResult;
      }
      //非法字节
      if (System.Text.RegularExpressions.Regex.IsMatch(key.Cpc, _pattern)) {
        nResult = false;
        errMsg += "关键词包含非法字节;";
      }
      //否定关键词
      bool isNegativeWord = false;
      // Array.IndexOf compares strings with their ordinary equality, so the match is exact and
      // case-sensitive. Example: with NegativeWords {"free"}, a Cpc of "Free" is not found.
      if (plan.NegativeWords != null && plan.NegativeWords.Length > 0 && Array.IndexOf(plan.NegativeWords, key.Cpc) >= 0) {
        isNegativeWord = true;
      }
      // Both negative-word lists are reported only inside this block. When ExactNegativeWords is
      // null or empty, only NegativeWords can raise the negative-word error.
      if (isNegativeWord || (plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0)) {
        // When isNegativeWord is already true, the short-circuit skips IndexOf on
        // ExactNegativeWords, which matters because that array may be null on this path.
        if (isNegativeWord || Array.IndexOf(plan.ExactNegativeWords, key.Cpc) >= 0) {
          nResult = false;
          errMsg += "该词为否定关键词;";
        }
      }
      // As with ideas, a null account or null domain list turns off both URL checks.
      if (account != null && account.domains != null) {
        
        //关键词访问URL域名验证
        if (!MyTools.ValidateDomains(account.domains, key.VisitUrl, true)) {
          nResult = false;
          errMsg += "访问URL连接主域名和注册推广的URL的主域名不一致;";
        }
        //关键词移动访问URL域名验证
        if (!MyTools.ValidateDomains(account.domains, key.MobileVisitUrl, true)) {
          nResult = false;
          errMsg += "访问URL连接主域名和注册推广的移动访问URL的主域名不一致;";
        }
      }
      return nResult;
    }
    #endregion
    

    #region 上传 计划
    /// <summary>
    /// 上传计划之后，也会调用这个方法，跟新本地推广组信息
    /// </summary>
    public static void SetUploadedPlan(DBKey dbkey, long planId,
                                        MPlan plan,
                                        List<MGroup> groups,
                                        List<MKeyWord> keywords,
                                        List<MIdea> ideas,
                                        List<MExtraidea> extraideas,
                                        List<MSuperCrownidea> supercrownideas,
                                        List<MSuperCrownidea> mobileSupercrownideas,
                                        List<MSuperCrownkeyword> superCrownKeywords,
                                        List<MSuperCrownkeyword> mbSuperCrownKeywords,
                                        List<MCrownCommonKey> mbCrownCommonKeys) {
      // For each child list, the items of this plan are updated in memory first, and then the
      // matching database update is issued with the plan uuid and the new id. Items that belong to
      // other plans in the same list are left untouched.
      keywords.FindAll(key => key.Planuuid == plan.Planuuid)
              .ForEach(key => key.CpcPlanId = planId);
      BKeyWord.UpdateKeywordPlanId(dbkey, plan.Planuuid, planId);

      extraideas.FindAll(extridea => extridea.Planuuid == plan.Planuuid)
                .ForEach(idea => idea.CpcPlanId = planId);
      BExtraidea.UpdateExtraideaPlanId(dbkey, plan.Planuuid, planId);

      // Desktop and mobile super crown ideas go through the same data class and are told apart
      // only by the device type argument.
      supercrownideas.FindAll(extridea => extridea.Planuuid == plan.Planuuid)
                     .ForEach(idea => idea.CpcPlanId = planId);
      BSuperCrownidea.UpdateExtraideaPlanId(dbkey, plan.Planuuid, planId, MelrorixEnum.DeviceType.PC);
      
      mobileSupercrownideas.FindAll(extridea => extridea.Planuuid == plan.Planuuid)
                           .ForEach(idea => idea.CpcPlanId = planId);
      BSuperCrownidea.UpdateExtraideaPlanId(dbkey, plan.Planuuid, planId, MelrorixEnum.DeviceType.Mobile);
      
      superCrownKeywords.FindAll(crownKeyword => crownKeyword.Planuuid == plan.Planuuid)
                        .ForEach(crownKeyword => crownKeyword.CpcPlanId = planId);
      BSuperCrownkeyword.UpdateKeywordPlanId(dbkey, plan.Planuuid, planId);

      mbSuperCrownKeywords.FindAll(crownKeyword => crownKeyword.Planuuid == plan.Planuuid)
                          .ForEach(crownKeyword => crownKeyword.CpcPlanId = planId);
      // Mobile crown keywords use their own data class, unlike the mobile super crown ideas above.
      BMobileSuperCrownkeyword.UpdateKeywordPlanId(dbkey, plan.Planuuid, planId);
      
      mbCrownCommonKeys.FindAll(commonKeys => commonKeys.Planuuid == plan.Planuuid)
                       .ForEach(commonKeys => commonKeys.CpcPlanId = planId);
      BMobileCrownCommonKey.UpdateCrownCommonKeyPlanId(dbkey, plan.Planuuid, planId);

      ideas.FindAll(idea => idea.Planuuid == plan.Planuuid)
           .ForEach(idea => idea.CpcPlanId = planId);
      BIdea.UpdateIdeaPlanId(dbkey, plan.Planuuid, planId);

      // Groups are updated after every lower-level list, so all rows under the plan carry the
      // server plan id before the groups and the plan are saved.
      groups.FindAll(group => group.Planuuid == plan.Planuuid)
            .ForEach(group => group.CpcPlanId = planId);
      BGroup.UpdateGroupPlanId(dbkey, plan.Planuuid, planId);
      
      // The plan's own id and success tag are set in memory here and reach the database only
      // through the BPlan.Update call at the end.
      plan.CpcPlanId = planId;
      plan.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;

      #region 重置推广计划备份值
      // Each editable column has a Backup field compared with the current value and a Tag. After a
      // successful upload, the backup is set to the current value and the tag cleared whenever the
      // two differ or the tag is Ironed. If the value is unchanged and the tag holds any other
      // state, the tag is left as it is. Example: Budget 100 with BudgetBackup 80 ends with backup
      // 100 and tag None. The same rule is used for groups, keywords and ideas below.
      if (plan.BudgetBackup != plan.Budget || plan.BudgetTag == MelrorixEnum.ColumnState.Ironed) {
        plan.BudgetBackup = plan.Budget;
        plan.BudgetTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.CpcPlanNameBackup != plan.CpcPlanName || plan.CpcPlanNameTag == MelrorixEnum.ColumnState.Ironed) {
        plan.CpcPlanNameBackup = plan.CpcPlanName;
        plan.CpcPlanNameTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.ExactNegativeWordsBackup != plan.ExactNegativeWords || plan.ExactNegativeWordsTag == MelrorixEnum.ColumnState.Ironed) {
        plan.ExactNegativeWordsBackup = plan.ExactNegativeWords;
        plan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.ExcludeIpsBackup != plan.ExcludeIps || plan.ExcludeIpsTag == MelrorixEnum.ColumnState.Ironed) {
        plan.ExcludeIpsBackup = plan.ExcludeIps;
        plan.ExcludeIpsTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.JoinUnionBackup != plan.JoinUnion || plan.JoinUnionTag == MelrorixEnum.ColumnState.Ironed) {
        plan.JoinUnionBackup = plan.JoinUnion;
        plan.JoinUnionTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.NegativeWordsBackup != plan.NegativeWords || plan.NegativeWordsTag == MelrorixEnum.ColumnState.Ironed) {
        plan.NegativeWordsBackup = plan.NegativeWords;
        plan.NegativeWordsTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.PauseBackup != plan.Pause || plan.PauseTag == MelrorixEnum.ColumnState.Ironed) {
        plan.PauseBackup = plan.Pause;
        plan.PauseTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.RegionsBackup != plan.Regions || plan.RegionsTag == MelrorixEnum.ColumnState.Ironed) {
        plan.RegionsBackup = plan.Regions;
        plan.RegionsTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.ScheduleBackup != plan.Schedule || plan.ScheduleTag == MelrorixEnum.ColumnState.Ironed) {
        plan.ScheduleBackup = plan.Schedule;
        plan.ScheduleTag = MelrorixEnum.ColumnState.None;
      }
      if (plan.ShowProbBackup != plan.ShowProb || plan.ShowProbTag == MelrorixEnum.ColumnState.Ironed) {
        plan.ShowProbBackup = plan.ShowProb;
        plan.ShowProbTag = MelrorixEnum.ColumnState.None;
      }
      #endregion
      //更新本地数据库对应状态

      //计划重名标志
      plan.RepeatTag = PlanValue.GetPlanRepeatTag(plan.CpcPlanName);
      // Runs last, after RepeatTag has been recomputed from the current name, so a single update
      // saves the new id, success tag, reset backups and the flag together.
      BPlan.Update(dbkey, plan);
    }
    #endregion
    #region 上传 推广组
    /// <summary>
    /// 上传推广组之后，也会调用这个方法，跟新本地关键词和创意信息
    /// </summary>
    /// <param name="groupArray"></param>
    public static void SetUploadedGroup(DBKey dbkey,
                                        CpcGrpService.CpcGrpType[] groupArray,
                                        List<MGroup> groups,
                                        List<MKeyWord> keywords,
                                        List<MIdea> ideas,
                                        List<MExtraidea> extraideas,
                                        List<MSuperCrownidea> superCrownIdeas,
                                        List<MSuperCrownidea> mbSuperCrownIdeas,
                                        List<MSuperCrownkeyword> crownKeywords,
                                        List<MSuperCrownkeyword> mbCrownKeywords,
                                        List<MCrownCommonKey> mbCrownCommonkeys) {
      //将下次上传需要的groupId保存
      var kvp = new Dictionary<string, long>();// K : Groupuuid V : Groupid
      // groupArray must run in parallel with groups: the i-th response entry supplies the server
      // id for the i-th local group. The two must be in the same order, and groupArray must be at
      // least as long as groups, or the index throws.
      for (int i = 0; i < groups.Count; i++) {
        // kvp.Add throws on a repeated Groupuuid. Example: groups[0] with Groupuuid "g1" and
        // groupArray[0].cpcGrpId 501 adds g1 → 501, and every child item whose Groupuuid is g1
        // later gets 501 as its group id.
        kvp.Add(groups[i].Groupuuid, groupArray[i].cpcGrpId);
        
        //更新推广组信息
        groups[i].GroupID = groupArray[i].cpcGrpId;
        groups[i].Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
        #region 重置推广组备份值
        if (groups[i].ExactNegativeWordsBackup != groups[i].ExactNegativeWords || groups[i].ExactNegativeWordsTag == MelrorixEnum.ColumnState.Ironed) {
          groups[i].ExactNegativeWordsBackup = groups[i].ExactNegativeWords;
          groups[i].ExactNegativeWordsTag = MelrorixEnum.ColumnState.None;
        }
        if (groups[i].GroupNameBackup != groups[i].GroupName || groups[i].GroupNameTag == MelrorixEnum.ColumnState.Ironed) {
          groups[i].GroupNameBackup = groups[i].GroupName;
          groups[i].GroupNameTag = MelrorixEnum.ColumnState.None;
        }
        if (groups[i].MaxPriceBackup != groups[i].MaxPrice || groups[i].MaxPriceTag == MelrorixEnum.ColumnState.Ironed) {
          groups[i].MaxPriceBackup = groups[i].MaxPrice;
          groups[i].MaxPriceTag = MelrorixEnum.ColumnState.None;
        }
        if (groups[i].NegativeWordsBackup != groups[i].NegativeWords || groups[i].NegativeWordsTag == MelrorixEnum.ColumnState.Ironed) {
          groups[i].NegativeWordsBackup = groups[i].NegativeWords;
          groups[i].NegativeWordsTag = MelrorixEnum.ColumnState.None;
        }
        if (groups[i].PauseBackup != groups[i].Pause || groups[i].PauseTag == MelrorixEnum.ColumnState.Ironed) {
          groups[i].PauseBackup = groups[i].Pause;
          groups[i].PauseTag = MelrorixEnum.ColumnState.None;
        }
        #endregion

        //重名标志
        groups[i].RepeatTag = GroupValue.GetGroupRepeatTag(groups[i].Planuuid, groups[i].GroupName);
      }

      #region 关键词信息刷新
      // The indexer throws KeyNotFoundException for any item whose Groupuuid is not among the
      // uploaded groups, so each list passed in must contain only children of these groups. Each
      // in-memory update is followed by a database update that uses the same uuid-to-id
      // dictionary.
      keywords.ForEach(keyword => keyword.GroupID = kvp[keyword.Groupuuid]);
      BKeyWord.UpdateKeywordGroupId(dbkey,kvp);
      #endregion
      #region 创意信息刷新
      ideas.ForEach(idea => idea.GroupID = kvp[idea.Groupuuid]);
      BIdea.UpdateIdeaGroupId(dbkey, kvp);
      #endregion
      #region 基础创意刷新
      // Extra ideas and the crown types store the id in a property named GroupId instead of
      // GroupID, but the mapping is the same.
      extraideas.ForEach(extridea => extridea.GroupId = kvp[extridea.Groupuuid]);
      BExtraidea.UpdateExtraideaGroupId(dbkey, kvp);
      #endregion

      #region 超级皇冠创意刷新
      // The desktop and mobile super crown idea lists are refreshed separately through different
      // data classes, each with the same dictionary.
      superCrownIdeas.ForEach(superCrownIdea => superCrownIdea.GroupId = kvp[superCrownIdea.Groupuuid]);
      BSuperCrownidea.UpdateExtraideaGroupId(dbkey, kvp);

      mbSuperCrownIdeas.ForEach(superCrownIdea => superCrownIdea.GroupId = kvp[superCrownIdea.Groupuuid]);
      BMobileSuperCrownidea.UpdateExtraideaGroupId(dbkey, kvp);

      crownKeywords.ForEach(superCrownkeyword => superCrownkeyword.GroupId = kvp[superCrownkeyword.Groupuuid]);
      BSuperCrownkeyword.UpdateKeywordGroupId(dbkey, kvp);

      mbCrownKeywords.ForEach(superCrownkeyword => superCrownkeyword.GroupId = kvp[superCrownkeyword.Groupuuid]);
      BMobileSuperCrownkeyword.UpdateKeywordGroupId(dbkey, kvp);

      mbCrownCommonkeys.ForEach(crownCommonKey => crownCommonKey.GroupId = kvp[crownCommonKey.Groupuuid]);
      BMobileCrownCommonKey.UpdateCrownCommonKeyGroupId(dbkey, kvp);
      #endregion

      // Groups are saved in one call after every child table, carrying the server ids, tags, reset
      // backups and repeat flags set in the loop.
      BGroup.Update(dbkey, groups);
    }
    #endregion
    #region 上传 关键词
    /// <summary>
    /// Local and returned keywords are paired by a text key built from group id and keyword text,
    /// not by position. Any exception is logged and swallowed, so if anything throws before
    /// BKeyWord.Update, nothing from this batch is saved and the caller is not told.
    /// </summary>
    public static void SetUploadKeyword(DBKey dbkey, CpcService.CpcType[] keywordArray, List<MKeyWord> keys) {
      // A null response leaves every local keyword unchanged.
      if (keywordArray == null) {
        return;
      }

      var uuidKeyDic = new Dictionary<string, MKeyWord>();
      
      try {
        #region 建立关键词字典
        string resultCpc = string.Empty;
        foreach (var key in keys) {
          // Key is the group id digits followed by the half-width, trimmed keyword text. Example:
          // GroupID 501 and Cpc "shoes " give "501shoes".
          resultCpc = key.GroupID.ToString() + MyConvert.ConvertFullToHalf(key.Cpc).Trim();
          // Only the first keyword with a given key is kept. A later keyword with the same group
          // and text is not in the dictionary and so is never updated from the response.
          if (!uuidKeyDic.Keys.Contains(resultCpc)) {
            uuidKeyDic.Add(resultCpc, key);
          }
        }
        #endregion
        // Clearing the parameter only drops this method's own reference; the caller's list is
        // unaffected.
        keys = null;

        var uploadedKeys = new List<MKeyWord>();
        for (int i = 0; i != keywordArray.Length; i++) {
          // Response entries with cpcId 0 or below are skipped, and their local keywords keep
          // their current tag and id.
          if (keywordArray[i].cpcId > 0) {
            // A returned keyword that has no local match is skipped, and the rest of the batch is
            // still saved.
            MKeyWord key;
            // The key uses the response's cpcGrpId, so a match is found only when the local
            // GroupID already holds the server group id, as SetUploadedGroup sets it.
            uuidKeyDic.TryGetValue(keywordArray[i].cpcGrpId.ToString() + MyConvert.ConvertFullToHalf(keywordArray[i].cpc).Trim(), out key);
            if (key != null) {
              key.CpcId = keywordArray[i].cpcId;
              // The numeric status from the response is cast straight to the local enum.
              key.Status = (MelrorixEnum.StatusAll)keywordArray[i].status;
              key.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
              #region 重置关键词备份值
              // Same backup-reset rule as for plans, applied to the six editable keyword columns.
              if (key.MatchTypeBackup != key.MatchType || key.MatchTypeTag == MelrorixEnum.ColumnState.Ironed) {
                key.MatchTypeBackup = key.MatchType;
                key.MatchTypeTag = MelrorixEnum.ColumnState.None;
              }
              if (key.PauseBackup != key.Pause || key.PauseTag == MelrorixEnum.ColumnState.Ironed) {
                key.PauseBackup = key.Pause;
                key.PauseTag = MelrorixEnum.ColumnState.None;
              }
              if (key.PriceBackup != key.Price || key.PriceTag == MelrorixEnum.ColumnState.Ironed) {
                key.PriceBackup = key.Price;
                key.PriceTag = MelrorixEnum.ColumnState.None;
              }
              if (key.VisitUrlBackup != key.VisitUrl || key.VisitUrlTag == MelrorixEnum.ColumnState.Ironed) {
                key.VisitUrlBackup = key.VisitUrl;
                key.VisitUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (key.MobileVisitUrlBackup != key.MobileVisitUrl || key.MobileVisitUrlTag == MelrorixEnum.ColumnState.Ironed) {
                key.MobileVisitUrlBackup = key.MobileVisitUrl;
                key.MobileVisitUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (key.IsGroupPriceBackup != key.IsGroupPrice || key.IsGroupPriceTag == MelrorixEnum.ColumnState.Ironed) {
                key.IsGroupPriceBackup = key.IsGroupPrice;
                key.IsGroupPriceTag = MelrorixEnum.ColumnState.None;
              }
              #endregion
              //重名标志
              key.RepeatTag = KeywordValue.GetKeywordRepeatTag(key.Groupuuid, key.Cpc);

              uploadedKeys.Add(key);
            }
          }
        }

        // Only matched keywords are saved, in one batch.
        BKeyWord.Update(dbkey, uploadedKeys);
      }
      catch (Exception ex) {
        // The error is written at debug level and the method returns normally.
        MyLog.DalSqlite.Print.Debug("上传完成，更新本地数据出错", ex);
        return;
      }
      finally {
        // Only the local dictionary reference is dropped; the keyword objects themselves stay
        // referenced by the caller.
        uuidKeyDic = null;
      }
    }
    #endregion
    #region 上传 创意
    /// <summary>
    /// In batch mode, ideaUuids runs in parallel with ideaArray and names the local idea for each
    /// response entry. Otherwise each entry is matched by content. As in SetUploadKeyword, any
    /// exception is logged and swallowed, and nothing is saved in that case.
    /// </summary>
    public static void SetUploadIdea(DBKey dbkey, CpcIdeaService.CpcIdeaType[] ideaArray, List<MIdea> ideas, bool isBatch, List<string> ideaUuids) {
      if (ideaArray == null) {
        return;
      }

      var uploadedIdeas = new List<MIdea>();
      var uuidIdeaDic = new Dictionary<string, MIdea>();

      try {
        //取出创意和创意uuid的字典
        uuidIdeaDic = ideas.ToDictionary(i => i.Ideauuid);
        for (int i = 0; i != ideaArray.Length; i++) {
          if (ideaArray[i].cpcIdeaId > 0) {
            MIdea idea =null;
            if (isBatch) {
              // A uuid that is not present in ideas makes the indexer throw, which aborts the
              // whole batch through the catch, unlike the Find-based lookups further down, which
              // just skip.
              idea = uuidIdeaDic[ideaUuids[i]];
            } else {
              string resultVisitUrl =      ideaArray[i].visitUrl.StartsWith("http://")      ? ideaArray[i].visitUrl.Substring(7)      : ideaArray[i].visitUrl;
              string resultShowUrl =       ideaArray[i].showUrl.StartsWith("http://")       ? ideaArray[i].showUrl.Substring(7)       : ideaArray[i].showUrl;
              string resultMobileVisitUrl = string.Empty;
              string resultMobileShowUrl = string.Empty;
              if (!string.IsNullOrEmpty(ideaArray[i].mobileVisitUrl)) {
                resultMobileVisitUrl = ideaArray[i].mobileVisitUrl.StartsWith("http://")       ? ideaArray[i].mobileVisitUrl.Substring(7)     : ideaArray[i].mobileVisitUrl;
              }
              if (!string.IsNullOrEmpty(ideaArray[i].mobileShowUrl)) {
                resultMobileShowUrl = ideaArray[i].mobileShowUrl.StartsWith("http://") ? ideaArray[i].mobileShowUrl.Substring(7) : ideaArray[i].mobileShowUrl;
              }
              // Returns the first local idea for which all eight comparisons hold: the three texts
              // after ConvertFullToHalf, the group id against cpcGrpId, and the four URLs after
              // prefix stripping. If two local ideas are identical in these fields, the later one
              // is never matched on this path.
              idea = ideas.Find(item => {
                string visitUrl = item.VisitUrl.StartsWith("http://") ? item.VisitUrl.Substring(7) : item.VisitUrl;
                string showUrl = item.ShowUrl.StartsWith("http://") ? item.ShowUrl.Substring(7) : item.ShowUrl;
                string mobileVisitUrl = item.MobileVisitUrl.StartsWith("http://") ? item.MobileVisitUrl.Substring(7) : item.MobileVisitUrl;
                string mobileShowUrl = item.MobileShowUrl.StartsWith("http://") ? item.MobileShowUrl.Substring(7) : item.MobileShowUrl;
                return (MyConvert.ConvertFullToHalf(item.Title).Equals(MyConvert.ConvertFullToHalf(ideaArray[i].title)) &&
                        MyConvert.ConvertFullToHalf(item.Description1).Equals(MyConvert.ConvertFullToHalf(ideaArray[i].description1)) &&
                        MyConvert.ConvertFullToHalf(item.Description2).Equals(MyConvert.ConvertFullToHalf(ideaArray[i].description2)) &&
                         item.GroupID.Equals(ideaArray[i].cpcGrpId) &&
                         visitUrl.Equals(resultVisitUrl) &&
                         showUrl.Equals(resultShowUrl) &&
                         mobileVisitUrl.Equals(resultMobileVisitUrl) &&
                         mobileShowUrl.Equals(resultMobileShowUrl));

              });
            }

            // An unmatched response entry is skipped; its server id is not recorded anywhere.
            if (idea != null) {
              idea.IdeaID = ideaArray[i].cpcIdeaId;
              idea.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
              #region 重置创意备份值
              // Status is copied from the response before the column backups are reset.
              idea.Status = (MelrorixEnum.StatusAll)ideaArray[i].status;
              // Same backup-reset rule as for plans, over the nine editable idea columns.
              if (idea.Description1Backup != idea.Description1 || idea.Description1Tag == MelrorixEnum.ColumnState.Ironed) {
                idea.Description1Backup = idea.Description1;
                idea.Description1Tag = MelrorixEnum.ColumnState.None;
              }
              if (idea.Description2Backup != idea.Description2 || idea.Description2Tag == MelrorixEnum.ColumnState.Ironed) {
                idea.Description2Backup = idea.Description2;
                idea.Description2Tag = MelrorixEnum.ColumnState.None;
              }
              if (idea.TitleBackup != idea.Title || idea.TitleTag == MelrorixEnum.ColumnState.Ironed) {
                idea.TitleBackup = idea.Title;
                idea.TitleTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.VisitUrlBackup != idea.VisitUrl || idea.VisitUrlTag == MelrorixEnum.ColumnState.Ironed) {
                idea.VisitUrlBackup = idea.VisitUrl;
                idea.VisitUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.ShowUrlBackup != idea.ShowUrl || idea.ShowUrlTag == MelrorixEnum.ColumnState.Ironed) {
                idea.ShowUrlBackup = idea.ShowUrl;
                idea.ShowUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.MobileVisitUrlBackup != idea.MobileVisitUrl || idea.MobileVisitUrlTag == MelrorixEnum.ColumnState.Ironed) {
                idea.MobileVisitUrlBackup = idea.MobileVisitUrl;
                idea.MobileVisitUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.MobileShowUrlBackup != idea.MobileShowUrl || idea.MobileShowUrlTag == MelrorixEnum.ColumnState.Ironed) {
                idea.MobileShowUrlBackup = idea.MobileShowUrl;
                idea.MobileShowUrlTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.PauseBackup != idea.Pause || idea.PauseTag == MelrorixEnum.ColumnState.Ironed) {
                idea.PauseBackup = idea.Pause;
                idea.PauseTag = MelrorixEnum.ColumnState.None;
              }
              if (idea.PreferenceBackup != idea.Preference || idea.PreferenceTag == MelrorixEnum.ColumnState.Ironed) {
                idea.PreferenceBackup = idea.Preference;
                idea.PreferenceTag = MelrorixEnum.ColumnState.None;
              }
              #endregion
              //重名标志
              idea.RepeatTag = IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2,idea.ShowUrl,idea.VisitUrl);

              uploadedIdeas.Add(idea);
            }
          }
        }
        // Only matched ideas are saved, in one call.
        BIdea.Update(dbkey, uploadedIdeas);
      }
      catch (Exception ex) {
        MyLog.DalSqlite.Print.Debug("上传完成，更新本地数据出错", ex);
        return;
      }
      finally {
        uuidIdeaDic=null;
        // Clears the local reference only; the caller's list is untouched.
        ideas=null;
      }
    }
    /// <summary>
    /// Returns the value of the first optInt entry whose key equals the argument. It returns 0 when
    /// idea is null, optInt is null or no entry matches, so a stored value of 0 looks the same as a
    /// missing key.
    /// </summary>
    private int GetIntOpt(CpcIdeaService.CpcIdeaType idea, string key) {
      int nResult = 0;
      if (idea == null ||
          idea.opt.optInt == null) {
        return nResult;
      }
      foreach (var item in idea.opt.optInt) {
        if (item.key == key) {
          nResult = item.value;
          break;
        }
      }
      return nResult;
    }
    #endregion
    #region 上传 基础创意
    /// <summary>
    /// Pairs each returned extra idea with a local one, either through the parallel uuid list in
    /// batch mode or by group id and device type. It records the server id, statuses, subchain ids
    /// and picture data, then saves the matched ideas together. Unlike the keyword and idea methods
    /// there is no try block, so exceptions reach the caller.
    /// </summary>
    public static void SetUploadExtraIdea(DBKey dbkey, CpcExtraIdeaService.CpcExIdeaType[] extraideaArray, List<MExtraidea> extraideas, bool isBatch, List<string> extraideaUuids) {
      if (extraideaArray == null) {
        return;
      }

      var uploadedIdeas = new List<MExtraidea>();
      for (int i = 0; i != extraideaArray.Length; i++) {
        if (extraideaArray[i].cpcExtraIdeaId > 0) {
          MExtraidea idea = null;
          if (isBatch) {
            // Find returns null when no local item carries that uuid, and the entry is then
            // skipped. extraideaUuids must be at least as long as the response array.
            idea = extraideas.Find(o => o.Extraideauuid == extraideaUuids[i]);
          } else {
            // Matches the first local extra idea with the same group id and device type, which
            // assumes at most one per group and device.
            idea = extraideas.Find(extraidea => extraidea.GroupId.Equals(extraideaArray[i].cpcGrpId) && extraidea.DeviceType.Equals(extraideaArray[i].cpcExtraIdeaDeviceType));
          }
          
          if (idea != null) {
            idea.ExtraideaId = extraideaArray[i].cpcExtraIdeaId;
            idea.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置基础创意备份值
            // The pause backup is copied unconditionally and LocalState is cleared, instead of
            // using the compare-and-tag rule used for plans.
            idea.PauseBackup = idea.Pause;
            idea.LocalState = MelrorixEnum.ErrorCode.None;
            // Both review statuses are numeric values cast directly to the local enum.
            idea.SubchainStatus = (MelrorixEnum.StatusAll)extraideaArray[i].subChainCheckStatus;
            idea.PicStatus = (MelrorixEnum.StatusAll)extraideaArray[i].picCheckStatus;
            if (extraideaArray[i].exIdeaSubChains != null) {
              foreach (var chainType in extraideaArray[i].exIdeaSubChains) {
                // Response subchains are matched to local ones by rank. One with no local rank is
                // skipped, as the uploaders do. SingleOrDefault throws if two local subchains share a rank.
                var sc = (idea.SubchainList.Cast<MExtraideaSubchain>()).SingleOrDefault(r => r.Rank == chainType.rank);
                if (sc == null) {
                  continue;
                }
                sc.SubchainId = chainType.exIdeaSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
            }
            // The response carries a single picture, and every local picture in PicList receives
            // that same id and CDN URL.
            if (extraideaArray[i].exIdeaPic != null) {
              foreach (var pic in idea.PicList) {
                pic.PicId = extraideaArray[i].exIdeaPic.exIdeaPicId;
                pic.PicCdnUrl = extraideaArray[i].exIdeaPic.picUploadUrl;
                pic.PicTag = MelrorixEnum.ColumnState.None;
                pic.PicBackup = pic.Pic;
                pic.PicUrlTag = MelrorixEnum.ColumnState.None;
                pic.PicUrlBackup = pic.PicUrl;
              }
            }
            #endregion
            uploadedIdeas.Add(idea);
          }
        }
      }
      // Saves only matched items; entries with no id or no local match are left out.
      BExtraidea.Update(dbkey, uploadedIdeas);
    }
    #endregion
    #region 上传 移动通投基础创意
    /// <summary>
    /// Pairs returned crown common keys with local ones, either through the uuid list or by group
    /// id and device type. It resets the subchain and picture backups row by row, then saves them
    /// together. The batch lookup reads the Extraideauuid field of each local item.
    /// </summary>
    public static void SetUploadMobileCrownCommonkey(DBKey dbkey,CrownCommonKeyService.CrownCommonKeyType[] crownCommonkeyArray, List<MCrownCommonKey> crownCommonkeys, bool isBatch, List<string> crownCommonkeyUuids) {
      if (crownCommonkeyArray == null) {
        return;
      }

      var uploadedKeys = new List<MCrownCommonKey>();

      for (int i = 0; i != crownCommonkeyArray.Length; i++) {
        if (crownCommonkeyArray[i].crownCommonKeyId > 0) {
          MCrownCommonKey crownCommonkey = null;
          if (isBatch) {
            crownCommonkey = crownCommonkeys.Find(o => o.Extraideauuid == crownCommonkeyUuids[i]);
          } else {
            crownCommonkey = crownCommonkeys.Find(key => key.GroupId.Equals(crownCommonkeyArray[i].cpcGrpId) 
                                                      && key.DeviceType.Equals(crownCommonkeyArray[i].deviceType));
          }

          if (crownCommonkey != null) {
            crownCommonkey.ExtraideaId = crownCommonkeyArray[i].crownCommonKeyId;
            crownCommonkey.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置通投创意备份值
            crownCommonkey.PauseBackup = crownCommonkey.Pause;
            crownCommonkey.LocalState = MelrorixEnum.ErrorCode.None;
            crownCommonkey.Status = (MelrorixEnum.StatusAll)crownCommonkeyArray[i].status;
            // A null row list skips all subchain and picture resets, but the id, tag and status
            // set above are still saved.
            if (crownCommonkeyArray[i].crownCommonKeyRowList != null) {
              // Rows are handled by position. Row 0 uses the center-title and single-chain ranks
              // with the ChainOne picture, row 1 the medium ranks with ChainTwo, and row 2 the
              // exceptional ranks with ChainThree. A row at index 3 or later reassigns nothing, so
              // it repeats the resets with the ranks left by row 2.
              var count = crownCommonkeyArray[i].crownCommonKeyRowList.Length;

              // These starting values are overwritten when j is 0; they only give the variables a
              // definite value before the loop.
              var rankTitle = CrownCommonKeySubchainRank.CenterTitle;
              var rank1 = CrownCommonKeySubchainRank.SingleChainCommon1;
              var rank2 = CrownCommonKeySubchainRank.SingleChainCommon2;
              var rank3 = CrownCommonKeySubchainRank.SingleChainCommon3;
              var rank4 = CrownCommonKeySubchainRank.SingleChainCommon4;
              var rank5 = CrownCommonKeySubchainRank.SingleChainCommon5;
              var rank6 = CrownCommonKeySubchainRank.SingleChainCommon6;
              var rank7 = CrownCommonKeySubchainRank.SingleChainCommon7;
              var rank8 = CrownCommonKeySubchainRank.SingleChainCommon8;

              // The three pictures are looked up once by type before the row loop. SingleOrDefault
              // throws if two pictures share a type, and yields null if none has it.
              var pic1 = crownCommonkey.PicList.Cast<MCrownCommonKeyPic>().SingleOrDefault(p => p.PicType == CrownCommonKeyPicType.ChainOne);
              var pic2 = crownCommonkey.PicList.Cast<MCrownCommonKeyPic>().SingleOrDefault(p => p.PicType == CrownCommonKeyPicType.ChainTwo);
              var pic3 = crownCommonkey.PicList.Cast<MCrownCommonKeyPic>().SingleOrDefault(p => p.PicType == CrownCommonKeyPicType.ChainThree);
              
              for (int j = 0; j < count; j++) {
                if (j == 0) {
                  rankTitle = CrownCommonKeySubchainRank.CenterTitle;
                  rank1 = CrownCommonKeySubchainRank.SingleChainCommon1;
                  rank2 = CrownCommonKeySubchainRank.SingleChainCommon2;
                  rank3 = CrownCommonKeySubchainRank.SingleChainCommon3;
                  rank4 = CrownCommonKeySubchainRank.SingleChainCommon4;
                  rank5 = CrownCommonKeySubchainRank.SingleChainCommon5;
                  rank6 = CrownCommonKeySubchainRank.SingleChainCommon6;
                  rank7 = CrownCommonKeySubchainRank.SingleChainCommon7;
                  rank8 = CrownCommonKeySubchainRank.SingleChainCommon8;

                  if (pic1 != null) {
                    // A null row still has its picture's tags and backups reset; only the picture
                    // id and CDN URL are left unchanged.
                    if (crownCommonkeyArray[i].crownCommonKeyRowList[j] != null) {
                      pic1.PicId = crownCommonkeyArray[i].crownCommonKeyRowList[j].picId;
                      pic1.PicCdnUrl = crownCommonkeyArray[i].crownCommonKeyRowList[j].picUrl;
                    }
                    pic1.PicTag = MelrorixEnum.ColumnState.None;
                    pic1.PicBackup = pic1.Pic;
                    pic1.PicUrlTag = MelrorixEnum.ColumnState.None;
                    pic1.PicUrlBackup = pic1.PicUrl;
                    // Reassigns the type the picture was found by, so its value does not change.
                    pic1.PicType = CrownCommonKeyPicType.ChainOne;
                  }
                } else if (j == 1) {
                  rankTitle = CrownCommonKeySubchainRank.MediumTitle;
                  rank1 = CrownCommonKeySubchainRank.MediumChainCommon1;
                  rank2 = CrownCommonKeySubchainRank.MediumChainCommon2;
                  rank3 = CrownCommonKeySubchainRank.MediumChainCommon3;
                  rank4 = CrownCommonKeySubchainRank.MediumChainCommon4;
                  rank5 = CrownCommonKeySubchainRank.MediumChainCommon5;
                  rank6 = CrownCommonKeySubchainRank.MediumChainCommon6;
                  rank7 = CrownCommonKeySubchainRank.MediumChainCommon7;
                  rank8 = CrownCommonKeySubchainRank.MediumChainCommon8;

                  if (pic2 != null) {
                    if (crownCommonkeyArray[i].crownCommonKeyRowList[j] != null) {
                      pic2.PicId = crownCommonkeyArray[i].crownCommonKeyRowList[j].picId;
                      pic2.PicCdnUrl = crownCommonkeyArray[i].crownCommonKeyRowList[j].picUrl;
                    }
                    pic2.PicTag = MelrorixEnum.ColumnState.None;
                    pic2.PicBackup = pic2.Pic;
                    pic2.PicUrlTag = MelrorixEnum.ColumnState.None;
                    pic2.PicUrlBackup = pic2.PicUrl;
                    pic2.PicType = CrownCommonKeyPicType.ChainTwo;
                  }
                } else if (j == 2) {
                  rankTitle = CrownCommonKeySubchainRank.ExceptionalTitle;
                  rank1 = CrownCommonKeySubchainRank.ExceptionalChain1;
                  rank2 = CrownCommonKeySubchainRank.ExceptionalChain2;
                  rank3 = CrownCommonKeySubchainRank.ExceptionalChain3;
                  rank4 = CrownCommonKeySubchainRank.ExceptionalChain4;
                  rank5 = CrownCommonKeySubchainRank.ExceptionalChain5;
                  rank6 = CrownCommonKeySubchainRank.ExceptionalChain6;
                  rank7 = CrownCommonKeySubchainRank.ExceptionalChain7;
                  rank8 = CrownCommonKeySubchainRank.ExceptionalChain8;

                  if (pic3 != null) {
                    if (crownCommonkeyArray[i].crownCommonKeyRowList[j] != null) {
                      pic3.PicId = crownCommonkeyArray[i].crownCommonKeyRowList[j].picId;
                      pic3.PicCdnUrl = crownCommonkeyArray[i].crownCommonKeyRowList[j].picUrl;
                      
                    }
                    pic3.PicTag = MelrorixEnum.ColumnState.None;
                    pic3.PicBackup = pic3.Pic;
                    pic3.PicUrlTag = MelrorixEnum.ColumnState.None;
                    pic3.PicUrlBackup = pic3.PicUrl;
                    pic3.PicType = CrownCommonKeyPicType.ChainThree;
                  }
                }

                // The title subchain of the current row has only its name backup and tag reset.
                // The eight link ranks below also reset URL backup and tag. A rank with no local
                // subchain is skipped.
                var sc1 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rankTitle);
                if (sc1 != null) {
                  sc1.NameBackup = sc1.Name;
                  sc1.NameTag = MelrorixEnum.ColumnState.None;
                }

                var sc2 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank1);
                if (sc2 != null) {
                  sc2.NameBackup = sc2.Name;
                  sc2.NameTag = MelrorixEnum.ColumnState.None;
                  sc2.UrlBackup = sc2.Url;
                  sc2.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc3 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank2);
                if (sc3 != null) {
                  sc3.NameBackup = sc3.Name;
                  sc3.NameTag = MelrorixEnum.ColumnState.None;
                  sc3.UrlBackup = sc3.Url;
                  sc3.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc4 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank3);
                if (sc4 != null) {
                  sc4.NameBackup = sc4.Name;
                  sc4.NameTag = MelrorixEnum.ColumnState.None;
                  sc4.UrlBackup = sc4.Url;
                  sc4.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc5 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank4);
                if (sc5 != null) {
                  sc5.NameBackup = sc5.Name;
                  sc5.NameTag = MelrorixEnum.ColumnState.None;
                  sc5.UrlBackup = sc5.Url;
                  sc5.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc6 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank5);
                if (sc6 != null) {
                  sc6.NameBackup = sc6.Name;
                  sc6.NameTag = MelrorixEnum.ColumnState.None;
                  sc6.UrlBackup = sc6.Url;
                  sc6.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc7 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank6);
                if (sc7 != null) {
                  sc7.NameBackup = sc7.Name;
                  sc7.NameTag = MelrorixEnum.ColumnState.None;
                  sc7.UrlBackup = sc7.Url;
                  sc7.UrlTag = MelrorixEnum.ColumnState.None;
                }

                var sc8 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank7);
                if (sc8 != null) {
                  sc8.NameBackup = sc8.Name;
                  sc8.NameTag = MelrorixEnum.ColumnState.None;
                  sc8.UrlBackup = sc8.Url;
                  sc8.UrlTag = MelrorixEnum.ColumnState.None;
                }

                // The last link rank of each row has its Name replaced with a fixed label before
                // the backup is taken, so the saved name and backup match and the column reads as
                // unchanged.
                var sc10 = crownCommonkey.SubchainList.Cast<MCrownCommonKeySubchain>().SingleOrDefault(r => r.Rank == rank8);
                if (sc10 != null) {
                  sc10.Name = "更多>>";
                  sc10.NameBackup = sc10.Name;
                  sc10.NameTag = MelrorixEnum.ColumnState.None;
                  sc10.UrlBackup = sc10.Url;
                  sc10.UrlTag = MelrorixEnum.ColumnState.None;
                }
              }
            }
            #endregion
            uploadedKeys.Add(crownCommonkey);
          }
        }
      }
      // Saves every matched key, including those whose row list was null.
      BMobileCrownCommonKey.Update(dbkey, uploadedKeys);
    }
    #endregion
    #region 上传 超级皇冠创意
    /// <summary>
    /// Pairs returned desktop super crown ideas with local ones and copies the server ids into the
    /// idea and each of its subchains, matched by name and rank, and into its main picture. It then
    /// saves them together through BSuperCrownidea. An entry with scId 0 or below, or with no local
    /// match, is skipped.
    /// </summary>
    public static void SetUploadSuperCrownidea(DBKey dbkey, SuperCrownService.CpcSuperCrownType[] extraideaArray, List<MSuperCrownidea> superCrownideas, bool isBatch, List<string> superCrownideaUuids) {
      if (extraideaArray == null) {
        return;
      }

      var uploadedIdeas = new List<MSuperCrownidea>();
      for (int i = 0; i != extraideaArray.Length; i++) {
        if (extraideaArray[i].scId > 0) {
          MSuperCrownidea idea = null;
          if (isBatch) {
            idea = superCrownideas.Find(o => o.Extraideauuid == superCrownideaUuids[i]);
          } else {
            // Without batch mode, the first local idea with the same group id and device type is
            // taken.
            idea = superCrownideas.Find(extraidea => extraidea.GroupId.Equals(extraideaArray[i].cpcGrpId) && extraidea.DeviceType.Equals(extraideaArray[i].scDeviceType));
          }

          if (idea != null) {
            idea.ExtraideaId = extraideaArray[i].scId;
            idea.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置超级皇冠创意备份值
            // Pause and description backups are copied unconditionally and LocalState cleared; the
            // mobile variant does not copy the description backup.
            idea.PauseBackup = idea.Pause;
            idea.DescriptionBackup = idea.Description;
            idea.LocalState = MelrorixEnum.ErrorCode.None;
            idea.Status = (MelrorixEnum.StatusAll)extraideaArray[i].scStatus;
            if (extraideaArray[i].scActivityType != null) {
              foreach (var activityType in extraideaArray[i].scActivityType) {
                // Activity subchains are matched by name among the ActivityUrl and AdSlogan ranks;
                // an activity with no local match is skipped.
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == activityType.activityDesc && (r.Rank == SupercrownideaSubchainRank.ActivityUrl || r.Rank == SupercrownideaSubchainRank.AdSlogan));
                if (sc != null) {
                  sc.SubchainId = activityType.activityId;
                  sc.NameTag = MelrorixEnum.ColumnState.None;
                  sc.NameBackup = sc.Name;
                  sc.UrlTag = MelrorixEnum.ColumnState.None;
                  sc.UrlBackup = sc.Url;
                }
              }
            }
            if (extraideaArray[i].scTextSubChainType != null) {
              if (extraideaArray[i].scTextSubChainType.subChain1 != null) {
                // Each returned text subchain is matched by name among local subchains whose rank
                // lies between TextSubChain1 and TextSubChain4 inclusive. So subChain1 may update
                // any subchain in that range that carries the same name, not only the first one.
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain1.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain1.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain2 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain2.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain2.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain3 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain3.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain3.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain4 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain4.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain4.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
            }
            // scSublistType is read by position: index 0 updates the BigLink ranks, 1 MediumLink,
            // 2 BaseLink and 3 ExpertLink, and each block runs only when the array is long enough.
            // Example: a length of 2 updates the Big and Medium links and leaves Base and Expert
            // alone.
            if (extraideaArray[i].scSublistType != null) {
              if (extraideaArray[i].scSublistType.Length > 0/*apiBig*/ ) {
                var sc1 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BigLink1);
                // column1 to column5 of a sublist entry supply the ids for local ranks Link1 to
                // Link5 of the same level.
                sc1.SubchainId = extraideaArray[i].scSublistType[0/*apiBig*/].column1.colId;
                sc1.NameTag = MelrorixEnum.ColumnState.None;
                sc1.NameBackup = sc1.Name;
                sc1.UrlTag = MelrorixEnum.ColumnState.None;
                sc1.UrlBackup = sc1.Url;

                var sc2 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BigLink2);
                sc2.SubchainId = extraideaArray[i].scSublistType[0/*apiBig*/].column2.colId;
                sc2.NameTag = MelrorixEnum.ColumnState.None;
                sc2.NameBackup = sc2.Name;
                sc2.UrlTag = MelrorixEnum.ColumnState.None;
                sc2.UrlBackup = sc2.Url;

                var sc3 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BigLink3);
                sc3.SubchainId = extraideaArray[i].scSublistType[0/*apiBig*/].column3.colId;
                sc3.NameTag = MelrorixEnum.ColumnState.None;
                sc3.NameBackup = sc3.Name;
                sc3.UrlTag = MelrorixEnum.ColumnState.None;
                sc3.UrlBackup = sc3.Url;

                var sc4 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BigLink4);
                sc4.SubchainId = extraideaArray[i].scSublistType[0/*apiBig*/].column4.colId;
                sc4.NameTag = MelrorixEnum.ColumnState.None;
                sc4.NameBackup = sc4.Name;
                sc4.UrlTag = MelrorixEnum.ColumnState.None;
                sc4.UrlBackup = sc4.Url;

                var sc5 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BigLink5);
                sc5.SubchainId = extraideaArray[i].scSublistType[0/*apiBig*/].column5.colId;
                sc5.NameTag = MelrorixEnum.ColumnState.None;
                sc5.NameBackup = sc5.Name;
                sc5.UrlTag = MelrorixEnum.ColumnState.None;
                sc5.UrlBackup = sc5.Url;
              }
              if (extraideaArray[i].scSublistType.Length > 1 /*apiMedium*/){
                var sc1 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.MediumLink1);
                sc1.SubchainId = extraideaArray[i].scSublistType[1/*apiMedium*/].column1.colId;
                sc1.NameTag = MelrorixEnum.ColumnState.None;
                sc1.NameBackup = sc1.Name;
                sc1.UrlTag = MelrorixEnum.ColumnState.None;
                sc1.UrlBackup = sc1.Url;

                var sc2 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.MediumLink2);
                sc2.SubchainId = extraideaArray[i].scSublistType[1/*apiMedium*/].column2.colId;
                sc2.NameTag = MelrorixEnum.ColumnState.None;
                sc2.NameBackup = sc2.Name;
                sc2.UrlTag = MelrorixEnum.ColumnState.None;
                sc2.UrlBackup = sc2.Url;

                var sc3 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.MediumLink3);
                sc3.SubchainId = extraideaArray[i].scSublistType[1/*apiMedium*/].column3.colId;
                sc3.NameTag = MelrorixEnum.ColumnState.None;
                sc3.NameBackup = sc3.Name;
                sc3.UrlTag = MelrorixEnum.ColumnState.None;
                sc3.UrlBackup = sc3.Url;

                var sc4 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.MediumLink4);
                sc4.SubchainId = extraideaArray[i].scSublistType[1/*apiMedium*/].column4.colId;
                sc4.NameTag = MelrorixEnum.ColumnState.None;
                sc4.NameBackup = sc4.Name;
                sc4.UrlTag = MelrorixEnum.ColumnState.None;
                sc4.UrlBackup = sc4.Url;

                var sc5 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.MediumLink5);
                sc5.SubchainId = extraideaArray[i].scSublistType[1/*apiMedium*/].column5.colId;
                sc5.NameTag = MelrorixEnum.ColumnState.None;
                sc5.NameBackup = sc5.Name;
                sc5.UrlTag = MelrorixEnum.ColumnState.None;
                sc5.UrlBackup = sc5.Url;
              }
              if (extraideaArray[i].scSublistType.Length > 2  /*apiBase*/){
                var sc1 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BaseLink1);
                sc1.SubchainId = extraideaArray[i].scSublistType[2/*apiBase*/].column1.colId;
                sc1.NameTag = MelrorixEnum.ColumnState.None;
                sc1.NameBackup = sc1.Name;
                sc1.UrlTag = MelrorixEnum.ColumnState.None;
                sc1.UrlBackup = sc1.Url;

                var sc2 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BaseLink2);
                sc2.SubchainId = extraideaArray[i].scSublistType[2/*apiBase*/].column2.colId;
                sc2.NameTag = MelrorixEnum.ColumnState.None;
                sc2.NameBackup = sc2.Name;
                sc2.UrlTag = MelrorixEnum.ColumnState.None;
                sc2.UrlBackup = sc2.Url;

                var sc3 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BaseLink3);
                sc3.SubchainId = extraideaArray[i].scSublistType[2/*apiBase*/].column3.colId;
                sc3.NameTag = MelrorixEnum.ColumnState.None;
                sc3.NameBackup = sc3.Name;
                sc3.UrlTag = MelrorixEnum.ColumnState.None;
                sc3.UrlBackup = sc3.Url;

                var sc4 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BaseLink4);
                sc4.SubchainId = extraideaArray[i].scSublistType[2/*apiBase*/].column4.colId;
                sc4.NameTag = MelrorixEnum.ColumnState.None;
                sc4.NameBackup = sc4.Name;
                sc4.UrlTag = MelrorixEnum.ColumnState.None;
                sc4.UrlBackup = sc4.Url;

                var sc5 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.BaseLink5);
                sc5.SubchainId = extraideaArray[i].scSublistType[2/*apiBase*/].column5.colId;
                sc5.NameTag = MelrorixEnum.ColumnState.None;
                sc5.NameBackup = sc5.Name;
                sc5.UrlTag = MelrorixEnum.ColumnState.None;
                sc5.UrlBackup = sc5.Url;
              }
              if (extraideaArray[i].scSublistType.Length > 3) {
                var sc1 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.ExpertLink1);
                sc1.SubchainId = extraideaArray[i].scSublistType[3/*apiExpert*/].column1.colId;
                sc1.NameTag = MelrorixEnum.ColumnState.None;
                sc1.NameBackup = sc1.Name;
                sc1.UrlTag = MelrorixEnum.ColumnState.None;
                sc1.UrlBackup = sc1.Url;

                var sc2 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.ExpertLink2);
                sc2.SubchainId = extraideaArray[i].scSublistType[3/*apiExpert*/].column2.colId;
                sc2.NameTag = MelrorixEnum.ColumnState.None;
                sc2.NameBackup = sc2.Name;
                sc2.UrlTag = MelrorixEnum.ColumnState.None;
                sc2.UrlBackup = sc2.Url;

                var sc3 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.ExpertLink3);
                sc3.SubchainId = extraideaArray[i].scSublistType[3/*apiExpert*/].column3.colId;
                sc3.NameTag = MelrorixEnum.ColumnState.None;
                sc3.NameBackup = sc3.Name;
                sc3.UrlTag = MelrorixEnum.ColumnState.None;
                sc3.UrlBackup = sc3.Url;

                var sc4 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.ExpertLink4);
                sc4.SubchainId = extraideaArray[i].scSublistType[3/*apiExpert*/].column4.colId;
                sc4.NameTag = MelrorixEnum.ColumnState.None;
                sc4.NameBackup = sc4.Name;
                sc4.UrlTag = MelrorixEnum.ColumnState.None;
                sc4.UrlBackup = sc4.Url;

                var sc5 = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(sc => sc.Rank == SupercrownideaSubchainRank.ExpertLink5);
                sc5.SubchainId = extraideaArray[i].scSublistType[3/*apiExpert*/].column5.colId;
                sc5.NameTag = MelrorixEnum.ColumnState.None;
                sc5.NameBackup = sc5.Name;
                sc5.UrlTag = MelrorixEnum.ColumnState.None;
                sc5.UrlBackup = sc5.Url;
              }
            }
            if (extraideaArray[i].scPicure != null) {
              // Only the picture with PicType 0 takes the main picture's id and CDN URL; other
              // picture types are untouched here.
              var pic = idea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(p => p.PicType == 0);
              if (pic != null) {
                pic.PicId = extraideaArray[i].scPicure.picId;
                pic.PicCdnUrl = extraideaArray[i].scPicure.picUploadUrl;
                pic.PicTag = MelrorixEnum.ColumnState.None;
                pic.PicBackup = pic.Pic;
                pic.PicUrlTag = MelrorixEnum.ColumnState.None;
                pic.PicUrlBackup = pic.PicUrl;
                pic.PicType = 0;
              }

            }
            #endregion
            uploadedIdeas.Add(idea);
          }
        }
      }
      // Saves only matched ideas, through the desktop data class.
      BSuperCrownidea.Update(dbkey, uploadedIdeas);
    }
    /// <summary>
    /// Mobile counterpart of SetUploadSuperCrownidea. It accepts a wider set of activity ranks,
    /// refreshes the type 1 and type 2 pictures from the activities, and has no sublist handling
    /// and no description backup. It saves through BMobileSuperCrownidea.
    /// </summary>
    public static void SetUploadMobileSuperCrownidea(DBKey dbkey, SuperCrownService.CpcSuperCrownType[] extraideaArray, List<MSuperCrownidea> mobileSuperCrownideas, bool isBatch, List<string> superCrownideaUuids) {
      if (extraideaArray == null) {
        return;
      }

      var uploadedIdeas = new List<MSuperCrownidea>();
      for (int i = 0; i != extraideaArray.Length; i++) {
        if (extraideaArray[i].scId > 0) {
          MSuperCrownidea idea = null;
          if (isBatch) {
            idea = mobileSuperCrownideas.Find(o => o.Extraideauuid == superCrownideaUuids[i]);
          } else {
            idea = mobileSuperCrownideas.Find(extraidea => extraidea.GroupId.Equals(extraideaArray[i].cpcGrpId) && extraidea.DeviceType.Equals(extraideaArray[i].scDeviceType));
          }

          if (idea != null) {
            idea.ExtraideaId = extraideaArray[i].scId;
            idea.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置超级皇冠创意备份值
            idea.PauseBackup = idea.Pause;
            idea.LocalState = MelrorixEnum.ErrorCode.None;
            idea.Status = (MelrorixEnum.StatusAll)extraideaArray[i].scStatus;
            if (extraideaArray[i].scActivityType != null) {
              foreach (var activityType in extraideaArray[i].scActivityType) {
                // Besides the desktop activity and slogan ranks, the three mobile activity and
                // three mobile slogan ranks are also searched by name.
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == activityType.activityDesc && (r.Rank == SupercrownideaSubchainRank.ActivityUrl || r.Rank == SupercrownideaSubchainRank.AdSlogan
                                                                                                                                          || r.Rank == SupercrownideaSubchainRank.MobileActivity1 || r.Rank == SupercrownideaSubchainRank.MobileActivity2
                                                                                                                                          || r.Rank == SupercrownideaSubchainRank.MobileActivity3 || r.Rank == SupercrownideaSubchainRank.MobileSlogan1
                                                                                                                                          || r.Rank == SupercrownideaSubchainRank.MobileSlogan2 || r.Rank == SupercrownideaSubchainRank.MobileSlogan3));
                // As in the desktop variant, an activity with no local match is skipped here
                // instead of being dereferenced.
                if (sc != null) {
                  sc.SubchainId = activityType.activityId;
                  sc.NameTag = MelrorixEnum.ColumnState.None;
                  sc.NameBackup = sc.Name;
                  sc.UrlTag = MelrorixEnum.ColumnState.None;
                  sc.UrlBackup = sc.Url;
                }

                // Both activity pictures are re-reset on every pass of the activity loop, and each
                // activity that carries a picture overwrites their id and CDN URL. So with several
                // activities, the last one with a picture wins for both. Example: activities with
                // pictures 11, none and 13 leave both pictures with id 13.
                var pic = idea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(p => p.PicType == 1);
                if (pic != null) {
                  if (activityType.activityPicure != null) {
                    pic.PicId = activityType.activityPicure.picId;
                    pic.PicCdnUrl = activityType.activityPicure.picUploadUrl;
                  }
                  
                  pic.PicTag = MelrorixEnum.ColumnState.None;
                  pic.PicBackup = pic.Pic;
                  pic.PicUrlTag = MelrorixEnum.ColumnState.None;
                  pic.PicUrlBackup = pic.PicUrl;
                  pic.PicType = 1;
                }

                var fpic = idea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(p => p.PicType == 2);
                if (fpic != null) {
                  if (activityType.activityPicure != null) {
                    fpic.PicId = activityType.activityPicure.picId;
                    fpic.PicCdnUrl = activityType.activityPicure.picUploadUrl;
                  }
                  fpic.PicTag = MelrorixEnum.ColumnState.None;
                  fpic.PicBackup = fpic.Pic;
                  fpic.PicUrlTag = MelrorixEnum.ColumnState.None;
                  fpic.PicUrlBackup = fpic.PicUrl;
                  fpic.PicType = 2;
                }
              }
            }
            // Text subchains follow the same name-and-rank-range rule as the desktop variant.
            if (extraideaArray[i].scTextSubChainType != null) {
              if (extraideaArray[i].scTextSubChainType.subChain1 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain1.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain1.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain2 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain2.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain2.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain3 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain3.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain3.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
              if (extraideaArray[i].scTextSubChainType.subChain4 != null) {
                var sc = (idea.SubchainList.Cast<MSuperCrownideaSubchain>()).SingleOrDefault(r => r.Name == extraideaArray[i].scTextSubChainType.subChain4.TextSubChainName && ((r.Rank >= SupercrownideaSubchainRank.TextSubChain1 && r.Rank <= SupercrownideaSubchainRank.TextSubChain4)));
                sc.SubchainId = extraideaArray[i].scTextSubChainType.subChain4.textSubChainId;
                sc.NameTag = MelrorixEnum.ColumnState.None;
                sc.NameBackup = sc.Name;
                sc.UrlTag = MelrorixEnum.ColumnState.None;
                sc.UrlBackup = sc.Url;
              }
            }
            // The main PicType 0 picture is refreshed from scPicure as on desktop.
            if (extraideaArray[i].scPicure != null) {
              var pic = idea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(p => p.PicType == 0);
              if (pic != null) {
                pic.PicId = extraideaArray[i].scPicure.picId;
                pic.PicCdnUrl = extraideaArray[i].scPicure.picUploadUrl;
                pic.PicTag = MelrorixEnum.ColumnState.None;
                pic.PicBackup = pic.Pic;
                pic.PicUrlTag = MelrorixEnum.ColumnState.None;
                pic.PicUrlBackup = pic.PicUrl;
                pic.PicType = 0;
              }

            }
            #endregion
            uploadedIdeas.Add(idea);
          }
        }
      }
      // Saves only matched mobile ideas, through the mobile data class.
      BMobileSuperCrownidea.Update(dbkey, uploadedIdeas);
    }
    #endregion
    #region 上传 超级皇冠关键词
    /// <summary>
    /// In batch mode, the uuid list must be parallel to keywordArray by index. Returns the number of keywords written back.
    /// </summary>
    public static int SetUploadSuperCrownkeyword(DBKey dbkey, SuperCrownKeyService.CpcSuperCrownKeyType[] keywordArray, List<MSuperCrownkeyword> superCrownkeywords, bool isBatch, List<string> superCrownkeywordUuids) {
      if (keywordArray == null) {
        return 0;
      }

      var uploadedKeys = new List<MSuperCrownkeyword>();
      for (int i = 0; i != keywordArray.Length; i++) {
        if (keywordArray[i].cpcId > 0) {
          MSuperCrownkeyword key = null;
          if (isBatch) {
            key = superCrownkeywords.Find(o => o.Keyworduuid == superCrownkeywordUuids[i]);
          } else {
            // Without batch mode, a local keyword is matched when its KeywordId already equals the
            // returned cpcId and its device type matches, so only keywords that already carry that
            // server id are found.
            key = superCrownkeywords.Find(keyword => keyword.KeywordId.Equals(keywordArray[i].cpcId) &&keyword.DeviceType.Equals(keywordArray[i].deviceType));
          }

          if (key != null) {
            key.KeywordId = keywordArray[i].cpcId;
            // Device type is set to 1 regardless of the value used for matching.
            key.DeviceType = 1;
            key.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置关键词备份值
            // Because PauseBackup is assigned just above, the Pause comparison below is always
            // false, and PauseTag is cleared only when it is Ironed.
            key.PauseBackup = key.Pause;
            key.LocalState = MelrorixEnum.ErrorCode.None;
            key.Status = (MelrorixEnum.StatusAll)keywordArray[i].status;
            if (key.PauseBackup != key.Pause || key.PauseTag == MelrorixEnum.ColumnState.Ironed) {
              key.PauseBackup = key.Pause;
              key.PauseTag = MelrorixEnum.ColumnState.None;
            }
            // Price follows the usual compare-and-tag rule.
            if (key.PriceBackup != key.Price || key.PriceTag == MelrorixEnum.ColumnState.Ironed) {
              key.PriceBackup = key.Price;
              key.PriceTag = MelrorixEnum.ColumnState.None;
            }
            #endregion
            uploadedKeys.Add(key);
          }
        }
      }
      BSuperCrownkeyword.Update(dbkey, uploadedKeys);
      // The count covers only keywords that were matched and saved, not every response entry.
      return uploadedKeys.Count;
    }

    /// <summary>
    /// Mobile counterpart of SetUploadSuperCrownkeyword with the same matching and resets. It sets
    /// DeviceType to 2, saves through BMobileSuperCrownkeyword and returns no count.
    /// </summary>
    public static void SetUploadMobileSuperCrownkeyword(DBKey dbkey, SuperCrownKeyService.CpcSuperCrownKeyType[] keywordArray, List<MSuperCrownkeyword> superCrownkeywords, bool isBatch, List<string> superCrownkeywordUuids) {
      if (keywordArray == null) {
        return;
      }

      var uploadedKeys = new List<MSuperCrownkeyword>();
      for (int i = 0; i != keywordArray.Length; i++) {
        if (keywordArray[i].cpcId > 0) {
          MSuperCrownkeyword key = null;
          if (isBatch) {
            key = superCrownkeywords.Find(o => o.Keyworduuid == superCrownkeywordUuids[i]);
          } else {
            key = superCrownkeywords.Find(keyword => keyword.KeywordId.Equals(keywordArray[i].cpcId) &&keyword.DeviceType.Equals(keywordArray[i].deviceType));
          }

          if (key != null) {
            key.KeywordId = keywordArray[i].cpcId;
            // Device type is set to 2 regardless of the value used for matching.
            key.DeviceType = 2;
            key.Tag = MelrorixEnum.OnlineType.IsSetSucOnline;
            #region 重置关键词备份值
            key.PauseBackup = key.Pause;
            key.LocalState = MelrorixEnum.ErrorCode.None;
            key.Status = (MelrorixEnum.StatusAll)keywordArray[i].status;
            if (key.PauseBackup != key.Pause || key.PauseTag == MelrorixEnum.ColumnState.Ironed) {
              key.PauseBackup = key.Pause;
              key.PauseTag = MelrorixEnum.ColumnState.None;
            }
            if (key.PriceBackup != key.Price || key.PriceTag == MelrorixEnum.ColumnState.Ironed) {
              key.PriceBackup = key.Price;
              key.PriceTag = MelrorixEnum.ColumnState.None;
            }
            #endregion
            uploadedKeys.Add(key);
          }
        }
      }
      // Saves only matched mobile keywords, in one call.
      BMobileSuperCrownkeyword.Update(dbkey, uploadedKeys);
    }
    #endregion
  }
}
