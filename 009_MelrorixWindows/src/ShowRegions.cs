/*
 * Lets the user choose target region codes, either by ticking a three-level tree of area, province
 * and city nodes or by taking the current account's own regions. The constructors pick the mode
 * and starting radio button. Load builds the tree from RegionService and pre-checks it from
 * Values, or, when modifying, from the regions shared by every plan in PlansToUpdateList. OK
 * either stores the checked codes in Values or applies an add/remove difference to each plan's
 * Regions, and FormClosed turns isSuccess into the DialogResult. Callers must set Values or
 * PlansToUpdateList before showing the form, because Load reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.Bll;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    public partial class ShowRegions : MyDialogForm
    {
        /// <summary>
        /// Set to true only when OK is pressed with the account radio checked, and never reset to
        /// false.
        /// </summary>
        public bool UseAccountArea;
        /// <summary>
        /// Account key passed to BAccount.GetAccountByAccountId; every constructor builds it from
        /// BUser.CurrentUser.AccountID.
        /// </summary>
        DBKey aDbkey;      
        private string accountArea = "该账户推广地区为：";
        public ShowRegions()
        {
            InitializeComponent();

            //多语言
            LanguageUpdate();           
            // Collapsing the account radio's panel and hiding radio_plan while it is checked
            // leaves only the tree visible, so OK always takes the plan branch.
            panel_Radio_Account.Height = 0;
            panel1.Visible = false;             
            radio_plan.Visible = false;
            panel_List_Plan.Height = 380;
            radio_plan.Checked = true;
            // Set after LanguageUpdate, so this title replaces the localized header.
            HeaderText = "账户投放地区";
            this.Text = "账户投放地区";          
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Checking a radio here raises radio_CheckedChanged, which unchecks the other radio and
        /// shows or hides the tree. isModify stays false, so OK writes the selection straight into
        /// Values.
        /// </summary>
        public ShowRegions(bool IsUsePlan)
        {
            InitializeComponent();
            //多语言
            LanguageUpdate();
            if(IsUsePlan)
            {
                radio_plan.Checked = true;
            }
            else
            {
                radio_Account.Checked = true; 
            }
            panel1.Visible = false;
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// plancount is stored only when it equals 1 and otherwise stays 0. PlansToUpdateList
        /// starts empty, and the caller fills it before Load runs.
        /// </summary>
        public ShowRegions(int plancount, bool IsAllAccountRegions, bool IsModify)
        {
            InitializeComponent();
            LanguageUpdate();
            if (IsAllAccountRegions)
            {
                radio_Account.Checked = true;
            }
            else
            {
                radio_plan.Checked = true;
            }
            if (plancount == 1)
            {
                this.plancount = plancount;
                panel1.Visible = false;
            }
            isModify = IsModify;
            PlansToUpdateList = new List<MPlan>();
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        private void LanguageUpdate()
        {
            HeaderText = AppLanguage.ShowRegions;
            button_ok.Text = AppLanguage.Btn_Ok;
            button_cancel.Text = AppLanguage.System_Button_Close;            
        }

        /// <summary>
        /// A null array leaves Values unchanged.
        /// </summary>
        private void SetValues(Panel panel,int[] array)
        {
            if (array == null)        //初始化时，传过来的值为空，不获取选择的值
                return;
            Values = array;
        }

        /// <summary>
        /// Only button_ok_Click sets this, and ShowRegions_FormClosed reads it to choose OK or
        /// Cancel.
        /// </summary>
        bool isSuccess;
        /// <summary>
        /// Input and output: the codes to pre-check on Load when not modifying, and the selection
        /// or account regions written on OK.
        /// </summary>
        public int[] Values { get; set; }
        /// <summary>
        /// Regions shared by all plans being modified, computed in Load. IsLegal and
        /// SetPlanListRegions use it as the baseline.
        /// </summary>
        int[] commonValues { get; set; }
        public bool IsAccountRegions { get; set; }
        private void button_ok_Click(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
                return;
            label_Warning.Text = "";
            if (radio_plan.Checked)
            {
                List<int> regs = getAllCheckedReg();
                // An empty selection is accepted only when modifying without replace-all and
                // IsLegal says every plan keeps at least one region outside the shared set.
                if (regs.Count == 0)
                {
                    if (isModify && IsLegal() && !ck_ReplaceAll.Checked)
                    {
                        label_Warning.Text = "";
                    }
                    else
                    {
                        label_Warning.Text = "请至少选择一个地区";
                        return;
                    }
                }
                regs.Sort();
                // Values is overwritten only when creating or replacing. A partial modify leaves
                // Values alone and edits the plans in place.
                if ((isModify && ck_ReplaceAll.Checked) || !isModify)
                {
                    Values = regs.ToArray();
                }
                if (isModify && !ck_ReplaceAll.Checked)
                {
                    SetPlanListRegions();
                }
            }
            if (radio_Account.Checked)
            {
                // If the lookup returns null, Values keeps whatever it held before.
                var model = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                if (model != null)
                    Values = model.Regions;

                UseAccountArea = true;
            }
            isSuccess = true;
            IsAccountRegions = radio_Account.Checked;
            MyTools.FormClose(this);
        }
        //检测是否合法
        private bool IsLegal()
        {
            // Returns false when some plan's regions all lie inside commonValues. With common
            // {10,20}, a plan {10,20,30} keeps 30, but a plan {10,20} would be left with nothing
            // once the shared regions are removed.
            if (PlansToUpdateList == null || PlansToUpdateList.Count == 0)
                return true;
            foreach (var item in PlansToUpdateList)
            {
                int[] ints = item.Regions.Except(commonValues).ToArray();
                if (ints.Count() == 0)
                {
                    return false;
                }
            }
            return true;
        }
        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        /// <summary>
        /// The replace-all option is hidden when there is no plan list or exactly one plan. In
        /// modify mode commonValues must be computed before LoadRegions so the tree shows the
        /// shared regions.
        /// </summary>
        private void ShowRegions_Load(object sender, EventArgs e)
        {
            //解决添加编辑计划窗体的问题
            if (PlansToUpdateList == null || (PlansToUpdateList.Count == 1 && plancount == 1)) 
            {
                panel1.Visible = false;
            }
            if (isModify)
            {
                commonValues = GetCommonValue();
                LoadRegions(commonValues);
            }
            else
            {
                LoadRegions(Values);
            }
        }

        /// <summary>
        /// Nodes are added without clearing the tree, so calling this again duplicates them. The
        /// first pass builds the nodes and the second checks them.
        /// </summary>
        public void LoadRegions(int[] Values)
        {
            #region  卫星数据
            // The tags 1 to 8 are the ParentID values used below to find each area's provinces.
            treeView_region.Nodes.Add("华北地区（" + string.Join("，", RegionService.huabei) + "）").Tag = 1;
            treeView_region.Nodes.Add("东北地区（" + string.Join("，", RegionService.dongbei) + "）").Tag = 2;
            treeView_region.Nodes.Add("华东地区（" + string.Join("，", RegionService.huadong) + "）").Tag = 3;
            treeView_region.Nodes.Add("华中地区（" + string.Join("，", RegionService.huazhong) + "）").Tag = 4;
            treeView_region.Nodes.Add("华南地区（" + string.Join("，", RegionService.huanan) + "）").Tag = 5;
            treeView_region.Nodes.Add("西南地区（" + string.Join("，", RegionService.xinan) + "）").Tag = 6;
            treeView_region.Nodes.Add("西北地区（" + string.Join("，", RegionService.xibei) + "）").Tag = 7;
            treeView_region.Nodes.Add("港澳台及其他地区（" + string.Join("，", RegionService.qita) + "）").Tag = 8;

            foreach (TreeNode node in treeView_region.Nodes)
            {
                int pareRegionValue = Convert.ToInt32(node.Tag);
                List<ModelRegion> regions = RegionService.Regions.ModelRegions.FindAll(r => r.ParentID == pareRegionValue);

                if (regions != null)
                {

                    foreach (var province in regions)
                    {
                        //省
                        TreeNode node_sheng = node.Nodes.Add(province.Name);
                        node_sheng.Tag = province.Code;

                        //增加过滤  账户是小户或全权  才显示  
                        if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "region_city"))
                        {
                            //市
                            var citys = RegionService.Regions.ModelRegions.FindAll(r => r.ParentID == province.Code);
                            if (citys != null)
                            {
                                foreach (var city in citys)
                                {
                                    TreeNode node_city = node_sheng.Nodes.Add(city.Name);
                                    node_city.Tag = city.Code;
                                    //置为蓝色显示
                                    string citypars = city.Name.EndsWith("市") ? city.Name : city.Name + "市";
                                    if (RegionService.shenghui.Contains(citypars))
                                    {
                                        node_city.NodeFont = new Font(this.Font, FontStyle.Bold);
                                    }
                                }
                            }
                        }

                    }

                }
            }

            // A city is checked when its own code or its province's code is in Values, so a saved
            // province code checks all of that province's cities. Each Checked assignment raises
            // AfterCheck, which re-evaluates checkBox_allreg.
            foreach (TreeNode node in treeView_region.Nodes)
            {
                foreach (TreeNode provinceNode in node.Nodes)
                {
                    if (Values.Contains((int)provinceNode.Tag))
                    {
                        provinceNode.Checked = true;
                        provinceNode.Parent.Checked = true;
                        if (!provinceNode.Parent.IsExpanded)
                        {
                            provinceNode.Parent.Expand();
                        }
                    }

                    foreach (TreeNode cityNode in provinceNode.Nodes)
                    {
                        if (Values.Contains((int)cityNode.Tag) || Values.Contains((int)cityNode.Parent.Tag))
                        {
                            cityNode.Checked = true;
                            cityNode.Parent.Checked = true;
                            if (!cityNode.Parent.IsExpanded)
                            {
                                cityNode.Parent.Expand();
                            }
                            if (!cityNode.Parent.Parent.IsExpanded)
                            {
                                cityNode.Parent.Parent.Expand();
                            }
                        }
                    }
                }
            }
            #endregion

            // Checking area nodes above can tick the checkbox through AfterCheck; only the
            // all-regions code may leave it ticked.
            checkBox_allreg.Checked = false;

            // When Values holds the all-regions code, every node at all three levels is ticked.
            if (Values.Contains(RegionService.ALL_REG))
            {
                checkBox_allreg.Checked = true;
                changeTreeNodeState(checkBox_allreg.Checked);
            }

        }

        /// <summary>
        /// The tooltip created on hover is disposed here, and isSuccess becomes the dialog result.
        /// </summary>
        private void ShowRegions_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (helpToolTip != null)
            {
                helpToolTip.Dispose();
                helpToolTip = null;
            }
            if (isSuccess)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Both radios share this handler, and it acts only on the one becoming checked.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            if (radio.Checked)
            {
                if (radio.Name == radio_Account.Name)
                {
                    this.radio_plan.Checked = false;
                    panel_List_Plan.Hide();
                }
                else if (radio.Name == radio_plan.Name)
                {
                    this.radio_Account.Checked = false;
                    panel_List_Plan.Show();
                }
            }
        }

        /// <summary>
        /// Wired to AfterCheck, so it also runs for programmatic checks. It ticks checkBox_allreg
        /// only when every top-level area node is checked. Setting Checked here does not cascade,
        /// because the cascade handler is wired to Click rather than CheckedChanged.
        /// </summary>
        private void treeView_region_MouseClick(object sender, TreeViewEventArgs e)
        {
            //当全部独立节点都被选中时，将“所有地区”设置为选中状态
            bool allAreasChecked = true;
            foreach (TreeNode node in treeView_region.Nodes)
            {
                if (!node.Checked)
                {
                    allAreasChecked = false;
                    break;
                }
            }
            checkBox_allreg.Checked = allAreasChecked;
        }

        //active地区 下的子选项全部变更状态
        private void checkBox_allreg_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on the checkbox's Click event, so only a user click pushes the state down to
            // the tree.
            changeTreeNodeState(checkBox_allreg.Checked);
        }

        /// <summary>
        /// Every assignment raises AfterCheck, so the all-areas scan reruns once per node.
        /// </summary>
        private void changeTreeNodeState(bool state)
        {
            foreach (TreeNode node in treeView_region.Nodes)
            {
                node.Checked = state;
                //修改树行控件  地域的选择状态   
                if (node.Nodes != null)
                {
                    foreach (TreeNode secondNode in node.Nodes)
                    {
                        secondNode.Checked = state;
                        if (secondNode.Nodes != null)
                        {
                            foreach (TreeNode thirdNode in secondNode.Nodes)
                            {
                                thirdNode.Checked = state;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// When all-regions is ticked, the result is only that checkbox's Tag. Otherwise it returns
        /// leaf codes: a province's own code if it has no cities, or else only its checked cities.
        /// A province whose city A alone is checked yields just A's code.
        /// </summary>
        private List<int> getAllCheckedReg()
        {
            List<int> Ids = new List<int>();

            if (checkBox_allreg.Checked)
            {
                Ids.Add((int)checkBox_allreg.Tag);
                return Ids;
            }

            foreach (TreeNode node in treeView_region.Nodes)
            {
                foreach (TreeNode provinceNode in node.Nodes)
                {
                    if (provinceNode.Nodes == null || provinceNode.Nodes.Count == 0)
                    {
                        if (provinceNode.Checked)
                        {
                            Ids.Add((int)provinceNode.Tag);
                        }
                    }
                    else
                    {
                        foreach (TreeNode cityNode in provinceNode.Nodes)
                        {
                            if (cityNode.Checked)
                            {
                                Ids.Add((int)cityNode.Tag);
                            }
                        }
                    }
                }

            }
            return Ids;
        }

        /// <summary>
        /// Set only by the three-argument constructor, and only when it is 1. Load uses it to
        /// decide whether to hide the replace-all panel.
        /// </summary>
        int plancount;
        /// <summary>
        /// Chooses between writing Values directly and applying a difference to each plan in
        /// PlansToUpdateList.
        /// </summary>
        public bool isModify;
        public List<MPlan> PlansToUpdateList { get; set; }


        /// <summary>
        /// Intersects the plans' region arrays in list order, so {1,2,3}, {2,3,4} and {3,5} give
        /// {2,3} and then {3}. Returns null for an empty list.
        /// </summary>
        public int[] GetCommonValue()
        {
            if (PlansToUpdateList == null || PlansToUpdateList.Count == 0)
                return null;
            int[] ints = PlansToUpdateList[0].Regions;
            for (int i = 1; i < PlansToUpdateList.Count; i++)
            {
                ints = ints.Intersect(PlansToUpdateList[i].Regions).ToArray();
            }
            return ints;
        }

        /// <summary>
        /// With common {2,3} and a new selection {3,7}, intersect is {3}, add is {7} and delete is
        /// {2}. A plan with {1,2,3} becomes {1,2,3,7} minus {2}, which is {1,3,7}, so regions
        /// outside the shared set are kept.
        /// </summary>
        public void SetPlanListRegions()
        {
            List<int> regs = getAllCheckedReg();
            int[] newValues = regs.ToArray();
            IEnumerable<int> intersect = commonValues.Intersect(newValues);
            IEnumerable<int> addValue = newValues.Except(intersect);
            IEnumerable<int> deleteValue = commonValues.Except(intersect);

            foreach (var model in PlansToUpdateList)
            {
                IEnumerable<int> temp = model.Regions.Union(addValue);
                model.Regions = temp.Except(deleteValue).ToArray();
            }
        }

        /// <summary>
        /// Created on the first hover over label_Help and disposed in ShowRegions_FormClosed.
        /// </summary>
        private ToolTip helpToolTip;

        private void label_Help_MouseHover(object sender, EventArgs e)
        {
            // Returning early keeps a single ToolTip instance for the form's lifetime.
            if (helpToolTip != null)
                return;
            // Delays are in milliseconds: the tip stays up for 10 seconds and appears after 300
            // ms.
            ToolTip t = helpToolTip = new ToolTip()
            {
                AutoPopDelay = 10 * 1000,
                InitialDelay = 300,
                ReshowDelay = 300,
                ShowAlways = true
            };

            t.SetToolTip(this.label_Help, "图中为选中计划共同投放的地区，修改将不会影响其他部分。" + Environment.NewLine + "如果需要覆盖所有推广地区，请选择“全部替换原有数据”");
        }
    }
}
