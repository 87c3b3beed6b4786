/*
 * Second step of adding a PC crown list: the user picks a row and column count, fills a grid of
 * text and URL boxes, watches an HTML preview, then saves one crown list per selected group. Every
 * edit, clear, or row/column change rebuilds the preview through SetCrownListViewHtml, which reads
 * the grid's text boxes by name. SaveCrownList reads the grid into
 * MyApplication.C_PCCrownList.CrownList, validates it, and on success runs a progress dialog whose
 * two local functions share the needupdateGrpuuids list. The form hides the first-step
 * MyPcCrownListAdds.Instance while open, shows it again for "previous", and closes it when this
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;

using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;


using Melrorix.Language;
using Melrorix.Present;
using RENNOTIA.Log;

namespace Melrorix.Windows.MyControl.CrownList
{
    /// <summary>
    /// PC皇冠列表投放2
    /// </summary>
    public partial class MyPcCrownListAdds2 : MyDialogForm
    {
        /// <summary>
        /// 当前实例
        /// </summary>
        public static MyPcCrownListAdds2 Instance { get; set; }

        /// <summary>
        /// Built in Load from the current user's account ID; every BAccount, BGroup and BCrownList
        /// call here uses it.
        /// </summary>
        private DBKey aDbKey;
        /// <summary>
        /// Account loaded in Load; its domains are passed to the pre-validation in SaveCrownList.
        /// </summary>
        private MAccount aAccount;


        /// <summary>
        /// 用户选择的节点
        /// </summary>
        private TreeViewModel selectModel;

        /// <summary>
        /// Target node from step one; its Groupuuids map each plan uuid to a list of group uuids,
        /// and each group gets its own copy of the crown list on save.
        /// </summary>
        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value;}
        }


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="model"></param>
        public MyPcCrownListAdds2(TreeViewModel model)
        {
            // The combo boxes must exist before items are added, so InitializeComponent runs
            // first.
            InitializeComponent();
            SelectModel = model;
            // Set here and cleared in FormClosed, so the static property refers to this form only
            // while it is open.
            Instance = this;

            // Row choices are 4 to 6 and column choices 3 to 6; Shown selects the first of each,
            // giving 4 rows and 3 columns.
            cbRow.Items.Add("4");
            cbRow.Items.Add("5");
            cbRow.Items.Add("6");
            cbCol.Items.Add("3");
            cbCol.Items.Add("4");
            cbCol.Items.Add("5");
            cbCol.Items.Add("6");

        }

        /// <summary>
        /// Shows the chosen number of rows in the grid, then redraws the preview so it matches.
        /// </summary>
        private void cbRow_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRow.SelectedItem != null && int.Parse(cbRow.SelectedItem.ToString()) > 0)
            {
                int intRow = int.Parse(cbRow.SelectedItem.ToString());
                tbRowColEdit.ShowRows(intRow);
            }
            SetCrownListViewHtml();
        }

        /// <summary>
        /// Besides showing the chosen columns, rewrites the tip with the minimum URL column count
        /// Math.Max(2, col - 2): 3 or 4 columns give 2, 5 gives 3, 6 gives 4.
        /// </summary>
        private void cbCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbCol.SelectedItem != null && int.Parse(cbCol.SelectedItem.ToString()) > 0)
            {
                int intCol = int.Parse(cbCol.SelectedItem.ToString());
                tbRowColEdit.ShowColumns(intCol);

                lbTip.Text = string.Format("（1）每一行的文字总字节数应在40-60个之间；（2）表格的总列数是{0}，文字可带URL的最少列数是{1}。", intCol, Math.Max(2, intCol - 2));
            }
            SetCrownListViewHtml();
        }

        #region 界面事件
        /// <summary>
        /// With no current user it returns at once, so aDbKey and aAccount stay null.
        /// </summary>
        private void MyCrownListAdds2_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            aDbKey = new DBKey()
            {
                Type = DBType.Account,
                Key = BUser.CurrentUser.AccountID.ToString(),
            };
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);

            // Hides the step-one form so only this step is visible, then draws the initial
            // preview.
            this.BringToFront();

            MyPcCrownListAdds.Instance.Hide();
            SetCrownListViewHtml();
            
        }

        /// <summary>
        /// 重新加载webBrowswer
        /// </summary>
        /// <param name="webBrowswer"></param>
        /// <param name="html"></param>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            // Loads a blank page and writes an empty string to any current document before
            // assigning the new HTML as DocumentText.
            webBrowswer.Navigate("about:blank");
            HtmlDocument doc = webBrowswer.Document;
            if (doc != null)
                doc.Write(string.Empty);
            webBrowswer.DocumentText = html;
            
        }

        /// <summary>
        /// Searches all nested controls of the form, so grid text boxes are found by name; returns
        /// the first match, or null if none.
        /// </summary>
        private Control FindControlByName(string name)
        {
            Control control = this;
            if (control != null)
            {
                Control[] ctls = control.Controls.Find(name, true);
                if (ctls != null && ctls.Length > 0)
                {
                    return ctls[0];
                }
            }
            return null;
        }

        #endregion

        #region 操作方法

        /// <summary>
        /// 生成预览界面
        /// </summary>
        private void SetCrownListViewHtml()
        {
            // The preview template comes from settings; its "ApplicationPath", "{MobileCrownList}"
            // and "{MobileCrownListExtend}" markers are replaced below.
            String html = AppSetting.PCCrownListPreview;
            string tbUrl = AppSetting.PcCrownListRowColumnFormat;

            // Falls back to 5 rows and 4 columns while no combo item is selected, as during Load
            // before Shown sets the selections.
            int row = 5;
            if (cbRow.SelectedItem == null || !int.TryParse(cbRow.SelectedItem.ToString(), out row))
            {
                row = 5;
            }
            int col = 4;
            if (cbCol.SelectedItem == null || !int.TryParse(cbCol.SelectedItem.ToString(), out col))
            {
                col = 4;
            }

            string name = string.Empty;
            string line = string.Empty;
            string extendHtml = string.Empty;
            List<string> linestrs = new List<string>();
            // Visits boxes named tbText{row}{col}; for row 2, column 3 that is "tbText23". Each
            // non-empty box becomes a link, and a row with no text adds no div.
            for (int i = 1; i <= row; i++)
            {
                line = string.Empty;
                for (int j = 1; j <= col; j++)
                {
                    name = string.Format("tbText{0}{1}", i, j);
                    Control ctlText = FindControlByName(name);
                    if (ctlText != null)
                    {
                        MyBaseTextBox tbText1 = ctlText as MyBaseTextBox;
                        if (tbText1 != null && !string.IsNullOrEmpty(tbText1.Text))
                        {
                            // "&" is escaped first so the ampersands of the later "&lt;" and
                            // "&gt;" entities are not escaped again.
                            line += string.Format("\t      <a href=\"javascript:void(0)\">{0}</a>", tbText1.Text.Trim().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
                        }
                    }


                }
                if (!string.IsNullOrEmpty(line))
                {
                    line = string.Format("\t\t\t<div>{0}\t\t\t</div>", line);
                    linestrs.Add(line);
                }
            }
            line = string.Empty;
            // With no text entered anywhere, the preview shows sample cells made from the tbUrl
            // format with each row and column number.
            if (linestrs.Count == 0)
            {
                // The first two rows go into the main list and rows 3 up to the row count into the
                // extended part.
                for (int i = 1; i <= 2; i++)
                {
                    line += string.Format("\t\t\t<div>");
                    for (int j = 1; j <= col; j++)
                    {
                        line += string.Format("\t      <a href=\"javascript:void(0)\">{0}</a>", string.Format(tbUrl, i, j));
                    }
                    line += "\t\t\t</div>";
                }
                for (int i = 3; i <= row; i++)
                {
                    extendHtml += string.Format("\t\t\t<div>");
                    for (int j = 1; j <= col; j++)
                    {
                        extendHtml += string.Format("\t      <a href=\"javascript:void(0)\">{0}</a>", string.Format(tbUrl, i, j));
                    }
                    extendHtml += "\t\t\t</div>";
                }
            }
            else
            {
                // With real input, the first two non-empty rows fill the main list and any further
                // rows the extended part; with one row the extended part stays empty.
                for (int i = 0; i < 2 && i < linestrs.Count; i++)
                {
                    line += linestrs[i];
                }
                if (linestrs.Count >= 3)
                {
                    for (int i = 2; i < linestrs.Count; i++)
                    {
                        extendHtml += linestrs[i];
                    }
                }
            }

            // Substitutes the install directory for the path marker.
            html = html.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            html = html.Replace("{MobileCrownList}", line);
            html = html.Replace("{MobileCrownListExtend}", extendHtml);
            // Turns every backslash in the finished page into a forward slash, including any in
            // the install path or typed text.
            refreshWebBrowser(webBrowser1, html.Replace("\\", "/"));
        
        }

        
        /// <summary>
        /// 保存皇冠列表
        /// </summary>
        private void SaveCrownList()
        {
            
            List<MCrownList> crownLists = new List<MCrownList>();
            bool[] hasendurl = new bool[6];
            // Copies the grid into the shared crown list; hasendurl is replaced by the array the
            // grid returns.
            MyApplication.C_PCCrownList.CrownList = tbRowColEdit.SetCrownList(out hasendurl);
           

            // 判断行数;url数
            MelrorixEnum.ErrorCode error = ModelService.PcCrownListValue.PreValidate(MyApplication.C_PCCrownList.CrownList, aAccount.domains, hasendurl);

            // On a validation error the form stays open and shows the message in the warning
            // panel.
            if (error != MelrorixEnum.ErrorCode.NoError)
            {
                //定位出错误元素定位
                label_Warning.Text = ModelService.ErrorCodeMessage.GetMessage(error);

                if (!string.IsNullOrEmpty(ModelService.PcCrownListValue.ErrPosition))
                {
                    // When a position is reported, the error message is used as a format string
                    // with that position filled in.
                    label_Warning.Text = String.Format(ModelService.ErrorCodeMessage.GetMessage(error), ModelService.PcCrownListValue.ErrPosition);
                }

                if (!string.IsNullOrEmpty(ModelService.PcCrownListValue.ErrorDetail))
                {
                    // Appends the failing detail, if any, after the message.
                    label_Warning.Text += String.Format(" 出错处:{0}。", ModelService.PcCrownListValue.ErrorDetail);
                }

                panel_warning.Show();
                return;
            }

            // 更新皇冠列表
            List<string> needupdateGrpuuids = new List<string>();
            // The dialog is given the two local functions below and shown modally; this form is
            // closed once ShowDialog returns.
            ShowStateProgress saveProgress = new ShowStateProgress("计算机皇冠列表保存中...", MyDataUpdate, MySeepUpdate);
            saveProgress.ShowDialog(this.Parent);
            MyTools.FormClose(this);
            #region 计算机皇冠列表保存
            // Builds the inserted rows: for each plan and each of its groups, clones the validated
            // list and gives it a new extra-idea uuid plus the group's and plan's IDs.
            void MyDataUpdate()
            {
                List<string> extraideauuidsssss = new List<string>();
                
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    List<string> groupuuids = new List<string>();
                    selectModel.Groupuuids.Values.ToList().ForEach((r) => groupuuids.AddRange(r));

                    // Loads every selected group in one call and keys it by group uuid, so the
                    // GroupID and CpcPlanId lookups below need no further queries.
                    Dictionary<string, MGroup> dictMGroup = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary((r) => r.Groupuuid, (r) => r);
                    foreach (var planMgroupuuids in selectModel.Groupuuids)
                    {
                        foreach (var mgroupuuid in planMgroupuuids.Value)
                        {
                            // Each group gets its own clone, so setting its uuid and IDs leaves
                            // the shared template and the other copies unchanged.
                            MCrownList crownList = MyApplication.C_PCCrownList.CrownList.Clone() as RENNOTIA.Model.MCrownList;
                            string extraideauuid = BCrownList.NewUUID(aDbKey);
                            extraideauuidsssss.Add(extraideauuid);
                            crownList.Extraideauuid = extraideauuid;
                            crownList.Groupuuid = mgroupuuid;
                            crownList.Planuuid = planMgroupuuids.Key;
                            crownList.Pause = false;
                            crownList.GroupId = dictMGroup[mgroupuuid].GroupID;
                            crownList.CpcPlanId = dictMGroup[mgroupuuid].CpcPlanId;
                            crownList.IsShadow = false;
                            crownList.Tag = MelrorixEnum.OnlineType.WillOnline;

                            if (crownList.SubchainList != null && crownList.SubchainList.Count > 0)
                            {
                                // Sub-chains take the parent's new uuid so they stay linked to
                                // that copy.
                                crownList.SubchainList.ForEach(r => r.Extraideauuid = extraideauuid);
                            }
                            crownLists.Add(crownList);
                            // Recorded for MySeepUpdate, which refreshes these group nodes
                            // afterwards.
                            needupdateGrpuuids.Add(mgroupuuid);
                        }
                    }
                    // All copies are inserted in a single call, then validated across every
                    // selected group.
                    BCrownList.Insert(aDbKey, crownLists);
                    BCrownList.DataValidation(aDbKey, groupuuids.ToArray());
                }
                if (BCrownList.extraIdeaIndexList != null)
                {
                    // New uuids are put at the front of the shared index list under a lock on that
                    // list.
                    lock (BCrownList.extraIdeaIndexList)
                    {
                        BCrownList.extraIdeaIndexList.InsertRange(0, extraideauuidsssss);
                    }
                    // Invoke needs a window handle, so the grid's record count is refreshed on its
                    // thread only once that handle exists.
                    if (MyApplication.C_PCCrownList.myDGV_PCCrownList.IsHandleCreated)
                    {
                        MyApplication.C_PCCrownList.myDGV_PCCrownList.Invoke(new MyDelegate(() =>
                        {
                            MyApplication.C_PCCrownList.SetDisplayDataCount();
                        }));

                    }
                }
            }

            // Refreshes the account tree for the selected plans and for the groups collected in
            // needupdateGrpuuids, so it relies on MyDataUpdate having filled that list.
            void MySeepUpdate()
            {
                MAccount account = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, account.Accountuuid, selectModel.Planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, account.Accountuuid, needupdateGrpuuids);
                MyApplication.C_Account.ExpendLeftPlan();
                MyApplication.Loading();
            }
            #endregion
        }


          #region 控件事件

        /// <summary>
        /// Goes back to step one by showing that form again; this form is only hidden, so its
        /// entries remain.
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            MyPcCrownListAdds.Instance.Show();
            this.Hide();

        }

        private void btOK_Click(object sender, EventArgs e)
        {
           
            SaveCrownList();

        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Empties every grid box, then redraws the preview, which falls back to the sample cells.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            tbRowColEdit.ClearTextbox();
            SetCrownListViewHtml();
        }

        /// <summary>
        /// Normalizes one edited box in place and updates its hint label, which is found by
        /// swapping "tb" for "lb" in the box name, e.g. "tbText11" to "lbText11"; without that
        /// label nothing is changed.
        /// </summary>
        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // Writing tb.Text moves the caret, so its position is saved here and restored at the
            // end.
            int index = tb.SelectionStart;

            string hintName = tb.Name.Replace("tb", "lb");
            Label lbHint = FindControlByName(hintName) as Label;
            if (lbHint == null)
            {
                return;
            }

            string value = tb.Text;
            if (tb.Name.IndexOf("Text") != -1)
            {
                value = MyConvert.ConvertCHTToCHS(CrownListValidator.changeCrownListChainName(value));
                
                // Length is counted in Encoding.Default bytes, so one character can count for more
                // than one byte against MaxLength.
                byte[] ts = Encoding.Default.GetBytes(value);
                int len = ts.Length;
                if (len > tb.MaxLength)
                {
                    byte[] t;
                    int j = 0;
                    // Drops characters from the end until the byte count fits; e.g. with MaxLength
                    // 40 and 42 bytes whose last character takes 2 bytes, the loop stops at the
                    // last index and Remove cuts that one character.
                    for (int i = value.Length - 1; i >= 0; i--)
                    {
                        t = Encoding.Default.GetBytes(value.Substring(i, 1));

                        len -= t.Length;


                        if (len <= tb.MaxLength)
                        {
                            j = i;
                            break;
                        }
                    }
                    tb.Text = value.Remove(j);
                }
                else
                {
                    tb.Text = value;
                }
                if (lbHint != null)
                {
                    // Shows the bytes used over the limit, such as "38/40".
                    lbHint.Text = String.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                value = CrownListValidator.changeCrownListChainUrl(value);
                // URLs are normalized and checked against a 1024-byte limit; the returned code is
                // shown in the hint label.
                string msgcode = MyTools.AddHttpHeaderByByteLength(ref value, 1024);
                tb.Text = value;
                if (lbHint != null)
                {
                    lbHint.Text = msgcode;
                }
            }


            tb.SelectionStart = index;




        }


        #endregion

        #region textbox统计字数
        /// <summary>
        /// Any edit hides the warning panel, so an old validation error is not left showing against
        /// changed input.
        /// </summary>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            panel_warning.Hide();
            

            MyBaseTextBox tb = sender as MyBaseTextBox;
            int index = tb.SelectionStart;
            tb.SelectionStart = index;
            ShowLengthHint(tb);
            SetCrownListViewHtml();
        }


        /// <summary>
        /// label_warning文本发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            // Resizes the warning label and panel to fit the new text whenever the message
            // changes.
            Label lb = sender as Label;
            if (lb == null)
            {
                return;
            }
            MyTools.AutoSetLabelByText(lb, panel_warning);
        }

        #endregion

        /// <summary>
        /// Closing this form also closes the step-one form and clears both static instances.
        /// </summary>
        private void MyCrownListAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;

            if (MyPcCrownListAdds.Instance != null)
            {
                MyTools.FormClose(MyPcCrownListAdds.Instance);
                MyPcCrownListAdds.Instance = null;
            }

        }

        

        /// <summary>
        /// Choosing the first items raises both SelectedIndexChanged handlers, which set 4 rows and
        /// 3 columns in the grid, update the tip and redraw the preview.
        /// </summary>
        private void MyCrownListAdds2_Shown(object sender, EventArgs e)
        {
            cbRow.SelectedIndex = 0;
            cbCol.SelectedIndex = 0;

            int row = int.Parse(cbRow.SelectedItem.ToString());
            int col = int.Parse(cbCol.SelectedItem.ToString());
        }

        #endregion

    }
}
