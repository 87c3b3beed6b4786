/*
 * A two-step dialog for adding or updating many ideas at once. The first page collects the target
 * plans and groups plus pasted ideas or a CSV file. Next validates that input, runs the
 * MyIdeasChecking dialog and hands its add, update, error and new-group lists to the second page.
 * Finish saves inside a progress dialog: new plans first, then new groups, then ideas, and finally
 * refreshes the account tree. The iUpOrDown flag tracks which page is showing, and aDbkey scopes
 * every data call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using TraceFramework;

namespace Melrorix.Windows
{
    public partial class MyIdeaAdds : MyDialogForm
    {
        /// <summary>
        /// Shown when the chosen CSV file is still held open by another program.
        /// </summary>
        const string FILE_LOCK_TIPS = "文件正在被占用，请关闭相应程序。";
        /// <summary>
        /// False while the first page is showing and true after Next has moved to the second page;
        /// button_next_Click flips it on each successful click.
        /// </summary>
        private bool iUpOrDown = false;
        /// <summary>
        /// Assigned in the Load handler by casting Owner.
        /// </summary>
        MyMainForm mainform;
        /// <summary>
        /// Built once in the constructor from the current account ID, so every read and write in
        /// this dialog targets that account's user database.
        /// </summary>
        private DBKey aDbkey;

        public MyIdeaAdds()
        {
            // Designer texts are set here first; LanguageUpdate then replaces them with localized
            // captions.
            InitializeComponent();
       
            // The pages report their state through these events: page 1 enables Next and page 2
            // enables Finish.
            myIdeaAddsNew2.SuccessEvent += SuccessEventHandle;
            myIdeaAddsNew1.NextEvent += NextEventHandle;
            // Next stays disabled until page 1 raises NextEvent with NextEnable set.
            this.button_next.Enabled = false;

            LanguageUpdate();
            // Requires BAccount.CurrentAccount to be set before the dialog is constructed.
            aDbkey = new DBKey
            {
                Key = BAccount.CurrentAccount.AccountID.ToString(),
                Type = DBType.User
            };
        }

        private void LanguageUpdate()
        {
            this.HeaderText = AppLanguage.MyIdeaAdds_Head;
            this.button_next.Text = AppLanguage.Btn_Down;
            this.button_cancel.Text = AppLanguage.Btn_Cancel;
            this.button_success.Text = AppLanguage.Btn_Finish;
        }

        

        /// <summary>
        /// Next doubles as a Back button. Every click, in either direction, runs the same gates in
        /// order: clear the warning, check plan and group selection, check the row limit, check for
        /// empty input, check the CSV lock. Any failed gate returns before the page switches.
        /// </summary>
        private void button_next_Click(object sender, EventArgs e)
        {
            label_Warning.Text = "";

            #region 检查推广计划和推广组

            // Plan and group lists are required only when Promotion is set; an empty list of
            // either kind blocks the step.
            if (myIdeaAddsNew1.Promotion)
            {
                if (myIdeaAddsNew1.Planuuids.Count == 0 || myIdeaAddsNew1.Groupuuids.Count == 0)
                {
                    label_Warning.Text = "请选择推广计划或推广组！";
                    return;
                }
            }
            #endregion

            #region >限定条数时给出提示
            // The limit is strict: 300000 rows passes and 300001 shows the modal warning.
            if (myIdeaAddsNew1.AddLineNum> 300000)
            {
                var diaTips = new MyMessageDialog("提示", string.Format("输入不超过{0}行!", 300000), DialogType.WARNING, MessageBoxButtons.OK);
                diaTips.ShowDialog(this);
                return;

            }
            #endregion

            #region  增加创意为空的情况下，则不允许继续
            // Empty pasted input fails only when no CSV file is named either; either source on its
            // own is enough.
            if ((myIdeaAddsNew1.Ideas == null || myIdeaAddsNew1.Ideas.Length == 0)
               )
            {
                if (string.IsNullOrEmpty(myIdeaAddsNew1.CsvFileName))
                {
                    label_Warning.Text = "您输入或导入的创意信息为空！";
                    return;
                }
            }
            #endregion
            #region 	CSV文件被占用
            // The lock check runs on each click, so closing the file in the other program and
            // clicking again lets the user continue.
            if (!string.IsNullOrEmpty(myIdeaAddsNew1.CsvFileName) )
            {
                if (Melrorix.Windows.MyClass.Common.IsFileLocked(myIdeaAddsNew1.CsvFileName))
                {
                    MyMessageDialog myMessage = new MyMessageDialog(AppErrors.System_Title_Warning, FILE_LOCK_TIPS, DialogType.WARNING, MessageBoxButtons.OK);
                    myMessage.ShowDialog();
                    return;
                }
            }
            #endregion

            // Going back shows page 1, restores the Next caption and hides Finish; the lists
            // already handed to page 2 stay as they are.
            if (iUpOrDown)
            {
                this.myIdeaAddsNew1.Show();
                this.myIdeaAddsNew2.Hide();
                this.button_next.Text = AppLanguage.Btn_Down;
                this.button_success.Visible = false;
                iUpOrDown = false;
            }
            else
            {
                // Going forward switches pages before checking, so Finish is visible but disabled
                // until the check below succeeds.
                this.myIdeaAddsNew1.Hide();
                this.myIdeaAddsNew2.Show();
                this.button_next.Text = AppLanguage.Btn_Up;
                this.button_success.Visible = true;
                iUpOrDown = true;
                // Records which input sources were used; Paste is true only when Ideas is
                // non-empty.
                TraceUtil.TraceEvent(1001,
                        new Trace.AddBatchContent()
                        {
                            AddType = "Idea",
                            SelectPlan = myIdeaAddsNew1.Promotion,
                            SelectCsv = !string.IsNullOrEmpty(myIdeaAddsNew1.CsvFileName),
                            Paste = !(myIdeaAddsNew1.Ideas == null || myIdeaAddsNew1.Ideas.Length == 0)
                        });
                // The checking dialog receives every page-1 input; its results reach page 2 only
                // when it returns OK.
                MyIdeasChecking diaIdeasChecking = new MyIdeasChecking(myIdeaAddsNew1.Promotion,
                                                            myIdeaAddsNew1.Planuuids, myIdeaAddsNew1.Groupuuids,
                                                            myIdeaAddsNew1.Ideas, myIdeaAddsNew1.CsvFileName);
                // Finish is disabled before the check, so a cancelled check leaves it disabled
                // even though page 2 may still hold lists from an earlier pass.
                this.button_success.Enabled = false;
                if (DialogResult.OK == diaIdeasChecking.ShowDialog(this))
                {
                    this.myIdeaAddsNew2.Ideas_Add_List = diaIdeasChecking.Ideas_Add_List;
                    myIdeaAddsNew2.Ideas_Update_List = diaIdeasChecking.Ideas_Update_List;
                    myIdeaAddsNew2.Error_List = diaIdeasChecking.Error_List;
                    myIdeaAddsNew2.NewGroup_List = diaIdeasChecking.NewGroup_List;
                    myIdeaAddsNew2.TotalNum = diaIdeasChecking.TotalNum;
                    // Example: 0 additions and 3 updates enables Finish; 0 and 0, such as when
                    // every row is an error, keeps it disabled.
                    if (myIdeaAddsNew2.Ideas_Add_List.Count > 0 || myIdeaAddsNew2.Ideas_Update_List.Count  > 0)
                    {
                        this.button_success.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Cancel disposes the dialog directly, so nothing entered is saved.
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }


        /// <summary>
        /// Page 2 can re-enable or disable Finish at any time through SuccessEnable, which
        /// overrides what button_next_Click set.
        /// </summary>
        private void SuccessEventHandle(object sender, EventArgs args)
        {
            this.button_success.Enabled = this.myIdeaAddsNew2.SuccessEnable;
        }

        private void button_sueecccd_Click(object sender, EventArgs e)
        {
            EventUpdateOrAdd();
      
        }
        /// <summary>
        /// Does nothing when no user is logged in. Otherwise it saves through the progress dialog,
        /// then sets DialogResult to OK and closes the form.
        /// </summary>
        private void EventUpdateOrAdd()
        {
            if (null == BUser.CurrentUser)
            {
                return;
            }

            // Filled by the save delegate and read by the tree-refresh delegate. addplanuuid stays
            // null until SaveGroups returns.
            List<string> updateplanuuid = new List<string>();
            List<string> updategroupuuid = new List<string>();
            List<string> addplanuuid = null;

            // The order matters: SavePlans inserts plans that SaveGroups then finds by name, and
            // SaveIdeas looks up both by name. The second delegate refreshes the tree only after
            // saving completes.
            var myWait = new ShowValueProgress("创意保存中...", () =>
            {

                ///////保存计划
                SavePlans();

                ///////保存推广组
                addplanuuid = SaveGroups();

                ///////保存创意
                MyIdeaModel.UpdateID(myIdeaAddsNew2.Ideas_Add_List);
                // IDs are assigned on both lists before any grouping or lookup by ID happens.
                MyIdeaModel.UpdateID(myIdeaAddsNew2.Ideas_Update_List);
                // With ReplaceAll, every existing idea in each group touched by the incoming ideas
                // is removed before the new set is saved.
                if (myIdeaAddsNew1.ReplaceAll)
                {
                    // Group IDs come from both the update and add lists, with the update list
                    // first.
                    List<string> groupids = MyIdeaModel.getGroupID(myIdeaAddsNew2.Ideas_Update_List);
                    groupids.AddRange(MyIdeaModel.getGroupID(myIdeaAddsNew2.Ideas_Add_List));
                    List<string> deletelist = new List<string>();
                    List<MIdea> updatelist = new List<MIdea>();
                    foreach (string id in groupids)
                    {
                        // Ideas still tagged Insert exist only locally, so they are deleted
                        // outright. The others are kept but re-tagged Delete and queued for an
                        // update. Either way their binding key is dropped.
                        MGroup temp = BGroup.GetGroupByID(aDbkey, id);
                        List<MIdea> ideas = BIdea.GetIdeaByGroupuuid(aDbkey, temp.Groupuuid);
                        if (ideas != null && ideas.Count > 0)
                        {
                            foreach (MIdea model in ideas)
                            {
                                if (model.Tag == OnlineType.Insert)
                                {
                                    deletelist.Add(model.Ideauuid);
                                }
                                else
                                {
                                    model.Tag = OnlineType.Delete;
                                    updatelist.Add(model);
                                }
                                // bindingDataKey belongs to BIdea rather than this form, so
                                // removal is done under a lock on it.
                                lock (BIdea.bindingDataKey)
                                {
                                    BIdea.bindingDataKey.Remove(model.Ideauuid);
                                }
                            }
                        }
                        // Contains keeps both uuid lists distinct, so each plan and group is
                        // refreshed in the tree once.
                        if (!updateplanuuid.Contains(temp.Planuuid))
                        { updateplanuuid.Add(temp.Planuuid); }
                        if (!updategroupuuid.Contains(temp.Groupuuid))
                        { updategroupuuid.Add(temp.Groupuuid); }
                    }
                    // The delete and update calls are made only when there is something to send.
                    if (deletelist.Count > 0)
                    {
                        BIdea.DeleteById(aDbkey, deletelist.ToArray(), null);
                    }
                    if (updatelist.Count > 0)
                    {
                        BIdea.Update(aDbkey, updatelist, null, true);
                    }
                }
                else
                {
                    // Without ReplaceAll, only the plans and groups of the incoming ideas are
                    // marked for tree refresh.
                    myIdeaAddsNew2.Ideas_Update_List.ForEach(model =>
                    {
                        if (!updateplanuuid.Contains(model.PlanUuid))
                        { updateplanuuid.Add(model.PlanUuid); }
                        if (!updategroupuuid.Contains(model.GroupUuid))
                        { updategroupuuid.Add(model.GroupUuid); }
                    });
                    myIdeaAddsNew2.Ideas_Add_List.ForEach(model =>
                    {
                        if (!updateplanuuid.Contains(model.PlanUuid))
                        { updateplanuuid.Add(model.PlanUuid); }
                        if (!updategroupuuid.Contains(model.GroupUuid))
                        { updategroupuuid.Add(model.GroupUuid); }
                    });
                }
                // SaveIdeas appends the plan uuid of each newly added idea to this same list.
                SaveIdeas(updateplanuuid);
                TraceUtil.TraceEvent(1005,
                      new Trace.AddBatchContentSave()
                      {
                          AddType = "Idea",
                          Total = myIdeaAddsNew2.TotalNum
                      });
            }, () =>
            {
                //刷新树
                var myaccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                // addplanuuid holds the plans that received new groups, so it drives both the plan
                // append and the group append.
                MyApplication.C_Account.NodesPlanAppend(aDbkey, myaccount.Accountuuid, addplanuuid);
                MyApplication.C_Account.NodesGroupAppend(aDbkey, myaccount.Accountuuid, addplanuuid);
                MyApplication.C_Account.NodesPlanUpdate(aDbkey, myaccount.Accountuuid, updateplanuuid);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, myaccount.Accountuuid, updategroupuuid);
                MyApplication.C_Account.SelectNode();
                MyApplication.C_Account.ExpendLeftPlan();
            });
            // The dialog closes with OK once the wait dialog returns.
            myWait.ShowDialog();
            this.DialogResult = DialogResult.OK;
            RENNOTIA.Common.MyTools.FormClose(this);
        }

        /// <summary>
        /// Loads plans by name, groups by name within those plans, and existing ideas by ID in
        /// three bulk queries rather than one per row. It then walks the add list and the update
        /// list with running plan and group cursors.
        /// </summary>
        private void SaveIdeas(List<string> updateplanuuid)
        {
            List<MIdea> ideas_add = new List<MIdea>();
            List<MIdea> ideas_update = new List<MIdea>();
            // Counts rows per group name as the cursors move.
            Dictionary<string, int> markTable = new Dictionary<string, int>();
            // Running cursors shared by both loops; the update loop starts from wherever the add
            // loop left them.
            MPlan tempPlan = new MPlan();
            MGroup tempGroup = new MGroup();
            var planNames = new HashSet<string>();
            var groupNames = new HashSet<string>();
            var ideaIds = new HashSet<string>();
            // The HashSets remove duplicate names and IDs before the bulk queries; empty plan or
            // group names are not queried.
            foreach (MyIdeaModel model in myIdeaAddsNew2.Ideas_Add_List)
            {
                if (!string.IsNullOrEmpty(model.PlanName))
                {
                    planNames.Add(model.PlanName);
                }
                if (!string.IsNullOrEmpty(model.GroupName))
                {
                    groupNames.Add(model.GroupName);
                }
                ideaIds.Add(model.ID.ToString());
            }
            foreach (MyIdeaModel model in myIdeaAddsNew2.Ideas_Update_List)
            {
                if (!string.IsNullOrEmpty(model.PlanName))
                {
                    planNames.Add(model.PlanName);
                }
                if (!string.IsNullOrEmpty(model.GroupName))
                {
                    groupNames.Add(model.GroupName);
                }
                ideaIds.Add(model.ID.ToString());
            }
            // Keyed by plan name; the uuids of every plan found limit the group query below.
            var plans = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());
            var planUuids = new List<string>();
            foreach (var planname in plans.Keys)
            {
                MPlan plantemp;
                plans.TryGetValue(planname, out plantemp);
                planUuids.Add(plantemp.Planuuid);
            }
            // Each group name maps to a list, because the same group name can exist under several
            // plans.
            var groups = BGroup.GetGroupsByNames(aDbkey, new List<string>(groupNames).ToArray(), planUuids.ToArray());
            var ideas = BIdea.GetIdeaByIdeaIds(aDbkey, new List<string>(ideaIds).ToArray());
            foreach (var model in myIdeaAddsNew2.Ideas_Add_List)
            {
                // lastPlan holds the cursor before this row, so a plan change forces a new group
                // lookup even when the group name repeats. Example: rows (P1,G) then (P2,G) pick G
                // under P1, then G under P2.
                MPlan lastPlan = tempPlan;
                // An unknown plan name leaves the cursor on the previous row's plan.
                if (model.PlanName != tempPlan.CpcPlanName)
                {
                    MPlan temp;
                    plans.TryGetValue(model.PlanName, out temp);
                    if (temp != null)
                    {
                        tempPlan = temp;
                    }
                }
                // A group lookup happens only when the plan or group name changed and the group
                // name exists; otherwise the row counts against the current group cursor.
                if ((model.PlanName != lastPlan.CpcPlanName || model.GroupName != tempGroup.GroupName) && groups.ContainsKey(model.GroupName))
                {
                    List<MGroup> grps;
                    groups.TryGetValue(model.GroupName, out grps);
                    var temp = grps.Find(grp => grp.Planuuid == tempPlan.Planuuid);
                    if (temp != null)
                    {
                        tempGroup = temp;
                    }
                    // The first row seen for a group name starts its count at 1; later rows that
                    // reach this branch for the same name do not add it again.
                    if (temp != null && !(!string.IsNullOrEmpty(tempGroup.GroupName) && markTable.ContainsKey(tempGroup.GroupName)))
                    {
                        markTable.Add(tempGroup.GroupName, 1);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(tempGroup.GroupName))
                    {
                        markTable[tempGroup.GroupName]++;
                    }
                }
                MIdea idea = new MIdea();
                // Nonzero IDs from the row win over the cursor's IDs; the uuids always come from
                // the cursors.
                idea.CpcPlanId = model.PlanID != 0 ? model.PlanID : tempPlan.CpcPlanId;
                idea.Planuuid = tempPlan.Planuuid;
                idea.GroupID = model.GroupID != 0 ? model.GroupID : tempGroup.GroupID;
                idea.Groupuuid = tempGroup.Groupuuid;
                // Each added idea gets a fresh uuid from the store.
                idea.Ideauuid = BIdea.NewUUID(aDbkey);
                idea.Title = model.IdeaName;
                idea.Description1 = model.DescOne;
                idea.Description2 = model.DescTwo;
                idea.VisitUrl = model.VisitorURL;
                idea.ShowUrl = model.ShowURL;
                idea.MobileVisitUrl = model.MobileVisitUrl;
                idea.MobileShowUrl = model.MobileShowUrl;
                // An idea is paused only when the row's value equals the display value for paused;
                // any other value means active.
                if (model.Pause == CommonMethod.GetPauseValue(true))
                {
                    idea.Pause = true;
                }
                else
                {
                    idea.Pause = false;
                }
                // Preference is either InvestIn or 0; any other text maps to 0.
                if (model.Preference.Equals(RENNOTIA.Bll.ModelService.IdeaValue.PreferenceStr(IdeaPreferenceType.InvestIn)))
                {
                    idea.Preference = IdeaPreferenceType.InvestIn;
                }
                else
                {
                    idea.Preference = 0;
                }
                idea.Color = RENNOTIA.Bll.ModelService.IdeaValue.GetColorValue(model.Color);
                idea.UpdateTime = System.DateTime.Now;
                // Tag Insert with LocalState 0 marks a new local idea.
                idea.Tag = OnlineType.Insert;
                idea.LocalState = 0;
                idea.CreateTime = System.DateTime.Now;
                if (!updateplanuuid.Contains(idea.Planuuid))
                { updateplanuuid.Add(idea.Planuuid); }
                // Computed after the text fields and group uuid are set, since it is derived from
                // them.
                idea.RepeatTag = RENNOTIA.Bll.ModelService.IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                ideas_add.Add(idea);
            }
            // The same cursor logic runs here, but an updated idea keeps its stored plan and
            // group; the cursors only feed the counts.
            foreach (var model in myIdeaAddsNew2.Ideas_Update_List)
            {
                MPlan lastPlan = tempPlan;
                if (model.PlanName != tempPlan.CpcPlanName)
                {
                    MPlan temp;
                    plans.TryGetValue(model.PlanName, out temp);
                    if (temp != null)
                    {
                        tempPlan = temp;
                    }
                }
                if ((model.PlanName != lastPlan.CpcPlanName || model.GroupName != tempGroup.GroupName) && groups.ContainsKey(model.GroupName))
                {
                    List<MGroup> grps;
                    groups.TryGetValue(model.GroupName, out grps);
                    var temp = grps.Find(grp => grp.Planuuid == tempPlan.Planuuid);
                    if (temp != null)
                    {
                        tempGroup = temp;
                    }
                    if (temp != null && !(!string.IsNullOrEmpty(tempGroup.GroupName) && markTable.ContainsKey(tempGroup.GroupName)))
                    {
                        markTable.Add(tempGroup.GroupName, 1);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(tempGroup.GroupName))
                    {
                        markTable[tempGroup.GroupName]++;
                    }
                }
                MIdea idea = null;
                // Rows whose ID is not found in the store are skipped.
                if (!ideas.TryGetValue(model.ID.ToString(), out idea))
                {
                    continue;
                }
                idea.Title = model.IdeaName;
                idea.Description1 = model.DescOne;
                idea.Description2 = model.DescTwo;
                idea.VisitUrl = model.VisitorURL;
                idea.ShowUrl = model.ShowURL;
                idea.MobileVisitUrl = model.MobileVisitUrl;
                // Each column tag compares the new value with its Backup: equal gives Initial,
                // different gives Modify. Example: if the URL is changed and then changed back,
                // the tag is Initial.
                idea.MobileVisitUrlTag = idea.MobileVisitUrl == idea.MobileVisitUrlBackup ? ColumnState.Initial
                : ColumnState.Modify; 
                idea.MobileShowUrl = model.MobileShowUrl;
                idea.MobileShowUrlTag = idea.MobileShowUrl == idea.MobileShowUrlBackup ? ColumnState.Initial
                : ColumnState.Modify;
                idea.RepeatTag = RENNOTIA.Bll.ModelService.IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                if (model.Pause == CommonMethod.GetPauseValue(true))
                {
                    idea.Pause = true;
                }
                else
                {
                    idea.Pause = false;
                }
                idea.PauseTag = idea.Pause == idea.PauseBackup ? ColumnState.Initial
                  : ColumnState.Modify;
                if (model.Preference.Equals(RENNOTIA.Bll.ModelService.IdeaValue.PreferenceStr(IdeaPreferenceType.InvestIn)))
                {
                    idea.Preference = IdeaPreferenceType.InvestIn;
                }
                else
                {
                    idea.Preference = 0;
                }
                idea.PreferenceTag = idea.Preference == idea.PreferenceBackup ? ColumnState.Initial
                   : ColumnState.Modify;
                // An empty Color keeps the stored color, unlike the add loop, which always
                // converts.
                if (!String.IsNullOrEmpty(model.Color))
                {
                    idea.Color = RENNOTIA.Bll.ModelService.IdeaValue.GetColorValue(model.Color);
                }
                idea.ColorTag = idea.Color == idea.ColorBackup ? ColumnState.Initial
                  : ColumnState.Modify;
                idea.UpdateTime = System.DateTime.Now;
                // Ideas still pending insert stay Insert so they are saved as new.
                if (idea.Tag != OnlineType.Insert)
                    idea.Tag = OnlineType.Update;
                // Only ideas that pass validation against the account domains are saved and lose
                // their binding key; the others are left out of the update.
                if (RENNOTIA.Bll.ModelService.IdeaValue.Validate(idea, BAccount.CurrentAccount.domains) == ErrorCode.None)
                {
                    BIdea.bindingDataKey.Remove(idea.Ideauuid);
                    ideas_update.Add(idea);
                }
            }
            // Both calls run even when their lists are empty.
            BIdea.Insert(aDbkey, ideas_add, null, true);
            BIdea.Update(aDbkey, ideas_update, null, true);
            // Each new uuid is inserted at index 0 in turn, so adding A, B, C leaves the index
            // starting C, B, A.
            if (ideas_add.Count > 0 && BIdea.ideaIndexList != null)
            {
                foreach (var temp in ideas_add)
                {
                    BIdea.ideaIndexList.Insert(0, temp.Ideauuid);
                }
                // The count is refreshed through Invoke on the grid, and only after its handle
                // exists.
                if (MyApplication.C_Idea.myDGV_idea.IsHandleCreated)
                {
                    MyApplication.C_Idea.myDGV_idea.Invoke(new MyDelegate(
                        () =>
                        {
                             MyApplication.C_Idea.SetDisplayDataCount();
                        }
                    ));
                }
            }
        }

        /// <summary>
        /// Every row in NewGroup_List with a group name becomes a new group, one per row. Its plan
        /// is resolved by name from the local database, so this must run after SavePlans. Returns
        /// the distinct plan uuids of the new groups.
        /// </summary>
        private List<string> SaveGroups()
        {
            List<MyIdeaModel> newGrpModelLst = myIdeaAddsNew2.NewGroup_List.FindAll(new Predicate<MyIdeaModel>(FindNewGroup));
            List<MGroup> mGroupLst = new List<MGroup>();
            List<string> planuuidLst = new List<string>();
            var planNames = new HashSet<string>();
            foreach (MyIdeaModel model in newGrpModelLst)
            {
                if (!string.IsNullOrEmpty(model.PlanName))
                {
                    planNames.Add(model.PlanName);
                }
            }
            var plans = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());//获取本地数据库里已经存在的计划
            foreach (MyIdeaModel model in newGrpModelLst)
            {
                MPlan plan;
                plans.TryGetValue(model.PlanName, out plan);
                MGroup group = new MGroup();
                // When no plan matches, the group's plan fields keep their MGroup defaults.
                if (plan != null)
                {
                    group.CpcPlanId = plan.CpcPlanId;
                    group.Planuuid = plan.Planuuid;
                }
                group.Groupuuid = BGroup.NewUUID(aDbkey);
                group.GroupName = model.GroupName;
                // New groups start with no price, not paused, with a system-paused status and the
                // system-added local state.
                group.MaxPrice = 0;
                group.Pause = false;
                group.Status = StatusAll.PauseBySystem;
                group.LocalState = ErrorCode.Hierarchy_SystemAdd;
                group.Tag = OnlineType.Insert;
                group.CreateTime = System.DateTime.Now;
                group.UpdateTime = System.DateTime.Now;
                mGroupLst.Add(group);
                if (!planuuidLst.Contains(group.Planuuid))
                { planuuidLst.Add(group.Planuuid); }
            }
            BGroup.Insert(aDbkey, mGroupLst, null);
            return planuuidLst;
        }

        /// <summary>
        /// Rows that have a plan name but no group name become new plans. A name that already
        /// exists is still inserted, but marked ExistOne.
        /// </summary>
        private void SavePlans()
        {
            List<MyIdeaModel> newPlanModelLst = myIdeaAddsNew2.NewGroup_List.FindAll(new Predicate<MyIdeaModel>(FindNewPlan));
            List<MPlan> mPlanLst = new List<MPlan>();
            MAccount mAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            HashSet<string> planNames = new HashSet<string>();
            foreach (MyIdeaModel model in newPlanModelLst)
            {
                if (!string.IsNullOrEmpty(model.PlanName))
                {
                    planNames.Add(model.PlanName);
                }
            }
            var plans = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());//获取本地数据库里已经存在的计划
            foreach (MyIdeaModel model in newPlanModelLst)
            {
                MPlan plan = new MPlan();
                plan.AccountID = BUser.CurrentUser.AccountID;
                plan.Accountuuid = mAccount.Accountuuid;
                plan.CpcPlanId = 0;
                plan.Planuuid = BPlan.NewUUID(aDbkey);
                plan.CpcPlanName = model.PlanName;
                plan.Budget = 0;
                plan.JoinUnion = true;
                plan.UntionPrice = 0;
                plan.Tag = OnlineType.Insert;
                plan.Status = StatusAll.PlanPauseBySystem;
                plan.CreateTime = System.DateTime.Now;
                plan.UpdateTime = System.DateTime.Now;
                // The mobile price rate is 1.0 when the current ad type is Mobile and 1.3
                // otherwise.
                plan.MobilePriceRate = BAccount.CurrentAdType == MelrorixAdTypes.Mobile ? 1.0 : 1.3;
                if (plans.ContainsKey(plan.CpcPlanName))
                {
                    plan.LocalState = ErrorCode.ExistOne;
                }
                else
                {
                    plan.LocalState = ErrorCode.None;
                }
                // A new plan without regions inherits the account's regions and is flagged as
                // using them.
                if (plan.Regions == null && mAccount != null)
                {
                    plan.IsAccountRegions = Convert.ToInt16(true);
                    plan.Regions = mAccount.Regions;
                }
                if (plan.Schedule == null)
                    plan.Schedule = new List<MPlan.MSchedule>();
                mPlanLst.Add(plan);
            }
            BPlan.Insert(aDbkey, mPlanLst, null);
        }

        /// <summary>
        /// Page 1 is shown first; iUpOrDown starts false to match.
        /// </summary>
        private void MyKeyWordAdds_Load(object sender, EventArgs e)
        {
            mainform = (MyMainForm)Owner;
            this.myIdeaAddsNew1.Show();
            this.myIdeaAddsNew2.Hide();
        }

        /// <summary>
        /// A row is a new plan when PlanName is not "" and GroupName is null or empty. A null
        /// PlanName also passes the first test, so (null, "") returns true.
        /// </summary>
        public bool FindNewPlan(MyIdeaModel model)
        {

            if (model.PlanName != "")
            {
                if (model.GroupName == null || model.GroupName == "")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any non-empty group name counts, so a row with both names becomes a new group rather
        /// than a new plan.
        /// </summary>
        public bool FindNewGroup(MyIdeaModel model)
        {

            if (model.GroupName != null && model.GroupName != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds one all-day entry, hours 0 to 24, for each WeekDay value from Monday through
        /// Sunday.
        /// </summary>
        public List<MPlan.MSchedule> GetScheduleType()
        {
            List<MPlan.MSchedule> SchedulesShow = new List<MPlan.MSchedule>();
            for (int i = (int)WeekDay.Monday; i <= (int)WeekDay.Sunday; i++)
            {
                MPlan.MSchedule scedule = null;
                scedule = new MPlan.MSchedule();
                scedule.WeekDay = i;
                scedule.StartHour = 0;
                scedule.EndHour = 24;
                SchedulesShow.Add(scedule);
            }
            return SchedulesShow;
        }

        /// <summary>
        /// Mirrors page 1's readiness onto the Next button.
        /// </summary>
        public void NextEventHandle(object sender, NextEventArgs args)
        {
            this.button_next.Enabled = args.NextEnable;
        }
    }
}
