/*
 * Imports PC "crown style" ads (Extraidea entities, each with ranked subchains and an optional
 * picture) from a spreadsheet, either creating new ones or editing stored ones, and reports a
 * result for every row. The constructor picks a column layout from ImportMaterialModel.OpType.
 * ImportMaterialFromExcel or ModifyMaterialFromExcel then reads the rows into DTOs and checks each
 * one against plans and groups fetched in bulk, once per plan. Accepted entities are written in
 * batches and the per-group counters kept by the base class are saved. GetResultDataTable must run
 * last: it reads the per-row outcomes left on the shared DTO list and then clears that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Models;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
  /// <summary>
  /// Fills the IImporter contract on top of BaseImporter, whose progress callback, cancel flag,
  /// column map and group counter dictionaries every method here uses.
  /// </summary>
  public class ExtraideaPcImporter : BaseImporter, IImporter
  {
    /// <summary>
    /// Used both as the whole import's failure reason and as every row's reason when the account
    /// check fails.
    /// </summary>
    private const string SAMPLE_IMPORT_ERROR_INFO = "限制行业的用户无法导入该样式";
    private ILogService _log;
    private IAccountBusiness _accountBusiness;
    private IPlanBusiness _planBusiness;
    private IGroupBusiness _groupBusiness;
    private IExtraideaBusiness _extraideaBusiness;

    /// <summary>
    /// Resolves each service through Caliburn.Micro's IoC container when the importer is built.
    /// </summary>
    public ExtraideaPcImporter(ImportMaterialModel importMaterialModel)
    {
      MaterialTypeName = "皇冠样式";
      AddSheetName = "添加皇冠样式";
      UpdateSheetName = "修改皇冠样式";
      ImportMaterialModel = importMaterialModel;

      _log = IoC.Get<ILogService>();
      _accountBusiness = IoC.Get<IAccountBusiness>();
      _planBusiness = IoC.Get<IPlanBusiness>();
      _groupBusiness = IoC.Get<IGroupBusiness>();
      _extraideaBusiness = IoC.Get<IExtraideaBusiness>();

      // Must follow the ImportMaterialModel assignment, because the column layout chosen depends
      // on its OpType.
      InitPropertyColumnMaps();
    }

    /// <summary>
    /// Creates new ads. Each row passes a series of checks, and the first failure marks that row
    /// failed and moves on. Accepted entities are buffered and inserted every 10000 rows, and the
    /// rest are inserted after the loop.
    /// </summary>
    public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
    {
      // For OpType "其他" the DTO list is expected to be in the container already, so the sheet is
      // not read again.
      if(ImportMaterialModel.OpType != "其他")
        ImportMaterialModel.MaterialDTOContainer.ModelImpPCExtraideaDTOs = GetPCExtraideaImportDTO();

      var success = true;
      var liExtraideaImp = ImportMaterialModel.MaterialDTOContainer.ModelImpPCExtraideaDTOs;
      // A null list ends the import as failed without any progress callback.
      if(liExtraideaImp == null)
      {
        success = false;
        imp.OpResult = success ? "导入成功" : "导入失败";
        return;
      }

      // Totality is set before any ImportCallback so that progress is measured against the row
      // count.
      CallbackEvnetResult = new ImportAsyncCallbackEvnetResult {Totality = liExtraideaImp.Count};

      // When this account check fails, no row is examined. Every row is marked failed with one
      // failure callback each, and then the closing callback is sent.
      if(!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
      {
        imp.OpResult = "导入失败";
        imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
        foreach(var extraidea in liExtraideaImp)
        {
          extraidea.ImportResult = false;
          extraidea.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
          ImportCallback(0, 1);
        }
        ImportCallback(0, 0, true);
        return;
      }

      var liAddIdea = new List<Extraidea>();
      var hsNeedCheck = new HashSet<string>();
      // The account's domain list is fetched once and attached to every DTO before it is
      // validated.
      var domainUrls = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domainsArray;
      var sw = new Stopwatch();
      sw.Reset();
      sw.Start();

      // 批量查询推广计划下的推广组
      var offset = 0;
      // Distinct plan names across all rows, used for a single plan query.
      var hsPlanName = new List<string>();
      var hsGroupName = new List<string>();
      // Maps each plan name to the distinct group names its rows use. For example, rows (P1,G1),
      // (P1,G2), (P1,G1) give P1 → [G1, G2].
      var dic = new Dictionary<string, List<string>>();
      var selGroups = new Dictionary<string, List<Group>>();

      foreach(ModelImpPCExtraideaDTO extraideaImp in liExtraideaImp)
      {
        if(!hsPlanName.Contains(extraideaImp.PlanName))
          hsPlanName.Add(extraideaImp.PlanName);

        if(!dic.Keys.Contains(extraideaImp.PlanName))
          dic.Add(extraideaImp.PlanName, new List<string>());

        var planGroupNames = dic[extraideaImp.PlanName];
        if(!planGroupNames.Contains(extraideaImp.GroupName))
          planGroupNames.Add(extraideaImp.GroupName);
      }

      var allPlans = _planBusiness.GetPlansByName(key, hsPlanName.ToArray());
      var hsExistPlanNames = new HashSet<string>();
      foreach(PlanEntity plan in allPlans)
      {
        if(!hsExistPlanNames.Contains(plan.CpcPlanName))
          hsExistPlanNames.Add(plan.CpcPlanName);

        // Groups are fetched once per plan UUID, covering only the names the sheet asks for under
        // that plan, so lookups inside the main loop never hit the service.
        if(!selGroups.ContainsKey(plan.UUID))
        {
          var arrGroupNames = dic[plan.CpcPlanName];
          var selGroup = _groupBusiness.GetGroupsByName(key, arrGroupNames.ToArray(), plan.UUID);
          selGroups.Add(plan.UUID, selGroup.ToList());
        }
      }
    
      // Checks run in this order: field validation, plan exists, group exists, one ad per group,
      // complete fifth subchain, complete picture.
      foreach(ModelImpPCExtraideaDTO extraideaImp in liExtraideaImp)
      {
        // Breaking out instead of returning means the rows already accepted are still inserted
        // below.
        if(IsCancel) 
          break;

        PlanEntity selPlan = null;
        Group selGroup = null;

        // CurrentNumber is 1-based and also counts rows that fail.
        CallbackEvnetResult.CurrentNumber = ++offset;

        // 输入校验
        var liFailedReason = new List<string>();
        extraideaImp.DomainUrls = domainUrls;

        // imp.FailedReason keeps growing across rows, while the row's own FailedReason holds only
        // its own joined reasons.
        if(!extraideaImp.InsertValidate(ref liFailedReason))
        {
          success = false;
          imp.FailedReason += string.Join(";", liFailedReason.ToArray());
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = string.Join(";", liFailedReason.ToArray());
          ImportCallback(0, 1);
          continue;
        }

        // 推广计划是否存在
        if(!hsExistPlanNames.Contains(extraideaImp.PlanName))
        {
          imp.FailedReason += "推广计划不存在";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "推广计划不存在";
          ImportCallback(0, 1);
          continue;
        }

        // When several returned plans share the name, the first one is used.
        selPlan = allPlans.First(m => m.CpcPlanName == extraideaImp.PlanName);
        // 推广组是否存在
        if(selGroups.ContainsKey(selPlan.UUID))
          selGroup = selGroups[selPlan.UUID].FirstOrDefault(m => m.GroupName.Equals(extraideaImp.GroupName));

        // selGroup stays null when the plan has no group list or no group with that exact name.
        if(selGroup == null)
        {
          imp.FailedReason += "推广组不存在;";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "推广组不存在";
          ImportCallback(0, 1);
          continue;
        }

        // 一个分组下是否存在皇冠样式
        var selPlanIdAndGroupId = string.Format("{0}|{1}", selPlan.UUID, selGroup.UUID);
        // Rejects the row if a PC ad is already stored in the group, or if an earlier row in this
        // file already claimed it. With two rows for the same group, the first is accepted and the
        // second fails.
        if(_extraideaBusiness.IsHaveSameIdeaInOneGroup(key, selPlan.UUID, selGroup.UUID, DeviceType.PC) || hsNeedCheck.Contains(selPlanIdAndGroupId))
        {
          imp.FailedReason += "每一个推广组下最多添加1个皇冠样式;";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "每一个推广组下最多添加1个皇冠样式";
          ImportCallback(0, 1);
          continue;
        }
        // The key is recorded only after the row passes, so a rejected row does not block a later
        // row for the same group.
        hsNeedCheck.Add(selPlanIdAndGroupId);

        // 插入Extraidea
        var newExtraidea = new Extraidea
        {
          Extraideauuid = BExtraidea.NewUUID(key),
          ExtraideaId = 0,
          CpcPlanId = selPlan.CpcPlanId,
          Planuuid = selPlan.UUID,
          Groupuuid = selGroup.UUID,
          GroupId = selGroup.GroupId,
          Tag = OnlineType.INSERT,
          LocalState = ErrorCode.CorrectlyParam,
          Pause = extraideaImp.Pause,
          PauseTag = ColumnState.unchanged,
          CreateTime = DateTime.Now,
          UpdateTime = DateTime.Now,
          DeviceType = (int)DeviceType.PC
        };
        // Subchains 1–4 are always created with ranks 1–4, and each backup value is set equal to
        // the imported value.
        newExtraidea.SubchainList = new List<ExtraideaSubchain> {
                            new ExtraideaSubchain {Extraideauuid = newExtraidea.Extraideauuid, Name = extraideaImp.SubchainName1, NameBackup = extraideaImp.SubchainName1, NameTag = ColumnState.unchanged, Url = extraideaImp.SubchainUrl1, UrlBackup = extraideaImp.SubchainUrl1, UrlTag = ColumnState.unchanged, Rank = 1},
                            new ExtraideaSubchain {Extraideauuid = newExtraidea.Extraideauuid, Name = extraideaImp.SubchainName2, NameBackup = extraideaImp.SubchainName2, NameTag = ColumnState.unchanged, Url = extraideaImp.SubchainUrl2, UrlBackup = extraideaImp.SubchainUrl2, UrlTag = ColumnState.unchanged, Rank = 2},
                            new ExtraideaSubchain {Extraideauuid = newExtraidea.Extraideauuid, Name = extraideaImp.SubchainName3, NameBackup = extraideaImp.SubchainName3, NameTag = ColumnState.unchanged, Url = extraideaImp.SubchainUrl3, UrlBackup = extraideaImp.SubchainUrl3, UrlTag = ColumnState.unchanged, Rank = 3},
                            new ExtraideaSubchain {Extraideauuid = newExtraidea.Extraideauuid, Name = extraideaImp.SubchainName4, NameBackup = extraideaImp.SubchainName4, NameTag = ColumnState.unchanged, Url = extraideaImp.SubchainUrl4, UrlBackup = extraideaImp.SubchainUrl4, UrlTag = ColumnState.unchanged, Rank = 4}
                          };

        // A fifth subchain is added only when IsImport reports both its name and URL columns.
        // Reporting just one of them fails the row.
        if(IsImport("SubchainName5") && IsImport("SubchainUrl5"))
        {
          newExtraidea.SubchainList.Add(
            new ExtraideaSubchain { Extraideauuid = newExtraidea.Extraideauuid, Name = extraideaImp.SubchainName5, NameBackup = extraideaImp.SubchainName5, NameTag = ColumnState.unchanged, Url = extraideaImp.SubchainUrl5, UrlBackup = extraideaImp.SubchainUrl5, UrlTag = ColumnState.unchanged, Rank = 5 });
        }
        else if(IsImport("SubchainName5") || IsImport("SubchainUrl5"))
        {
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "子链信息不完整";
          ImportCallback(0, 1);
          continue;
        }

        if(IsImport("Pic") && IsImport("PicUrl"))
        {
          newExtraidea.PicList = new List<ExtraideaPic>
          {
            new ExtraideaPic
            {
              Extraideauuid = newExtraidea.Extraideauuid,
              Pic = MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", newExtraidea.Extraideauuid, Path.GetFileName(extraideaImp.Pic))), false),
              PicTag = ColumnState.unchanged,
              PicUrl = extraideaImp.PicUrl,
              PicUrlBackup = extraideaImp.PicUrl,
              PicUrlTag = ColumnState.unchanged
            }
          };
        }
        else if(IsImport("Pic") || IsImport("PicUrl"))
        {
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "图片信息不完整";
          ImportCallback(0, 1);
          continue;
        }

        // Only rows that passed every check reach the buffer.
        liAddIdea.Add(newExtraidea);

        // 更新推广组本地状态数量及上线状态数量
        UpdateGroupLocalState(newExtraidea.Groupuuid, ErrorCode.CorrectlyParam, newExtraidea.LocalState);
        UpdateGroupTag(newExtraidea.Groupuuid, OnlineType.UNCHANGED, newExtraidea.Tag);

        // 分页批量写入
        if(liAddIdea.Count % 10000 == 0)
        {
          // Successes are reported to the progress callback per batch, while failures are reported
          // one row at a time.
          _extraideaBusiness.InsertList(key, liAddIdea);
          ImportCallback(liAddIdea.Count, 0);
          liAddIdea.Clear();
        }
      }

      // 处理剩余
      if(liAddIdea.Count > 0)
      {
        // For example, 25003 accepted rows give two flushes of 10000 inside the loop and this
        // final one of 5003.
        _extraideaBusiness.InsertList(key, liAddIdea);
        ImportCallback(liAddIdea.Count, 0);
        liAddIdea.Clear();
      }

      // The counter dictionaries filled by UpdateGroupLocalState and UpdateGroupTag are saved
      // once, after all inserts.
      IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
      IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);
      ImportCallback(0, 0, true);

      sw.Stop();
      // The logged count is the total number of sheet rows, not the number inserted.
      _log.Info(string.Format("入库新增的皇冠样式：{0}个，{1}毫秒", liExtraideaImp.Count, sw.ElapsedMilliseconds));

      // A single failed row makes the whole result "导入失败", even when other rows were inserted.
      imp.OpResult = success ? "导入成功" : "导入失败";
    }

    /// <summary>
    /// Edits stored ads in place, merging each row's non-empty cells into the stored entity.
    /// Accepted rows are saved together by one UpdateList call at the end, so cancelling before
    /// that point saves nothing.
    /// </summary>
    public void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
    {
      var success = true;
      // The list is also stored in the container so that GetResultDataTable can later read the
      // per-row outcomes.
      var liExtraideaImp = ImportMaterialModel.MaterialDTOContainer.ModelImpPCExtraideaDTOs = GetPCExtraideaImportUpdateDTO();
      if(liExtraideaImp == null)
      {
        success = false;
        imp.OpResult = success ? "导入成功" : "导入失败";
        return;
      }

      CallbackEvnetResult = new ImportAsyncCallbackEvnetResult {Totality = liExtraideaImp.Count};

      if(!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
      {
        imp.OpResult = "导入失败";
        imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
        foreach(var extraidea in liExtraideaImp)
        {
          extraidea.ImportResult = false;
          extraidea.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
          ImportCallback(0, 1);
        }
        ImportCallback(0, 0, true);
        return;
      }

      var liUpdateIdea = new List<Extraidea>();
      var hsExtraideaIds = new HashSet<string>();
      var dicExtraidea = new Dictionary<string, Extraidea>();
      var sw = new Stopwatch();
      var domainUrls = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domainsArray;
      sw.Reset();
      sw.Start();

      // The HashSet removes repeated IDs before the single bulk lookup.
      foreach(var extraideaImp in liExtraideaImp)
      {
        hsExtraideaIds.Add(extraideaImp.ExtraIdeaId);
      }
      if(hsExtraideaIds.Count > 0)
      {
        dicExtraidea = _extraideaBusiness.GetExtraideaByExtraideaIds(key, new List<string>(hsExtraideaIds).ToArray());
      }

      // 批量查询推广计划下的推广组
      var offset = 0;
      var hsPlanName = new List<string>();
      var hsGroupName = new List<string>();
      var dic = new Dictionary<string, List<string>>();
      var selGroups = new Dictionary<string, List<Group>>();

      foreach(var extraideaImp in liExtraideaImp)
      {
        if(!hsPlanName.Contains(extraideaImp.PlanName))
          hsPlanName.Add(extraideaImp.PlanName);

        if(!dic.Keys.Contains(extraideaImp.PlanName))
          dic.Add(extraideaImp.PlanName, new List<string>());

        var planGroupNames = dic[extraideaImp.PlanName];
        if(!planGroupNames.Contains(extraideaImp.GroupName))
          planGroupNames.Add(extraideaImp.GroupName);
      }

      var allPlans = _planBusiness.GetPlansByName(key, hsPlanName.ToArray());
      var hsExistPlanNames = new HashSet<string>();
      foreach(PlanEntity plan in allPlans)
      {
        if(!hsExistPlanNames.Contains(plan.CpcPlanName))
          hsExistPlanNames.Add(plan.CpcPlanName);

        if(!selGroups.ContainsKey(plan.UUID))
        {
          var arrGroupNames = dic[plan.CpcPlanName];
          var selGroup = _groupBusiness.GetGroupsByName(key, arrGroupNames.ToArray(), plan.UUID);
          selGroups.Add(plan.UUID, selGroup.ToList());
        }
      }

      foreach(var extraideaImp in liExtraideaImp)
      {
        // Returning here skips UpdateList, the counter saves, the closing callback and the setting
        // of OpResult.
        if(IsCancel) 
          return;

        PlanEntity selPlan = null;
        Group selGroup = null;

        CallbackEvnetResult.CurrentNumber = ++offset;

        if(string.IsNullOrEmpty(extraideaImp.ExtraIdeaId))
        {
          imp.FailedReason += "皇冠样式ID未填写";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "皇冠样式ID未填写";
          ImportCallback(0, 1);
          continue;
        }

        Extraidea selExtraidea = null;
        // ID "0" is always rejected, and so is any ID missing from the fetched map.
        if((!extraideaImp.ExtraIdeaId.Equals("0") && !dicExtraidea.TryGetValue(extraideaImp.ExtraIdeaId, out selExtraidea)) || extraideaImp.ExtraIdeaId.Equals("0"))
        {
          imp.FailedReason += "皇冠样式ID不存在";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "皇冠样式ID不存在";
          ImportCallback(0, 1);
          continue;
        }

        // Covers an ID that is present in the map but maps to a null entity.
        if(selExtraidea == null)
        {
          imp.FailedReason += "皇冠样式不存在";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "皇冠样式不存在";
          ImportCallback(0, 1);
          continue;
        }

        // 推广计划是否存在
        if(!hsExistPlanNames.Contains(extraideaImp.PlanName))
        {
          imp.FailedReason += "推广计划不存在";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "推广计划不存在";
          ImportCallback(0, 1);
          continue;
        }

        selPlan = allPlans.First(m => m.CpcPlanName == extraideaImp.PlanName);
        // 推广组是否存在
        if(selGroups.ContainsKey(selPlan.UUID))
          selGroup = selGroups[selPlan.UUID].FirstOrDefault(m => m.GroupName.Equals(extraideaImp.GroupName));

        if(selGroup == null)
        {
          imp.FailedReason += "推广组不存在;";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "推广组不存在";
          ImportCallback(0, 1);
          continue;
        }

        // 输入校验
        var liFailedReason = new List<string>();
        extraideaImp.DomainUrls = domainUrls;
        // Field validation runs only after the ad, plan and group have been found.
        if(!extraideaImp.UpdateValidate(ref liFailedReason))
        {
          success = false;
          imp.FailedReason += string.Join(";", liFailedReason.ToArray());
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = string.Join(";", liFailedReason.ToArray());
          ImportCallback(0, 1);
          continue;
        }

        // 更新Extraidea
        var liExtraideasubchainname = new List<string>();
        var subchainLenth = 0;
        var hasDuplicateName = false;
        foreach(var extraideaSubchain in selExtraidea.SubchainList)
        {
          switch(extraideaSubchain.Rank)
          {
            case 1:
              if(IsImport("SubchainName1") && !string.IsNullOrEmpty(extraideaImp.SubchainName1))
                extraideaSubchain.Name = extraideaImp.SubchainName1;
              if(IsImport("SubchainUrl1") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl1))
                extraideaSubchain.Url = extraideaImp.SubchainUrl1;
              break;
            case 2:
              if(IsImport("SubchainName2") && !string.IsNullOrEmpty(extraideaImp.SubchainName2))
                extraideaSubchain.Name = extraideaImp.SubchainName2;
              if(IsImport("SubchainUrl2") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl2))
                extraideaSubchain.Url = extraideaImp.SubchainUrl2;
              break;
            case 3:
              if(IsImport("SubchainName3") && !string.IsNullOrEmpty(extraideaImp.SubchainName3))
                extraideaSubchain.Name = extraideaImp.SubchainName3;
              if(IsImport("SubchainUrl3") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl3))
                extraideaSubchain.Url = extraideaImp.SubchainUrl3;
              break;
            case 4:
              if(IsImport("SubchainName4") && !string.IsNullOrEmpty(extraideaImp.SubchainName4))
                extraideaSubchain.Name = extraideaImp.SubchainName4.Equals("删除") ? string.Empty : extraideaImp.SubchainName4;
              if(IsImport("SubchainUrl4") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl4))
                extraideaSubchain.Url = extraideaImp.SubchainUrl4.Equals("删除") ? string.Empty : extraideaImp.SubchainUrl4;
              break;
            case 5:
              if(IsImport("SubchainName5") && !string.IsNullOrEmpty(extraideaImp.SubchainName5))
                extraideaSubchain.Name = extraideaImp.SubchainName5.Equals("删除") ? string.Empty : extraideaImp.SubchainName5;
              if(IsImport("SubchainUrl5") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl5))
                extraideaSubchain.Url = extraideaImp.SubchainUrl5.Equals("删除") ? string.Empty : extraideaImp.SubchainUrl5;
              break;
          }

          // Duplicates are checked on the merged names, so a new name that matches another stored
          // subchain's name also counts.
          if(!string.IsNullOrEmpty(extraideaSubchain.Name))
          {
            if(!liExtraideasubchainname.Contains(extraideaSubchain.Name))
              liExtraideasubchainname.Add(extraideaSubchain.Name);
            else
              hasDuplicateName = true;
          }
          // Bytes are counted with the system default code page. For example, three names of 14
          // bytes each total 42 and pass, while 43 bytes would fail.
          if(!string.IsNullOrEmpty(extraideaSubchain.Name))
            subchainLenth += Encoding.Default.GetBytes(extraideaSubchain.Name).Length;
        }

        if(hasDuplicateName)
        {
          imp.FailedReason += "同个皇冠样式下的子链名称不允许重复";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "同个皇冠样式下的子链名称不允许重复";
          ImportCallback(0, 1);
          continue;
        }
        // The limit is inclusive: exactly 42 bytes is accepted.
        if(subchainLenth > 42)
        {
          imp.FailedReason += "皇冠的子链名称总字节数不超过42字节";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "皇冠的子链名称总字节数不超过42字节";
          ImportCallback(0, 1);
          continue;
        }

        // A row that sets a picture fails when the stored ad has no picture entry. Otherwise
        // index 0 is written.
        if(((IsImport("Pic") && !string.IsNullOrEmpty(extraideaImp.Pic)) || (IsImport("PicUrl") && !string.IsNullOrEmpty(extraideaImp.PicUrl)))
          && (selExtraidea.PicList == null || selExtraidea.PicList.Count == 0))
        {
          // The row tried to change a picture, but the stored ad has no picture entry to change.
          imp.FailedReason += "图片信息不完整";
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "图片信息不完整";
          ImportCallback(0, 1);
          continue;
        }
        if(IsImport("Pic") && !string.IsNullOrEmpty(extraideaImp.Pic))
          selExtraidea.PicList[0].Pic = extraideaImp.Pic.Equals("删除") ? string.Empty : MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", selExtraidea.Extraideauuid, Path.GetFileName(extraideaImp.Pic))), false);
        if(IsImport("PicUrl") && !string.IsNullOrEmpty(extraideaImp.PicUrl))
          selExtraidea.PicList[0].PicUrl = extraideaImp.PicUrl.Equals("删除") ? string.Empty : extraideaImp.PicUrl;

        // The timestamp is set before revalidating, so it is part of the entity that Validate
        // sees.
        selExtraidea.UpdateTime = DateTime.Now;
        // The local state is recomputed from the merged entity and the account domains.
        var localstate = ExtraideaValue.Validate(selExtraidea, domainUrls);

        // 更新推广组本地状态数量及上线状态数量
        UpdateGroupLocalState(selExtraidea.Groupuuid, selExtraidea.LocalState, localstate);
        selExtraidea.LocalState = localstate;

        // Ads still tagged INSERT keep that tag. For all others UpdateTag may replace the tag, and
        // the group tag counter moves from the old tag to the new one.
        if(OnlineType.INSERT != selExtraidea.Tag)
        {
          var oldOnlineType = selExtraidea.Tag;
          ExtraideaValue.UpdateTag(ref selExtraidea);
          UpdateGroupTag(selExtraidea.Groupuuid, oldOnlineType, selExtraidea.Tag);
        }

        // A row counts as changed only if its tag ends up as UPDATE, or stays INSERT for an ad not
        // yet uploaded. Any other tag is reported to the user as "not modified" and is not saved.
        if(OnlineType.UPDATE != selExtraidea.Tag && OnlineType.INSERT != selExtraidea.Tag)
        {
          // The row is reported as failed and is not added to the update list.
          success = false;
          extraideaImp.ImportResult = false;
          extraideaImp.FailedReason = "皇冠没有修改";
          ImportCallback(0, 1);
          continue;
        }

        // Queued for the single UpdateList call after the loop.
        liUpdateIdea.Add(selExtraidea);
        // Any entry for this uuid in BExtraidea.bindingDataKey is removed.
        if(BExtraidea.bindingDataKey.ContainsKey(selExtraidea.Extraideauuid))
        {
          BExtraidea.bindingDataKey.Remove(selExtraidea.Extraideauuid);
        }

        // Unlike the add path, each success is reported as soon as its row is accepted.
        extraideaImp.ImportResult = true;
        ImportCallback(1, 0);
      }
      sw.Stop();
      _log.Info(string.Format("解析修改的皇冠样式：{0}个，{1}毫秒", liExtraideaImp.Count, sw.ElapsedMilliseconds));

      sw.Reset();
      sw.Start();
      // Cancellation is checked again after parsing, so a cancel at this point still saves
      // nothing.
      if(IsCancel) 
        return;

      // All accepted ads are written in one call, followed by the group counters.
      _extraideaBusiness.UpdateList(key, liUpdateIdea);
      IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
      IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);
      ImportCallback(0, 0, true);

      sw.Stop();
      // This count is the number of ads saved, unlike the earlier log line, which counts every
      // sheet row.
      _log.Info(string.Format("入库修改的皇冠样式：{0}个，{1}毫秒", liUpdateIdea.Count, sw.ElapsedMilliseconds));
      sw = null;

      imp.OpResult = success ? "导入成功" : "导入失败";
    }

    /// <summary>
    /// Builds the result sheet and fills OR's PC crown-style total, success and fail counts from
    /// the rows' ImportResult values. It then clears the shared DTO list and calls
    /// BUpdateDB.ReleaseMemory, so a second call finds an empty list and returns a table with
    /// headers only and zero counts.
    /// </summary>
    public DataTable GetResultDataTable()
    {
      var liAd = ImportMaterialModel.MaterialDTOContainer.ModelImpPCExtraideaDTOs;
      if(liAd == null)
        return null;

      // If the import was cancelled, no table is built and no counts are set.
      if(IsCancel) return null;
      var result = ConvertImpPcDTOToDataTable(liAd);

      OR.PCExtraideaTotal = liAd.Count;
      OR.PCExtraideaSuccess = (from r in liAd where r.ImportResult == true select r).Count();
      OR.PCExtraideaFail = (from r in liAd where r.ImportResult == false select r).Count();

      liAd.Clear();
      liAd = null;
      BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);

      return result;
    }

    private List<ModelImpPCExtraideaDTO> GetPCExtraideaImportDTO()
    {
      var dt = GetDataTable();
      var liAd = new List<ModelImpPCExtraideaDTO>();
      foreach(DataRow row in dt.Rows)
      {
        var ad = new ModelImpPCExtraideaDTO
        {
          PlanName = MyConvert.ReplaceChar(GetCellValue(row, 0).Trim().ReplaceSpace()),
          GroupName = MyConvert.ReplaceChar(GetCellValue(row, 1).Trim().ReplaceSpace()),
          SubchainName1 = MyConvert.ReplaceChar(GetCellValue(row, 2).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl1 = MyConvert.ReplaceChar(GetCellValue(row, 3).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName2 = MyConvert.ReplaceChar(GetCellValue(row, 4).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl2 = MyConvert.ReplaceChar(GetCellValue(row, 5).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName3 = MyConvert.ReplaceChar(GetCellValue(row, 6).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl3 = MyConvert.ReplaceChar(GetCellValue(row, 7).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName4 = MyConvert.ReplaceChar(GetCellValue(row, 8).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl4 = MyConvert.ReplaceChar(GetCellValue(row, 9).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName5 = MyConvert.ReplaceChar(GetCellValue(row, 10).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl5 = MyConvert.ReplaceChar(GetCellValue(row, 11).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          Pic = GetCellValue(row, 12).Trim(),
          PicUrl = MyConvert.ReplaceChar(GetCellValue(row, 13).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.') ,
          FailedReason = string.Empty,
          ImportResult = true,
          Pause = false
        };
        // Each DTO starts with ImportResult true. In the add path a successful row is never set
        // again, so this default is what marks it as a success.
        liAd.Add(ad);
      }
      return liAd;
    }

    /// <summary>
    /// Reads the modify sheet: the ID is in column 0, everything else is shifted one column right,
    /// and a preview URL sits in column 13. The ID cell is passed through ReplaceChar but is not
    /// trimmed.
    /// </summary>
    private List<ModelImpPCExtraideaDTO> GetPCExtraideaImportUpdateDTO()
    {
      var dt = GetDataTable();
      var liAd = new List<ModelImpPCExtraideaDTO>();
      foreach (DataRow row in dt.Rows)
      {
        var ad = new ModelImpPCExtraideaDTO
        {
          ExtraIdeaId = MyConvert.ReplaceChar(GetCellValue(row, 0)),
          PlanName = MyConvert.ReplaceChar(GetCellValue(row, 1).Trim().ReplaceSpace()),
          GroupName = MyConvert.ReplaceChar(GetCellValue(row, 2).Trim().ReplaceSpace()),
          SubchainName1 = MyConvert.ReplaceChar(GetCellValue(row, 3).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl1 = MyConvert.ReplaceChar(GetCellValue(row, 4).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName2 = MyConvert.ReplaceChar(GetCellValue(row, 5).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl2 = MyConvert.ReplaceChar(GetCellValue(row, 6).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName3 = MyConvert.ReplaceChar(GetCellValue(row, 7).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl3 = MyConvert.ReplaceChar(GetCellValue(row, 8).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.') ,
          SubchainName4 = MyConvert.ReplaceChar(GetCellValue(row, 9).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl4 = MyConvert.ReplaceChar(GetCellValue(row, 10).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          SubchainName5 = MyConvert.ReplaceChar(GetCellValue(row, 11).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
          SubchainUrl5 = MyConvert.ReplaceChar(GetCellValue(row, 12).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          PreviewPicUrl = MyConvert.ReplaceChar(GetCellValue(row, 13).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          Pic = GetCellValue(row, 14).Trim(),
          PicUrl = MyConvert.ReplaceChar(GetCellValue(row, 15).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
          FailedReason = string.Empty,
          ImportResult = true,
          Pause = false
        };
        liAd.Add(ad);
      }
      return liAd;
    }

    /// <summary>
    /// Fills the base class column map for the sheet layout. Any OpType other than "新增" or "修改"
    /// leaves the map as it is.
    /// </summary>
    private void InitPropertyColumnMaps()
    {
      if(ImportMaterialModel.OpType == "新增")
      {
        ClearPropertyColumnMap();
        AddPropertyColumnMap("PlanName", 0);
        AddPropertyColumnMap("GroupName", 1);
        AddPropertyColumnMap("SubchainName1", 2);
        AddPropertyColumnMap("SubchainUrl1", 3);
        AddPropertyColumnMap("SubchainName2", 4);
        AddPropertyColumnMap("SubchainUrl2", 5);
        AddPropertyColumnMap("SubchainName3", 6);
        AddPropertyColumnMap("SubchainUrl3", 7);
        AddPropertyColumnMap("SubchainName4", 8);
        AddPropertyColumnMap("SubchainUrl4", 9);
        AddPropertyColumnMap("SubchainName5", 10);
        AddPropertyColumnMap("SubchainUrl5", 11);
        AddPropertyColumnMap("Pic", 12);
        AddPropertyColumnMap("PicUrl", 13);
      }
      else if(ImportMaterialModel.OpType == "修改")
      {
        ClearPropertyColumnMap();
        AddPropertyColumnMap("ExtraIdeaId", 0);
        AddPropertyColumnMap("PlanName", 1);
        AddPropertyColumnMap("GroupName", 2);
        AddPropertyColumnMap("SubchainName1", 3);
        AddPropertyColumnMap("SubchainUrl1", 4);
        AddPropertyColumnMap("SubchainName2", 5);
        AddPropertyColumnMap("SubchainUrl2", 6);
        AddPropertyColumnMap("SubchainName3", 7);
        AddPropertyColumnMap("SubchainUrl3", 8);
        AddPropertyColumnMap("SubchainName4", 9);
        AddPropertyColumnMap("SubchainUrl4", 10);
        AddPropertyColumnMap("SubchainName5", 11);
        AddPropertyColumnMap("SubchainUrl5", 12);
        AddPropertyColumnMap("PreviewPicUrl", 13);
        AddPropertyColumnMap("Pic", 14);
        AddPropertyColumnMap("PicUrl", 15);
      }
    }

    /// <summary>
    /// The result table always uses the add-sheet columns plus a result column and a reason column.
    /// Modify imports therefore show no ID or preview column.
    /// </summary>
    private DataTable ConvertImpPcDTOToDataTable(List<ModelImpPCExtraideaDTO> liExtraidea)
    {
      var dt = new DataTable("皇冠样式");
      dt.Columns.Add("推广计划名称（必填）", typeof(string));
      dt.Columns.Add("推广组（必填）", typeof(string));
      dt.Columns.Add("子链1名称（必填）", typeof(string));
      dt.Columns.Add("子链1访问URL（必填）", typeof(string));
      dt.Columns.Add("子链2名称（必填）", typeof(string));
      dt.Columns.Add("子链2访问URL（必填）", typeof(string));
      dt.Columns.Add("子链3名称（必填）", typeof(string));
      dt.Columns.Add("子链3访问URL（必填）", typeof(string));
      dt.Columns.Add("子链4名称（选填）", typeof(string));
      dt.Columns.Add("子链4访问URL（选填）", typeof(string));
      dt.Columns.Add("子链5名称（选填）", typeof(string));
      dt.Columns.Add("子链5访问URL（选填）", typeof(string));
      dt.Columns.Add("图片（选填）", typeof(string));
      dt.Columns.Add("图片访问URL（选填）", typeof(string));
      dt.Columns.Add("导入结果", typeof(string));
      dt.Columns.Add("失败原因", typeof(string));

      if(liExtraidea != null)
      {
        foreach(var extraideaImp in liExtraidea)
        {
          var row = dt.NewRow();
          row["推广计划名称（必填）"] = extraideaImp.PlanName;
          row["推广组（必填）"] = extraideaImp.GroupName;
          row["子链1名称（必填）"] = extraideaImp.SubchainName1;
          row["子链1访问URL（必填）"] = extraideaImp.SubchainUrl1;
          row["子链2名称（必填）"] = extraideaImp.SubchainName2;
          row["子链2访问URL（必填）"] = extraideaImp.SubchainUrl2;
          row["子链3名称（必填）"] = extraideaImp.SubchainName3;
          row["子链3访问URL（必填）"] = extraideaImp.SubchainUrl3;
          row["子链4名称（选填）"] = extraideaImp.SubchainName4;
          row["子链4访问URL（选填）"] = extraideaImp.SubchainUrl4;
          row["子链5名称（选填）"] = extraideaImp.SubchainName5;
          row["子链5访问URL（选填）"] = extraideaImp.SubchainUrl5;
          row["图片（选填）"] = extraideaImp.Pic;
          row["图片访问URL（选填）"] = extraideaImp.PicUrl;
          row["导入结果"] = extraideaImp.ImportResult ? "导入成功" : "导入失败";
          // Successful rows show an empty reason, whatever the DTO holds.
          row["失败原因"] = extraideaImp.ImportResult ? "" : extraideaImp.FailedReason;
          dt.Rows.Add(row);
        }
      }
      else
      {
        // A null list gives no table at all, rather than an empty one.
        return null;
      }
      return dt;
    }
  }
}
