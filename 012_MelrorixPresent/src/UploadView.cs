/*
 * Writes upload progress into a one-column DataGridView and saves it as CSV. ShowInitItem lays
 * down fourteen fixed rows, an account line followed by one line per object type.
 * ShowListItemCount later overwrites rows 1 to 13 in place, so it must run after ShowInitItem.
 * ShowErrorDetail and ShowErrorDetailByRow append validation errors below those rows in red.
 * DataGidViewToFile exports only the rows from index 14 on, splitting each message at its quoted
 * name and at its colons. ShowStep sets the window title and the navigation buttons for a wizard
 * step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.Present
{
    public class UploadView
    {
        void AddMessage(ref DataGridView dgv, string message)
        {
            // Each message fills a single cell, so the grid needs at least one column.
            dgv.Rows.Add(new object[] { message });
        }

        public void ShowInitItem(ref DataGridView dgv, string accountName)
        {

            // This row order fixes the indices used elsewhere: 0 is the account line, 1 plan, 2
            // group, 3 keyword, 4 idea, 5 crown style, and 6 to 13 the super crown, common-word
            // and crown-list lines.
            AddMessage(ref dgv, "正在发布账户：" + accountName);
            AddMessage(ref dgv, "推广计划：");
            AddMessage(ref dgv, "推广组：");
            AddMessage(ref dgv, "关键词：");
            AddMessage(ref dgv, "创意：");
            AddMessage(ref dgv, "皇冠样式：");
            AddMessage(ref dgv, "计算机超级皇冠创意：");
            AddMessage(ref dgv, "移动超级皇冠创意：");
            AddMessage(ref dgv, "计算机超级皇冠关键词：");
            AddMessage(ref dgv, "移动超级皇冠关键词：");
            AddMessage(ref dgv, "计算机皇冠通用词：");
            AddMessage(ref dgv, "移动皇冠通用词：");
            AddMessage(ref dgv, "计算机皇冠列表：");
            AddMessage(ref dgv, "移动皇冠列表：");




        }

        public void ShowListItemCount(ref DataGridView dgv,
            int planFailedCount,
            int groupFailedCount,
            int keywordFailedCount,
            int ideaFailedCount,

            int planSuccessCount,
            int groupSuccessCount,
            int keywordSuccessCount,
            int ideaSuccessCount,
            int ideaShadowSuccessCount,

            int exideaFailedCount,
            int exideaSuccessCount,
            int superCrownideaFailedCount,
            int superCrownideaSuccessCount,
            int superShadowCrownIdeaSuccessCount,
            int mobileSuperCrownideaFailedCount,
            int mobileSuperCrownideaSuccessCount,
            int mobileShadowSuperCrownIdeaSuccessCount,
            int superCrownkeywordFailedCount,
            int superCrownkeywordSuccessCount,
            int mobileSuperCrownkeywordFailedCount,
            int mobileSuperCrownkeywordSuccessCount,

            int pcCrownCommonKeyFailedCount,
            int pcCrownCommonKeySuccessCount,
            int pcShadowCrownCommonKeySuccessCount,
            int mobileCrownCommonKeyFailedCount,
            int mobileCrownCommonKeySuccessCount,
            int mobileShadowCrownCommonKeySuccessCount,

            int pcCrownListFailedCount,
            int pcCrownListSuccessCount,
            int pcShadowCrownListSuccessCount,
            int mobileCrownListFailedCount,
            int mobileCrownListSuccessCount,
            int mobileShadowCrownListSuccessCount

            )
        {


            // Each summary row is replaced with its label plus counts. For example, 7 successes, 2
            // failures and 1 shadow success on row 4 give 创意：7成功，2失败,影子:1成功. The rows must already
            // exist, or the indexer throws.
            dgv.Rows[4].Cells[0].Value = string.Format("创意：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(ideaSuccessCount), ideaFailedCount.ToString(), ideaShadowSuccessCount);
            dgv.Rows[1].Cells[0].Value = string.Format("推广计划：{0}成功，{1}失败", Convert.ToString(planSuccessCount), planFailedCount.ToString());
            dgv.Rows[2].Cells[0].Value = string.Format("推广组：{0}成功，{1}失败", Convert.ToString(groupSuccessCount), groupFailedCount.ToString());
            dgv.Rows[3].Cells[0].Value = string.Format("关键词：{0}成功，{1}失败", Convert.ToString(keywordSuccessCount), keywordFailedCount.ToString());


            dgv.Rows[5].Cells[0].Value = string.Format("皇冠样式：{0}成功，{1}失败", Convert.ToString(exideaSuccessCount), exideaFailedCount.ToString());
            dgv.Rows[6].Cells[0].Value = string.Format("计算机超级皇冠创意：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(superCrownideaSuccessCount), superCrownideaFailedCount.ToString(), superShadowCrownIdeaSuccessCount);
            dgv.Rows[7].Cells[0].Value = string.Format("移动超级皇冠创意：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(mobileSuperCrownideaSuccessCount), mobileSuperCrownideaFailedCount.ToString(), mobileShadowSuperCrownIdeaSuccessCount);
            dgv.Rows[8].Cells[0].Value = string.Format("计算机超级皇冠关键词：{0}成功，{1}失败", Convert.ToString(superCrownkeywordSuccessCount), superCrownkeywordFailedCount.ToString());
            dgv.Rows[9].Cells[0].Value = string.Format("移动超级皇冠关键词：{0}成功，{1}失败", Convert.ToString(mobileSuperCrownkeywordSuccessCount), mobileSuperCrownkeywordFailedCount.ToString());

            dgv.Rows[10].Cells[0].Value = string.Format("计算机皇冠通用词：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(pcCrownCommonKeySuccessCount), pcCrownCommonKeyFailedCount.ToString(), pcShadowCrownCommonKeySuccessCount);
            dgv.Rows[11].Cells[0].Value = string.Format("移动皇冠通用词：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(mobileCrownCommonKeySuccessCount), mobileCrownCommonKeyFailedCount.ToString(), mobileShadowCrownCommonKeySuccessCount);
            dgv.Rows[12].Cells[0].Value = string.Format("计算机皇冠列表：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(pcCrownListSuccessCount), pcCrownListFailedCount.ToString(), pcShadowCrownListSuccessCount);
            dgv.Rows[13].Cells[0].Value = string.Format("移动皇冠列表：{0}成功，{1}失败,影子:{2}成功", Convert.ToString(mobileCrownListSuccessCount), mobileCrownListFailedCount.ToString(), mobileShadowCrownListSuccessCount);
        }

        public void DataGidViewToFile(ref DataGridView dgv, string fileName)
        {
            // Starting the loop at 14 skips the account line and the 13 summary rows.
            int rowCount = dgv.Rows.Count;
            List<string> strList = new List<string>();
            strList.Add("类型,名称,结果,错误码,错误原因");
            for (int i = 14; i < rowCount; i++)
            {
                // Each exported row must contain a double-quoted name, as the two error methods
                // write it. Trace: 关键词"abc"校验不通过：E1 loses "abc", gets ,"abc", inserted at the same
                // spot, and then has both colon forms turned into commas, giving
                // 关键词,"abc",校验不通过,E1.
                string strResult = dgv.Rows[i].Cells[0].Value.ToString();
                int fIndex = strResult.IndexOf("\"");
                int lIndex = strResult.LastIndexOf("\"");
                // The name is taken between the first and last quote, so quotes inside a name
                // survive; it is then re-quoted with inner quotes doubled, in CSV style.
                string strName = strResult.Substring(fIndex + 1, lIndex - fIndex - 1);
                strResult = strResult.Remove(fIndex, lIndex - fIndex + 1);
                strName = ",\"" + strName.Replace("\"", "\"\"") + "\",";
                strResult = strResult.Insert(fIndex, strName);
                strResult = strResult.Replace(':', ',').Replace('：', ',');

                strList.Add(strResult);

                // Flushing every 10000 entries keeps no more than 10000 lines in memory. The
                // header counts toward the first batch, so the first write holds the header plus
                // 9999 rows.
                if (strList.Count % 10000 == 0)
                {
                    // AppendAllLines adds to an existing file instead of replacing it, so
                    // exporting twice to the same name leaves both copies, each with its own
                    // header.
                    File.AppendAllLines(fileName, strList, Encoding.UTF8);
                    strList = new List<string>();
                }
            }

            // Writes the last partial batch, which is empty and skipped when the entries fill
            // whole batches exactly.
            if (strList.Count > 0)
            {
                File.AppendAllLines(fileName, strList, Encoding.UTF8);
            }

        }

        public void ShowErrorDetail(ref DataGridView dgv, string itemType, string itemName, string errMsg)
        {
            // The name is wrapped in double quotes because DataGidViewToFile finds it by the first
            // and last quote.
            AddMessage(ref dgv, itemType + "\"" + itemName + "\"校验不通过：" + errMsg);
            int row = dgv.Rows.Count;
            // Colors the grid's last row red to flag the failure.
            dgv.Rows[row - 1].DefaultCellStyle.ForeColor = Color.Red;
        }

        public void ShowErrorDetailByRow(ref DataGridView dgv, Dictionary<string, string> row)
        {
            // The last character of objId picks the object kind: P for plan, G for group, K for
            // keyword, anything else for idea. Each kind reads different id and name keys, and a
            // missing key throws KeyNotFoundException.
            if (row["objId"].ToString().EndsWith("P"))
            {
                // For example, cpcPlanId 12, name foo and errorCode E1 give
                // ID:12,名称:"foo"校验不通过：E1, which the export later splits at the quotes and colons.
                AddMessage(ref dgv, "ID:" + row["cpcPlanId"] + ",名称:\"" +
                    row["cpcPlanName"] + "\"校验不通过：" + row["errorCode"]);
            }
            else if (row["objId"].ToString().EndsWith("G"))
            {
                AddMessage(ref dgv, "ID:" + row["cpcGrpId"] + ",名称:\"" + row["cpcGrpName"] + "\"校验不通过：" + row["errorCode"]);
            }
            else if (row["objId"].ToString().EndsWith("K"))
            {
                AddMessage(ref dgv, "ID:" + row["cpcId"] + ",名称:\"" +
                    row["cpc"] + "\"校验不通过：" + row["errorCode"]);
            }
            else
            {
                AddMessage(ref dgv, "ID:" + row["cpcIdeaId"] + ",名称:\"" +
                  row["title"] + "\"校验不通过：" + row["errorCode"]);
            }

            int rowCount = dgv.Rows.Count;
            dgv.Rows[rowCount - 1].DefaultCellStyle.ForeColor = Color.Red;
        }

        /// <summary>
        /// Builds a spacer label 5 pixels high and 10 pixels narrower than the panel; AutoSize is
        /// off so these sizes hold.
        /// </summary>
        Label GetSpaceLabel(FlowLayoutPanel flp)
        {
            return new Label()
            {
                AutoSize = false,
                Height = 5,
                Width = flp.Width - 10
            };
        }
        public void ShowStep(ref Form form, ref Button pre, ref Button next, UploadStep myStep)
        {
            // Every step sets the same title; only steps other than SelectAccount also disable pre
            // and enable next.
            switch (myStep)
            {
                case UploadStep.SelectAccount:
                    form.Text = "第一步：选择账号";
                    break;
                default:
                    form.Text = "第一步：选择账号";
                    pre.Enabled = false;
                    next.Enabled = true;
                    break;
            }
        }

    }
}
