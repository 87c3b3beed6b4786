/*
 * Handles one downloaded, unzipped account file per call. After a cancel check it dispatches on
 * the file's type to a parser that reads the file and stores its rows, bracketing each stage with
 * Start and Success or Failure reports through AsyncDownCallbackMethod and recording time and
 * counts in BMonitor. The Account file clears old data and sets aDBKey.Key. The Plan and Group
 * files fill DicPlans and DicGroups, which later parsers read as they stand, so those files must
 * be handled first. Each handled file's type is counted in parsedTypeDic, and when the counts
 * match allTypeDics the parse is reported complete, CompleteCallBackEvent is raised and the
 * download folders are removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants.validator;
using RENNOTIA.BizConstants.validator.constants;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Linq;
using Servers = RENNOTIA.API.Melrorix.Servers;


namespace RENNOTIA.Bll
{
    public partial class BAccountDown
    {
        /// <summary>
        /// Result callback for one file; aResult is cast to UnzipedFile, so callers must pass that
        /// type or null. Every cancel report here passes a null header with
        /// EnumProgressType.CancelCancel. Any return from inside a case skips the type counting at
        /// the end, and no cancelled call reaches the completion check. A failure inside a case is
        /// reported and then breaks to the counting below, so a failed file still counts unless a
        /// cancel is pending.
        /// </summary>
        private void aBeginFileDownLoadCompleted(MyResHeader aMyResHeader, object aResult)
        {
            // First cancel check, made before the result is even cast; nothing else in the method
            // runs on this path.
            if (startCancel == 1)
            {
                this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
            }
            else
            {
                // The direct cast has no try around it, so a non-null result of another type
                // throws InvalidCastException out of this method.
                Servers.ServiceAccountSplitDownload.UnzipedFile file = (Servers.ServiceAccountSplitDownload.UnzipedFile)aResult;
                // A null file is reported as a failure at the unzip stage with the header, and the
                // return skips counting the type, so this call cannot move the download toward
                // completion.
                if (file == null)
                {
                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Failure, EnumProgressType.ParseAccountCancelAtUnzip);
                    return;
                }
                // Checked again after the null test; returning here also leaves the type
                // uncounted.
                if (startCancel == 1)
                {
                    this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                    return;
                }
                // A missing file skips parsing and is reported as a failure at the unzip stage,
                // but its type is still counted so the final report and folder cleanup can run.
                if (!File.Exists(file.FileName))
                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Failure, EnumProgressType.ParseAccountCancelAtUnzip);
                else
                switch (file.Type)
                {
                    // PC super crown keywords. Most cases repeat this pattern: reset and start the
                    // shared watcher, report Start, call the parser with the file name, encoding
                    // and the plan and group maps, and report Success with the count. They then
                    // stop the watcher, log milliseconds, and record seconds and count under the
                    // type's monitor codes.
                    case Servers.ServiceAccountSplitDownload.DownType.PCCrown:
                        {
                            if (!File.Exists(file.FileName))
                                break;
                            try
                            {
                                // watcher is one field shared by every case and by the Account
                                // stages, so each stage resets it first; without the Reset the
                                // elapsed time would include earlier stages.
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountSuperCrownkeywordCancel);
                                // DeviceType.PC is passed here and in the PC crown cases, and the
                                // mobile cases pass DeviceType.Mobile in the same place. The last two arguments are the
                                // same in every call of this kind.
                                int superCrownkeywordCount = this.GetSuperCrownkeywords(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.PC, 10000, 0);
                                // Success is reported before watcher.Stop, so the logged time also
                                // includes the time spent in the callback.
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountSuperCrownkeywordCancel, superCrownkeywordCount); this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("14.获取并插入计算机超级皇冠关键词：{0}个,{1}毫秒", superCrownkeywordCount, this.watcher.ElapsedMilliseconds));
                                // Monitor time is whole seconds by integer division of
                                // milliseconds: 2999 ms records 2, and 999 ms records 0.
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCsuperkeywordDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCsuperkeywordDataCount, superCrownkeywordCount);
                            }
                            catch (Exception exception2)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入计算机超级皇冠关键词异常:", exception2);
                                // Failure reports pass a null header, unlike the Start and Success
                                // reports; the break that follows still lets the type be counted.
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountSuperCrownkeywordCancel);
                            }
                            break;
                        }
                    // Mobile super crown keywords, with the same steps as the PC case but the
                    // mobile device type, the mobile progress type and the MB monitor codes.
                    case Servers.ServiceAccountSplitDownload.DownType.MoblieCrown:
                        {
                            if (!File.Exists(file.FileName))
                                break;
                            try
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountMobileSuperLogCancel);
                                int mobileSuperCrownkeywordCount = this.GetMobileSuperCrownkeywords(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.Mobile, 10000, 0);
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountMobileSuperLogCancel, mobileSuperCrownkeywordCount); this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("14.获取并插入移动超级皇冠关键词：{0}个,{1}毫秒", mobileSuperCrownkeywordCount, this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBsuperkeywordDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBsuperkeywordDataCount, mobileSuperCrownkeywordCount);
                            }
                            catch (Exception exception3)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入移动超级皇冠关键词异常:", exception3);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountMobileSuperLogCancel);
                            }
                            break;
                        }
                    // PC super crown ideas. The parser returns two counts, index 0 and index 1;
                    // they are logged separately and summed for progress and monitoring, so 120
                    // and 30 report 150.
                    case Servers.ServiceAccountSplitDownload.DownType.PCCrownIdea:
                        if (File.Exists(file.FileName))
                        {
                            try
                            {
                                if (File.Exists(file.FileName))
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountSuperCrownIdeaCancel);
                                    int[] superCrownideaCounts = null;
                                    superCrownideaCounts = this.GetSuperCrownideas(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.PC, 10000, 0);
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountSuperCrownIdeaCancel, superCrownideaCounts[0] + superCrownideaCounts[1]); this.watcher.Stop();
                                    MyLog.TimeLog.Print.Info(string.Format("15.获取并插入超级皇冠创意：原{0}个,影{1}个,{2}毫秒", superCrownideaCounts[0], superCrownideaCounts[1], this.watcher.ElapsedMilliseconds));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCsupercrownideaDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCsupercrownideaDataCount, superCrownideaCounts[0] + superCrownideaCounts[1]);
                                }
                            }
                            catch (Exception exception4)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入超级皇冠创意异常:", exception4);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountSuperCrownIdeaCancel);
                            }
                            // Only when no cancel is pending does this break to the counting
                            // below. Otherwise it reports the cancel and returns, whether the
                            // parse succeeded or failed.
                            if (startCancel != 1)
                            {
                                break;
                            }
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                        // Reached only when the file no longer exists at the check above; nothing
                        // is parsed, but the type is still counted.
                        break;

                    // Mobile super crown ideas. Here the existence check sits inside the try, and
                    // there is no cancel check before counting, so a pending cancel is caught only
                    // by the check after the switch.
                    case Servers.ServiceAccountSplitDownload.DownType.MoblieCrownIdea:
                        try
                        {
                            if (File.Exists(file.FileName))
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountMobileSuperIdeaCancel);
                                int[] mobileSuperCrownideaCounts = null;
                                mobileSuperCrownideaCounts = this.GetMobileSuperCrownideas(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.Mobile, 10000, 0);
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountMobileSuperIdeaCancel, mobileSuperCrownideaCounts[0] + mobileSuperCrownideaCounts[1]); this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("16.获取并插入移动超级皇冠创意：原{0}个,影{1}个,{2}毫秒", mobileSuperCrownideaCounts[0], mobileSuperCrownideaCounts[1], this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBsupercrownideaDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBsupercrownideaDataCount, mobileSuperCrownideaCounts[0] + mobileSuperCrownideaCounts[1]);
                            }
                        }
                        catch (Exception exception5)
                        {
                            MyLog.APIMelrorix.Print.Error("获取并插入移动超级皇冠创意异常:", exception5);
                            this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountMobileSuperIdeaCancel);
                        }
                        break;

                    // PC crown common keys are parsed only when
                    // BAccount.IsSmallAccountOrFullAccount accepts the current user's AccountID
                    // for "crown_commonkey_sample". Otherwise the file is skipped, but its type is
                    // still counted, so completion is not held back. The check reads
                    // BUser.CurrentUser.AccountID, not aAccountID from the Account case.
                    case Servers.ServiceAccountSplitDownload.DownType.CrownCommonKey:
                        {
                            if (!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample"))
                                break;
                            try
                            {
                                if (File.Exists(file.FileName))
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountCrownCommonkeyCancel);
                                    int[] crownCommonkeyCounts = null;
                                    crownCommonkeyCounts = this.GetCrownCommonkeys(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.PC, 10000, 0);
                                    // The reported and recorded count is the sum of the two
                                    // returned counts, as in the crown idea cases.
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountCrownCommonkeyCancel, crownCommonkeyCounts[0] + crownCommonkeyCounts[1]); this.watcher.Stop();
                                    MyLog.TimeLog.Print.Info(string.Format("16.获取并插入计算机皇冠通用词：原{0}个,影{1}个,{2}毫秒", crownCommonkeyCounts[0], crownCommonkeyCounts[1], this.watcher.ElapsedMilliseconds));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCcrowncommonkeyDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCcrowncommonkeyDataCount, crownCommonkeyCounts[0] + crownCommonkeyCounts[1]);
                                }
                            }
                            catch (Exception exception6)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入计算机皇冠通用词异常:", exception6);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountCrownCommonkeyCancel);
                            }
                            break;
                        }
                    // Mobile crown common keys. The cancel check sits between the parse and the
                    // Success report, so a cancel during parsing suppresses the Success report,
                    // the timing log and both monitor items.
                    case Servers.ServiceAccountSplitDownload.DownType.MoblieCrownCommonKey:
                        if (!File.Exists(file.FileName)) break;
                        try
                        {
                            this.watcher.Reset(); this.watcher.Start(); 
                            this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountMobileCrownCommonkeyCancel);
                            int[] mobileCrownCommonkeyCounts = null;
                            if (File.Exists(file.FileName))
                            {
                                mobileCrownCommonkeyCounts = this.GetMobileCrownCommonkeys(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.Mobile, 10000, 0);
                            }
                            if (startCancel == 1)
                            {
                                this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                return;
                            }
                            // Success carries the sum of both counts; for example, 40 and 10
                            // report 50.
                            this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountMobileCrownCommonkeyCancel, mobileCrownCommonkeyCounts[0] + mobileCrownCommonkeyCounts[1]);
                            this.watcher.Stop();
                            MyLog.TimeLog.Print.Info(string.Format("16.获取并插入移动皇冠通用词：原{0}个,影{1}个,{2}毫秒", mobileCrownCommonkeyCounts[0], mobileCrownCommonkeyCounts[1], this.watcher.ElapsedMilliseconds));
                            BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBcrowncommonkeyDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                            BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBcrowncommonkeyDataCount, mobileCrownCommonkeyCounts[0] + mobileCrownCommonkeyCounts[1]);
                        }
                        catch (Exception exception7)
                        {
                            MyLog.APIMelrorix.Print.Error("获取并插入移动皇冠通用词异常:", exception7);
                            this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountMobileCrownCommonkeyCancel);
                        }
                        // Checked again after the try, so a cancel that follows a failure still
                        // returns before counting.
                        if (startCancel == 1)
                        {
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                        break;

                    // Account file, which also ends the timing of the file download:
                    // downloadWatcher is stopped and its seconds are recorded as
                    // AccountDownloadFileTime. The case then clears old data, parses the account
                    // row, stores it and links the user to it, with cancel checks between the
                    // steps.
                    case Servers.ServiceAccountSplitDownload.DownType.Account:
                        try
                        {
                            // Both branches below restart the watcher before the delete stage is
                            // timed, so this start only covers the download bookkeeping.
                            this.watcher.Reset(); this.watcher.Start();
                            try
                            {
                                downloadWatcher.Stop();
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadFileTime, (int)(downloadWatcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                // IsDeleteAccount chooses between dropping the whole database for
                                // aDBKey and deleting only the rows of the plans in planIds. Both
                                // branches use aDBKey as it stands before this file resets its Key
                                // further down.
                                if (IsDeleteAccount)
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.DeleteAccountCancel);
                                    // The whole database for the current key goes, not individual
                                    // rows.
                                    ManagerConnection.DeleteDataBase(this.aDBKey);
                                    // Enum.GetValues walks every member of UUIDGeneratorType, so
                                    // the pool of each generator type for this key is cleared,
                                    // including members added later.
                                    foreach (UUIDGeneratorType type in Enum.GetValues(typeof(UUIDGeneratorType)))
                                    {
                                        UUIDGenerator.ClearUUIDPool(this.aDBKey, type);
                                    }
                                    this.watcher.Stop(); 
                                    // Both branches log the delete stage in milliseconds and
                                    // record whole seconds as AccountDownloadClearData.
                                    MyLog.TimeLog.Print.Info(string.Format("6.删除历史数据：{0}毫秒", this.watcher.ElapsedMilliseconds));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadClearData, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.DeleteAccountCancel);
                                }
                                else
                                {
                                    this.watcher.Reset(); this.watcher.Start();
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.DeleteAccountCancel);
                                    // Plan IDs are turned into strings, so 9001 becomes "9001".
                                    // The variable is typed IEnumerable but holds a List, hence
                                    // the casts. A null or empty planIds deletes nothing, yet the
                                    // stage is still reported as a success.
                                    IEnumerable<string> planIdTexts = new List<string>();
                                    if (planIds != null)
                                    {
                                        foreach (long ide in planIds)
                                        {
                                            ((List<string>)planIdTexts).Add(ide.ToString());
                                        }
                                    }
                                    if (((List<string>)planIdTexts).Count > 0)
                                    {
                                        string[] Ids = ((List<string>)planIdTexts).ToArray();
                                        // Each store deletes its rows that belong to the listed
                                        // plan IDs within aDBKey. Together they cover keywords,
                                        // ideas, shadow ideas, extra ideas, groups, plans and the
                                        // crown tables, and every call passes null as the last
                                        // argument.
                                        BKeyWord.DeleteByCpcPlanId(this.aDBKey, Ids,null);
                                        BIdea.DeleteByCpcPlanId(this.aDBKey, Ids, null);                                     
                                        BShadowIdea.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BExtraidea.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BGroup.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BPlan.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BExtraShadowIdea.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BSuperCrownidea.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BMobileSuperCrownidea.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BCrownCommonKey.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BMobileCrownCommonKey.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BCrownList.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BSuperCrownkeyword.DeleteByCpcPlanId(this.aDBKey, Ids, null);
                                        BMobileSuperCrownkeyword.DeleteByCpcPlanId(this.aDBKey, Ids, null);                                        
                                    }
                                    this.watcher.Stop();
                                    MyLog.TimeLog.Print.Info(string.Format("6.删除历史数据：{0}毫秒", this.watcher.ElapsedMilliseconds));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadClearData, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.DeleteAccountCancel);
                                }
                            }
                            catch (Exception exception)
                            {
                                MyLog.APIMelrorix.Print.Error("删除历史数据异常:", exception);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.DeleteAccountCancel);
                                break;
                            }
                            // savedCpcCount is reset to 0 before the account file is read.
                            this.savedCpcCount = 0;
                            this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountCancel);
                            // Only the first account returned is stored and used; the full count
                            // appears only in the log.
                            IList<MAccount> accounts = this.GetAccounts(this.Username, file.FileName, this.aEnCoding);
                            // A null or empty list is logged as a warning with the file name and
                            // reported as a parse failure. The break skips storing the account but
                            // still counts the type.
                            if ((accounts == null) || (accounts.Count <= 0))
                            {
                                MyLog.Bll.Print.Warn("读取CSV文件 获取账户信息失败 " + file.FileName);
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Failure, EnumProgressType.ParseAccountCancel);
                                break;
                            }
                            else
                            {
                                // The parsed account takes this object's Useruuid and CompanyName.
                                // aDBKey.Key becomes the account ID as text, so an AccountID of
                                // 123456 gives the key "123456", and every later store in this
                                // download uses that key.
                                accounts[0].Accountuuid = this.Useruuid;
                                accounts[0].Company = this.CompanyName;
                                this.aAccountID = accounts[0].AccountID;
                                this.aDBKey.Key = this.aAccountID.ToString();
                                this.aAccountUUID = this.Useruuid;
                            }
                            this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountCancel);
                            this.watcher.Stop();
                            MyLog.TimeLog.Print.Info(string.Format("7.获取账户信息：{0}个,{1}毫秒", accounts.Count, this.watcher.ElapsedMilliseconds));
                            // Cancel check between parsing and storing; returning here leaves old
                            // data deleted but no account inserted.
                            if (startCancel == 1)
                            {
                                this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                return;
                            }
                            else
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.InsertAccountCancel);
                                // Stored under the key that was just set from the parsed account.
                                BAccount.Insert(this.aDBKey, accounts[0], null);
                                this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("8.插入账户信息：{0}毫秒", this.watcher.ElapsedMilliseconds));
                                if (startCancel == 1)
                                {
                                    this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                    return;
                                }
                                else
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    // The user is looked up by UUID first, then by account ID. If
                                    // both return null, setting AccountID throws, and the outer
                                    // catch reports a parse failure.
                                    MUser model = BUser.GetModelByUseruuid(accounts[0].Accountuuid);
                                    if (model == null)
                                    {
                                        model = BUser.GetUserByAccountId(accounts[0].AccountID);
                                    }
                                    model.AccountID = accounts[0].AccountID;
                                    BUser.Update(model, null);
                                    // The insert stage's Success comes only after the user update,
                                    // so it covers both the account write and the user write.
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.InsertAccountCancel);
                                    this.watcher.Stop();
                                    MyLog.TimeLog.Print.Info(string.Format("9.插入用户信息：{0}毫秒", this.watcher.ElapsedMilliseconds));
                                }
                            }
                        }
                        catch (Exception exception8)
                        {
                            MyLog.APIMelrorix.Print.Error("获取账户信息异常:", exception8);
                            this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountCancel);
                        }
                        break;

                    // Plan file: GetPlans writes its map into the DicPlans field through out,
                    // replacing whatever it held. The Group case and the later parsers read that
                    // field.
                    case Servers.ServiceAccountSplitDownload.DownType.Plan:
                        try
                        {
                            this.watcher.Reset(); this.watcher.Start(); 
                            this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountPlanCancel);
                            int planCount = this.GetPlans(this.aAccountID, this.aAccountUUID, file.FileName, this.aEnCoding, 10000, out this.DicPlans);
                            // This Success report passes a null header, unlike the Start report
                            // before it.
                            this.AsyncDownCallbackMethod(null, EnumState.Success, EnumProgressType.ParseAccountPlanCancel, planCount);
                            this.watcher.Stop();
                            MyLog.TimeLog.Print.Info(string.Format("10.获取并插入推广计划：{0}个,{1}毫秒", planCount, this.watcher.ElapsedMilliseconds));
                            BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePlanDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                            BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePlanDataCount, planCount);
                        }
                        catch (Exception exception9)
                        {
                            MyLog.APIMelrorix.Print.Error("获取并插入推广计划异常:", exception9);
                            this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountPlanCancel);
                        }
                        break;

                    // Group file: reads DicPlans and replaces DicGroups through out. A pending
                    // cancel after a parse or a failure returns before counting.
                    case Servers.ServiceAccountSplitDownload.DownType.Group:
                        {
                            try
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountGroupCancel);
                                int groupCount = this.GetGroups(file.FileName, this.aEnCoding, this.DicPlans, 10000, out this.DicGroups);
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountGroupCancel, groupCount); this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("11.获取并插入推广组：  {0}个, {1} 毫秒", groupCount, this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseGroupDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseGroupDataCount, groupCount);
                            }
                            catch (Exception exception10)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入推广组异常:", exception10);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountGroupCancel);
                            }
                            if (startCancel != 1)
                            {
                                break;
                            }
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                    // Idea file: GetIdeas takes no device type or trailing argument and returns
                    // two counts, which are summed as in the crown idea cases.
                    case Servers.ServiceAccountSplitDownload.DownType.Idea:
                        {
                            try
                            {
                                if (File.Exists(file.FileName))
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountIdeaCancel);
                                    int[] ideaCounts = this.GetIdeas(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, 10000);
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountIdeaCancel, ideaCounts[0] + ideaCounts[1]); this.watcher.Stop();
                                    MyLog.TimeLog.Print.Info(string.Format("12.获取并插入创意信息：原{0}个, 影{1}个， {2} 毫秒", ideaCounts[0], ideaCounts[1], this.watcher.ElapsedMilliseconds));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseIdeaDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                    BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseIdeaDataCount, ideaCounts[0] + ideaCounts[1]);
                                }
                            }
                            catch (Exception exception11)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入创意信息异常:", exception11);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountIdeaCancel);
                            }
                            if (startCancel != 1)
                            {
                                break;
                            }
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                    // PC and mobile extra idea files share this case, and the file type picks the
                    // device type passed to GetExtraideas. Both kinds report under
                    // ParseAccountExtraideaCancel and record the same crown style monitor codes,
                    // so their monitor entries are not kept apart.
                    case Servers.ServiceAccountSplitDownload.DownType.Extraidea:
                    case Servers.ServiceAccountSplitDownload.DownType.MobileExtraidea:
                        {
                            try
                            {
                                if (File.Exists(file.FileName))
                                {
                                    this.watcher.Reset(); this.watcher.Start(); 
                                    this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountExtraideaCancel);
                                    int[] pcExtraideaCounts = null;
                                    int[] mobileExtraideaCounts = null;
                                    if (file.Type == Servers.ServiceAccountSplitDownload.DownType.Extraidea)
                                    {
                                        pcExtraideaCounts = this.GetExtraideas(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.PC, 10000, 0);
                                        // PC branch; Success carries the sum of both counts, and
                                        // the log and monitor read the watcher while it is still
                                        // running.
                                        this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountExtraideaCancel, pcExtraideaCounts[0] + pcExtraideaCounts[1]); 
                                        MyLog.TimeLog.Print.Info(string.Format("13.获取并插入皇冠样式：原{0}个,影{1}个,{2}毫秒", pcExtraideaCounts[0], pcExtraideaCounts[1], this.watcher.ElapsedMilliseconds));
                                        BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseCrownstyleDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                        BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseCrownstyleDataCount, pcExtraideaCounts[0] + pcExtraideaCounts[1]);
                                    }
                                    else
                                    {
                                        mobileExtraideaCounts = this.GetExtraideas(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.Mobile, 10000, 0);
                                        this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountExtraideaCancel, mobileExtraideaCounts[0] + mobileExtraideaCounts[1]); 
                                        MyLog.TimeLog.Print.Info(string.Format("13.获取并插入皇冠样式：原{0}个,影{1}个,{2}毫秒", mobileExtraideaCounts[0], mobileExtraideaCounts[1], this.watcher.ElapsedMilliseconds));
                                        BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseCrownstyleDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                        BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseCrownstyleDataCount, mobileExtraideaCounts[0] + mobileExtraideaCounts[1]);
                                    }
                                    // The watcher stops only after either branch, so the times
                                    // logged and recorded inside the branches include no Stop.
                                    this.watcher.Stop();
                                }
                            }
                            catch (Exception exception12)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入皇冠样式异常:", exception12);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountExtraideaCancel);
                            }
                            if (startCancel != 1)
                            {
                                break;
                            }
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                    // Keyword file; GetKeywords alone among these parsers also takes aDBKey, which
                    // the Account case sets to the account ID.
                    case Servers.ServiceAccountSplitDownload.DownType.KeyWord:
                        {
                            if (!File.Exists(file.FileName))
                                break;
                            try
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountKeyWordCancel);
                                int keywordCount = this.GetKeywords(this.aDBKey, file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, 10000);
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountKeyWordCancel, keywordCount);
                                this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("14.获取并插入关键词：{0}个,{1}毫秒", keywordCount, this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseKeywordDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseKeywordDataCount, keywordCount);
                            }
                            catch (Exception exception13)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入关键词异常:", exception13);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountKeyWordCancel);
                            }
                            break;
                        }
                    // Mobile crown list. As in the mobile common key case, a cancel after parsing
                    // skips the Success report and timing, and a second check after the try covers
                    // failures.
                    case Servers.ServiceAccountSplitDownload.DownType.MoblieCrownLog:
                        {
                            if (!File.Exists(file.FileName))
                                break;
                            try
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountMobileCrownListCancel);
                                int[] mobileCrownListCounts = null;
                                if (File.Exists(file.FileName))
                                {
                                    mobileCrownListCounts = this.GetMobileCrownLists(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.Mobile, 10000, 0);
                                }
                                if (startCancel == 1)
                                {
                                    this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                    return;
                                }
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountMobileCrownListCancel, mobileCrownListCounts[0] + mobileCrownListCounts[1]);
                                this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("16.获取并插入移动皇冠列表：原{0}个,影{1}个,{2}毫秒", mobileCrownListCounts[0], mobileCrownListCounts[1], this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBcrownlistDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParseMBcrownlistDataCount, mobileCrownListCounts[0] + mobileCrownListCounts[1]);
                            }
                            catch (Exception exception14)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入移动皇冠列表异常:", exception14);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountMobileCrownListCancel);
                            }
                            if (startCancel != 1)
                            {
                                break;
                            }
                            this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                            return;
                        }
                    // PC crown list, with the same steps as the mobile list but the PC device type
                    // and PC monitor codes.
                    case Servers.ServiceAccountSplitDownload.DownType.PCCrownLog:
                        {
                            if (!File.Exists(file.FileName))
                                break;
                            try
                            {
                                this.watcher.Reset(); this.watcher.Start(); 
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Start, EnumProgressType.ParseAccountPCCrownListCancel);
                                int[] pcCrownListCounts = null;
                                if (File.Exists(file.FileName))
                                {
                                    pcCrownListCounts = this.GetPcCrownLists(file.FileName, this.aEnCoding, this.DicPlans, this.DicGroups, (int)DeviceType.PC, 10000, 0);
                                }
                                if (startCancel == 1)
                                {
                                    this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                    return;
                                }
                                this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.ParseAccountPCCrownListCancel, pcCrownListCounts[0] + pcCrownListCounts[1]);
                                this.watcher.Stop();
                                MyLog.TimeLog.Print.Info(string.Format("16.获取并插入计算机皇冠列表：原{0}个,影{1}个,{2}毫秒", pcCrownListCounts[0], pcCrownListCounts[1], this.watcher.ElapsedMilliseconds));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCcrownlistDataTime, (int)(watcher.ElapsedMilliseconds / Convert.ToInt64(1000)));
                                BMonitor.AddMonitoredItem(MonitorFunctionCode.AccountDownloadParsePCcrownlistDataCount, pcCrownListCounts[0] + pcCrownListCounts[1]);
                            }
                            catch (Exception exception15)
                            {
                                MyLog.APIMelrorix.Print.Error("获取并插入计算机皇冠列表异常:", exception15);
                                this.AsyncDownCallbackMethod(null, EnumState.Failure, EnumProgressType.ParseAccountPCCrownListCancel);
                            }
                            if (startCancel == 1)
                            {
                                this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                                return;
                            }
                            break;
                        }
                    // Any other type is not parsed but is still counted, so it can still take part
                    // in the completion match.
                    default:
                        break;
                }
                // Counts how many files of each type have been handled; two KeyWord files leave
                // the KeyWord entry at 2. This table is what gets compared with allTypeDics.
                if (this.parsedTypeDic.ContainsKey(file.Type))
                {
                    this.parsedTypeDic[file.Type] = this.parsedTypeDic[file.Type] + 1;
                }
                else
                {
                    this.parsedTypeDic.Add(file.Type, 1);
                }
                // A pending cancel stops the folder recording and the completion check, even
                // though the type has already been counted.
                if (startCancel == 1)
                {
                    this.AsyncDownCallbackMethod(null, EnumState.Cancel, EnumProgressType.CancelCancel);
                }
                else
                {
                    // Keeps the folder two levels above the file: "D:\down\123\kw\k.csv" gives
                    // "D:\down\123\kw" and then "D:\down\123". The file name needs at least two
                    // separators, because LastIndexOf returns -1 otherwise and Substring then
                    // throws.
                    string downloadFolder = file.FileName.Substring(0, file.FileName.LastIndexOf(Path.DirectorySeparatorChar));
                    downloadFolder = downloadFolder.Substring(0, downloadFolder.LastIndexOf(Path.DirectorySeparatorChar));
                    // The folder is recorded for every handled, non-cancelled file and is only
                    // deleted once completion is reached.
                    this.fileFolders.Add(downloadFolder);
                    // Completion needs a non-empty allTypeDics and IsDicEqual to accept it against
                    // the counted types. The check runs after every file, so the file whose count
                    // makes them match triggers it, and an empty allTypeDics never completes here.
                    if ((allTypeDics.Count > 0) && IsDicEqual(allTypeDics, this.parsedTypeDic))
                    {
                        // Overall success is reported before CompleteCallBackEvent is raised and before the
                        // folders are removed.
                        this.AsyncDownCallbackMethod(aMyResHeader, EnumState.Success, EnumProgressType.AccountParseSuccess);
                        // Raised only when a handler is attached, and only after overall success
                        // has been reported.
                        if (this.CompleteCallBackEvent != null)
                        {
                            this.CompleteCallBackEvent(this, new EventArgs());
                        }
                        // Each recorded folder is deleted recursively. An error on one folder is
                        // swallowed so the others are still tried, and the parsing results are
                        // unaffected either way.
                        foreach (string folder in this.fileFolders)
                        {
                            try
                            {
                                Directory.Delete(folder, true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
