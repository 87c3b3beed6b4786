/*
 * Checks the plans chosen for upload, reading them by uuid from the database, and adds one summary
 * UploadCheckModel row to the UI collection when any plan is found. It expects AccountChecker to
 * have run first with the same CheckArg, because a failed account fails every plan. Failures go
 * into the CheckArg totals, the failed plan uuids and the failure records.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload.Checker
{
    public class PlanChecker
    {
        
        private List<String> _planAllUUids = new List<string>();
        private DBKey _dbKey;
        private CheckArg _checkArg;

        public PlanChecker(DBKey dbKey,List<String> planAllUUids,CheckArg checkArg)
        {
            _dbKey = dbKey;
            _planAllUUids = planAllUUids;
            _checkArg = checkArg;
        }
        public  void Check(BindableCollection<UploadCheckModel> UploadInfos, int FinishedCount)
        {
            var Info = new UploadCheckModel();
            //读取数据库中的计划
            List<IMaterialEntity> plans = IoC.Get<IPlanBusiness>().GetUploadMaterials(_dbKey, _planAllUUids).ToList();

            // With no plans found, no row is added, so the summary shows no plan line at all.
            if (plans != null && plans.Count() > 0)
            {
                foreach (var item in plans)
                {
                    
                    Info.CpcType =  Materials.PlanChName;
                    // The order of the tests matters. An account failure outranks everything;
                    // next, plans tagged Delete pass whatever their LocalState; only then does a
                    // LocalState other than None fail. For example, a plan tagged Delete that has
                    // a local error passes as long as no account failed.
                    if (_checkArg._failedAccountUUIDs.Any())
                    {
                        Info.FailedCount += 1;
                        _checkArg.total_Failed++;
                        _checkArg._failedPlanUUIDs.Add(item.UUID);
                        _checkArg._checkFailedModels.Add(new MCheckFailedModel()
                        {
                            type = Info.CpcType,
                            planname = item.Name,
                            name = item.Name,
                            FailedReseaon = "账户错误"
                        });
                    }
                    else if (item.Tag == OnlineType.Delete)
                    {
                        Info.PassedCount += 1;
                        _checkArg.total_Success += 1;
                    }
                    else
                       if (item.LocalState != ErrorCode.None)
                    {
                        Info.FailedCount += 1;
                        _checkArg.total_Failed++;
                        _checkArg._failedPlanUUIDs.Add(item.UUID);
                        
                        _checkArg._checkFailedModels.Add(new MCheckFailedModel()
                        {
                            type = Info.CpcType,
                            planname = item.Name,
                            name = item.Name,
                            Failcode = (int)item.LocalState
                        });
                    }
                    else
                    {
                        Info.PassedCount++;
                        _checkArg.total_Success += 1;
                    }
                }
                // Added once after the loop, so Info carries the summed counts for all plans; for
                // example, five plans with two local errors give PassedCount 3 and FailedCount 2.
                UploadInfos.Add(Info);
            }
             
        }

    }
}
