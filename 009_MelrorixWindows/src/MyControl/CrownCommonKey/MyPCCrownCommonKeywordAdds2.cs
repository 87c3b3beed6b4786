/*
 * Edits a four-row keyword layout, where each row has a name box and eight text/url box pairs,
 * plus one picture with a link box. On load, SetControlLastValue fills the boxes from
 * MyApplication.C_PCCrownCommonKey.CrownCommonKeyword by turning each subchain's rank name into
 * control names. Clearing, adding or deleting the picture, and the text-change handler each
 * rebuild an HTML preview through SetCrownCommonKeyViewHtml, which fills placeholders in the
 * AppSetting template. Name and text boxes are cut to a byte limit, and a counter label is updated
 * for each box. A picture is accepted only if it passes a file-size check and matches an exact
 * pixel size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using log4net;
using RENNOTIA.BizConstants.validator.businessvalidator;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    public partial class MyPCCrownCommonKeywordAdds2 : MyDialogForm
    {
        /// <summary>
        /// Empties every row's name, text and url boxes, the picture link and the picture. The
        /// preview is then rebuilt, and since all rows are now empty it shows the template defaults
        /// again.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            tbTab1Name.Text = string.Empty;
            tbTab1Text1.Text = string.Empty;
            tbTab1Url1.Text = string.Empty;
            tbTab1Text2.Text = string.Empty;
            tbTab1Url2.Text = string.Empty;
            tbTab1Text3.Text = string.Empty;
            tbTab1Url3.Text = string.Empty;
            tbTab1Text4.Text = string.Empty;
            tbTab1Url4.Text = string.Empty;
            tbTab1Text5.Text = string.Empty;
            tbTab1Url5.Text = string.Empty;
            tbTab1Text6.Text = string.Empty;
            tbTab1Url6.Text = string.Empty;
            tbTab1Text7.Text = string.Empty;
            tbTab1Url7.Text = string.Empty;
            tbTab1Text8.Text = string.Empty;
            tbTab1Url8.Text = string.Empty;
            tbTab2Name.Text = string.Empty;
            tbTab2Text1.Text = string.Empty;
            tbTab2Url1.Text = string.Empty;
            tbTab2Text2.Text = string.Empty;
            tbTab2Url2.Text = string.Empty;
            tbTab2Text3.Text = string.Empty;
            tbTab2Url3.Text = string.Empty;
            tbTab2Text4.Text = string.Empty;
            tbTab2Url4.Text = string.Empty;
            tbTab2Text5.Text = string.Empty;
            tbTab2Url5.Text = string.Empty;
            tbTab2Text6.Text = string.Empty;
            tbTab2Url6.Text = string.Empty;
            tbTab2Text7.Text = string.Empty;
            tbTab2Url7.Text = string.Empty;
            tbTab2Text8.Text = string.Empty;
            tbTab2Url8.Text = string.Empty;
            tbTab3Name.Text = string.Empty;
            tbTab3Text1.Text = string.Empty;
            tbTab3Url1.Text = string.Empty;
            tbTab3Text2.Text = string.Empty;
            tbTab3Url2.Text = string.Empty;
            tbTab3Text3.Text = string.Empty;
            tbTab3Url3.Text = string.Empty;
            tbTab3Text4.Text = string.Empty;
            tbTab3Url4.Text = string.Empty;
            tbTab3Text5.Text = string.Empty;
            tbTab3Url5.Text = string.Empty;
            tbTab3Text6.Text = string.Empty;
            tbTab3Url6.Text = string.Empty;
            tbTab3Text7.Text = string.Empty;
            tbTab3Url7.Text = string.Empty;
            tbTab3Text8.Text = string.Empty;
            tbTab3Url8.Text = string.Empty;

            tbTab4Name.Text = string.Empty;
            tbTab4Text1.Text = string.Empty;
            tbTab4Url1.Text = string.Empty;
            tbTab4Text2.Text = string.Empty;
            tbTab4Url2.Text = string.Empty;
            tbTab4Text3.Text = string.Empty;
            tbTab4Url3.Text = string.Empty;
            tbTab4Text4.Text = string.Empty;
            tbTab4Url4.Text = string.Empty;
            tbTab4Text5.Text = string.Empty;
            tbTab4Url5.Text = string.Empty;
            tbTab4Text6.Text = string.Empty;
            tbTab4Url6.Text = string.Empty;
            tbTab4Text7.Text = string.Empty;
            tbTab4Url7.Text = string.Empty;
            tbTab4Text8.Text = string.Empty;
            tbTab4Url8.Text = string.Empty;

            tbPicUrl.Text = string.Empty;
            pbPic.ImageLocation = null;

            SetCrownCommonKeyViewHtml();
        }

        //快速修改单元初始化
        private void MySuperextraideaAdds2_Load(object sender, EventArgs e)
        {
            // With no signed-in user, the form keeps its designer state: no account is loaded, no
            // stored values are filled and no preview is built.
            if (BUser.CurrentUser == null)
            {
                return;
            }

            // Builds a user-typed key from the current account ID and loads that account with it;
            // both are kept in the form's fields.
            aDbKey = new DBKey { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            // Stored values must be in the boxes before the steps below, because the delete-button
            // check and the preview both read what this call sets.
            SetControlLastValue();
            BringToFront();
            //隐藏缓存窗口
            MyPCCrownCommonKeywordAdds.Instance.Hide();
            // The delete button shows only if SetControlLastValue gave pbPic a path; IsNullOrEmpty
            // already covers the null case.
            btDeletePic.Visible = pbPic.ImageLocation != null && !string.IsNullOrEmpty(pbPic.ImageLocation);

            SetCrownCommonKeyViewHtml();
        }

        /// <summary>
        /// Copies the saved configuration into the controls, using each subchain's rank name to
        /// pick its boxes. Controls.Find is called with true, so it searches nested containers such
        /// as tab pages.
        /// </summary>
        private void SetControlLastValue()
        {
            MCrownCommonKey cServicesEntryConfig = MyApplication.C_PCCrownCommonKey.CrownCommonKeyword;
            if (cServicesEntryConfig.SubchainList != null)
            {
                string rank;
                MyTextBox tb = null;
                Control[] ctrs = null;
                foreach (MCrownCommonKeySubchain kv in cServicesEntryConfig.SubchainList)
                {
                    // The rank name alone decides the target box; a name that matches neither
                    // pattern below is skipped.
                    rank = MCrownCommonKeySubchain.GetRankName(kv.Rank);

                    tb = null;
                    ctrs = null;
                    // The patterns are case-insensitive and unanchored. The lookups that follow
                    // assume the rank name starts with "Row" and has a single-digit row number and
                    // a single-digit subchain number. For example, "Row2Subchain5" gives rank[3] =
                    // '2' and a last character of '5', which selects tbTab2Text5 for the name and
                    // tbTab2Url5 for the url.
                    Regex regexName3 = new Regex(@"Row\d+Subchain\d+", RegexOptions.IgnoreCase);
                    Regex regexName4 = new Regex(@"Row\d+Name", RegexOptions.IgnoreCase);
                    if (regexName3.IsMatch(rank))
                    {
                        ctrs = this.Controls.Find("tbTab" + rank[3].ToString() + "Text" + rank[rank.Length - 1].ToString(), true);
                        // A lookup is used only when it finds exactly one control.
                        if (ctrs != null && ctrs.Length == 1)
                        {
                            tb = ctrs[0] as MyTextBox;
                        }
                        if (tb != null)
                        {
                            tb.Text = kv.Name;
                        }

                        ctrs = this.Controls.Find("tbTab" + rank[3].ToString() + "Url" + rank[rank.Length - 1].ToString(), true);
                        if (ctrs != null && ctrs.Length == 1)
                        {
                            tb = ctrs[0] as MyTextBox;
                        }
                        if (tb != null)
                        {
                            tb.Text = kv.Url;
                        }
                    }
                    else if (regexName4.IsMatch(rank))
                    {
                        // A name rank such as "Row3Name" maps to tbTab3Name through its fourth
                        // character.
                        ctrs = this.Controls.Find("tbTab" + rank[3].ToString() + "Name", true);
                        if (ctrs != null && ctrs.Length == 1)
                        {
                            tb = ctrs[0] as MyTextBox;
                        }
                        if (tb != null)
                        {
                            tb.Text = kv.Name;
                        }
                    }
                }
            }

            // Only the first picture entry is used. Its stored Pic value goes through
            // BAccount.GetLocalPath to become a path the PictureBox can load, while PicUrl goes
            // into the link box unchanged.
            if (cServicesEntryConfig.PicList != null && cServicesEntryConfig.PicList.Count > 0)
            {
                pbPic.ImageLocation = BAccount.GetLocalPath(cServicesEntryConfig.PicList[0].Pic);
                tbPicUrl.Text = cServicesEntryConfig.PicList[0].PicUrl;
            }
        }

        /// <summary>    
        /// 生成预览界面 空行使用默认预览的值
        /// </summary>  
        private void SetCrownCommonKeyViewHtml()
        {
            // Each flag starts true, meaning the row is empty. A row counts as filled once its
            // name or any of its eight text boxes has text. Url boxes are not checked, and no url
            // is put into the preview.
            bool bTab1 = true;
            bool bTab2 = true;
            bool bTab3 = true;
            bool bTab4 = true;

            string preview = AppSetting.PCCrownCommonKeywordPreview;

            if (!string.IsNullOrEmpty(tbTab1Name.Text) || !string.IsNullOrEmpty(tbTab1Text1.Text) || !string.IsNullOrEmpty(tbTab1Text2.Text) || !string.IsNullOrEmpty(tbTab1Text3.Text) || !string.IsNullOrEmpty(tbTab1Text4.Text) || !string.IsNullOrEmpty(tbTab1Text5.Text) || !string.IsNullOrEmpty(tbTab1Text6.Text) || !string.IsNullOrEmpty(tbTab1Text7.Text) || !string.IsNullOrEmpty(tbTab1Text8.Text))
            { bTab1 = false; }
            if (!string.IsNullOrEmpty(tbTab2Name.Text) || !string.IsNullOrEmpty(tbTab2Text1.Text) || !string.IsNullOrEmpty(tbTab2Text2.Text) || !string.IsNullOrEmpty(tbTab2Text3.Text) || !string.IsNullOrEmpty(tbTab2Text4.Text) || !string.IsNullOrEmpty(tbTab2Text5.Text) || !string.IsNullOrEmpty(tbTab2Text6.Text) || !string.IsNullOrEmpty(tbTab2Text7.Text) || !string.IsNullOrEmpty(tbTab2Text8.Text))
            { bTab2 = false; }
            if (!string.IsNullOrEmpty(tbTab3Name.Text) || !string.IsNullOrEmpty(tbTab3Text1.Text) || !string.IsNullOrEmpty(tbTab3Text2.Text) || !string.IsNullOrEmpty(tbTab3Text3.Text) || !string.IsNullOrEmpty(tbTab3Text4.Text) || !string.IsNullOrEmpty(tbTab3Text5.Text) || !string.IsNullOrEmpty(tbTab3Text6.Text) || !string.IsNullOrEmpty(tbTab3Text7.Text) || !string.IsNullOrEmpty(tbTab3Text8.Text))
            { bTab3 = false; }
            if (!string.IsNullOrEmpty(tbTab4Name.Text) || !string.IsNullOrEmpty(tbTab4Text1.Text) || !string.IsNullOrEmpty(tbTab4Text2.Text) || !string.IsNullOrEmpty(tbTab4Text3.Text) || !string.IsNullOrEmpty(tbTab4Text4.Text) || !string.IsNullOrEmpty(tbTab4Text5.Text) || !string.IsNullOrEmpty(tbTab4Text6.Text) || !string.IsNullOrEmpty(tbTab4Text7.Text) || !string.IsNullOrEmpty(tbTab4Text8.Text))
            { bTab4 = false; }

            // With no picture chosen, DEFAULT_PIC takes the picture placeholder.
            preview = preview.Replace("{PCCrownCommonKeywordTabPic}", string.IsNullOrEmpty(pbPic.ImageLocation) ? DEFAULT_PIC : pbPic.ImageLocation);

            // Defaults apply only to a row that is fully empty. If row 1 is empty, its name
            // becomes PCCrownCommonKeyTemplateRow1Name and its chains become the template chain
            // values. If only tbTab1Text3 holds "abc", bTab1 is false, so Chain3 becomes "abc" and
            // the name and the other seven chains become empty strings.
            preview = preview.Replace("{PCCrownCommonKeywordRow1Name}", bTab1 && string.IsNullOrEmpty(tbTab1Name.Text) ? AppSetting.PCCrownCommonKeyTemplateRow1Name : tbTab1Name.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain1}", bTab1 && string.IsNullOrEmpty(tbTab1Text1.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain1 : tbTab1Text1.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain2}", bTab1 && string.IsNullOrEmpty(tbTab1Text2.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain2 : tbTab1Text2.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain3}", bTab1 && string.IsNullOrEmpty(tbTab1Text3.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain3 : tbTab1Text3.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain4}", bTab1 && string.IsNullOrEmpty(tbTab1Text4.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain4 : tbTab1Text4.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain5}", bTab1 && string.IsNullOrEmpty(tbTab1Text5.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain5 : tbTab1Text5.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain6}", bTab1 && string.IsNullOrEmpty(tbTab1Text6.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain6 : tbTab1Text6.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain7}", bTab1 && string.IsNullOrEmpty(tbTab1Text7.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain7 : tbTab1Text7.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow1Chain8}", bTab1 && string.IsNullOrEmpty(tbTab1Text8.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain8 : tbTab1Text8.Text);

            preview = preview.Replace("{PCCrownCommonKeywordRow2Name}", bTab2 && string.IsNullOrEmpty(tbTab2Name.Text) ? AppSetting.PCCrownCommonKeyTemplateRow2Name : tbTab2Name.Text);
            // All four rows share the same eight chain defaults; only the name default differs
            // from row to row.
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain1}", bTab2 && string.IsNullOrEmpty(tbTab2Text1.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain1 : tbTab2Text1.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain2}", bTab2 && string.IsNullOrEmpty(tbTab2Text2.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain2 : tbTab2Text2.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain3}", bTab2 && string.IsNullOrEmpty(tbTab2Text3.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain3 : tbTab2Text3.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain4}", bTab2 && string.IsNullOrEmpty(tbTab2Text4.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain4 : tbTab2Text4.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain5}", bTab2 && string.IsNullOrEmpty(tbTab2Text5.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain5 : tbTab2Text5.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain6}", bTab2 && string.IsNullOrEmpty(tbTab2Text6.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain6 : tbTab2Text6.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain7}", bTab2 && string.IsNullOrEmpty(tbTab2Text7.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain7 : tbTab2Text7.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow2Chain8}", bTab2 && string.IsNullOrEmpty(tbTab2Text8.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain8 : tbTab2Text8.Text);

            preview = preview.Replace("{PCCrownCommonKeywordRow3Name}", bTab3 && string.IsNullOrEmpty(tbTab3Name.Text) ? AppSetting.PCCrownCommonKeyTemplateRow3Name : tbTab3Name.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain1}", bTab3 && string.IsNullOrEmpty(tbTab3Text1.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain1 : tbTab3Text1.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain2}", bTab3 && string.IsNullOrEmpty(tbTab3Text2.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain2 : tbTab3Text2.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain3}", bTab3 && string.IsNullOrEmpty(tbTab3Text3.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain3 : tbTab3Text3.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain4}", bTab3 && string.IsNullOrEmpty(tbTab3Text4.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain4 : tbTab3Text4.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain5}", bTab3 && string.IsNullOrEmpty(tbTab3Text5.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain5 : tbTab3Text5.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain6}", bTab3 && string.IsNullOrEmpty(tbTab3Text6.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain6 : tbTab3Text6.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain7}", bTab3 && string.IsNullOrEmpty(tbTab3Text7.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain7 : tbTab3Text7.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow3Chain8}", bTab3 && string.IsNullOrEmpty(tbTab3Text8.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain8 : tbTab3Text8.Text);

            preview = preview.Replace("{PCCrownCommonKeywordRow4Name}", bTab4 && string.IsNullOrEmpty(tbTab4Name.Text) ? AppSetting.PCCrownCommonKeyTemplateRow4Name : tbTab4Name.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain1}", bTab4 && string.IsNullOrEmpty(tbTab4Text1.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain1 : tbTab4Text1.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain2}", bTab4 && string.IsNullOrEmpty(tbTab4Text2.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain2 : tbTab4Text2.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain3}", bTab4 && string.IsNullOrEmpty(tbTab4Text3.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain3 : tbTab4Text3.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain4}", bTab4 && string.IsNullOrEmpty(tbTab4Text4.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain4 : tbTab4Text4.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain5}", bTab4 && string.IsNullOrEmpty(tbTab4Text5.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain5 : tbTab4Text5.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain6}", bTab4 && string.IsNullOrEmpty(tbTab4Text6.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain6 : tbTab4Text6.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain7}", bTab4 && string.IsNullOrEmpty(tbTab4Text7.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain7 : tbTab4Text7.Text);
            preview = preview.Replace("{PCCrownCommonKeywordRow4Chain8}", bTab4 && string.IsNullOrEmpty(tbTab4Text8.Text) ? AppSetting.PCCrownCommonKeyTemplateRowChain8 : tbTab4Text8.Text);

            // The ApplicationPath token becomes the install directory. Every backslash in the
            // finished HTML is then turned into a forward slash, including those in the install
            // path, the picture path and any typed text. This happens after all substitutions so
            // that it covers them all.
            preview = preview.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);

            refreshWebBrowser(webBrowser1, preview.Replace("\\", "/"));
        }

        /// <summary>
        /// Resizes the warning label and its panel to fit new text; the call is skipped when the
        /// sender is not a Label.
        /// </summary>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb == null)
            {
                return;
            }

            RENNOTIA.Common.MyTools.AutoSetLabelByText(lb, panel_warning);
        }

        /// <summary>
        /// Lets the user pick a jpg, jpeg or png file and accepts it only if it is at most picSizeK
        /// × 1024 bytes and exactly imgWidth × imgHeight pixels. For the call below (55, 90, 90),
        /// the limit is 56320 bytes and a 90×90 image. An accepted picture is shown by its original
        /// file path. The image is loaded only to read its size and is disposed in finally, which
        /// releases the lock that Image.FromFile holds on the file.
        /// </summary>
        private void AddPic(int picSizeK, int imgWidth, int imgHeight, PictureBox picShowBox, MyButton deletePicButton)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
            fileDialog.Title = "上传文件";
            fileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                Image image = null;
                try
                {
                    // File size is checked before decoding, so an oversized file is never loaded.
                    // This return leaves the current picture and preview as they were.
                    if (new FileInfo(fileDialog.FileName).Length > picSizeK * 1024)
                    {
                        label_Warning.Text = string.Format("图片大小超过{0}k，请重新上传。", picSizeK);
                        panel_warning.Show();
                        return;
                    }

                    image = Image.FromFile(fileDialog.FileName);
                    // The size must match exactly; a larger or smaller image is rejected, not
                    // scaled.
                    if (image.Height == imgHeight && image.Width == imgWidth)
                    {
                        picShowBox.ImageLocation = fileDialog.FileName;
                        label_Warning.Text = "";
                        panel_warning.Hide();

                        SetCrownCommonKeyViewHtml();
                        deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
                    }
                    else
                    {
                        label_Warning.Text = string.Format("图片尺寸不等于{0}*{1}像素，请重新上传。", imgWidth, imgHeight);
                        panel_warning.Show();
                        // A rejected image also clears any picture shown before. The preview and
                        // the delete button are refreshed to match.
                        picShowBox.ImageLocation = null;
                        SetCrownCommonKeyViewHtml();
                        deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
                    }
                }
                catch (Exception)
                {
                    // Any exception while loading, such as a file that is not a valid image, only
                    // shows this warning; the current picture and preview stay as they were.
                    label_Warning.Text = "图片格式错误，请重新上传。";
                    panel_warning.Show();
                }
                finally
                {
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
            }
            }
        }

        /// <summary>
        /// Removes the picture and rebuilds the preview so the default picture shows; the
        /// visibility expression then hides the delete button because the location was just
        /// cleared.
        /// </summary>
        private void DeletePic(PictureBox picShowBox, MyButton deletePicButton)
        {
            picShowBox.ImageLocation = null;
            SetCrownCommonKeyViewHtml();
            deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
        }


        /// <summary>
        /// The form has a single picture slot, pbPic, paired with btDeletePic.
        /// </summary>
        private void btAddTab1Pic_Click(object sender, EventArgs e)
        {
            AddPic(55, 90, 90, pbPic, btDeletePic);
        }

        private void btDeleteTab1Pic_Click(object sender, EventArgs e)
        {
            DeletePic(pbPic, btDeletePic);
        }

        /// <summary>
        /// Finds a box's counter label by name. TrimStart removes any leading run of the characters
        /// 't' and 'b', not the prefix "tb" as a unit, and the match is case-sensitive. So
        /// "tbTab1Text3" becomes "Tab1Text3", and the label looked up is "lbTab1Text3". The first
        /// match is cast directly, so that cast throws if the match is not a Label. Null is
        /// returned when nothing matches.
        /// </summary>
        private Label FindLb(MyBaseTextBox tb)
        {
            Control ctrl = this;
            if (ctrl != null)
            {
                Control[] ctrls = ctrl.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);
                if(ctrls != null && ctrls.Length > 0)
                {
                    return (Label)ctrls[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Rewrites a box's text within its limit and updates its counter. Boxes whose names
        /// contain "Name" or "Text" are limited by byte count. Boxes whose names contain only "Url"
        /// go through the url helpers. Any other box is left untouched.
        /// </summary>
        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // The caret is saved because assigning tb.Text below moves it; it is restored at the
            // end.
            int oldSelectStartNumber = tb.SelectionStart;
            Label lb = FindLb(tb);
            string str = tb.Text;

            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Text") != -1)
            {
                // The text goes through changeCrownCommonKeywordChainName and then ConvertCHTToCHS
                // before it is measured. Bytes are counted with Encoding.Default, so the count
                // depends on the runtime's default encoding.
                str = RENNOTIA.Common.MyConvert.ConvertCHTToCHS(CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(str));
                var textBytes = Encoding.Default.GetBytes(str);
                int allLenth = textBytes.Length;
                if (allLenth > tb.MaxLength)
                {
                    byte[] charBytes;
                    var cutIndex = 0;
                    // This walks back from the last character, subtracting each character's own
                    // byte count until the total fits. cutIndex is the first character to drop. For
                    // example, six characters of 2 bytes each make 12 bytes; with MaxLength 10 the
                    // first step (i = 5) brings the total to 10, so cutIndex = 5 and five characters (10
                    // bytes) are kept. Whole characters are removed, so a multi-byte character is
                    // never split.
                    for (int i = str.Length - 1; i >= 0; i--)
                    {
                        // Each character is encoded on its own to get its byte count.
                        charBytes = Encoding.Default.GetBytes(str.Substring(i,1));
                        allLenth = allLenth - charBytes.Length;
                        if (allLenth <= tb.MaxLength)
                        {
                            cutIndex = i;
                            break;
                        }
                    }
                    // Remove(cutIndex) keeps characters 0 to cutIndex − 1, which are the ones that
                    // fit.
                    tb.Text = str.Remove(cutIndex);
                }
                else
                {
                    // The converted text is written back even when it fits, so the box always
                    // shows the converted form.
                    tb.Text = str;
                }
                if (lb != null)
                {
                    // The counter shows bytes used over the limit. For example, three 2-byte
                    // characters with MaxLength 20 show "6/20".
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                str = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(str);
                // The url is first passed through changeCrownCommonKeywordChainUrl.
                // AddHttpHeaderByByteLength, given 1024, can then rewrite str through its ref
                // parameter, and the string it returns goes into the counter label unchanged.
                var realLength = RENNOTIA.Common.MyTools.AddHttpHeaderByByteLength(ref str, 1024);
                tb.Text = str;

                if (lb != null)
                {
                    lb.Text = realLength;
                }
            }
            
            // Restores the saved caret position after the Text assignments above.
            tb.SelectionStart = oldSelectStartNumber;
        }

        /// <summary>
        /// Handles an edit in a text box: it hides any warning still showing, limits the text and
        /// updates the counter, then rebuilds the preview. The preview is rebuilt after the limit
        /// is applied, so it shows the shortened text.
        /// </summary>
        private void TabText_TextChanged(object sender, EventArgs e)
        {
            panel_warning.Hide();
            MyBaseTextBox tb = sender as MyBaseTextBox;
            int oldSelectStartNumberTb = tb.SelectionStart;
            tb.SelectionStart = oldSelectStartNumberTb;
            ShowLengthHint(tb);
            SetCrownCommonKeyViewHtml();
        }
    }
}
