/*
 * Builds an HTML preview of three tabs, each made of keyword chain text, a picture and an address,
 * and keeps the dialog's inputs within their limits as they change. Editing a text box runs
 * ShowLengthHint to clean and trim it, then SetMobileSupercrownideaViewHtml. That method assembles
 * the whole page from AppSetting templates, calls GetMobileCrownCommonKeyTabNHtml once per tab and
 * passes the result to refreshWebBrowser. Adding or deleting a picture changes a PictureBox's
 * ImageLocation and runs the same preview build, so the preview reads only the text boxes and
 * picture boxes. Closing the form clears the static Instance references of this dialog and of
 * MyMobileCrownCommonKeywordAdds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using Melrorix.MyControl;
using Melrorix.Language;
using RENNOTIA.Common;
using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.BizConst.Constants;

namespace Melrorix.Windows
{
    public partial class MyCrownCommonKeywordAdds2 : Melrorix.MyControl.MyDialogForm
    {
        #region HTML文档生成

        /// <summary>
        /// Fills the template for the first tab, which gets the hover class while tabs 2 and 3
        /// start hidden. Filled chain boxes are packed in order, so empty boxes between them leave
        /// no gap: if only Text2 and Text5 have text, they become rows 1 and 2.
        /// </summary>
        private string GetMobileCrownCommonKeyTab1Html()
        {
            // haspic here depends only on whether a picture path is set; it is forced to true
            // further down when the tab has no name and no chain text.
            bool haspic = !string.IsNullOrEmpty(pbTab1Pic.ImageLocation);
            // Only boxes with text are added, in their on-screen order. The address box
            // tbTab1Text8 is never in this list and is written separately after the chain rows.
            List<MyTextBox> linkText = new List<MyTextBox>();
            if (!string.IsNullOrEmpty(tbTab1Text1.Text))
            {
                linkText.Add(tbTab1Text1);
            }
            if (!string.IsNullOrEmpty(tbTab1Text2.Text))
            {
                linkText.Add(tbTab1Text2);
            }
            if (!string.IsNullOrEmpty(tbTab1Text3.Text))
            {
                linkText.Add(tbTab1Text3);
            }
            if (!string.IsNullOrEmpty(tbTab1Text4.Text))
            {
                linkText.Add(tbTab1Text4);
            }
            if (!string.IsNullOrEmpty(tbTab1Text5.Text))
            {
                linkText.Add(tbTab1Text5);
            }
            if (!string.IsNullOrEmpty(tbTab1Text6.Text))
            {
                linkText.Add(tbTab1Text6);
            }
            if (!string.IsNullOrEmpty(tbTab1Text7.Text))
            {
                linkText.Add(tbTab1Text7);
            }
            // Neither the address box nor the picture is checked, so a tab with only an address,
            // or only a picture, still shows the default chain texts.
            bool emptydata = string.IsNullOrEmpty(tbTab1Name.Text) && linkText.Count == 0;//名称和衔接词都为空
            if (emptydata)
            {
                haspic = true;//用这个取CrownCommonKeyTab_No_Pic_Template算法时候，衔接词就不算入总数。啓用默认空数据也是用HasPic算法。
            }
            // haspic only selects the template. The picture itself is chosen below from
            // ImageLocation alone, so an empty tab forced to haspic still gets DEFAULT_PIC.
            string template = haspic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //自有词1页的ID从1开始，自有词2页的ID从2开始，类推……
            template = template.Replace("{MobileCrownCommonKeyTabId}", "1");
            template = template.Replace("{MobileCrownCommonKeyTabVisible}", "class = 'hover'");
            // Every tab always gets an image: the chosen file path when one is set, otherwise
            // DEFAULT_PIC.
            template = string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? template.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) :
                                                                       template.Replace("{MobileCrownCommonKeywordTabPic}", pbTab1Pic.ImageLocation);
            if (emptydata)
            {//有图(默认名衔接词)
                // Each numbered marker is first replaced by a row template, and then the generic
                // marker that row brings in is filled. string.Replace swaps every match, so
                // working one row at a time gives each row its own default text before the next
                // row is inserted.
                template = template.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                template = template.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                template = template.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                template = template.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                template = template.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                template = template.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
            }
            else
            {
                MyTextBox txtBox = null;
                int nowIndex = 0;
                // forCount is the smaller of the chain count and the template's limit minus one,
                // which keeps one row free for the address. With the limit called M, 3 filled
                // boxes give forCount 3 when M-1 is at least 3; if more than M-1 boxes are filled,
                // only the first M-1 are shown.
                int forCount = linkText.Count <= (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                                 CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)
                               ? linkText.Count : (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                            CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                // outToIndex is the full limit M, and it is the upper bound of the blank-row loop
                // below.
                int outToIndex = haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER :
                                          CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                // The list holds only non-empty boxes, so every pass fills the next numbered row,
                // in the same order as linkText.
                for (int i = 1; i <= forCount; i++)
                {
                    txtBox = linkText[i - 1];
                    if (txtBox != null && !string.IsNullOrEmpty(txtBox.Text))
                    {
                        nowIndex++;
                        template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                              AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        template = template.Replace("{MobileCrownCommonKeywordTabChain}", txtBox.Text);
                    }
                }
                // The address row takes the number after the last chain row: with 3 chains it is
                // row 4, and with none it is row 1. It is written even when the address box is
                // empty, which fills that row with empty text.
                nowIndex++;
                template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                      AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", tbTab1Text8.Text);//最后一行规定为网址。
                // Each pass moves nowIndex on before replacing, so blank rows go to markers
                // nowIndex+1 through outToIndex+1. Example: 2 chains put the address at row 3,
                // then i = 3..M fills markers 4 to M+1 with the blank row. A marker the template
                // lacks is left alone, because Replace with no match returns the text unchanged.
                for (int i = nowIndex; i <= outToIndex; i++)
                {
                    nowIndex++;
                    template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                             AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            return template;
        }

        /// <summary>
        /// Same steps as the first tab, applied to the second tab's boxes and picture, with tab id
        /// 2 and the display:none style instead of the hover class.
        /// </summary>
        private string GetMobileCrownCommonKeyTab2Html()
        {
            bool haspic = !string.IsNullOrEmpty(pbTab2Pic.ImageLocation);
            List<MyTextBox> linkText = new List<MyTextBox>();
            if (!string.IsNullOrEmpty(tbTab2Text1.Text))
            {
                linkText.Add(tbTab2Text1);
            }
            if (!string.IsNullOrEmpty(tbTab2Text2.Text))
            {
                linkText.Add(tbTab2Text2);
            }
            if (!string.IsNullOrEmpty(tbTab2Text3.Text))
            {
                linkText.Add(tbTab2Text3);
            }
            if (!string.IsNullOrEmpty(tbTab2Text4.Text))
            {
                linkText.Add(tbTab2Text4);
            }
            if (!string.IsNullOrEmpty(tbTab2Text5.Text))
            {
                linkText.Add(tbTab2Text5);
            }
            if (!string.IsNullOrEmpty(tbTab2Text6.Text))
            {
                linkText.Add(tbTab2Text6);
            }
            if (!string.IsNullOrEmpty(tbTab2Text7.Text))
            {
                linkText.Add(tbTab2Text7);
            }
            // As in the first tab, only the name and chain boxes decide whether the default chains
            // are used; tbTab2Text8 and the picture do not count.
            bool emptydata = string.IsNullOrEmpty(tbTab2Name.Text) && linkText.Count == 0;//名称和衔接词都为空
            if (emptydata)
            {
                haspic = true;//用这个取CrownCommonKeyTab_No_Pic_Template算法时候，衔接词就不算入总数。啓用默认空数据也是用HasPic算法。
            }
            string template = haspic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //自有词1页的ID从1开始，自有词2页的ID从2开始，类推……
            template = template.Replace("{MobileCrownCommonKeyTabId}", "2");
            template = template.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");
            template = string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? template.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) :
                                                                       template.Replace("{MobileCrownCommonKeywordTabPic}", pbTab2Pic.ImageLocation);
            if (emptydata)
            {//有图(默认名衔接词)
                template = template.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                template = template.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                template = template.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                template = template.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                template = template.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                template = template.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
            }
            else
            {
                MyTextBox txtBox = null;
                int nowIndex = 0;
                int forCount = linkText.Count <= (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                                 CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)
                               ? linkText.Count : (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                            CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int outToIndex = haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER :
                                          CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= forCount; i++)
                {
                    txtBox = linkText[i - 1];
                    if (txtBox != null && !string.IsNullOrEmpty(txtBox.Text))
                    {
                        nowIndex++;
                        template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                              AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        template = template.Replace("{MobileCrownCommonKeywordTabChain}", txtBox.Text);
                    }
                }
                nowIndex++;
                template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                      AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", tbTab2Text8.Text);//最后一行规定为网址。
                for (int i = nowIndex; i <= outToIndex; i++)
                {
                    nowIndex++;
                    template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                             AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            return template;
        }

        /// <summary>
        /// Same steps as the first tab, applied to the third tab's boxes and picture, with tab id 3
        /// and the display:none style.
        /// </summary>
        private string GetMobileCrownCommonKeyTab3Html()
        {
            bool haspic = !string.IsNullOrEmpty(pbTab3Pic.ImageLocation);
            List<MyTextBox> linkText = new List<MyTextBox>();
            if (!string.IsNullOrEmpty(tbTab3Text1.Text))
            {
                linkText.Add(tbTab3Text1);
            }
            if (!string.IsNullOrEmpty(tbTab3Text2.Text))
            {
                linkText.Add(tbTab3Text2);
            }
            if (!string.IsNullOrEmpty(tbTab3Text3.Text))
            {
                linkText.Add(tbTab3Text3);
            }
            if (!string.IsNullOrEmpty(tbTab3Text4.Text))
            {
                linkText.Add(tbTab3Text4);
            }
            if (!string.IsNullOrEmpty(tbTab3Text5.Text))
            {
                linkText.Add(tbTab3Text5);
            }
            if (!string.IsNullOrEmpty(tbTab3Text6.Text))
            {
                linkText.Add(tbTab3Text6);
            }
            if (!string.IsNullOrEmpty(tbTab3Text7.Text))
            {
                linkText.Add(tbTab3Text7);
            }
            // As in the other tabs, only the name and chain boxes decide whether the default
            // chains are used; tbTab3Text8 and the picture do not count.
            bool emptydata = string.IsNullOrEmpty(tbTab3Name.Text) && linkText.Count == 0;//名称和衔接词都为空
            if (emptydata)
            {
                haspic = true;//用这个取CrownCommonKeyTab_No_Pic_Template算法时候，衔接词就不算入总数。啓用默认空数据也是用HasPic算法。
            }
            string template = haspic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //自有词1页的ID从1开始，自有词2页的ID从2开始，类推……
            template = template.Replace("{MobileCrownCommonKeyTabId}", "3");
            template = template.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");
            template = string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? template.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) :
                                                                       template.Replace("{MobileCrownCommonKeywordTabPic}", pbTab3Pic.ImageLocation);
            if (emptydata)
            {//有图(默认名衔接词)
                template = template.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                template = template.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                template = template.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                template = template.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                template = template.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                template = template.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
            }
            else
            {
                MyTextBox txtBox = null;
                int nowIndex = 0;
                int forCount = linkText.Count <= (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                                 CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)
                               ? linkText.Count : (haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 :
                                                            CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int outToIndex = haspic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER :
                                          CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= forCount; i++)
                {
                    txtBox = linkText[i - 1];
                    if (txtBox != null && !string.IsNullOrEmpty(txtBox.Text))
                    {
                        nowIndex++;
                        template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                              AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        template = template.Replace("{MobileCrownCommonKeywordTabChain}", txtBox.Text);
                    }
                }
                nowIndex++;
                template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                      AppSetting.MobileCrownCommonKeyTableRowTemplate);
                template = template.Replace("{MobileCrownCommonKeywordTabChain}", tbTab3Text8.Text);//最后一行规定为网址。
                for (int i = nowIndex; i <= outToIndex; i++)
                {
                    nowIndex++;
                    template = template.Replace("{MobileCrownCommonKeywordTabChain" + nowIndex.ToString() + "}",
                                                             AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            return template;
        }
        #endregion

        /// <summary>
        /// Rebuilds the whole preview from the current box and picture values. Every tab function
        /// runs on each rebuild, so an edit in one box redraws all three tabs. The ApplicationPath
        /// and backslash replacements run over the assembled page, including any user text.
        /// </summary>
        private void SetMobileSupercrownideaViewHtml()
        {
            string highToLevelPageTemplate = AppSetting.MobileCrownCommonKeywordPreview;
            highToLevelPageTemplate = highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab1}", GetMobileCrownCommonKeyTab1Html());
            // An empty name box falls back to the default AppSetting name for that tab. Each tab
            // body is inserted before its name marker is replaced.
            highToLevelPageTemplate = string.IsNullOrEmpty(tbTab1Name.Text) ? highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab1Name}", AppSetting.MobileCrownCommonKeywordTab1Name) :
                                                                           highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab1Name}", tbTab1Name.Text);
            highToLevelPageTemplate = highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab2}", GetMobileCrownCommonKeyTab2Html());
            highToLevelPageTemplate = string.IsNullOrEmpty(tbTab2Name.Text) ? highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab2Name}", AppSetting.MobileCrownCommonKeywordTab2Name) :
                                                                           highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab2Name}", tbTab2Name.Text);
            highToLevelPageTemplate = highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab3}", GetMobileCrownCommonKeyTab3Html());
            highToLevelPageTemplate = string.IsNullOrEmpty(tbTab3Name.Text) ? highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab3Name}", AppSetting.MobileCrownCommonKeywordTab3Name) :
                                                                           highToLevelPageTemplate.Replace("{MobileCrownCommonKeywordTab3Name}", tbTab3Name.Text);
            //用绝对路径代替相对路径，这样WebBrowser才能加载成功。
            highToLevelPageTemplate = highToLevelPageTemplate.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            // Backslashes are turned into forward slashes after the install directory is inserted,
            // so a local path such as C:\x\a.jpg becomes C:/x/a.jpg. A backslash typed by the user
            // is changed the same way.
            refreshWebBrowser(webBrowser1, highToLevelPageTemplate.Replace("\\", "/"));
        }

        /// <summary>
        /// Resizes the warning area to fit the new label text through MyTools.AutoSetLabelByText; a
        /// sender that is not a Label is ignored.
        /// </summary>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb == null)
            {
                return;
            }
            MyTools.AutoSetLabelByText(lb, this.panel_warning);
        }

        /// <summary>
        /// 上传粗彩图片
        /// </summary>
        /// <param name="picSizeK"></param>
        /// <param name="imgWidth"></param>
        /// <param name="imgHeight"></param>
        /// <param name="picShowBox"></param>
        /// <param name="deletePicButton"></param>
        private void AddPic(int picSizeK, int imgWidth, int imgHeight, PictureBox picShowBox, MyButton deletePicButton)
        {
            // The dialog is disposed at the end on every path, because every exception from the
            // checks below is caught.
            OpenFileDialog opep = new OpenFileDialog();
            opep.Title = "上传文件";
            opep.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (opep.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Image img = null;
                try
                {
                    // The size limit in bytes is picSizeK*1024; the 55 passed by the add buttons
                    // gives 56320 bytes. A file over the limit only shows a warning and leaves the
                    // tab's current picture unchanged.
                    if (new System.IO.FileInfo(opep.FileName).Length > picSizeK * 1024)
                    {
                        label_Warning.Text = string.Format("图片大小超过{0}k，请重新上传。", picSizeK);
                        panel_warning.Show();
                    }
                    else
                    {
                        // Image.FromFile throws for a file it cannot read as an image. The catch
                        // below turns that into the format warning, again leaving the current
                        // picture unchanged.
                        img = System.Drawing.Image.FromFile(opep.FileName);
                        // The size must match exactly, not merely fit: the buttons ask for 134 by
                        // 134, so a 133 by 134 image is refused.
                        if (img.Height == imgHeight && img.Width == imgWidth)
                        {
                            // The PictureBox loads from the path, so only the path is kept. The
                            // image loaded here for measuring is disposed in finally, which
                            // releases the file.
                            picShowBox.ImageLocation = opep.FileName;
                            label_Warning.Text = "";
                            panel_warning.Hide();
                            SetMobileSupercrownideaViewHtml();
                            // This comes out true here, because ImageLocation was just given a
                            // file name.
                            deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
                        }
                        else
                        {
                            label_Warning.Text = string.Format("图片尺寸不等于{0}*{1}像素，请重新上传。", imgWidth, imgHeight);
                            panel_warning.Show();
                            // Unlike the oversized and unreadable cases, a wrong size clears any
                            // earlier picture for this tab, and the preview is rebuilt without it.
                            picShowBox.ImageLocation = null;
                            SetMobileSupercrownideaViewHtml();
                            deletePicButton.Visible = false;
                        }
                    }
                }
                catch (System.Exception)
                {
                    label_Warning.Text = "图片格式错误，请重新上传。";
                    panel_warning.Show();
                }
                finally
                {
                    // This also runs on the warning and error paths, so the measured image never
                    // outlives this call.
                    if (img != null) { img.Dispose(); }
                }
            }
            opep.Dispose();
        }

        /// <summary>
        /// 删除粗彩图片
        /// </summary>
        /// <param name="picShowBox"></param>
        /// <param name="deletePicButton"></param>
        private void DeletePic(PictureBox picShowBox, MyButton deletePicButton)
        {
            // With the location cleared, the next rebuild uses DEFAULT_PIC for this tab, and the
            // visibility check below comes out false, hiding the delete button.
            picShowBox.ImageLocation = null;
            SetMobileSupercrownideaViewHtml();
            deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
        }

        /// <summary>
        /// All three tabs use the same limits, 55 KB and exactly 134 by 134 pixels, and each tab
        /// passes its own picture box and delete button.
        /// </summary>
        private void btAddTab1Pic_Click(object sender, EventArgs e)
        {
            AddPic(55, 134, 134, this.pbTab1Pic, this.btDeleteTab1Pic);
        }
        private void btAddTab2Pic_Click(object sender, EventArgs e)
        {
            AddPic(55, 134, 134, this.pbTab2Pic, this.btDeleteTab2Pic);
        }
        private void btAddTab3Pic_Click(object sender, EventArgs e)
        {
            AddPic(55, 134, 134, this.pbTab3Pic, this.btDeleteTab3Pic);
        }

        /// <summary>
        /// Each delete button clears only its own tab's picture and hides only itself.
        /// </summary>
        private void btDeleteTab1Pic_Click(object sender, EventArgs e)
        {
            DeletePic(this.pbTab1Pic, this.btDeleteTab1Pic);
        }
        private void btDeleteTab2Pic_Click(object sender, EventArgs e)
        {
            DeletePic(this.pbTab2Pic, this.btDeleteTab2Pic);
        }
        private void btDeleteTab3Pic_Click(object sender, EventArgs e)
        {
            DeletePic(this.pbTab3Pic, this.btDeleteTab3Pic);
        }

        /// <summary>
        /// 为每个输入框加上字节长度标签判断
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        private Label FindLb(MyBaseTextBox tb)
        {
            // The search covers plEdit and all of its nested controls. The first match is cast to
            // Label, so a control of another type with that name would throw here.
            Control ctrl = this.plEdit;
            if (ctrl != null)
            {
                // TrimStart with "tb".ToArray() removes any run of leading 't' and 'b' characters,
                // not the exact prefix. "tbTab1Name" becomes "Tab1Name" because the uppercase T
                // stays, giving "lbTab1Name". The method returns null when no such control exists.
                Control[] cs = ctrl.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);
                if (cs != null && cs.Length > 0)
                {
                    return (Label)cs[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 显示字符长度
        /// </summary>
        /// <param name="tb"></param>
        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // The caret position is saved because rewriting tb.Text below moves it; it is restored
            // at the end.
            int currentSelectPos = tb.SelectionStart;
            var lb = FindLb(tb);
            string str = tb.Text;
            // Boxes whose names contain Name or Text are limited by their byte count in
            // Encoding.Default, not by their character count. This test runs before the Url test,
            // so a name containing both is handled here.
            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Text") != -1)
            {
                str = MyConvert.ConvertCHTToCHS(CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(str));
                byte[] bytestr = Encoding.Default.GetBytes(str);
                int byteLength = bytestr.Length;
                if (byteLength > tb.MaxLength)
                {
                    byte[] byteLeng;
                    int length1 = 0;
                    // Walks back from the end, subtracting each character's bytes from the total
                    // until it fits. Example: bytes per character 1,1,2,2 (total 6) with MaxLength
                    // 4; at i=3 the total drops to 4, so Remove(3) keeps the first three
                    // characters. If the loop ends without a fit, length1 stays 0 and the box is
                    // emptied.
                    for (int i = str.Length - 1; i >= 0; i--) //从最后一个字符开始遍历
                    {
                        byteLeng = Encoding.Default.GetBytes(str.Substring(i, 1));
                        byteLength = byteLength - byteLeng.Length; //在字节数中减去当前字符字节的长度 
                        if (byteLength <= tb.MaxLength)
                        {
                            length1 = i;
                            break;
                        }
                    }
                    str = str.Remove(length1);
                    // Assigning a different text raises TextChanged again, so the handler runs
                    // once more on the value already cleaned here.
                    tb.Text = str;
                }
                else
                {
                    // Even within the limit, the cleaned and converted text is written back, so
                    // those changes appear while the user types.
                    tb.Text = str;
                }
                if (lb != null)
                {
                    // The hint shows bytes used over the limit, such as "12/20", counted on the
                    // final box text.
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // Address boxes are cleaned by the validator. MyTools.AddHttpHeaderByByteLength
                // then rewrites str through ref with a 1024-byte limit and returns the hint for
                // the label. Boxes matching neither name pattern are not changed; only their caret
                // is reset.
                str = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(str);
                string labelTxt = MyTools.AddHttpHeaderByByteLength(ref str, 1024);
                tb.Text = str;
                if (lb != null)
                {
                    lb.Text = labelTxt;
                }
            }
            tb.SelectionStart = currentSelectPos;
        }

        private void TabText_TextChanged(object sender, EventArgs e)
        {
            // Any edit hides an earlier picture warning. The box is cleaned before the preview is
            // rebuilt, so the preview shows the trimmed and converted text rather than the raw
            // keystrokes.
            this.panel_warning.Hide();
            MyBaseTextBox tb = sender as MyBaseTextBox;
            int currentSelectPos = tb.SelectionStart;
            tb.SelectionStart = currentSelectPos;
            ShowLengthHint(tb);
            SetMobileSupercrownideaViewHtml();
        }

        private void TabText_Leave(object sender, EventArgs e)
        {
            // The sender is cast directly to TextBox, and only boxes whose names contain Url are
            // changed when focus leaves them.
            TextBox tb = (TextBox)sender;
            if (tb.Name.IndexOf("Url") != -1)
            {
                string url = MyTools.ReplaceSpace(tb.Text.Trim());
                // On leaving an address box, an entry without an http or https prefix gets the
                // http prefix, put before the trimmed and space-cleaned value that was tested.
                if (!string.IsNullOrEmpty(url) && !url.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)
                                               && !url.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    url = CpcConstants.HTTP_URL_PROTOCOL + url;
                    tb.Text = url;
                }
            }
        }

        /// <summary>
        /// Clears this dialog's static Instance. If a MyMobileCrownCommonKeywordAdds form is open,
        /// it is closed through MyTools.FormClose and its Instance is cleared too, so the two forms
        /// close together.
        /// </summary>
        private void MyCrownCommonKeywordAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            MyCrownCommonKeywordAdds2.Instance = null;
            if (MyMobileCrownCommonKeywordAdds.Instance != null)
            {
                MyTools.FormClose(MyMobileCrownCommonKeywordAdds.Instance);
                MyMobileCrownCommonKeywordAdds.Instance = null;
            }
        }

        /// <summary>
        /// Standard designer dispose: the components container is disposed only when disposing is
        /// true and the container exists, then the base form finishes its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
