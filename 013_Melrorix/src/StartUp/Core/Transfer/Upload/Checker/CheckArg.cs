/*
 * Tally passed from checker to checker: totals of passed and failed items, the uuids that failed
 * at the account, plan and group levels, and one record per failure for display.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Transfer.Upload.Checker
{
    public class CheckArg
    {
        public int total_Failed = 0, total_Success = 0;
        public List<String> _failedAccountUUIDs = new List<string>();
        public List<String> _failedPlanUUIDs = new List<string>();
        public List<String> _failedGroupUUIDs = new List<string>();
        public List<RENNOTIA.Model.MCheckFailedModel> _checkFailedModels = new List<RENNOTIA.Model.MCheckFailedModel>();

    }
}
