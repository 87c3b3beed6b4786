/*
 * Builds a three-tab HTML preview from the form's fields and keeps it current while the user
 * edits. Every text edit, picture upload and picture removal ends in
 * SetMobileSupercrownideaViewHtml. That method fills the AppSetting preview template with one
 * fragment per tab, built by GetMobileCrownCommonKeyTab1Html to GetMobileCrownCommonKeyTab3Html,
 * and loads the page into webBrowser1. The tab builders read the text boxes and picture boxes
 * directly, so the form controls are the only shared state and the whole page is rebuilt from them
 * each time. Text edits first go through ShowLengthHint, which normalises a field, trims it to its
 * byte limit and updates its counter label, so the preview shows the trimmed text. Uploaded
 * pictures are checked for file size and pixel size before their path is stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using System.Globalization;
using RENNOTIA.BizConst.Constants ;
using RENNOTIA.BizConstants.validator.businessvalidator;
using System.IO;
using System.Linq;

namespace Melrorix.Windows
{
    /// <summary>
    /// 皇冠常用关键词(移动)创意编辑
    /// </summary>
    public partial class MyCrownCommonKeywordAdds2 : MyDialogForm
    {
        #region 皇冠常用词_PC
        /// <summary>
        /// 生成1号tab代码
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab1Html()
        {
            //图片
            bool isHasPic = !string.IsNullOrEmpty(pbTab1Pic.ImageLocation);
            //标题1 链接1 标题2 链接2 标题3 链接3 标题4 链接4
            List<MyTextBox> MyTextBoxes = new List<MyTextBox>();
            // Only boxes 1 to 7 that hold text are collected, in order, so a blank box lets the
            // next filled one move up; e.g. if only boxes 2 and 5 have text, the list holds those
            // two and they take chain slots 1 and 2. Box 8 is kept out because it always becomes
            // the row after these.
            if (!string.IsNullOrEmpty(tbTab1Text1.Text))
            {
                MyTextBoxes.Add(tbTab1Text1);
            }
            if (!string.IsNullOrEmpty(tbTab1Text2.Text))
            {
                MyTextBoxes.Add(tbTab1Text2);
            }
            if (!string.IsNullOrEmpty(tbTab1Text3.Text))
            {
                MyTextBoxes.Add(tbTab1Text3);
            }
            if (!string.IsNullOrEmpty(tbTab1Text4.Text))
            {
                MyTextBoxes.Add(tbTab1Text4);
            }
            if (!string.IsNullOrEmpty(tbTab1Text5.Text))
            {
                MyTextBoxes.Add(tbTab1Text5);
            }
            if (!string.IsNullOrEmpty(tbTab1Text6.Text))
            {
                MyTextBoxes.Add(tbTab1Text6);
            }
            if (!string.IsNullOrEmpty(tbTab1Text7.Text))
            {
                MyTextBoxes.Add(tbTab1Text7);
            }
            //当left短语和中部短语都为空时，强制使用有图样式
            bool bNoChain = string.IsNullOrEmpty(tbTab1Name.Text) && MyTextBoxes.Count == 0;
            // When the tab name and all seven boxes are empty, the picture layout is forced even
            // with no upload, and its rows are filled from the default chain words below.
            if (bNoChain)
            {
                isHasPic = true;
            }
            // The picture placeholder is filled from pbTab1Pic itself, not from isHasPic, so a
            // forced picture layout with no upload shows DEFAULT_PIC. Tab 1 gets the 'hover'
            // class, while tabs 2 and 3 are hidden, so tab 1 is the one that starts visible.
            string content = isHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //替换tab页ID
            content = content.Replace("{MobileCrownCommonKeyTabId}", "1");
            //替换tab页顾虑
            content = content.Replace("{MobileCrownCommonKeyTabVisible}", "class = 'hover'");
            //替换tab页图片
            content = string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? content.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : content.Replace("{MobileCrownCommonKeywordTabPic}", pbTab1Pic.ImageLocation);
            //替换链环
            //如果为空，替换为默认值
            if (bNoChain)
            {
                // Each row is filled in two steps: the numbered slot becomes the row template,
                // then the unnumbered placeholder it brings becomes the word. Replace changes
                // every match, so each pair must run before the next slot is expanded; otherwise
                // one word would land in several rows.
                content = content.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                content = content.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                content = content.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                content = content.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                content = content.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                content = content.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
                if (!isHasPic)
                {
                    content = content.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else//如果不为空，填充填写的词，空余部分填充默认值
            {
                MyTextBox tb = null;
                int index = 0;
                // constVal caps the placed words at one below the slot limit of the chosen layout,
                // which leaves the last slot for the brand word from box 8. With a limit of N and
                // more than N−1 filled boxes, only the first N−1 are placed and the rest are
                // dropped.
                int constVal = MyTextBoxes.Count <= (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? MyTextBoxes.Count : (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                // constVal2 is the full slot count of the chosen layout and bounds the
                // blank-filling loop at the end.
                int constVal2 = isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= constVal; i++)
                {
                    tb = MyTextBoxes[i - 1];
                    if (tb != null && !string.IsNullOrEmpty(tb.Text))
                    {
                        // index counts the rows placed so far, so the words go to consecutive
                        // slots starting at 1.
                        index += 1;
                        content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        content = content.Replace("{MobileCrownCommonKeywordTabChain}", tb.Text);
                    }
                }
                //末尾品牌词
                index += 1;
                // The brand word from tbTab1Text8 always takes the slot right after the placed
                // words. With only a tab name typed it takes slot 1. If box 8 is empty, the row is
                // still inserted with empty text.
                content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", tbTab1Text8.Text);
                //将剩余的链环替换为默认值
                for (int i = index; i <= constVal2; i++)
                {
                    // The loop starts at the brand word's slot and bumps index before each
                    // replace, so it blanks slots index+1 up to constVal2+1. E.g. with two words
                    // the brand word is in slot 3, and if constVal2 were 6, slots 4 to 7 would get
                    // the blank row. A slot that the template does not contain stays as it is,
                    // because Replace then finds nothing.
                    index += 1;
                    content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            // The fragment is returned for SetMobileSupercrownideaViewHtml to put into the
            // {MobileCrownCommonKeywordTab1} placeholder.
            return content;
        }
        /// <summary>
        /// 生成2号tab代码
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab2Html()
        {
            //图片
            bool isHasPic = !string.IsNullOrEmpty(pbTab2Pic.ImageLocation);
            //标题1 链接1 标题2 链接2 标题3 链接3 标题4 链接4
            List<MyTextBox> MyTextBoxes = new List<MyTextBox>();
            // Same steps as GetMobileCrownCommonKeyTab1Html, reading the tab 2 controls; blank
            // boxes are skipped, so the filled ones close up.
            if (!string.IsNullOrEmpty(tbTab2Text1.Text))
            {
                MyTextBoxes.Add(tbTab2Text1);
            }
            if (!string.IsNullOrEmpty(tbTab2Text2.Text))
            {
                MyTextBoxes.Add(tbTab2Text2);
            }
            if (!string.IsNullOrEmpty(tbTab2Text3.Text))
            {
                MyTextBoxes.Add(tbTab2Text3);
            }
            if (!string.IsNullOrEmpty(tbTab2Text4.Text))
            {
                MyTextBoxes.Add(tbTab2Text4);
            }
            if (!string.IsNullOrEmpty(tbTab2Text5.Text))
            {
                MyTextBoxes.Add(tbTab2Text5);
            }
            if (!string.IsNullOrEmpty(tbTab2Text6.Text))
            {
                MyTextBoxes.Add(tbTab2Text6);
            }
            if (!string.IsNullOrEmpty(tbTab2Text7.Text))
            {
                MyTextBoxes.Add(tbTab2Text7);
            }
            //当left短语和中部短语都为空时，强制使用有图样式
            bool bNoChain = string.IsNullOrEmpty(tbTab2Name.Text) && MyTextBoxes.Count == 0;
            // An empty tab name plus empty boxes 1 to 7 forces the picture layout and the default
            // chain words, as for tab 1.
            if (bNoChain)
            {
                isHasPic = true;
            }
            // Tab 2 gets id 2 and display:none, so it is hidden in the preview until shown.
            string content = isHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //替换tab页ID
            content = content.Replace("{MobileCrownCommonKeyTabId}", "2");
            //替换tab页顾虑
            content = content.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");
            //替换tab页图片
            content = string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? content.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : content.Replace("{MobileCrownCommonKeywordTabPic}", pbTab2Pic.ImageLocation);
            //替换链环
            //如果为空，替换为默认值
            if (bNoChain)
            {
                // Each default word is placed with the same two-step pair, numbered slot first and
                // then the unnumbered placeholder, one slot at a time.
                content = content.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                content = content.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                content = content.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                content = content.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                content = content.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                content = content.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
                if (!isHasPic)
                {
                    content = content.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else//如果不为空，填充填写的词，空余部分填充默认值
            {
                MyTextBox tb = null;
                int index = 0;
                // Same cap as tab 1: at most one word fewer than the layout's slot limit, leaving
                // room for the brand word from tbTab2Text8.
                int constVal = MyTextBoxes.Count <= (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? MyTextBoxes.Count : (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int constVal2 = isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= constVal; i++)
                {
                    tb = MyTextBoxes[i - 1];
                    if (tb != null && !string.IsNullOrEmpty(tb.Text))
                    {
                        index += 1;
                        content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        content = content.Replace("{MobileCrownCommonKeywordTabChain}", tb.Text);
                    }
                }
                //末尾品牌词
                index += 1;
                // The brand word follows the placed words directly and is inserted even when
                // tbTab2Text8 is empty.
                content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", tbTab2Text8.Text);
                //将剩余的链环替换为默认值
                for (int i = index; i <= constVal2; i++)
                {
                    index += 1;
                    // Blanks the slots after the brand word up to constVal2+1; slots that are not
                    // in the template are left untouched.
                    content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            return content;
        }
        /// <summary>
        /// 生成3号tab代码
        /// </summary>
        /// <returns></returns>
        private string GetMobileCrownCommonKeyTab3Html()
        {
            //图片
            bool isHasPic = !string.IsNullOrEmpty(pbTab3Pic.ImageLocation);
            //标题1 链接1 标题2 链接2 标题3 链接3 标题4 链接4
            List<MyTextBox> MyTextBoxes = new List<MyTextBox>();
            // Same steps as GetMobileCrownCommonKeyTab1Html, reading the tab 3 controls.
            if (!string.IsNullOrEmpty(tbTab3Text1.Text))
            {
                MyTextBoxes.Add(tbTab3Text1);
            }
            if (!string.IsNullOrEmpty(tbTab3Text2.Text))
            {
                MyTextBoxes.Add(tbTab3Text2);
            }
            if (!string.IsNullOrEmpty(tbTab3Text3.Text))
            {
                MyTextBoxes.Add(tbTab3Text3);
            }
            if (!string.IsNullOrEmpty(tbTab3Text4.Text))
            {
                MyTextBoxes.Add(tbTab3Text4);
            }
            if (!string.IsNullOrEmpty(tbTab3Text5.Text))
            {
                MyTextBoxes.Add(tbTab3Text5);
            }
            if (!string.IsNullOrEmpty(tbTab3Text6.Text))
            {
                MyTextBoxes.Add(tbTab3Text6);
            }
            if (!string.IsNullOrEmpty(tbTab3Text7.Text))
            {
                MyTextBoxes.Add(tbTab3Text7);
            }
            //当left短语和中部短语都为空时，强制使用有图样式
            bool bNoChain = string.IsNullOrEmpty(tbTab3Name.Text) && MyTextBoxes.Count == 0;
            // An empty tab name plus empty boxes 1 to 7 forces the picture layout and the default
            // chain words.
            if (bNoChain)
            {
                isHasPic = true;
            }
            // Tab 3 gets id 3 and is hidden with display:none, like tab 2.
            string content = isHasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;
            //替换tab页ID
            content = content.Replace("{MobileCrownCommonKeyTabId}", "3");
            //替换tab页顾虑
            content = content.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");
            //替换tab页图片
            content = string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? content.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC) : content.Replace("{MobileCrownCommonKeywordTabPic}", pbTab3Pic.ImageLocation);
            //替换链环
            //如果为空，替换为默认值
            if (bNoChain)
            {
                // The default words are placed one slot at a time: the numbered slot first, then
                // the unnumbered placeholder.
                content = content.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                content = content.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                content = content.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                content = content.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                content = content.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                content = content.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
                if (!isHasPic)
                {
                    content = content.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    content = content.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else//如果不为空，填充填写的词，空余部分填充默认值
            {
                MyTextBox tb = null;
                int index = 0;
                // At most one word fewer than the slot limit is placed, so the brand word from
                // tbTab3Text8 always has a slot.
                int constVal = MyTextBoxes.Count <= (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? MyTextBoxes.Count : (isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int constVal2 = isHasPic ? CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;
                for (int i = 1; i <= constVal; i++)
                {
                    tb = MyTextBoxes[i - 1];
                    if (tb != null && !string.IsNullOrEmpty(tb.Text))
                    {
                        index += 1;
                        content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                        content = content.Replace("{MobileCrownCommonKeywordTabChain}", tb.Text);
                    }
                }
                //末尾品牌词
                index += 1;
                // The brand word sits right after the placed words, even when tbTab3Text8 is
                // empty.
                content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                content = content.Replace("{MobileCrownCommonKeywordTabChain}", tbTab3Text8.Text);
                //将剩余的链环替换为默认值
                for (int i = index; i <= constVal2; i++)
                {
                    index += 1;
                    // Blanks the remaining slots up to constVal2+1; any slot the template lacks is
                    // skipped because Replace finds nothing.
                    content = content.Replace("{MobileCrownCommonKeywordTabChain" + index.ToString(CultureInfo.InvariantCulture) + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            return content;
        }
        /// <summary>
        /// 设置移动端皇冠头图创意预览代码
        /// </summary>
        private void SetMobileSupercrownideaViewHtml()
        {
            //预览
            string content = AppSetting.MobileCrownCommonKeywordPreview;
            // Each tab's fragment goes into its own placeholder, followed by its caption: the
            // typed tab name, or the AppSetting default name when the box is empty. The content
            // and caption placeholders differ before their closing brace, so filling one never
            // touches the other.
            content = content.Replace("{MobileCrownCommonKeywordTab1}", GetMobileCrownCommonKeyTab1Html());
            content = string.IsNullOrEmpty(tbTab1Name.Text) ? content.Replace("{MobileCrownCommonKeywordTab1Name}", AppSetting.MobileCrownCommonKeywordTab1Name) : content.Replace("{MobileCrownCommonKeywordTab1Name}", tbTab1Name.Text);
            content = content.Replace("{MobileCrownCommonKeywordTab2}", GetMobileCrownCommonKeyTab2Html());
            content = string.IsNullOrEmpty(tbTab2Name.Text) ? content.Replace("{MobileCrownCommonKeywordTab2Name}", AppSetting.MobileCrownCommonKeywordTab2Name) : content.Replace("{MobileCrownCommonKeywordTab2Name}", tbTab2Name.Text);
            content = content.Replace("{MobileCrownCommonKeywordTab3}", GetMobileCrownCommonKeyTab3Html());
            content = string.IsNullOrEmpty(tbTab3Name.Text) ? content.Replace("{MobileCrownCommonKeywordTab3Name}", AppSetting.MobileCrownCommonKeywordTab3Name) : content.Replace("{MobileCrownCommonKeywordTab3Name}", tbTab3Name.Text);
            // Every occurrence of the bare word ApplicationPath, including any in typed text,
            // becomes the install directory. After that, all backslashes in the page, including
            // those in picture file paths and user text, become forward slashes before the page is
            // loaded into webBrowser1.
            content = content.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            this.refreshWebBrowser(webBrowser1, content.Replace("\\", "/"));
        }
        //控制WebBrowser消息显示区内容自适应
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            // Senders that are not a Label are ignored; for a Label, MyTools.AutoSetLabelByText
            // sizes panel_warning to the new text.
            Label lb = sender as Label;
            if (null == lb)
            {
                return;
            }
            MyTools.AutoSetLabelByText(lb, this.panel_warning);
        }
        /// <summary>
        /// 增加图片按钮事件
        /// </summary>
        private void AddPic(PictureBox picShowBox, MyButton deletePicButton)
        {
            // Limits: the file may be at most 220 KB (220 × 1024 = 225,280 bytes), and the image
            // must be exactly 330 × 330 pixels.
            var picSizeMax = 220;
            var picHeight = 330;
            var picWidth = 330;

            //'上传图片'按钮后处理的图片格式为jpg,jpeg,png
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "上传文件";
            op.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            // A cancelled dialog is disposed here, because the finally below only runs once its
            // try block has been entered.
            if (op.ShowDialog() != DialogResult.OK)
            {
                op.Dispose();
                return;
            }

            Image img = null;
            try
            {
                try
                {
                    // Size is checked on the file before it is decoded, so an oversized file is
                    // refused early and this tab keeps its current picture.
                    var fileLength = new FileInfo(op.FileName).Length;
                    if (fileLength > picSizeMax * 1024)
                    {
                        label_Warning.Text = string.Format("图片大小超过{0}k，请重新上传。", picSizeMax);
                        panel_warning.Show();
                        return;
                    }

                    // The image is loaded only to read its size; the PictureBox is given the file
                    // path instead. The finally disposes this Image, which releases the file that
                    // Image.FromFile keeps open.
                    img = Image.FromFile(op.FileName);
                    //尺寸必须为330*330像素
                    if (img.Height == picHeight && img.Width == picWidth)
                    {
                        // On a match, the path is stored, the warning is cleared and the preview
                        // is rebuilt with the new picture.
                        picShowBox.ImageLocation = op.FileName;
                        label_Warning.Text = "";
                        panel_warning.Hide();
                        SetMobileSupercrownideaViewHtml();
                        // A path was just set, so the condition is true and this tab's delete
                        // button is shown.
                        deletePicButton.Visible = (picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation)) ? true : false;
                        return;
                    }

                    // A wrong size also clears any earlier picture for this tab. The preview is
                    // then rebuilt and the delete button hidden, so the tab can fall back to the
                    // no-picture layout.
                    label_Warning.Text = string.Format("图片尺寸不等于{0}*{1}像素，请重新上传。", picWidth, picHeight);
                    panel_warning.Show();
                    picShowBox.ImageLocation = null;
                    SetMobileSupercrownideaViewHtml();
                    deletePicButton.Visible = false;
                    return;
                }
                catch
                {
                    // Any exception in the inner try is reported as a format error. That covers
                    // reading the file, decoding it and rebuilding the preview.
                    label_Warning.Text = "图片格式错误，请重新上传。";
                    panel_warning.Show();
                    return;
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so both the dialog
                // and the loaded image are disposed.
                op.Dispose();
                if (img != null)
                {
                    img.Dispose();
                }
            }
        }

        /// <summary>
        /// 删除一个图片
        /// </summary>
        private void DeletePic(PictureBox picShowBox, MyButton deletePicButton)
        {
            // Once the path is cleared, the tab uses the no-picture template on the next build.
            // The exception is a tab whose name and boxes 1 to 7 are all empty: it keeps the
            // picture layout and shows DEFAULT_PIC.
            picShowBox.ImageLocation = null;
            this.SetMobileSupercrownideaViewHtml();
            // The path was just set to null, so this evaluates to false and the delete button is
            // hidden.
            deletePicButton.Visible = (picShowBox.ImageLocation != null && !string.IsNullOrEmpty(picShowBox.ImageLocation)) ? true : false;
        }

        /// <summary>
        /// 1号tab增加图片按钮
        /// </summary>
        private void btAddTab1Pic_Click(object sender, EventArgs e)
        {
            // Each tab's add and delete handlers pass that tab's own PictureBox and delete button,
            // so the shared AddPic and DeletePic change one tab only.
            this.AddPic(this.pbTab1Pic, this.btDeleteTab1Pic);
        }

        /// <summary>
        /// 2号tab增加图片按钮
        /// </summary>
        private void btAddTab2Pic_Click(object sender, EventArgs e)
        {
            this.AddPic(this.pbTab2Pic, this.btDeleteTab2Pic);
        }

        /// <summary>
        /// 3号tab增加图片按钮
        /// </summary>
        private void btAddTab3Pic_Click(object sender, EventArgs e)
        {
            this.AddPic(this.pbTab3Pic, this.btDeleteTab3Pic);
        }

        /// <summary>
        /// 1号tab删除图片按钮
        /// </summary>
        private void btDeleteTab1Pic_Click(object sender, EventArgs e)
        {
            // The delete handlers are the counterparts of the add handlers and use the same
            // control pairs.
            this.DeletePic(this.pbTab1Pic, this.btDeleteTab1Pic);
        }

        /// <summary>
        /// 2号tab删除图片按钮
        /// </summary>
        private void btDeleteTab2Pic_Click(object sender, EventArgs e)
        {
            this.DeletePic(this.pbTab2Pic, this.btDeleteTab2Pic);
        }

        /// <summary>
        /// 3号tab删除图片按钮
        /// </summary>
        private void btDeleteTab3Pic_Click(object sender, EventArgs e)
        {
            this.DeletePic(this.pbTab3Pic, this.btDeleteTab3Pic);
        }

        // 查找输入框关联的长度提示标签
        private Label FindLb(MyBaseTextBox tb)
        {
            // The search runs recursively under plEdit only, so a counter label must sit somewhere
            // inside that panel.
            Control upCtrl = this.plEdit;

            if (upCtrl != null)
            {
                // TrimStart with "tb".ToArray() strips any leading 't' or 'b' characters, not just
                // the two-letter prefix. E.g. "tbTab1Text1" loses "tb", stops at the capital 'T',
                // and yields "lbTab1Text1".
                Control[] controls = upCtrl.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);

                if (controls != null && controls.Length > 0)
                {
                    // The first match is returned as a Label. The method returns null when plEdit
                    // is null or no control has that name, and callers then skip the counter.
                    return (Label)controls[0];
                }
            }

            return null;
        }

        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // The caret position is saved because assigning tb.Text below moves it; the position
            // is restored at the end.
            var selectionStart = tb.SelectionStart;
            var lb = FindLb(tb);
            // 修正翻译后长度计算错误问题
            string tbShowText = tb.Text;

            // For fields whose name contains "Name" or "Text", the text is first passed through
            // ConvertCHTToCHS and changeCrownCommonKeywordChainName. It is then limited to
            // MaxLength counted in Encoding.Default bytes, so one character can count as more than
            // one unit.
            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Text") != -1) // 登陆词或header词或链环
            {
                tbShowText = CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(tbShowText.ConvertCHTToCHS());
                var bytes = Encoding.Default.GetBytes(tbShowText);
                int length = bytes.Length;
                if (length > tb.MaxLength)
                {
                    byte[] bytesTmp;
                    int index = 0;
                    // Bytes are subtracted one character at a time from the end until the total
                    // fits. E.g. with MaxLength 4 and "ab中文" at two bytes per Chinese character,
                    // the total is 6; removing 文 at i = 3 leaves 4, so index is 3.
                    for (int i = tbShowText.Length - 1; i >= 0; i--) // 从屁股往头上找
                    {
                        bytesTmp = Encoding.Default.GetBytes(tbShowText.Substring(i, 1));
                        length -= bytesTmp.Length;
                        if (length <= tb.MaxLength)
                        {
                            index = i;
                            break;
                        }
                    }

                    // Remove(index) keeps only the characters before index; in the example that is
                    // "ab中", which is 4 bytes.
                    tb.Text = tbShowText.Remove(index);
                }
                else
                {
                    tb.Text = tbShowText;
                }

                if (lb != null)
                {
                    // The counter shows used bytes over the limit, e.g. "4/4", measured on the
                    // text after trimming.
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // URL fields go through changeCrownCommonKeywordChainUrl and then
                // MyTools.AddHttpHeaderByByteLength. That call rewrites the text through ref and
                // returns the string shown in the counter label.
                tbShowText = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(tbShowText);
                string strCount = MyTools.AddHttpHeaderByByteLength(ref tbShowText, tb.MaxLength);
                tb.Text = tbShowText;

                if (lb != null)
                {
                    lb.Text = strCount;
                }
            }

            // Puts the caret back where the user left it, so typing continues in place after the
            // text is rewritten.
            tb.SelectionStart = selectionStart;
        }
        #endregion

        // tab页文本框内容改变
        private void TabText_TextChanged(object sender, EventArgs e)
        {
            //关闭提示
            this.panel_warning.Hide();
            //必须是特定对象
            MyBaseTextBox baseTextbox = sender as MyBaseTextBox;
            var selectionStart = baseTextbox.SelectionStart;
            baseTextbox.SelectionStart = selectionStart;
            //显示当前长度提示
            this.ShowLengthHint(baseTextbox);
            // The preview is rebuilt after ShowLengthHint, so it shows the normalised, trimmed
            // text rather than what was typed.
            this.SetMobileSupercrownideaViewHtml();
        }

        // 加自动添加http或者https功能
        /// <summary>
        /// textbox失去焦点，检查是否需要插入http://
        /// </summary>
        private void TabText_Leave(object sender, EventArgs e)
        {
            // The sender is cast to TextBox, and only boxes whose name contains "Url" are changed.
            TextBox tbUrl = (TextBox)sender;

            if (tbUrl.Name.IndexOf("Url") != -1)
            {
                // The trimmed text with MyTools.ReplaceSpace applied is used for the check. The
                // box is written only when a prefix is needed, and it then receives this cleaned
                // form behind CpcConstants.HTTP_URL_PROTOCOL. Text that already starts with either
                // protocol constant is left exactly as typed.
                var Success = MyTools.ReplaceSpace(tbUrl.Text.Trim());

                if (!String.IsNullOrEmpty(Success)
                    && !Success.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)
                    && !Success.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    Success = CpcConstants.HTTP_URL_PROTOCOL + Success;
                    tbUrl.Text = Success;
                }
            }
        } //end function

        // 如果子窗体已被关闭则置Instance为空
        private void MyCrownCommonKeywordAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears Instance so it no longer refers to this closed form.
            Instance = null;

            // A MyMobileCrownCommonKeywordAdds window that is still open is closed too, and its
            // Instance is cleared the same way.
            if (MyMobileCrownCommonKeywordAdds.Instance != null)
            {
                MyTools.FormClose(MyMobileCrownCommonKeywordAdds.Instance);
                MyMobileCrownCommonKeywordAdds.Instance = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, when disposing is
            // true; the base class then releases the form's own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
