using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.Trace;

namespace Melrorix.Windows
{
    /// <summary>
    /// 追踪URL设置: adds tracking parameters to the visit URLs of the chosen keywords — a traffic
    /// source mark, and the keyword and idea wildcards ({keywordid}, {creative}) that the
    /// platform fills in on each click, so 链接自助解析 can later read the ids back from the
    /// conversion URLs. A parameter already in a URL gets the new value.
    /// </summary>
    public partial class UrlTraceDialog : MyDialogForm
    {
        private readonly List<string> keywordUuids;
        private readonly List<SqlSort> sqlSorts;
        private readonly DBKey aDbkey = BAccount.GetDBKey();

        public UrlTraceDialog(List<string> keywordUuids, List<SqlSort> sqlSorts)
        {
            InitializeComponent();
            this.keywordUuids = keywordUuids;
            this.sqlSorts = sqlSorts;
            label_Count.Text = string.Format("已选择{0}个关键词", keywordUuids.Count);
        }

        /// <summary> url with name=value set: replaced where the parameter is, else appended. </summary>
        public static string SetParam(string url, string name, string value)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            Regex param = new Regex("([?&]" + Regex.Escape(name) + "=)[^&#]*");
            if (param.IsMatch(url))
            {
                return param.Replace(url, "${1}" + value.Replace("$", "$$"), 1);
            }
            return url + (url.Contains("?") ? "&" : "?") + name + "=" + value;
        }

        private string Trace(string url)
        {
            if (cbFlow.Checked)
            {
                url = SetParam(url, tbFlowName.Text.Trim(), tbFlowValue.Text.Trim());
            }
            if (cbKeyword.Checked)
            {
                url = SetParam(url, tbKeywordName.Text.Trim(), "{keywordid}");
            }
            if (cbIdea.Checked)
            {
                url = SetParam(url, tbIdeaName.Text.Trim(), "{creative}");
            }
            return url;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (!(cbFlow.Checked || cbKeyword.Checked || cbIdea.Checked)
                || (cbFlow.Checked && (tbFlowName.Text.Trim().Length == 0 || tbFlowValue.Text.Trim().Length == 0))
                || (cbKeyword.Checked && tbKeywordName.Text.Trim().Length == 0)
                || (cbIdea.Checked && tbIdeaName.Text.Trim().Length == 0))
            {
                lbError.Text = "请选择追踪项并填写参数名和参数值";
                return;
            }
            List<MKeyWord> keywords = BKeyWord.GetKeywordByBatch(aDbkey, sqlSorts, keywordUuids, -1, -1)
                .Where(k => k.Tag != OnlineType.Delete).ToList();
            foreach (MKeyWord k in keywords)
            {
                k.VisitUrl = Trace(k.VisitUrl);
                k.MobileVisitUrl = Trace(k.MobileVisitUrl);
                if (k.Tag != OnlineType.WaitOnLine)
                {
                    k.VisitUrlTag = k.VisitUrlBackup == k.VisitUrl ? ColumnState.Normal : ColumnState.Modify;
                    k.MobileVisitUrlTag = k.MobileVisitUrlBackup == k.MobileVisitUrl ? ColumnState.Normal : ColumnState.Modify;
                }
                KeywordValue.GetTag(k);
                k.LocalState = KeywordValue.Validate(k, BAccount.CurrentAccount.domains);
                if (BKeyWord.BindingDataKey != null)
                {
                    lock (BKeyWord.BindingDataKey)
                    {
                        BKeyWord.BindingDataKey.Remove(k.KeyWorduuid);
                    }
                }
            }
            BKeyWord.UpdateUrl(aDbkey, keywords, null);
            BKeyWord.UpdateMobileVisitUrl(aDbkey, keywords, null);
            TraceFramework.TraceUtil.TraceEvent(1006, new UrlTraceContent
            {
                KeywordCount = keywords.Count,
                FlowFlag = cbFlow.Checked ? 1 : 0,
                KeywordFlag = cbKeyword.Checked ? 1 : 0,
                IdeaFlag = cbIdea.Checked ? 1 : 0
            });
            new MyMessageDialog(AppErrors.System_Title_Pompt, string.Format("已为{0}个关键词设置追踪URL", keywords.Count), DialogType.SUCCESS, MessageBoxButtons.OK).ShowDialog(this);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
