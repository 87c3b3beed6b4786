/*
 * Lets the user type up to 1000 keywords, one per line, and saves them into a chosen plan and
 * group. On load it fills the plan combo box, which fills the group combo box, which loads the
 * group's existing keywords and sets currentGroup. While the user types, KeyPress and TextChanged
 * check the current line for special characters, negative words, brackets and byte length, and
 * they enable or disable both save buttons. SaveKeyword checks the selection and the counts again,
 * builds MKeyWord records, inserts them, refreshes the shared binding index and the account tree,
 * then closes the dialog with DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Language;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Bll.ModelService;
using Melrorix.Windows.Properties;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows
{
    public partial class MyKeywordAdd : MyDialogForm
    {/// <summary>
        /// 继续添加
        /// </summary>
        public bool IsContinue = false;

     
        /// <summary>
        /// Keywords that already exist in the selected group; loaded in
        /// comboBox_Group_SelectedIndexChanged and counted against keywordsum. It stays null until
        /// a real plan and group are both chosen.
        /// </summary>
        private List<MKeyWord> list;

        /// <summary>
        /// Plan and group behind the current combo selections; both are written back to
        /// BPlan.CurrentPlan and BGroup.CurrentGroup after a successful save.
        /// </summary>
        private MPlan currentPlan;
        private MGroup currentGroup;
        /// <summary>
        /// Static, so the value is shared by every instance of this dialog; MyKeywordAdd_Load
        /// recomputes both values each time the dialog loads.
        /// </summary>
        private static int CPC_TOTAL_COUNT;
        private static int CPC_LIMIT_COUNT;
        private PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;
        /// <summary>
        /// Account-scoped key passed to every B* data call; built in MyKeywordAdd_Load.
        /// </summary>
        private DBKey aDbkey = null;

        /// <summary>
        /// 只能输入5000个关键词
        /// </summary>
        int keywordsum = 5000;
        /// <summary>
        /// Matches the first "0" in labelPrompt, which is replaced with the live count of non-empty
        /// lines: with 3 lines, "(0/1000)" becomes "(3/1000)".
        /// </summary>
        Regex reg = new Regex("0");
        string labelPrompt = "";
        public MyKeywordAdd()
        {
            InitializeComponent();
            _planPresenter = new PlanPresenter();
            _groupPresenter = new GroupPresenter();
            // The text is read before LanguageUpdate runs, so labelPrompt holds the text set in
            // InitializeComponent, and TextChanged builds the counter label from that template.
            labelPrompt = label_EnteredKeyword.Text;
            this.LanguageUpdate();

        }
        #region 多语言

        /// <summary>
        /// Replaces the designer texts with the current language's strings; myButton_SaveContinue
        /// keeps its designer text.
        /// </summary>
        private void LanguageUpdate()
        {
            this.HeaderText = AppLanguage.MyKeywordAdd_Head;
            label_AddTo.Text = AppLanguage.MyKeywordAdd_Label_AddTo;
            label_EnteredKeyword.Text = AppLanguage.MyKeywordAdd_Label_EnteredKeyword;
            lbl_Desc.Text = AppLanguage.MyKeywordAdd_Label_Desc;
            this.btn_SaveKeyword.Text = AppLanguage.MyKeywordAdd_Button_SaveKeyword;
            this.btn_Cancel.Text = AppLanguage.System_Button_Cancel;
        }
        #endregion
        /// <summary>
        /// Without a logged-in user nothing is loaded and the plan list stays empty.
        /// </summary>
        private void MyKeywordAdd_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
                return;
            // The key is typed as an account key and uses the account id as its text.
            aDbkey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            List<MPlan> plans1 = BPlan.GetPlanByAccountuuid(aDbkey, account.Accountuuid);

            //新增一行选择项
            MPlan tp = new MPlan();
            // A placeholder entry with an empty Planuuid sits at index 0, so "no plan chosen"
            // shows up both as SelectedIndex 0 and as an empty SelectedValue, which SaveKeyword
            // rejects.
            tp.CpcPlanName = AppErrors.MyGroupAdds2_SelPlan_Ver;
            tp.Planuuid = string.Empty;

            plans1.Insert(0, tp);
            _planPresenter.ShowPlan(plans1).ShowDropDownView(this.comboBox_Plan);
            // Preselects the plan that was last used, but only if it is still among this account's
            // plans; the non-empty check skips the placeholder.
            if (BPlan.CurrentPlan != null)
            {
                if (plans1.Exists(mplan => !string.IsNullOrEmpty(mplan.Planuuid) && mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid)))
                {
                    this.comboBox_Plan.SelectedIndex = plans1.FindIndex(mplan => !string.IsNullOrEmpty(mplan.Planuuid) && mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid));
                }
            }

            // Number of keywords the account already has on the server; with a null list it counts
            // as 0. SaveKeyword adds the number of new lines and compares the sum to the
            // star-level limit.
            List<long> allkeywords = BKeyWord.GetKeywordIDsServer(aDbkey);
            CPC_TOTAL_COUNT = allkeywords == null ? 0 : allkeywords.Count;
            CPC_LIMIT_COUNT = UpdateConfig.GetLimitCount(aDbkey, BAccount.CurrentAccount.StarLevel, LimitType.MaxCpcCount);

        }
        private void comboBox_Plan_SelectedValueChanged(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
                return;
            // Runs for every plan selection, including the placeholder, whose empty uuid loads the
            // groups for an empty planuuid.
            string planuuid = this.comboBox_Plan.SelectedValue.ToString();
            List<MGroup> groups1 = new List<MGroup>();
            groups1 = (List<MGroup>)BGroup.GetGroupByPlanuuid(aDbkey, planuuid);
            //新增一行选择项
            MGroup tp = new MGroup();
            tp.GroupName = AppErrors.MyKeywordAdd_SelGroup_Ver;
            tp.GroupID = 0;
            tp.Groupuuid = string.Empty;

            // The group placeholder is put at index 0, just like the plan placeholder, so "no
            // group" is index 0 with an empty Groupuuid.
            groups1.Insert(0,tp);
            this._groupPresenter.ShowGroup(groups1).ShowDropDownView(this.comboBox_Group);

            // The list always holds at least the placeholder, so index 0 is selected first; the
            // remembered group then replaces it if it belongs to this plan.
            if (groups1.Count > 0)
            {
                this.comboBox_Group.SelectedIndex = 0;
            }
            if (BGroup.CurrentGroup != null)
            {
                if (groups1.Exists(group => !string.IsNullOrEmpty(group.Groupuuid) && group.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid)))
                {
                    this.comboBox_Group.SelectedIndex = groups1.FindIndex(group => !string.IsNullOrEmpty(group.Groupuuid) && group.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid));
                }
            }
            // Assigned after the group selection has changed, so
            // comboBox_Group_SelectedIndexChanged has already run by now. When the placeholder is
            // selected, currentPlan is the placeholder object and not null.
            currentPlan = this.comboBox_Plan.SelectedItem as MPlan;
        }
        /// <summary>
        /// 取消添加关键词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Tells the caller that nothing was saved.
            this.DialogResult = DialogResult.No;
            MyTools.FormClose(this);
        }
        /// <summary>
        /// 保存并继续添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButton_SaveContinue_Click(object sender, EventArgs e)
        {
            // SaveKeyword closes the form on success and returns early on each validation failure,
            // leaving a message behind.
            this.SaveKeyword();
            // IsContinue only turns true when SaveKeyword left no text in label_ErrorPrompt and no cap error in lbError.
            if (this.label_ErrorPrompt.Text == "" && !lbError.Visible)
                IsContinue = true;
        }
        /// <summary>
        /// 保存关键词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Save_Keyword_Click(object sender, EventArgs e)
        {
            // Plain save: SaveKeyword closes the form on success and leaves IsContinue false.
            MyLog.Bll.Print.Debug("start save keyword");
            this.SaveKeyword();
            MyLog.Bll.Print.Debug("end save keyword");
        }


          /// <summary>
          /// Checks run in this order: a plan and a group are selected, the text is not blank, the
          /// 5000 group cap, then the account cap. Only after all of them pass are records built
          /// and inserted. Any failure sets a message and returns with the dialog still open.
          /// </summary>
          private void SaveKeyword()
        {
            string planuuid = MyTools.MyToString(this.comboBox_Plan.SelectedValue); 
            string groupuuid = MyTools.MyToString(this.comboBox_Group.SelectedValue); 
            if (string.IsNullOrEmpty(planuuid) || string.IsNullOrEmpty(groupuuid))
            {
                this.label_ErrorPrompt.Text = AppErrors.MyKeywordAdd_NotSelected_Content;
                return;
            }
          
            // Text made only of whitespace counts as empty.
            if (this.richTextBox_Keyword.Text.Trim().Length < 1)
            {
                this.label_ErrorPrompt.Text = Melrorix.Language.AppErrors.MyKeywordAdd_KeywordIsEmpty_Ver;
                return;
            }
            int cont = 0;
            if (list != null)
            {
                cont = list.Count;
            }
            // Group cap: existing group keywords plus the raw line count, blank and duplicate
            // lines included. With 4990 existing keywords and 11 lines, the sum is 5001, which is
            // over 5000, so the save is refused.
            if (cont + this.richTextBox_Keyword.Lines.Length > keywordsum)
            {
                this.label_ErrorPrompt.Text = Melrorix.Language.AppErrors.MyKeywordAdd_ExceedLimit_Content;
                return;
            }
            // Account cap, which also uses the raw line count. Its message goes to lbError rather
            // than label_ErrorPrompt, and passing this check hides lbError again.
            if (CPC_TOTAL_COUNT + this.richTextBox_Keyword.Lines.Length > CPC_LIMIT_COUNT)
            {
                lbError.Text = string.Format(AppErrors.MyKeywordAdd_ExceedLimit, CPC_LIMIT_COUNT);
                lbError.Visible = true;
                return;
            }
            else
            {
                lbError.Visible = false;
            }
            List<MKeyWord> kws = new List<MKeyWord>();
            List<string> keywordText = new List<string>();
            // getWords converts full-width characters to half-width and drops exact duplicate
            // lines before the loop.
            string[] lines = this.getWords(this.richTextBox_Keyword.Lines);
            Dictionary<string, MKeyWord> upkeywords = new Dictionary<string, MKeyWord>();
            MyLog.Bll.Print.Debug("start for loop");
            HashSet<string> repeatTagSet = new HashSet<string>();
            HashSet<string> groupUuidSet = new HashSet<string>();
            // Only the target group is validated after the insert, so this set always has one
            // entry.
            groupUuidSet.Add(groupuuid);

            foreach (string strKeyword in lines)
            {
                // Skips blank lines and lines whose trimmed, space-removed, lower-cased form has
                // already been accepted, so "Ab c" and "abc" become a single keyword.
                if (string.IsNullOrEmpty(strKeyword.Trim()) || keywordText.Contains(MyTools.ReplaceSpace(strKeyword.Trim()).ToLower()))
                    continue;
                MKeyWord item = new MKeyWord();
                // The first line with a special character stops the whole save; the caret is moved
                // to where that line is found in the text.
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(strKeyword))
                {
                    this.richTextBox_Keyword.SelectionStart = this.richTextBox_Keyword.Text.IndexOf("\r\n" + strKeyword + "\r\n") + 2;
                    this.label_ErrorPrompt.Text = "该关键词中存在特殊字符，请修改";
                    return;
                }
                if (ModelService.KeywordValue.ValidateCpcLengthError(strKeyword.Trim()))
                {
                    this.label_ErrorPrompt.Text = "该关键词列表中存在超长的关键词，请修改";
                    return;
                }
                // Checks only the plan's negative and exact-negative words; the group's are
                // checked while typing. A match also disables both save buttons.
                if (currentPlan != null)
                {
                    if (MyTools.ContainNegativeWords(currentPlan.NegativeWords, strKeyword) ||
                    MyTools.ContainNegativeWords(currentPlan.ExactNegativeWords, strKeyword))
                    {
                        this.btn_SaveKeyword.Enabled = false;
                        this.myButton_SaveContinue.Enabled = false;
                        this.label_ErrorPrompt.Text = "关键词列表中存在同属该计划否定关键词，请修改";
                        return;
                    }
                }
                item.Planuuid = planuuid;
                item.Groupuuid = groupuuid;
                item.CpcPlanId = currentPlan.CpcPlanId;
                item.GroupID = currentGroup.GroupID;
                // Each keyword gets a fresh id from BKeyWord.NewUuid, converted to an int.
                item.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDbkey));
                item.UpdateTime = System.DateTime.Now;
                item.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Create;
                item.LocalState = 0;
                item.CreateTime = DateTime.Now;
                // Each backup field copies the value the item has at this point, before Price and
                // MatchType are set below, and each tag starts at 0.
                item.MatchTypeBackup = item.MatchType;
                item.MatchTypeTag = 0;
                item.PauseBackup = item.Pause;
                item.PauseTag = 0;
                item.PriceBackup = item.Price;
                item.PriceTag = 0;
                item.VisitUrlBackup = item.VisitUrl;
                item.MobileVisitUrlBackup = item.MobileVisitUrl;
                item.VisitUrlTag = 0;
                item.MobileVisitUrlTag = 0;
                // With a group chosen, the keyword takes the group's MaxPrice and is marked as
                // using the group price.
                if (currentGroup != null)
                {
                    item.Price = currentGroup.MaxPrice;
                    item.IsGroupPrice = true;
                }
                item.MatchType = RENNOTIA.Model.MelrorixEnum.MatchType.Broad;
                // The stored keyword is the trimmed line with spaces removed; its lower-case form
                // goes into keywordText for the duplicate check.
                item.Cpc = MyTools.ReplaceSpace(strKeyword.Trim());
                keywordText.Add(item.Cpc.ToLower());
                item.LocalState = 0;
                //关键词指使用的域名是否效
                item.LocalState = ModelService.KeywordValue.Validate(item, BAccount.GetAccountByAccountId(aDbkey,BUser.CurrentUser.AccountID).domains);
               
                // The repeat tag is derived from the group uuid and the lower-case keyword; the
                // tags are collected so the rows they affect can be found after the insert.
                item.RepeatTag = ModelService.KeywordValue.GetKeywordRepeatTag(item.Groupuuid, item.Cpc.ToLower());
                repeatTagSet.Add(item.RepeatTag.ToString());
                kws.Add(item);
                // Cpc values are unique by this point because the duplicate check compares their
                // lower-case forms, so Add does not hit an existing key.
                upkeywords.Add(item.Cpc, item);
            }
            MyLog.Bll.Print.Debug("end for loop");
            // All new keywords are written in one call, and the group is then validated for the
            // collected repeat tags.
            BKeyWord.Insert(aDbkey, kws, null, true);
            MyLog.Bll.Print.Debug("end insert");
            //当前组下添加关键词之后，刷新当前组的页面会有多行缺失的问题
            BKeyWord.DataValidation(aDbkey, groupUuidSet.ToList().ToArray(), new string[] { }, repeatTagSet.ToList().ToArray(),
                new EValidationcolumn[] { EValidationcolumn.ValidateGroupAll });
            // Keyword uuids that share a repeat tag with the new ones; they are taken out of
            // BindingDataKey below.
            List<int> deletedKeywords = BKeyWord.GetKeywordUuidsByRepeatTags(aDbkey, repeatTagSet.ToList().ToArray());
            // Both updates to the shared binding data happen under one lock. New uuids go to the
            // front of UuidIndexList so they show at the top of the grid, and the uuids found by
            // repeat tag are removed from BindingDataKey.
            lock (BKeyWord.BindingDataKey)
            {
                //上面插入关键词后，BIndingData数据没有进行更新需要自己进行更新，不如数据验证数据无法显示
                foreach (MKeyWord kw in kws)
                {
                    BKeyWord.UuidIndexList.Insert(0, kw.KeyWorduuid);
                }
                //因为上面操作并没有影响绑定数据原始的Key，所以下面操作还是指向的原始数据，需要自己将其删除
                foreach(int del in deletedKeywords)
                {
                    BKeyWord.BindingDataKey.Remove(del);
                }
            }
            //与上面逻辑紧紧耦合的一段代码，一会儿的这个操作将会更新view的DataGridView的绑定数据集

            MyLog.Bll.Print.Debug("end BKeyWord.keywordIndexList.Insert");
            // The keyword view is updated on the form's thread; its display count is refreshed
            // only if its grid already has a window handle.
            this.Invoke(new MyDelegate(() =>
                                           {
                                               MyApplication.C_KeyWord.SetDbkey(aDbkey);
                                               if (MyApplication.C_KeyWord.myDGV_keywords.IsHandleCreated)
                                               {
                                                   MyApplication.C_KeyWord.SetDisplayDataCount();
                                               }
                                           }));
            // Remembers this plan and group, so the next MyKeywordAdd preselects them in
            // MyKeywordAdd_Load and comboBox_Plan_SelectedValueChanged.
            BPlan.CurrentPlan = currentPlan;
            BGroup.CurrentGroup = currentGroup;
            MAccount ma = BAccount.GetAccountByAccountId(aDbkey,BUser.CurrentUser.AccountID);
            // Refreshes the account tree node of the target group, then expands the left plan
            // tree.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey,ma.Accountuuid, new List<string>() { currentGroup.Groupuuid });

            //添加关键词后刷新树
            MyApplication.C_Account.ExpendLeftPlan();
            MyLog.Bll.Print.Debug("menu tree");

            // Success is reported as Yes; myButton_SaveContinue_Click sees the empty error texts
            // and sets IsContinue.
            this.DialogResult = DialogResult.Yes;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Filters keystrokes against the line being typed: Enter (13) ends a line, backspace (8)
        /// and delete (127) only refresh the limit state, and any other character is checked for
        /// special characters and length. Setting e.Handled drops the key.
        /// </summary>
        private void textBox__KeyPress(object sender, KeyPressEventArgs e)
        {
            MyBaseTextBox mybox = sender as MyBaseTextBox;
            string[] lines = mybox.Lines;
            int count = lines.Length;

            if (e.KeyChar == 13)
            {

                // Enter is refused once the box holds 1000 or more lines, and also when the text
                // before the caret on this line is blank.
                if (count >= 1000)
                {
                    e.Handled = true;
                    return;
                }
                if (getLine(mybox).Trim() == "")
                {
                    e.Handled = true;
                    return;
                }
                if ((!string.IsNullOrEmpty(getLine(mybox))))
                {
                    // The line is wrapped in line breaks before the bracket check. The check
                    // refuses a "]" that comes before the first "[", and a line with more than one
                    // of either. Example: "[a]" passes and "a]b[" is refused. A line with only "["
                    // is also refused, because IndexOf("]") is -1.
                    string k = "\r\n" + getLine(mybox) + "\r\n";
                    if (k.IndexOf("]") < k.IndexOf("[") || k.IndexOf("]") != k.LastIndexOf("]") || k.IndexOf("[") != k.LastIndexOf("["))
                    {
                        this.btn_SaveKeyword.Enabled = false;
                        this.myButton_SaveContinue.Enabled = false;
                        this.label_ErrorPrompt.Text = AppErrors.MyKeywordAdd_KeywordOnlyOne_Ver;
                        e.Handled = true;
                        return;
                    }
                    // The plan's negative words are checked first, then the group's; each hit
                    // disables both save buttons and drops the Enter key.
                    if (currentPlan != null)
                    {
                        if (MyTools.ContainNegativeWords(currentPlan.NegativeWords, k.Replace("\r\n", "")) ||
                            MyTools.ContainNegativeWords(currentPlan.ExactNegativeWords, k.Replace("\r\n", "")))
                        {
                            this.btn_SaveKeyword.Enabled = false;
                            this.myButton_SaveContinue.Enabled = false;
                            this.label_ErrorPrompt.Text = "该关键词同属该计划否定关键词，请修改";
                            e.Handled = true;
                            return;
                        }
                    }
                    if (currentGroup != null)
                    {
                        if (MyTools.ContainNegativeWords(currentGroup.NegativeWords, k.Replace("\r\n", "")) ||
                            MyTools.ContainNegativeWords(currentGroup.ExactNegativeWords, k.Replace("\r\n", "")))
                        {
                            this.btn_SaveKeyword.Enabled = false;
                            this.myButton_SaveContinue.Enabled = false;
                            this.label_ErrorPrompt.Text = "该关键词同属该推广组否定关键词，请修改";
                            e.Handled = true;
                            return;
                        }
                    }
                    if (list != null)
                    {
                        // Refuses a new line once the lines in the box plus the group's existing
                        // keywords reach keywordsum.
                        if (mybox.Lines.Length + list.Count >= keywordsum)
                        {
                            this.btn_SaveKeyword.Enabled = false;
                            this.myButton_SaveContinue.Enabled = false;
                            this.label_ErrorPrompt.Text = AppErrors.MyKeywordAdd_NotAddKeyword_Ver;
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar != 8 && e.KeyChar != 127)
            {
                // More than 1000 lines disables saving but still lets the character through.
                // Otherwise both buttons are re-enabled here, before the special-character check
                // below can disable them again.
                if (count > 1000)
                {
                    this.btn_SaveKeyword.Enabled = false;
                    this.myButton_SaveContinue.Enabled = false;
                    this.label_ErrorPrompt.Text = string.Format(AppErrors.MyGroupKeyword1_MostKeyword_Var, 1000);
                }
                else
                {
                    this.label_ErrorPrompt.Text = "";
                    this.btn_SaveKeyword.Enabled = true;
                    this.myButton_SaveContinue.Enabled = true;
                }
                // The special-character check looks at the text before the caret, without the new
                // character, so it catches a character that was already typed.
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(getLine(mybox)))
                {
                    this.btn_SaveKeyword.Enabled = false;
                    this.myButton_SaveContinue.Enabled = false;
                    this.label_ErrorPrompt.Text = "该关键词中存在特殊字符，请修改";

                    e.Handled = true;
                    return;

                }
                else
                {
                    this.label_ErrorPrompt.Text = "";
                    this.btn_SaveKeyword.Enabled = true;
                    this.myButton_SaveContinue.Enabled = true;
                }
                // Brackets do not count toward the 40-byte limit. In a double-byte system code
                // page, 20 Chinese characters fill 40 bytes and the 21st is dropped.
                string str = getLine(mybox).Replace("[", "").Replace("]", "");

                int length = Encoding.Default.GetBytes(e.KeyChar.ToString()).Length;
                byte[] byteArray = System.Text.Encoding.Default.GetBytes(str);
                if ((byteArray.Length + length) > 40)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                // Backspace and delete always get through; here they only update the error text
                // and the buttons from the line count.
                if (count > 1000)
                {
                    this.btn_SaveKeyword.Enabled = false;
                    this.myButton_SaveContinue.Enabled = false;
                    this.label_ErrorPrompt.Text = string.Format(AppErrors.MyGroupKeyword1_MostKeyword_Var, 1000);
                    return;
                }
                else
                {
                    this.label_ErrorPrompt.Text = "";
                    this.btn_SaveKeyword.Enabled = true;
                    this.myButton_SaveContinue.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the current line from its start up to the caret. Example: with Text "ab\r\ncd"
        /// and the caret at 6, the last '\n' before the caret is at 3, so the result is
        /// Substring(4, 2) = "cd".
        /// </summary>
        private string getLine(MyBaseTextBox box)
        {
            int selStart = 0;
            string str = "";
            selStart = box.Text.Substring(0, box.SelectionStart).LastIndexOf('\n') + 1;
            str = box.Text.Substring(selStart, (box.SelectionStart - selStart));
            return str;
        }


        private void comboBox_Group_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when a real plan and a real group are both selected; choosing a
            // placeholder keeps the previous list and currentGroup.
            if (this.comboBox_Plan.SelectedIndex > 0 && this.comboBox_Group.SelectedIndex > 0)
            {
                string groupuuid = MyTools.MyToString(this.comboBox_Group.SelectedValue); 
                list = (List<MKeyWord>)BKeyWord.GetKeywordsByGroupId(aDbkey, BGroup.GetGroupByID(aDbkey, groupuuid));
                currentGroup = this.comboBox_Group.SelectedItem as MGroup;
            }
        }

        /// <summary>
        /// Entering the keyword box without a plan, or without a group, moves focus back to the
        /// missing combo box and shows the not-selected message.
        /// </summary>
        private void richTextBox_Keyword_Enter(object sender, EventArgs e)
        {
            if (this.comboBox_Plan.SelectedIndex == 0)
            {
                this.label_ErrorPrompt.Text = AppErrors.MyKeywordAdd_NotSelected_Content;

                this.comboBox_Plan.Focus();
                return;
            }
            if (this.comboBox_Group.SelectedIndex == 0)
            {
                this.label_ErrorPrompt.Text = AppErrors.MyKeywordAdd_NotSelected_Content;

                this.comboBox_Group.Focus();
                return;
            }
            this.label_ErrorPrompt.Text = "";

        }

        private void richTextBox_Keyword_TextChanged(object sender, EventArgs e)
        {
            // Traditional Chinese characters are converted to simplified ones on every edit by
            // rewriting the whole text.
            this.richTextBox_Keyword.Text = MyConvert.ConvertCHTToCHS(this.richTextBox_Keyword.Text);
            MyBaseTextBox mybox = sender as MyBaseTextBox;
            string[] lines = mybox.Lines;
            // Only non-empty lines are counted, so blank lines do not raise the counter or the
            // 1000 limit here, while KeyPress counts every line.
            int count = 0;
            foreach (var line in lines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    count++;
                }
            }
            label_EnteredKeyword.Text = reg.Replace(labelPrompt, count + "", 1);
            string str = getLine(richTextBox_Keyword);
            // Checks are applied in priority order: a special character on the current line, then
            // more than 1000 lines, then the plan's negative words, then the group's. The first
            // hit disables both buttons and shows its message; if none hits, both buttons are
            // enabled and the message is cleared.
            if (str.Length > 0 && ModelService.KeywordValue.ValidateCpcHasSpecialChar(str))
            {
                this.btn_SaveKeyword.Enabled = false;
                this.myButton_SaveContinue.Enabled = false;
                this.label_ErrorPrompt.Text = "该关键词中存在特殊字符，请修改";
            }
            else if (count > 1000)
            {


                this.btn_SaveKeyword.Enabled = false;
                this.myButton_SaveContinue.Enabled = false;
                this.label_ErrorPrompt.Text = string.Format(AppErrors.MyGroupKeyword1_MostKeyword_Var, 1000);
            }
            else
            {
                if (!string.IsNullOrEmpty(str.Replace("\r\n", "")))
                {
                    if (currentPlan != null)
                    {
                        if (MyTools.ContainNegativeWords(currentPlan.NegativeWords, str.Replace("\r\n", "")) ||
                            MyTools.ContainNegativeWords(currentPlan.ExactNegativeWords, str.Replace("\r\n", "")))
                        {
                            this.btn_SaveKeyword.Enabled = false;
                            this.myButton_SaveContinue.Enabled = false;
                            this.label_ErrorPrompt.Text = "该关键词同属该计划否定关键词，请修改";
                        }
                        else
                        {
                            if (currentGroup != null)
                            {
                                if (MyTools.ContainNegativeWords(currentGroup.NegativeWords, str.Replace("\r\n", "")) ||
                                MyTools.ContainNegativeWords(currentGroup.ExactNegativeWords, str.Replace("\r\n", "")))
                                {
                                    this.btn_SaveKeyword.Enabled = false;
                                    this.myButton_SaveContinue.Enabled = false;
                                    this.label_ErrorPrompt.Text = "该关键词同属该推广组否定关键词，请修改";
                                }
                                else
                                {
                                    this.btn_SaveKeyword.Enabled = true;
                                    this.myButton_SaveContinue.Enabled = true;
                                    this.label_ErrorPrompt.Text = "";
                                }
                            }
                            else
                            {
                                this.btn_SaveKeyword.Enabled = true;
                                this.myButton_SaveContinue.Enabled = true;
                                this.label_ErrorPrompt.Text = "";
                            }
                        }
                    }
                    else
                    {
                        if (currentGroup != null)
                        {
                            if (MyTools.ContainNegativeWords(currentGroup.NegativeWords, str.Replace("\r\n", "")) ||
                            MyTools.ContainNegativeWords(currentGroup.ExactNegativeWords, str.Replace("\r\n", "")))
                            {
                                this.btn_SaveKeyword.Enabled = false;
                                this.myButton_SaveContinue.Enabled = false;
                                this.label_ErrorPrompt.Text = "该关键词同属该推广组否定关键词，请修改";
                            }
                            else
                            {
                                this.btn_SaveKeyword.Enabled = true;
                                this.myButton_SaveContinue.Enabled = true;
                                this.label_ErrorPrompt.Text = "";
                            }

                        }
                        else
                        {
                            this.btn_SaveKeyword.Enabled = true;
                            this.myButton_SaveContinue.Enabled = true;
                            this.label_ErrorPrompt.Text = "";

                        }
                    }
                }
                else
                {
                    this.btn_SaveKeyword.Enabled = true;
                    this.myButton_SaveContinue.Enabled = true;
                    this.label_ErrorPrompt.Text = "";

                }
            }
            //将焦点定在最后 以免删除中部位置的行时,看不到
            richTextBox_Keyword.Select(this.richTextBox_Keyword.Text.Length, 0);
        }
        /// <summary>
        /// Converts each line from full-width to half-width, keeps the first copy of each exact
        /// duplicate, and drops a trailing empty line. Example: ["ab", "", "ab", ""] gives ["ab",
        /// ""], joined as "ab\n", trimmed and split to ["ab"].
        /// </summary>
        private string[] getWords(string[] lines)
        {
            List<string> words = new List<string>();
            string temp;
           
            foreach (string word in lines)
            {
                temp=MyConvert.ConvertFullToHalf(word);
              
                if(!words.Contains(temp))
                words.Add(temp);
            }
            // Splitting an empty join yields one empty string, so the result always has at least
            // one element; SaveKeyword skips it as blank.
            string oldWords = string.Join("\n", words.ToArray()).TrimEnd('\n');
            return oldWords.Split('\n');
        }

        private void richTextBox_Keyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole text; the sender is used through the standard TextBox
            // SelectAll.
            if (e.Control && e.KeyCode == Keys.A)
            {
                System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
                tb.SelectAll();
            }
        }
    }
}
