/*
 * Second step of an extra-idea import: the constructor receives the already-checked lists and
 * renders three grids, one for plans and groups to be created, one for accepted extra-ideas and
 * one for rejected ones, writing each count into its caption template. Clicking a caption swaps
 * which of the lower two sections is expanded. "Complete" runs one save inside a progress dialog.
 * It creates the new plans first, then the new groups, then inserts the extra-ideas, and
 * afterwards refreshes the account tree. Plans must come first because SavePlans writes plan uuids
 * into the group rows and extra-ideas, and SaveGroups matches on those uuids.
 */
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using RENNOTIA.API.Melrorix;
using System.Collections;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 附加创意导入第二页
    /// </summary>
    public partial class MyExtraideaAdds2 : MyDialogForm
    {
        //主数据库连接
        private DBKey aDbkey;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently built page; resetParams is
        /// internal so callers can reuse that page with new data.
        /// </summary>
        public static MyExtraideaAdds2 instance { get; set; }

        // 计划名称
        private String label_Plan;

        // 创意
        private String label_KeyWord;

        // 无法识别的创意
        private String label_Error;

        /// <summary>
        /// reg replaces the first "0" in a caption template and reg2 replaces the first "-1".
        /// Because Replace is called with count 1, only the placeholder changes: "新建附加创意：0个" with
        /// 12 rows becomes "新建附加创意：12个".
        /// </summary>
        private Regex reg = new Regex("0");

        private Regex reg2 = new Regex("-1");

        /// <summary>
        /// Holds the CpcPlanName of every plan already in the account. saveExtraideas clears and
        /// refills it, and SavePlans then skips any name found here so an existing plan is not
        /// created a second time.
        /// </summary>
        private HashSet<string> planNames = new HashSet<string>();

        /// <summary>
        /// 待验证的附加创意列表
        /// </summary>
        private List<MExtraidea> extraideaAddList;

        /// <summary>
        /// 识别出来且验证通过的附加创意数据
        /// </summary>
        private List<MyExtraideaModel> _success_List;

        /// <summary>
        /// 识别出来但验证未通过的附加创意数据
        /// </summary>
        private List<MyExtraideaModel> _error_List;

        /// <summary>
        /// 新建组数据
        /// </summary>
        private List<MyExtraideaModel> _newGroup_List;

        /// <summary>
        /// When true, the extra-ideas already in every target group are removed by removeAll before
        /// the new ones are inserted.
        /// </summary>
        private Boolean replaceAll;

        /// <summary>
        /// This is the caller's own set, not a copy. SaveGroups adds each new group uuid to it, and
        /// after the insert every uuid in it is passed to DataValidation.
        /// </summary>
        private HashSet<string> affectedGroupUuidSet; // 影响到的组uuid集合

        /// <summary>
        /// 错误信息页面是否打开
        /// </summary>
        private bool errorOpen;

        // 追加的计划
        List<string> newPlanList;

        /// <summary>
        /// The three caption texts are captured right after InitializeComponent, while they still
        /// hold the designer placeholders; every later count substitution starts again from these
        /// templates. aDbkey is built from BAccount.CurrentAccount, so an account must be selected
        /// before this page is created.
        /// </summary>
        public MyExtraideaAdds2(List<MExtraidea> extraideaAddList, List<MyExtraideaModel> _success_List, 
            List<MyExtraideaModel> _error_List, List<MyExtraideaModel> _newGroup_List, HashSet<string> affectedGroupUuidSet, Boolean replaceAll)
        {
            InitializeComponent();
            // With auto-generation off, only the designer columns are shown, each bound through
            // its DataPropertyName.
            this.myDGV_Plan_New.AutoGenerateColumns = false;
            this.myDGV_Extraidea_New.AutoGenerateColumns = false;
            this.myDGV_Extraidea_Error.AutoGenerateColumns = false;
            label_Plan = label_Plan_New.Text;
            label_KeyWord = label_KeyWord_New.Text;
            label_Error = label_KeyWordError.Text;
            this.extraideaAddList = extraideaAddList;
            this._success_List = _success_List;
            this._error_List = _error_List;
            this._newGroup_List = _newGroup_List;
            this.affectedGroupUuidSet = affectedGroupUuidSet;
            this.replaceAll = replaceAll;
            aDbkey = new DBKey() { Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString() };

            instance = this;
        }

        /// <summary>
        /// 绑定附加创意成功的列表,并修改界面的显示
        /// </summary>
        private void setSuccessList()
        {
            // The list is bound directly. When it is null or empty, the caption reverts to its
            // template, which shows 0.
            this.myDGV_Extraidea_New.DataSource = _success_List;
            this.myDGV_Extraidea_New.Refresh();
            if (_success_List != null && _success_List.Count > 0)
            {
                label_KeyWord_New.Text = reg.Replace(label_KeyWord, _success_List.Count.ToString(), 1);
            }
            else
            {
                label_KeyWord_New.Text = label_KeyWord;
            }
        }

        /// <summary>
        /// 设置错误附加创意信息
        /// </summary>
        private void setErrorList()
        {
            // Same pattern as setSuccessList, applied to the rejected rows and the error caption.
            this.myDGV_Extraidea_Error.DataSource = _error_List;
            this.myDGV_Extraidea_Error.Refresh();
            if (_error_List != null && _error_List.Count > 0)
            {
                label_KeyWordError.Text = reg.Replace(label_Error, _error_List.Count.ToString(), 1);
            }
            else
            {
                label_KeyWordError.Text = label_Error;
            }
        }

        /// <summary>
        /// 设置新建组列表
        /// </summary>
        private void setNewGroupList()
        {
            this.myDGV_Plan_New.DataSource = _newGroup_List;
            this.myDGV_Plan_New.Refresh();
            if (_newGroup_List != null && _newGroup_List.Count > 0)
            {
                // At height 110 the plan grid (top at y 29, height 76) is visible; at 10 only a
                // thin strip remains, so the grid is effectively hidden when nothing is new.
                this.panelPlan.Height = 110;
                // Plans are counted as distinct names among rows without a PlanUuid, while groups
                // count every row. For example, rows (A, no uuid), (A, no uuid), (B, has uuid)
                // give 1 plan and 3 groups, shown as "新建推广计划：1个；新建推广组：3个". This list is also what
                // SavePlans creates later.
                newPlanList = _newGroup_List.Where(x => string.IsNullOrEmpty(x.PlanUuid)).Select(x => x.PlanName).Distinct().ToList();
                Int32 planCount = newPlanList.Count();
                Int32 groupCount = _newGroup_List.Count;
                // reg must run on the template before reg2 runs on the result; each one targets
                // its own placeholder.
                label_Plan_New.Text = reg.Replace(label_Plan, planCount.ToString(), 1);
                label_Plan_New.Text = reg2.Replace(label_Plan_New.Text, groupCount.ToString(), 1);
            }
            else
            {
                label_Plan_New.Text = label_Plan;
                this.panelPlan.Height = 10;
            }
        }

        /// <summary>
        /// Shared by all three grids. The rectangle is drawn at width-1 and height-1 so its right
        /// and bottom edges fall inside the control.
        /// </summary>
        private void myDataGirdView1_Paint(object sender, PaintEventArgs e)
        {
            MyDataGirdView mydgv = sender as MyDataGirdView;
            using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(161, 190, 206)))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, mydgv.Width - 1, mydgv.Height - 1);
            }
        }

        /// <summary>
        /// All four caption and icon labels route here, so a click on any of them toggles the
        /// layout.
        /// </summary>
        private void label_Click(object sender, EventArgs e)
        {
            SetContent();
        }

        /// <summary>
        /// Re-binds every grid and recomputes the section heights. Each call flips errorOpen, so
        /// repeated calls alternate between the two layouts.
        /// </summary>
        private void SetContent()
        {
            this.setNewGroupList();
            // This is the space left after reserving 200 pixels and the plan panel's current
            // height. With the plan panel at 110, the expanded section gets this.Height - 310.
            int otherHeight = this.Height - 200 - panelPlan.Height;
            // errorOpen is tested before it is flipped. The first call from Load therefore takes
            // the else branch, which expands the accepted list and collapses the error list to a
            // 30-pixel header.
            if (errorOpen)
            {
                // The expanded section's label shows fuhao_jian and the collapsed one shows
                // fuhao_jia. In each branch the second pair of height assignments is the one that
                // takes effect.
                label5.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jian;
                this.panelKeyWord.Height = 30;
                this.panelError.Height = otherHeight;

                label2.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jia;
                this.panelKeyWord.Height = 30;
                this.panelError.Height = otherHeight;
            }
            else
            {
                label5.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jia;
                this.panelKeyWord.Height = this.Height - 90;
                this.panelError.Height = 30;

                label2.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jian;
                this.panelKeyWord.Height = otherHeight;
                this.panelError.Height = 30;
            }

            errorOpen = !errorOpen;

            //初始化附加创意信息表
            this.setSuccessList();
            this.setErrorList();
        }

        /// <summary>
        /// Sets the initial layout and also fills newPlanList, which SavePlans depends on.
        /// </summary>
        private void MyExtraideaAdds2_Load(object sender, EventArgs e)
        {
            SetContent();
        }

        /// <summary>
        /// 保存新建的组
        /// </summary>
        /// <returns></returns>
        private List<string> SaveGroups()
        {
            // Each row of _newGroup_List becomes one new group with a fresh uuid, zero price, not
            // paused, and local state SG_REDO. The rows' PlanUuid values must already have been
            // filled in by SavePlans. If there are no rows, the method returns an empty list
            // without inserting anything.
            List<MGroup> lst_group = new List<MGroup>();
            List<string> addGroupuuid = new List<string>();
            if (_newGroup_List == null || _newGroup_List.Count == 0)
            {
                return addGroupuuid;
            }
            foreach (MyExtraideaModel group in _newGroup_List)
            {
                MGroup group2 = new MGroup();
                group2.Groupuuid = BGroup.NewUUID(aDbkey);
                group2.CpcPlanId = group.PlanID;// 创意模型中的计划ID
                group2.Planuuid = group.PlanUuid;
                affectedGroupUuidSet.Add(group2.Groupuuid);
                group2.GroupName = group.GroupName;
                group2.MaxPrice = 0;
                group2.Pause = false;
                group2.Status = MelrorixEnum.StatusAll.审核中长时间无修改;
                group2.LocalState = MelrorixEnum.ErrorCode.SG_REDO;
                group2.Tag = MelrorixEnum.OnlineType.创建;
                group2.CreateTime = group2.UpdateTime = DateTime.Now;
                lst_group.Add(group2);
                if (!addGroupuuid.Contains(group2.Groupuuid))
                {
                    addGroupuuid.Add(group2.Groupuuid);
                }

                // Only extra-ideas that still lack a group uuid and match both the plan uuid and
                // the group name are attached. Their GroupId is reset to 0 because the group
                // exists only locally.
                foreach (MExtraidea item in extraideaAddList)
                {
                    if (item.Planuuid == group.PlanUuid
                        && item.GroupName == group.GroupName
                        && string.IsNullOrEmpty(item.Groupuuid))
                    {
                        item.Groupuuid = group2.Groupuuid;
                        item.GroupId = 0;
                    }
                }
            }
            BGroup.Insert(aDbkey, lst_group);
            return addGroupuuid;
        }

        /// <summary>
        /// 保存新建的计划
        /// </summary>
        /// <returns></returns>
        private List<string> SavePlans()
        {
            // Returns an empty list when newPlanList is null or empty. The account lookup supplies
            // the uuid and regions that each new plan copies.
            List<string> addPlanuuid = new List<string>();
            if (newPlanList == null || newPlanList.Count == 0)
            {
                return addPlanuuid;
            }
            List<MPlan> lst_Plan = new List<MPlan>();
            MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            foreach (string planName in newPlanList)
            {
                if (!planNames.Contains(planName))
                {
                    MPlan plan = new MPlan();
                    plan.AccountID = BUser.CurrentUser.AccountID;
                    plan.Accountuuid = account.Accountuuid;
                    plan.Planuuid = BPlan.NewUUID(aDbkey);
                    plan.CpcPlanId = 0;
                    plan.CpcPlanName = planName;
                    plan.Budget = 0;
                    plan.JoinUnion = true;
                    plan.UntionPrice = 0;
                    plan.Tag = MelrorixEnum.OnlineType.创建;
                    plan.Status = MelrorixEnum.StatusAll.审核中;
                    plan.CreateTime = plan.UpdateTime = DateTime.Now;
                    plan.LocalState = MelrorixEnum.ErrorCode.SG_SUCCESS;
                    plan.IsAccountRegions = Convert.ToInt16(true);
                    plan.Regions = account.Regions;
                    plan.Schedule = new List<MPlan.MSchedule>();
                    lst_Plan.Add(plan);
                    if (!addPlanuuid.Contains(plan.Planuuid))
                    {
                        addPlanuuid.Add(plan.Planuuid);
                    }
                    // Every extra-idea and every pending group row carrying this plan name
                    // receives the new plan uuid. For extra-ideas this applies only when their
                    // Planuuid is still empty. This step is what lets SaveGroups match them
                    // afterwards.
                    foreach (MExtraidea item in extraideaAddList)
                    {
                        if (item.PlanName == planName
                            && string.IsNullOrEmpty(item.Planuuid))
                        {
                            item.Planuuid = plan.Planuuid;
                            item.CpcPlanId = 0;
                        }
                    }
                    foreach (MyExtraideaModel item in _newGroup_List)
                    {
                        if (item.PlanName == planName)
                        {
                            item.PlanUuid = plan.Planuuid;
                            item.PlanID = 0;
                        }
                    }
                }
            }
            BPlan.Insert(aDbkey, lst_Plan);
            return addPlanuuid;
        }

        /// <summary>
        /// 保存附加创意
        /// </summary>
        private void saveExtraideas()
        {
            // These locals are captured by both lambdas. paramFunc reassigns them and callback
            // reads them, so the tree refresh sees the uuids that were actually created.
            List<string> addgroupuuid = new List<string>();
            List<string> addplanuuid = new List<string>();

            planNames.Clear();
            try
            {
                // The full save sequence runs inside this delegate, which is handed to
                // ShowStateProgress. The steps are: load existing plan names, create plans, create
                // groups, convert, optionally remove old extra-ideas, assign uuids and copy
                // images, insert, and validate the affected groups.
                ShowStateProgress.CallBackEvent paramFunc = () =>
                {
                    if (aDbkey != null && BAccount.CurrentAccount != null)
                    {
                        List<MPlan> M = BPlan.GetPlanByAccountID(aDbkey, BAccount.CurrentAccount.AccountID);
                        foreach (var m in M)
                        {
                            planNames.Add(m.CpcPlanName);
                        }
                    }
                    addplanuuid = SavePlans();
                    addgroupuuid = SaveGroups();
                    //转换属性
                    MyModelConvert.ConvertExtraidea(extraideaAddList);
                    if (replaceAll)
                    {
                        //全部替换
                        removeAll(extraideaAddList.Select(ei => ei.Groupuuid).ToArray());//删除已经存在的附加创意
                    }
                    extraideaAddList.ForEach(ei =>
                    {
                        // An existing uuid is kept. The image is copied to the local path
                        // "<uuid>_<original file name>", with the mobile flag set when DeviceType
                        // is 移动. Each extra-idea must have at least one entry in PicList.
                        if (string.IsNullOrEmpty(ei.Extraideauuid))
                        {
                            ei.Extraideauuid = BExtraidea.NewUUID(aDbkey);
                        }
                        // 预处理图片
                        ei.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(ei.PicList[0].Pic, BAccount.GetLocalPath(ei.Extraideauuid.ToString() + "_" + Path.GetFileName(ei.PicList[0].Pic)), ei.DeviceType == (int)MelrorixEnum.DeviceType.移动);
                    });
                    //保存
                    BExtraidea.Insert(aDbkey, extraideaAddList);
                    // 影响到的组触发数据验证
                    BExtraidea.DataValidation(aDbkey, affectedGroupUuidSet.ToArray(), MelrorixEnum.DeviceType.电脑, MelrorixEnum.DeviceType.移动);
                };
                // Runs after the save. It rebuilds plan nodes for the whole account, updates nodes
                // for the new groups, and appends nodes for the new plans.
                ShowStateProgress.CallBackEvent callback = () =>
                {
                    MAccount M = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesPlanUpdateAll(aDbkey, M.Accountuuid);
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, M.Accountuuid, addgroupuuid);
                    MyApplication.C_Account.NodesGroupAppend(aDbkey, M.Accountuuid, addplanuuid);
                    MyApplication.C_Account.SelectNode();
                    MyApplication.C_Account.ExpendLeftPlan();
                    MyApplication.Loading();
                };
                //显示保存提示
                ShowStateProgress stateProgressBar = new ShowStateProgress("附加创意保存中...", paramFunc, callback);
                // The progress dialog is modal with this.Parent as owner. Once it returns, this
                // page and any open MyExtraideasChecking form are closed.
                stateProgressBar.ShowDialog(this.Parent);
                MyTools.FormClose(this);
                MyTools.FormClose(Application.OpenForms.OfType<MyExtraideasChecking>().FirstOrDefault());
            }
            catch (Exception ex)
            {
                MessageBox.Show("附加创意保存失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 删除指定组下已有的附加创意
        /// </summary>
        /// <param name="groupuuids">组uuid</param>
        private void removeAll(string[] groupuuids)
        {
            // groupuuids is taken from extraideaAddList after the new groups were assigned, so it
            // can repeat the same uuid.
            IList<MExtraidea> lst_ei = BExtraidea.GetExtraideaByGroupuuids(aDbkey, groupuuids);

            //本地新建的直接删除
            IList<MExtraidea> originalList = lst_ei.Where(ei => ei.Tag == MelrorixEnum.OnlineType.创建 || (int)ei.Tag == -1).ToList();
            BExtraidea.DeleteById(aDbkey, originalList.Select(ei => ei.Extraideauuid).ToArray());

            //创意有搜狗Id
            List<MExtraidea> addIdsList = lst_ei.Where(qr => qr.Tag == MelrorixEnum.OnlineType.修改 || qr.Tag == MelrorixEnum.OnlineType.原始).ToList();
            addIdsList.ForEach(qr => qr.Tag = MelrorixEnum.OnlineType.删除);

            BExtraidea.Update(aDbkey, addIdsList);
        }

        /// <summary>
        /// Closes this page and the checking form; FirstOrDefault yields null when no checking form
        /// is open.
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
            MyTools.FormClose(Application.OpenForms.OfType<MyExtraideasChecking>().FirstOrDefault());
        }

        private void button_complete_Click(object sender, EventArgs e)
        {
            this.saveExtraideas();
        }

        private void button_previous_Click(object sender, EventArgs e)
        {
            // The first page is the tab's file choice (MyExtraideasChecking only checks the file, and closes once this
            // page returns): this page closes, so the user is back where the import began. Hidden, it stayed modal under
            // Mono with the finished checking page shown over the disabled main window.
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Swaps in a new set of inputs and re-runs SetContent. Because that call flips errorOpen,
        /// the expanded section toggles relative to its current state.
        /// </summary>
        internal void resetParams(List<MExtraidea> extraideaAddList, List<MyExtraideaModel> successList,
            List<MyExtraideaModel> errorList, List<MyExtraideaModel> newGroupList, HashSet<string> affectedGroupUuidSet, Boolean replaceAll)
        {
            this.extraideaAddList = extraideaAddList;
            this._success_List = successList;
            this._error_List = errorList;
            this._newGroup_List = newGroupList;
            this.affectedGroupUuidSet = affectedGroupUuidSet;
            this.replaceAll = replaceAll;
            SetContent();
        }
    }
}
