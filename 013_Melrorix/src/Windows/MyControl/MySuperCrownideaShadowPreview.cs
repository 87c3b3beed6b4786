/*
 * Shows a super crown idea as a read-only preview in a dialog by filling an HTML template and
 * rendering it in an embedded WebBrowser. The constructor builds the markup from application
 * settings. It substitutes the idea's description, its first picture and 26 subchain names, using
 * the setting defaults wherever a name is empty. It then passes the result to refreshWebBrowser.
 * Only ideas whose DeviceType is 1 get content; any other value leaves the browser blank. The
 * close button only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;

using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix;

namespace Melrorix.Windows.MyControl
{
    public class MySuperCrownideaShadowPreview : MyDialogForm
    {
        /// <summary>
        /// Image path inside the template that is swapped for the idea's first picture; it contains
        /// the "ApplicationPath" token, which matters for the order of replacements below.
        /// </summary>
        private const string DEFAULT_PIC = "ApplicationPath/logo.png";
        private string iSuperCrownideaHtmlView = string.Empty;
        public bool Continue;
        private MAccount aAccount = null;
        private DBKey aDbkey = null;
        private MPlan currentPlan = null;
        private MGroup currentGroup = null;
        private MSuperCrownidea extraidea = new MSuperCrownidea();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pcPreviewPanel;
        private System.Windows.Forms.WebBrowser webBrowser_pcCoreStyle;
        private MyButton btClose;

        public MySuperCrownideaShadowPreview(MSuperCrownidea crownidea)
        {
            InitializeComponent();

            // For any DeviceType other than 1, no HTML is loaded and the dialog shows an empty
            // browser.
            if (crownidea.DeviceType == 1)
            {
                string HtmlBody = string.Empty;

                // Every literal "{0}" in the preview template is replaced with the super crown
                // idea HTML. The braces are escaped so they match as plain text.
                HtmlBody = System.Text.RegularExpressions.Regex.Replace(AppSetting.SuperExtraideaPreview, System.Text.RegularExpressions.Regex.Escape("{0}"), AppSetting.SupercrownideaHtml);
                HtmlBody = HtmlBody.Replace("{SuperCrownideaDescripion}", string.IsNullOrEmpty(crownidea.Description) ? AppSetting.SupercrownideaDescription : crownidea.Description);
                // When SubchainList is null, every subchain placeholder and the picture path stay
                // unreplaced. The "ApplicationPath" token is also left as it is.
                if (crownidea.SubchainList != null)
                {
                    // This must run before the generic "ApplicationPath" replacement. Otherwise
                    // the default path would already be rewritten and would no longer match
                    // DEFAULT_PIC. PicList needs at least one entry.
                    HtmlBody = HtmlBody.Replace(DEFAULT_PIC, BAccount.GetLocalPath(crownidea.PicList[0].Pic));
                    HtmlBody = HtmlBody.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);

                    // Indexes 0 through 25 are read, so SubchainList must hold at least 26 entries
                    // or the read throws. Each slot maps to a fixed placeholder: 0–3 subchains,
                    // 4–5 activities, 6–10 list titles, then three rows of five list cells. The
                    // order of these calls does not matter, because "{SuperCrownideaList1}" with
                    // its closing brace never matches inside "{SuperCrownideaList1Row1}".
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaSubchain1}", string.IsNullOrEmpty(crownidea.SubchainList[0].Name) ? AppSetting.SuperCrownideaSubchain1 : crownidea.SubchainList[0].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaSubchain2}", string.IsNullOrEmpty(crownidea.SubchainList[1].Name) ? AppSetting.SuperCrownideaSubchain2 : crownidea.SubchainList[1].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaSubchain3}", string.IsNullOrEmpty(crownidea.SubchainList[2].Name) ? AppSetting.SuperCrownideaSubchain3 : crownidea.SubchainList[2].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaSubchain4}", string.IsNullOrEmpty(crownidea.SubchainList[3].Name) ? AppSetting.SuperCrownideaSubchain4 : crownidea.SubchainList[3].Name);

                    HtmlBody = HtmlBody.Replace("{SuperCrownideaActivity1}", string.IsNullOrEmpty(crownidea.SubchainList[4].Name) ? AppSetting.SuperCrownideaActivity1 : crownidea.SubchainList[4].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaActivity2}", string.IsNullOrEmpty(crownidea.SubchainList[5].Name) ? AppSetting.SuperCrownideaActivity2 : crownidea.SubchainList[5].Name);

                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList1}", string.IsNullOrEmpty(crownidea.SubchainList[6].Name) ? AppSetting.SuperCrownideaList1 : crownidea.SubchainList[6].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList2}", string.IsNullOrEmpty(crownidea.SubchainList[7].Name) ? AppSetting.SuperCrownideaList2 : crownidea.SubchainList[7].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList3}", string.IsNullOrEmpty(crownidea.SubchainList[8].Name) ? AppSetting.SuperCrownideaList3 : crownidea.SubchainList[8].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList4}", string.IsNullOrEmpty(crownidea.SubchainList[9].Name) ? AppSetting.SuperCrownideaList4 : crownidea.SubchainList[9].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList5}", string.IsNullOrEmpty(crownidea.SubchainList[10].Name) ? AppSetting.SuperCrownideaList5 : crownidea.SubchainList[10].Name);

                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList1Row1}", string.IsNullOrEmpty(crownidea.SubchainList[11].Name) ? AppSetting.SuperCrownideaList1Row1 : crownidea.SubchainList[11].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList2Row1}", string.IsNullOrEmpty(crownidea.SubchainList[12].Name) ? AppSetting.SuperCrownideaList2Row1 : crownidea.SubchainList[12].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList3Row1}", string.IsNullOrEmpty(crownidea.SubchainList[13].Name) ? AppSetting.SuperCrownideaList3Row1 : crownidea.SubchainList[13].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList4Row1}", string.IsNullOrEmpty(crownidea.SubchainList[14].Name) ? AppSetting.SuperCrownideaList4Row1 : crownidea.SubchainList[14].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList5Row1}", string.IsNullOrEmpty(crownidea.SubchainList[15].Name) ? AppSetting.SuperCrownideaList5Row1 : crownidea.SubchainList[15].Name);

                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList1Row2}", string.IsNullOrEmpty(crownidea.SubchainList[16].Name) ? AppSetting.SuperCrownideaList1Row2 : crownidea.SubchainList[16].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList2Row2}", string.IsNullOrEmpty(crownidea.SubchainList[17].Name) ? AppSetting.SuperCrownideaList2Row2 : crownidea.SubchainList[17].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList3Row2}", string.IsNullOrEmpty(crownidea.SubchainList[18].Name) ? AppSetting.SuperCrownideaList3Row2 : crownidea.SubchainList[18].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList4Row2}", string.IsNullOrEmpty(crownidea.SubchainList[19].Name) ? AppSetting.SuperCrownideaList4Row2 : crownidea.SubchainList[19].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList5Row2}", string.IsNullOrEmpty(crownidea.SubchainList[20].Name) ? AppSetting.SuperCrownideaList5Row2 : crownidea.SubchainList[20].Name);

                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList1Row3}", string.IsNullOrEmpty(crownidea.SubchainList[21].Name) ? AppSetting.SuperCrownideaList1Row3 : crownidea.SubchainList[21].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList2Row3}", string.IsNullOrEmpty(crownidea.SubchainList[22].Name) ? AppSetting.SuperCrownideaList2Row3 : crownidea.SubchainList[22].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList3Row3}", string.IsNullOrEmpty(crownidea.SubchainList[23].Name) ? AppSetting.SuperCrownideaList3Row3 : crownidea.SubchainList[23].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList4Row3}", string.IsNullOrEmpty(crownidea.SubchainList[24].Name) ? AppSetting.SuperCrownideaList4Row3 : crownidea.SubchainList[24].Name);
                    HtmlBody = HtmlBody.Replace("{SuperCrownideaList5Row3}", string.IsNullOrEmpty(crownidea.SubchainList[25].Name) ? AppSetting.SuperCrownideaList5Row3 : crownidea.SubchainList[25].Name);
                }
                // All backslashes in the finished HTML become forward slashes, including those in
                // local paths from GetLocalPath and INSTALL_DIRECTORY. For example,
                // C:\App\logo.png becomes C:/App/logo.png.
                this.refreshWebBrowser(this.webBrowser_pcCoreStyle, HtmlBody.Replace(@"\", "/"));
            }
        }

        /// <summary>
        /// A browser with no document yet is loaded through DocumentText. Once a document exists,
        /// it is reopened and overwritten in place, so repeated calls replace the content instead
        /// of navigating again.
        /// </summary>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            if (webBrowswer.Document == null)
            {
                webBrowswer.DocumentText = html;
            }
            else
            {
                // Passing true replaces the current history entry rather than adding a new one.
                webBrowswer.Document.OpenNew(true);
                webBrowswer.Document.Write(html);
            }
        }

        /// <summary>
        /// Closing does not set the public Continue field.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, and only on explicit disposal. Base
            // cleanup always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a 540x250 panel that holds the browser at the same size, with the close button
        /// beneath it. Scrollbars, the context menu and drag-and-drop are off in the browser, so
        /// content larger than the panel cannot be scrolled into view. SetChildIndex puts both
        /// controls at the front, above the dialog's own header controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.pcPreviewPanel = new System.Windows.Forms.Panel();
            this.webBrowser_pcCoreStyle = new System.Windows.Forms.WebBrowser();
            this.btClose = new Melrorix.MyControl.MyButton();
            this.pcPreviewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcPreviewPanel
            // 
            this.pcPreviewPanel.Controls.Add(this.webBrowser_pcCoreStyle);
            this.pcPreviewPanel.Location = new System.Drawing.Point(5, 35);
            this.pcPreviewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pcPreviewPanel.Name = "pcPreviewPanel";
            this.pcPreviewPanel.Size = new System.Drawing.Size(540, 250);
            this.pcPreviewPanel.TabIndex = 36;
            // 
            // webBrowser_pcCoreStyle
            // 
            this.webBrowser_pcCoreStyle.AllowWebBrowserDrop = false;
            this.webBrowser_pcCoreStyle.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_pcCoreStyle.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_pcCoreStyle.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser_pcCoreStyle.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_pcCoreStyle.Name = "webBrowser_pcCoreStyle";
            this.webBrowser_pcCoreStyle.ScrollBarsEnabled = false;
            this.webBrowser_pcCoreStyle.Size = new System.Drawing.Size(540, 250);
            this.webBrowser_pcCoreStyle.TabIndex = 33;
            // 
            // btClose
            // 
            this.btClose.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Location = new System.Drawing.Point(234, 288);
            this.btClose.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 22);
            this.btClose.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClose.TabIndex = 37;
            this.btClose.Text = "关闭";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // MySuperCrownideaShadowPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 321);
            this.CloseButton = true;
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.pcPreviewPanel);
            this.HeaderText = "超级皇冠影子创意";
            this.Name = "MySuperCrownideaShadowPreview";
            this.Text = "超级皇冠影子创意";
            this.Controls.SetChildIndex(this.pcPreviewPanel, 0);
            this.Controls.SetChildIndex(this.btClose, 0);
            this.pcPreviewPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
