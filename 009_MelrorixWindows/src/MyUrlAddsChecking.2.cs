/*
 * Validates a batch of conversion lines in a background worker while showing a progress bar, then
 * sorts them into accepted and rejected lists that the caller reads through Urls_Add_List and
 * Error_List. The Load handler must run first: it builds the keyword and idea parameter regexes
 * from the names given to the constructor, fetches every known keyword ID for the current account,
 * and only then starts the worker. The worker reads the CSV file's lines followed by the passed-in
 * lines, splits each into a URL and a count, and checks it with modelMatch. Closing the form
 * cancels the worker, and the worker's completion closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Windows.MyClass;
using RENNOTIA.Log;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melrorix.Windows
{
    public class MyUrlAddsChecking : MyControl.MyDialogForm
    {
        private RENNOTIA.Model.DBKey aDbkey;
        private string iCheckingMessage = string.Empty;
        private int iMaxnum = 0;
        private string _csvFileName = string.Empty;
        private string _keywordHit = string.Empty;
        private string _ideaHit = string.Empty;
        /// <summary>
        /// Raw lines from the caller, each in the same CSV form as a file line; they are processed
        /// after the file's lines.
        /// </summary>
        private List<string> _urls;
        /// <summary>
        /// Lines whose URL and count passed every check, with CpcId, Num and (when present) IdeaId
        /// filled in.
        /// </summary>
        private List<MyURLModel> _urls_Add_List;
        public List<MyURLModel> Urls_Add_List { get { return _urls_Add_List; } }
        /// <summary>
        /// Rejected lines; each carries in Reason the message of the first check that failed.
        /// </summary>
        private List<MyURLModel> _error_List;
        public List<MyURLModel> Error_List { get { return _error_List; } }
        HashSet<string> temp;
        RENNOTIA.Model.MAccount aAccount;
        /// <summary>
        /// 全部条数 
        /// </summary>
        public int TotalNum { get; set; }

        public MyUrlAddsChecking(List<string> urls, string csvFile,string keywordHit,string ideaHit)
        {
            InitializeComponent();

            LanguageUpdate();

            _urls = urls;
            _urls_Add_List = new List<MyURLModel>();
            _error_List = new List<MyURLModel>();
            temp = new HashSet<string>();
            _csvFileName = csvFile;
            _keywordHit = keywordHit;
            _ideaHit = ideaHit;
           
        }

        /// <summary>
        /// 语言 更新窗体信息
        /// </summary>
        private void LanguageUpdate()
        {
            HeaderText = AppLanguage.MyGroupAddsChecking_Title;
            //告知用户 检查多少条 
            iCheckingMessage = AppLanguage.MyGroupAddsChecking_Label_Message + "({0}/{1})";
        }

        private void MyUrlAddsChecking_Load(object sender, EventArgs e)
        {
            aDbkey = new RENNOTIA.Model.DBKey
            {
                Type = RENNOTIA.Model.DBType.Account,
                Key = RENNOTIA.Bll.BAccount.CurrentAccount.AccountID.ToString()
            };

            // Each pattern matches ? or &, then the given parameter name, =, and a run of digits
            // captured as group 1; with the name kw, "page?a=1&kw=42&x" captures 42. The name is
            // placed into the pattern as regex text.
            regexKeyword = new Regex(@"[\?&]" + _keywordHit + @"=(\d+)", RegexOptions.Compiled);
            regexIdea = new Regex(@"[\?&]" + _ideaHit + @"=(\d+)", RegexOptions.Compiled);
            // Loaded once here so matchURL can test each keyword ID against it on the worker
            // thread without further lookups.
            allCpcIds = BKeyWord.GetALlkeywordCpcIds(aDbkey);
            if (BUser.CurrentUser != null)
            {
                aAccount = BAccount.GetAccountByAccountId(aDbkey , BUser.CurrentUser.AccountID);
            }


            // The worker starts only after the regexes and ID list above exist, since DoWork reads
            // them.
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 开始检查组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // File lines come first, then the caller's lines, so TotalNum and the progress
                // counts cover both sources.
                List<string> iAddUrls = LoadUrlsFromExcel();
                iAddUrls.AddRange(_urls);
                iMaxnum = iAddUrls != null ? iAddUrls.Count : 0;
                TotalNum = iMaxnum;
                //迭代
                for (int i = 0; i < iAddUrls.Count; i++)
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        break;
                    }
                    // Blank lines are skipped and land in neither list, so the two lists can add
                    // up to less than TotalNum.
                    if (iAddUrls[i].Trim().Length > 0)
                    {
                        MyURLModel item = new MyURLModel();
                        string[] datas = ReadCSVBase.GetLineItem(iAddUrls[i]);
                        string errorMessage = string.Empty;
                        // Column 0 is the URL; if it is missing or blank, Reason records that and
                        // modelMatch skips all further checks, sending the item to Error_List.
                        if (datas.Length > 0 && datas[0].Trim() != string.Empty)
                        {
                            item.URL = MyTools.ReplaceSpace(datas[0].Trim());
                        }
                        else
                        {
                            item.URL = string.Empty;
                            errorMessage += "转化URL不能为空，";
                        }
                        // Column 1 is the count; when absent or blank it defaults to "1", so a
                        // line holding only a URL counts as one conversion.
                        if (datas.Length > 1 && datas[1].Trim() != string.Empty)
                        {
                            item.Count = MyTools.ReplaceSpace(datas[1].Trim());
                        }
                        else
                        {
                            item.Count = "1";
                        }
                        // Strips the trailing full-width comma that each appended message ends
                        // with.
                        item.Reason = errorMessage.TrimEnd('，');
                        if (modelMatch(item))
                        {
                            _urls_Add_List.Add(item);
                        }
                        else
                        {
                            _error_List.Add(item);
                        }
                        
                        // Progress is reported every 1000 lines only; with 2500 lines the bar is
                        // set at 1000 and 2000 and not again.
                        if ((i + 1) % 1000 == 0)//刷新
                        {
                            UpdateCheckingProgress(i + 1, iMaxnum);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop; items checked so far stay in the two lists and the
                // form still closes with OK through RunWorkerCompleted.
                MyLog.Windows.Print.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 加载excel表格 并转化为数组
        /// </summary>
        private List<string> LoadUrlsFromExcel()
        {
            List<string> urls = new List<string>();
            if (!string.IsNullOrEmpty(_csvFileName))
            {
                //读取excel表格
                ReadCSVBase.ImportCsv(_csvFileName, ref urls);
            }
            // Drops header rows, recognised by holding both column titles.
            urls.RemoveAll(url => url.Contains("转化URL") && url.Contains("转化个数"));
            // This runs inside DoWork, so the dialog is shown on the UI thread through Invoke.
            if (urls.Count > 300000)
            {
                //提示最多只能解析前30万行
                this.Invoke(new Action(() =>
                {
                    var msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "文件内容超过限制，仅解析前30万行", DialogType.MESSAGE, MessageBoxButtons.OK);
                    msgDialog.ShowDialog();
                }));
                // Invoke is synchronous, so the worker waits until the user closes the message,
                // then keeps only the first 300000 lines.
                urls = urls.GetRange(0, 300000);
            }
            return urls;
        }
        /// <summary>
        /// 更新检查的进度
        /// </summary>
        /// <param name="aCurrent"></param>
        /// <param name="aTotal"></param>
        private void UpdateCheckingProgress(int aCurrent, int aTotal)
        {
            //更新进度条
            int v = (aCurrent * this.progressBar.Maximum) / aTotal;
            // Takes the larger of the current and new value so the bar never moves backwards; 3000
            // of 12000 with a Maximum of 100 gives 25.
            int i = (progressBar.Value > v) ? progressBar.Value : v;
            MyControlDelegate.ProgressBar_Value(this.progressBar, i);
        }
        /// <summary>
        /// 导入完成
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after a normal end, a cancellation or a caught exception alike, so OK here only
            // means checking stopped; callers read the two lists for the results.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            RENNOTIA.Common.MyTools.FormClose(this);
        }

        /// <summary>
        /// 解析Url
        /// 
        /// </summary>
        /// <param name="model"></param>

        private bool modelMatch(MyURLModel model)
        {
            // Each check runs only while Reason is still empty, so the first failure's message is
            // kept and later checks are skipped; the boolean results of matchURL and matchCount
            // are not used, only Reason decides.
            bool result = false;
            if (model.Reason == null || model.Reason == "")
            {
                matchURL(model);
            }
            if (model.Reason == null || model.Reason == "")
            {
                matchCount(model);
            }
            if (model.Reason == null || model.Reason == "")
            {
                result = true;
            }
            return result;
        }

        Regex regexKeyword;
        Regex regexIdea;
        List<long> allCpcIds;
        /// <summary>
        /// Requires the keyword parameter carrying an ID found in allCpcIds and sets CpcId; IdeaId
        /// is set when the idea parameter is present and parses, and a missing idea parameter is
        /// not an error.
        /// </summary>
        bool matchURL(MyURLModel model)
        {
            bool result = true;

            //Hit=123语法机制
            Match mKeyword = regexKeyword.Match(model.URL);
            if (!mKeyword.Success)
            {
                result = false;
                model.Reason = "URL中缺少关键词识别参数";
            }
            else
            {
                string strKeyword = mKeyword.Groups[1].Value;
                long cpcId = 0;
                // The regex captures only digits, so TryParse fails here only when the value
                // exceeds the range of long.
                if (long.TryParse(strKeyword, out cpcId))
                {
                    if (!allCpcIds.Contains(cpcId))
                    {
                        result = false;
                        model.Reason = "未找到相关关键词";
                    }
                    else
                    {
                        model.CpcId = cpcId;
                        Match mIdea = regexIdea.Match(model.URL);
                        if (mIdea.Success)
                        {
                            string strIdea = mIdea.Groups[1].Value;
                            long ideaId = 0;
                            if (long.TryParse(strIdea, out ideaId))
                            {
                                model.IdeaId = ideaId;
                            }
                            else
                            {
                                // An idea ID too large for long fails the line without a specific
                                // reason, so the fallback message below applies.
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                    model.Reason = "URL中关键词ID不是合法的数字";
                }
            }

            // Fallback message for any failure that set no reason of its own.
            if (!result && string.IsNullOrEmpty(model.Reason))
            {
                model.Reason = "无法被识别";
            }
            return result;
        }

        /// <summary>
        /// Accepts only whole numbers of at least 1: "3" sets Num to 3, while "0", "-2", "1.5" or
        /// "abc" all get the same reason.
        /// </summary>
        bool matchCount(MyURLModel model)
        {
            bool result = true;

            int num = 0;
            if (int.TryParse(model.Count, out num))
            {
                if (num < 1)
                {
                    result = false;
                    model.Reason = "转化个数需为正整数";
                }
                else
                {
                    model.Num = num;
                }
            }
            else
            {
                result = false;
                model.Reason = "转化个数需为正整数";
            }

            if (!result && string.IsNullOrEmpty(model.Reason))
            {
                model.Reason = "无法被识别";
            }
            return result;
        }

        /// <summary>
        /// 用户关闭 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMyUrlAddsChecking_FormClosed(object sender, FormClosedEventArgs e)
        {
            //判断是否处于 正在检查

            if (backgroundWorker.IsBusy)
            {
                // DoWork checks CancellationPending at the start of each line, so it stops before
                // the next line rather than at once.
                backgroundWorker.CancelAsync();
            }
        }




        #region 代码区
        /// <summary>
        /// 清理所有资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.progressBar = new Melrorix.MyControl.MyProgressBar();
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
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.progressBar.Location = new System.Drawing.Point(20, 75);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(430, 25);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 6;
            this.progressBar.Text = "0%";
            // 
            // MyUrlAddsChecking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 156);
            this.CloseButton = true;
            this.Controls.Add(this.progressBar);
            this.HeaderText = "验证信息";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyKeyWordAddsChecking";
            this.Text = "MyGroupAddsChecking";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MMyUrlAddsChecking_FormClosed);
            this.Load += new System.EventHandler(this.MyUrlAddsChecking_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MyControl.MyProgressBar progressBar;


        #endregion

    }
}
