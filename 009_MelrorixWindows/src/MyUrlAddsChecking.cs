/*
 * Checks conversion rows, each a URL plus an optional count, read from a CSV file and from a list
 * the caller supplies, and sorts every row into an accepted list or an error list with a reason.
 * On load the form builds two query-parameter regexes and fetches the account's keyword CPC ids,
 * then starts a background worker. The worker parses each row as CSV and runs the URL check, then
 * the count check. The first check that fails sets the row's Reason, and later checks are skipped.
 * When the worker ends, however it ended, the dialog closes with OK and the caller reads
 * Urls_Add_List and Error_List.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Properties;

namespace Melrorix.Windows
{
    public class MyUrlAddsChecking : MyDialogForm
    {
        /// <summary>
        /// Account key built in the Load handler from the current account and used to fetch the CPC
        /// ids.
        /// </summary>
        DBKey aDbkey;

        /// <summary>
        /// Rows that passed both checks, with CpcId, Num and, when present, IdeaId filled in. The
        /// worker thread fills this list, so it is complete only once the worker has finished.
        /// </summary>
        public List<MyURLModel> Urls_Add_List { get { return _urls_Add_List; } }
        /// <summary>
        /// Rows that failed, each with a Reason. Blank input lines end up in neither list.
        /// </summary>
        public List<MyURLModel> Error_List { get { return _error_List; } }
        /// <summary>
        /// Count of all input lines, blank ones included, taken after file rows are capped at
        /// 300,000.
        /// </summary>
        public int TotalNum { get; set; }
        private int iMaxnum;
        private string iCheckingMessage = string.Empty;

        /// <summary>
        /// Extra lines from the caller. They are appended after the file rows and are not subject
        /// to the row cap.
        /// </summary>
        private List<string> _urls;
        private List<MyURLModel> _urls_Add_List;
        private List<MyURLModel> _error_List;

        private HashSet<string> temp;
        private MAccount aAccount = null;

        private string _csvFileName = string.Empty;
        private string _keywordHit = string.Empty;
        private string _ideaHit = string.Empty;

        /// <summary>
        /// Built in the Load handler and null until then, so the checks cannot run before Load.
        /// </summary>
        private Regex regexKeyword;
        private Regex regexIdea;
        /// <summary>
        /// The account's keyword CPC ids, used to confirm that the keyword id found in a URL
        /// exists.
        /// </summary>
        private List<long> allCpcIds;

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private MyProgressBar progressBar;

        /// <summary>
        /// keywordHit and ideaHit are the query-parameter names searched for in each URL. csvFile
        /// may be empty, and then only urls is checked.
        /// </summary>
        public MyUrlAddsChecking(List<string> urls, string csvFile, string keywordHit, string ideaHit)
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

        private void LanguageUpdate()
        {
            HeaderText = AppLanguage.MyGroupAddsChecking_Title;
            iCheckingMessage = AppLanguage.MyGroupAddsChecking_Label_Message + "({0}/{1})";
        }

        private void MyUrlAddsChecking_Load(object sender, EventArgs e)
        {
            aDbkey = new DBKey()
            {
                Type = DBType.ACCOUNT,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };

            // Matches the parameter only right after ? or & and captures its digits. If the name
            // were k, the fragment ?a=1&k=42 yields 42, while xk=42 does not match.
            regexKeyword = new Regex(@"[\?&]" + _keywordHit + @"=(\d+)", RegexOptions.Compiled);
            regexIdea = new Regex(@"[\?&]" + _ideaHit + @"=(\d+)", RegexOptions.Compiled);

            allCpcIds = BKeyWord.GetALlkeywordCpcIds(aDbkey);

            if (BUser.CurrentUser != null)
                aAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);

            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // File rows come first and the caller's lines after them, so TotalNum and the
                // progress bar cover both.
                List<string> addsNodes = LoadUrlsFromExcel();
                addsNodes.AddRange(_urls);

                iMaxnum = addsNodes != null ? addsNodes.Count : 0;
                TotalNum = iMaxnum;

                for (int i = 0; i < addsNodes.Count; i++)
                {
                    // Checked once per row. CancelAsync sets this when the form closes, and the
                    // rows handled so far stay in the lists.
                    if (backgroundWorker.CancellationPending)
                        break;

                    if (addsNodes[i].Trim().Length == 0)
                        continue;

                    MyURLModel model = new MyURLModel();
                    // Column 0 is the URL and column 1 the count. A missing or blank count
                    // defaults to 1 below.
                    string[] line = ReadCSVBase.GetLineItem(addsNodes[i]);
                    string reason = string.Empty;

                    if (line.Length > 0 && line[0].Trim() != string.Empty)
                    {
                        model.URL = MyTools.ReplaceSpace(line[0].Trim());
                    }
                    else
                    {
                        model.URL = string.Empty;
                        // Reason pieces end with a full-width comma, which is trimmed off when the
                        // model's Reason is set.
                        reason = "转化URL不能为空，";
                    }

                    if (line.Length > 1 && line[1].Trim() != string.Empty)
                    {
                        model.Count = MyTools.ReplaceSpace(line[1].Trim());
                    }
                    else
                    {
                        model.Count = "1";
                    }

                    model.Reason = reason.TrimEnd('，');

                    // A row with an empty URL already has a reason, so modelMatch skips both
                    // checks and the row goes straight to the error list.
                    if (modelMatch(model))
                    {
                        _urls_Add_List.Add(model);
                    }
                    else
                    {
                        _error_List.Add(model);
                    }

                    // Progress is pushed only after every 1000th row, such as rows 1000 and 2000.
                    // A file of 999 rows never moves the bar before the dialog closes.
                    if ((i + 1) % 1000 == 0)
                        UpdateCheckingProgress(i + 1, iMaxnum);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and is only logged. The completion handler still
                // closes the dialog with OK.
                MyLog.Windows.Print.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从文件中加载URL
        /// </summary>
        private List<string> LoadUrlsFromExcel()
        {
            List<string> addsNodes = new List<string>();

            if (!string.IsNullOrEmpty(_csvFileName))
            {
                ReadCSVBase.ImportCsv(_csvFileName, ref addsNodes);
            }

            // Drops header rows, recognised as lines that contain both column titles, wherever
            // they appear in the file.
            addsNodes.RemoveAll(url => url.Contains("转化URL")
                && url.Contains("转化个数"));

            // This runs on the worker thread, so the warning is shown through Invoke, which blocks
            // the worker until the user dismisses it. Only the first 300,000 file rows are kept.
            if (addsNodes.Count > 300000)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    using (MyMessageDialog aErrorDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "文件内容超过限制，仅解析前30万行", DialogType.MESSAGE, MessageBoxButtons.OK))
                    {
                        aErrorDialog.ShowDialog(this);
                    }
                });
                addsNodes = addsNodes.GetRange(0, 300000);
            }

            return addsNodes;
        }

        private void UpdateCheckingProgress(int aCurrent, int aTotal)
        {
            // Scales progress to the bar's range: with Maximum 100, aCurrent 1000 and aTotal 2500
            // the value is 40. The next line keeps the bar from moving backwards.
            int value = aCurrent * progressBar.Maximum / aTotal;
            value = progressBar.Value > value ? progressBar.Value : value;
            MyControlDelegate.ProgressBar_Value(progressBar, value);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it finished, was cancelled or caught an
        /// exception. The result is OK in every case.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }


        /// <summary>
        /// url 验证
        /// </summary>
        private bool modelMatch(MyURLModel model)
        {
            bool result = false;

            if (model.Reason == null || model.Reason == "")
                matchURL(model);
            if (model.Reason == null || model.Reason == "")
                matchCount(model);
            if (model.Reason == null || model.Reason == "")
                result = true;

            return result;
        }

        /// <summary>
        /// 关键词/创意 的URL检测
        /// </summary>
        private bool matchURL(MyURLModel model)
        {
            bool result = true;
            Match match = regexKeyword.Match(model.URL);
            if (!match.Success)
            {
                result = false;
                model.Reason = "URL中缺少关键词识别参数";
            }
            else
            {
                string keywordId = match.Groups[1].Value;
                long id = 0;
                if (long.TryParse(keywordId, out id))
                {
                    if (!allCpcIds.Contains(id))
                    {
                        result = false;
                        model.Reason = "未找到相关关键词";
                    }
                    else
                    {
                        model.CpcId = id;
                        Match match_idea = regexIdea.Match(model.URL);
                        if (match_idea.Success)
                        {
                            string ideaId = match_idea.Groups[1].Value;
                            long ideaIdValue;
                            if (Int64.TryParse(ideaId, out ideaIdValue))
                            {
                                model.IdeaId = ideaIdValue;
                            }
                            else
                            {
                                result = false;
                                model.Reason = "URL中创意ID不是合法的数字";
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
            if (!result && string.IsNullOrEmpty(model.Reason))
            {
                model.Reason = "无法被识别";
            }
            return result;
        }


        /// <summary>
        /// 转化格式验证
        /// </summary>
        private bool matchCount(MyURLModel model)
        {
            bool result = true;

            int count = 0;
            if (Int32.TryParse(model.Count, out count))
            {
                if (count < 1)
                {
                    result = false;
                    model.Reason = "转化个数需为正整数";
                }
                else
                {
                    model.Num = count;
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
        /// Closing while the worker runs only requests cancellation, and the loop stops at its next
        /// per-row check.
        /// </summary>
        private void MMyUrlAddsChecking_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (backgroundWorker.IsBusy) backgroundWorker.CancelAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerSupportsCancellation must stay true for the CancelAsync call in the close handler
        /// to work. The DoWork and RunWorkerCompleted handlers are wired here.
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
            // MyUrlAddsChecking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 156);
            this.CloseButton = true;
            this.Controls.Add(this.progressBar);
            this.HeaderText = "验证信息";
            this.Icon = Resources.melrorix_ico;
            this.Name = "MyKeyWordAddsChecking";
            this.Text = "MyGroupAddsChecking";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MMyUrlAddsChecking_FormClosed);
            this.Load += new System.EventHandler(this.MyUrlAddsChecking_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.ResumeLayout(false);
        }
    }
}
