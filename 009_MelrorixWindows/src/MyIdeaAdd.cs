/*
 * Runs a dialog that creates one new idea (title, two descriptions, visit and show URLs and, for
 * PC accounts, mobile URLs) in a chosen plan and group. Load fills the plan list, and the plan's
 * change handler fills the group list. Every edit in any of the seven text boxes is normalized,
 * measured against a byte budget stored in that box's Tag, copied into the shared aModelIdea by
 * SetIdea, and rendered into an HTML preview. Save runs Add, which checks the selection, the
 * group's idea limit, field and domain validation and repeat tags, then inserts aModelIdea and
 * refreshes the global index, idea count and account tree. The chosen plan and group are written
 * back to BPlan.CurrentPlan and BGroup.CurrentGroup, which Load reads to preselect them the next
 * time.
 */
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.MyControl;
using Melrorix.Language;
using Melrorix.MyControl.MyControl;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.Bll.ModelService;
using Melrorix.Windows;
using IdeaPreferenceType = RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
namespace Melrorix.Windows
{
    public class MyIdeaAdd : MyDialogForm
    {             
        public bool Continue;

        /// <summary>
        /// Loaded in MyIdeaAdd_Load from the current user's account id; its domains list feeds
        /// ValidateIdea.
        /// </summary>
        private MAccount aAccount;
        /// <summary>
        /// Account-scoped key passed to the data-layer calls; it stays null if Load returns early
        /// because no user is logged in.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// currentPlan and currentGroup track the combo selections and are published to
        /// BPlan.CurrentPlan and BGroup.CurrentGroup only after a successful Add.
        /// </summary>
        private MPlan currentPlan;
        private MGroup currentGroup;
        /// <summary>
        /// Preview HTML template, built once in LanguageUpdate; SetIdeaViewHtml fills its {Title},
        /// {Description1} and other markers on every refresh.
        /// </summary>
        string iIdeaHtmlView = string.Empty;
        /// <summary>
        /// Single idea instance shared by SetIdea, cbPreference_CheckedChanged, ValidateIdea and
        /// Add; it is refilled on each text change and is the object Add finally inserts.
        /// </summary>
        MIdea aModelIdea = new MIdea();

        /// <summary>
        /// LanguageUpdate must run before the seven length-label texts are captured, because those
        /// captured texts are the templates that textBox_TextChanged rewrites with the remaining
        /// byte count.
        /// </summary>
        public MyIdeaAdd()
        { 
            InitializeComponent();
            LanguageUpdate();
            this.nameLabel = label_IdeaNameLength.Text;
            this.descOneLabel = this.label_DescOneLength.Text;
            this.descTwoLabel = this.label_DescTwoLength.Text;
            this.linkURLLabel = this.label_LinkURLLength.Text;
            this.urlLabel = this.label_URLLength.Text;
            this.mobileVisitUrlLabel = this.label_MobileVisitUrlLength.Text;
            this.mobileShowUrlLabel = this.label_MobileShowUrlLength.Text;
        }
        /// <summary>
        /// Set by the Ctrl+X / Ctrl+C KeyDown handlers so that the following KeyPress does not
        /// count the shortcut's character against the byte budget.
        /// </summary>
        private bool isUserCutOrCopy;
        /// <summary>
        /// Format string for lbTips; {0} receives the group's idea limit returned by
        /// UpdateConfig.GetLimitCount.
        /// </summary>
        string errorTips = "对不起，新建创意失败，本账户下该推广组下的创意数量最多为{0}，目前已达到上限。";

        //多语言控制更新
        private void LanguageUpdate()
        {                   
            label_AddTo.Text = AppLanguage.MyIdeaAdd_Label_AddTo;
            label_IdeaName.Text = AppLanguage.MyIdeaAdd_Label_IdeaName;
            label_IdeaNameLength.Text = AppLanguage.MyIdeaAdd_Label_IdeaNameLength;   
            label_DescOne.Text = AppLanguage.MyIdeaAdd_Label_DescOne;
            label_DescOneLength.Text = AppLanguage.MyIdeaAdd_Label_DescOneLength;
            label_DescTwo.Text = AppLanguage.MyIdeaAdd_Label_DescTwo;
            label_DescTwoLength.Text = AppLanguage.MyIdeaAdd_Label_DescOneLength;
            label_LineURL.Text = AppLanguage.MyIdeaAdd_Label_LineURL;
            label_LinkURLLength.Text = AppLanguage.MyIdeaAdd_Label_LinkURLLength;           
            linkLabel_URL.Text = AppLanguage.MyIdeaAdd_LinkLabel_URL;
            label_URL.Text = AppLanguage.MyIdeaAdd_Label_URL;
            label_URLLength.Text = AppLanguage.MyIdeaAdd_Label_URLLength;
            btn_InsertWildCards.Text = AppLanguage.MyIdeaAdd_Button_InsertWildCards;
            btn_DescOne.Text = AppLanguage.MyIdeaAdd_Button_InsertWildCards;
            btn_DescTwo.Text = AppLanguage.MyIdeaAdd_Button_InsertWildCards;
            btn_Save.Text = AppLanguage.MyIdeaAdd_Button_Save;
            btn_Cancel.Text = AppLanguage.System_Button_Cancel;
            // Fills the four numbered placeholders of AppSetting.IdeaHtml with the four
            // IdeaHtmlView parts; Regex.Escape makes '{0}' and the others match as literal text.
            iIdeaHtmlView = System.Text.RegularExpressions.Regex.Replace(AppSetting.IdeaHtml, System.Text.RegularExpressions.Regex.Escape("{0}"), AppSetting.IdeaHtmlView1);
            iIdeaHtmlView = System.Text.RegularExpressions.Regex.Replace(iIdeaHtmlView, System.Text.RegularExpressions.Regex.Escape("{1}"), AppSetting.IdeaHtmlView2);
            iIdeaHtmlView = System.Text.RegularExpressions.Regex.Replace(iIdeaHtmlView, System.Text.RegularExpressions.Regex.Escape("{2}"), AppSetting.IdeaHtmlView3);
            iIdeaHtmlView = System.Text.RegularExpressions.Regex.Replace(iIdeaHtmlView, System.Text.RegularExpressions.Regex.Escape("{3}"), AppSetting.IdeaHtmlView4);
            // The literal token ApplicationPath in the template is replaced with the install
            // directory; SetIdeaViewHtml later turns that path's backslashes into forward slashes.
            iIdeaHtmlView = iIdeaHtmlView.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
        }

