/*
 * Collects IP addresses and wildcard IP ranges from a dialog, one per line, validates them and
 * exposes the accepted list through Ips. A caller may set Ips before showing the dialog; Load then
 * fills the text box and uses the edit header, otherwise the add header. On submit each line is
 * trimmed, the whole input is rejected if any non-blank line has a bad format, exact duplicates
 * are dropped, and limits are enforced on the total and on entries ending in one or two wildcards.
 * Errors go to the warning box and keep the dialog open, and the isSuccess flag set by a passing
 * submit decides whether the closed form reports OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Common;
using Melrorix.Language;

using Melrorix.MyControl;
using System.Text.RegularExpressions;

namespace Melrorix.Windows
{
    public partial class ShowRemoveIP : MyDialogForm
    {
        private const int TipMaxCount = 100;
        /// <summary>
        /// Submit checks these limits against distinct entries, and the example label shows them to
        /// the user.
        /// </summary>
        private const int IpMaxCount = 200;
        private const int IpWithOneStarMaxCount = 50;
        private const int IpWithTwoStarMaxCount = 3;
        /// <summary>
        /// Only a passing submit sets this, and it is read when the form closes to choose the
        /// dialog result.
        /// </summary>
        private bool isSuccess = false;
        private string AddIp = null;
        private string UpdateIp = null;
        /// <summary>
        /// 记录焦点位置
        /// </summary>
        private int selectionStart;

        /// <summary>
        /// Input before showing, where null means adding. Output after OK is null when the box was
        /// blank, otherwise the distinct valid entries in input order.
        /// </summary>
        public string[] Ips { get; set; }
        public ShowRemoveIP()
        {
            InitializeComponent();
            LanguageUpdate();
        }
        private void LanguageUpdate()
        {
            AddIp = AppLanguage.ShowRemove_AddIP;
            UpdateIp = AppLanguage.ShowRemove_UpdateIp;
            // 默认配置
            Lbl_Desc.Text = AppLanguage.ShowRemoveIP_Desc;
            // The placeholders take the total, one-star and two-star limits in that order.
            label_Example.Text = string.Format(AppLanguage.ShowRemoveIP_Label_Example_SmallAccount, IpMaxCount, IpWithOneStarMaxCount, IpWithTwoStarMaxCount);
            // 按钮
            button_ok.Text = AppLanguage.System_Button_Submit;
            button_cancel.Text = AppLanguage.System_Button_Close;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            //为空
            if (string.IsNullOrEmpty((this.tbIps.Text).Trim()))
            {
                // Blank or whitespace-only input is accepted as an empty list: Ips becomes null
                // and the dialog succeeds without any validation.
                this.Ips = null;
                this.isSuccess = true;
                MyTools.FormClose(this);
                return;
            }
            string[] array = tbIps.Lines;
            // IP正则表达式
            string expressionIP = @"^(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1})\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)\.(((25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)\.((25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)|\*))|(\*\.\*))$";
            List<string> errorLineNuberList = new List<string>();
            Regex regexIP = new Regex(expressionIP, RegexOptions.IgnoreCase);
            Match resultIP = null;
            List<string> ipAddressList = new List<string>();//去掉重复IP和空格
            // IP带2个*正则表达式
            string expressionIPWithTwoStar = @"^(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1})\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)\.(\*)\.(\*)$";
            int ipWithTwoStarCount = 0;
            // Matches only the a.b.*.* form. A two-star entry never matches the one-star pattern,
            // because that pattern needs a number in the third part.
            Regex regexIPWithTwoStar = new Regex(expressionIPWithTwoStar, RegexOptions.IgnoreCase);
            int validIpCount = 0;
            // IP带1个*正则表达式
            string expressionIpWithOneStart = @"^(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1})\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)\.(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]{1}[0-9]{1}|[1-9]{1}|0[1-9]{1}[0-9]{1}|00[1-9]{1}|0)\.(\*)$";
            int ipWithOneStarCount = 0;
            Regex regexipWithOneStarTwoStar = new Regex(expressionIpWithOneStart, RegexOptions.IgnoreCase);
            for (int i = 0; i < array.Length; i++)
            {
                string ip = array[i].Trim();
                if (!string.IsNullOrEmpty(ip))
                {
                    resultIP = regexIP.Match(ip);
                    if (!resultIP.Success)
                    {
                        // Stores the 1-based line number. Blank lines are counted too, so the
                        // number matches what the user sees in the box.
                        errorLineNuberList.Add((i + 1).ToString());
                        continue;
                    }
                    else
                    {
                        // Duplicates are compared as exact strings, so a repeated entry counts
                        // once toward every limit.
                        if (!ipAddressList.Contains(ip))
                        {
                            ipAddressList.Add(ip);
                            validIpCount++; //最多200
                            if (regexIPWithTwoStar.Match(ip).Success)
                            {
                                ipWithTwoStarCount++;   //最后两段均为*最多允许设置3个
                            }
                            if (regexipWithOneStarTwoStar.Match(ip).Success)
                            {
                                ipWithOneStarCount++; //最后一段为*最多允许设置50个
                            }
                        }
                    }
                }
            }
            if (errorLineNuberList != null && errorLineNuberList.Count > 0)
            {
                // At most 103 line numbers are listed, and an ellipsis follows when there are
                // more. Any format error ends the submit before the limit checks run.
                int maxNumper = 103;
                bool isMore = errorLineNuberList.Count > maxNumper ? true : false;
                int count_ = isMore ? maxNumper : errorLineNuberList.Count;
                string sss = (isMore ? "......" : string.Empty) + "行IP地址不符合格式要求，请修改。";
                this.tbWarning.Text = "您输入的第" + string.Join("、", errorLineNuberList.GetRange(0, count_).ToArray()) + sss;
                tbWarning.Visible = true;
                return;
            }

            // The limit checks run in this order and only the first one exceeded is reported. For
            // example, 201 distinct entries fail here even if the star counts are within range.
            if (validIpCount > IpMaxCount)
            {
                tbWarning.Text = string.Format("最多允许设置{0}个IP和IP段，已超出上限，请修改。", IpMaxCount);
                tbWarning.Visible = true;
                return;
            }

            if (ipWithTwoStarCount > IpWithTwoStarMaxCount)
            {
                tbWarning.Text = string.Format("最多允许设置{0}个最后两段均为*的IP，已超出上限，请修改。", IpWithTwoStarMaxCount);
                tbWarning.Visible = true;
                return;
            }
            if (ipWithOneStarCount > IpWithOneStarMaxCount)
            {
                tbWarning.Text = string.Format("最多允许设置{0}个最后一段为*的IP，已超出上限，请修改。", IpWithOneStarMaxCount);
                tbWarning.Visible = true;
                return;
            }
            if (ipAddressList != null && ipAddressList.Count > 0)
            {
                this.Ips = ipAddressList.ToArray();
            }
            isSuccess = true;
            MyTools.FormClose(this);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void ShowRemoveIP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a passing submit sets isSuccess, so closing through cancel or the window's
            // close button reports Cancel.
            if (isSuccess)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void ShowRemoveIP_Load(object sender, EventArgs e)
        {
            if (Ips == null)
            {
                this.HeaderText = "新增IP排除";
            }
            else
            {
                this.HeaderText = "编辑IP排除";
                string str = string.Empty;
                // Each entry is followed by a newline, so the box ends with an empty last line,
                // which submit skips as blank.
                foreach (string s in Ips)
                {
                    str += s + Environment.NewLine;
                }
                tbIps.Text = str;
            }

        }

        private void pIps_Paint(object sender, PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.FromArgb(161, 190, 206)))
            {
                // The panel sits one pixel outside the text box on every side, so this one-pixel
                // rectangle frames it. Subtracting one from the width and height keeps the right
                // and bottom edges inside the panel.
                e.Graphics.DrawRectangle(borderPen, 0, 0, pIps.Width - 1, pIps.Height - 1);  // 绘制外边框
            }
        }

        private void tbIps_OnTextChanged(object sender, EventArgs e)
        {
            // Rebuilds the text from its lines with tabs removed, then puts the caret back at the
            // index saved before the text was replaced.
            selectionStart = tbIps.SelectionStart;
            tbIps.Text = string.Join(Environment.NewLine, tbIps.Lines).Replace("\t", "");
            tbIps.SelectionStart = selectionStart;
        }

       
    }
}
