/*
 * Checks a batch of ad idea lines in a background worker dialog and sorts them into add, update
 * and error lists. It also collects plans and groups that name lookups did not find. Lines come
 * from an optional CSV file plus a string array. In promotion mode every non-blank line is applied
 * to each selected group; otherwise each line names its own plan and group, which are resolved by
 * name against the account database. Loading the form starts the worker, which parses each line
 * into a MyIdeaModel and runs modelMatch, where the first check that sets Reason decides the
 * error. When the worker ends the dialog closes with OK and the results are read through the
 * public list properties; closing the form early requests cancellation.
 */
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Trace;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TraceFramework;

namespace Melrorix.Windows
{
    /// <summary>
    /// Modal checking dialog. Its DialogResult becomes OK when the worker completes, whether the
    /// work finished, was cancelled or hit an exception inside DoWork.
    /// </summary>
    public class MyIdeasChecking : MyDialogForm
    {
        /// <summary>
        /// Number of input lines, blank ones included. It is the denominator for progress, so in
        /// promotion mode progress is measured against a single group's pass over the lines.
        /// </summary>
        private int iMaxnum;
        /// <summary>
        /// Plan uuids whose plans are loaded in promotion mode to supply the plan names for the
        /// selected groups.
        /// </summary>
        private List<String> planuuids = null;
        /// <summary>
        /// Selected group uuids for promotion mode. When this is null or empty, no line is checked
        /// in that mode and every result list stays empty.
        /// </summary>
        private List<String> groupuuids = null;
        /// <summary>
        /// Extra idea lines from the caller, appended after the CSV lines. In promotion mode they
        /// do not get the prefix that the CSV lines get.
        /// </summary>
        private string[] _ideas = null;
        /// <summary>
        /// Set by the worker to the same count as iMaxnum, that is the number of lines read rather
        /// than the number of models checked.
        /// </summary>
        public int TotalNum
        {
            get;
            set;
        }
        /// <summary>
        /// Lines that passed every check and match no stored idea. Only the worker adds to it.
        /// </summary>
        private List<MyIdeaModel> _idea_add_List = null;
        /// <summary>
        /// 添加创意。
        /// </summary>
        public List<MyIdeaModel> Ideas_Add_List
        {
            get
            {
                return _idea_add_List;
            }
        }
        /// <summary>
        /// Lines that passed the checks and matched a stored idea on text and URLs but differ in
        /// another field. Their ID is the stored idea's ID.
        /// </summary>
        private List<MyIdeaModel> _idea_update_List = null;
        /// <summary>
        /// 更新创意。
        /// </summary>
        public List<MyIdeaModel> Ideas_Update_List
        {
            get
            {
                return _idea_update_List;
            }
        }
        /// <summary>
        /// Lines rejected by a check. Each one carries the Reason of the first check that failed.
        /// </summary>
        private List<MyIdeaModel> _error_List = null;
        /// <summary>
        /// 错误列表。
        /// </summary>
        public List<MyIdeaModel> Error_List
        {
            get
            {
                return _error_List;
            }
        }
        /// <summary>
        /// Plan-only entries plus idea models whose plan or group was not found. Plan-only entries
        /// are unique by plan name; models are unique by the plan name and group name pair.
        /// </summary>
        private List<MyIdeaModel> _newGroup_List = null;
        /// <summary>
        /// 新推广计划列表。
        /// </summary>
        public List<MyIdeaModel> NewGroup_List
        {
            get
            {
                return _newGroup_List;
            }
        }
        /// <summary>
        /// Progress text format with two placeholders, for the current count and the total. It is
        /// built in LanguageUpdate.
        /// </summary>
        private string iCheckingMessage = String.Empty;
        private Regex reg = new Regex(@"^\d+.?\d*$");
        private Regex regWord = new Regex(@"\u0003|\u000d|｜|＠|@|\|＼|●|♥|♦|▉|【|】|『|』|○|●|△|▲|◎|☆|★|◇|◆|□|■|▽|▼|⊙|¤|「|」");
        private Regex regWordDesc = new Regex(@"\u0003|\u000d|｜|＠|@|\|＼|●|♥|♦|▉|【|】|『|』|○|●|△|▲|◎|☆|★|◇|◆|□|■|▽|▼|⊙|¤");
        /// <summary>
        /// Set of forbidden characters for display URLs. Any match rejects a show URL or a mobile
        /// show URL.
        /// </summary>
        private Regex regURL = new Regex(@"\u0003|\u000d|＠|@|\|＼|●|♥|♦|▉|【|】|『|』|○|●|△|▲|◎|☆|★|◇|◆|□|■|▽|▼|⊙|¤|「|」");
        private Regex URLReg = new Regex(@"http://{0,1}([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
        /// <summary>
        /// Current account; it stays null when no user is signed in, and then the domain checks
        /// accept every URL.
        /// </summary>
        RENNOTIA.Model.MAccount aAccount;
        /// <summary>
        /// Key for the current account's database. It is built on Load and passed to every data
        /// lookup in the worker.
        /// </summary>
        RENNOTIA.Model.DBKey aDbkey;
        /// <summary>
        /// When true, each line is applied to every selected group. When false, each line names its
        /// plan and group in its first two columns.
        /// </summary>
        private bool promotion = true;

        /// <summary>
        /// Joined keys of the lines seen so far. ContainIdea uses them to reject repeats within
        /// this batch.
        /// </summary>
        private HashSet<String> _idea_Set = new HashSet<String>();
        String csvFileName = String.Empty;
        /// <summary>
        /// Plan name to plan, filled in detail mode only. A line whose plan name is missing here
        /// goes through matchPlanName.
        /// </summary>
        private Dictionary<String, MPlan> planNameDict;
        /// <summary>
        /// Group name to all groups with that name inside the found plans. One name can map to
        /// groups in several plans, so every lookup picks the group whose Planuuid matches the
        /// line's plan.
        /// </summary>
        private Dictionary<String, List<MGroup>> grpNameDict;
        /// <summary>
        /// Group uuid to the ideas already stored in that group. It is used to detect exact
        /// duplicates and updates.
        /// </summary>
        private Dictionary<String, List<MIdea>> allIdeaInGroupDictionary = new Dictionary<String, List<MIdea>>();
        /// <summary>
        /// Scratch list that matchIdeaName overwrites for each model with the current group's
        /// stored ideas.
        /// </summary>
        private List<MIdea> allIdeaInGroup = new List<MIdea>();
        /// <summary>
        /// Plans known to exist. matchPlanName looks a line's plan up here before treating the plan
        /// as new.
        /// </summary>
        private List<MPlan> planList = new List<MPlan>();
        private List<MGroup> grpList = new List<MGroup>();

        private IContainer components = null;
        private BackgroundWorker backgroundWorker;
        private MyProgressBar progressBar;

        /// <summary>
        /// Only stores the inputs and creates the empty result lists. Nothing is read or checked
        /// until the form's Load event starts the worker.
        /// </summary>
        public MyIdeasChecking(bool promotion, List<String> planuuids, List<String> groupuuids, String[] ideas, String _csvFileName)
        {
            InitializeComponent();
            LanguageUpdate();
            this._ideas = ideas;
            this.planuuids = planuuids;
            this.groupuuids = groupuuids;
            this.promotion = promotion;
            this._idea_add_List = new List<MyIdeaModel>();
            this._idea_update_List = new List<MyIdeaModel>();
            this._error_List = new List<MyIdeaModel>();
            this._newGroup_List = new List<MyIdeaModel>();
            csvFileName = _csvFileName;
        }

        /// <summary>
        /// 初始化界面文字。
        /// </summary>
        private void LanguageUpdate()
        {
            this.HeaderText = AppLanguage.MyGroupAddsChecking_Title;
            this.iCheckingMessage = AppLanguage.MyGroupAddsChecking_Label_Message + "({0}/{1})";
        }

        /// <summary>
        /// Resolves the account and its database key on the UI thread before the worker starts,
        /// because the worker uses aDbkey from its first step. aAccount.AccountID is read here in
        /// every case, so the form needs a signed-in account when it loads.
        /// </summary>
        private void MyGroupAddsChecking_Load(object sender, System.EventArgs e)
        {
            if (RENNOTIA.Bll.BUser.CurrentUser != null)
            {
                aAccount = RENNOTIA.Bll.BAccount.CurrentAccount;
            }
            this.aDbkey = new RENNOTIA.Model.DBKey() { Type = RENNOTIA.Model.DBType.SGCPC_ACCOUNT_DB, Key = this.aAccount.AccountID.ToString() };
            // RunWorkerAsync throws when the worker is already running, so the worker is started
            // only when it is idle.
            if (!this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 开始新的线程。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // aDwLog collects the total, success and fail counts for the performance trace. The
            // trace is written in the finally block, so it is written even when parsing throws.
            OperateResult aDwLog = new OperateResult() { OperateType = "Idea" };
            try
            {
                bool isMobileMode = RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Mobile;
                TraceFramework.TraceUtil.TracePerformanceStart("AddBatch");
                RENNOTIA.Model.MPlan plan = null;
                ManagerConnection.ReleaseMemory(aDbkey);
                List<String> lineDataList = new List<String>();
                // Without a CSV file name, only the caller's lines are checked.
                if (!String.IsNullOrEmpty(csvFileName))
                {
                    ReadCSVBase.ImportCsv(csvFileName, ref lineDataList);
                }
                // 新创意推广
                if (this.promotion)
                {
                    // In promotion mode only the CSV lines get this prefix; the caller's lines
                    // appended below are used as given. Promotion mode takes plan and group from
                    // the selected groups instead of from columns 0 and 1.
                    for (int i = 0; i < lineDataList.Count; i++)
                    {
                        lineDataList[i] = "♥♥" + lineDataList[i];
                    }
                }
                lineDataList.AddRange(_ideas);
                // The count includes blank lines, although blank lines produce no model.
                this.iMaxnum = lineDataList != null ? lineDataList.Count : 0;
                aDwLog.KeywordTotal = this.iMaxnum;
                this.TotalNum = iMaxnum;
                if (this.promotion)
                {
                    // With no selected groups, nothing is checked in promotion mode.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        // Plans, stored ideas and groups are each loaded once, before the loops.
                        List<RENNOTIA.Model.MPlan> allPlans = RENNOTIA.Bll.BPlan.GetPlanByUuids(aDbkey, planuuids);
                        allIdeaInGroupDictionary = RENNOTIA.Bll.BIdea.GetIdeasByGroupId(aDbkey, groupuuids.ToArray());
                        planList.AddRange(allPlans);
                        // The outer loop runs over groups and the inner loop over lines, so each
                        // non-blank line yields one model per group; for example 3 groups and 200
                        // lines give 600 models. Cancellation breaks only the inner loop, but each
                        // later group breaks again on its first line.
                        foreach (RENNOTIA.Model.MGroup grp in RENNOTIA.Bll.BGroup.GetGroupByUuids(aDbkey, groupuuids))
                        {
                            for (int i = 0; i < lineDataList.Count; i++)
                            {
                                if (backgroundWorker.CancellationPending)
                                {
                                    break;
                                }
                                if (lineDataList[i].Trim().Length != 0)
                                {
                                    // The group's plan supplies the plan name. PlanID and GroupID
                                    // come from the group itself, which lets matchIdeaName search
                                    // that group's stored ideas.
                                    plan = allPlans.Find(p => p.Planuuid == grp.Planuuid);
                                    MyIdeaModel model = new MyIdeaModel();
                                    String[] content = ReadCSVBase.GetLineItem(lineDataList[i]);
                                    model.PlanID = grp.CpcPlanId;
                                    model.PlanUuid = grp.Planuuid;
                                    model.PlanName = plan.CpcPlanName;
                                    model.GroupUuid = grp.Groupuuid;
                                    model.GroupID = grp.GroupID;
                                    model.GroupName = grp.GroupName;

                                    // Columns are read by position: 2 title, 3 description 1, 4
                                    // description 2, 5 visit URL, 6 show URL. Missing text columns
                                    // become null and missing URL columns become empty strings. In
                                    // URLs the full-width stop is replaced with an ASCII dot.
                                    model.IdeaName = content.Length > 2 ? MyTools.ReplaceSpace(content[2].Trim()) : null;
                                    model.DescOne = content.Length > 3 ? MyTools.ReplaceSpace(content[3].Trim()) : null;
                                    model.DescTwo = content.Length > 4 ? MyTools.ReplaceSpace(content[4].Trim()) : null;
                                    model.VisitorURL = content.Length > 5 ? MyTools.ReplaceSpace(content[5].Trim()).Replace("。", ".") : "";
                                    model.ShowURL = content.Length > 6 ? MyTools.ReplaceSpace(content[6].Trim()).Replace("。", ".") : "";
                                    // Mobile ad accounts have only a pause column (column 7) after
                                    // the URLs. Other ad types read the mobile visit URL, mobile
                                    // show URL, pause, preference and color from columns 7 to 11.
                                    if (isMobileMode)
                                    {
                                        model.Pause = content.Length > 7 ? content[7].Trim() : null;
                                    }
                                    else
                                    {
                                        model.MobileVisitUrl = content.Length > 7 ? MyTools.ReplaceSpace(content[7].Trim()).Replace("。", ".") : "";
                                        model.MobileShowUrl = content.Length > 8 ? MyTools.ReplaceSpace(content[8].Trim()).Replace("。", ".") : "";
                                        model.Pause = content.Length > 9 ? content[9].Trim() : null;
                                        model.Preference = content.Length > 10 ? content[10].Trim() : null;
                                        model.Color = content.Length > 11 ? (content[11].Trim()) : null;
                                    }
                                    // Every model starts as new. matchIdeaName switches it to an
                                    // update when it matches a stored idea closely enough.
                                    model.New = true;
                                    if (!String.IsNullOrEmpty(model.VisitorURL)
                                        && !model.VisitorURL.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.VisitorURL.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.VisitorURL = CpcConstants.HTTP_URL_PROTOCOL + model.VisitorURL;
                                    }
                                    if (!String.IsNullOrEmpty(model.ShowURL)
                                        && !model.ShowURL.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.ShowURL.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.ShowURL = CpcConstants.HTTP_URL_PROTOCOL + model.ShowURL;
                                    }
                                    if (!String.IsNullOrEmpty(model.MobileVisitUrl)
                                        && !model.MobileVisitUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileVisitUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.MobileVisitUrl = CpcConstants.HTTP_URL_PROTOCOL + model.MobileVisitUrl;
                                    }
                                    if (!String.IsNullOrEmpty(model.MobileShowUrl)
                                        && !model.MobileShowUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileShowUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.MobileShowUrl = CpcConstants.HTTP_URL_PROTOCOL + model.MobileShowUrl;
                                    }
                                    // modelMatch sets Reason on failure and may clear New. Each
                                    // model lands in exactly one of the three result lists.
                                    if (this.modelMatch(model))
                                    {
                                        if (model.New)
                                        {
                                            this._idea_add_List.Add(model);
                                        }
                                        else
                                        {
                                            this._idea_update_List.Add(model);
                                        }
                                    }
                                    else
                                    {
                                        this._error_List.Add(model);
                                    }
                                    // Progress is reported every 1000 lines. i restarts for each
                                    // group, and UpdateCheckingProgress never lowers the bar. For
                                    // example, 2000 of 8000 with a bar Maximum of 100 gives 25.
                                    if ((i + 1) % 1000 == 0)
                                    {
                                        UpdateCheckingProgress(i + 1, iMaxnum);
                                    }
                                }
                            }
                        }
                    }
                }
                // 明细推广
                else
                {
                    // Detail mode works in passes. The first pass collects distinct plan and group
                    // names, then bulk lookups resolve them. The second pass finds the group uuids
                    // whose stored ideas are needed. The third pass builds and checks the models.
                    HashSet<String> hashSetGroupUuids = new HashSet<String>();
                    HashSet<String> hashSetPlanNames = new HashSet<String>();
                    HashSet<String> hashSetGroupNames = new HashSet<String>();
                    // 初步分析需要验证的ideas
                    foreach (String ideaString in lineDataList)
                    {
                        String[] content = ReadCSVBase.GetLineItem(ideaString);
                        // Only lines with non-empty plan and group columns contribute names. Other
                        // lines are still checked in the final pass, where they fail on the plan
                        // or group name unless an earlier check already failed.
                        if (content.Length > 0 &&
                            content[0].Trim() != String.Empty &&
                            content.Length > 1 &&
                            content[1].Trim() != String.Empty)
                        {
                            String planName = MyTools.ReplaceSpace(content[0].Trim());
                            if (!String.IsNullOrEmpty(planName))
                            {
                                if (!hashSetPlanNames.Contains(planName))
                                {
                                    hashSetPlanNames.Add(planName);
                                }
                                String groupName = MyTools.ReplaceSpace(content[1].Trim());
                                if (!String.IsNullOrEmpty(groupName))
                                {
                                    if (!hashSetGroupNames.Contains(groupName))
                                    {
                                        hashSetGroupNames.Add(groupName);
                                    }
                                }
                            }
                        }
                    }
                    // 获取所有的Plan。
                    this.planNameDict = RENNOTIA.Bll.BPlan.GetPlansByNames(this.aDbkey, new List<String>(hashSetPlanNames).ToArray());
                    // 将可用的Plan提取出来。
                    List<String> allPlanuuids = new List<String>();
                    // Each found plan is recorded in planList, and its uuid limits the group
                    // lookup to groups inside found plans.
                    foreach (String planName in planNameDict.Keys)
                    {
                        planList.Add(planNameDict[planName]);
                        allPlanuuids.Add(planNameDict[planName].Planuuid);
                    }
                    // 获取所有的Group。
                    this.grpNameDict = RENNOTIA.Bll.BGroup.GetGroupsByNames(this.aDbkey, new List<String>(hashSetGroupNames).ToArray(), allPlanuuids.ToArray());
                    // 将可用的Group提取出来。
                    foreach (String groupName in grpNameDict.Keys)
                    {
                        // grpList gathers every group found by name, so groups with the same name
                        // in different plans all appear.
                        grpList.AddRange(grpNameDict[groupName]);
                    }
                    // 获取子创意。
                    foreach (String ideaString in lineDataList)
                    {
                        // A line's group counts only when a group with that name exists inside the
                        // line's own plan. The uuids collected here decide which groups' stored
                        // ideas are loaded.
                        String[] content = ReadCSVBase.GetLineItem(ideaString);
                        if (content.Length > 0 &&
                            content[0].Trim() != String.Empty &&
                            content.Length > 1 &&
                            content[1].Trim() != String.Empty)
                        {
                            String planName = MyTools.ReplaceSpace(content[0].Trim());
                            if (!String.IsNullOrEmpty(planName))
                            {
                                String groupName = MyTools.ReplaceSpace(content[1].Trim());
                                if (!String.IsNullOrEmpty(groupName))
                                {
                                    List<MGroup> grps = null;
                                    MPlan grpPlan = null;
                                    planNameDict.TryGetValue(planName, out grpPlan);
                                    if (grpPlan != null)
                                    {
                                        grpNameDict.TryGetValue(groupName, out grps);
                                        if (grps != null)
                                        {
                                            MGroup grp = grps.Find(x => x.Planuuid == grpPlan.Planuuid);
                                            if (grp != null)
                                            {
                                                hashSetGroupUuids.Add(grp.Groupuuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // 如果没有需要查询的Group子创意，则略过这个过程。
                    if (hashSetGroupUuids.Count > 0)
                    {
                        // 获取需要查询Idea存在性的Group。
                        allIdeaInGroupDictionary = RENNOTIA.Bll.BIdea.GetIdeasByGroupId(aDbkey, new List<String>(hashSetGroupUuids).ToArray());
                    }
                    // This pass mirrors the promotion loop, except that plan and group come from
                    // the line's columns 0 and 1.
                    for (int i = 0; i < lineDataList.Count; i++)
                    {
                        if (backgroundWorker.CancellationPending)
                        {
                            break;
                        }
                        if (lineDataList[i].Trim().Length != 0)
                        {
                            MyIdeaModel model = new MyIdeaModel();
                            String[] content = ReadCSVBase.GetLineItem(lineDataList[i]);
                            model.PlanName = content.Length > 0 ? MyTools.ReplaceSpace(content[0].Trim()) : null;
                            model.GroupName = content.Length > 1 ? MyTools.ReplaceSpace(content[1].Trim()) : null;
                            MPlan tempPlan = null;
                            // If the plan is not found, PlanUuid stays empty and modelMatch sends
                            // the line to matchPlanName. If the plan is found but no matching
                            // group is, GroupUuid stays empty and the line goes to matchGroupName.
                            planNameDict.TryGetValue(model.PlanName, out tempPlan);
                            if (tempPlan != null)
                            {
                                model.PlanUuid = tempPlan.Planuuid;
                                MGroup tempGrp = null;
                                List<MGroup> add = null;
                                if (model.GroupName != null)
                                {
                                    grpNameDict.TryGetValue(model.GroupName, out add);
                                }
                                if(add != null){
                                    // Of all groups sharing the name, only the one in the line's
                                    // plan is used. For example, if group Shoes exists in plans A
                                    // and B, a line naming plan B gets B's group.
                                    tempGrp = add.Find(grp => grp.Planuuid == model.PlanUuid);
                                }
                                if (tempGrp != null)
                                {
                                    model.GroupUuid = tempGrp.Groupuuid;
                                    model.GroupID = tempGrp.GroupID;
                                    // PlanID and GroupID are set only when both plan and group
                                    // resolve. That is what allows matchIdeaName to compare the
                                    // line with stored ideas.
                                    model.PlanID = tempGrp.CpcPlanId;
                                }
                            }
                            // Same column layout, defaults and URL handling as in promotion mode.
                            model.IdeaName = content.Length > 2 ? MyTools.ReplaceSpace(content[2].Trim()) : null;
                            model.DescOne = content.Length > 3 ? MyTools.ReplaceSpace(content[3].Trim()) : null;
                            model.DescTwo = content.Length > 4 ? MyTools.ReplaceSpace(content[4].Trim()) : null;
                            model.VisitorURL = content.Length > 5 ? MyTools.ReplaceSpace(content[5].Trim()).Replace("。", ".") : "";
                            model.ShowURL = content.Length > 6 ? MyTools.ReplaceSpace(content[6].Trim()).Replace("。", ".") : "";
                            if (isMobileMode)
                            {
                                model.Pause = content.Length > 7 ? content[7].Trim() : null;
                            }
                            else
                            {
                                model.MobileVisitUrl = content.Length > 7 ? MyTools.ReplaceSpace(content[7].Trim()).Replace("。", ".") : "";
                                model.MobileShowUrl = content.Length > 8 ? MyTools.ReplaceSpace(content[8].Trim()).Replace("。", ".") : "";
                                model.Pause = content.Length > 9 ? content[9].Trim() : null;
                                model.Preference = content.Length > 10 ? content[10].Trim() : null;
                                model.Color = content.Length > 11 ? (content[11].Trim()) : null;
                            }
                            model.New = true;
                            if (!String.IsNullOrEmpty(model.VisitorURL)
                                && !model.VisitorURL.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.VisitorURL.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                            {
                                model.VisitorURL = CpcConstants.HTTP_URL_PROTOCOL + model.VisitorURL;
                            }
                            if (!String.IsNullOrEmpty(model.ShowURL)
                                && !model.ShowURL.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.ShowURL.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                            {
                                model.ShowURL = CpcConstants.HTTP_URL_PROTOCOL + model.ShowURL;
                            }
                            if (!String.IsNullOrEmpty(model.MobileVisitUrl)
                                && !model.MobileVisitUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileVisitUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                            {
                                model.MobileVisitUrl = CpcConstants.HTTP_URL_PROTOCOL + model.MobileVisitUrl;
                            }
                            if (!String.IsNullOrEmpty(model.MobileShowUrl)
                                && !model.MobileShowUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileShowUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                            {
                                model.MobileShowUrl = CpcConstants.HTTP_URL_PROTOCOL + model.MobileShowUrl;
                            }
                            if (this.modelMatch(model))
                            {
                                if (model.New)
                                {
                                    this._idea_add_List.Add(model);
                                }
                                else
                                {
                                    this._idea_update_List.Add(model);
                                }
                            }
                            else
                            {
                                this._error_List.Add(model);
                            }
                            if ((i + 1) % 1000 == 0)
                            {
                                // Same progress reporting as the promotion loop, every 1000 lines,
                                // scaled to the bar's Maximum.
                                UpdateCheckingProgress(i + 1, iMaxnum);
                            }
                        }
                    }
                }
                // Success counts adds and updates together. Blank, skipped or cancelled lines are
                // counted in neither total.
                aDwLog.KeywordSuccess = this._idea_add_List.Count + this._idea_update_List.Count;
                aDwLog.KeywordFail = this._error_List.Count;
                ManagerConnection.ReleaseMemory(aDbkey);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. RunWorkerCompleted still closes the dialog
                // with OK, and the lists hold whatever was checked before the error.
                MyLog.Windows.Print.Error(ex.Message, ex);
            }
            finally
            {
                TraceFramework.TraceUtil.TracePerformanceOver("AddBatch", TimeTypes.Middle, aDwLog);
            }
        }

        /// <summary>
        /// 更新验证进度。
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void UpdateCheckingProgress(int aCurrent, int aTotal)
        {
            // 得到本窗体现有进度。
            int progressValue = aCurrent * progressBar.Maximum / aTotal;
            // 防止后续加载的组进度回滚。
            progressValue = progressBar.Value > progressValue ? progressBar.Value : progressValue;
            // 绘制进度。
            MyControlDelegate.ProgressBar_Value(progressBar, progressValue);
        }

        /// <summary>
        /// 子线程处理完毕后调用。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns, whether it finished, was cancelled or caught an error.
            // The dialog always reports OK.
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 验证创意Model.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool modelMatch(MyIdeaModel model)
        {
            // Each check runs only while Reason is empty, so the first check that sets Reason
            // decides the error, and each check's bool result is ignored. The pause, preference
            // and color checks can return false without setting Reason; they only normalize the
            // field, and the line still passes.
            bool result = false;
            #region 以IdeaListDataGridViewControl为基础的验证条件判断
            // The title check runs first. It also records the line in the duplicate set and may
            // mark it as an update, and later checks can still reject the line.
            if (model.Reason == null || model.Reason == "") { matchIdeaName(model); }
            if (model.Reason == null || model.Reason == "") { matchDescTwo(model); }
            if (model.Reason == null || model.Reason == "") { matchDescOne(model); }
            if (model.Reason == null || model.Reason == "") { matchVisitorURL(model); }
            if (model.Reason == null || model.Reason == "") { matchShowURL(model); }
            if (model.Reason == null || model.Reason == "") { matchShowUrl4Mobile(model); }
            if (model.Reason == null || model.Reason == "") { matchVisitorUrl4Mobile(model); }
            if (model.Reason == null || model.Reason == "") { matchPause(model); }
            if (model.Reason == null || model.Reason == "") { matchPreference(model); }
            if (model.Reason == null || model.Reason == "") { matchColor(model); }
            #endregion
            #region 以GroupListDataGridViewControl为基础的验证条件判断
            // Plan checks run only when the plan uuid was not resolved. Group checks run only when
            // the plan resolved but the group did not. In promotion mode neither runs when the
            // group supplied both uuids.
            if (String.IsNullOrEmpty(model.PlanUuid)) { if (model.Reason == null || model.Reason == "") { matchPlanName(model); } }
            if (!String.IsNullOrEmpty(model.PlanUuid) && String.IsNullOrEmpty(model.GroupUuid)) { if (model.Reason == null || model.Reason == "") { matchGroupName(model); } }
            #endregion
            if (model.Reason == null || model.Reason == "")
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 验证计划名称
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchPlanName(MyIdeaModel model)
        {
            // Byte length uses the system default encoding, so the 36-byte limit holds fewer
            // two-byte characters than ASCII ones; for example 18 Chinese characters fill it under
            // a two-byte code page such as GBK.
            bool result = true;
            if (String.IsNullOrEmpty(model.PlanName))
            {
                result = false;
                model.Reason = ErrorCodeMessage.GetMessage(ErrorCode.PlanNameEmpty);
            }
            else if (Encoding.Default.GetBytes(model.PlanName).Length > 36)
            {
                result = false;
                model.Reason = ErrorCodeMessage.GetMessage(ErrorCode.PlanNameMaxForBytes);
            }
            else if (BUser.CurrentUser != null)
            {
                // Reached only when PlanUuid is empty. A plan in planList with a matching uuid
                // supplies its id; otherwise the plan is treated as new.
                if (planList.Exists(x => x.Planuuid == model.PlanUuid))
                {
                    model.PlanID = planList.Find(x => x.Planuuid == model.PlanUuid).CpcPlanId;
                }
                else
                {
                    // A plan-only entry is added once per plan name. The line itself is then added
                    // unless an entry with the same plan and group name is already there. For
                    // example, two lines for new plan P and group G produce the P-only entry and
                    // the first line. result stays true, so the line also passes and goes to the
                    // add list.
                    bool isDuplicate = false;
                    foreach (MyIdeaModel aMd in _newGroup_List)
                    {
                        if (aMd.PlanName == model.PlanName)
                        {
                            isDuplicate = true;
                            break;
                        }
                    }
                    if (!isDuplicate)
                    {
                        MyIdeaModel newModel = new MyIdeaModel();
                        newModel.PlanName = model.PlanName;
                        _newGroup_List.Add(newModel);
                    }
                    bool isDuplicate2 = false;
                    foreach (MyIdeaModel aMd in _newGroup_List)
                    {
                        if (aMd.GroupName == model.GroupName && aMd.PlanName == model.PlanName)
                        {
                            isDuplicate2 = true;
                            break;
                        }
                    }
                    if (!isDuplicate2)
                    {
                        _newGroup_List.Add(model);
                    }
                }
            }
            if (!result && String.IsNullOrEmpty(model.Reason))
            {
                model.Reason = "无法被识别";
            }
            return result;
        }

        /// <summary>
        /// 验证宝贝组名称
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchGroupName(MyIdeaModel model)
        {
            // Follows the same pattern as matchPlanName with a 30-byte limit, counted in the
            // default encoding. It is reached only when the plan resolved but the group did not.
            bool result = true;
            if (String.IsNullOrEmpty(model.GroupName))
            {
                result = false;
                model.Reason = ErrorCodeMessage.GetMessage(ErrorCode.GroupNameEmpty);
            }
            else if (Encoding.Default.GetBytes(model.GroupName).Length > 30)
            {
                result = false;
                model.Reason = ErrorCodeMessage.GetMessage(ErrorCode.GroupNameMaxForBytes);
            }
            else if (!String.IsNullOrEmpty(model.PlanUuid))
            {
                #region
                // Looks the group up again inside the line's plan; a hit supplies GroupID.
                MGroup foundGrp = null;
                List<MGroup> foundGrps = null;
                grpNameDict.TryGetValue(model.GroupName, out foundGrps);
                if (foundGrps != null)
                {
                    foundGrp = foundGrps.Find(grp => grp.Planuuid == model.PlanUuid);
                }
                if(foundGrp != null)
                {
                    model.GroupID = foundGrp.GroupID;
                }
                #endregion
                // The line is recorded once per plan and group name pair as a group to create.
                // result stays true, so the line is not rejected.
                bool isDuplicate = false;
                foreach (MyIdeaModel aMd in _newGroup_List)
                {
                    if (aMd.GroupName == model.GroupName && aMd.PlanName == model.PlanName)
                    {
                        isDuplicate = true;
                        break;
                    }
                }
                if (!isDuplicate)
                {
                    _newGroup_List.Add(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 验证创意名称（标题）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchIdeaName(MyIdeaModel model)
        {
            // Checks run in order and the first failure sets Reason. The messages come from
            // numbered error codes.
            bool result = true;
            if (String.IsNullOrEmpty(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015005);
            }
            else if (!MyTools.WildcardStr(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015024);
            }
            else if (MyTools.WildcardStrHasNoWord(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015043);
            }
            else if (IdeaValue.ValidateContainPhone(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015130);
            }
            else if (IdeaValue.DefaultKeyValidate(model.IdeaName))
            {
                result = false;
                // 包含敏感词
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015044);
            }
            else if (IdeaValue.ValidateTitleLengthError(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015022);
            }
            else if (MyTools.ValidationIdeaSymbols(model.IdeaName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015021);
            }
            else if (ContainIdea(model))
            {
                // 这里仅是检验文件中是否有重复创意，库里无存在重复性。
                result = false;
                // ContainIdea has already stored the key for the first copy, so only the second
                // and later copies of a line get this error.
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015061);
            }
            else
            {
                // Only lines tied to a resolved plan and group, meaning both ids are nonzero, are
                // compared with stored ideas.
                if (model.PlanID != 0 && model.GroupID != 0)
                {
                    if (allIdeaInGroupDictionary.Count > 0 && !String.IsNullOrEmpty(model.GroupUuid))
                    {
                        // A group with no stored ideas gets an empty list, so the search below
                        // finds nothing and the line stays new.
                        if (!allIdeaInGroupDictionary.TryGetValue(model.GroupUuid, out allIdeaInGroup))
                        {
                            allIdeaInGroup = new List<MIdea>();
                        }
                        // A stored idea matches when the title, both descriptions and both URLs
                        // are equal and the idea is not marked deleted. URLs are compared with
                        // MyTools.UrlEqual instead of plain string equality.
                        MIdea idea = allIdeaInGroup.Find(x =>
                                        x.Title == model.IdeaName
                                        && x.Description1 == model.DescOne
                                        && x.Description2 == model.DescTwo
                                        && MyTools.UrlEqual(x.VisitUrl, model.VisitorURL)
                                        && MyTools.UrlEqual(x.ShowUrl, model.ShowURL)
                                        && x.Tag != OnlineType.Delete
                        );
                        if (idea != null)
                        {
                            // If the remaining fields also agree, the line is an exact duplicate,
                            // and it is rejected when its color is empty or equal to the stored
                            // color. These comparisons use the values as read from the line,
                            // before matchPause, matchPreference and matchColor normalize them.
                            if (MyTools.UrlEqual(idea.MobileVisitUrl, model.MobileVisitUrl) &&
                                MyTools.UrlEqual(idea.MobileShowUrl, model.MobileShowUrl) &&
                                IdeaValue.PauseStr(idea.Pause) == model.Pause &&
                                IdeaValue.PreferenceStr(idea.Preference) == model.Preference
                                )
                            {
                                if (!String.IsNullOrEmpty(model.Color))
                                {
                                    if (IdeaValue.ColorStr(idea.Color) == model.Color)
                                    {
                                        result = false;
                                        model.Reason = MyExceptionErrorCode.GetErrorMessage(1015015);
                                        return result;
                                    }
                                }
                                else
                                {
                                    result = false;
                                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1015015);
                                    return result;
                                }
                            }
                            // Any difference in mobile URLs, pause, preference or a non-empty
                            // color turns the line into an update that carries the stored idea's
                            // id.
                            model.ID = idea.IdeaID;
                            model.New = false;
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 验证推广创意第一行（描述1）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchDescOne(MyIdeaModel model)
        {
            // Description 1 is required, and the checks stop at the first failure. Here the
            // phone-number check comes last, whereas the title checks it early.
            bool result = true;
            if (String.IsNullOrEmpty(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015028);
            }
            else if (!MyTools.WildcardStr(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015032);
            }
            else if (MyTools.WildcardStrHasNoWord(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015043);
            }
            else if (MyTools.ValidationIdeaSymbolsDescription(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015029);
            }
            else if (IdeaValue.DefaultKeyValidate(model.DescOne))
            {
                result = false;
                // 包含敏感词
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015044);
            }
            else if (IdeaValue.ValidateDescription1Error(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015030);
            }
            else if (IdeaValue.ValidateContainPhone(model.DescOne))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015131);
            }
            return result;
        }

        /// <summary>
        /// 验证推广创意第二行（描述2）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchDescTwo(MyIdeaModel model)
        {
            // Description 2 is optional. An empty one becomes String.Empty and still goes through
            // the second chain of checks.
            bool result = true;
            if (String.IsNullOrEmpty(model.DescTwo))
            {
                model.DescTwo = String.Empty;
            }
            else if (!MyTools.WildcardStr(model.DescTwo))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015032);
            }
            else if (MyTools.WildcardStrHasNoWord(model.DescTwo))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015039);
            }
            // This chain is separate from the one above. It runs even after a wildcard failure,
            // and a failure here replaces that earlier Reason.
            if (MyTools.ValidationIdeaSymbolsDescription(model.DescTwo))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015036);
            }
            else if (IdeaValue.DefaultKeyValidate(model.DescTwo))
            {
                result = false;
                // 包含敏感词
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015044);
            }
            else if (IdeaValue.ValidateDescription2Error(model.DescTwo))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015037);
            }
            else if (IdeaValue.ValidateContainPhone(model.DescTwo))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015132);
            }
            return result;
        }

        /// <summary>
        /// 验证推广访问链接（落地页）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchVisitorURL(MyIdeaModel model)
        {
            // The landing URL is required. It fails when empty, too long for
            // MyTools.ValidateUrlLengthError, or outside the account's domains.
            bool result = true;
            if (String.IsNullOrEmpty(model.VisitorURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015055);
            }
            else if (MyTools.ValidateUrlLengthError(model.VisitorURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015057);
            }
            else if (!ContainDomains(model.VisitorURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015059);
            }
            return result;
        }

        /// <summary>
        /// 验证推广展示链接（显示网址）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchShowURL(MyIdeaModel model)
        {
            // Display URL checks run in order: required, no characters matched by regURL, length,
            // accepted for at least one account domain by ValidateShowUrl, then the general domain
            // check.
            bool result = true;
            if (String.IsNullOrEmpty(model.ShowURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015050);
            }
            else if (regURL.IsMatch(model.ShowURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015051);
            }
            else if (MyTools.ValidateShowUrlLengthError(model.ShowURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015052);
            }
            else if (!ValidateShowUrl(model.ShowURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015084);
            }
            else if (!ContainDomains(model.ShowURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015085);
            }
            return result;
        }

        /// <summary>
        /// 验证移动推广访问链接（Wap落地页）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchVisitorUrl4Mobile(MyIdeaModel model)
        {
            // Mobile URLs are optional, so an empty one passes. In mobile ad mode the worker does
            // not fill these fields.
            bool result = true;
            if (String.IsNullOrEmpty(model.MobileVisitUrl))
            {
                return result;
            }
            if (MyTools.ValidateUrlLengthError(model.MobileVisitUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015087);
            }
            else if (!ContainDomains(model.MobileVisitUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015089);
            }
            return result;
        }

        /// <summary>
        /// 移动推广展示链接（Wap显示网址）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchShowUrl4Mobile(MyIdeaModel model)
        {
            // Same checks as matchShowURL, but the forbidden-character and length failures use
            // mobile error codes.
            bool result = true;
            if (String.IsNullOrEmpty(model.MobileShowUrl))
            {
                return result;
            }
            if (regURL.IsMatch(model.MobileShowUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015086);
            }
            else if (MyTools.ValidateShowUrlLengthError(model.MobileShowUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015083);
            }
            else if (!ValidateShowUrl(model.MobileShowUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015084);
            }
            else if (!ContainDomains(model.MobileShowUrl))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1015085);
            }
            return result;
        }



        private bool ValidateShowUrl(String showUrl)
        {
            // At least one account domain must accept the URL; with no account or no domain list
            // the check passes. For example, with domains a.com and b.com and a URL accepted only
            // for b.com, domainCount is 1 and the check passes.
            if (aAccount != null && aAccount.domains != null)
            {
                int domainCount = 0;
                foreach (string domain in aAccount.domains)
                {
                    if (MyTools.ValidateShowUrl(showUrl, domain))
                    {
                        domainCount++;
                    }
                }
                if (domainCount == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 验证暂停推广
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchPause(MyIdeaModel model)
        {
            // Only the two values from CommonMethod.GetPauseValue are valid. Anything else, null
            // included, is replaced by the GetPauseValue(false) value without a Reason, so the
            // line is not rejected.
            bool result = true;
            if (model.Pause == CommonMethod.GetPauseValue(true))
            {
                result = true;
            }
            else if (model.Pause == CommonMethod.GetPauseValue(false))
            {
                result = true;
            }
            else
            {
                model.Pause = CommonMethod.GetPauseValue(false);
                result = false;
            }
            return result;
        }

        private bool matchPreference(MyIdeaModel model)
        {

            // Only accounts that pass IsSmallAccountOrFullAccount for this key and use the Search
            // ad type may set a preference, and there it is required and must be one of two
            // values. All other accounts have NonePreference written over the line's value, with
            // no Reason.
            bool result = true;
            // 小账户，且是搜索。
            if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample")
                && BAccount.CurrentAdType == MelrorixAdTypes.Search)
            {
                if (String.IsNullOrEmpty(model.Preference))
                {
                    result = false;
                    model.Reason = "创意偏好填写不符合规范，请填写八准创意或普通创意。";
                }
                else if (model.Preference == IdeaValue.PreferenceStr(IdeaPreferenceType.LandPagePreference))
                {
                    result = true;
                }
                else if (model.Preference == IdeaValue.PreferenceStr(IdeaPreferenceType.NonePreference))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    model.Reason = "创意偏好填写不符合规范，仅支持八准创意和普通创意。";
                }
            }
            else
            {
                result = false;
                model.Preference = IdeaValue.PreferenceStr(IdeaPreferenceType.NonePreference); // "普通创意：0 八准创意：1(只有小账户支持) 

            }
            return result;
        }

        /// <summary>
        /// 获取符合规范的标记字段信息。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool matchColor(MyIdeaModel model)
        {
            // An empty color becomes String.Empty and passes. A non-empty value must equal one of
            // ColorStr(0) to ColorStr(5) after trimming and is stored in that form; for example a
            // value with trailing spaces that matches ColorStr(2) becomes ColorStr(2).
            if (String.IsNullOrEmpty(model.Color))
            {
                model.Color = String.Empty;
                return false;
            }
            string fieldStr = model.Color.Trim();
            if (IdeaValue.ColorStr(0) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(0);
                return true;
            }
            else if (IdeaValue.ColorStr(1) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(1);
                return true;
            }
            else if (IdeaValue.ColorStr(2) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(2);
                return true;
            }
            else if (IdeaValue.ColorStr(3) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(3);
                return true;
            }
            else if (IdeaValue.ColorStr(4) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(4);
                return true;
            }
            else if (IdeaValue.ColorStr(5) == fieldStr)
            {
                model.Color = IdeaValue.ColorStr(5);
                return true;
            }
            else
            {
                model.Reason = "标记字段内容填写有误，请填写红色标记、蓝色标记…";
                return false;
            }
        }

        /// <summary>
        /// 文本中包含反馈的创意。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private Boolean ContainIdea(MyIdeaModel model)
        {
            // Builds a key from plan, group, title, both descriptions and both URLs, joined by
            // U+0003, and records it; true means the same key was already seen in this batch.
            // Mobile URLs, pause, preference and color are not part of the key. In promotion mode
            // the plan and group names change with each group, so one line never duplicates itself
            // across groups.
            bool result = false;
            StringBuilder sb = new StringBuilder()
                .Append(model.PlanName).Append("\u0003")
                .Append(model.GroupName).Append("\u0003")
                .Append(model.IdeaName).Append("\u0003")
                .Append(model.DescOne).Append("\u0003")
                .Append(model.DescTwo).Append("\u0003")
                .Append(model.VisitorURL).Append("\u0003")
                .Append(model.ShowURL);
            String ok = sb.ToString();
            if (_idea_Set.Contains(ok))
            {
                result = true;
            }
            else
            {
                _idea_Set.Add(ok);
            }
            return result;
        }

        /// <summary>
        /// 检验URL中是否包含对应域名的信息。
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool ContainDomains(String url)
        {
            // With no account every URL passes. Otherwise MyTools.ValidateDomains decides against
            // the account's domain list.
            if (aAccount == null)
            {
                return true;
            }
            return MyTools.ValidateDomains(aAccount.domains, url, true);
        }

        /// <summary>
        /// Closing requests cancellation. The worker sees CancellationPending before its next line,
        /// and RunWorkerCompleted still runs afterwards.
        /// </summary>
        private void MyIdeasChecking_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 立即关闭线程。
            if (this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.CancelAsync();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. WorkerSupportsCancellation is what allows the CancelAsync call in
        /// FormClosed, and the Load handler wired at the end is what starts the worker.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.progressBar = new MyProgressBar();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // progressBar
            // 
            this.progressBar.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.progressBar.Location = new System.Drawing.Point(20, 75);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(430, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 7;
            this.progressBar.Text = "0%";
            // 
            // MyIdeasChecking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 156);
            this.CloseButton = true;
            this.Controls.Add(this.progressBar);
            this.HeaderText = "验证信息";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyIdeasChecking";
            this.Text = "MyGroupAddsChecking";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyIdeasChecking_FormClosed);
            this.Load += new System.EventHandler(this.MyGroupAddsChecking_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.ResumeLayout(false);
        }
    }
}