        //计划
        public string Planuuid
        {
            get
            {
                // Index 0 is the placeholder entry that Load inserts, so only an index above 0 is
                // a real plan; otherwise the property returns an empty string.
                if (this.combox_Plan.SelectedIndex > 0)
                {
                    return MyTools.MyToString(combox_Plan.SelectedValue);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        //推广组
        public string Groupuuid
        {
            get
            {
                // Same rule as Planuuid: index 0 is the group placeholder added in
                // combox_Plan_SelectedIndexChanged.
                if (this.combox_Group.SelectedIndex > 0)
                {
                    return MyTools.MyToString(combox_Group.SelectedValue);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Captured copies of the length labels' localized texts. textBox_TextChanged replaces the
        /// limit number inside them with the remaining byte count rather than rebuilding the
        /// sentence.
        /// </summary>
        string nameLabel = "";
        string descOneLabel = "";
        string descTwoLabel = "";
        string linkURLLabel = "";
        string urlLabel = "";
        string mobileVisitUrlLabel = "";
        string mobileShowUrlLabel = "";

        Regex reg = new Regex(@"\x03|\x0d|｜|＠|@|\|＼|●|♥|♦|▉|【|】|『|』|○|●|△|▲|◎|☆|★|◇|◆|□|■|▽|▼|⊙|¤|「|」");

        Regex URLReg = new Regex(@"http://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");

        private void MyIdeaAdd_Load(object sender, EventArgs e)
        {

            // Without a logged-in user nothing is loaded, and aDbkey, aAccount and both lists stay
            // unset.
            if (BUser.CurrentUser == null)
            {   
                return;
            }

            aDbkey = new DBKey()
            {
                Type = DBType.Account,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
            combox_Plan.ValueMember = EPlan.Planuuid.ToString();
            combox_Plan.DisplayMember = EPlan.CpcPlanName.ToString();
            aAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            List<MPlan> planList = BPlan.GetPlanByAccountuuid(aDbkey, aAccount.Accountuuid);

            // A placeholder plan with no Planuuid is put first so that index 0 means nothing is
            // chosen; Planuuid, Add and textBox_Enter all rely on this.
            MPlan newPlan = new MPlan();
            newPlan.CpcPlanName = AppErrors.MyIdeaAdd_SelPlan_Ver;
            newPlan.CpcPlanId = 0;
            planList.Insert(0, newPlan);
            // Binding the list and changing the selection raise combox_Plan_SelectedIndexChanged,
            // which loads the group list for the selected plan.
            combox_Plan.DataSource = planList;
            if (planList.Count > 0)
            {
                combox_Plan.SelectedIndex = 0;
            }

            if (BPlan.CurrentPlan != null)
            {
                // The lambda skips entries with an empty uuid, so the placeholder never matches; a
                // previously used plan that still exists in this account is reselected.
                if (planList.Exists(mplan => !string.IsNullOrEmpty(mplan.Planuuid) ? mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false))
                {
                    combox_Plan.SelectedIndex = planList.FindIndex(mplan => !string.IsNullOrEmpty(mplan.Planuuid) ? mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false);
                }
            }

            if (combox_Plan.SelectedIndex > 0)
            {
                currentPlan = combox_Plan.SelectedItem as MPlan;
            }
            if (combox_Group.SelectedIndex > 0)
            {
                currentGroup = combox_Group.SelectedItem as MGroup;
            }


            // Clears the designer's sample warning text.
            label_Warning.Text = "";

            this.InitializeSmallAccountComponent();

            // RefreshChannelUI runs after InitializeSmallAccountComponent and sets the preference
            // controls' visibility again from the ad type, so the final visibility follows
            // RefreshChannelUI.
            this.RefreshChannelUI();

            this.SetIdeaViewHtml();
        }

        private void InitializeSmallAccountComponent()
        {
            cbPreference.Checked = false;
            // The preference box always starts unchecked and is shown only when the account passes
            // the normal_idea_sample check.
            if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample"))
            {
                lbPreference.Visible = true;
                cbPreference.Visible = true;
            }
            else
            {
                lbPreference.Visible = false;
                cbPreference.Visible = false;
            }
        }

        private void RefreshChannelUI()
        {
            // The mobile URL boxes, their labels and the preference controls are shown only for
            // the PC ad type; SetIdeaViewHtml likewise blanks the mobile show URL for other types.
            bool isPc = BAccount.CurrentAdType == MelrorixAdTypes.PC;
            lbPreference.Visible = isPc;
            cbPreference.Visible = isPc;
            label_mobileVist.Visible = isPc;
            textBox_MobileVisitUrl.Visible = isPc;
            label__MobileShowUrl.Visible = isPc;
            textBox_MobileShowUrl.Visible = isPc;
            label_MobileVisitUrlLength.Visible = isPc;
            label_MobileShowUrlLength.Visible = isPc;
        }

        /// <summary>
        /// 设置创意高亮
        /// </summary>
        private void SetIdeaViewHtml()
        {
            string strTitle;
            // Empty fields fall back to fixed sample text so the preview is never blank. Wildcard
            // braces typed by the user become red font tags after HTML escaping, because the
            // escaping leaves braces untouched.
            strTitle = string.IsNullOrEmpty(textBox_IdeaName.Text.Trim()) ? "创意标题" : MyTools.ReplaceSpace(textBox_IdeaName.Text.Trim());
            strTitle = ToPreviewText(strTitle).Replace("{", "<font color=\"#FF0000\">").Replace("}", "</font>");
            // ToPreviewText doubles '$' because Regex.Replace reads '$' in a replacement string as
            // a substitution token; a title such as 'A$1' therefore reaches the page as typed
            // instead of as a group reference.
            string strIdea = System.Text.RegularExpressions.Regex.Replace(iIdeaHtmlView, "{Title}", strTitle);
            string strDescription1;
            strDescription1 = string.IsNullOrEmpty(textBox_DescOne.Text.Trim()) ? "创意描述1" : MyTools.ReplaceSpace(textBox_DescOne.Text.Trim());
            strDescription1 = ToPreviewText(strDescription1).Replace("{", "<font color=\"#FF0000\">").Replace("}", "</font>");
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{Description1}", strDescription1);
            string strDescription2;
            strDescription2 = string.IsNullOrEmpty(textBox_DescTwo.Text.Trim()) ? "创意描述2" : MyTools.ReplaceSpace(textBox_DescTwo.Text.Trim());
            strDescription2 = ToPreviewText(strDescription2).Replace("{", "<font color=\"#FF0000\">").Replace("}", "</font>");
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{Description2}", strDescription2);
            string StrShowUrl;
            StrShowUrl = string.IsNullOrEmpty(textBox_ShowUrl.Text.Trim()) ? "显示Url" : MyTools.ReplaceSpace(textBox_ShowUrl.Text.Trim());
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{ShowUrl}", ToPreviewText(StrShowUrl));
            string StrVisitUrl;
            // An empty visit URL becomes '#' so that the preview link's target is not empty.
            StrVisitUrl = string.IsNullOrEmpty(textBox_VisitUrl.Text.Trim()) ? "#" : MyTools.ReplaceSpace(textBox_VisitUrl.Text.Trim());
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{VisitUrl}", ToPreviewText(StrVisitUrl));

            string StrMobileShowUrl = string.IsNullOrEmpty(textBox_MobileShowUrl.Text.Trim()) ? "显示Url" : MyTools.ReplaceSpace(textBox_MobileShowUrl.Text.Trim());
            StrMobileShowUrl = BAccount.CurrentAdType == MelrorixAdTypes.PC ? StrMobileShowUrl : string.Empty;
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{MobileShowUrl}", ToPreviewText(StrMobileShowUrl));
            string StrMobileVisitUrl = string.IsNullOrEmpty(textBox_MobileVisitUrl.Text.Trim()) ? "#" : MyTools.ReplaceSpace(textBox_MobileVisitUrl.Text.Trim());
            strIdea = System.Text.RegularExpressions.Regex.Replace(strIdea, "{MobileVisitUrl}", ToPreviewText(StrMobileVisitUrl));
            // Every backslash in the finished page becomes a forward slash, including those in the
            // install path inserted by LanguageUpdate.
            webBrowser_ideahtml.DocumentText = strIdea.Replace("\\", "/");
        }

        private static string ToPreviewText(string text)
        {
            // Only the markup characters are escaped, so Chinese text stays as typed (Mono's
            // WebUtility.HtmlEncode turns every non-ASCII character into a numeric entity).
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("$", "$$");
        }

        /// <summary>
        /// Returns the longest whole-character prefix whose bytes under Encoding.Default fit within
        /// limit, with braces free. Example with one byte per letter, limit 4, text 'ab{c}de': a=1,
        /// b=2, { free, c=3, } free, d=4, and e would make 5, so the result is 'ab{c}d'.
        /// </summary>
        private static string TrimToBytes(string text, int limit)
        {
            int count = 0;
            int i = 0;
            while (i < text.Length)
            {
                // A high surrogate followed by another character is taken together with it as one
                // unit, so a surrogate pair is never split.
                int len = (char.IsHighSurrogate(text[i]) && i + 1 < text.Length) ? 2 : 1;
                string part = text.Substring(i, len);
                // Wildcard braces are skipped in the count, matching how textBox_TextChanged
                // measures size.
                if (part != "{" && part != "}")
                {
                    int n = Encoding.Default.GetByteCount(part);
                    if (count + n > limit)
                    {
                        break;
                    }
                    count += n;
                }
                i += len;
            }
            // i ends just after the last unit that fit; an empty input returns an empty string.
            return text.Substring(0, i);
        }

        /// <summary>
        /// Reloads the group list whenever the plan changes, with its own placeholder at index 0,
        /// and reselects BGroup.CurrentGroup when that group belongs to the new plan.
        /// </summary>
        private void combox_Plan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }

            combox_Group.DisplayMember = EGroup.GroupName.ToString();
            combox_Group.ValueMember = EGroup.Groupuuid.ToString();
            string Planuuid = MyTools.MyToString(combox_Plan.SelectedValue);
            List<MGroup> groupList = BGroup.GetGroupByPlanuuid(aDbkey, Planuuid);
            MGroup NewGroup = new MGroup();
            NewGroup.GroupName = AppErrors.MyIdeaAdd_SelGroup_Ver;
            NewGroup.GroupID = 0;
            groupList.Insert(0, NewGroup);
            combox_Group.DataSource = groupList;
            if (groupList.Count > 0)
            {
                combox_Group.SelectedIndex = 0;
            }

            if (BGroup.CurrentGroup != null)
            {
                if (groupList.Exists(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false))
                {
                    combox_Group.SelectedIndex = groupList.FindIndex(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false);
                }
            }

            // currentPlan takes the selected item even when it is the placeholder plan.
            currentPlan = combox_Plan.SelectedItem as MPlan;
        }

        /// <summary>
        /// Shared TextChanged handler for all seven text boxes. It normalizes characters and
        /// measures the text in bytes against the limit in the box's Tag. It then either updates
        /// the matching remaining-bytes label or trims the text, and finally refreshes aModelIdea
        /// and the preview.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox tempTextBox = sender as MyBaseTextBox;
            int tempSelectionStart = tempTextBox.SelectionStart;
            tempTextBox.Text = MyConvert.ConvertToEn(tempTextBox.Text);//全角半角转换
            // Traditional-to-simplified conversion is applied only to the title and description
            // boxes; the four URL boxes get only the width conversion.
            if (tempTextBox.Name != textBox_ShowUrl.Name && tempTextBox.Name != textBox_MobileShowUrl.Name && tempTextBox.Name != textBox_MobileVisitUrl.Name && tempTextBox.Name != textBox_VisitUrl.Name)
            {
                tempTextBox.Text = MyConvert.ConvertCHTToCHS(tempTextBox.Text);
            }
            // Assigning Text moves the caret, so the saved position is restored.
            tempTextBox.SelectionStart = tempSelectionStart;
            // Braces are removed before counting, so wildcard markers cost no bytes; each
            // character costs its byte count under Encoding.Default.
            byte[] arrByte = Encoding.Default.GetBytes(tempTextBox.Text.Replace("{", "").Replace("}", ""));
            int maxSize = Convert.ToInt32(tempTextBox.Tag);//定义字节总大小
            // Text starting with the HTTP protocol prefix has HTTPHEAD_LENTGH bytes subtracted, so
            // a prefix added by textBox_Leave is not charged against the limit.
            int Size = tempTextBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ? (arrByte.Length - CpcConstants.HTTPHEAD_LENTGH) : arrByte.Length;

            if (Size <= maxSize)
            {
                if (tempTextBox.Name == textBox_IdeaName.Name)
                {
                    // Example: with Tag "50" and 12 counted bytes, each "50" in nameLabel becomes
                    // "38".
                    label_IdeaNameLength.Text = nameLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_DescOne.Name)
                {
                    label_DescOneLength.Text = descOneLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_DescTwo.Name)
                {
                    label_DescTwoLength.Text = descTwoLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_VisitUrl.Name)
                {
                    label_LinkURLLength.Text = linkURLLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_ShowUrl.Name)
                {
                    label_URLLength.Text = urlLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_MobileVisitUrl.Name)
                {
                    label_MobileVisitUrlLength.Text = mobileVisitUrlLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
                else if (tempTextBox.Name == textBox_MobileShowUrl.Name)
                {
                    label_MobileShowUrlLength.Text = mobileShowUrlLabel.Replace(maxSize.ToString(), (maxSize - Size).ToString());
                }
            }
            else
            {
                // Over the limit, the text is cut to the first maxSize bytes (plus the
                // header length for HTTP-prefixed text). Wildcard braces are kept and not
                // counted, and whole characters only are kept.
                tempTextBox.Text = TrimToBytes(tempTextBox.Text, tempTextBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ? (maxSize + CpcConstants.HTTPHEAD_LENTGH) : maxSize);
            }

            // When the text is trimmed, assigning Text raises TextChanged again and the nested
            // call updates the label for the shorter text; both calls then refresh aModelIdea and
            // the preview.
            this.SetIdea();
            this.SetIdeaViewHtml();
        }

        /// <summary>
        /// 填充Idea
        /// </summary>
        private void SetIdea()
        {
            // Copies the current form state into aModelIdea on every text change; Add later
            // overwrites the plan and group ids with those of the selected MGroup.
            aModelIdea.Planuuid = MyTools.MyToString(combox_Plan.SelectedValue);
            aModelIdea.Groupuuid = MyTools.MyToString(combox_Group.SelectedValue);
            // A fresh uuid is requested on every call, so the idea keeps the one from the last
            // edit.
            aModelIdea.Ideauuid = BIdea.NewUUID(aDbkey);

            aModelIdea.Preference = (cbPreference.Checked) ? IdeaPreferenceType.ENABLED : IdeaPreferenceType.DISABLED;//创意偏好
            // Newlines from the multiline description boxes become spaces, and the width
            // conversion runs again on the trimmed text.
            aModelIdea.Title = MyConvert.ConvertToEn(MyTools.ReplaceSpace(textBox_IdeaName.Text.Trim()).Replace('\r', ' ').Replace('\n', ' '));
            aModelIdea.Description1 = MyConvert.ConvertToEn(MyTools.ReplaceSpace(textBox_DescOne.Text.Trim()).Replace('\r', ' ').Replace('\n', ' '));
            aModelIdea.Description2 = MyConvert.ConvertToEn(MyTools.ReplaceSpace(textBox_DescTwo.Text.Trim()).Replace('\r', ' ').Replace('\n', ' '));
            // Visit and show URLs get the HTTP prefix unless they already start with HTTP or
            // HTTPS, so an empty box yields just the prefix. The mobile URLs stay empty when their
            // box is empty.
            aModelIdea.VisitUrl = (this.textBox_VisitUrl.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || this.textBox_VisitUrl.Text.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)) ? MyTools.ReplaceSpace(textBox_VisitUrl.Text.Trim()) : CpcConstants.HTTP_URL_PROTOCOL + MyTools.ReplaceSpace(textBox_VisitUrl.Text.Trim());
            aModelIdea.ShowUrl = (this.textBox_ShowUrl.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || this.textBox_ShowUrl.Text.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)) ? MyTools.ReplaceSpace(textBox_ShowUrl.Text.Trim()) : CpcConstants.HTTP_URL_PROTOCOL + MyTools.ReplaceSpace(textBox_ShowUrl.Text.Trim());
            aModelIdea.MobileVisitUrl = string.IsNullOrEmpty(this.textBox_MobileVisitUrl.Text) ? string.Empty : (this.textBox_MobileVisitUrl.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || this.textBox_MobileVisitUrl.Text.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)) ? MyTools.ReplaceSpace(textBox_MobileVisitUrl.Text.Trim()) : CpcConstants.HTTP_URL_PROTOCOL + MyTools.ReplaceSpace(textBox_MobileVisitUrl.Text.Trim());
            aModelIdea.MobileShowUrl = string.IsNullOrEmpty(this.textBox_MobileShowUrl.Text) ? string.Empty : (this.textBox_MobileShowUrl.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || this.textBox_MobileShowUrl.Text.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)) ? MyTools.ReplaceSpace(textBox_MobileShowUrl.Text.Trim()) : CpcConstants.HTTP_URL_PROTOCOL + MyTools.ReplaceSpace(textBox_MobileShowUrl.Text.Trim());
            // Tag Add marks a new local record; Add looks for this same value among existing
            // repeat-tag matches.
            aModelIdea.Tag = OnlineType.Add;
            aModelIdea.CreateTime = DateTime.Now;
            aModelIdea.UpdateTime = DateTime.Now;
        }


        /// <summary>
        /// Blocks a keystroke that would push the byte count past the limit, before the character
        /// is inserted. When the HTTP prefix is present, the box's MaxLength is used instead of
        /// Tag, for example 1024 rather than 1017 for textBox_VisitUrl.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyBaseTextBox tempTextBox = sender as MyBaseTextBox;

            int maxSize = tempTextBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ? Convert.ToInt32(tempTextBox.MaxLength) : Convert.ToInt32(tempTextBox.Tag);//定义字节总大小
            int currentSize = Encoding.Default.GetBytes(tempTextBox.Text.Replace("{", "").Replace("}", "")).Length;
            if (!isUserCutOrCopy)//如果没有剪切或复制事件，则将当前按键加入当前总数统计中去。
            {
                currentSize += Encoding.Default.GetBytes(e.KeyChar.ToString()).Length;
            }
            if (currentSize > maxSize)
            {
                if (e.KeyChar != 8 && e.KeyChar != 127)//如果是回格和Delete则允许使用
                {
                    e.Handled = true;
                }
            }
        }

