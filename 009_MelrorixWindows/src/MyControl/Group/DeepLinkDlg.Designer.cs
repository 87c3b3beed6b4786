namespace Melrorix.Windows.MyControl.Group
{
    partial class DeepLinkDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myLabel1 = new Melrorix.MyControl.MyLabel();
            this.tbDeepLink = new Melrorix.MyControl.MyTextBox(this.components);
            this.btnAddWildcard = new Melrorix.MyControl.MyButton();
            this.lbTextLengthTip = new Melrorix.MyControl.MyLabel();
            this.lbErrorTip = new Melrorix.MyControl.MyLabel();
            this.myLabel4 = new Melrorix.MyControl.MyLabel();
            this.accountService1 = new RENNOTIA.API.Melrorix.AccountService.AccountService();
            this.myLabel5 = new Melrorix.MyControl.MyLabel();
            this.myLabel6 = new Melrorix.MyControl.MyLabel();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.btAddOk = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(504, 34);
            this.dialogHeader1.Title = "deeplink链接";
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Location = new System.Drawing.Point(12, 60);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(89, 12);
            this.myLabel1.TabIndex = 2;
            this.myLabel1.Text = "deeplink链接：";
            // 
            // tbDeepLink
            // 
            this.tbDeepLink.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbDeepLink.DefaultValue = null;
            this.tbDeepLink.Format = "";
            this.tbDeepLink.FormatOut = null;
            this.tbDeepLink.Location = new System.Drawing.Point(103, 55);
            this.tbDeepLink.MaxLength = 1024;
            this.tbDeepLink.Name = "tbDeepLink";
            this.tbDeepLink.Size = new System.Drawing.Size(286, 21);
            this.tbDeepLink.TabIndex = 3;
            this.tbDeepLink.TextChanged += new System.EventHandler(this.tbDeepLink_TextChanged);
            this.tbDeepLink.Enter += new System.EventHandler(this.tbDeepLink_Enter);
            // 
            // btnAddWildcard
            // 
            this.btnAddWildcard.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnAddWildcard.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnAddWildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddWildcard.Location = new System.Drawing.Point(399, 54);
            this.btnAddWildcard.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnAddWildcard.Name = "btnAddWildcard";
            this.btnAddWildcard.Size = new System.Drawing.Size(75, 23);
            this.btnAddWildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnAddWildcard.TabIndex = 4;
            this.btnAddWildcard.Text = "添加通配符";
            this.btnAddWildcard.UseVisualStyleBackColor = true;
            this.btnAddWildcard.Click += new System.EventHandler(this.btnAddWildcard_Click);
            // 
            // lbTextLengthTip
            // 
            this.lbTextLengthTip.AutoSize = true;
            this.lbTextLengthTip.Location = new System.Drawing.Point(101, 81);
            this.lbTextLengthTip.Name = "lbTextLengthTip";
            this.lbTextLengthTip.Size = new System.Drawing.Size(113, 12);
            this.lbTextLengthTip.TabIndex = 5;
            this.lbTextLengthTip.Text = "还可输入1024个字节";
            // 
            // lbErrorTip
            // 
            this.lbErrorTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbErrorTip.AutoSize = true;
            this.lbErrorTip.ForeColor = System.Drawing.Color.Red;
            this.lbErrorTip.Location = new System.Drawing.Point(221, 81);
            this.lbErrorTip.Name = "lbErrorTip";
            this.lbErrorTip.Size = new System.Drawing.Size(173, 12);
            this.lbErrorTip.TabIndex = 6;
            this.lbErrorTip.Text = "仅填写通配符deeplink链接无效";
            this.lbErrorTip.Visible = false;
            // 
            // myLabel4
            // 
            this.myLabel4.AutoSize = true;
            this.myLabel4.Location = new System.Drawing.Point(101, 116);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(305, 12);
            this.myLabel4.TabIndex = 9;
            this.myLabel4.Text = "此处填写deeplink链接，若在deeplink链接中添加通配符";
            // 
            // accountService1
            // 
            this.accountService1.AuthHeaderValue = null;
            this.accountService1.Credentials = null;
            this.accountService1.ResHeaderValue = null;
            this.accountService1.Url = "http://api.example/sem/sms/v1/AccountService";
            this.accountService1.UseDefaultCredentials = false;
            // 
            // myLabel5
            // 
            this.myLabel5.AutoSize = true;
            this.myLabel5.Location = new System.Drawing.Point(101, 136);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(299, 12);
            this.myLabel5.TabIndex = 10;
            this.myLabel5.Text = "{landingpage}，本推广组下的关键词URL/创意URL/高级";
            // 
            // myLabel6
            // 
            this.myLabel6.AutoSize = true;
            this.myLabel6.Location = new System.Drawing.Point(101, 156);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(173, 12);
            this.myLabel6.TabIndex = 11;
            this.myLabel6.Text = "样式URL将回插至{landingpage}";
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(153, 171, 193);
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(153, 171, 193);
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Location = new System.Drawing.Point(270, 196);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(127, 146, 169);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(60, 30);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 33;
            this.button_cancel.Text = "关 闭";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // btAddOk
            // 
            this.btAddOk.BackGroundColor = System.Drawing.Color.FromArgb(62, 131, 211);
            this.btAddOk.BorderColor = System.Drawing.Color.FromArgb(62, 131, 211);
            this.btAddOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddOk.ForeColor = System.Drawing.Color.White;
            this.btAddOk.Location = new System.Drawing.Point(168, 196);
            this.btAddOk.MouseOverColor = System.Drawing.Color.FromArgb(47, 114, 191);
            this.btAddOk.Name = "btAddOk";
            this.btAddOk.Size = new System.Drawing.Size(60, 30);
            this.btAddOk.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddOk.TabIndex = 32;
            this.btAddOk.Text = "确 定 ";
            this.btAddOk.UseVisualStyleBackColor = true;
            this.btAddOk.Click += new System.EventHandler(this.btAddOk_Click);
            // 
            // DeepLinkDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 247);
            this.CloseButton = true;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.btAddOk);
            this.Controls.Add(this.myLabel6);
            this.Controls.Add(this.myLabel5);
            this.Controls.Add(this.myLabel4);
            this.Controls.Add(this.lbErrorTip);
            this.Controls.Add(this.lbTextLengthTip);
            this.Controls.Add(this.btnAddWildcard);
            this.Controls.Add(this.tbDeepLink);
            this.Controls.Add(this.myLabel1);
            this.HeaderText = "deeplink链接";
            this.Name = "DeepLinkDlg";
            this.Text = "deeplink链接";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeepLinkDlg_FormClosed);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.myLabel1, 0);
            this.Controls.SetChildIndex(this.tbDeepLink, 0);
            this.Controls.SetChildIndex(this.btnAddWildcard, 0);
            this.Controls.SetChildIndex(this.lbTextLengthTip, 0);
            this.Controls.SetChildIndex(this.lbErrorTip, 0);
            this.Controls.SetChildIndex(this.myLabel4, 0);
            this.Controls.SetChildIndex(this.myLabel5, 0);
            this.Controls.SetChildIndex(this.myLabel6, 0);
            this.Controls.SetChildIndex(this.btAddOk, 0);
            this.Controls.SetChildIndex(this.button_cancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Melrorix.MyControl.MyLabel myLabel1;
        private Melrorix.MyControl.MyTextBox tbDeepLink;
        private Melrorix.MyControl.MyButton btnAddWildcard;
        private Melrorix.MyControl.MyLabel lbTextLengthTip;
        private Melrorix.MyControl.MyLabel lbErrorTip;
        private Melrorix.MyControl.MyLabel myLabel4;
        private RENNOTIA.API.Melrorix.AccountService.AccountService accountService1;
        private Melrorix.MyControl.MyLabel myLabel5;
        private Melrorix.MyControl.MyLabel myLabel6;
        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.MyControl.MyButton btAddOk;
    }
}
