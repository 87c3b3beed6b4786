/*
 * Runs a two-page dialog that adds or updates many keywords at once. The first page
 * (myKeyWordAdds1) collects typed keywords, a CSV file name and an optional plan/group selection.
 * button_next validates that input, runs MyKeyWordAddsChecking and hands its add, update, error
 * and new-group lists to the second page (myKeyWordAdds2) for review. Finish runs EventAddOrUpdate
 * inside a progress dialog, which saves in this order: new plans, then new groups, then the
 * optional clearing of existing keywords, then the keyword inserts and updates, and finally
 * refreshes the account tree. Every database call uses aDbkey, which MyKeyWordAdds_Load builds, so
 * saving relies on Load having run first.
 */
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public partial class MyKeyWordAdds : MyDialogForm
    {
        /// <summary>
        /// Message shown when the chosen CSV file cannot be opened because another program is
        /// holding it.
        /// </summary>
        private const string FILE_LOCK_TIPS = "文件正在被占用，请关闭相应程序。";

        /// <summary>
        /// False while the first page is visible and true while the second page is; button_next
        /// reads it to decide which way to switch and then flips it.
        /// </summary>
        private bool iUpOrDown = false;
        /// <summary>
        /// Assigned in Load by casting Owner to MyMainForm.
        /// </summary>
        private MyMainForm mainform = null;
        /// <summary>
        /// Database key for the current account, built in Load; every BPlan, BGroup, BKeyWord and
        /// BAccount call here is scoped by it.
        /// </summary>
        private DBKey aDbkey;

        private static MyDelegate baz;

        public MyKeyWordAdds()
        {
            // The designer builds both page controls; the subscription below has to come after
            // this call, because myKeyWordAdds1 does not exist before it.
            InitializeComponent();

            // The first page raises NextEvent to switch the Next button on and off, so this form
            // does not need to inspect that page's input itself.
            myKeyWordAdds1.NextEvent += NextEventHandle;
            // Next stays disabled until the first page reports through NextEvent that it has
            // usable input.
            button_next.Enabled = false;
        }

        /// <summary>
        /// 语言更新
        /// </summary>
        private void LanguageUpdate()
        {
            // Replaces the designer's fixed texts with the current language's strings; Load calls
            // it before the form is shown.
            HeaderText = Language.AppLanguage.MyMain_Menu_AddOrUpdate_Keyworld;
            button_next.Text = Language.AppLanguage.Btn_Down;
            button_cancel.Text = Language.AppLanguage.Btn_Cancel;
            button_sueecccd.Text = Language.AppLanguage.Btn_Finish;
        }

        /// <summary>
        /// 下一页/上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_next_Click(object sender, EventArgs e)
        {
            // Clears the previous message, so only the check that fails on this click is shown.
            label_Warning.Text = string.Empty;
            #region 界面优化
            //若输入添加或移入计划组，则验证是否选择计划组
            if(myKeyWordAdds1.Promotion)
            {
                // When the first page's Promotion is set, at least one plan and at least one group
                // must be chosen; an empty plan list or an empty group list stops here.
                if( myKeyWordAdds1.Planuuids.Count == 0 || myKeyWordAdds1.Groupuuids.Count == 0)
                {
                    label_Warning.Text = "请选择推广计划或推广组！";
                    return;
                }
            }
            #endregion
            // The line limit is checked before emptiness. For example, an AddLineNum of 300001
            // shows the dialog and stays on the page, while exactly 300000 passes.
            if (myKeyWordAdds1.AddLineNum > 300000)
            {
                MyMessageDialog message = new MyMessageDialog("提示", string.Format("输入不超过{0}行", 300000), DialogType.WARNING, MessageBoxButtons.OK);
                message.ShowDialog(this);             
                return;
            }

            //下一页时验证输入是否为空
            if (myKeyWordAdds1.KeyWords == null || myKeyWordAdds1.KeyWords.Length == 0)
            {
                // Empty typed input is accepted only when a CSV file name is set, so at least one
                // of the two sources has to be present.
                if (string.IsNullOrEmpty(myKeyWordAdds1.CsvFileName))
                {
                    label_Warning.Text = "您输入或导入的关键词信息为空！";
                    return;
                }
            }

            // Both these checks and the ones above also run when the button is used to go back
            // from page two.
            if (!string.IsNullOrEmpty(myKeyWordAdds1.CsvFileName) && MyClass.Common.IsFileLocked(myKeyWordAdds1.CsvFileName))
            {
                MyMessageDialog message = new MyMessageDialog(Language.AppErrors.System_Title_Warning, FILE_LOCK_TIPS, DialogType.WARNING, MessageBoxButtons.OK);
                message.ShowDialog();
                return;
            }
            
            // True means page two is showing, so this branch returns to page one, hides Finish and
            // runs no checking.
            if (iUpOrDown)
            {
                myKeyWordAdds1.Show();
                myKeyWordAdds2.Hide();
                button_next.Text = Language.AppLanguage.Btn_Down;
                iUpOrDown = false;
                button_sueecccd.Visible = false;
            }
            else
            {
                myKeyWordAdds1.Hide();
                myKeyWordAdds2.Show();
                button_next.Text = Language.AppLanguage.Btn_Up;
                button_sueecccd.Visible = true;
                iUpOrDown = true;

                // Trace event 1001 records which input sources were used: plan selection, CSV
                // file, or typed keywords.
                TraceFramework.TraceUtil.TraceEvent(1001, new Melrorix.Windows.Trace.AddBatchContent { AddType = "KeyWord", SelectPlan = myKeyWordAdds1.Promotion, SelectCsv = !string.IsNullOrEmpty(myKeyWordAdds1.CsvFileName), Paste = myKeyWordAdds1.KeyWords != null && myKeyWordAdds1.KeyWords.Length != 0 });
 
                //验证关键词账户预算、日限额等信息
                MyKeyWordAddsChecking myKeyWordAddsChecking = new MyKeyWordAddsChecking(myKeyWordAdds1.Promotion,myKeyWordAdds1.Planuuids,myKeyWordAdds1.Groupuuids,
                    myKeyWordAdds1.KeyWords, myKeyWordAdds1.CsvFileName);
                // The result lists are copied only when checking returns OK. Otherwise
                // myKeyWordAdds2 keeps the lists it already had, and Finish stays disabled.
                button_sueecccd.Enabled = false;
                // The checking dialog is modal; its result lists are read only after it closes
                // with OK.
                if (DialogResult.OK == myKeyWordAddsChecking.ShowDialog(this))
                {
                    //更新两个Datagridview的数据                 
                    myKeyWordAdds2.Add_List = myKeyWordAddsChecking.KeyWords_Add_List;
                    myKeyWordAdds2.Update_List = myKeyWordAddsChecking.KeyWords_Update_List;
                    myKeyWordAdds2.Error_List = myKeyWordAddsChecking.Error_List;
                    myKeyWordAdds2.NewGroup_List = myKeyWordAddsChecking.NewGroup_List;
                    myKeyWordAdds2.TotalNum = myKeyWordAddsChecking.TotalNum;
                    // Finish is enabled only when there is something to save; a run that produced
                    // only errors leaves it disabled.
                    if (myKeyWordAdds2.Add_List.Count > 0 || myKeyWordAdds2.Update_List.Count > 0)
                    {
                        button_sueecccd.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without setting DialogResult, so a caller testing for OK sees that
            // nothing was saved.
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_sueecccd_Click(object sender, EventArgs e)
        {
            // All saving happens in EventAddOrUpdate.
            EventAddOrUpdate();
        }

        private void EventAddOrUpdate()
        {
            // Debug trace marking that the save has started.
            MyLog.Bll.Print.Debug("step 0");
            // Without a signed-in user, nothing is saved and the dialog stays open; every save
            // step reads BUser.CurrentUser.AccountID.
            if (BUser.CurrentUser == null)
            {
                return;
            }
            
            // The delegate runs while ShowStateProgress shows the message. Its order matters:
            // plans are inserted before groups, and groups before keywords, because each later
            // step finds the earlier records by name in the database.
            ShowStateProgress showStateProgres = new ShowStateProgress("关键词保存中...",
               delegate
               {
                   // 计划旧数据更新 
                   SavePlans();
                   // 组旧数据更新
                   SaveGroups();
                   //暂存对照表生成
                   MyKeyWordModel.UpdateID(myKeyWordAdds2.Add_List);
                   // Both lists pass through UpdateID before any keyword is built from them.
                   MyKeyWordModel.UpdateID(myKeyWordAdds2.Update_List);

                   // Shared accumulators: ClearCurrentKeywords and SaveKeywords both append the
                   // touched plan uuids, group uuids and group objects to them, skipping values
                   // already present.
                   List<string> aUpdatePlanIDs = new List<string>();
                   List<string> aUpdateGroupIDs = new List<string>();
                   List<MGroup> updateGroups = new List<MGroup>();
                   // 批量更改关键词状态：DidDelete, New->Delete
                   if (myKeyWordAdds1.ReplaceAll)
                   {
                       // Clearing runs before the insert, so the keywords about to be added are
                       // not among those cleared.
                       ClearCurrentKeywords(aUpdatePlanIDs, aUpdateGroupIDs, updateGroups);
                   }
                   // 新插入关键词
                   SaveKeywords(aUpdatePlanIDs, aUpdateGroupIDs, updateGroups);
                   
                   // Refreshes the account tree's selection and expands its plan nodes after the
                   // data has changed.
                   MyApplication.C_Account.SelectNode();
                   MyApplication.C_Account.ExpendLeftPlan();

                   // Trace event 1005 records the total number of checked lines that were saved.
                   TraceFramework.TraceUtil.TraceEvent(1005, new Melrorix.Windows.Trace.AddBatchContentSave { AddType = "Keyword", Total = myKeyWordAdds2.TotalNum });
               });
            // ShowDialog blocks until the progress dialog closes, so the lines below run after it.
            showStateProgres.ShowDialog();

            // OK is set once the progress dialog has closed, and then the form closes.
            DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Builds new MKeyWord records from Add_List and edits existing ones from Update_List, then
        /// writes both. Plans, groups and existing keywords are first fetched in one batch each,
        /// from names and uuids gathered across both lists, and not looked up line by line.
        /// </summary>
        private void SaveKeywords(List<string> aUpdatePlanIDs, List<string> aUpdateGroupIDs, List<MGroup> updateGroups)
        {
            #region
            List<MKeyWord> add_KeyWords = new List<MKeyWord>();
            List<MKeyWord> update_KeyWords = new List<MKeyWord>();

            MPlan tempPlan = new MPlan();
            MGroup tempGroup = new MGroup();

            HashSet<string> planNames = new HashSet<string>();
            HashSet<string> groupNames = new HashSet<string>();
            HashSet<string> keywordUuids = new HashSet<string>();


            int addLeng = myKeyWordAdds2.Add_List.Count;
            int updateLeng = myKeyWordAdds2.Update_List.Count;

            // Empty plan or group names are left out of the lookup sets; every keyword uuid is
            // kept, including those of lines to be added.
            foreach (MyKeyWordModel kModel in myKeyWordAdds2.Add_List)
            {
                if (!string.IsNullOrEmpty(kModel.PlanName))
                    planNames.Add(kModel.PlanName);
                if (!string.IsNullOrEmpty(kModel.GroupName))
                    groupNames.Add(kModel.GroupName);
                keywordUuids.Add(kModel.UuID.ToString());
            }
            foreach (MyKeyWordModel kModel in myKeyWordAdds2.Update_List)
            {
                if (!string.IsNullOrEmpty(kModel.PlanName))
                    planNames.Add(kModel.PlanName);
                if (!string.IsNullOrEmpty(kModel.GroupName))
                    groupNames.Add(kModel.GroupName);
                keywordUuids.Add(kModel.UuID.ToString());
            }
            // plansdict is keyed by plan name; its plan uuids limit the group lookup below to
            // those plans.
            var plansdict = BPlan.GetPlansByNames(this.aDbkey, new List<string>(planNames).ToArray());
            var planUuids = new List<string>();
            foreach (var item in plansdict.Keys)
            {
                MPlan plan;
                plansdict.TryGetValue(item, out plan);
                planUuids.Add(plan.Planuuid);
            }

            // Maps a group name to a list of groups, because the same group name can exist under
            // several plans; the matching plan is picked per line below.
            Dictionary<string, List<MGroup>> groupsdict = BGroup.GetGroupsByNames(this.aDbkey, new List<string>(groupNames).ToArray(), planUuids.ToArray());
            var mkws = BKeyWord.GetKeywordByKeyworduuids(this.aDbkey, new List<string>(keywordUuids));
            // Keyed by KeyWorduuid; when the fetch returns a uuid twice, the first record is kept.
            var mkwsdict = new Dictionary<int, MKeyWord>();
            foreach (var k in mkws)
            {
                if (!mkwsdict.ContainsKey(k.KeyWorduuid))
                {
                    mkwsdict.Add(k.KeyWorduuid, k);
                }
            }

            // Collects the RepeatTag of each new keyword so the duplicate check after the insert
            // covers them.
            HashSet<string> repeats = new HashSet<string>();
            List<string> newGroupUuidList = new List<string>(); //添加关键词时使用，更新计划树使用
            //匹配方式处理
            foreach (MyKeyWordModel myKeyWordModel in myKeyWordAdds2.Add_List)
            {
                MKeyWord kword = new MKeyWord();

                //cpc_planid
                MPlan savePlan = tempPlan;
                // tempPlan carries over between lines, so consecutive lines with the same plan
                // name skip the lookup. When a name is not found, the previous line's plan stays;
                // the first line starts from an empty MPlan.
                if (myKeyWordModel.PlanName != tempPlan.CpcPlanName)
                {
                    MPlan plan;
                    plansdict.TryGetValue(myKeyWordModel.PlanName, out plan);
                    if (plan != null)
                    {
                        tempPlan = plan;
                    }
                }

                //cpc_groupid
                if (myKeyWordModel.PlanName != savePlan.CpcPlanName || myKeyWordModel.GroupName != tempGroup.GroupName)
                {
                    if (groupsdict.ContainsKey(myKeyWordModel.GroupName))
                    {
                        List<MGroup> groups;
                        groupsdict.TryGetValue(myKeyWordModel.GroupName, out groups);
                        var mgroup = groups.Find(grp => grp.Planuuid == tempPlan.Planuuid);  //这里已经存了  计划UUId
                        if (mgroup != null)
                        {
                            tempGroup = mgroup;
                        }
                    }

                }
                //cpc_planid
                kword.CpcPlanId = myKeyWordModel.PlanID != 0 ? myKeyWordModel.PlanID : tempPlan.CpcPlanId;
                //planuuid
                kword.Planuuid = tempPlan.Planuuid;

                kword.GroupID = myKeyWordModel.GroupID != 0 ? myKeyWordModel.GroupID : tempGroup.GroupID;
                kword.Groupuuid = tempGroup.Groupuuid;
                kword.Cpc = myKeyWordModel.KeyWordName;
                kword.Price = Convert.ToDouble(myKeyWordModel.Price);
                kword.IsGroupPrice = myKeyWordModel.IsGroupPrice;
                // With IsGroupPrice set, the line's own price is replaced by the group's MaxPrice.
                if (myKeyWordModel.IsGroupPrice)
                {
                    kword.Price = tempGroup.MaxPrice;
                }
                kword.VisitUrl = myKeyWordModel.VisitorURL;
                kword.MobileVisitUrl = myKeyWordModel.MobileVisitUrl;
                // Each new keyword gets a fresh uuid from the database for this account; CpcId 0
                // together with Tag New marks it as not yet uploaded.
                kword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDbkey));
                kword.CpcId = 0;
                kword.Pause = myKeyWordModel.Pause == CommonMethod.GetPauseValue(true) ? true : false;
                kword.Color = KeywordValue.GetColorValue(myKeyWordModel.Color);
                kword.UpdateTime = DateTime.Now;
                kword.Tag = OnlineType.New;
                kword.LocalState = ErrorCode.Upd_Success;
                kword.CreateTime = DateTime.Now;
                kword.MatchType = KeywordValue.StringToMatchType(myKeyWordModel.MatchType);
                // This assignment replaces the one made a few lines above, so Pause is true only
                // when the line's value equals CommonMethod.GetKeywordPauseValue(true).
                kword.Pause = myKeyWordModel.Pause == CommonMethod.GetKeywordPauseValue(true) ? true : false;
                // The tag combines the group uuid with the lower-cased keyword, so "Shoes" and
                // "shoes" in the same group produce the same tag for the duplicate check.
                kword.RepeatTag = KeywordValue.GetKeywordRepeatTag(kword.Groupuuid, kword.Cpc.ToLower());
                repeats.Add(kword.RepeatTag.ToString());
                add_KeyWords.Add(kword);

                if (!newGroupUuidList.Contains(kword.Groupuuid))
                {
                    newGroupUuidList.Add(kword.Groupuuid);
                }
                // A plan or group uuid is added only once; updateGroups receives the group object
                // the first time its uuid appears.
                if (!aUpdatePlanIDs.Contains(kword.Planuuid))
                {
                    aUpdatePlanIDs.Add(kword.Planuuid);
                }
                if (!aUpdateGroupIDs.Contains(kword.Groupuuid))
                {
                    aUpdateGroupIDs.Add(kword.Groupuuid);
                    updateGroups.Add(tempGroup);
                }
            }

            foreach (MyKeyWordModel myKeyWordModel in myKeyWordAdds2.Update_List)
            {
                MKeyWord kword = null;
                // An update line whose uuid was not returned by the database is skipped without
                // any message.
                if (!mkwsdict.TryGetValue(myKeyWordModel.UuID, out kword))
                {
                    continue;
                }

                kword.Cpc = myKeyWordModel.KeyWordName;
                kword.IsGroupPrice = myKeyWordModel.IsGroupPrice;
                // Each field's Tag is set to NULL when the value equals its Backup and to NotNull
                // when it differs, marking which columns changed.
                kword.IsGroupPriceTag = kword.IsGroupPrice == kword.IsGroupPriceBackup ? ColumnState.NULL : ColumnState.NotNull;
                // When group price is on, Price keeps its stored value; otherwise it takes the
                // line's OldPrice.
                if (!myKeyWordModel.IsGroupPrice)
                {
                    kword.Price = Convert.ToDouble(myKeyWordModel.OldPrice);
                }
                kword.PriceTag = kword.Price == kword.PriceBackup ? ColumnState.NULL : ColumnState.NotNull;
                // A line that leaves out the URLs or the match type keeps the keyword's own, as with the colour
                // below: the upload sends only what the line changes.
                if (!string.IsNullOrEmpty(myKeyWordModel.VisitorURL))
                {
                    kword.VisitUrl = myKeyWordModel.VisitorURL;
                }
                kword.VisitUrlTag = kword.VisitUrl == kword.VisitUrlBackup ? ColumnState.NULL : ColumnState.NotNull;
                if (!string.IsNullOrEmpty(myKeyWordModel.MobileVisitUrl))
                {
                    kword.MobileVisitUrl = myKeyWordModel.MobileVisitUrl;
                }
                kword.MobileVisitUrlTag = kword.MobileVisitUrl == kword.MobileVisitUrlBackup ? ColumnState.NULL : ColumnState.NotNull;
                // Pause, unlike the optional fields around it, is always overwritten from the
                // line.
                kword.Pause = myKeyWordModel.Pause == CommonMethod.GetPauseValue(true) ? true : false;
                kword.PauseTag = kword.Pause == kword.PauseBackup ? ColumnState.NULL : ColumnState.NotNull;
                if (!string.IsNullOrEmpty(myKeyWordModel.Color))
                {
                    kword.Color = KeywordValue.GetColorValue(myKeyWordModel.Color);
                }
                kword.ColorTag = kword.Color == kword.ColorBackup ? ColumnState.NULL : ColumnState.NotNull;
                if (!string.IsNullOrEmpty(myKeyWordModel.MatchType))
                {
                    kword.MatchType = KeywordValue.StringToMatchType(myKeyWordModel.MatchType);
                }
                kword.MatchTypeTag = kword.MatchType == kword.MatchTypeBackup ? ColumnState.NULL : ColumnState.NotNull;
                kword.UpdateTime = DateTime.Now;
                // A keyword that is still New keeps that tag, so an edit before its first upload
                // is still sent as an add.
                if (kword.Tag != OnlineType.New)
                {
                    kword.Tag = OnlineType.Update;
                }
                if (!newGroupUuidList.Contains(kword.Groupuuid))
                {
                    newGroupUuidList.Add(kword.Groupuuid);
                }
                update_KeyWords.Add(kword);
            }
            // Inserts, then updates, then a duplicate-tag validation over every group touched by
            // adds or updates, using the tags collected from new keywords.
            BKeyWord.Insert(aDbkey, add_KeyWords);
            BKeyWord.Update(aDbkey, update_KeyWords);
            BKeyWord.DataValidation(aDbkey, new List<string>(newGroupUuidList).ToArray(), null, new List<string>(repeats).ToArray(), EValidationcolumn.Repeat);
            //插入数据，更新UuidIndex列表
            if (add_KeyWords.Count > 0 && BKeyWord.UuidIndexList != null)
            {
                foreach (var kw in add_KeyWords)
                {
                    BKeyWord.UuidIndexList.Insert(0, kw.KeyWorduuid);
                }
                // Invoke runs the count refresh on the grid's own thread; the handle check avoids
                // calling Invoke on a grid that has no window handle yet.
                if (MyApplication.C_KeyWord.myDGV_keywords.IsHandleCreated)
                {
                    MyApplication.C_KeyWord.myDGV_keywords.Invoke((MyDelegate)delegate
                    {
                        MyApplication.C_KeyWord.SetDisplayDataCount();
                    });
                }
            }
            
            //刷新树上计划状态
            var account = BAccount.GetAccountByAccountId(this.aDbkey, BUser.CurrentUser.AccountID);
            // Refreshes the account tree nodes for every group that got new or changed keywords.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey,account.Accountuuid, newGroupUuidList);
            #endregion
        }

        /// <summary>
        /// Empties the groups that this batch writes to before the new keywords go in. Keywords
        /// never uploaded (Tag New) are deleted from the database and dropped from
        /// BKeyWord.BindingDataKey. All others are kept and retagged Delete, with the cached Tag in
        /// BindingDataKey updated to match, so the deletion can be sent later.
        /// </summary>
        private void ClearCurrentKeywords(List<string> aUpdatePlanIDs, List<string> aUpdateGroupIDs, List<MGroup> updateGroups)
        {
            // 获得需要删除的groupid
            var groupUuids = MyKeyWordModel.getGroupID(myKeyWordAdds2.Update_List);
            groupUuids.AddRange(MyKeyWordModel.getGroupID(myKeyWordAdds2.Add_List));

            // 取得该Group下的所有关键词
            List<MKeyWord> allAdgroups = BKeyWord.GetKeywordsByGroupUuids(aDbkey, groupUuids.ToArray());


            var addgroupdict = BGroup.GetListByIndex(this.aDbkey, groupUuids.ToArray());

            List<MKeyWord> update = new List<MKeyWord>();
            List<int> delIDs = new List<int>();
            
            foreach (var guuid in groupUuids)
            {
                MGroup mgroup = addgroupdict.Find(x => x.Groupuuid == guuid);
                var AdgroupList = allAdgroups.FindAll(x => x.Groupuuid == guuid);
                if (AdgroupList != null && AdgroupList.Count > 0)
                {
                    foreach (MKeyWord mkeyword in AdgroupList)
                    {
                        // add类型，清除删除
                        if (mkeyword.Tag == OnlineType.New)
                        {
                            delIDs.Add(mkeyword.KeyWorduuid);
                            // BindingDataKey is shared, so each read and change happens under its
                            // lock.
                            lock (BKeyWord.BindingDataKey)
                            {
                                if (BKeyWord.BindingDataKey.ContainsKey(mkeyword.KeyWorduuid))
                                    BKeyWord.BindingDataKey.Remove(mkeyword.KeyWorduuid);
                            }
                        }
                        else
                        {
                            mkeyword.Tag = OnlineType.Delete;
                            lock (BKeyWord.BindingDataKey)
                            {
                                if (BKeyWord.BindingDataKey.ContainsKey(mkeyword.KeyWorduuid))
                                    BKeyWord.BindingDataKey[mkeyword.KeyWorduuid][EKeyWord.Tag.ToString()] = MyTools.MyToInt32(mkeyword.Tag);
                            }
                            update.Add(mkeyword);
                        }
                    }
                }
                // The group's plan and the group itself are recorded even when the group had no
                // keywords to clear.
                if (!aUpdatePlanIDs.Contains(mgroup.Planuuid))
                {
                    aUpdatePlanIDs.Add(mgroup.Planuuid);
                }
                if (!aUpdateGroupIDs.Contains(mgroup.Groupuuid))
                {
                    aUpdateGroupIDs.Add(mgroup.Groupuuid);
                    updateGroups.Add(mgroup);
                }
            }
            // The delete and the update are called only when there is something to write.
            if (delIDs.Count > 0)
            {
                BKeyWord.DeleteById(aDbkey, delIDs.ToArray());
            }
            if (update.Count > 0)
            {
                BKeyWord.Update(aDbkey, update);
            }
        }

        /// <summary>
        /// Inserts the groups named in NewGroup_List that do not yet exist under their plan. It
        /// first batch-loads plans and groups by name, then resolves each line's plan, skips groups
        /// already present in that plan, and builds new groups from fixed defaults. Finally it
        /// appends the affected plans' groups to the account tree.
        /// </summary>
        private void SaveGroups()
        {
            // FindNewGroup selects every line that has a group name; whether the group already
            // exists is decided in the loop below.
            List<MyKeyWordModel> groupLists = myKeyWordAdds2.NewGroup_List.FindAll(FindNewGroup);
            List<MGroup> insertList = new List<MGroup>();
            // 更新组树
            List<string> newPlanUuidList = new List<string>();
            HashSet<string> planNames = new HashSet<string>();
            HashSet<string> groupNames = new HashSet<string>();
            
            MPlan tempPlan = new MPlan();
            
            foreach (MyKeyWordModel keyWordModel in groupLists)
            {
                if (!string.IsNullOrEmpty(keyWordModel.PlanName))
                    planNames.Add(keyWordModel.PlanName);
                if (!string.IsNullOrEmpty(keyWordModel.GroupName))
                    groupNames.Add(keyWordModel.GroupName);
            }
            var plansdict = BPlan.GetPlansByNames(this.aDbkey, new List<string>(planNames).ToArray());
            var planUuids = new List<string>();
            foreach (var item in plansdict.Keys)
            {
                MPlan plan;
                plansdict.TryGetValue(item, out plan);
                planUuids.Add(plan.Planuuid);
            }

            Dictionary<string, List<MGroup>> groupsdict = BGroup.GetGroupsByNames(this.aDbkey, new List<string>(groupNames).ToArray(), planUuids.ToArray());

            foreach (MyKeyWordModel groupModel in groupLists)
            {
                MGroup insertModel = new MGroup();
                if (tempPlan.CpcPlanName != groupModel.PlanName)
                {
                    MPlan plan;
                    plansdict.TryGetValue(groupModel.PlanName, out plan);
                    if (plan != null)
                    {
                        tempPlan = plan;
                        // Besides caching the plan, this sets BPlan.CurrentPlan to each plan this
                        // loop resolves.
                        BPlan.CurrentPlan = plan;
                    }
                }
                // A group with this name that already exists in the resolved plan is not inserted
                // again.
                if (groupsdict.ContainsKey(groupModel.GroupName))
                {
                    List<MGroup> groups;
                    groupsdict.TryGetValue(groupModel.GroupName, out groups);
                    MGroup mgroup = groups.Find(grp => grp.Planuuid == tempPlan.Planuuid);
                    if (mgroup != null)
                    {
                        continue;
                    }
                }
                insertModel.CpcPlanId = tempPlan.CpcPlanId;
                insertModel.Planuuid = tempPlan.Planuuid;
                insertModel.GroupName = groupModel.GroupName;
                // New groups start with a max price of 0, not paused, enabled status and a
                // waiting-to-add state.
                insertModel.MaxPrice = 0;
                insertModel.Pause = false;
                insertModel.Status = StatusAll.Group_Enabled_Eligible;
                insertModel.LocalState = ErrorCode.Add_Wait;
                insertModel.Tag = OnlineType.New;
                insertModel.CreateTime = DateTime.Now;
                insertModel.UpdateTime = DateTime.Now;
                insertModel.Groupuuid = BGroup.NewUUID(aDbkey);
                insertModel.RepeatTag = GroupValue.GetGroupRepeatTag(insertModel.Planuuid, insertModel.GroupName);
                insertList.Add(insertModel);

                if (!newPlanUuidList.Contains(insertModel.Planuuid))
                {
                    newPlanUuidList.Add(insertModel.Planuuid);
                }
            }

            // Called even when insertList is empty.
            BGroup.Insert(aDbkey, insertList);

            var account = BAccount.GetAccountByAccountId(this.aDbkey, BUser.CurrentUser.AccountID);
            MyApplication.C_Account.NodesGroupAppend(aDbkey, account.Accountuuid, newPlanUuidList);
        }

        /// <summary>
        /// 保存计划
        /// </summary>
        private void SavePlans()
        {
            // Inserts one new plan for each line that has a plan name but no group name. Lines
            // whose plan name already exists are still inserted, but with LocalState
            // Add_Duplicate_False, so they can be told apart from plans that were added cleanly.
            List<MyKeyWordModel> planLists = myKeyWordAdds2.NewGroup_List.FindAll(FindNewPlan);
            List<MPlan> insertList = new List<MPlan>();
            List<string> planuuidList = new List<string>();
            MAccount account = BAccount.GetAccountByAccountId(this.aDbkey, BUser.CurrentUser.AccountID);

            HashSet<string> planNames = new HashSet<string>();
            foreach (MyKeyWordModel keyWordModel in planLists)
            {
                if (!string.IsNullOrEmpty(keyWordModel.PlanName))
                    planNames.Add(keyWordModel.PlanName);
            }
            // Used only to detect existing plan names for the LocalState choice below.
            var plansdict = BPlan.GetPlansByNames(this.aDbkey, new List<string>(planNames).ToArray());

            foreach (MyKeyWordModel kwAddModel in planLists)
            {
                MPlan mCpcPlan = new MPlan();
                mCpcPlan.AccountID = BUser.CurrentUser.AccountID;
                mCpcPlan.Accountuuid = account.Accountuuid;
                mCpcPlan.Planuuid = BPlan.NewUUID(aDbkey);
                mCpcPlan.CpcPlanId = 0;
                mCpcPlan.CpcPlanName = kwAddModel.PlanName;
                mCpcPlan.Budget = 0;
                mCpcPlan.JoinUnion = true;
                mCpcPlan.UntionPrice = 0;
                // The mobile price rate is 1 when the current ad type is WGA and 1.3 otherwise.
                mCpcPlan.MobilePriceRate = (BAccount.CurrentAdType == MelrorixAdTypes.WGA ? 1 : 1.3);//  web：1;无线 1.3
                mCpcPlan.Tag = OnlineType.New;
                mCpcPlan.Status = StatusAll.Enabled_Eligible_Limited;
                mCpcPlan.CreateTime = DateTime.Now;
                mCpcPlan.UpdateTime = DateTime.Now;
                if (mCpcPlan.Schedule == null)
                {
                    mCpcPlan.Schedule = new List<MPlan.MSchedule>();
                }
                // A duplicate name does not stop the insert; only the recorded local state
                // differs.
                if (plansdict.ContainsKey(kwAddModel.PlanName))
                {
                    mCpcPlan.LocalState = ErrorCode.Add_Duplicate_False;
                }
                else
                {
                    mCpcPlan.LocalState = ErrorCode.Upd_Success;
                }
                //地域全国
                if (mCpcPlan.Regions == null)
                {
                    if (account != null)
                    {
                        mCpcPlan.Regions = account.Regions;
                    }
                }
                //时段默认全天设置(一星期七天每天24小时)
                if (mCpcPlan.Schedule == null)
                {
                    mCpcPlan.Schedule = GetScheduleType();
                }
                // The repeat tag is derived from the plan name alone.
                mCpcPlan.RepeatTag = PlanValue.GetPlanRepeatTag(mCpcPlan.CpcPlanName);
                planuuidList.Add(mCpcPlan.Planuuid);
                
                insertList.Add(mCpcPlan);
            }
            // All the new plans are inserted in one call, and their uuids are then appended to the
            // tree under the account.
            BPlan.Insert(aDbkey, insertList);

            //更新树
            MAccount accountPlan = BAccount.GetAccountByAccountId(this.aDbkey, BUser.CurrentUser.AccountID);
            MyApplication.C_Account.NodesPlanAppend(aDbkey, accountPlan.Accountuuid, planuuidList);
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyKeyWordAdds_Load(object sender, EventArgs e)
        {
            LanguageUpdate();
            // The cast requires the owner to be a MyMainForm.
            mainform = (MyMainForm)this.Owner;

            myKeyWordAdds1.Show();
            myKeyWordAdds2.Hide();
            // Must run before any save; the key uses the current account's AccountID as a string.
            aDbkey = new DBKey { Type = DBType.AccountID, Key = BAccount.CurrentAccount.AccountID.ToString() };
        }

        /// <summary>
        /// 查找新计划
        /// </summary>
        /// <param name="model">MyKeyWordModel对象</param>
        /// <returns></returns>
        public bool FindNewPlan(MyKeyWordModel model)
        {
            // Matches lines with a plan name and a null or empty group name. Example: ("P1", "")
            // matches, while ("P1", "G1") and ("", "") do not.
            if (model.PlanName != "")
            {
                if (model.GroupName == null || model.GroupName == "")
                {
                    //计划界面添加计划 or 关键词界面添加计划
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查找新组
        /// </summary>
        /// <param name="model">MyKeyWordModel对象</param>
        /// <returns></returns>
        public bool FindNewGroup(MyKeyWordModel model)
        {
            // Any non-empty group name matches, whatever the plan name is.
            if (model.GroupName != null && model.GroupName != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取时段默认时间设置（全天）
        /// </summary>
        /// <returns></returns>
        public List<MPlan.MSchedule> GetScheduleType()
        {
            // Builds seven entries, WeekDay 1 to 7, each covering hours 0 to 24, which is a
            // whole-week, all-day schedule.
            List<MPlan.MSchedule> Schedule = new List<MPlan.MSchedule>();
            for (int i = 1; i <= 7; i++)
            {
                MPlan.MSchedule schedule = null;
                schedule = new MPlan.MSchedule();
                schedule.WeekDay = i;
                schedule.StartHour = 0;
                schedule.EndHour = 24;
                Schedule.Add(schedule);
            }
            return Schedule;
        }

        #region 启用下一页
        public void NextEventHandle(object sender, NextEventArgs args)
        {
            // The first page decides when Next is usable; this handler only copies that flag to
            // the button.
            button_next.Enabled = args.NextEnable;
        }
        #endregion
    }
}