        //快捷键
        private void textBox_IdeaName_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before KeyPress, so this flag is ready when textBox_KeyPress runs, and
            // any other key clears it. The description boxes use textBox_DescOne_KeyDown, which
            // has the same logic.
            if (e.Control && e.KeyCode == Keys.X)
            {
                isUserCutOrCopy = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                isUserCutOrCopy = true;
            }
            else
            {
                isUserCutOrCopy = false;
            }

            if (e.Control && e.KeyCode == Keys.A)
            {
                TextBox tb = sender as TextBox;
                tb.SelectAll();
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Only controls whose Name ends in "Url" are completed, which covers all four URL
            // boxes. The prefix is added to the trimmed, space-replaced text.
            if (tb.Name.EndsWith("Url"))
            {
                String tempText = MyTools.ReplaceSpace(tb.Text.Trim());
                if (!string.IsNullOrEmpty(tempText) && !tempText.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !tempText.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    tempText = CpcConstants.HTTP_URL_PROTOCOL + tempText;
                    tb.Text = tempText;
                }
            }

        }

        /// <summary>
        /// 验证创意域名报错
        /// </summary>
        /// <returns></returns>
        private bool ValidateIdea()
        {
            // IdeaValue.Validate runs first against the account's domains, and label_Warning is
            // set from its result whether or not it failed.
            aModelIdea.LocalState = IdeaValue.Validate(aModelIdea, aAccount.domains);
            label_Warning.Text = ErrorCodeMessage.GetMessage(aModelIdea.LocalState);
            if (aModelIdea.LocalState != ErrorCode.SUCCESS)
            {
                return false;
            }

            if (aAccount != null)
            {
                // Domain checks then run in a fixed order (visit, show, mobile visit, mobile show)
                // and stop at the first failure, each with its own error code. The last argument
                // is true only for show URLs.
                if (!MyTools.ValidateDomains(aAccount.domains, aModelIdea.VisitUrl, false))
                {
                    aModelIdea.LocalState = ErrorCode.VISIT_URL_ILLEGAL_DOMAIN;
                    label_Warning.Text = ErrorCodeMessage.GetMessage(aModelIdea.LocalState);
                    return false;
                }
            }

            if (aAccount != null)
            {
                if (!MyTools.ValidateDomains(aAccount.domains, aModelIdea.ShowUrl, true))
                {
                    aModelIdea.LocalState = ErrorCode.SHOW_URL_ILLEGAL_DOMAIN;
                    label_Warning.Text = ErrorCodeMessage.GetMessage(aModelIdea.LocalState);
                    return false;
                }
            }

            // Mobile URLs are checked only when filled in, since SetIdea leaves them empty when
            // their boxes are empty.
            if (aAccount != null && !string.IsNullOrEmpty(aModelIdea.MobileVisitUrl))
            {
                if (!MyTools.ValidateDomains(aAccount.domains, aModelIdea.MobileVisitUrl, false))
                {
                    aModelIdea.LocalState = ErrorCode.MAC_VISIT_URL_ILLEGAL_DOMAIN;
                    label_Warning.Text = ErrorCodeMessage.GetMessage(aModelIdea.LocalState);
                    return false;
                }
            }

            if (aAccount != null && !string.IsNullOrEmpty(aModelIdea.MobileShowUrl))
            {
                if (!MyTools.ValidateDomains(aAccount.domains, aModelIdea.MobileShowUrl, true))
                {
                    aModelIdea.LocalState = ErrorCode.MAC_SHOW_URL_ILLEGAL_DOMAIN;
                    label_Warning.Text = ErrorCodeMessage.GetMessage(aModelIdea.LocalState);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 创意里面插入通配符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            // Each button wraps the current selection of its own box in braces and puts the caret
            // just after the opening brace. Example: 'abcdef' with selection start 2 and length 2
            // becomes 'ab{cd}ef' with the caret at 3; with no selection it becomes 'ab{}cdef'.
            MyButton tempMyButton = sender as MyButton;
            if (tempMyButton.Name == btn_InsertWildCards.Name)
            {
                string str = textBox_IdeaName.Text;
                int selectStart = textBox_IdeaName.SelectionStart;
                int selectLength = textBox_IdeaName.SelectionLength;
                // The Text assignment raises textBox_TextChanged, which counts no bytes for the
                // braces and shows the wrapped text in red in the preview.
                textBox_IdeaName.Text = str.Substring(0, selectStart) + "{" + str.Substring(selectStart, selectLength) + "}" + str.Substring(selectStart + selectLength, str.Length - (selectStart + selectLength));
                textBox_IdeaName.SelectionStart = selectStart + 1;
                textBox_IdeaName.Focus();
            }
            else if (tempMyButton.Name == btn_DescOne.Name)
            {
                string str = textBox_DescOne.Text;
                int selectStart = textBox_DescOne.SelectionStart;
                int selectLength = textBox_DescOne.SelectionLength;
                textBox_DescOne.Text = str.Substring(0, selectStart) + "{" + str.Substring(selectStart, selectLength) + "}" + str.Substring(selectStart + selectLength, str.Length - (selectStart + selectLength));
                textBox_DescOne.SelectionStart = selectStart + 1;
                textBox_DescOne.Focus();
            }
            else if (tempMyButton.Name == btn_DescTwo.Name)
            {
                string str = textBox_DescTwo.Text;
                int selectStart = textBox_DescTwo.SelectionStart;
                int selectLength = textBox_DescTwo.SelectionLength;
                textBox_DescTwo.Text = str.Substring(0, selectStart) + "{" + str.Substring(selectStart, selectLength) + "}" + str.Substring(selectStart + selectLength, str.Length - (selectStart + selectLength));
                textBox_DescTwo.SelectionStart = selectStart + 1;
                textBox_DescTwo.Focus();
            }
        }

        /// <summary>
        /// 是否已经存在Idea
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        private bool Contain(MIdea idea)
        {
            // Compares titles only, against every idea stored under the group selected in the
            // combo box, and stops at the first match.
            bool result = false;
            List<MIdea> ideaList = BIdea.GetIdeaByGroupuuid(aDbkey, MyTools.MyToString(this.combox_Group.SelectedValue));
            foreach (MIdea modelIdea in ideaList)
            {
                if (idea.Title == modelIdea.Title)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 场景：点击保存按钮添加保存
        ///        在创意表中验证（Title，Description1，Description2）三者组合是否已经存在
        ///        如果存在，提示用户已经存在
        ///        如果不存在，则加入
        /// </summary>
        private bool Add()
        {
            // These checks only move focus to the first empty box; they do not end the method.
            if (string.IsNullOrEmpty(textBox_IdeaName.Text))
            {
                textBox_IdeaName.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_DescOne.Text))
            {
                textBox_DescOne.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_DescTwo.Text))
            {
                textBox_DescTwo.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_VisitUrl.Text))
            {
                textBox_VisitUrl.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_ShowUrl.Text))
            {
                textBox_ShowUrl.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_MobileVisitUrl.Text))
            {
                textBox_MobileVisitUrl.Focus();
            }
            else if (string.IsNullOrEmpty(textBox_MobileShowUrl.Text))
            {
                textBox_MobileShowUrl.Focus();
            }
            // Index 0 is the placeholder in both combos, so a real plan and a real group must both
            // be chosen.
            if (this.combox_Plan.SelectedIndex <= 0 || this.combox_Group.SelectedIndex <= 0)
            {
                label_Warning.Text = AppErrors.MyIdeaAdd_SelPlanAndGroup_Ver;
                this.combox_Plan.Focus();
                return false;
            }

