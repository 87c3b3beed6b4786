/*
 * Checks a batch of keyword lines on a background worker while a progress dialog is shown. The
 * lines come from a CSV file, from strings passed in, or both. Each parsed line is sorted into one
 * of four lists: keywords to add, keywords to update, rejected lines, or plans and groups that do
 * not exist yet. Load builds the account DB key and starts the worker. DoWork resolves each line's
 * plan and group, fills a MyKeyWordModel from fixed columns and hands it to modelMatch, which runs
 * the match* checks in a set order until one writes a Reason. The checks share the lookup
 * dictionaries, the existing keywords per group and the set of seen keys, so DoWork must fill
 * those before checking. When the worker ends the dialog closes with OK, and the caller then reads
 * the public lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Melrorix.MyControl;
using Melrorix.Language;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Trace;

using TraceFramework;

using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public class MyKeyWordAddsChecking : MyDialogForm
    {
        #region 业务变量
        /// <summary>
        /// Count of all input lines, blank ones included; it is the total that progress is scaled
        /// against.
        /// </summary>
        private int iMaxnum;
        /// <summary>
        /// 所生成计划的批次号
        /// </summary>
        private List<String> planuuids;
        /// <summary>
        /// 所生成关键词的批次号
        /// </summary>
        private List<String> groupuuids;
        /// <summary>
        /// 计划或推广组信息
        /// </summary>
        private string[] _keyWords;

        /// <summary>
        /// Path of the CSV file to import; when it is empty, only the strings in _keyWords are
        /// checked.
        /// </summary>
        private string _csvFileName = string.Empty;

        /// <summary>
        /// Lines that passed every check and have no existing keyword of the same text in their
        /// group.
        /// </summary>
        private List<MyKeyWordModel> _keyWords_Add_List;

        /// <summary>
        /// Lines that passed every check and matched an existing, not deleted keyword in their
        /// group with at least one differing field; their New is false and UuID holds that
        /// keyword's uuid.
        /// </summary>
        private List<MyKeyWordModel> _keyWords_Update_List;

        /// <summary>
        /// Lines for which some check wrote a Reason; only the first failing check's message is
        /// kept.
        /// </summary>
        private List<MyKeyWordModel> _error_List;

        /// <summary>
        /// Plans and groups to create. It holds one entry carrying only PlanName per unknown plan
        /// name, plus the model itself for each distinct plan and group name pair. The models added
        /// here can also be in the add list.
        /// </summary>
        private List<MyKeyWordModel> _newGroup_List;

        /// <summary>
        /// Keys made of plan name, group name and upper-cased keyword already seen in this run;
        /// ContainKeyWord both queries and fills this set.
        /// </summary>
        HashSet<string> temp;

        /// <summary>
        /// Account record loaded on Load when a user is signed in; while it is null, ContainDomains
        /// lets any URL through.
        /// </summary>
        RENNOTIA.Model.MAccount aAccount;

        public List<MyKeyWordModel> KeyWords_Add_List
        {
            get { return _keyWords_Add_List; }
        }

        public List<MyKeyWordModel> KeyWords_Update_List
        {
            get { return _keyWords_Update_List; }
        }

        public List<MyKeyWordModel> Error_List
        {
            get { return _error_List; }
        }

        public List<MyKeyWordModel> NewGroup_List
        {
            get { return _newGroup_List; }
        }

        /// <summary>
        /// Plan name to plan. It is filled only by the by-name path of DoWork and read again by
        /// MatchPlanName.
        /// </summary>
        Dictionary<string, MPlan> planNameDict;

        /// <summary>
        /// Group name to every group of that name among the found plans. The same name can exist
        /// under several plans, so each lookup picks the entry whose Planuuid matches.
        /// </summary>
        Dictionary<string, List<MGroup>> grpNameDict;

        string iCheckingMessage = string.Empty;

        //判断是否为数字的正则表达式 
        Regex reg = new Regex(@"^\d+\.?\d*$");
        /// <summary>
        /// Needs one or more labels each followed by a dot, then one more label, optionally
        /// followed by a path. It is not anchored, so a match anywhere in the text is enough; a
        /// bare "localhost" fails.
        /// </summary>
        Regex URLReg = new Regex(@"([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
        #endregion

        #region construct function
        /// <summary>
        /// True when every line is a keyword for each group in groupuuids; false when each line
        /// names its own plan and group in columns 0 and 1.
        /// </summary>
        private bool promotion = true;
        /// <summary>
        /// Stores the inputs and creates the empty result lists. groupuuids is kept by reference,
        /// and the by-name path of DoWork appends the groups it resolves to it, so the caller's
        /// list grows. appEnabled is read once here; for monitor accounts it decides whether
        /// columns 7 and 8 are read as app fields.
        /// </summary>
        public MyKeyWordAddsChecking(bool promotion, List<String> planuuids, List<String> groupuuids, string[] keyWords, string csvFile)
        {
            InitializeComponent();
            LanguageUpdate();

            this._keyWords = keyWords;
            this.promotion = promotion;

            this.planuuids = planuuids;
            this.groupuuids = groupuuids;

            this._keyWords_Add_List = new List<MyKeyWordModel>();
            this._keyWords_Update_List = new List<MyKeyWordModel>();
            this._error_List = new List<MyKeyWordModel>();
            this._newGroup_List = new List<MyKeyWordModel>();
            temp = new HashSet<string>();

            this._csvFileName = csvFile;
            this.appEnabled = RENNOTIA.Bll.BAccount.IsSmallAccountOrFullAccount("input_app_url_sample");
        }

        #region 前台公共化方法之一
        /// <summary>
        /// Sets the header text and builds a progress message template whose two placeholders take
        /// a current and a total count.
        /// </summary>
        private void LanguageUpdate()
        {
            base.HeaderText = AppLanguage.MyGroupAddsChecking_Title;
            this.iCheckingMessage = AppLanguage.MyGroupAddsChecking_Label_Message + "({0}/{1})";
        }
        #endregion
        /// <summary>
        /// Set by DoWork to the line count, so the caller can read it after the dialog closes.
        /// </summary>
        public int TotalNum { get; set; }
        private bool appEnabled;

        #endregion

        #region code fro Excel File
        /// <summary>
        /// Key that scopes every DB call to the current account. It is built in Load, which runs
        /// before the worker is started.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Creates the DB key from the current account ID, fetches the account record only when a
        /// user is signed in, and starts the worker unless it is already running.
        /// </summary>
        private void MyGroupAddsChecking_Load(object sender, EventArgs e)
        {
            this.aDbkey = new RENNOTIA.Model.DBKey() { Type = RENNOTIA.Model.DBType.ACCOUNT, Key = BAccount.CurrentAccount.AccountID.ToString() };
            if (BUser.CurrentUser != null)
            {
                aAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            }

            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Scratch list used as the out target of TryGetValue in MatchKeyWordName and matchPrice.
        /// </summary>
        List<MKeyWord> allKeywordInGroup = new List<MKeyWord>();
        /// <summary>
        /// Group uuid to the keywords already stored for that group. It stays empty until DoWork
        /// loads it, and while it is empty the checks find no existing keyword.
        /// </summary>
        Dictionary<string, List<MKeyWord>> allKeywordInGroupDictionary = new Dictionary<string, List<MKeyWord>>();
        /// <summary>
        /// Builds the line list, takes the promotion or the by-name path, makes one model per line
        /// and sorts it with modelMatch. In promotion mode it makes one model per line and group.
        /// Exceptions are logged and not rethrown, so the dialog still closes with OK and keeps
        /// whatever the lists hold at that point. The OperateResult carries the totals into the
        /// performance trace written in finally.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            OperateResult or = new OperateResult();
            or.OperateType = "KeyWord";

            try
            {
                bool monitorAccount = BAccount.CurrentAdType == MelrorixAdTypes.Monitor;

                //计时
                TraceUtil.TracePerformanceStart("AddBatch");
                // Releases the account's local DB connection memory before loading; it is released
                // again after a run that ends without an exception.
                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(this.aDbkey);

                MPlan plan = null;
                MGroup group = null;

                List<string> keyWords = new List<string>();
                // CSV rows come first and the caller's strings are appended after them.
                if (!string.IsNullOrEmpty(_csvFileName))
                    ReadCSVBase.ImportCsv(_csvFileName, ref keyWords);
                if (promotion)
                {
                    for (int i = 0; i < keyWords.Count; i++)
                    {
                        // Only the CSV-imported lines get this prefix, because the caller's
                        // strings are appended on the next line.
                        keyWords[i] = string.Format("♥♥{0}", keyWords[i]);
                    }
                }
                keyWords.AddRange(this._keyWords);

                // keyWords is never null here, so this is its count; for example, 3 CSV rows and 2
                // passed strings give 5, blank lines included.
                this.iMaxnum = keyWords != null ? keyWords.Count : 0;
                or.KeywordTotal = this.iMaxnum;
                this.TotalNum = iMaxnum;

                if (promotion)
                {
                    // With no group uuids, promotion mode makes no models and every list stays
                    // empty.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        List<MPlan> plans = BPlan.GetPlanByUuids(this.aDbkey, planuuids);
                        // Existing keywords for all target groups are loaded in one call, so the
                        // checks never query per line.
                        allKeywordInGroupDictionary = BKeyWord.GetKeywordsByGroupId(this.aDbkey, groupuuids.ToArray());
                        planList.AddRange(plans);
                        List<MGroup> groups = BGroup.GetGroupByUuids(this.aDbkey, groupuuids);
                        // Every line is checked once per group. For example, 10 lines and 3 groups
                        // give 30 models, and ContainKeyWord keeps them apart because each key
                        // carries its group name.
                        foreach (MGroup grp in groups)
                        {
                            //得到grp所属的plan
                            plan = plans.Find(p => p.Planuuid == grp.Planuuid);
                            group = grp;

                            for (int i = 0; i < keyWords.Count; i++)
                            {
                                if (backgroundWorker.CancellationPending)
                                    break;

                                // Blank lines are skipped but still count toward iMaxnum.
                                if (keyWords[i].Trim().Length == 0)
                                {
                                    continue;
                                }

                                MyKeyWordModel model = new MyKeyWordModel();
                                string[] items = ReadCSVBase.GetLineItem(keyWords[i]);

                                // A line with fewer than three fields is dropped without entering
                                // any list.
                                if (items.Length >= 3)
                                {
                                    model.PlanID = grp.CpcPlanId;
                                    model.PlanUuid = grp.Planuuid;
                                    model.PlanName = plan.CpcPlanName;
                                    model.GroupUuid = grp.Groupuuid;
                                    model.GroupID = grp.GroupID;
                                    model.GroupName = grp.GroupName;
                                    model.KeyWordName = items.Length > 2 ? MyTools.ReplaceSpace(items[2].Trim()) : null;
                                    model.MatchType = items.Length > 3 ? items[3].Trim() : null;
                                    model.Price = items.Length > 4 ? items[4].Trim() : null;
                                    model.OldPrice = model.Price;
                                    // A line without a price column is flagged as using the group
                                    // price; matchPrice fills in the actual value later.
                                    model.IsGroupPrice = items.Length > 4 ? false : true;

                                    // Columns 0 to 4 are plan, group, keyword, match type and
                                    // price. Monitor accounts then use 5 for the mobile URL, 6 for
                                    // pause, and 7 and 8 for the app URL and package only when
                                    // appEnabled. Other accounts use 5 for the visitor URL, 6 for
                                    // the mobile URL, 7 for pause and 8 for colour.
                                    if (monitorAccount)
                                    {
                                        // Full-width "。" is turned into "." so that a URL typed
                                        // with it still passes the URL checks.
                                        model.MobileVisitUrl = items.Length > 5 ? MyTools.ReplaceSpace(items[5].Trim()).Replace("。", ".") : null;
                                        model.Pause = items.Length > 6 ? items[6].Trim() : null;
                                        if (appEnabled)
                                        {
                                            model.AppInvokeUrl = items.Length > 7 ? MyTools.ReplaceSpace(items[7].Trim()).Replace("。", ".") : null;
                                            model.AppPackage = items.Length > 8 ? MyTools.ReplaceSpace(items[8].Trim()).Replace("。", ".") : null;
                                        }
                                    }
                                    else
                                    {
                                        model.VisitorURL = items.Length > 5 ? MyTools.ReplaceSpace(items[5].Trim()).Replace("。", ".") : null;
                                        model.MobileVisitUrl = items.Length > 6 ? MyTools.ReplaceSpace(items[6].Trim()).Replace("。", ".") : null;
                                        model.Pause = items.Length > 7 ? items[7].Trim() : null;
                                        model.Color = items.Length > 8 ? items[8].Trim() : null;
                                    }

                                    // Every line starts as new; MatchKeyWordName clears this flag
                                    // when the line matches an existing keyword.
                                    model.New = true;
                                    // A URL that starts with neither the HTTP nor the HTTPS
                                    // protocol constant gets the HTTP constant put in front of it,
                                    // so the later URL checks and comparisons see a full URL.
                                    if (!string.IsNullOrEmpty(model.VisitorURL) && !model.VisitorURL.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !model.VisitorURL.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.VisitorURL = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + model.VisitorURL;
                                    }
                                    if (!string.IsNullOrEmpty(model.MobileVisitUrl) && !model.MobileVisitUrl.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileVisitUrl.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                                    {
                                        model.MobileVisitUrl = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + model.MobileVisitUrl;
                                    }

                                    // Only the Reason decides the outcome; New then chooses
                                    // between the add list and the update list.
                                    if (modelMatch(model, plan, group))
                                    {
                                        if (model.New)
                                            this._keyWords_Add_List.Add(model);
                                        else
                                            this._keyWords_Update_List.Add(model);
                                    }
                                    else
                                        this._error_List.Add(model);

                                    // Reports progress every 1000 lines, e.g. i = 999 reports 1000
                                    // of iMaxnum. In promotion mode i restarts for each group, but
                                    // UpdateCheckingProgress never lowers the bar.
                                    if ((i + 1) % 1000 == 0)
                                        UpdateCheckingProgress(i + 1, this.iMaxnum);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //规范化数据
                    HashSet<string> guuids = new HashSet<string>();
                    // First pass: collects the distinct plan names from column 0 and group names
                    // from column 1 of lines where both are filled, so each dictionary can be
                    // loaded with one query.
                    HashSet<string> pNames = new HashSet<string>();
                    HashSet<string> gNames = new HashSet<string>();

                    foreach (string p in keyWords)
                    {
                        string[] items = ReadCSVBase.GetLineItem(p);
                        if (items.Length > 0 && items[0].Trim() != string.Empty
                            && items.Length > 1 && items[1].Trim() != string.Empty)
                        {
                            string planName = MyTools.ReplaceSpace(items[0].Trim());
                            if (!string.IsNullOrEmpty(planName))
                            {
                                if (!pNames.Contains(planName)) pNames.Add(planName);
                                string grpName = MyTools.ReplaceSpace(items[1].Trim());
                                if (!string.IsNullOrEmpty(grpName) && !gNames.Contains(grpName))
                                    gNames.Add(grpName);
                            }
                        }
                    }

                    //查表格中的计划名称：计划uuid
                    planNameDict = BPlan.GetPlansByNames(this.aDbkey, new List<string>(pNames).ToArray());
                    // Uuids of the plans that were found; the group lookup is limited to these
                    // plans.
                    List<String> pUuids = new List<String>();
                    foreach (string planname in planNameDict.Keys)
                    {
                        // Found plans also go into planList, which MatchKeyWordName searches when
                        // it is called without a plan.
                        planList.Add(planNameDict[planname]);
                        pUuids.Add(planNameDict[planname].Planuuid);
                    }

                    //查表格中的推广组名称：推广组uuid
                    grpNameDict = BGroup.GetGroupsByNames(this.aDbkey, new List<string>(gNames).ToArray(), pUuids.ToArray());

                    //得到关键词所属推广组的uuid
                    foreach (string p in keyWords)
                    {
                        // Second pass: resolves each line's group within its own plan, so existing
                        // keywords are loaded only for groups the lines actually use.
                        string[] items = ReadCSVBase.GetLineItem(p);
                        if (items.Length > 0 && items[0].Trim() != string.Empty
                            && items.Length > 1 && items[1].Trim() != string.Empty)
                        {
                            string planName = MyTools.ReplaceSpace(items[0].Trim());
                            if (!string.IsNullOrEmpty(planName))
                            {
                                MPlan p1 = null;
                                planNameDict.TryGetValue(planName, out p1);
                                if (p1 != null)
                                {
                                    string grpName = MyTools.ReplaceSpace(items[1].Trim());
                                    if (!string.IsNullOrEmpty(grpName))
                                    {
                                        List<MGroup> grps;
                                        grpNameDict.TryGetValue(grpName, out grps);
                                        if (grps != null)
                                        {
                                            MGroup grp2 = grps.Find(x => x.Planuuid == p1.Planuuid);
                                            if (grp2 != null)
                                            {
                                                guuids.Add(grp2.Groupuuid);
                                                // Each resolved group is also appended to the
                                                // caller's groupuuids list, once per uuid.
                                                if (!groupuuids.Contains(grp2.Groupuuid))
                                                    groupuuids.Add(grp2.Groupuuid);
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // If no line resolved to a group, the map stays empty and no line can match an
                    // existing keyword.
                    if (guuids.Count > 0)
                    {
                        allKeywordInGroupDictionary = BKeyWord.GetKeywordsByGroupId(this.aDbkey, new List<string>(guuids).ToArray());
                    }

                    //KeyWord
                    for (int i = 0; i < keyWords.Count; i++)
                    {
                        if (backgroundWorker.CancellationPending)
                            break;

                        if (keyWords[i].Trim().Length == 0)
                        {
                            continue;
                        }

					    MyKeyWordModel model = new MyKeyWordModel();
					    string[] items = ReadCSVBase.GetLineItem(keyWords[i]);
					    string modelErrorReason = string.Empty;
                        // group is reset for every line, but plan is reassigned only when the line
                        // has a plan name.
                        group = null;

					    if(items.Length>0 && items[0].Trim() != string.Empty)
					    {
						    model.PlanName = MyTools.ReplaceSpace(items[0].Trim());
					    }
					    else
				        {
                            model.PlanName = null;
						    // When a name is missing, both reasons are joined with a full-width
						    // comma; with both names missing the Reason reads "A，B". The TrimEnd
						    // below removes the trailing comma when only the plan name is missing.
						    modelErrorReason = MyExceptionErrorCode.GetErrorMessage(1005002) + "，";
					    }

					    if(items.Length > 1 && items[1].Trim() != string.Empty)
					    {
						    model.GroupName = MyTools.ReplaceSpace(items[1].Trim());
					    }
					    else
				        {
                            model.GroupName = null;
						    modelErrorReason = modelErrorReason + MyExceptionErrorCode.GetErrorMessage(1010002);
					    }

					    if(!string.IsNullOrEmpty(model.PlanName))
					    {
						    string planUuid = string.Empty;
						    MPlan p;
						    planNameDict.TryGetValue(model.PlanName, out p);
                            plan = p;
						    if(p != null)
						    {
							    planUuid = p.Planuuid;
						    }
						    // An unknown plan name leaves PlanUuid empty, which later sends the
						    // model to MatchPlanName as a new plan. An unknown group inside a
						    // known plan leaves GroupUuid empty, which sends it to MatchGroupName.
						    if(!string.IsNullOrEmpty(planUuid))
						    {
							    model.PlanUuid = planUuid;

							    if(!string.IsNullOrEmpty(model.GroupName))
							    {
								    List<MGroup> grps;
								    grpNameDict.TryGetValue(model.GroupName, out grps);
								    if(grps != null)
								    {
									    MGroup grp=grps.Find(x => x.Planuuid == model.PlanUuid);
                                        group = grp;
									    if(grp != null)
									    {
										    model.GroupUuid = grp.Groupuuid;
									    }
								    }
							    }
						    }
					    }

					    // A non-empty Reason here makes modelMatch skip every check, so the line
					    // goes to the error list.
					    model.Reason = modelErrorReason.TrimEnd('，');
					    model.KeyWordName = items.Length > 2?MyTools.ReplaceSpace(items[2].Trim()):null;
					    model.MatchType = items.Length > 3?items[3].Trim():null;
					    model.Price = items.Length > 4?items[4].Trim():null;
					    model.OldPrice = model.Price;
					    model.IsGroupPrice =items.Length > 4?false:true;

                        if (monitorAccount)
                        {
                            model.MobileVisitUrl = items.Length > 5 ? MyTools.ReplaceSpace(items[5].Trim()).Replace("。", ".") : null;
                            model.Pause = items.Length > 6 ? items[6].Trim() : null;
                            if (appEnabled)
                            {
                                model.AppInvokeUrl = items.Length > 7 ? MyTools.ReplaceSpace(items[7].Trim()).Replace("。", ".") : null;
                                model.AppPackage = items.Length > 8 ? MyTools.ReplaceSpace(items[8].Trim()).Replace("。", ".") : null;
                            }
                        }
                        else
                        {
                            model.VisitorURL = items.Length > 5 ? MyTools.ReplaceSpace(items[5].Trim()).Replace("。", ".") : null;
                            model.MobileVisitUrl = items.Length > 6 ? MyTools.ReplaceSpace(items[6].Trim()).Replace("。", ".") : null;
                            model.Pause = items.Length > 7 ? items[7].Trim() : null;
                            model.Color = items.Length > 8 ? items[8].Trim() : null;
                        }
					    model.New = true;

					    if (!string.IsNullOrEmpty(model.VisitorURL) && !model.VisitorURL.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !model.VisitorURL.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
					    {
						    model.VisitorURL = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + model.VisitorURL;
					    }
                        if (!string.IsNullOrEmpty(model.MobileVisitUrl) && !model.MobileVisitUrl.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !model.MobileVisitUrl.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                        {
                            model.MobileVisitUrl = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + model.MobileVisitUrl;
                        }

					    if(modelMatch(model, plan, group))
					    {
						    if(model.New)
							    this._keyWords_Add_List.Add(model);
						    else
							    this._keyWords_Update_List.Add(model);
					    }
					    else
						    this._error_List.Add(model);

                        if ((i + 1) % 1000 == 0)
                            UpdateCheckingProgress(i + 1, this.iMaxnum);
                    }
                }

                // Success counts both added and updated keywords; lines dropped for having too few
                // fields are in neither count.
                or.KeywordSuccess = _keyWords_Add_List.Count + _keyWords_Update_List.Count;
                or.KeywordFail = _error_List.Count;

                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(this.aDbkey);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and RunWorkerCompleted still closes the
                // dialog with OK.
                MyLog.Windows.Print.Error(ex.Message, ex);
            }
            finally
            {
                TraceFramework.TraceUtil.TracePerformanceOver("AddBatch", TimeTypes.WriteLineInfo, or);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void UpdateCheckingProgress(int aCurrent, int aTotal)
        {
            // Scales the count to the bar's maximum: 2000 of 5000 with Maximum 100 gives 40. The
            // next line never lets the value fall below the current one. The value is applied
            // through MyControlDelegate.
            int value = aCurrent * progressBar.Maximum / aTotal;
            value = value > progressBar.Value ? value : progressBar.Value;
            MyControlDelegate.ProgressBar_Value(progressBar, value);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The result is OK even after a cancel or a logged exception, so the caller judges the
            // outcome from the lists.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Each check runs only while Reason is still empty, so the first failing check's message
        /// is kept and later checks are skipped. Their bool returns are ignored; only Reason
        /// counts. Price and pause defaults are taken from existing keywords before
        /// MatchKeyWordName runs. The plan-name and group-name checks run last, and only for a plan
        /// or group that is not resolved.
        /// </summary>
        private bool modelMatch(MyKeyWordModel model, MPlan plan, MGroup group)
        {
            bool result = false;

            if (model.Reason == null || model.Reason == "")
                matchMatchType(model);

            if (model.Reason == null || model.Reason == "")
                matchPrice(model, plan, group);

            if (model.Reason == null || model.Reason == "")
                matchVisitorURL(model);

            if (model.Reason == null || model.Reason == "")
                matchVisitorURL4Mobile(model);

            if (model.Reason == null || model.Reason == "")
                matchAppInvokeUrl(model);

            if (model.Reason == null || model.Reason == "")
                matchAppPackage(model);

            if (model.Reason == null || model.Reason == "")
                matchPause(model);

            if (model.Reason == null || model.Reason == "")
                matchColor(model);

            if (model.Reason == null || model.Reason == "")
                MatchKeyWordName(model, plan, group);

            // The new-plan path applies only when the plan name did not resolve to a uuid.
            if (string.IsNullOrEmpty(model.PlanUuid))
                if (model.Reason == null || model.Reason == "")
                    MatchPlanName(model);

            // A known plan with an unknown group goes to MatchGroupName.
            if (!string.IsNullOrEmpty(model.PlanUuid))
                if (string.IsNullOrEmpty(model.GroupUuid))
                    if (model.Reason == null || model.Reason == "")
                        MatchGroupName(model);

            if (model.Reason == null || model.Reason == "")
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks a plan name that was not found locally: empty gives 1005002, too long gives
        /// 1005003. Otherwise, when a user is signed in, it records the plan to create. The line
        /// itself still counts as valid and goes to the add list.
        /// </summary>
        private bool MatchPlanName(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.PlanName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1005002);
            }
            else if (ModelService.PlanValue.ValidatePlanNameLengthError(model.PlanName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1005003);
            }
            else
            {
                if (BUser.CurrentUser != null)
                {

                    MPlan plan = null;
                    planNameDict.TryGetValue(model.PlanName, out plan);
                    if (plan != null && plan.Planuuid == model.PlanUuid)
                    {
                        model.PlanID = plan.CpcPlanId;
                    }
                    else
                    {
                        bool planExists = false;
                        // One PlanName-only entry is recorded per distinct new plan name.
                        foreach (MyKeyWordModel existModel in _newGroup_List)
                        {
                            if (existModel.PlanName == model.PlanName)
                            {
                                planExists = true;
                                break;
                            }
                        }
                        if (!planExists)
                        {
                            MyKeyWordModel model1 = new MyKeyWordModel();
                            model1.PlanName = model.PlanName;
                            _newGroup_List.Add(model1);
                        }

                        bool groupExists = false;
                        // The model itself is added once per plan and group name pair. Three
                        // keywords for a new plan P and group G add one P-only entry and only the
                        // first of the three models.
                        foreach (MyKeyWordModel existModel in _newGroup_List)
                        {
                            if (existModel.GroupName == model.GroupName && existModel.PlanName == model.PlanName)
                            {
                                groupExists = true;
                                break;
                            }
                        }
                        if (!groupExists)
                        {
                            _newGroup_List.Add(model);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks a group name under a known plan: empty gives 1010002, too long gives 1010003.
        /// Otherwise it copies GroupID if a group of that name exists in the plan, and adds the
        /// model to _newGroup_List once per plan and group pair.
        /// </summary>
        private bool MatchGroupName(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.GroupName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1010002);
            }
            else if (ModelService.GroupValue.ValidateGroupNameLengthError(model.GroupName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1010003);
            }
            else if (!string.IsNullOrEmpty(model.PlanUuid))
            {
                MGroup mgrp = null;

                List<MGroup> grps;
                grpNameDict.TryGetValue(model.GroupName, out grps);
                if (grps != null)
                    mgrp = grps.Find(grp => grp.Planuuid == model.PlanUuid);

                if (mgrp != null)
                {
                    model.GroupID = mgrp.GroupID;
                }

                bool addNewGroup = false;
                foreach (MyKeyWordModel existModel in _newGroup_List)
                {
                    if (existModel.GroupName == model.GroupName && existModel.PlanName == model.PlanName)
                    {
                        addNewGroup = true;
                        break;
                    }
                }
                if (!addNewGroup)
                {
                    _newGroup_List.Add(model);
                }
            }

            // Any failure that did not set its own message still gets a generic Reason.
            if (!result)
            {
                if (string.IsNullOrEmpty(model.Reason))
                {
                    model.Reason = "无法被识别";
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the keyword text and then compares it with what is already stored. The order
        /// is: empty, special characters, length, a duplicate in this batch, negative words of the
        /// plan and then the group, and finally an existing keyword in the group. It returns false
        /// without a Reason when a plan or group name is missing.
        /// </summary>
        private bool MatchKeyWordName(MyKeyWordModel model, MPlan plan, MGroup group)
        {
            bool result = true;
            if (String.IsNullOrEmpty(model.PlanName) || String.IsNullOrEmpty(model.GroupName))
            {
                result = false;
                return result;
            }


            // Trimmed before every test, so a keyword made only of spaces counts as empty.
            if (model.KeyWordName != null)
                model.KeyWordName = model.KeyWordName.Trim();

            if (string.IsNullOrEmpty(model.KeyWordName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020002);
            }
            else if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(model.KeyWordName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020003);
            }
            else if (ModelService.KeywordValue.ValidateCpcLengthError(model.KeyWordName))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020004);
            }
            else if (ContainKeyWord(model))
            {
                // The same plan, group and keyword seen earlier in this batch, compared
                // case-insensitively on the keyword; the first occurrence passes.
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020007);
            }
            else if (!string.IsNullOrEmpty(model.PlanUuid))
            {
                //检查关键词是否符合所属计划和推广组的规范
                if (plan == null)
                {
                    // plan4NameMatch caches the last plan looked up in planList, so consecutive
                    // lines of one plan skip the Find.
                    if(!string.IsNullOrEmpty(model.PlanUuid) && model.PlanUuid != plan4NameMatch.Planuuid)
                    {
                        plan4NameMatch = planList.Find(x => x.Planuuid == model.PlanUuid);
                    }
                    plan = plan4NameMatch;
                }

                // A null negative-word array is replaced by a one-element placeholder array. This
                // writes into the shared MPlan object, so later lines see the placeholder too.
                if (plan.NegativeWords==null)
                    plan.NegativeWords=new string[1]{"[\"\"]"};
                if (plan.ExactNegativeWords==null)
                    plan.ExactNegativeWords=new string[1]{"[\"\"]"};

                // Plan negatives are checked first, then the group's; either one gives 1020037.
                if (plan != null
                    && (MyTools.ContainNegativeWords(plan.NegativeWords, model.KeyWordName)
                    || MyTools.ContainNegativeWords(plan.ExactNegativeWords, model.KeyWordName)))
                {
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020037);
                    result = false;
                }
                else if (group != null
                         && (MyTools.ContainNegativeWords(group.NegativeWords, model.KeyWordName)
                         || MyTools.ContainNegativeWords(group.ExactNegativeWords, model.KeyWordName)))
                {
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020037);
                    result = false;
                }
                else
                {
                    // The existing keyword is looked up case-insensitively, and keywords tagged as
                    // deleted are ignored.
                    if(allKeywordInGroupDictionary.Count>0 && !string.IsNullOrEmpty(model.GroupUuid))
                    {
                        if (!allKeywordInGroupDictionary.TryGetValue(model.GroupUuid, out allKeywordInGroup))
                        {
                            allKeywordInGroup = new List<MKeyWord>();
                        }
                        MKeyWord keyword = allKeywordInGroup.Find(x => x.Cpc.ToLower() == model.KeyWordName.ToLower()
                                                       && x.Tag != MelrorixEnum.OnlineType.Delete);
                        
                        if (keyword != null)
                        {
                            //新增字段：监测账户	APP调用URL	APP推广包名	停用
                            bool monitorAccount = BAccount.CurrentAdType == MelrorixAdTypes.Monitor;
                            bool isAppEnabled = BAccount.IsSmallAccountOrFullAccount("input_app_url_sample");

                            // Decides whether the line changes anything. Prices compare as
                            // doubles, so a stored 1.5 and a line's "1.50" are equal. The app URL
                            // and package are compared only for monitor accounts with app
                            // promotion enabled.
                            if (MyTools.UrlEqual(keyword.VisitUrl, model.VisitorURL)
                                && MyTools.UrlEqual(keyword.MobileVisitUrl, model.MobileVisitUrl)
                                && ModelService.KeywordValue.PauseValue(keyword.Pause) == model.Pause
                                && ModelService.KeywordValue.MatchTypeValue(keyword.MatchType) == model.MatchType
                                && keyword.IsGroupPrice == model.IsGroupPrice
                                && Convert.ToDouble(keyword.Price) == Convert.ToDouble(model.Price)
                                && (!monitorAccount || !isAppEnabled//非监测账户或未开启APP推广
                                ||(keyword.AppInvokeUrl == model.AppInvokeUrl && keyword.AppPackage == model.AppPackage)))
                            {
                                // A blank colour counts as unchanged; a line with no changes is
                                // rejected with 1020036.
                                if (string.IsNullOrEmpty(model.Color) || ModelService.KeywordValue.ColorStr(keyword.Color) == model.Color)
                                {
                                    result = false;
                                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020036);
                                    return result;
                                }
                            }
                            // Otherwise the line becomes an update of the stored keyword.
                            model.UuID = keyword.KeyWorduuid;
                            model.New = false;
                        }
                    }
                }
            }
            else
            {
                // A line with no plan uuid passes here; MatchPlanName then treats its plan as new.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// A blank price takes the stored keyword's price and flag, or else the group's MaxPrice,
        /// or else a new MKeyWord's default price. A given price must be numeric, is normalised to
        /// two decimals and is range-checked.
        /// </summary>
        private bool matchPrice(MyKeyWordModel model, MPlan plan, MGroup group)
        {
            bool result = true;

            if (string.IsNullOrEmpty(model.Price))
            {
                MKeyWord keyword = null;
                if (allKeywordInGroupDictionary.Count > 0 && !string.IsNullOrEmpty(model.GroupUuid))
                {
                    if (!allKeywordInGroupDictionary.TryGetValue(model.GroupUuid, out allKeywordInGroup))
                    {
                        allKeywordInGroup = new List<MKeyWord>();
                    }
                    // Here the keyword name must match exactly, case included, unlike the
                    // case-insensitive lookup in MatchKeyWordName.
                    keyword = allKeywordInGroup.Find(x => x.Cpc == model.KeyWordName);
                }
                if (keyword == null)
                {
                    if (group != null)
                    {
                        // Uses the group maximum as a group price; OldPrice keeps what DoWork set
                        // earlier.
                        model.Price = group.MaxPrice.ToString();
                        model.IsGroupPrice = true;
                    }
                    else
                    {
                        MKeyWord newkeyword = new MKeyWord();
                        model.Price = newkeyword.Price.ToString();
                        model.OldPrice = model.Price;
                        model.IsGroupPrice = newkeyword.IsGroupPrice;
                    }
                }
                else
                {
                    model.Price = keyword.Price.ToString();
                    model.OldPrice = keyword.Price.ToString();
                    model.IsGroupPrice = keyword.IsGroupPrice;
                }

            }
            else if (!reg.IsMatch(model.Price))
            {
                // reg accepts digits optionally followed by a dot and more digits: "12", "12." and
                // "0.5" pass, while ".5", "-1" and "1,5" fail.
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020012);
            }
            else
            {
                // Rounds to two decimals, e.g. "3.456" becomes "3.46", before the range check.
                model.Price = MyTools.MyToDouble(model.Price).ToString("0.00");
                double price = Convert.ToDouble(model.Price);
                if (ModelService.KeywordValue.ValidateCpcPriceError(price))
                {
                    result = false;
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020011);
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// An empty visitor URL passes. Otherwise the URL must match URLReg, be within the length
        /// limit and fall in the account's domains, failing with 1020014, 1020013 or 1020015 in
        /// that order.
        /// </summary>
        private bool matchVisitorURL(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.VisitorURL))
            {
                result = true;
            }
            else if (!URLReg.IsMatch((model.VisitorURL.StartsWith("http://") ? model.VisitorURL.Substring(7) : model.VisitorURL)))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020014);
            }
            else if (MyTools.ValidateUrlLengthError(model.VisitorURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020013);
            }
            else if (!ContainDomains(model.VisitorURL))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020015);
            }
            return result;
        }

        /// <summary>
        /// Mobile URL version of matchVisitorURL with its own codes, in order: 1020060 for the
        /// pattern, 1020059 for the length, 1020061 for the domain.
        /// </summary>
        private bool matchVisitorURL4Mobile(MyKeyWordModel model)
        {
            bool result = true;
            if (!string.IsNullOrEmpty(model.MobileVisitUrl))
            {
                if (!URLReg.IsMatch((model.MobileVisitUrl.StartsWith("http://") ? model.MobileVisitUrl.Substring(7) : model.MobileVisitUrl)))
                {
                    result = false;
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020060);
                }
                else if (MyTools.ValidateUrlLengthError(model.MobileVisitUrl))
                {
                    result = false;
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020059);
                }
                else if (!ContainDomains(model.MobileVisitUrl))
                {
                    result = false;
                    model.Reason = MyExceptionErrorCode.GetErrorMessage(1020061);
                }
            }
            return result;
        }

        private bool matchAppInvokeUrl(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.AppInvokeUrl))
            {
                result = true;
            }
            // Validation is delegated in every case with both the app URL and the package; an OK
            // code passes, and any other code becomes the Reason through ErrorCodeMessage.
            MelrorixEnum.ErrorCode ec = RENNOTIA.Bll.ModelService.KeywordValue.ValidateAppInvokeUrl(model.AppInvokeUrl, model.AppPackage);
            if (ec == MelrorixEnum.ErrorCode.OK)
            {
                result = true;
            }
            else
            {
                result = false;
                model.Reason = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(ec);
            }
            return result;
        }
        private bool matchAppPackage(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.AppPackage))
            {
                result = true;
            }
            // Same as matchAppInvokeUrl with the arguments swapped, so the package is judged
            // together with its app URL.
            MelrorixEnum.ErrorCode ec = RENNOTIA.Bll.ModelService.KeywordValue.ValidateAppPackage(model.AppPackage, model.AppInvokeUrl);
            if (ec == MelrorixEnum.ErrorCode.OK)
            {
                result = true;
            }
            else
            {
                result = false;
                model.Reason = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(ec);
            }
            return result;
        }

        private bool matchMatchType(MyKeyWordModel model)
        {
            MelrorixEnum.MatchType type;
            bool result = true;
            // Normalises a given MatchType to its canonical text, which the unchanged-keyword comparison
            // relies on. A line without one keeps it empty: an update keeps the keyword's own (MyKeyWordAdds),
            // a new keyword is saved as broad.
            if (string.IsNullOrEmpty(model.MatchType))
            {
                return result;
            }
            // Unknown text gives 1020062; known text is replaced with its canonical form.
            if (!RENNOTIA.Bll.ModelService.KeywordValue.StringToMatchType(model.MatchType, out type))
            {
                result = false;
                model.Reason = MyExceptionErrorCode.GetErrorMessage(1020062);
            }
            else
            {
                model.MatchType = RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue(type);
            }

            return result;
        }

        /// <summary>
        /// A blank pause takes the stored keyword's pause value. The result must be the paused or
        /// the not-paused text; anything else is reset to not-paused.
        /// </summary>
        private bool matchPause(MyKeyWordModel model)
        {
            bool result = true;
            if (string.IsNullOrEmpty(model.Pause))
            {
                // keyword starts as a new MKeyWord, so without a stored match in the group the
                // default MKeyWord's Pause is used.
                MKeyWord keyword = new MKeyWord();
                if (allKeywordInGroupDictionary.Count > 0 && !string.IsNullOrEmpty(model.GroupUuid) && allKeywordInGroupDictionary.ContainsKey(model.GroupUuid))
                {
                    MKeyWord k = allKeywordInGroupDictionary[model.GroupUuid].Find(x => x.Cpc == model.KeyWordName);
                    if (k != null)
                    {
                        keyword = k;
                    }
                }
                if (keyword == null)
                {
                    model.Pause = CommonMethod.GetPauseValue(false);
                }
                else
                {
                    model.Pause = CommonMethod.GetPauseValue(keyword.Pause);
                }
            }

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
                // The invalid value is replaced but no Reason is set, so modelMatch still accepts
                // the line.
                model.Pause = CommonMethod.GetPauseValue(false);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// A blank colour becomes "" and is accepted, since no Reason is set. Otherwise the trimmed
        /// text must equal one of six ColorStr values and is stored in that exact form; any other
        /// text gets a Reason.
        /// </summary>
        private bool matchColor(MyKeyWordModel model)
        {
            if (string.IsNullOrEmpty(model.Color))
            {
                model.Color = string.Empty;
                return false;
            }
            string temp = model.Color.Trim();
            if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.White) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.White);
                return true;
            }
            else if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Red) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Red);
                return true;
            }
            else if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Orange) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Orange);
                return true;
            }
            else if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Blue) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Blue);
                return true;
            }
            else if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Green) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Green);
                return true;
            }
            else if (ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Purple) == temp)
            {
                model.Color = ModelService.KeywordValue.ColorStr((int)RENNOTIA.Model.MelrorixEnum.MyColor.Purple);
                return true;
            }
            else
            {
                // Rejects any text that matches none of the six colours.
                model.Reason = "标记字段内容填写有误，请填写红色标记、蓝色标记…";
                return false;
            }
        }

        private bool ContainKeyWord(MyKeyWordModel model)
        {
            bool result = false;
            StringBuilder sb = new StringBuilder()
                .Append(model.PlanName)
                .Append("\u0003")
                .Append(model.GroupName)
                .Append("\u0003")
                .Append(model.KeyWordName.ToUpper());
            string temp_key = sb.ToString();

            if (temp.Contains(temp_key))
            {
                result = true;
            }
            else
            {
                temp.Add(temp_key);
            }
            return result;
        }

        /// <summary>
        /// Without an account record every URL passes; otherwise the URL must be within the
        /// account's domains.
        /// </summary>
        private bool ContainDomains(string url)
        {
            return (aAccount == null ||
                RENNOTIA.Common.MyTools.ValidateDomains(aAccount.domains, url, true));
        }

        /// <summary>
        /// Starts as an empty MPlan so that the Planuuid comparison in MatchKeyWordName has an
        /// object on its first use.
        /// </summary>
        MPlan plan4NameMatch = new MPlan();
        /// <summary>
        /// Plans loaded in either mode; MatchKeyWordName looks plans up here by uuid.
        /// </summary>
        List<MPlan> planList = new List<MPlan>();
        /// <summary>
        /// Closing the form asks the worker to cancel. The line loops stop at their next
        /// CancellationPending test.
        /// </summary>
        private void MyKeyWordAddsChecking_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (backgroundWorker.IsBusy)
                backgroundWorker.CancelAsync();
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private MyProgressBar progressBar;

        /// <summary>
        /// Disposes the designer components container and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the worker's DoWork and RunWorkerCompleted and the form's Load and FormClosed, and
        /// enables worker cancellation, which FormClosed relies on.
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
            this.progressBar.TabIndex = 6;
            this.progressBar.Text = "0%";
            // 
            // MyKeyWordAddsChecking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 156);
            this.CloseButton = true;
            this.Controls.Add(this.progressBar);
            this.HeaderText = "验证信息";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyKeyWordAddsChecking";
            this.Text = "MyGroupAddsChecking";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyKeyWordAddsChecking_FormClosed);
            this.Load += new System.EventHandler(this.MyGroupAddsChecking_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
