/*
 * Builds the HTML preview of a three-tab keyword block and manages the picture, length-hint and
 * URL helpers of the CommonKeyAdds2 dialog. Each of the three tab builders reads its tab's name
 * box, seven text boxes, an eighth box and a picture box, picks a with-picture or without-picture
 * template from AppSetting, and fills numbered row slots by repeated string replacement.
 * SetMobileSupercrownideaViewHtml stitches the three tabs into the preview template and pushes the
 * result to webBrowser1. The picture add and delete handlers and the text-changed handler all end
 * by calling it, so the preview tracks every edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows;
using Melrorix.Language;
using RENNOTIA.BizConst.Constants;

using RENNOTIA.Common;
using RENNOTIA.BizConstants.validator.businessvalidator;


namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    public partial class CommonKeyAdds2 : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// 第一个栏目的网页
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab1Html()
        {
            // The picture flag comes only from the picture box having a file path, and it chooses
            // the template below, which also fixes how many row slots the padding loop fills.
            bool lbHasPic = !string.IsNullOrEmpty(pbTab1Pic.ImageLocation);

            // Only non-empty boxes from Text1 to Text7 go in, in box order, so blank boxes in
            // between are skipped and later entries move up into the lower row numbers.
            List<MyTextBox> listOtherText = new List<MyTextBox>();

            if (!string.IsNullOrEmpty(tbTab1Text1.Text))
            {
                listOtherText.Add(tbTab1Text1);
            }

            if (!string.IsNullOrEmpty(tbTab1Text2.Text))
            {
                listOtherText.Add(tbTab1Text2);
            }

            if (!string.IsNullOrEmpty(tbTab1Text3.Text))
            {
                listOtherText.Add(tbTab1Text3);
            }

            if (!string.IsNullOrEmpty(tbTab1Text4.Text))
            {
                listOtherText.Add(tbTab1Text4);
            }

            if (!string.IsNullOrEmpty(tbTab1Text5.Text))
            {
                listOtherText.Add(tbTab1Text5);
            }

            if (!string.IsNullOrEmpty(tbTab1Text6.Text))
            {
                listOtherText.Add(tbTab1Text6);
            }

            if (!string.IsNullOrEmpty(tbTab1Text7.Text))
            {
                listOtherText.Add(tbTab1Text7);
            }

            // A tab with no name and none of Text1 to Text7 filled counts as untouched and is
            // shown with the sample rows from AppSetting. Text8 and the picture play no part in
            // this test.
            bool isDefault = string.IsNullOrEmpty(tbTab1Name.Text) && listOtherText.Count == 0;

            if (isDefault)
            {
                // An untouched tab always uses the with-picture template, even with no picture
                // loaded; the picture slot then receives DEFAULT_PIC.
                lbHasPic = true;
            }

            // Both templates carry the same placeholder names, so every later step runs the same
            // on either one.
            string tabTemplate = lbHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // The tab number goes into the template so that the three tab blocks carry distinct
            // ids in the finished page.
            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabId}", "" + 1);

            // Tab 1 receives the hover class, while tabs 2 and 3 receive display:none, so the
            // first tab is the one visible when the preview loads.
            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabVisible}", @"class = 'hover'");

            //是否有图片
            tabTemplate = string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", pbTab1Pic.ImageLocation);

            // The picture placeholder has already been filled above from the real path or from
            // DEFAULT_PIC, whatever the isDefault result.
            if (isDefault)
            {
                // Each pair of steps turns one numbered slot into a row template and then fills
                // that row's generic token. string.Replace swaps every match, so the generic token
                // must be used up before the next slot is expanded; otherwise all rows would end
                // up with the same text. A numbered slot such as Chain1 never matches the generic
                // token, because the generic token ends with a brace straight after Chain.
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);

                if (!lbHasPic)
                {
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                } 
            }
            else
            {
                // Rows come from the collected boxes, one Text8 row and blank padding, all
                // numbered through tabchainCount, which is the last slot filled so far.
                MyTextBox tbText = null;
                int tabchainCount = 0;
                // The number of Text1 to Text7 rows is capped at one below the template's maximum,
                // which leaves room for the Text8 row. With N as the limit constant for the chosen
                // template, more than N-1 filled boxes are cut to the first N-1.
                int listCount = (listOtherText.Count <= (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)) ? listOtherText.Count : (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                // maxCount is the uncut limit for the chosen template. The padding loop uses it as
                // its upper bound.
                int maxCount = lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                // The list holds only boxes whose text was non-empty when it was built, so every
                // pass here normally adds exactly one row.
                for (int i = 1; i <= listCount; i++)
                {
                    tbText = listOtherText[i - 1];
                    if (tbText != null && !string.IsNullOrEmpty(tbText.Text))
                    {
                        tabchainCount++;
                        // The slot number rises only when a row is written, so rows stay
                        // contiguous from 1 whatever boxes were skipped.
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbText.Text);
                    }
                }

                // Text8 always gets its own row directly after the last text row, even when it is
                // empty; that row then contains an empty string.
                tabchainCount++;

                // Example: three filled boxes take slots 1 to 3, and Text8 lands in slot 4 here.
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbTab1Text8.Text);
                //补白
                for (int i = tabchainCount; i <= maxCount; i++)
                {
                    // The counter is raised before each replace, so padding starts one past the
                    // Text8 row. Continuing the example with maxCount at 6, passes i = 4, 5 and 6
                    // put blank rows in slots 5, 6 and 7.
                    tabchainCount++;
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }

            // The string returned is one tab's HTML block, which SetMobileSupercrownideaViewHtml
            // places at the {MobileCrownCommonKeywordTab1} placeholder.
            return tabTemplate;
        }
        /// <summary>
        /// 第二个栏目的网页
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab2Html()
        {
            // Same steps as the first tab's builder, run on the tab 2 controls. The differences
            // are the tab id 2 and the hidden style.
            bool lbHasPic = !string.IsNullOrEmpty(pbTab2Pic.ImageLocation);

            List<MyTextBox> listOtherText = new List<MyTextBox>();

            if (!string.IsNullOrEmpty(tbTab2Text1.Text))
            {
                listOtherText.Add(tbTab2Text1);
            }

            if (!string.IsNullOrEmpty(tbTab2Text2.Text))
            {
                listOtherText.Add(tbTab2Text2);
            }

            if (!string.IsNullOrEmpty(tbTab2Text3.Text))
            {
                listOtherText.Add(tbTab2Text3);
            }

            if (!string.IsNullOrEmpty(tbTab2Text4.Text))
            {
                listOtherText.Add(tbTab2Text4);
            }

            if (!string.IsNullOrEmpty(tbTab2Text5.Text))
            {
                listOtherText.Add(tbTab2Text5);
            }

            if (!string.IsNullOrEmpty(tbTab2Text6.Text))
            {
                listOtherText.Add(tbTab2Text6);
            }

            if (!string.IsNullOrEmpty(tbTab2Text7.Text))
            {
                listOtherText.Add(tbTab2Text7);
            }

            bool isDefault = string.IsNullOrEmpty(tbTab2Name.Text) && listOtherText.Count == 0;

            if (isDefault)
            {
                lbHasPic = true;
            }

            string tabTemplate = lbHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // The id 2 keeps this block apart from tabs 1 and 3 in the shared preview page.
            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabId}", "" + 2);

            // Tab 2 starts hidden; only tab 1 receives the hover class.
            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabVisible}", @"style = 'display:none'");

            //是否有图片
            tabTemplate = string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", pbTab2Pic.ImageLocation);
            if (isDefault)
            {
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);

                if (!lbHasPic)
                {
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else
            {
                MyTextBox tbText = null;
                int tabchainCount = 0;
                int listCount = (listOtherText.Count <= (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)) ? listOtherText.Count : (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int maxCount = lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= listCount; i++)
                {
                    tbText = listOtherText[i - 1];
                    if (tbText != null && !string.IsNullOrEmpty(tbText.Text))
                    {
                        tabchainCount++;
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbText.Text);
                    }
                }

                tabchainCount++;
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                // Text8 of tab 2 fills the row straight after the last filled Text1 to Text7 row,
                // and blank rows follow after it.
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbTab2Text8.Text);
                //补白
                for (int i = tabchainCount; i <= maxCount; i++)
                {
                    tabchainCount++;
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }

            return tabTemplate;
        }
        /// <summary>
        /// 第3个栏目的网页
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab3Html()
        {
            // Same steps as the first tab's builder, run on the tab 3 controls with tab id 3 and
            // the hidden style.
            bool lbHasPic = !string.IsNullOrEmpty(pbTab3Pic.ImageLocation);

            List<MyTextBox> listOtherText = new List<MyTextBox>();

            if (!string.IsNullOrEmpty(tbTab3Text1.Text))
            {
                listOtherText.Add(tbTab3Text1);
            }

            if (!string.IsNullOrEmpty(tbTab3Text2.Text))
            {
                listOtherText.Add(tbTab3Text2);
            }

            if (!string.IsNullOrEmpty(tbTab3Text3.Text))
            {
                listOtherText.Add(tbTab3Text3);
            }

            if (!string.IsNullOrEmpty(tbTab3Text4.Text))
            {
                listOtherText.Add(tbTab3Text4);
            }

            if (!string.IsNullOrEmpty(tbTab3Text5.Text))
            {
                listOtherText.Add(tbTab3Text5);
            }

            if (!string.IsNullOrEmpty(tbTab3Text6.Text))
            {
                listOtherText.Add(tbTab3Text6);
            }

            if (!string.IsNullOrEmpty(tbTab3Text7.Text))
            {
                listOtherText.Add(tbTab3Text7);
            }

            bool isDefault = string.IsNullOrEmpty(tbTab3Name.Text) && listOtherText.Count == 0;

            if (isDefault)
            {
                lbHasPic = true;
            }

            string tabTemplate = lbHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // The id 3 marks the third block; the placeholder names match those of the other two
            // tabs, because each tab starts from a fresh copy of the template.
            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabId}", "" + 3);

            tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeyTabVisible}", @"style = 'display:none'");

            //是否有图片
            tabTemplate = string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : tabTemplate.Replace("{MobileCrownCommonKeywordTabPic}", pbTab3Pic.ImageLocation);
            if (isDefault)
            {
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);

                if (!lbHasPic)
                {
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                } 
            }
            else
            {
                MyTextBox tbText = null;
                int tabchainCount = 0;
                int listCount = (listOtherText.Count <= (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1)) ? listOtherText.Count : (lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int maxCount = lbHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= listCount; i++)
                {
                    tbText = listOtherText[i - 1];
                    if (tbText != null && !string.IsNullOrEmpty(tbText.Text))
                    {
                        tabchainCount++;
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbText.Text);
                    }
                }

                tabchainCount++;
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                // As in the other tabs, Text8 always takes one row even when empty, and padding
                // follows from the next slot on.
                tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain}", tbTab3Text8.Text);
                //补白
                for (int i = tabchainCount; i <= maxCount; i++)
                {
                    tabchainCount++;
                    tabTemplate = tabTemplate.Replace("{MobileCrownCommonKeywordTabChain" + tabchainCount.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }

            return tabTemplate;
        }
        /// <summary>
        /// 设置基本样式
        /// </summary>
        private void SetMobileSupercrownideaViewHtml()
        {
            // The page template must contain the tab and tab-name placeholders filled below. Each
            // tab builder runs once per call, so every edit rebuilds all three tabs from the
            // current control values.
            string tabHtml = AppSetting.MobileCrownCommonKeywordPreview;
            // A tab's HTML is placed before its name is filled in. A name placeholder that sits
            // inside the tab HTML would therefore be replaced as well.
            tabHtml = tabHtml.Replace("{MobileCrownCommonKeywordTab1}", this.GetMobileCrownCommonKeyTab1Html());
            // An empty tab name falls back to the default name from AppSetting, so the preview
            // heading is never blank.
            tabHtml = string.IsNullOrEmpty(tbTab1Name.Text) ? tabHtml.Replace("{MobileCrownCommonKeywordTab1Name}", AppSetting.MobileCrownCommonKeywordTab1Name) : tabHtml.Replace("{MobileCrownCommonKeywordTab1Name}", tbTab1Name.Text);

            tabHtml = tabHtml.Replace("{MobileCrownCommonKeywordTab2}", this.GetMobileCrownCommonKeyTab2Html());
            tabHtml = string.IsNullOrEmpty(tbTab2Name.Text) ? tabHtml.Replace("{MobileCrownCommonKeywordTab2Name}", AppSetting.MobileCrownCommonKeywordTab2Name) : tabHtml.Replace("{MobileCrownCommonKeywordTab2Name}", tbTab2Name.Text);

            tabHtml = tabHtml.Replace("{MobileCrownCommonKeywordTab3}", this.GetMobileCrownCommonKeyTab3Html());
            tabHtml = string.IsNullOrEmpty(tbTab3Name.Text) ? tabHtml.Replace("{MobileCrownCommonKeywordTab3Name}", AppSetting.MobileCrownCommonKeywordTab3Name) : tabHtml.Replace("{MobileCrownCommonKeywordTab3Name}", tbTab3Name.Text);

            // The literal token ApplicationPath anywhere in the page, including user text, is
            // replaced by the install directory so that local resource paths resolve.
            tabHtml = tabHtml.Replace("ApplicationPath", Melrorix.Windows.MyMainForm.INSTALL_DIRECTORY);
            // Every backslash in the page becomes a forward slash, so Windows paths from the
            // install directory and from picture locations turn into URL-style paths before the
            // page is shown.
            this.refreshWebBrowser(this.webBrowser1, tabHtml.Replace("\\", "/"));
        }
        #region 出错
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            // Only a Label sender is handled; any other sender returns at once.
            Label lb = sender as Label;
            if (lb == null) return;

            // The warning label is laid out inside panel_warning according to its new text.
            MyTools.AutoSetLabelByText(lb, this.panel_warning);
        }
        #endregion
        #region 添加图片
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="picShowBox"></param>
        /// <param name="deletePicButton"></param>
        private void AddPic(PictureBox picShowBox, MyButton deletePicButton)
        {
            #region
            //加载图片
            int maxPicLength = 220;
            // The limits are 220 KB for the file size and 330 by 330 pixels for the image size.
            int maxPicWidth = 330;
            int maxPicHeight = 330;

            // The filter offers only jpg, jpeg and png files. Cancelling the dialog leaves the
            // picture and the warning as they were.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Title = "上传文件";
            openFile.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                Image img = null;
                try
                {
                    // The size test runs before the image is decoded. The limit works out to 220 ×
                    // 1024 = 225280 bytes, so a file of 225281 bytes is rejected. The early return
                    // still passes through finally, where img is still null.
                    var fileLength = new FileInfo(openFile.FileName).Length;
                    if (fileLength > maxPicLength * 1024)
                    {
                        this.label_Warning.Text = string.Format("图片大小超过{0}k，请重新上传。", maxPicLength);
                        this.panel_warning.Show();
                        return;
                    }

                    // Image.FromFile throws on content it cannot decode, and the catch below turns
                    // that into the format warning.
                    img = Image.FromFile(openFile.FileName);
                    // Height is compared with the width limit and Width with the height limit.
                    // Both are 330, so only exactly 330 by 330 images pass.
                    if (img.Height == maxPicWidth && img.Width == maxPicHeight)
                    {
                        // The picture box keeps only the file path; the preview and the tab
                        // builders read ImageLocation, not the decoded image.
                        picShowBox.ImageLocation = openFile.FileName;
                        this.label_Warning.Text = "";
                        this.panel_warning.Hide();
                        this.SetMobileSupercrownideaViewHtml();
                        // The delete button appears only once a path is set.
                        deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
                    }
                    else
                    {
                        this.label_Warning.Text = string.Format("图片尺寸不等于{0}*{1}像素，请重新上传。", maxPicHeight, maxPicWidth);
                        this.panel_warning.Show();
                        // A wrong-size image clears the picture, but the preview is not rebuilt
                        // here, so it keeps showing the last picture until the next rebuild.
                        picShowBox.ImageLocation = null;
                    }
                }
                catch
                {
                    // Every exception in the try lands here and shows the same format message.
                    // That includes a failed FileInfo read and any error thrown while rebuilding
                    // the preview.
                    this.label_Warning.Text = "图片格式错误，请重新上传。";
                    this.panel_warning.Show();
                }
                finally
                {
                    // The decoded image is used only for the size check and is disposed
                    // afterwards, so img does not keep the file open.
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }
            }
            #endregion
        }
        #endregion
        #region 删除图片
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="picShowBox"></param>
        /// <param name="deletePicButton"></param>
        private void DeletePic(PictureBox picShowBox, MyButton deletePicButton)
        {
            #region
            // Clearing the path makes the tab builders fall back to DEFAULT_PIC and the no-picture
            // template, unless the tab is untouched, in which case the with-picture template is
            // used anyway.
            picShowBox.ImageLocation = null;
            this.SetMobileSupercrownideaViewHtml();
            // The path is now null, so this line always hides the delete button.
            deletePicButton.Visible = picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation);
            #endregion
        }
        #endregion
        #region 添加/删除图片
        /// <summary>
        /// Each tab's add and delete buttons pass that tab's picture box and delete button, so
        /// AddPic and DeletePic serve all three tabs.
        /// </summary>
        private void btAddTab1Pic_Click(object sender, EventArgs e)
        {
            AddPic(pbTab1Pic, btDeleteTab1Pic);
        }

        private void btAddTab2Pic_Click(object sender, EventArgs e)
        {
            AddPic(pbTab2Pic, btDeleteTab2Pic);
        }

        private void btAddTab3Pic_Click(object sender, EventArgs e)
        {
            AddPic(pbTab3Pic, btDeleteTab3Pic);
        }

        private void btDeleteTab1Pic_Click(object sender, EventArgs e)
        {
            DeletePic(pbTab1Pic, btDeleteTab1Pic);
        }

        private void btDeleteTab2Pic_Click(object sender, EventArgs e)
        {
            DeletePic(pbTab2Pic, btDeleteTab2Pic);
        }

        private void btDeleteTab3Pic_Click(object sender, EventArgs e)
        {
            DeletePic(pbTab3Pic, btDeleteTab3Pic);
        }
        #endregion
        #region 查找对应的Label
        /// <summary>
        /// 查找对应的长度提示 其中控件的命名要遵从是：已有的控件（如tbText1）和是lb+已有控件的（如lbText1）
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        private Label FindLb(MyBaseTextBox tb)
        {
            // The search covers only plEdit and the controls nested in it.
            Control container = plEdit;
            if (container != null)
            {
                // TrimStart with a character array strips any run of leading 't' and 'b'
                // characters, not the two-letter prefix as a unit. For tbTab1Name this gives
                // Tab1Name, and the search looks for lbTab1Name. A name whose remaining part also
                // starts with a lowercase t or b would lose those letters too.
                Control[] lbCs = container.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);

                if (lbCs != null && lbCs.Length > 0)
                {
                    // The first match is cast to Label, so a control of another type with that
                    // name would throw here.
                    return (Label)lbCs[0];
                }
            }
            // A null return means no hint label is found, and ShowLengthHint then skips the hint
            // update.
            return null;
        }
        #endregion
        #region 长度提示
        /// <summary>
        /// 显示长度
        /// </summary>
        /// <param name="tb"></param>
        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // The caret position is saved because assigning tb.Text below moves the caret.
            int tbPoint = tb.SelectionStart;
            Label lbSize = FindLb(tb);
            string str = tb.Text;

            // A name containing Name or Text gets the byte-length rule; one containing Url gets
            // URL handling; any other name is left unchanged.
            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Text") != -1)
            {
                // The text is first normalised by the validator and converted from traditional to
                // simplified characters, so length is measured on the text that will actually be
                // kept.
                str = MyConvert.ConvertCHTToCHS(CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(str));
                // Length is counted in bytes of Encoding.Default, the system ANSI code page on
                // .NET Framework, and MaxLength is read as a byte budget. A character can
                // therefore cost more than one byte.
                int length = Encoding.Default.GetBytes(str).Length;
                if (length > tb.MaxLength)
                {
                    int index = 0;
                    byte[] newStr;
                    // The loop walks back from the last character and subtracts each character's
                    // byte count until the total fits. Example: MaxLength 10 and six 2-byte
                    // characters (12 bytes): at i = 5 the total drops to 10, so index is 5 and
                    // Remove keeps the first five characters, 10 bytes.
                    for (int i = str.Length - 1; i >= 0; i--)
                    {
                        newStr = Encoding.Default.GetBytes(str.Substring(i, 1));
                        length = length - newStr.Length;
                        if (length <= tb.MaxLength)
                        {
                            index = i;
                            break;
                        }
                    }
                    // If the loop never reaches the budget, index stays 0 and the box is emptied.
                    tb.Text = str.Remove(index);
                }
                else
                {
                    tb.Text = str;
                }            
                if (lbSize != null)
                {
                    // The hint shows bytes used over MaxLength, measured again on the text
                    // actually stored.
                    lbSize.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // URLs are normalised by the validator, then MyTools trims them against a budget
                // of 1024 by byte length. The call rewrites str through ref and returns the hint
                // text.
                str = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(str);
                string strLenth = MyTools.AddHttpHeaderByByteLength(ref str, 1024);
                tb.Text = str;
                if (lbSize != null)
                {
                    lbSize.Text = strLenth;
                }
            }
            // The saved caret position is put back after the text has been rewritten.
            tb.SelectionStart = tbPoint;
        }
        #endregion
        #region 选择完后
        /// <summary>
        /// 选择完后
        /// </summary>
        private void TabText_TextChanged(object sender, EventArgs e)
        {
            // Any edit hides the previous warning, such as a picture error.
            this.panel_warning.Hide();
            MyBaseTextBox tb = sender as MyBaseTextBox;
            // The read-and-restore of SelectionStart comes before ShowLengthHint, which saves and
            // restores the caret itself around its own rewrite.
            int selectionStart = tb.SelectionStart;

            //修复光标跳动问题
            tb.SelectionStart = selectionStart;
            ShowLengthHint(tb);

            // The whole preview is rebuilt on each text change, after trimming, so it always shows
            // the stored text.
            this.SetMobileSupercrownideaViewHtml();
        }
        #endregion
        #region URL补全http协议
        /// <summary>
        /// URL补全http协议
        /// </summary>
        private void TabText_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Only boxes whose name contains Url are changed when focus leaves.
            if (tb.Name.IndexOf("Url") != -1)
            {
                // Surrounding whitespace is trimmed and spaces are handled by MyTools before the
                // protocol check.
                string newText = MyTools.ReplaceSpace(tb.Text.Trim());
                if (!string.IsNullOrEmpty(newText)
                    &&
                    !newText.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)
                    &&
                    !newText.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)
                    )
                {
                    // A URL without the http or https prefix gets the http prefix. The box is
                    // rewritten only in this case; a URL that already has a protocol keeps its
                    // text as typed.
                    newText = CpcConstants.HTTP_URL_PROTOCOL + newText;
                    tb.Text = newText;
                }
            }
        }
        #endregion
        #region 窗体关闭后
        /// <summary>
        /// 窗体关闭后
        /// </summary>
        private void MyCrownCommonKeywordAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this dialog also closes the form held in the static CommonKeyAdds.Instance,
            // if there is one.
            if (Melrorix.Windows.CommonKeyAdds.Instance != null)
            {
                MyTools.FormClose(Melrorix.Windows.CommonKeyAdds.Instance);
                // Setting Instance to null lets later checks see that no form is open, and stops a
                // second close attempt.
                Melrorix.Windows.CommonKeyAdds.Instance = null;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer-created components container when disposing is true, then passes
        /// on to the base form's cleanup.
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