            MGroup group = this.combox_Group.SelectedItem as MGroup;

            // Counts the ideas already stored under the group. When that count reaches the
            // MaxIdeaOfGroup limit for the account's star level the add is refused, for example
            // with a limit of 50 and 50 stored ideas.
            IList<MIdea> lstIdeas = BIdea.GetIdeaByGroupuuid(aDbkey, group.Groupuuid);
            int limitCount = UpdateConfig.GetLimitCount(aDbkey, BAccount.CurrentAccount.StarLevel, LimitType.MaxIdeaOfGroup);
            if (lstIdeas != null && lstIdeas.Count >= limitCount)
            {
                this.lbTips.Text = string.Format(this.errorTips, limitCount);
                this.lbTips.Visible = true;
                return false;
            }

            aModelIdea.LocalState = ErrorCode.SUCCESS;

            //验证创意
            if (!this.ValidateIdea())
            {
                return false;
            }
            // Plan and group ids come from the selected MGroup itself and overwrite what SetIdea
            // copied from the combo values.
            aModelIdea.Groupuuid = group.Groupuuid;
            aModelIdea.GroupID = group.GroupID;
            aModelIdea.CpcPlanId = group.CpcPlanId;
            aModelIdea.Planuuid = group.Planuuid;
            //获取Tag
            aModelIdea.RepeatTag = IdeaValue.GetIdeaRepeatTag(aModelIdea.Groupuuid, aModelIdea.Title, aModelIdea.Description1,
                        aModelIdea.Description2, aModelIdea.ShowUrl, aModelIdea.VisitUrl);
            //本地验证是否重复
            List<MIdea> lstExistRepeatTagIdea = BIdea.GetExistRepeatTags(aDbkey, new List<string>() { aModelIdea.RepeatTag.ToString() });
            // A repeat-tag match rejects the add, and the user is asked to update and save instead.
            // Only matches still new (Add, as this dialog tags its ideas) get REPEAT_ELEMENT; the
            // read loads RepeatTag alone (Tag 0), so no stored idea is written.
            if (lstExistRepeatTagIdea != null && lstExistRepeatTagIdea.Count > 0)
            {
                List<MIdea> lstUpdateIdea = new List<MIdea>();
                List<MIdea> lstDeleteIdea = lstExistRepeatTagIdea.FindAll(idea => idea.Tag == OnlineType.Add);
                foreach (MIdea existIdea in lstDeleteIdea)
                {
                    existIdea.LocalState = ErrorCode.REPEAT_ELEMENT;
                    lstUpdateIdea.Add(existIdea);
                }
                BIdea.Update(aDbkey, lstUpdateIdea, null, true);
                label_Warning.Text = AppErrors.MyIdeaAdd_PleUpdateSave_Ver;
                return false;
            }

