using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows {
  /// <summary>
  /// After a successful upload: the online Tag becomes None, each uploaded column is copied into its
  /// Backup (or, for shadows and updates that the platform keeps pending, taken back from it) and
  /// marked Backup, and the records are saved locally.
  /// </summary>
  public partial class MyUploadService {

    public static void UploadPlan(DBKey dbkey, MPlan _plan, bool isAdd) {
      _plan.Tag = MelrorixEnum.OnlineType.None;
      _plan.MobilePriceRateBackUp = _plan.MobilePriceRate;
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
      _plan.ShowProbBackup = _plan.ShowProb;
      _plan.ShowProbTag = MelrorixEnum.ColumnState.Backup;
      _plan.RepeatTag = PlanValue.GetPlanRepeatTag(_plan.CpcPlanName);
      BPlan.Update(dbkey, _plan);
      if (isAdd) {
        BOther.UpdatePlanID(dbkey, _plan);
      }
    }

    public static void UpdateGroupAfterUpload(DBKey dbkey, List<MGroup> groups, bool isadd) {
      foreach (MGroup group in groups) {
        group.Tag = MelrorixEnum.OnlineType.None;
        group.ExactNegativeWordsBackup = group.ExactNegativeWords;
        group.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Backup;
        group.GroupNameBackup = group.GroupName;
        group.GroupNameTag = MelrorixEnum.ColumnState.Backup;
        group.MaxPriceBackup = group.MaxPrice;
        group.MaxPriceTag = MelrorixEnum.ColumnState.Backup;
        group.NegativeWordsBackup = group.NegativeWords;
        group.NegativeWordsTag = MelrorixEnum.ColumnState.Backup;
        group.PauseBackup = group.Pause;
        group.PauseTag = MelrorixEnum.ColumnState.Backup;
        group.RepeatTag = GroupValue.GetGroupRepeatTag(group.Planuuid, group.GroupName);
        group.DeepLinkBackup = group.DeepLink;
        group.DeepLinkTag = MelrorixEnum.ColumnState.Backup;
      }
      BGroup.Update(dbkey, groups);
      if (isadd) {
        BOther.UpdateGroupid(dbkey, groups);
      }
    }

    /// <summary>
    /// Only columns whose value left the backup, or whose tag is still Local, are backed up again.
    /// </summary>
    public static void UpdateKeywordAfterUpload(DBKey dbkey, List<MKeyWord> keys) {
      if (keys.Count == 0)
        return;
      foreach (MKeyWord item in keys) {
        item.Tag = MelrorixEnum.OnlineType.None;
        if (item.MatchTypeBackup != item.MatchType || item.MatchTypeTag == MelrorixEnum.ColumnState.Local) {
          item.MatchTypeBackup = item.MatchType;
          item.MatchTypeTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.PauseBackup != item.Pause || item.PauseTag == MelrorixEnum.ColumnState.Local) {
          item.PauseBackup = item.Pause;
          item.PauseTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.ColorBackup != item.Color || item.ColorTag == MelrorixEnum.ColumnState.Local) {
          item.ColorBackup = item.Color;
          item.ColorTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.PriceBackup != item.Price || item.PriceTag == MelrorixEnum.ColumnState.Local) {
          item.PriceBackup = item.Price;
          item.PriceTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.VisitUrlBackup != item.VisitUrl || item.VisitUrlTag == MelrorixEnum.ColumnState.Local) {
          item.VisitUrlBackup = item.VisitUrl;
          item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.MobileVisitUrlBackup != item.MobileVisitUrl || item.MobileVisitUrlTag == MelrorixEnum.ColumnState.Local) {
          item.MobileVisitUrlBackup = item.MobileVisitUrl;
          item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.AppInvokeUrlBackup != item.AppInvokeUrl || item.AppInvokeUrlTag == MelrorixEnum.ColumnState.Local) {
          item.AppInvokeUrlBackup = item.AppInvokeUrl;
          item.AppInvokeUrlTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.AppPackageBackup != item.AppPackage || item.AppPackageTag == MelrorixEnum.ColumnState.Local) {
          item.AppPackageBackup = item.AppPackage;
          item.AppPackageTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.IsGroupPriceBackup != item.IsGroupPrice || item.IsGroupPriceTag == MelrorixEnum.ColumnState.Local) {
          item.IsGroupPriceBackup = item.IsGroupPrice;
          item.IsGroupPriceTag = MelrorixEnum.ColumnState.Backup;
        }
      }
      BKeyWord.Update(dbkey, keys, null, false);
      BOther.UpdateTagCount(dbkey, keys.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -(x.Count())));
    }

    /// <summary>
    /// A shadow idea's changes wait for review on the platform: the live columns go back to the
    /// backup. Otherwise the uploaded values become the backup.
    /// </summary>
    public static void UpdateIdeaAfterUpload(DBKey dbkey, List<MIdea> ideas, bool ifShadow) {
      foreach (MIdea item in ideas) {
        item.Tag = MelrorixEnum.OnlineType.None;
        item.PauseBackup = item.Pause;
        item.PauseTag = MelrorixEnum.ColumnState.Backup;
        item.ColorBackup = item.Color;
        item.ColorTag = MelrorixEnum.ColumnState.Backup;
        if (ifShadow) {
          item.Title = item.TitleBackup;
          item.Description1 = item.Description1Backup;
          item.Description2 = item.Description2Backup;
          item.VisitUrl = item.VisitUrlBackup;
          item.ShowUrl = item.ShowUrlBackup;
          item.MobileVisitUrl = item.MobileVisitUrlBackup;
          item.MobileShowUrl = item.MobileShowUrlBackup;
          item.Preference = item.PreferenceBackup;
          item.RepeatTag = IdeaValue.GetIdeaRepeatTag(item.Groupuuid, item.Title, item.Description1, item.Description2, item.ShowUrl, item.VisitUrl);
        } else {
          item.TitleBackup = item.Title;
          item.Description1Backup = item.Description1;
          item.Description2Backup = item.Description2;
          item.VisitUrlBackup = item.VisitUrl;
          item.ShowUrlBackup = item.ShowUrl;
          item.MobileVisitUrlBackup = item.MobileVisitUrl;
          item.MobileShowUrlBackup = item.MobileShowUrl;
          item.PreferenceBackup = item.Preference;
        }
        item.TitleTag = MelrorixEnum.ColumnState.Backup;
        item.Description1Tag = MelrorixEnum.ColumnState.Backup;
        item.Description2Tag = MelrorixEnum.ColumnState.Backup;
        item.VisitUrlTag = MelrorixEnum.ColumnState.Backup;
        item.ShowUrlTag = MelrorixEnum.ColumnState.Backup;
        item.MobileVisitUrlTag = MelrorixEnum.ColumnState.Backup;
        item.MobileShowUrlTag = MelrorixEnum.ColumnState.Backup;
        item.PreferenceTag = MelrorixEnum.ColumnState.Backup;
      }
      if (ideas.Count == 0)
        return;
      BIdea.Update(dbkey, ideas, null, false);
      BOther.UpdateTagCount(dbkey, ideas.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -(x.Count())));
    }

    /// <summary>
    /// Added: the new values become the backup. Updated with an unchanged pause: the platform keeps
    /// the content change pending, so the content goes back to the backup; a pause change is backed
    /// up and the content keeps its local value.
    /// </summary>
    public static void UpdateExtraIdeaAfterUpload(DBKey key, List<MExtraidea> extraideas, bool isAdd) {
      foreach (MExtraidea item in extraideas) {
        bool restore = !isAdd && item.Pause == item.PauseBackup;
        item.Tag = MelrorixEnum.OnlineType.None;
        item.PauseBackup = item.Pause;
        item.LocalState = MelrorixEnum.ErrorCode.Success;
        if (item.SubchainList != null) {
          foreach (var sub in item.SubchainList) {
            if (restore) {
              sub.Name = sub.NameBackup;
              sub.Url = sub.UrlBackup;
            } else {
              sub.NameBackup = sub.Name;
              sub.UrlBackup = sub.Url;
            }
            sub.NameTag = MelrorixEnum.ColumnState.Backup;
            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
          }
        }
        if (item.PicList != null && item.PicList.Count > 0) {
          var pic = item.PicList[0];
          if (isAdd) {
            pic.PicBackup = pic.Pic;
            pic.PicUrlBackup = pic.PicUrl;
          } else {
            pic.Pic = pic.PicBackup;
            pic.PicUrl = pic.PicUrlBackup;
          }
          pic.PicTag = MelrorixEnum.ColumnState.Backup;
          pic.PicUrlTag = MelrorixEnum.ColumnState.Backup;
        }
      }
      BExtraidea.Update(key, extraideas);
    }

    public static void UpdateInputStyleBindAfterUpload(DBKey key, List<MInputStyleBind> inputStyleBinds) {
      foreach (var item in inputStyleBinds) {
        item.Tag = MelrorixEnum.OnlineType.None;
        item.PauseBackup = item.Pause;
        item.PauseTag = MelrorixEnum.ColumnState.Backup;
      }
      BInputStyleBind.Update(key, inputStyleBinds);
    }

    /// <summary>
    /// Newly added styles got their platform ids: the local bindings of those styles take them.
    /// </summary>
    public static void UpdateInputStyleBindAfterAddInputStyleUpload(DBKey key, List<MInputStyle> inputStyles) {
      if (inputStyles.Count == 0)
        return;
      List<MInputStyleBind> binds = BInputStyleBind.GetListByStyleUuid(key, inputStyles.Select(s => s.Styleuuid).ToList());
      if (binds == null || binds.Count == 0)
        return;
      foreach (var bind in binds) {
        bind.StyleId = inputStyles.Find(s => s.Styleuuid == bind.Styleuuid).StyleId;
      }
      BInputStyleBind.Update(key, binds);
    }

    public static void UpdateInputStyleAfterUpload(DBKey key, List<MInputStyle> inputStyles, bool ifShadow) {
      foreach (var item in inputStyles) {
        item.Tag = MelrorixEnum.OnlineType.None;
        if (ifShadow) {
          item.MainTitle = item.MainTitleBackup;
          item.SubTitle = item.SubTitleBackup;
        } else {
          item.MainTitleBackup = item.MainTitle;
          item.SubTitleBackup = item.SubTitle;
        }
        item.MainTitleTag = MelrorixEnum.ColumnState.Backup;
        item.SubTitleTag = MelrorixEnum.ColumnState.Backup;
        if (item.PicList != null && item.PicList.Count > 0) {
          if (ifShadow)
            item.PicList[0].Pic = item.PicList[0].PicBackup;
          else
            item.PicList[0].PicBackup = item.PicList[0].Pic;
          item.PicList[0].PicTag = MelrorixEnum.ColumnState.Backup;
        }
      }
      BInputStyle.Update(key, inputStyles);
    }

    /// <summary>
    /// Added: a running item under review shows its shadow status, content becomes the backup.
    /// Updated: the content change waits for review, so the content goes back to the backup.
    /// </summary>
    public static void UpdateCrownCommonKeywordAfterUpload(DBKey dbkey, List<MCrownCommonKey> list, MelrorixEnum.DeviceType type, bool isAdd) {
      foreach (MCrownCommonKey item in list) {
        if (isAdd && !item.Pause && (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)) {
          item.Status = item.ShadowStatus;
        }
        item.PauseBackup = item.Pause;
        item.Tag = MelrorixEnum.OnlineType.None;
        item.LocalState = MelrorixEnum.ErrorCode.Success;
        if (item.SubchainList != null) {
          foreach (var sub in item.SubchainList) {
            if (isAdd) {
              sub.NameBackup = sub.Name;
              sub.UrlBackup = sub.Url;
            } else {
              sub.Name = sub.NameBackup;
              sub.Url = sub.UrlBackup;
            }
            sub.NameTag = MelrorixEnum.ColumnState.Backup;
            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
          }
        }
        if (item.PicList != null) {
          foreach (var pic in item.PicList) {
            if (isAdd) {
              pic.PicBackup = pic.Pic;
              pic.PicUrlBackup = pic.PicUrl;
            } else {
              pic.Pic = pic.PicBackup;
              pic.PicUrl = pic.PicUrlBackup;
            }
            pic.PicTag = MelrorixEnum.ColumnState.Backup;
            pic.PicUrlTag = MelrorixEnum.ColumnState.Backup;
          }
        }
      }
      if (type == MelrorixEnum.DeviceType.PC)
        BCrownCommonKey.Update(dbkey, list);
      else
        BMobileCrownCommonKey.Update(dbkey, list);
    }

    /// <summary>
    /// Crown lists of either device (both are kept by BCrownList). Added: content becomes the backup.
    /// Updated: a running item under review shows its shadow status and the content goes back to
    /// the backup.
    /// </summary>
    public static void UpdateMobileCrownListAfterUpload(DBKey key, List<MCrownList> crownlist, bool isAdd) {
      foreach (MCrownList item in crownlist) {
        item.Tag = MelrorixEnum.OnlineType.None;
        if (!isAdd && !item.Pause && (item.Status == MelrorixEnum.StatusAll.CrownWaitingAccept || item.Status == MelrorixEnum.StatusAll.CrownAccepted)) {
          item.Status = item.ShadowStatus;
        }
        item.PauseBackup = item.Pause;
        item.LocalState = MelrorixEnum.ErrorCode.Success;
        if (item.SubchainList != null) {
          foreach (var sub in item.SubchainList) {
            if (isAdd) {
              sub.NameBackup = sub.Name;
              sub.UrlBackup = sub.Url;
            } else {
              sub.Name = sub.NameBackup;
              sub.Url = sub.UrlBackup;
            }
            sub.NameTag = MelrorixEnum.ColumnState.Backup;
            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
          }
        }
      }
      BCrownList.Update(key, crownlist);
    }

    public static void UpdateSuperCrownideaAfterUpload(DBKey dbkey, List<MSuperCrownidea> supercrownideas, bool isadd) {
      if (supercrownideas.Count == 0)
        return;
      foreach (MSuperCrownidea t in supercrownideas) {
        t.Tag = MelrorixEnum.OnlineType.None;
        t.PauseBackup = t.Pause;
        t.PauseTag = MelrorixEnum.ColumnState.Backup;
        if (isadd) {
          t.DescriptionBackup = t.Description;
        } else {
          t.Description = t.DescriptionBackup;
          if (!t.Pause && t.Status == MelrorixEnum.StatusAll.SuperCrownWaitingAccept) {
            t.Status = t.ShadowStatus;
          }
        }
        t.DescriptionTag = MelrorixEnum.ColumnState.Backup;
        if (t.PicList != null) {
          foreach (var pic in t.PicList) {
            if (isadd) {
              pic.PicUrlBackup = pic.PicUrl;
              pic.PicBackup = pic.Pic;
            } else {
              pic.PicUrl = pic.PicUrlBackup;
              pic.Pic = pic.PicBackup;
            }
            pic.PicUrlTag = MelrorixEnum.ColumnState.Backup;
            pic.PicTag = MelrorixEnum.ColumnState.Backup;
          }
        }
        if (t.SubchainList != null) {
          foreach (var sub in t.SubchainList) {
            if (isadd) {
              sub.NameBackup = sub.Name;
              sub.UrlBackup = sub.Url;
            } else {
              sub.Name = sub.NameBackup;
              sub.Url = sub.UrlBackup;
            }
            sub.NameTag = MelrorixEnum.ColumnState.Backup;
            sub.UrlTag = MelrorixEnum.ColumnState.Backup;
          }
        }
      }
      if (supercrownideas[0].DeviceType == (int)MelrorixEnum.DeviceType.PC)
        BSuperCrownidea.Update(dbkey, supercrownideas);
      else if (supercrownideas[0].DeviceType == (int)MelrorixEnum.DeviceType.Mobile)
        BMobileSuperCrownidea.Update(dbkey, supercrownideas);
    }

    public static void UpdateSuperCrownKeywordUploader(DBKey dbkey, List<MSuperCrownkeyword> list, MelrorixEnum.DeviceType type) {
      foreach (var item in list) {
        item.Tag = MelrorixEnum.OnlineType.None;
        item.PauseBackup = item.Pause;
        item.LocalState = MelrorixEnum.ErrorCode.Success;
        if (item.PauseBackup != item.Pause || item.PauseTag == MelrorixEnum.ColumnState.Local) {
          item.PauseBackup = item.Pause;
          item.PauseTag = MelrorixEnum.ColumnState.Backup;
        }
        if (item.PriceBackup != item.Price || item.PriceTag == MelrorixEnum.ColumnState.Local) {
          item.PriceBackup = item.Price;
          item.PriceTag = MelrorixEnum.ColumnState.Backup;
        }
      }
      if (type == MelrorixEnum.DeviceType.PC)
        BSuperCrownkeyword.Update(dbkey, list);
      else
        BMobileSuperCrownkeyword.Update(dbkey, list);
    }
  }
}
