using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Melrorix.MyControl;
using IOPath = System.IO.Path;
using Melrorix.Language;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Constants = RENNOTIA.BizConst.Constants;
namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 手机版通用词预览
    /// </summary>
    public class CommonKeyPreview : MyDialogForm
    {
        public CommonKeyPreview(MCrownCommonKey crownCommonKey)
        {
            InitializeComponent();
            SetPreview(crownCommonKey, webBrowser1);
            if (crownCommonKey.IsShadow)
            {
                HeaderText = "通用词影子创意";
            }
        }
        private const String DEFAULT_PIC = "file:///ApplicationPath/logo.png";
        private String GetMobileCrownCommonKeyTab1Html(MCrownCommonKey crownCommonKey)
        {
            // 页签名称
            string tab1Name = string.Empty;

            // 图片链接
            string tab1Pic = string.Empty;

            // 子链字段
            string tab1Text1 = string.Empty;
            string tab1Text2 = string.Empty;
            string tab1Text3 = string.Empty;
            string tab1Text4 = string.Empty;
            string tab1Text5 = string.Empty;
            string tab1Text6 = string.Empty;
            string tab1Text7 = string.Empty;

            if (crownCommonKey.PicList != null)
            {
                MCrownCommonKeyPic mCrownCommonKeyPic = crownCommonKey.PicList.Find(delegate(MCrownCommonKeyPic p) { return p.PicType == CrownCommonKeyPicType.MOBILE_PICTURE1; });
                if (mCrownCommonKeyPic != null)
                {
                    tab1Pic = mCrownCommonKeyPic.Pic;
                }
            }

            if (crownCommonKey.SubchainList != null)
            {
                crownCommonKey.SubchainList.ForEach(delegate(MCrownCommonKeySubchain ch)
                {
                    switch (ch.Rank)
                    {
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_TITLE:
                            tab1Name = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN1:
                            tab1Text1 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN2:
                            tab1Text2 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN3:
                            tab1Text3 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN4:
                            tab1Text4 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN5:
                            tab1Text5 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN6:
                            tab1Text6 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE1_SUBCHAIN7:
                            tab1Text7 = ch.Name;
                            break;
                    }
                });
            }

            bool HasPic = !string.IsNullOrEmpty(tab1Pic);

            List<String> ChainList = new List<String>();

            // 将子链添加进列表进行统计
            if (!string.IsNullOrEmpty(tab1Text1))
            {
                ChainList.Add(tab1Text1);
            }

            if (!string.IsNullOrEmpty(tab1Text2))
            {
                ChainList.Add(tab1Text2);
            }

            if (!string.IsNullOrEmpty(tab1Text3))
            {
                ChainList.Add(tab1Text3);
            }

            if (!string.IsNullOrEmpty(tab1Text4))
            {
                ChainList.Add(tab1Text4);
            }

            if (!string.IsNullOrEmpty(tab1Text5))
            {
                ChainList.Add(tab1Text5);
            }

            if (!string.IsNullOrEmpty(tab1Text6))
            {
                ChainList.Add(tab1Text6);
            }

            if (!string.IsNullOrEmpty(tab1Text7))
            {
                ChainList.Add(tab1Text7);
            }

            // 标志是否使用默认样式
            bool IsDefault = false;

            ChainList = ChainList.ConvertAll<String>(WebUtility.HtmlEncode);

            if (String.IsNullOrEmpty(tab1Name) && ChainList.Count == 0)
            {
                IsDefault = true;
                HasPic = true;
            }

            string htmlPattern = HasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // 替换Tab页签ID，作用于点击事件，见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabId}", "1");

            // 设置Tab页签的可见性，以区分组显示,见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabVisible}", "class = 'hover'");// 1组默认可见

            if (string.IsNullOrEmpty(tab1Pic))
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC);
            }
            else
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", WebUtility.HtmlEncode(BAccount.GetLocalPath(tab1Pic)));
            }

            // 将子链表格赋值
            if (IsDefault)
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);
                
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);
                
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);
                
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);
                
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);
                
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);
                
                if (!HasPic)
                {
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);
                    
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else
            {
                String chain = String.Empty;
                int rowIndex = 0;
                int fillCount = ChainList.Count <= (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? ChainList.Count :
                    (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int rowMax = HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;

                for (int j = 1; j <= fillCount; j++)
                {
                    chain = ChainList[j - 1];
                    if (!string.IsNullOrEmpty(chain))
                    {
                        rowIndex++;

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", chain);// 再赋值内容
                    }
                }

                // 最后一行是img块固定的，单独赋值
                rowIndex++;

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);// 再赋值内容

                for (int j = rowIndex; j <= rowMax; j++)
                {
                    rowIndex++;

                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }
            
            return htmlPattern;
        }

        private String GetMobileCrownCommonKeyTab2Html(MCrownCommonKey crownCommonKey)
        {
            // 页签名称
            string tab2Name = string.Empty;

            // 图片链接
            string tab2Pic = string.Empty;

            // 子链字段
            string tab2Text1 = string.Empty;
            string tab2Text2 = string.Empty;
            string tab2Text3 = string.Empty;
            string tab2Text4 = string.Empty;
            string tab2Text5 = string.Empty;
            string tab2Text6 = string.Empty;
            string tab2Text7 = string.Empty;

            if (crownCommonKey.PicList != null)
            {
                MCrownCommonKeyPic mCrownCommonKeyPic = crownCommonKey.PicList.Find(delegate(MCrownCommonKeyPic p) { return p.PicType == CrownCommonKeyPicType.MOBILE_PICTURE2; });
                if (mCrownCommonKeyPic != null)
                {
                    tab2Pic = mCrownCommonKeyPic.Pic;
                }
            }

            if (crownCommonKey.SubchainList != null)
            {
                crownCommonKey.SubchainList.ForEach(delegate(MCrownCommonKeySubchain ch)
                {
                    switch (ch.Rank)
                    {
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_TITLE:
                            tab2Name = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN1:
                            tab2Text1 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN2:
                            tab2Text2 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN3:
                            tab2Text3 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN4:
                            tab2Text4 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN5:
                            tab2Text5 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN6:
                            tab2Text6 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE2_SUBCHAIN7:
                            tab2Text7 = ch.Name;
                            break;
                    }
                });
            }

            bool HasPic = !string.IsNullOrEmpty(tab2Pic);

            List<String> ChainList = new List<String>();

            // 将子链添加进列表进行统计
            if (!string.IsNullOrEmpty(tab2Text1))
            {
                ChainList.Add(tab2Text1);
            }

            if (!string.IsNullOrEmpty(tab2Text2))
            {
                ChainList.Add(tab2Text2);
            }

            if (!string.IsNullOrEmpty(tab2Text3))
            {
                ChainList.Add(tab2Text3);
            }

            if (!string.IsNullOrEmpty(tab2Text4))
            {
                ChainList.Add(tab2Text4);
            }

            if (!string.IsNullOrEmpty(tab2Text5))
            {
                ChainList.Add(tab2Text5);
            }

            if (!string.IsNullOrEmpty(tab2Text6))
            {
                ChainList.Add(tab2Text6);
            }

            if (!string.IsNullOrEmpty(tab2Text7))
            {
                ChainList.Add(tab2Text7);
            }

            // 标志是否使用默认样式
            bool IsDefault = false;

            ChainList = ChainList.ConvertAll<String>(WebUtility.HtmlEncode);

            if (String.IsNullOrEmpty(tab2Name) && ChainList.Count == 0)
            {
                IsDefault = true;
                HasPic = true;
            }

            string htmlPattern = HasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // 替换Tab页签ID，作用于点击事件，见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabId}", "2");

            // 设置Tab页签的可见性，以区分组显示,见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");// 2组默认隐藏

            if (string.IsNullOrEmpty(tab2Pic))
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC);
            }
            else
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", WebUtility.HtmlEncode(BAccount.GetLocalPath(tab2Pic)));
            }

            // 将子链表格赋值
            if (IsDefault)
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);

                if (!HasPic)
                {
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);

                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else
            {
                String chain = String.Empty;
                int rowIndex = 0;
                int fillCount = ChainList.Count <= (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? ChainList.Count :
                    (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int rowMax = HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;

                for (int j = 1; j <= fillCount; j++)
                {
                    chain = ChainList[j - 1];
                    if (!string.IsNullOrEmpty(chain))
                    {
                        rowIndex++;

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", chain);// 再赋值内容
                    }
                }

                // 最后一行是img块固定的，单独赋值
                rowIndex++;

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);// 再赋值内容

                for (int j = rowIndex; j <= rowMax; j++)
                {
                    rowIndex++;

                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }

            return htmlPattern;
        }

        private String GetMobileCrownCommonKeyTab3Html(MCrownCommonKey crownCommonKey)
        {
            // 页签名称
            string tab3Name = string.Empty;

            // 图片链接
            string tab3Pic = string.Empty;

            // 子链字段
            string tab3Text1 = string.Empty;
            string tab3Text2 = string.Empty;
            string tab3Text3 = string.Empty;
            string tab3Text4 = string.Empty;
            string tab3Text5 = string.Empty;
            string tab3Text6 = string.Empty;
            string tab3Text7 = string.Empty;

            if (crownCommonKey.PicList != null)
            {
                MCrownCommonKeyPic mCrownCommonKeyPic = crownCommonKey.PicList.Find(delegate(MCrownCommonKeyPic p) { return p.PicType == CrownCommonKeyPicType.MOBILE_PICTURE3; });
                if (mCrownCommonKeyPic != null) 
                {
                    tab3Pic = mCrownCommonKeyPic.Pic;
                }
            }

            if (crownCommonKey.SubchainList != null)
            {
                crownCommonKey.SubchainList.ForEach(delegate(MCrownCommonKeySubchain ch)
                {
                    switch (ch.Rank)
                    {
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_TITLE:
                            tab3Name = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN1:
                            tab3Text1 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN2:
                            tab3Text2 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN3:
                            tab3Text3 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN4:
                            tab3Text4 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN5:
                            tab3Text5 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN6:
                            tab3Text6 = ch.Name;
                            break;
                        case CrownCommonKeySubchainRank.MOBILE_PAGE3_SUBCHAIN7:
                            tab3Text7 = ch.Name;
                            break;
                    }
                });
            }

            bool HasPic = !string.IsNullOrEmpty(tab3Pic);

            List<String> ChainList = new List<String>();

            // 将子链添加进列表进行统计
            if (!string.IsNullOrEmpty(tab3Text1))
            {
                ChainList.Add(tab3Text1);
            }

            if (!string.IsNullOrEmpty(tab3Text2))
            {
                ChainList.Add(tab3Text2);
            }

            if (!string.IsNullOrEmpty(tab3Text3))
            {
                ChainList.Add(tab3Text3);
            }

            if (!string.IsNullOrEmpty(tab3Text4))
            {
                ChainList.Add(tab3Text4);
            }

            if (!string.IsNullOrEmpty(tab3Text5))
            {
                ChainList.Add(tab3Text5);
            }

            if (!string.IsNullOrEmpty(tab3Text6))
            {
                ChainList.Add(tab3Text6);
            }

            if (!string.IsNullOrEmpty(tab3Text7))
            {
                ChainList.Add(tab3Text7);
            }

            // 标志是否使用默认样式
            bool IsDefault = false;

            ChainList = ChainList.ConvertAll<String>(WebUtility.HtmlEncode);

            if (String.IsNullOrEmpty(tab3Name) && ChainList.Count == 0)
            {
                IsDefault = true;
                HasPic = true;
            }

            string htmlPattern = HasPic ? AppSetting.MobileCrownCommonKeyTabHasPicTemplate : AppSetting.MobileCrownCommonKeyTabNoPicTemplate;

            // 替换Tab页签ID，作用于点击事件，见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabId}", "3");

            // 设置Tab页签的可见性，以区分组显示,见于html和js
            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeyTabVisible}", "style = 'display:none'");// 3组默认隐藏

            if (string.IsNullOrEmpty(tab3Pic))
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", DEFAULT_PIC);
            }
            else
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabPic}", WebUtility.HtmlEncode(BAccount.GetLocalPath(tab3Pic)));
            }

            // 将子链表格赋值
            if (IsDefault)
            {
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain1}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain1);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain2}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain2);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain3}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain3);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain4}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain4);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain5}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain5);

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain6}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain6);

                if (!HasPic)
                {
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain7}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain7);

                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain8}", AppSetting.MobileCrownCommonKeyTableRowTemplate);
                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);
                }
            }
            else
            {
                String chain = String.Empty;
                int rowIndex = 0;
                int fillCount = ChainList.Count <= (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1) ? ChainList.Count :
                    (HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER - 1 : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER - 1);
                int rowMax = HasPic ? Constants.CpcConstants.CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER : Constants.CpcConstants.CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER;

                for (int j = 1; j <= fillCount ; j++)
                {
                    chain = ChainList[j - 1];
                    if (!string.IsNullOrEmpty(chain))
                    {
                        rowIndex++;

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                        htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", chain);// 再赋值内容
                    }
                }

                // 最后一行是img块固定的，单独赋值
                rowIndex++;

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowTemplate);// 先赋值template

                htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain}", AppSetting.MobileCrownCommonKeywordChain8);// 再赋值内容

                for (int j = rowIndex; j <= rowMax; j++)
                {
                    rowIndex++;

                    htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTabChain" + rowIndex.ToString() + "}", AppSetting.MobileCrownCommonKeyTableRowBlank);
                }
            }

            return htmlPattern;
        }

        private void SetPreview(MCrownCommonKey crownCommonKey, WebBrowser wb)
        {
            string tab1Name = string.Empty;
            if (crownCommonKey.SubchainList != null) 
            {
                MCrownCommonKeySubchain tab1 = crownCommonKey.SubchainList.Find(delegate(MCrownCommonKeySubchain ch) { return ch.Rank == CrownCommonKeySubchainRank.MOBILE_PAGE1_TITLE; });
                if (tab1 != null)
                {
                    tab1Name = tab1.Name;
                }
            }

            string tab2Name = string.Empty;
            if (crownCommonKey.SubchainList != null)
            {
                MCrownCommonKeySubchain tab2 = crownCommonKey.SubchainList.Find(delegate(MCrownCommonKeySubchain ch) { return ch.Rank == CrownCommonKeySubchainRank.MOBILE_PAGE2_TITLE; });
                if (tab2 != null)
                {
                    tab2Name = tab2.Name;
                }
            }

            string tab3Name = string.Empty;
            if (crownCommonKey.SubchainList != null)
            {
                MCrownCommonKeySubchain tab3 = crownCommonKey.SubchainList.Find(delegate(MCrownCommonKeySubchain ch) { return ch.Rank == CrownCommonKeySubchainRank.MOBILE_PAGE3_TITLE; });
                if (tab3 != null)
                {
                    tab3Name = tab3.Name;
                }
            }

            // 设置页面的html
            string htmlPattern = AppSetting.MobileCrownCommonKeywordPreview;

            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTab1}", GetMobileCrownCommonKeyTab1Html(crownCommonKey));
            htmlPattern = String.IsNullOrEmpty(tab1Name) ? htmlPattern.Replace("{MobileCrownCommonKeywordTab1Name}", AppSetting.MobileCrownCommonKeywordTab1Name) : htmlPattern.Replace("{MobileCrownCommonKeywordTab1Name}", WebUtility.HtmlEncode(tab1Name));

            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTab2}", GetMobileCrownCommonKeyTab2Html(crownCommonKey));
            htmlPattern = String.IsNullOrEmpty(tab2Name) ? htmlPattern.Replace("{MobileCrownCommonKeywordTab2Name}", AppSetting.MobileCrownCommonKeywordTab2Name) : htmlPattern.Replace("{MobileCrownCommonKeywordTab2Name}", WebUtility.HtmlEncode(tab2Name));

            htmlPattern = htmlPattern.Replace("{MobileCrownCommonKeywordTab3}", GetMobileCrownCommonKeyTab3Html(crownCommonKey));
            htmlPattern = String.IsNullOrEmpty(tab3Name) ? htmlPattern.Replace("{MobileCrownCommonKeywordTab3Name}", AppSetting.MobileCrownCommonKeywordTab3Name) : htmlPattern.Replace("{MobileCrownCommonKeywordTab3Name}", WebUtility.HtmlEncode(tab3Name));

            htmlPattern = htmlPattern.Replace("ApplicationPath", Melrorix.Windows.MyMainForm.INSTALL_DIRECTORY);

            refreshWebBrowser(webBrowser1, htmlPattern.Replace("\\", "/"));
        }

        private void refreshWebBrowser(WebBrowser webBrowswer, String html)
        {
            if (webBrowswer.Document == null)
            {
                webBrowswer.DocumentText = html;
            }
            else
            {
                webBrowswer.Document.OpenNew(true);
                webBrowswer.Document.Write(html);
            }
        }
        #region Components

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label2;

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(9, 93);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(305, 200);
            this.webBrowser1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "通用词样式预览:";
            // 
            // CommonKeyPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 300);
            this.CloseButton = true;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.webBrowser1);
            this.HeaderText = "通用词预览";
            this.Name = "MyMobileCrownCommonKeyPreview";
            this.Text = "通用词预览";
            this.Controls.SetChildIndex(this.webBrowser1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
