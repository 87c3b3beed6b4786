/*
 * Shows a paged live preview of how a keyword's promotion appears, for a chosen device, province
 * and, for some accounts, city. The constructors fill the keyword box and region lists through
 * Initalize, which needs the controls from InitializeComponent, so it runs after it. A search or
 * page button calls SearchKeyWords, which asks ServicePagePreview for PC or mobile HTML, decodes
 * it and loads it into the embedded browser. Device and region choices are saved to
 * MyApplication.C_MainForm.PopuSetting after each search and restored when the dialog loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Log;
using System.Linq;

namespace Melrorix.Windows
{
    public partial class Popualize : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// Built once in Initalize from the current user's login data and reused for every preview
        /// request.
        /// </summary>
        private MyAuthHeader _authHeader;
        private ServicePagePreview pagePriview;
        Dictionary<string, int> codeProvinceDic = new Dictionary<string, int>();
        /// <summary>
        /// Province name to city names; its keys fill cmbRegion and a province's list fills
        /// cmbSubRegion.
        /// </summary>
        Dictionary<string, List<string>> provinceCityDic;
        /// <summary>
        /// Set by LoadingCity; decides whether the city box is shown and whether a city code is
        /// sent.
        /// </summary>
        private bool isSmallAccount;
        private int nCurPage = 1;
        /// <summary>
        /// The setter keeps the page label and paging buttons in step with the value, e.g. 1
        /// disables previous and 1000 disables next; it does not clamp the value itself.
        /// </summary>
        public int NCurPage
        {
            get
            {
                return nCurPage;
            }
            set
            {
                nCurPage = value;
                lbCurPage.Text = "第" + nCurPage.ToString() + "页";
                if (nCurPage <= 1)
                {
                    myButtonPrePage.Enabled = false;
                }
                else
                {
                    myButtonPrePage.Enabled = true;
                }
                if (nCurPage >= 1000)
                {
                    myButtonNextPage.Enabled = false;
                }
                else
                {
                    myButtonNextPage.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 创建新窗口都取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Keeps links clicked inside the preview from opening separate browser windows.
            e.Cancel = true;
        }
        /// <summary>
        /// Keywords offered in the box; SearchKeyWords puts a new one at the front, so the newest
        /// comes first.
        /// </summary>
        List<string> keywords = new List<string>();
        /// <summary>
        /// True when the caller passed a keyword list; the box is then pick-only rather than free
        /// text.
        /// </summary>
        bool isListSearch = true;

        /// <summary>
        /// 初始化赛选中的
        /// </summary>
        /// <param name="popSetting">用于挑选的设置</param>
        public Popualize(RENNOTIA.Model.SaveSetting.MPopulalize popSetting)
        {
            InitializeComponent();
            isListSearch = false;
            Initalize();
        }

        public Popualize(List<string> items, RENNOTIA.Model.SaveSetting.MPopulalize popSetting)
        {
            // Assigned before Initalize so the keyword box gets these items.
            keywords = items;
            InitializeComponent();
            isListSearch = true;
            Initalize();
        }

        private void Initalize()
        {
            myComboBox.Items.Clear();
            foreach (string keyword in keywords)
            {
                myComboBox.Items.Add(keyword);
            }
            if (myComboBox.Items.Count > 0)
            {
                myComboBox.SelectedIndex = 0;
            }
            // DropDownList only allows existing items; DropDown also allows typing a keyword.
            myComboBox.DropDownStyle = isListSearch ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;

            provinceCityDic = RegionService.GetProvinceStrCityStrDic();
            codeProvinceDic = RegionService.getRegionsCodeDic();
            // The "无地区" entry is dropped so it is never offered as a region.
            if (provinceCityDic.ContainsKey("无地区"))
            {
                provinceCityDic.Remove("无地区");
            }
            LoadingCity();

            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            pagePriview = new ServicePagePreview();
      
            // Wired here rather than in the designer; without it links could open new windows.
            webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(webBrowser1_NewWindow);
        }

        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
        }
        private String restoreInputText = string.Empty;
        /// <summary>
        /// Normalizes typed text and caps its length: traditional characters become simplified,
        /// full-width become half-width, then ReplaceChar runs. Text over 40 bytes in
        /// Encoding.Default is replaced by the last accepted text, e.g. with a two-byte code page
        /// 20 Chinese characters (40 bytes) pass and a 21st reverts the box.
        /// </summary>
        private void myComboBox_TextChanged(object sender, EventArgs e)
        {
            string keyword = myComboBox.Text;
            if (string.IsNullOrEmpty(keyword))
            {
                return;
            }
            string strKeyword = keyword;
            strKeyword = myComboBox.Text;
            strKeyword = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyConvert.ConvertCHTToCHS(strKeyword)));

            int keyWordsLength = System.Text.Encoding.Default.GetBytes(strKeyword).Length;
            if (keyWordsLength <= 40)
            {
                restoreInputText = strKeyword;
            }

            myComboBox.Text = keyWordsLength <= 40 ? strKeyword : restoreInputText;
            // Replacing Text moves the caret, so it is put back at the end to keep typing natural.
            myComboBox.Select(myComboBox.Text.Length, 0);
        }

        /// <summary>
        /// 加载全国地区数据
        /// </summary>
        void LoadingCity()
        {
            // With no region data the province box stays empty and isSmallAccount stays false.
            if (provinceCityDic != null
                && provinceCityDic.Count > 0)
            {
                cmbRegion.Items.AddRange(provinceCityDic.Keys.ToArray());

                // Accounts flagged for "region_city" also get the city box.
                isSmallAccount = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "region_city");

                if (isSmallAccount == false)
                {
                    cmbSubRegion.Visible = false;
                }
                else
                {
                    cmbSubRegion.Visible = true;
                }
            }
        }

        /// <summary>
        /// Fetches and shows preview page npage for the current keyword; with empty text it clears
        /// the tip labels and shows a warning instead of calling the service.
        /// </summary>
        private void SearchKeyWords(int npage)
        {
            if (!string.IsNullOrEmpty(myComboBox.Text))
            {
                //添加关键词到
                if (isListSearch&&!keywords.Contains(myComboBox.Text))
                {
                    List<string> newKeywords = new List<string>();
                    newKeywords.Add(myComboBox.Text);
                    newKeywords.AddRange(keywords.ToArray());
                    keywords = newKeywords;
                    myComboBox.Items.Clear();
                    myComboBox.Items.AddRange(keywords.ToArray());
                    myComboBox.DropDownStyle =keywords.Count>0? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                }
                InitializeShowRegion();
                string html = string.Empty;
                string subRegionCode = "";
                // Province code comes from the selected province name; the account flag is passed
                // through.
                string regionCode = PopualizeRegion.GetProvinceCodeForDaphane(cmbRegion.Items[cmbRegion.SelectedIndex].ToString(),isSmallAccount);
                // Only these accounts send a city code; with no city selected the province name is
                // used to look one up.
                if (isSmallAccount)
                {
                    if (cmbSubRegion.SelectedIndex != -1)
                    {
                        subRegionCode = PopualizeRegion.GetSmallAccountCityCode(cmbSubRegion.Items[cmbSubRegion.SelectedIndex].ToString(),isSmallAccount);
                    }
                    else
                    {
                        subRegionCode = PopualizeRegion.GetSmallAccountCityCode(cmbRegion.Items[cmbRegion.SelectedIndex].ToString(), isSmallAccount);
                    }
                }
                MyResHeader reshead = new MyResHeader();
                try
                {
                    if (radioPcButton.Checked)
                    {
                        reshead = pagePriview.GetPagePreview(_authHeader, myComboBox.Text, regionCode, subRegionCode, npage, out html);
                    }
                    else
                    {
                        reshead = pagePriview.GetMobilePagePreview(_authHeader, myComboBox.Text, regionCode, subRegionCode, npage, out html);
                    }

                    // On failure the error texts are joined into the page; code 1024001 gets a
                    // fixed "too frequent, wait a minute" notice instead of its message, and both
                    // paging buttons are disabled.
                    if (reshead.IsFail)
                    {
                        html = string.Empty;
                        foreach (MyFailure item in reshead.failures)
                        {
                            if (item.code.ToString().Equals("1024001"))
                                html += "您的操作过于频繁，请稍等1分钟后再试，谢谢！";
                            else
                                html += item.message;
                        }

                        myButtonNextPage.Enabled = false;
                        myButtonPrePage.Enabled = false;
                    }
                    else
                    {
                        // Successful results arrive encoded; they are decoded with the preview key
                        // and the device flag.
                        html = MyDesAlgorithm.Decode(RENNOTIA.Model.MelrorixEnum.MyKeys.Popualize, html, radioPcButton.Checked);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged, and a notice replaces the result. No dialog is shown to the user.
                    MyLog.Windows.Print.Info("连接出错:" + ex.Message);
                    html = "连接出错，请稍后再试！";
                }
                // An empty result leaves the previous page and tip text unchanged, e.g. a failure
                // with no listed failures.
                if (!string.IsNullOrEmpty(html))
                {
                    // Script errors in the returned page are suppressed so they do not raise
                    // dialogs.
                    webBrowser1.ScriptErrorsSuppressed = true;
                    webBrowser1.DocumentText = html;

                    // The red keyword label sits between these two labels in the flow panel,
                    // forming one sentence.
                    labelTip.Text = "关键词“";
                    label5.Text = "”推广实况如下：";
                    lbKeyword.Text = myComboBox.Text;
                    labelTip2.Text = "如搜狗快照与搜狗正常搜索结果有差异，" +
                                       "属于正常情况范围。";
                    webBrowser1.IsWebBrowserContextMenuEnabled = false;
                    flpTip.Refresh();
                }
            }
            else
            {
                labelTip.Text = string.Empty;
                labelTip2.Text = string.Empty;
                label5.Text = string.Empty;
                lbKeyword.Text = string.Empty;
                MyMessageDialog msgdlg = new MyMessageDialog("提示", "请输入关键词！", DialogType.WARNING);
                msgdlg.ShowDialog();
                msgdlg.Dispose();
            }
        }
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// Always restarts at page 1, then saves device and region choices for the next time the
        /// dialog opens; the city index is saved only when the city box is shown.
        /// </summary>
        private void mySeachButton_Click(object sender, EventArgs e)
        {
            NCurPage = 1;
            SearchKeyWords(1);

            MyApplication.C_MainForm.PopuSetting.IsPc = radioPcButton.Checked;
            MyApplication.C_MainForm.PopuSetting.RegionIndex = cmbRegion.SelectedIndex;
            if (cmbSubRegion.Visible)
            {
                MyApplication.C_MainForm.PopuSetting.SubRegionIndex = cmbSubRegion.SelectedIndex;
            }
        }
        private void InitializeShowRegion()
        {
            // The mobile preview is drawn in a narrower browser (301 wide against 780 for PC).
            webBrowser1.Width = radioPcButton.Checked ? 780 : 301;
            webBrowser1.Visible = true;
            myButtonNextPage.Visible = true;
            myButtonPrePage.Visible = true;
            lbCurPage.Visible = true;
        }

        /// <summary>
        /// Returns the dialog to its starting state: PC, region "北京" (IndexOf gives -1 and clears
        /// the selection if absent), empty keyword, hidden preview and paging, and a free-text
        /// keyword box with no saved keywords.
        /// </summary>
        private void myResetButton_Click(object sender, EventArgs e)
        {
            myComboBox.Items.Clear();
            radioPcButton.Checked = true;
            cmbRegion.SelectedIndex = cmbRegion.Items.IndexOf("北京");
            myComboBox.Text = string.Empty;
            labelTip.Text = string.Empty;
            labelTip2.Text = string.Empty;
            label5.Text = string.Empty;
            lbKeyword.Text = string.Empty;
            webBrowser1.DocumentText = string.Empty;
            webBrowser1.Visible = false;
            radioPcButton.Checked = true;
            cmbRegion.SelectedIndex = cmbRegion.Items.IndexOf("北京");
            myButtonPrePage.Visible = false;
            myButtonNextPage.Visible = false;
            lbCurPage.Visible = false;
            keywords.Clear();
            myComboBox.DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>
        /// 一级地区下拉菜单的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myRegion_SelectChanged(object sender, EventArgs e)
        {
            // Only accounts with city access refill the city box; the first city is then selected.
            int regionIndex = cmbRegion.SelectedIndex;
            if (regionIndex >= 0 && BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "region_city")) //是否为小客户
            {
                if (provinceCityDic != null && provinceCityDic.Count > 0)
                {
                    string province = cmbRegion.Items[regionIndex].ToString();
                    if (provinceCityDic.ContainsKey(province))
                    {
                        cmbSubRegion.Items.Clear();
                        cmbSubRegion.Items.AddRange(provinceCityDic[province].ToArray());
                        if (cmbSubRegion.Items.Count > 0)
                            cmbSubRegion.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 二级地区下拉菜单的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mySubRegion_SelectChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 关键词下拉改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mySelectKwd_SelectedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The property is changed before searching so the label and buttons match the page
        /// requested.
        /// </summary>
        private void myButtonPrePage_Click(object sender, EventArgs e)
        {
            if (NCurPage > 1)
            {
                NCurPage -= 1;
                SearchKeyWords(NCurPage);
            }
        }

        /// <summary>
        /// Pages stop at 1000, the same limit the NCurPage setter uses to disable this button.
        /// </summary>
        private void myButtonNextPage_Click(object sender, EventArgs e)
        {
            if (NCurPage < 1000)
            {
                NCurPage += 1;
                SearchKeyWords(nCurPage);
            }
        }

        private void myComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            
        }

        private void radioMobileButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void Popualize_Load(object sender, EventArgs e)
        {
            // RegionIndex must be -1 or within the province list, or setting SelectedIndex throws.
            if (MyApplication.C_MainForm.PopuSetting.IsPc)
            {
                radioPcButton.Checked = true;
            }
            else
            {
                radioMobileButton.Checked = true;
            }
            // Setting the province first runs myRegion_SelectChanged, which fills the city box
            // that the next check counts.
            cmbRegion.SelectedIndex = MyApplication.C_MainForm.PopuSetting.RegionIndex;
            if (cmbSubRegion.Visible && cmbSubRegion.Items.Count>0)
            {
                cmbSubRegion.SelectedIndex = MyApplication.C_MainForm.PopuSetting.SubRegionIndex;
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The red note about incomplete mobile previews shows only while mobile is chosen.
            lbMobileTip.Visible = radioMobileButton.Checked;
        }
    }
}
