/*
 * Renders a preview of an MSuperCrownidea into an embedded web browser. It fills an HTML template
 * from AppSetting with the idea's descriptions, link lists and pictures. The constructor picks the
 * browser that matches the idea's Style and hides the labels and browser of the other style.
 * SetPreview is public and static, so it can render into any WebBrowser, and it does work only
 * when DeviceType is 2. The three Set*Subchains helpers build anchor lists from filtered,
 * rank-sorted subchains, and refreshWebBrowser loads the finished markup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Language;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    public class MyMobileSupercrownideaPreview : MyDialogForm
    {
        #region mobile API

        /// <summary>
        /// Fallback image for any picture placeholder the idea does not fill. The ApplicationPath
        /// token inside it is swapped for the install directory near the end of SetPreview.
        /// </summary>
        private const string DEFAULT_PIC = "file:///ApplicationPath/mb_activity_logo.jpg";   

        #endregion

        #region mobile API css

        /// <summary>
        /// Background image substituted for {WapPhoneBGPic}; it also relies on the later
        /// ApplicationPath replacement.
        /// </summary>
        private const string bgPic = @"file:///ApplicationPath/phone_bg_strong.jpg";
        private const string strongActivityPic = @"file:///ApplicationPath/mb_activity_logo.jpg";

        #endregion

        private IContainer components = null;
        private WebBrowser wbStrongStyle;
        private Label lbStrong;
        private Label lbStrongTip;
        private WebBrowser wbNormalStyle;
        private Label lbNormal;
        private Label lbNormalTip;

        #region 构造函数

        /// <summary>
        /// Style decides which of the two pre-laid-out browsers is used. Any style other than
        /// Strong goes to the normal browser.
        /// </summary>
        public MyMobileSupercrownideaPreview(MSuperCrownidea idea)
        {
            InitializeComponent();

            if (idea.Style == SuperCrownideaStyle.Strong)
            {
                SetPreview(idea, this.wbStrongStyle);

                this.lbNormal.Visible = false;
                this.lbNormalTip.Visible = false;
                this.wbNormalStyle.Visible = false;
            }
            else
            {
                SetPreview(idea, wbNormalStyle);

                this.lbStrong.Visible = false;
                this.lbStrongTip.Visible = false;
                this.wbStrongStyle.Visible = false;
            }
        }

        #endregion

        #region private method

        #region set mobile  html

        /// <summary>
        /// Builds the general link row from subchains whose rank passes IsMbSubchain and whose name
        /// is not empty, ordered by Rank. It returns empty when SubchainList is null or empty. When
        /// no entry passes the filter, the loop adds nothing and the result is also empty.
        /// </summary>
        private static string SetSubchains(MSuperCrownidea idea)
        {
            if (idea.SubchainList == null || idea.SubchainList.Count <= 0)
            {
                return string.Empty;
            }
            string Subchains = string.Empty;
            List<MSuperCrownideaSubchain> aSubchainList = idea.SubchainList.FindAll(r =>
                                                                                    {
                                                                                        return
                                                                                            MSuperCrownideaSubchain.
                                                                                                IsMbSubchain(r.Rank)
                                                                                                    &&
                                                                                                !string.IsNullOrEmpty(
                                                                                                    r.Name);
                                                                                    }
                );
            if (aSubchainList == null)
            {
                Subchains +=
                    string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain1);
                Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain2);
                Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>",
                                 AppSetting.MobileSuperCrownideaSubchain3);
                Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0) \" class=\"nb\">{0}</a>",
                                 AppSetting.MobileSuperCrownideaSubchain4);
            }
            else
            {
                // Links are joined with no separator, and only the last one gets class "nb".
                // Example: ranks 3, 1 and 2 named C, A and B give A and B as plain links, followed
                // by C with class "nb". Names are HTML-encoded, so markup typed into a name shows
                // as text.
                List<MSuperCrownideaSubchain> tempList =
                    aSubchainList.OrderBy(r => r.Rank).ToList();
                int aIndex = tempList.Count - 1;
                int aNum = 0;
                foreach (MSuperCrownideaSubchain subchain in tempList)
                {
                    if (aNum == aIndex)
                    {
                        Subchains +=
                            string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>",
                                         WebUtility.HtmlEncode(subchain.Name));
                    }
                    else
                    {
                        Subchains +=
                            string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                                         WebUtility.HtmlEncode(subchain.Name));
                    }
                    aNum++;
                }
            }
            return Subchains;
        }


        /// <summary>
        /// Same shape as SetSubchains, but it keeps ranks accepted by IsMbActivity1Subchain to
        /// build the link list for the first activity block.
        /// </summary>
        private static string SetAct1Subchains(MSuperCrownidea idea)
        {
            if (idea.SubchainList == null || idea.SubchainList.Count <= 0)
            {
                return string.Empty;
            }
            string Act1Subchains = string.Empty;
            List<MSuperCrownideaSubchain> aSubchainList = idea.SubchainList.FindAll(r =>
                                                                                    {
                                                                                        return MSuperCrownideaSubchain.IsMbActivity1Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name);
                                                                                    }
                );
            if (aSubchainList == null)
            {
                Act1Subchains +=
                    string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain1_1);
                Act1Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain1_2);
                Act1Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>",
                                 AppSetting.MobileSuperCrownideaSubchain1_3);
            }
            else
            {
                List<MSuperCrownideaSubchain> tempList = aSubchainList.OrderBy(r => r.Rank).ToList();

                // With a single matching entry, lastIndex is 0, so that one link gets class "nb".
                int lastIndex = tempList.Count - 1;
                int aNum = 0;

                foreach (MSuperCrownideaSubchain subchain in tempList)
                {
                    if (aNum == lastIndex)
                    {
                        Act1Subchains +=
                        string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>",
                                      WebUtility.HtmlEncode(subchain.Name));
                    }
                    else
                    {
                        Act1Subchains +=
                        string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                                     WebUtility.HtmlEncode(subchain.Name));
                    }
                    aNum++;
                }
            }
            return Act1Subchains;
        }

        /// <summary>
        /// Same as the other two builders, for ranks accepted by IsMbActivity2Subchain.
        /// </summary>
        private static string SetAct2Subchains(MSuperCrownidea idea)
        {
            if (idea.SubchainList == null || idea.SubchainList.Count <= 0)
            {
                return string.Empty;
            }
            string Act2Subchains = string.Empty;
            List<MSuperCrownideaSubchain> aSubchainList = idea.SubchainList.FindAll(r =>
                                                                                    {
                                                                                        return MSuperCrownideaSubchain.IsMbActivity2Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name);
                                                                                    }
                );
            if (aSubchainList == null)
            {
                Act2Subchains +=
                string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                              AppSetting.MobileSuperCrownideaSubchain2_1);
                Act2Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain2_2);
                Act2Subchains +=
                    string.Format("\r\n<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>",
                                  AppSetting.MobileSuperCrownideaSubchain2_3);
            }
            else
            {
                List<MSuperCrownideaSubchain> tempList = aSubchainList.OrderBy(r => r.Rank).ToList();

                int aIndex = tempList.Count - 1;
                int aNum = 0;

                foreach (MSuperCrownideaSubchain subchain in tempList)
                {
                    if (aNum == aIndex)
                    {
                        Act2Subchains +=
                            string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>",
                                         WebUtility.HtmlEncode(subchain.Name));
                    }
                    else
                    {
                        Act2Subchains +=
                            string.Format("<a href=\"javascript:void(0)\">{0}</a>",
                                         WebUtility.HtmlEncode(subchain.Name));
                    }
                    aNum++;
                }
            }
            return Act2Subchains;
        }

        /// <summary>
        /// Fills the template in a fixed order: layout placeholders, then activity descriptions and
        /// link lists, real pictures, default pictures, the install path, and finally slashes. When
        /// DeviceType is not 2, nothing is written, and the browser keeps whatever it showed
        /// before.
        /// </summary>
        public static void SetPreview(MSuperCrownidea idea, WebBrowser wb)
        {
            if (idea.DeviceType == 2)
            {
                string mobileHtml = string.Empty;
                if (idea.Style == SuperCrownideaStyle.Normal)
                {
                    // Regex.Escape makes the braces literal, so {WapHeight} is matched as plain
                    // text. Normal style uses 280px, matching the 280-pixel-high normal browser.
                    string aMobileSuperCrownideaPreview1 = Regex.Replace(AppSetting.MobileSuperCrownideaPreview1, Regex.Escape("{WapHeight}"), "280px");
                    aMobileSuperCrownideaPreview1 = Regex.Replace(aMobileSuperCrownideaPreview1, Regex.Escape("{WapPhoneBGPic}"), bgPic);
                    aMobileSuperCrownideaPreview1.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);

                    mobileHtml =Regex.Replace(aMobileSuperCrownideaPreview1, Regex.Escape("{0}"), AppSetting.MobileSupercrownideaNormalHasBoth);
                }
                else
                {
                    // Strong style uses a 400px page in the 413-pixel-high strong browser. {0}
                    // then gets the strong-style fragment from AppSetting.
                    string aMobileSupercrownideaPreview1 = Regex.Replace(AppSetting.MobileSuperCrownideaPreview1, Regex.Escape("{WapHeight}"), "400px");
                    aMobileSupercrownideaPreview1 = Regex.Replace(aMobileSupercrownideaPreview1, Regex.Escape("{WapPhoneBGPic}"), bgPic);
                    aMobileSupercrownideaPreview1 = aMobileSupercrownideaPreview1.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);

                    mobileHtml = Regex.Replace(aMobileSupercrownideaPreview1, Regex.Escape("{0}"), AppSetting.MobileSupercrownideaStrongHasBoth);
                }

                // When SubchainList is null, the activity description and link-list placeholders
                // below are left untouched in the page.
                if (idea.SubchainList != null)
                {
                    // Only the first named entry with rank Activity1 is used. Its name is
                    // HTML-encoded, while the AppSetting fallback is inserted unchanged.
                    MSuperCrownideaSubchain activity1Subchains = idea.SubchainList.Find(r => r.Rank == SupercrownideaSubchainRank.Activity1 && !string.IsNullOrEmpty(r.Name));
                    if (activity1Subchains != null)
                    {
                        mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity1Des", WebUtility.HtmlEncode(activity1Subchains.Name));
                    }
                    else
                    {
                        mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity1Des", AppSetting.MobileSuperCrownideaActivity1);
                    }

                    MSuperCrownideaSubchain activity2Subchains = idea.SubchainList.Find(r => r.Rank == SupercrownideaSubchainRank.Activity2 && !string.IsNullOrEmpty(r.Name));
                    if (activity2Subchains != null)
                    {
                        mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity2Des", WebUtility.HtmlEncode(activity2Subchains.Name));
                    }
                    else
                    {
                        mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity2Des", AppSetting.MobileSuperCrownideaActivity2);
                    }
                    // The shorter MobileSupercrownideaSubchains token does not occur inside the
                    // two activity tokens, so replacing them in this order keeps the three lists
                    // apart.
                    mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity1Subchains", SetAct1Subchains(idea));
                    mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity2Subchains", SetAct2Subchains(idea));
                    mobileHtml = mobileHtml.Replace("MobileSupercrownideaSubchains", SetSubchains(idea));
                }
                // PicType 0, 1 and 2 fill the main, first-activity and second-activity picture
                // slots with a path from BAccount.GetLocalPath. Other types and empty Pic values
                // are ignored. Replace changes every occurrence, so if two pictures share a type,
                // the first one wins and later ones find no placeholder left.
                if (idea.PicList != null && idea.PicList.Count > 0)
                {
                    idea.PicList.ForEach(r =>
                                         {
                                             switch (r.PicType)
                                             {
                                                 case 0:
                                                     if (!string.IsNullOrEmpty(r.Pic))
                                                     {
                                                         mobileHtml = mobileHtml.Replace("MobileSupercrownideaMainPic",
                                                                         BAccount.GetLocalPath(r.Pic));
                                                     }
                                                     break;
                                                 case 1:
                                                     if (!string.IsNullOrEmpty(r.Pic))
                                                     {
                                                         mobileHtml = mobileHtml.Replace(
                                                                         "MobileSupercrownideaActivity1Pic",
                                                                         BAccount.GetLocalPath(r.Pic));
                                                     }
                                                     break;
                                                 case 2:
                                                     if (!string.IsNullOrEmpty(r.Pic))
                                                     {
                                                         mobileHtml = mobileHtml.Replace(
                                                                         "MobileSupercrownideaActivity2Pic",
                                                                         BAccount.GetLocalPath(r.Pic));
                                                     }
                                                     break;
                                             }
                                         });
                }

                // Runs after the picture loop, so only slots that no real picture filled get
                // DEFAULT_PIC.
                mobileHtml = mobileHtml.Replace("MobileSupercrownideaMainPic", DEFAULT_PIC);
                mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity1Pic", DEFAULT_PIC);
                mobileHtml = mobileHtml.Replace("MobileSupercrownideaActivity2Pic", DEFAULT_PIC);

                // Has to follow the DEFAULT_PIC step, because the default image URL and bgPic
                // still contain the ApplicationPath token at that point.
                mobileHtml = mobileHtml.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);

                // Turns backslashes from the install directory and local picture paths into
                // forward slashes for file URLs. It changes every backslash in the page, including
                // any in descriptions or names.
                mobileHtml = mobileHtml.Replace(@"\", @"/");

                refreshWebBrowser(wb, mobileHtml);
            }
        }

        #endregion        

        /// <summary>
        /// When the browser has no document yet, setting DocumentText loads the markup. Otherwise
        /// OpenNew(true) clears the current document without adding a history entry, and Write puts
        /// the new markup in its place.
        /// </summary>
        private static void refreshWebBrowser(WebBrowser webBrowswer, string html)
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
        #endregion

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both style layouts are placed on the form up front. The strong browser is at (55,75),
        /// sized 266 by 413, and the normal one is at (55,151), sized 266 by 280. Each has a bold
        /// title label above it and a gray note below. Drop and the browser context menu are
        /// disabled and scroll bars are hidden, so the preview shows only the rendered page. The
        /// constructor later hides the set that does not apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbStrongStyle = new WebBrowser();
            this.lbStrong = new Label();
            this.lbStrongTip = new Label();
            this.wbNormalStyle = new WebBrowser();
            this.lbNormal = new Label();
            this.lbNormalTip = new Label();
            this.SuspendLayout();
            // 
            // wbStrongStyle
            // 
            this.wbStrongStyle.AllowWebBrowserDrop = false;
            this.wbStrongStyle.IsWebBrowserContextMenuEnabled = false;
            this.wbStrongStyle.Location = new Point(55, 75);
            this.wbStrongStyle.MinimumSize = new Size(20, 20);
            this.wbStrongStyle.Name = "wbStrongStyle";
            this.wbStrongStyle.ScrollBarsEnabled = false;
            this.wbStrongStyle.Size = new Size(266, 413);
            this.wbStrongStyle.TabIndex = 35;
            // 
            // lbStrong
            // 
            this.lbStrong.AutoSize = true;
            this.lbStrong.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbStrong.Location = new Point(53, 48);
            this.lbStrong.Name = "lbStrong";
            this.lbStrong.Size = new Size(109, 12);
            this.lbStrong.TabIndex = 34;
            this.lbStrong.Text = "移动皇冠样式预览";
            // 
            // lbStrongTip
            // 
            this.lbStrongTip.AutoSize = true;
            this.lbStrongTip.ForeColor = SystemColors.GrayText;
            this.lbStrongTip.Location = new Point(53, 491);
            this.lbStrongTip.Name = "lbStrongTip";
            this.lbStrongTip.Size = new Size(185, 12);
            this.lbStrongTip.TabIndex = 36;
            this.lbStrongTip.Text = "注：预览效果可能与线上效果不同";
            // 
            // wbNormalStyle
            // 
            this.wbNormalStyle.AllowWebBrowserDrop = false;
            this.wbNormalStyle.IsWebBrowserContextMenuEnabled = false;
            this.wbNormalStyle.Location = new Point(55, 151);
            this.wbNormalStyle.MinimumSize = new Size(20, 20);
            this.wbNormalStyle.Name = "wbNormalStyle";
            this.wbNormalStyle.ScrollBarsEnabled = false;
            this.wbNormalStyle.Size = new Size(266, 280);
            this.wbNormalStyle.TabIndex = 37;
            // 
            // lbNormal
            // 
            this.lbNormal.AutoSize = true;
            this.lbNormal.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbNormal.Location = new Point(53, 123);
            this.lbNormal.Name = "lbNormal";
            this.lbNormal.Size = new Size(109, 12);
            this.lbNormal.TabIndex = 38;
            this.lbNormal.Text = "移动皇冠样式预览";
            // 
            // lbNormalTip
            // 
            this.lbNormalTip.AutoSize = true;
            this.lbNormalTip.ForeColor = SystemColors.GrayText;
            this.lbNormalTip.Location = new Point(53, 449);
            this.lbNormalTip.Name = "lbNormalTip";
            this.lbNormalTip.Size = new Size(185, 12);
            this.lbNormalTip.TabIndex = 39;
            this.lbNormalTip.Text = "注：预览效果可能与线上效果不同";
            // 
            // MyMobileSupercrownideaPreview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(366, 586);
            this.CloseButton = true;
            this.Controls.Add(this.lbNormalTip);
            this.Controls.Add(this.lbNormal);
            this.Controls.Add(this.wbNormalStyle);
            this.Controls.Add(this.lbStrongTip);
            this.Controls.Add(this.wbStrongStyle);
            this.Controls.Add(this.lbStrong);
            this.HeaderText = "超级皇冠创意预览";
            this.Name = "MyMobileSupercrownideaPreview";
            this.Text = "超级皇冠创意预览";
            this.Controls.SetChildIndex(this.lbStrong, 0);
            this.Controls.SetChildIndex(this.wbStrongStyle, 0);
            this.Controls.SetChildIndex(this.lbStrongTip, 0);
            this.Controls.SetChildIndex(this.wbNormalStyle, 0);
            this.Controls.SetChildIndex(this.lbNormal, 0);
            this.Controls.SetChildIndex(this.lbNormalTip, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
