/*
 * Shows a read-only preview of a mobile list style in an embedded WebBrowser. The constructor
 * builds HTML from the AppSetting.MobileCrownListPreview template, filling one placeholder with
 * the first two rows of link names and another with the remaining rows. It then writes the result
 * into the browser, and shadow lists get a different header.
 */
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    public class ListComponentPreview : MyDialogForm
    {
        private IContainer components = null;
        private WebBrowser webBrowser1;
        private Label label2;
        private const string DEFAULT_PIC = "file:///ApplicationPath/logo.png";

        public ListComponentPreview(MCrownList crownList)
        {
            this.InitializeComponent();
            this.SetPreview(crownList, this.webBrowser1);
            if (crownList.IsShadow)
            {
                base.HeaderText = "列表影子创意";
            }
        }

        private void SetPreview(MCrownList crownList, WebBrowser wb)
        {
            string html = AppSetting.MobileCrownListPreview;
            string rowColumnFormat = AppSetting.MobileCrownListRowColumnFormat;
            string linkFormat = "\t      <a href=\"javascript:void(0)\">{0}</a>";
            int rowCount = crownList.RowCount;
            int colCount = crownList.ColCount;
            string topRows = string.Empty;
            string extendRows = string.Empty;
            // The first two rows always go into the top block whatever RowCount is. SubchainList
            // is read as six slots per row, so row i, column k is index i*6+k; for example, row 1,
            // column 2 reads index 8.
            for (int i = 0; i < 2; i++)
            {
                topRows = topRows + "\t\t\t<div>";
                for (int k = 0; k < colCount; k++)
                {
                    // Each name is HTML-encoded before it is placed in the anchor text.
                    topRows = topRows + string.Format(linkFormat, WebUtility.HtmlEncode(crownList.SubchainList[(i * 6) + k].Name));
                }
                topRows = topRows + "\t\t\t</div>";
            }
            // Rows from the third up to RowCount fill the extend block, and with a RowCount of 2
            // or less that block stays empty.
            for (int m = 2; m < rowCount; m++)
            {
                extendRows = extendRows + "\t\t\t<div>";
                for (int n = 0; n < colCount; n++)
                {
                    extendRows = extendRows + string.Format(linkFormat, WebUtility.HtmlEncode(crownList.SubchainList[(m * 6) + n].Name));
                }
                extendRows = extendRows + "\t\t\t</div>";
            }

            html = html.Replace("ApplicationPath", Melrorix.Windows.MyMainForm.INSTALL_DIRECTORY);
            html = html.Replace("{MobileCrownList}", topRows);
            html = html.Replace("{MobileCrownListExtend}", extendRows);
            // Every backslash in the whole page, including the install directory path, is turned
            // into a forward slash.
            this.refreshWebBrowser(wb, html.Replace(@"\", "/"));
        }

        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            // The first write goes through DocumentText, and once a document exists it is reopened
            // and rewritten in place.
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.webBrowser1.Location = new System.Drawing.Point(9, 73);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(635, 170);
            this.webBrowser1.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "列表样式预览:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(650, 260);
            base.CloseButton = true;
            base.Controls.Add(this.label2);
            base.Controls.Add(this.webBrowser1);
            base.HeaderText = "列表预览";
            base.Name = "MyMobileCrownListPreview";
            this.Text = "列表预览";
            base.Controls.SetChildIndex(this.webBrowser1, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