            // Each editable column gets a backup equal to its new value and the EXCEEDUPDATE state
            // before the insert.
            aModelIdea.Description1Backup = aModelIdea.Description1;
            aModelIdea.Description1Tag = ColumnState.EXCEEDUPDATE;

            aModelIdea.Description2Backup = aModelIdea.Description2;
            aModelIdea.Description2Tag = ColumnState.EXCEEDUPDATE;

            aModelIdea.PauseBackup = aModelIdea.Pause;
            aModelIdea.PauseTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.ShowUrlBackup = aModelIdea.ShowUrl;
            aModelIdea.ShowUrlTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.MobileShowUrlBackup = aModelIdea.MobileShowUrl;
            aModelIdea.MobileShowUrlTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.TitleBackup = aModelIdea.Title;
            aModelIdea.TitleTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.VisitUrlBackup = aModelIdea.VisitUrl;
            aModelIdea.VisitUrlTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.MobileVisitUrlBackup = aModelIdea.MobileVisitUrl;
            aModelIdea.MobileVisitUrlTag = ColumnState.EXCEEDUPDATE;

            aModelIdea.PreferenceBackup = aModelIdea.Preference;
            aModelIdea.PreferenceTag = ColumnState.EXCEEDUPDATE;

            //获取Tag
            aModelIdea.RepeatTag = IdeaValue.GetIdeaRepeatTag(aModelIdea.Groupuuid, aModelIdea.Title, aModelIdea.Description1,
                        aModelIdea.Description2, aModelIdea.ShowUrl, aModelIdea.VisitUrl);
            //加入
            BIdea.Insert(aDbkey, aModelIdea, null);
            // The new uuid goes to the front of the shared index list under a lock on that list,
            // so the list is not changed while another holder of the lock is using it.
            if (BIdea.ideaIndexList != null)
            {
                lock (BIdea.ideaIndexList)
                {
                    BIdea.ideaIndexList.Insert(0, aModelIdea.Ideauuid);
                }

                #region 更新全局idea总数
                // BeginInvoke needs a created window handle, so the count refresh is queued on the
                // grid's thread only when the handle exists.
                if (MyApplication.C_Idea.myDGV_idea.IsHandleCreated)
                {
                    MyApplication.C_Idea.myDGV_idea.BeginInvoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Idea.SetDisplayDataCount();
                    }));
                }
                #endregion
            }

            // Publishing the selection lets the next MyIdeaAdd_Load and
            // combox_Plan_SelectedIndexChanged preselect this plan and group.
            BPlan.CurrentPlan = this.currentPlan;
            BGroup.CurrentGroup = this.currentGroup;
            // The account is reloaded to get its Accountuuid, which is used to refresh the tree
            // node of the group the idea went into; the plan tree is then expanded.
            MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, account.Accountuuid, new List<string>() { currentGroup.Groupuuid });
            MyApplication.C_Account.ExpendLeftPlan();//撑开计划树
            return true;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // DialogResult becomes OK only when Add succeeds; on failure the dialog stays open
            // with the warning or tip already shown.
            if (Add())
            {
                DialogResult = DialogResult.OK;
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// 继续添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Continue_Click(object sender, EventArgs e)
        {
        }

        private void linkLabel_URL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The chosen URL gets the HTTP prefix unless it is empty or already prefixed, and goes
            // into both the visit and show boxes. Each assignment runs textBox_TextChanged, so the
            // show box may trim it to its own byte limit.
            MyURLChoose form = new MyURLChoose();
            if (form.ShowDialog() == DialogResult.OK)
            {
                string url = string.IsNullOrEmpty(form.URLStr) || form.URLStr.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || form.URLStr.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL) ? form.URLStr : CpcConstants.HTTP_URL_PROTOCOL + form.URLStr;
                this.textBox_VisitUrl.Text = url;
                this.textBox_VisitUrl.Focus();

                this.textBox_ShowUrl.Text = url;
                this.textBox_ShowUrl.Focus();
            }
        }

        private bool ContainDomains(string url)
        {
            // Without a loaded account every URL passes; otherwise the URL is checked as a show
            // URL, with the flag set to true.
            if (aAccount == null)
            {
                return true;
            }

            return MyTools.ValidateDomains(aAccount.domains, url, true);
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            // Entering any text box while a placeholder plan or group is selected shows a warning
            // and moves focus back to that combo box; the save button is enabled in every case.
            if (this.combox_Plan.SelectedIndex == 0)
            {
                this.label_Warning.Text = AppErrors.MyKeywordAdd_NotSelected_Content;
                this.combox_Plan.Focus();
            }
            else if (this.combox_Group.SelectedIndex == 0)
            {
                this.label_Warning.Text = AppErrors.MyKeywordAdd_NotSelected_Content;
                this.combox_Group.Focus();
            }
            else
            {
                this.label_Warning.Text = "";
            }
            this.btn_Save.Enabled = true;
        }

        private void dialogHeader1_Load(object sender, EventArgs e)
        {

        }

        private void combox_Group_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tracks the group selection, including the placeholder item at index 0.
            this.currentGroup = this.combox_Group.SelectedItem as MGroup;
        }

        private void textBox_DescOne_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                TextBox tb = sender as TextBox;
                tb.SelectAll();
            }

            if (e.Control && e.KeyCode == Keys.X)
            {
                isUserCutOrCopy = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                isUserCutOrCopy = true;
            }
            else
            {
                isUserCutOrCopy = false;
            }
        }

        private void formBottom1_Click(object sender, EventArgs e)
        {

        }

        private void cbPreference_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps aModelIdea.Preference in step with the check box; SetIdea also sets it on
            // every text change.
            this.aModelIdea.Preference = this.cbPreference.Checked ? IdeaPreferenceType.ENABLED : IdeaPreferenceType.DISABLED;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's components container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Each text box's Tag holds its byte limit as text (50 for the title, 80
        /// per description, 1017 for visit URLs, 36 for show URLs), which textBox_TextChanged and
        /// textBox_KeyPress read. MaxLength (1024 and 43) is the limit textBox_KeyPress uses once
        /// the HTTP prefix is present. All seven boxes share the TextChanged, Enter, KeyPress and
        /// Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyIdeaAdd));
            this.label_AddTo = new System.Windows.Forms.Label();
            this.combox_Plan = new Melrorix.MyControl.MyComboBox();
            this.combox_Group = new Melrorix.MyControl.MyComboBox();
            this.label_IdeaName = new System.Windows.Forms.Label();
            this.label_IdeaNameLength = new System.Windows.Forms.Label();
            this.textBox_IdeaName = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_DescOneLength = new System.Windows.Forms.Label();
            this.label_DescOne = new System.Windows.Forms.Label();
            this.textBox_DescOne = new Melrorix.MyControl.MyTextBox(this.components);
            this.textBox_DescTwo = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_DescTwoLength = new System.Windows.Forms.Label();
            this.label_DescTwo = new System.Windows.Forms.Label();
            this.textBox_VisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_LinkURLLength = new System.Windows.Forms.Label();
            this.label_LineURL = new System.Windows.Forms.Label();
            this.textBox_ShowUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_URLLength = new System.Windows.Forms.Label();
            this.label_URL = new System.Windows.Forms.Label();
            this.linkLabel_URL = new System.Windows.Forms.LinkLabel();
            this.btn_InsertWildCards = new Melrorix.MyControl.MyButton();
            this.btn_DescOne = new Melrorix.MyControl.MyButton();
            this.btn_DescTwo = new Melrorix.MyControl.MyButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label_Warning = new System.Windows.Forms.Label();
            this.btn_Save = new Melrorix.MyControl.MyButton();
            this.btn_Cancel = new Melrorix.MyControl.MyButton();
            this.label1 = new System.Windows.Forms.Label();
            this.webBrowser_ideahtml = new System.Windows.Forms.WebBrowser();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.textBox_MobileShowUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_MobileShowUrlLength = new System.Windows.Forms.Label();
            this.label__MobileShowUrl = new System.Windows.Forms.Label();
            this.textBox_MobileVisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_MobileVisitUrlLength = new System.Windows.Forms.Label();
            this.label_mobileVist = new System.Windows.Forms.Label();
            this.lbPreference = new System.Windows.Forms.Label();
            this.cbPreference = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.lbTips = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(731, 34);
            this.dialogHeader1.Title = "添加创意";
            // 
            // label_AddTo
            // 
            this.label_AddTo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_AddTo.Location = new System.Drawing.Point(1, 40);
            this.label_AddTo.Name = "label_AddTo";
            this.label_AddTo.Size = new System.Drawing.Size(194, 12);
            this.label_AddTo.TabIndex = 1;
            this.label_AddTo.Text = "·添加至:";
            // 
            // combox_Plan
            // 
            this.combox_Plan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.combox_Plan.DropDownHeight = 20;
            this.combox_Plan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combox_Plan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.combox_Plan.ForeColor = System.Drawing.Color.Black;
            this.combox_Plan.FormattingEnabled = true;
            this.combox_Plan.IntegralHeight = false;
            this.combox_Plan.ItemHeight = 16;
            this.combox_Plan.Location = new System.Drawing.Point(10, 58);
            this.combox_Plan.Name = "combox_Plan";
            this.combox_Plan.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("combox_Plan.Separators")));
            this.combox_Plan.Size = new System.Drawing.Size(170, 22);
            this.combox_Plan.TabIndex = 2;
            this.combox_Plan.SelectedIndexChanged += new System.EventHandler(this.combox_Plan_SelectedIndexChanged);
            // 
            // combox_Group
            // 
            this.combox_Group.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.combox_Group.DropDownHeight = 20;
            this.combox_Group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combox_Group.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.combox_Group.ForeColor = System.Drawing.Color.Black;
            this.combox_Group.FormattingEnabled = true;
            this.combox_Group.IntegralHeight = false;
            this.combox_Group.ItemHeight = 16;
            this.combox_Group.Location = new System.Drawing.Point(186, 58);
            this.combox_Group.Name = "combox_Group";
            this.combox_Group.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("combox_Group.Separators")));
            this.combox_Group.Size = new System.Drawing.Size(170, 22);
            this.combox_Group.TabIndex = 3;
            this.combox_Group.SelectedIndexChanged += new System.EventHandler(this.combox_Group_SelectedIndexChanged);
            // 
            // label_IdeaName
            // 
            this.label_IdeaName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_IdeaName.Location = new System.Drawing.Point(10, 114);
            this.label_IdeaName.Name = "label_IdeaName";
            this.label_IdeaName.Size = new System.Drawing.Size(130, 12);
            this.label_IdeaName.TabIndex = 4;
            this.label_IdeaName.Text = "输入创意标题：";
            // 
            // label_IdeaNameLength
            // 
            this.label_IdeaNameLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_IdeaNameLength.Location = new System.Drawing.Point(175, 114);
            this.label_IdeaNameLength.Name = "label_IdeaNameLength";
            this.label_IdeaNameLength.Size = new System.Drawing.Size(168, 12);
            this.label_IdeaNameLength.TabIndex = 5;
            this.label_IdeaNameLength.Text = "还可以输入50个字节";
            this.label_IdeaNameLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_IdeaName
            // 
            this.textBox_IdeaName.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_IdeaName.DefaultValue = null;
            this.textBox_IdeaName.Format = "";
            this.textBox_IdeaName.FormatOut = null;
            this.textBox_IdeaName.Location = new System.Drawing.Point(10, 132);
            this.textBox_IdeaName.Name = "textBox_IdeaName";
            this.textBox_IdeaName.Size = new System.Drawing.Size(343, 21);
            this.textBox_IdeaName.TabIndex = 6;
            this.textBox_IdeaName.Tag = "50";
            this.textBox_IdeaName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_IdeaName.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_IdeaName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_IdeaName_KeyDown);
            this.textBox_IdeaName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_IdeaName.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_DescOneLength
            // 
            this.label_DescOneLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DescOneLength.Location = new System.Drawing.Point(177, 185);
            this.label_DescOneLength.Name = "label_DescOneLength";
            this.label_DescOneLength.Size = new System.Drawing.Size(166, 12);
            this.label_DescOneLength.TabIndex = 8;
            this.label_DescOneLength.Text = "还可以输入80个字节";
            this.label_DescOneLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_DescOne
            // 
            this.label_DescOne.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DescOne.Location = new System.Drawing.Point(10, 185);
            this.label_DescOne.Name = "label_DescOne";
            this.label_DescOne.Size = new System.Drawing.Size(161, 12);
            this.label_DescOne.TabIndex = 7;
            this.label_DescOne.Text = "输入创意描述第一行：";
            // 
            // textBox_DescOne
            // 
            this.textBox_DescOne.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_DescOne.DefaultValue = null;
            this.textBox_DescOne.Format = "";
            this.textBox_DescOne.FormatOut = null;
            this.textBox_DescOne.Location = new System.Drawing.Point(10, 203);
            this.textBox_DescOne.Multiline = true;
            this.textBox_DescOne.Name = "textBox_DescOne";
            this.textBox_DescOne.Size = new System.Drawing.Size(343, 42);
            this.textBox_DescOne.TabIndex = 9;
            this.textBox_DescOne.Tag = "80";
            this.textBox_DescOne.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_DescOne.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_DescOne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_DescOne_KeyDown);
            this.textBox_DescOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_DescOne.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox_DescTwo
            // 
            this.textBox_DescTwo.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_DescTwo.DefaultValue = null;
            this.textBox_DescTwo.Format = "";
            this.textBox_DescTwo.FormatOut = null;
            this.textBox_DescTwo.Location = new System.Drawing.Point(10, 295);
            this.textBox_DescTwo.Multiline = true;
            this.textBox_DescTwo.Name = "textBox_DescTwo";
            this.textBox_DescTwo.Size = new System.Drawing.Size(343, 42);
            this.textBox_DescTwo.TabIndex = 12;
            this.textBox_DescTwo.Tag = "80";
            this.textBox_DescTwo.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_DescTwo.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_DescTwo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_DescOne_KeyDown);
            this.textBox_DescTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_DescTwo.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_DescTwoLength
            // 
            this.label_DescTwoLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DescTwoLength.Location = new System.Drawing.Point(186, 277);
            this.label_DescTwoLength.Name = "label_DescTwoLength";
            this.label_DescTwoLength.Size = new System.Drawing.Size(157, 12);
            this.label_DescTwoLength.TabIndex = 11;
            this.label_DescTwoLength.Text = "还可以输入80个字节";
            this.label_DescTwoLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_DescTwo
            // 
            this.label_DescTwo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DescTwo.Location = new System.Drawing.Point(10, 277);
            this.label_DescTwo.Name = "label_DescTwo";
            this.label_DescTwo.Size = new System.Drawing.Size(157, 12);
            this.label_DescTwo.TabIndex = 10;
            this.label_DescTwo.Text = "输入创意描述第二行：";
            // 
            // textBox_VisitUrl
            // 
            this.textBox_VisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_VisitUrl.DefaultValue = null;
            this.textBox_VisitUrl.Format = "";
            this.textBox_VisitUrl.FormatOut = null;
            this.textBox_VisitUrl.Location = new System.Drawing.Point(10, 387);
            this.textBox_VisitUrl.MaxLength = 1024;
            this.textBox_VisitUrl.Name = "textBox_VisitUrl";
            this.textBox_VisitUrl.Size = new System.Drawing.Size(343, 21);
            this.textBox_VisitUrl.TabIndex = 15;
            this.textBox_VisitUrl.Tag = "1017";
            this.textBox_VisitUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_VisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_VisitUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_VisitUrl.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_LinkURLLength
            // 
            this.label_LinkURLLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_LinkURLLength.Location = new System.Drawing.Point(175, 369);
            this.label_LinkURLLength.Name = "label_LinkURLLength";
            this.label_LinkURLLength.Size = new System.Drawing.Size(180, 12);
            this.label_LinkURLLength.TabIndex = 14;
            this.label_LinkURLLength.Text = "还可以输入1017个字节";
            this.label_LinkURLLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_LineURL
            // 
            this.label_LineURL.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_LineURL.Location = new System.Drawing.Point(10, 369);
            this.label_LineURL.Name = "label_LineURL";
            this.label_LineURL.Size = new System.Drawing.Size(135, 12);
            this.label_LineURL.TabIndex = 13;
            this.label_LineURL.Text = "输入访问URL：";
            // 
            // textBox_ShowUrl
            // 
            this.textBox_ShowUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_ShowUrl.DefaultValue = null;
            this.textBox_ShowUrl.Format = "";
            this.textBox_ShowUrl.FormatOut = null;
            this.textBox_ShowUrl.Location = new System.Drawing.Point(10, 450);
            this.textBox_ShowUrl.MaxLength = 43;
            this.textBox_ShowUrl.Name = "textBox_ShowUrl";
            this.textBox_ShowUrl.Size = new System.Drawing.Size(343, 21);
            this.textBox_ShowUrl.TabIndex = 18;
            this.textBox_ShowUrl.Tag = "36";
            this.textBox_ShowUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_ShowUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_ShowUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_ShowUrl.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_URLLength
            // 
            this.label_URLLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_URLLength.Location = new System.Drawing.Point(173, 432);
            this.label_URLLength.Name = "label_URLLength";
            this.label_URLLength.Size = new System.Drawing.Size(170, 12);
            this.label_URLLength.TabIndex = 17;
            this.label_URLLength.Text = "还可以输入36个字节";
            this.label_URLLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_URL
            // 
            this.label_URL.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_URL.Location = new System.Drawing.Point(10, 432);
            this.label_URL.Name = "label_URL";
            this.label_URL.Size = new System.Drawing.Size(135, 12);
            this.label_URL.TabIndex = 16;
            this.label_URL.Text = "输入显示URL：";
            // 
            // linkLabel_URL
            // 
            this.linkLabel_URL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_URL.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            this.linkLabel_URL.Location = new System.Drawing.Point(10, 414);
            this.linkLabel_URL.Name = "linkLabel_URL";
            this.linkLabel_URL.Size = new System.Drawing.Size(101, 12);
            this.linkLabel_URL.TabIndex = 20;
            this.linkLabel_URL.TabStop = true;
            this.linkLabel_URL.Text = "查看推广注册域名";
            this.linkLabel_URL.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            this.linkLabel_URL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_URL_LinkClicked);
            // 
            // btn_InsertWildCards
            // 
            this.btn_InsertWildCards.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_InsertWildCards.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_InsertWildCards.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_InsertWildCards.Location = new System.Drawing.Point(10, 159);
            this.btn_InsertWildCards.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_InsertWildCards.Name = "btn_InsertWildCards";
            this.btn_InsertWildCards.Size = new System.Drawing.Size(99, 20);
            this.btn_InsertWildCards.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_InsertWildCards.TabIndex = 21;
            this.btn_InsertWildCards.Text = "插入通配符";
            this.btn_InsertWildCards.UseVisualStyleBackColor = true;
            this.btn_InsertWildCards.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_DescOne
            // 
            this.btn_DescOne.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_DescOne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_DescOne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DescOne.Location = new System.Drawing.Point(10, 251);
            this.btn_DescOne.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_DescOne.Name = "btn_DescOne";
            this.btn_DescOne.Size = new System.Drawing.Size(99, 20);
            this.btn_DescOne.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_DescOne.TabIndex = 22;
            this.btn_DescOne.Text = "插入通配符";
            this.btn_DescOne.UseVisualStyleBackColor = true;
            this.btn_DescOne.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_DescTwo
            // 
            this.btn_DescTwo.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_DescTwo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_DescTwo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DescTwo.Location = new System.Drawing.Point(10, 343);
            this.btn_DescTwo.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_DescTwo.Name = "btn_DescTwo";
            this.btn_DescTwo.Size = new System.Drawing.Size(99, 20);
            this.btn_DescTwo.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_DescTwo.TabIndex = 23;
            this.btn_DescTwo.Text = "插入通配符";
            this.btn_DescTwo.UseVisualStyleBackColor = true;
            this.btn_DescTwo.Click += new System.EventHandler(this.btn_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(6, 593);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(702, 1);
            this.label13.TabIndex = 24;
            // 
            // label_Warning
            // 
            this.label_Warning.AutoSize = true;
            this.label_Warning.ForeColor = System.Drawing.Color.Red;
            this.label_Warning.Location = new System.Drawing.Point(10, 575);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(29, 12);
            this.label_Warning.TabIndex = 25;
            this.label_Warning.Text = "提示";
            // 
            // btn_Save
            // 
            this.btn_Save.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Save.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Save.Location = new System.Drawing.Point(258, 620);
            this.btn_Save.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 22);
            this.btn_Save.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Save.TabIndex = 27;
            this.btn_Save.Text = "保存创意";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(375, 620);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 22);
            this.btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 28;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(371, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "·创意预览:";
            // 
            // webBrowser_ideahtml
            // 
            this.webBrowser_ideahtml.AllowWebBrowserDrop = false;
            this.webBrowser_ideahtml.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_ideahtml.Location = new System.Drawing.Point(378, 60);
            this.webBrowser_ideahtml.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_ideahtml.Name = "webBrowser_ideahtml";
            this.webBrowser_ideahtml.ScrollBarsEnabled = false;
            this.webBrowser_ideahtml.Size = new System.Drawing.Size(340, 498);
            this.webBrowser_ideahtml.TabIndex = 29;
            // 
            // linkLabel1
            // 
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            this.linkLabel1.Location = new System.Drawing.Point(6, 522);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(0, 0);
            this.linkLabel1.TabIndex = 37;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "查看推广注册域名";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            // 
            // textBox_MobileShowUrl
            // 
            this.textBox_MobileShowUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_MobileShowUrl.DefaultValue = null;
            this.textBox_MobileShowUrl.Format = "";
            this.textBox_MobileShowUrl.FormatOut = null;
            this.textBox_MobileShowUrl.Location = new System.Drawing.Point(10, 551);
            this.textBox_MobileShowUrl.MaxLength = 43;
            this.textBox_MobileShowUrl.Name = "textBox_MobileShowUrl";
            this.textBox_MobileShowUrl.Size = new System.Drawing.Size(343, 21);
            this.textBox_MobileShowUrl.TabIndex = 35;
            this.textBox_MobileShowUrl.Tag = "36";
            this.textBox_MobileShowUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_MobileShowUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_MobileShowUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_MobileShowUrl.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_MobileShowUrlLength
            // 
            this.label_MobileShowUrlLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MobileShowUrlLength.Location = new System.Drawing.Point(169, 533);
            this.label_MobileShowUrlLength.Name = "label_MobileShowUrlLength";
            this.label_MobileShowUrlLength.Size = new System.Drawing.Size(170, 12);
            this.label_MobileShowUrlLength.TabIndex = 34;
            this.label_MobileShowUrlLength.Text = "还可以输入36个字节";
            this.label_MobileShowUrlLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label__MobileShowUrl
            // 
            this.label__MobileShowUrl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label__MobileShowUrl.Location = new System.Drawing.Point(10, 533);
            this.label__MobileShowUrl.Name = "label__MobileShowUrl";
            this.label__MobileShowUrl.Size = new System.Drawing.Size(135, 12);
            this.label__MobileShowUrl.TabIndex = 33;
            this.label__MobileShowUrl.Text = "移动显示URL：";
            // 
            // textBox_MobileVisitUrl
            // 
            this.textBox_MobileVisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_MobileVisitUrl.DefaultValue = null;
            this.textBox_MobileVisitUrl.Format = "";
            this.textBox_MobileVisitUrl.FormatOut = null;
            this.textBox_MobileVisitUrl.Location = new System.Drawing.Point(10, 498);
            this.textBox_MobileVisitUrl.MaxLength = 1024;
            this.textBox_MobileVisitUrl.Name = "textBox_MobileVisitUrl";
            this.textBox_MobileVisitUrl.Size = new System.Drawing.Size(343, 21);
            this.textBox_MobileVisitUrl.TabIndex = 32;
            this.textBox_MobileVisitUrl.Tag = "1017";
            this.textBox_MobileVisitUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_MobileVisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_MobileVisitUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox_MobileVisitUrl.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label_MobileVisitUrlLength
            // 
            this.label_MobileVisitUrlLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MobileVisitUrlLength.Location = new System.Drawing.Point(171, 480);
            this.label_MobileVisitUrlLength.Name = "label_MobileVisitUrlLength";
            this.label_MobileVisitUrlLength.Size = new System.Drawing.Size(180, 12);
            this.label_MobileVisitUrlLength.TabIndex = 31;
            this.label_MobileVisitUrlLength.Text = "还可以输入1017个字节";
            this.label_MobileVisitUrlLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_mobileVist
            // 
            this.label_mobileVist.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_mobileVist.Location = new System.Drawing.Point(10, 480);
            this.label_mobileVist.Name = "label_mobileVist";
            this.label_mobileVist.Size = new System.Drawing.Size(135, 12);
            this.label_mobileVist.TabIndex = 30;
            this.label_mobileVist.Text = "移动访问URL：";
            // 
            // lbPreference
            // 
            this.lbPreference.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPreference.Location = new System.Drawing.Point(10, 93);
            this.lbPreference.Name = "lbPreference";
            this.lbPreference.Size = new System.Drawing.Size(130, 12);
            this.lbPreference.TabIndex = 39;
            this.lbPreference.Text = "选择创意偏好：";
            // 
            // cbPreference
            // 
            this.cbPreference.AChilds = null;
            this.cbPreference.AParent = null;
            this.cbPreference.AutoSize = true;
            this.cbPreference.Location = new System.Drawing.Point(109, 92);
            this.cbPreference.Name = "cbPreference";
            this.cbPreference.Size = new System.Drawing.Size(72, 16);
            this.cbPreference.SkipParent = false;
            this.cbPreference.TabIndex = 40;
            this.cbPreference.Text = "八准创意";
            this.cbPreference.UseVisualStyleBackColor = true;
            this.cbPreference.CheckedChanged += new System.EventHandler(this.cbPreference_CheckedChanged);
            // 
            // lbTips
            // 
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            this.lbTips.Location = new System.Drawing.Point(14, 602);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(467, 12);
            this.lbTips.TabIndex = 41;
            this.lbTips.Text = "对不起，新建创意失败，本账户下该推广组下的创意数量最多为{0}，目前已达到上限。";
            this.lbTips.Visible = false;
            // 
            // MyIdeaAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(731, 650);
            this.CloseButton = true;
            this.Controls.Add(this.lbTips);
            this.Controls.Add(this.cbPreference);
            this.Controls.Add(this.lbPreference);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.textBox_MobileShowUrl);
            this.Controls.Add(this.label_MobileShowUrlLength);
            this.Controls.Add(this.label__MobileShowUrl);
            this.Controls.Add(this.textBox_MobileVisitUrl);
            this.Controls.Add(this.label_MobileVisitUrlLength);
            this.Controls.Add(this.label_mobileVist);
            this.Controls.Add(this.webBrowser_ideahtml);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.label_Warning);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btn_DescTwo);
            this.Controls.Add(this.btn_DescOne);
            this.Controls.Add(this.btn_InsertWildCards);
            this.Controls.Add(this.linkLabel_URL);
            this.Controls.Add(this.textBox_ShowUrl);
            this.Controls.Add(this.label_URLLength);
            this.Controls.Add(this.label_URL);
            this.Controls.Add(this.textBox_VisitUrl);
            this.Controls.Add(this.label_LinkURLLength);
            this.Controls.Add(this.label_LineURL);
            this.Controls.Add(this.textBox_DescTwo);
            this.Controls.Add(this.label_DescTwoLength);
            this.Controls.Add(this.label_DescTwo);
            this.Controls.Add(this.textBox_DescOne);
            this.Controls.Add(this.label_DescOneLength);
            this.Controls.Add(this.label_DescOne);
            this.Controls.Add(this.textBox_IdeaName);
            this.Controls.Add(this.label_IdeaNameLength);
            this.Controls.Add(this.label_IdeaName);
            this.Controls.Add(this.combox_Group);
            this.Controls.Add(this.combox_Plan);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_AddTo);
            this.HeaderText = "添加创意";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximumSize = new System.Drawing.Size(731, 650);
            this.MinimumSize = new System.Drawing.Size(731, 526);
            this.Name = "MyIdeaAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MyIdeaAdd";
            this.Load += new System.EventHandler(this.MyIdeaAdd_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.label_AddTo, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.combox_Plan, 0);
            this.Controls.SetChildIndex(this.combox_Group, 0);
            this.Controls.SetChildIndex(this.label_IdeaName, 0);
            this.Controls.SetChildIndex(this.label_IdeaNameLength, 0);
            this.Controls.SetChildIndex(this.textBox_IdeaName, 0);
            this.Controls.SetChildIndex(this.label_DescOne, 0);
            this.Controls.SetChildIndex(this.label_DescOneLength, 0);
            this.Controls.SetChildIndex(this.textBox_DescOne, 0);
            this.Controls.SetChildIndex(this.label_DescTwo, 0);
            this.Controls.SetChildIndex(this.label_DescTwoLength, 0);
            this.Controls.SetChildIndex(this.textBox_DescTwo, 0);
            this.Controls.SetChildIndex(this.label_LineURL, 0);
            this.Controls.SetChildIndex(this.label_LinkURLLength, 0);
            this.Controls.SetChildIndex(this.textBox_VisitUrl, 0);
            this.Controls.SetChildIndex(this.label_URL, 0);
            this.Controls.SetChildIndex(this.label_URLLength, 0);
            this.Controls.SetChildIndex(this.textBox_ShowUrl, 0);
            this.Controls.SetChildIndex(this.linkLabel_URL, 0);
            this.Controls.SetChildIndex(this.btn_InsertWildCards, 0);
            this.Controls.SetChildIndex(this.btn_DescOne, 0);
            this.Controls.SetChildIndex(this.btn_DescTwo, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.label_Warning, 0);
            this.Controls.SetChildIndex(this.btn_Save, 0);
            this.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.Controls.SetChildIndex(this.webBrowser_ideahtml, 0);
            this.Controls.SetChildIndex(this.label_mobileVist, 0);
            this.Controls.SetChildIndex(this.label_MobileVisitUrlLength, 0);
            this.Controls.SetChildIndex(this.textBox_MobileVisitUrl, 0);
            this.Controls.SetChildIndex(this.label__MobileShowUrl, 0);
            this.Controls.SetChildIndex(this.label_MobileShowUrlLength, 0);
            this.Controls.SetChildIndex(this.textBox_MobileShowUrl, 0);
            this.Controls.SetChildIndex(this.linkLabel1, 0);
            this.Controls.SetChildIndex(this.lbPreference, 0);
            this.Controls.SetChildIndex(this.cbPreference, 0);
            this.Controls.SetChildIndex(this.lbTips, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls: the seven MyTextBox fields are the idea's input boxes, and
        /// the label_*Length fields are the remaining-byte labels rewritten from the captured
        /// templates.
        /// </summary>
        private System.Windows.Forms.Label label_AddTo;
        private Melrorix.MyControl.MyComboBox combox_Plan;
        private Melrorix.MyControl.MyComboBox combox_Group;
        private System.Windows.Forms.Label label_IdeaName;
        private System.Windows.Forms.Label label_IdeaNameLength;
        private Melrorix.MyControl.MyTextBox textBox_IdeaName;
        private System.Windows.Forms.Label label_DescOneLength;
        private System.Windows.Forms.Label label_DescOne;
        private Melrorix.MyControl.MyTextBox textBox_DescOne;
        private Melrorix.MyControl.MyTextBox textBox_DescTwo;
        private System.Windows.Forms.Label label_DescTwoLength;
        private System.Windows.Forms.Label label_DescTwo;
        private Melrorix.MyControl.MyTextBox textBox_VisitUrl;
        private System.Windows.Forms.Label label_LinkURLLength;
        private System.Windows.Forms.Label label_LineURL;
        private Melrorix.MyControl.MyTextBox textBox_ShowUrl;
        private System.Windows.Forms.Label label_URLLength;
        private System.Windows.Forms.Label label_URL;
        private System.Windows.Forms.LinkLabel linkLabel_URL;
        private Melrorix.MyControl.MyButton btn_InsertWildCards;
        private Melrorix.MyControl.MyButton btn_DescOne;
        private Melrorix.MyControl.MyButton btn_DescTwo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label_Warning;
        private Melrorix.MyControl.MyButton btn_Save;
        private Melrorix.MyControl.MyButton btn_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.WebBrowser webBrowser_ideahtml;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private Melrorix.MyControl.MyTextBox textBox_MobileShowUrl;
        private System.Windows.Forms.Label label_MobileShowUrlLength;
        private System.Windows.Forms.Label label__MobileShowUrl;
        private Melrorix.MyControl.MyTextBox textBox_MobileVisitUrl;
        private System.Windows.Forms.Label label_MobileVisitUrlLength;
        private System.Windows.Forms.Label label_mobileVist;
        private System.Windows.Forms.Label lbPreference;
        /// <summary>
        /// Preference check box; InitializeSmallAccountComponent sets its visibility and
        /// RefreshChannelUI then sets it again.
        /// </summary>
        private Melrorix.MyControl.MyControl.MyCheckBox cbPreference;
        private System.Windows.Forms.Label lbTips;
    }//end
}//end
