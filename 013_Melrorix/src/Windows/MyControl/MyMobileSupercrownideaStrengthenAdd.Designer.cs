namespace Melrorix.Windows.MyControl
{
    partial class MyMobileSupercrownideaStrengthenAdd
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
            this.plShow = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.plWarning = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.lbWarning = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.wbMobileStyle = new System.Windows.Forms.WebBrowser();
            this.plEdit = new System.Windows.Forms.Panel();
            this.tbSubchainUrl4 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbSubchainUrl4 = new System.Windows.Forms.Label();
            this.tbSubchainUrl2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchainUrl3 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchainUrl1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity2Subchain3Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity2Subchain2Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity2Subchain1Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity2Subchain1Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActionUrl2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity1Subchain3Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity1Subchain2Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActivity1Subchain1Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbActionUrl1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbActivity2Subchain2Name = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.lbActivity2ImgUrl = new System.Windows.Forms.Label();
            this.pbActivity2Img = new System.Windows.Forms.PictureBox();
            this.btAddActivity2Img = new Melrorix.MyControl.MyButton();
            this.tbActivity2ImgUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.pbActivity1Img = new System.Windows.Forms.PictureBox();
            this.btAddActivity1Img = new Melrorix.MyControl.MyButton();
            this.tbActivity1ImgUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.lbActivity1ImgUrl = new System.Windows.Forms.Label();
            this.lbActivity2Subchain3Name = new System.Windows.Forms.Label();
            this.lbActivity2Subchain3Url = new System.Windows.Forms.Label();
            this.tbActivity2Subchain3Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.lbActivity1Subchain3Name = new System.Windows.Forms.Label();
            this.lbActivity2Subchain2Url = new System.Windows.Forms.Label();
            this.tbActivity2Subchain2Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.lbActivity2Subchain1Name = new System.Windows.Forms.Label();
            this.lbActivity2Subchain1Url = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lbActivity1Subchain3Url = new System.Windows.Forms.Label();
            this.tbActivity1Subchain3Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.label37 = new System.Windows.Forms.Label();
            this.lbActivity1Subchain2Name = new System.Windows.Forms.Label();
            this.lbActivity1Subchain2Url = new System.Windows.Forms.Label();
            this.tbActivity1Subchain2Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.label29 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lbActivity1Subchain1Name = new System.Windows.Forms.Label();
            this.lbActivity1Subchain1Url = new System.Windows.Forms.Label();
            this.tbActivity1Subchain1Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pbMainImg = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btAddMainImg = new Melrorix.MyControl.MyButton();
            this.tbMainImgUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.label_LineURL = new System.Windows.Forms.Label();
            this.lbMainImgUrl = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbActionName2 = new System.Windows.Forms.Label();
            this.lbActionName1 = new System.Windows.Forms.Label();
            this.lbSubchainName4 = new System.Windows.Forms.Label();
            this.lbSubchainName3 = new System.Windows.Forms.Label();
            this.lbSubchainName2 = new System.Windows.Forms.Label();
            this.lbSubchainName1 = new System.Windows.Forms.Label();
            this.lbActionUrl2 = new System.Windows.Forms.Label();
            this.lbActionUrl1 = new System.Windows.Forms.Label();
            this.tbActionName1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.tbActionName2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lbSubchainUrl3 = new System.Windows.Forms.Label();
            this.lbSubchainUrl2 = new System.Windows.Forms.Label();
            this.lbSubchainUrl1 = new System.Windows.Forms.Label();
            this.tbSubchainName1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label25 = new System.Windows.Forms.Label();
            this.tbSubchainName2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.tbSubchainName3 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label27 = new System.Windows.Forms.Label();
            this.tbSubchainName4 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btPriv = new Melrorix.MyControl.MyButton();
            this.btClear = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.plStep = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.label_jiange = new System.Windows.Forms.Label();
            this.plShow.SuspendLayout();
            this.plWarning.SuspendLayout();
            this.plEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivity2Img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivity1Img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainImg)).BeginInit();
            this.plStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // plShow
            // 
            this.plShow.Controls.Add(this.label17);
            this.plShow.Controls.Add(this.plWarning);
            this.plShow.Controls.Add(this.label15);
            this.plShow.Controls.Add(this.wbMobileStyle);
            this.plShow.Location = new System.Drawing.Point(738, 90);
            this.plShow.Name = "plShow";
            this.plShow.Size = new System.Drawing.Size(325, 637);
            this.plShow.TabIndex = 7;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label17.Location = new System.Drawing.Point(19, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(116, 12);
            this.label17.TabIndex = 38;
            this.label17.Text = "移动皇冠样式预览:";
            // 
            // plWarning
            // 
            this.plWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.plWarning.Controls.Add(this.label16);
            this.plWarning.Controls.Add(this.lbWarning);
            this.plWarning.Location = new System.Drawing.Point(6, 548);
            this.plWarning.Name = "plWarning";
            this.plWarning.Size = new System.Drawing.Size(316, 86);
            this.plWarning.TabIndex = 37;
            this.plWarning.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(11, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 12);
            this.label16.TabIndex = 33;
            this.label16.Text = "错误：";
            // 
            // lbWarning
            // 
            this.lbWarning.ForeColor = System.Drawing.Color.Black;
            this.lbWarning.Location = new System.Drawing.Point(11, 49);
            this.lbWarning.Name = "lbWarning";
            this.lbWarning.Size = new System.Drawing.Size(29, 12);
            this.lbWarning.TabIndex = 25;
            this.lbWarning.Text = "1234";
            this.lbWarning.TextChanged += new System.EventHandler(this.label_Warning_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Gray;
            this.label15.Location = new System.Drawing.Point(17, 445);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(203, 12);
            this.label15.TabIndex = 36;
            this.label15.Text = "注:预览效果可能与线上效果略有不同";
            // 
            // wbMobileStyle
            // 
            this.wbMobileStyle.AllowWebBrowserDrop = false;
            this.wbMobileStyle.IsWebBrowserContextMenuEnabled = false;
            this.wbMobileStyle.Location = new System.Drawing.Point(23, 31);
            this.wbMobileStyle.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbMobileStyle.Name = "wbMobileStyle";
            this.wbMobileStyle.ScrollBarsEnabled = false;
            this.wbMobileStyle.Size = new System.Drawing.Size(280, 400);
            this.wbMobileStyle.TabIndex = 34;
            // 
            // plEdit
            // 
            this.plEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.plEdit.Controls.Add(this.tbSubchainUrl4);
            this.plEdit.Controls.Add(this.lbSubchainUrl4);
            this.plEdit.Controls.Add(this.tbSubchainUrl2);
            this.plEdit.Controls.Add(this.tbSubchainUrl3);
            this.plEdit.Controls.Add(this.tbSubchainUrl1);
            this.plEdit.Controls.Add(this.tbActivity2Subchain3Url);
            this.plEdit.Controls.Add(this.tbActivity2Subchain2Url);
            this.plEdit.Controls.Add(this.tbActivity2Subchain1Url);
            this.plEdit.Controls.Add(this.tbActivity2Subchain1Name);
            this.plEdit.Controls.Add(this.tbActionUrl2);
            this.plEdit.Controls.Add(this.tbActivity1Subchain3Url);
            this.plEdit.Controls.Add(this.tbActivity1Subchain2Url);
            this.plEdit.Controls.Add(this.tbActivity1Subchain1Url);
            this.plEdit.Controls.Add(this.tbActionUrl1);
            this.plEdit.Controls.Add(this.lbActivity2Subchain2Name);
            this.plEdit.Controls.Add(this.label62);
            this.plEdit.Controls.Add(this.lbActivity2ImgUrl);
            this.plEdit.Controls.Add(this.pbActivity2Img);
            this.plEdit.Controls.Add(this.btAddActivity2Img);
            this.plEdit.Controls.Add(this.tbActivity2ImgUrl);
            this.plEdit.Controls.Add(this.label59);
            this.plEdit.Controls.Add(this.label60);
            this.plEdit.Controls.Add(this.pbActivity1Img);
            this.plEdit.Controls.Add(this.btAddActivity1Img);
            this.plEdit.Controls.Add(this.tbActivity1ImgUrl);
            this.plEdit.Controls.Add(this.label56);
            this.plEdit.Controls.Add(this.label57);
            this.plEdit.Controls.Add(this.lbActivity1ImgUrl);
            this.plEdit.Controls.Add(this.lbActivity2Subchain3Name);
            this.plEdit.Controls.Add(this.lbActivity2Subchain3Url);
            this.plEdit.Controls.Add(this.tbActivity2Subchain3Name);
            this.plEdit.Controls.Add(this.label54);
            this.plEdit.Controls.Add(this.label55);
            this.plEdit.Controls.Add(this.lbActivity1Subchain3Name);
            this.plEdit.Controls.Add(this.lbActivity2Subchain2Url);
            this.plEdit.Controls.Add(this.tbActivity2Subchain2Name);
            this.plEdit.Controls.Add(this.label50);
            this.plEdit.Controls.Add(this.label51);
            this.plEdit.Controls.Add(this.lbActivity2Subchain1Name);
            this.plEdit.Controls.Add(this.lbActivity2Subchain1Url);
            this.plEdit.Controls.Add(this.label46);
            this.plEdit.Controls.Add(this.label47);
            this.plEdit.Controls.Add(this.lbActivity1Subchain3Url);
            this.plEdit.Controls.Add(this.tbActivity1Subchain3Name);
            this.plEdit.Controls.Add(this.label37);
            this.plEdit.Controls.Add(this.lbActivity1Subchain2Name);
            this.plEdit.Controls.Add(this.lbActivity1Subchain2Url);
            this.plEdit.Controls.Add(this.tbActivity1Subchain2Name);
            this.plEdit.Controls.Add(this.label29);
            this.plEdit.Controls.Add(this.label34);
            this.plEdit.Controls.Add(this.lbActivity1Subchain1Name);
            this.plEdit.Controls.Add(this.lbActivity1Subchain1Url);
            this.plEdit.Controls.Add(this.tbActivity1Subchain1Name);
            this.plEdit.Controls.Add(this.label20);
            this.plEdit.Controls.Add(this.label21);
            this.plEdit.Controls.Add(this.pbMainImg);
            this.plEdit.Controls.Add(this.label14);
            this.plEdit.Controls.Add(this.btAddMainImg);
            this.plEdit.Controls.Add(this.tbMainImgUrl);
            this.plEdit.Controls.Add(this.label12);
            this.plEdit.Controls.Add(this.label_LineURL);
            this.plEdit.Controls.Add(this.lbMainImgUrl);
            this.plEdit.Controls.Add(this.label23);
            this.plEdit.Controls.Add(this.label18);
            this.plEdit.Controls.Add(this.label13);
            this.plEdit.Controls.Add(this.lbActionName2);
            this.plEdit.Controls.Add(this.lbActionName1);
            this.plEdit.Controls.Add(this.lbSubchainName4);
            this.plEdit.Controls.Add(this.lbSubchainName3);
            this.plEdit.Controls.Add(this.lbSubchainName2);
            this.plEdit.Controls.Add(this.lbSubchainName1);
            this.plEdit.Controls.Add(this.lbActionUrl2);
            this.plEdit.Controls.Add(this.lbActionUrl1);
            this.plEdit.Controls.Add(this.tbActionName1);
            this.plEdit.Controls.Add(this.label6);
            this.plEdit.Controls.Add(this.tbActionName2);
            this.plEdit.Controls.Add(this.label7);
            this.plEdit.Controls.Add(this.label8);
            this.plEdit.Controls.Add(this.label9);
            this.plEdit.Controls.Add(this.label10);
            this.plEdit.Controls.Add(this.label11);
            this.plEdit.Controls.Add(this.lbSubchainUrl3);
            this.plEdit.Controls.Add(this.lbSubchainUrl2);
            this.plEdit.Controls.Add(this.lbSubchainUrl1);
            this.plEdit.Controls.Add(this.tbSubchainName1);
            this.plEdit.Controls.Add(this.label25);
            this.plEdit.Controls.Add(this.tbSubchainName2);
            this.plEdit.Controls.Add(this.label26);
            this.plEdit.Controls.Add(this.tbSubchainName3);
            this.plEdit.Controls.Add(this.label27);
            this.plEdit.Controls.Add(this.tbSubchainName4);
            this.plEdit.Controls.Add(this.label28);
            this.plEdit.Controls.Add(this.label30);
            this.plEdit.Controls.Add(this.label31);
            this.plEdit.Controls.Add(this.label32);
            this.plEdit.Controls.Add(this.label33);
            this.plEdit.Controls.Add(this.label35);
            this.plEdit.Controls.Add(this.label38);
            this.plEdit.Controls.Add(this.label39);
            this.plEdit.Controls.Add(this.label40);
            this.plEdit.Controls.Add(this.label41);
            this.plEdit.Controls.Add(this.label43);
            this.plEdit.Controls.Add(this.label44);
            this.plEdit.Location = new System.Drawing.Point(3, 90);
            this.plEdit.Margin = new System.Windows.Forms.Padding(0);
            this.plEdit.MinimumSize = new System.Drawing.Size(1, 0);
            this.plEdit.Name = "plEdit";
            this.plEdit.Size = new System.Drawing.Size(730, 637);
            this.plEdit.TabIndex = 6;
            // 
            // tbSubchainUrl4
            // 
            this.tbSubchainUrl4.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl4.DefaultValue = null;
            this.tbSubchainUrl4.Format = "";
            this.tbSubchainUrl4.FormatOut = null;
            this.tbSubchainUrl4.Location = new System.Drawing.Point(556, 573);
            this.tbSubchainUrl4.MaxLength = 1024;
            this.tbSubchainUrl4.Name = "tbSubchainUrl4";
            this.tbSubchainUrl4.Size = new System.Drawing.Size(155, 21);
            this.tbSubchainUrl4.TabIndex = 225;
            this.tbSubchainUrl4.Tag = "";
            this.tbSubchainUrl4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl4.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // lbSubchainUrl4
            // 
            this.lbSubchainUrl4.AutoSize = true;
            this.lbSubchainUrl4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl4.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl4.Location = new System.Drawing.Point(670, 559);
            this.lbSubchainUrl4.Name = "lbSubchainUrl4";
            this.lbSubchainUrl4.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl4.TabIndex = 243;
            this.lbSubchainUrl4.Text = "0/1017";
            this.lbSubchainUrl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainUrl2
            // 
            this.tbSubchainUrl2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl2.DefaultValue = null;
            this.tbSubchainUrl2.Format = "";
            this.tbSubchainUrl2.FormatOut = null;
            this.tbSubchainUrl2.Location = new System.Drawing.Point(196, 573);
            this.tbSubchainUrl2.MaxLength = 1024;
            this.tbSubchainUrl2.Name = "tbSubchainUrl2";
            this.tbSubchainUrl2.Size = new System.Drawing.Size(155, 21);
            this.tbSubchainUrl2.TabIndex = 222;
            this.tbSubchainUrl2.Tag = "";
            this.tbSubchainUrl2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl2.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbSubchainUrl3
            // 
            this.tbSubchainUrl3.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl3.DefaultValue = null;
            this.tbSubchainUrl3.Format = "";
            this.tbSubchainUrl3.FormatOut = null;
            this.tbSubchainUrl3.Location = new System.Drawing.Point(556, 514);
            this.tbSubchainUrl3.MaxLength = 1024;
            this.tbSubchainUrl3.Name = "tbSubchainUrl3";
            this.tbSubchainUrl3.Size = new System.Drawing.Size(155, 21);
            this.tbSubchainUrl3.TabIndex = 224;
            this.tbSubchainUrl3.Tag = "";
            this.tbSubchainUrl3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl3.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbSubchainUrl1
            // 
            this.tbSubchainUrl1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl1.DefaultValue = null;
            this.tbSubchainUrl1.Format = "";
            this.tbSubchainUrl1.FormatOut = null;
            this.tbSubchainUrl1.Location = new System.Drawing.Point(196, 514);
            this.tbSubchainUrl1.MaxLength = 1024;
            this.tbSubchainUrl1.Name = "tbSubchainUrl1";
            this.tbSubchainUrl1.Size = new System.Drawing.Size(155, 21);
            this.tbSubchainUrl1.TabIndex = 223;
            this.tbSubchainUrl1.Tag = "";
            this.tbSubchainUrl1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl1.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity2Subchain3Url
            // 
            this.tbActivity2Subchain3Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain3Url.DefaultValue = null;
            this.tbActivity2Subchain3Url.Format = "";
            this.tbActivity2Subchain3Url.FormatOut = null;
            this.tbActivity2Subchain3Url.Location = new System.Drawing.Point(556, 410);
            this.tbActivity2Subchain3Url.MaxLength = 1024;
            this.tbActivity2Subchain3Url.Name = "tbActivity2Subchain3Url";
            this.tbActivity2Subchain3Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity2Subchain3Url.TabIndex = 315;
            this.tbActivity2Subchain3Url.Tag = "";
            this.tbActivity2Subchain3Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity2Subchain3Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity2Subchain2Url
            // 
            this.tbActivity2Subchain2Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain2Url.DefaultValue = null;
            this.tbActivity2Subchain2Url.Format = "";
            this.tbActivity2Subchain2Url.FormatOut = null;
            this.tbActivity2Subchain2Url.Location = new System.Drawing.Point(556, 380);
            this.tbActivity2Subchain2Url.MaxLength = 1024;
            this.tbActivity2Subchain2Url.Name = "tbActivity2Subchain2Url";
            this.tbActivity2Subchain2Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity2Subchain2Url.TabIndex = 309;
            this.tbActivity2Subchain2Url.Tag = "";
            this.tbActivity2Subchain2Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity2Subchain2Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity2Subchain1Url
            // 
            this.tbActivity2Subchain1Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain1Url.DefaultValue = null;
            this.tbActivity2Subchain1Url.Format = "";
            this.tbActivity2Subchain1Url.FormatOut = null;
            this.tbActivity2Subchain1Url.Location = new System.Drawing.Point(556, 350);
            this.tbActivity2Subchain1Url.MaxLength = 1024;
            this.tbActivity2Subchain1Url.Name = "tbActivity2Subchain1Url";
            this.tbActivity2Subchain1Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity2Subchain1Url.TabIndex = 303;
            this.tbActivity2Subchain1Url.Tag = "";
            this.tbActivity2Subchain1Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity2Subchain1Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity2Subchain1Name
            // 
            this.tbActivity2Subchain1Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain1Name.DefaultValue = null;
            this.tbActivity2Subchain1Name.Format = "";
            this.tbActivity2Subchain1Name.FormatOut = null;
            this.tbActivity2Subchain1Name.Location = new System.Drawing.Point(424, 350);
            this.tbActivity2Subchain1Name.MaxLength = 8;
            this.tbActivity2Subchain1Name.Multiline = true;
            this.tbActivity2Subchain1Name.Name = "tbActivity2Subchain1Name";
            this.tbActivity2Subchain1Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity2Subchain1Name.TabIndex = 306;
            this.tbActivity2Subchain1Name.Tag = "";
            this.tbActivity2Subchain1Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tbActionUrl2
            // 
            this.tbActionUrl2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActionUrl2.DefaultValue = null;
            this.tbActionUrl2.Format = "";
            this.tbActionUrl2.FormatOut = null;
            this.tbActionUrl2.Location = new System.Drawing.Point(556, 320);
            this.tbActionUrl2.MaxLength = 1024;
            this.tbActionUrl2.Name = "tbActionUrl2";
            this.tbActionUrl2.Size = new System.Drawing.Size(110, 21);
            this.tbActionUrl2.TabIndex = 249;
            this.tbActionUrl2.Tag = "";
            this.tbActionUrl2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActionUrl2.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity1Subchain3Url
            // 
            this.tbActivity1Subchain3Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain3Url.DefaultValue = null;
            this.tbActivity1Subchain3Url.Format = "";
            this.tbActivity1Subchain3Url.FormatOut = null;
            this.tbActivity1Subchain3Url.Location = new System.Drawing.Point(196, 410);
            this.tbActivity1Subchain3Url.MaxLength = 1024;
            this.tbActivity1Subchain3Url.Name = "tbActivity1Subchain3Url";
            this.tbActivity1Subchain3Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity1Subchain3Url.TabIndex = 299;
            this.tbActivity1Subchain3Url.Tag = "";
            this.tbActivity1Subchain3Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity1Subchain3Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity1Subchain2Url
            // 
            this.tbActivity1Subchain2Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain2Url.DefaultValue = null;
            this.tbActivity1Subchain2Url.Format = "";
            this.tbActivity1Subchain2Url.FormatOut = null;
            this.tbActivity1Subchain2Url.Location = new System.Drawing.Point(196, 380);
            this.tbActivity1Subchain2Url.MaxLength = 1024;
            this.tbActivity1Subchain2Url.Name = "tbActivity1Subchain2Url";
            this.tbActivity1Subchain2Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity1Subchain2Url.TabIndex = 293;
            this.tbActivity1Subchain2Url.Tag = "";
            this.tbActivity1Subchain2Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity1Subchain2Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActivity1Subchain1Url
            // 
            this.tbActivity1Subchain1Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain1Url.DefaultValue = null;
            this.tbActivity1Subchain1Url.Format = "";
            this.tbActivity1Subchain1Url.FormatOut = null;
            this.tbActivity1Subchain1Url.Location = new System.Drawing.Point(196, 350);
            this.tbActivity1Subchain1Url.MaxLength = 1024;
            this.tbActivity1Subchain1Url.Name = "tbActivity1Subchain1Url";
            this.tbActivity1Subchain1Url.Size = new System.Drawing.Size(110, 21);
            this.tbActivity1Subchain1Url.TabIndex = 287;
            this.tbActivity1Subchain1Url.Tag = "";
            this.tbActivity1Subchain1Url.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity1Subchain1Url.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // tbActionUrl1
            // 
            this.tbActionUrl1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActionUrl1.DefaultValue = null;
            this.tbActionUrl1.Format = "";
            this.tbActionUrl1.FormatOut = null;
            this.tbActionUrl1.Location = new System.Drawing.Point(196, 320);
            this.tbActionUrl1.MaxLength = 1024;
            this.tbActionUrl1.Name = "tbActionUrl1";
            this.tbActionUrl1.Size = new System.Drawing.Size(110, 21);
            this.tbActionUrl1.TabIndex = 250;
            this.tbActionUrl1.Tag = "";
            this.tbActionUrl1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActionUrl1.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // lbActivity2Subchain2Name
            // 
            this.lbActivity2Subchain2Name.AutoSize = true;
            this.lbActivity2Subchain2Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain2Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain2Name.Location = new System.Drawing.Point(497, 385);
            this.lbActivity2Subchain2Name.Name = "lbActivity2Subchain2Name";
            this.lbActivity2Subchain2Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity2Subchain2Name.TabIndex = 334;
            this.lbActivity2Subchain2Name.Text = "0/8";
            this.lbActivity2Subchain2Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label62.Location = new System.Drawing.Point(165, 414);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(35, 12);
            this.label62.TabIndex = 333;
            this.label62.Text = "URL：";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2ImgUrl
            // 
            this.lbActivity2ImgUrl.AutoSize = true;
            this.lbActivity2ImgUrl.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2ImgUrl.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2ImgUrl.Location = new System.Drawing.Point(670, 294);
            this.lbActivity2ImgUrl.Name = "lbActivity2ImgUrl";
            this.lbActivity2ImgUrl.Size = new System.Drawing.Size(41, 12);
            this.lbActivity2ImgUrl.TabIndex = 332;
            this.lbActivity2ImgUrl.Text = "0/1017";
            this.lbActivity2ImgUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbActivity2Img
            // 
            this.pbActivity2Img.Location = new System.Drawing.Point(560, 204);
            this.pbActivity2Img.Name = "pbActivity2Img";
            this.pbActivity2Img.Size = new System.Drawing.Size(120, 75);
            this.pbActivity2Img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbActivity2Img.TabIndex = 331;
            this.pbActivity2Img.TabStop = false;
            // 
            // btAddActivity2Img
            // 
            this.btAddActivity2Img.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btAddActivity2Img.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btAddActivity2Img.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddActivity2Img.Location = new System.Drawing.Point(447, 210);
            this.btAddActivity2Img.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btAddActivity2Img.Name = "btAddActivity2Img";
            this.btAddActivity2Img.Size = new System.Drawing.Size(75, 22);
            this.btAddActivity2Img.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddActivity2Img.TabIndex = 330;
            this.btAddActivity2Img.Text = "上传图片";
            this.btAddActivity2Img.UseVisualStyleBackColor = true;
            this.btAddActivity2Img.Click += new System.EventHandler(this.btAddImg_Click);
            // 
            // tbActivity2ImgUrl
            // 
            this.tbActivity2ImgUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2ImgUrl.DefaultValue = null;
            this.tbActivity2ImgUrl.Format = "";
            this.tbActivity2ImgUrl.FormatOut = null;
            this.tbActivity2ImgUrl.Location = new System.Drawing.Point(454, 290);
            this.tbActivity2ImgUrl.MaxLength = 1024;
            this.tbActivity2ImgUrl.Name = "tbActivity2ImgUrl";
            this.tbActivity2ImgUrl.Size = new System.Drawing.Size(215, 21);
            this.tbActivity2ImgUrl.TabIndex = 329;
            this.tbActivity2ImgUrl.Tag = "1024";
            this.tbActivity2ImgUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity2ImgUrl.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label59.Location = new System.Drawing.Point(375, 215);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(41, 12);
            this.label59.TabIndex = 327;
            this.label59.Text = "图片：";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label60.Location = new System.Drawing.Point(375, 294);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(83, 12);
            this.label60.TabIndex = 328;
            this.label60.Text = "图片访问URL：";
            // 
            // pbActivity1Img
            // 
            this.pbActivity1Img.Location = new System.Drawing.Point(200, 209);
            this.pbActivity1Img.Name = "pbActivity1Img";
            this.pbActivity1Img.Size = new System.Drawing.Size(120, 75);
            this.pbActivity1Img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbActivity1Img.TabIndex = 326;
            this.pbActivity1Img.TabStop = false;
            // 
            // btAddActivity1Img
            // 
            this.btAddActivity1Img.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btAddActivity1Img.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btAddActivity1Img.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddActivity1Img.Location = new System.Drawing.Point(87, 210);
            this.btAddActivity1Img.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btAddActivity1Img.Name = "btAddActivity1Img";
            this.btAddActivity1Img.Size = new System.Drawing.Size(75, 22);
            this.btAddActivity1Img.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddActivity1Img.TabIndex = 325;
            this.btAddActivity1Img.Text = "上传图片";
            this.btAddActivity1Img.UseVisualStyleBackColor = true;
            this.btAddActivity1Img.Click += new System.EventHandler(this.btAddImg_Click);
            // 
            // tbActivity1ImgUrl
            // 
            this.tbActivity1ImgUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1ImgUrl.DefaultValue = null;
            this.tbActivity1ImgUrl.Format = "";
            this.tbActivity1ImgUrl.FormatOut = null;
            this.tbActivity1ImgUrl.Location = new System.Drawing.Point(93, 290);
            this.tbActivity1ImgUrl.MaxLength = 1024;
            this.tbActivity1ImgUrl.Name = "tbActivity1ImgUrl";
            this.tbActivity1ImgUrl.Size = new System.Drawing.Size(215, 21);
            this.tbActivity1ImgUrl.TabIndex = 324;
            this.tbActivity1ImgUrl.Tag = "1024";
            this.tbActivity1ImgUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbActivity1ImgUrl.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label56.Location = new System.Drawing.Point(15, 215);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 321;
            this.label56.Text = "图片：";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label57.Location = new System.Drawing.Point(15, 294);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(83, 12);
            this.label57.TabIndex = 322;
            this.label57.Text = "图片访问URL：";
            // 
            // lbActivity1ImgUrl
            // 
            this.lbActivity1ImgUrl.AutoSize = true;
            this.lbActivity1ImgUrl.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1ImgUrl.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1ImgUrl.Location = new System.Drawing.Point(310, 293);
            this.lbActivity1ImgUrl.Name = "lbActivity1ImgUrl";
            this.lbActivity1ImgUrl.Size = new System.Drawing.Size(41, 12);
            this.lbActivity1ImgUrl.TabIndex = 323;
            this.lbActivity1ImgUrl.Text = "0/1017";
            this.lbActivity1ImgUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2Subchain3Name
            // 
            this.lbActivity2Subchain3Name.AutoSize = true;
            this.lbActivity2Subchain3Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain3Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain3Name.Location = new System.Drawing.Point(497, 415);
            this.lbActivity2Subchain3Name.Name = "lbActivity2Subchain3Name";
            this.lbActivity2Subchain3Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity2Subchain3Name.TabIndex = 320;
            this.lbActivity2Subchain3Name.Text = "0/8";
            this.lbActivity2Subchain3Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2Subchain3Url
            // 
            this.lbActivity2Subchain3Url.AutoSize = true;
            this.lbActivity2Subchain3Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain3Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain3Url.Location = new System.Drawing.Point(670, 414);
            this.lbActivity2Subchain3Url.Name = "lbActivity2Subchain3Url";
            this.lbActivity2Subchain3Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity2Subchain3Url.TabIndex = 319;
            this.lbActivity2Subchain3Url.Text = "0/1017";
            this.lbActivity2Subchain3Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActivity2Subchain3Name
            // 
            this.tbActivity2Subchain3Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain3Name.DefaultValue = null;
            this.tbActivity2Subchain3Name.Format = "";
            this.tbActivity2Subchain3Name.FormatOut = null;
            this.tbActivity2Subchain3Name.Location = new System.Drawing.Point(424, 410);
            this.tbActivity2Subchain3Name.MaxLength = 8;
            this.tbActivity2Subchain3Name.Multiline = true;
            this.tbActivity2Subchain3Name.Name = "tbActivity2Subchain3Name";
            this.tbActivity2Subchain3Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity2Subchain3Name.TabIndex = 318;
            this.tbActivity2Subchain3Name.Tag = "";
            this.tbActivity2Subchain3Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label54.Location = new System.Drawing.Point(525, 414);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(35, 12);
            this.label54.TabIndex = 317;
            this.label54.Text = "URL：";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.Location = new System.Drawing.Point(375, 414);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(53, 12);
            this.label55.TabIndex = 316;
            this.label55.Text = "子链三：";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain3Name
            // 
            this.lbActivity1Subchain3Name.AutoSize = true;
            this.lbActivity1Subchain3Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain3Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain3Name.Location = new System.Drawing.Point(137, 415);
            this.lbActivity1Subchain3Name.Name = "lbActivity1Subchain3Name";
            this.lbActivity1Subchain3Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity1Subchain3Name.TabIndex = 314;
            this.lbActivity1Subchain3Name.Text = "0/8";
            this.lbActivity1Subchain3Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2Subchain2Url
            // 
            this.lbActivity2Subchain2Url.AutoSize = true;
            this.lbActivity2Subchain2Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain2Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain2Url.Location = new System.Drawing.Point(670, 385);
            this.lbActivity2Subchain2Url.Name = "lbActivity2Subchain2Url";
            this.lbActivity2Subchain2Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity2Subchain2Url.TabIndex = 313;
            this.lbActivity2Subchain2Url.Text = "0/1017";
            this.lbActivity2Subchain2Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActivity2Subchain2Name
            // 
            this.tbActivity2Subchain2Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity2Subchain2Name.DefaultValue = null;
            this.tbActivity2Subchain2Name.Format = "";
            this.tbActivity2Subchain2Name.FormatOut = null;
            this.tbActivity2Subchain2Name.Location = new System.Drawing.Point(424, 380);
            this.tbActivity2Subchain2Name.MaxLength = 8;
            this.tbActivity2Subchain2Name.Multiline = true;
            this.tbActivity2Subchain2Name.Name = "tbActivity2Subchain2Name";
            this.tbActivity2Subchain2Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity2Subchain2Name.TabIndex = 312;
            this.tbActivity2Subchain2Name.Tag = "";
            this.tbActivity2Subchain2Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label50.Location = new System.Drawing.Point(525, 384);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(35, 12);
            this.label50.TabIndex = 311;
            this.label50.Text = "URL：";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label51.Location = new System.Drawing.Point(375, 384);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(53, 12);
            this.label51.TabIndex = 310;
            this.label51.Text = "子链二：";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2Subchain1Name
            // 
            this.lbActivity2Subchain1Name.AutoSize = true;
            this.lbActivity2Subchain1Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain1Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain1Name.Location = new System.Drawing.Point(497, 355);
            this.lbActivity2Subchain1Name.Name = "lbActivity2Subchain1Name";
            this.lbActivity2Subchain1Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity2Subchain1Name.TabIndex = 308;
            this.lbActivity2Subchain1Name.Text = "0/8";
            this.lbActivity2Subchain1Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity2Subchain1Url
            // 
            this.lbActivity2Subchain1Url.AutoSize = true;
            this.lbActivity2Subchain1Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity2Subchain1Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity2Subchain1Url.Location = new System.Drawing.Point(670, 355);
            this.lbActivity2Subchain1Url.Name = "lbActivity2Subchain1Url";
            this.lbActivity2Subchain1Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity2Subchain1Url.TabIndex = 307;
            this.lbActivity2Subchain1Url.Text = "0/1017";
            this.lbActivity2Subchain1Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label46.Location = new System.Drawing.Point(525, 354);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(35, 12);
            this.label46.TabIndex = 305;
            this.label46.Text = "URL：";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.Location = new System.Drawing.Point(375, 354);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(53, 12);
            this.label47.TabIndex = 304;
            this.label47.Text = "子链一：";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain3Url
            // 
            this.lbActivity1Subchain3Url.AutoSize = true;
            this.lbActivity1Subchain3Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain3Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain3Url.Location = new System.Drawing.Point(310, 415);
            this.lbActivity1Subchain3Url.Name = "lbActivity1Subchain3Url";
            this.lbActivity1Subchain3Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity1Subchain3Url.TabIndex = 302;
            this.lbActivity1Subchain3Url.Text = "0/1017";
            this.lbActivity1Subchain3Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActivity1Subchain3Name
            // 
            this.tbActivity1Subchain3Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain3Name.DefaultValue = null;
            this.tbActivity1Subchain3Name.Format = "";
            this.tbActivity1Subchain3Name.FormatOut = null;
            this.tbActivity1Subchain3Name.Location = new System.Drawing.Point(64, 410);
            this.tbActivity1Subchain3Name.MaxLength = 8;
            this.tbActivity1Subchain3Name.Multiline = true;
            this.tbActivity1Subchain3Name.Name = "tbActivity1Subchain3Name";
            this.tbActivity1Subchain3Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity1Subchain3Name.TabIndex = 301;
            this.tbActivity1Subchain3Name.Tag = "";
            this.tbActivity1Subchain3Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label37.Location = new System.Drawing.Point(15, 414);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(53, 12);
            this.label37.TabIndex = 300;
            this.label37.Text = "子链三：";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain2Name
            // 
            this.lbActivity1Subchain2Name.AutoSize = true;
            this.lbActivity1Subchain2Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain2Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain2Name.Location = new System.Drawing.Point(137, 385);
            this.lbActivity1Subchain2Name.Name = "lbActivity1Subchain2Name";
            this.lbActivity1Subchain2Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity1Subchain2Name.TabIndex = 298;
            this.lbActivity1Subchain2Name.Text = "0/8";
            this.lbActivity1Subchain2Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain2Url
            // 
            this.lbActivity1Subchain2Url.AutoSize = true;
            this.lbActivity1Subchain2Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain2Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain2Url.Location = new System.Drawing.Point(310, 385);
            this.lbActivity1Subchain2Url.Name = "lbActivity1Subchain2Url";
            this.lbActivity1Subchain2Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity1Subchain2Url.TabIndex = 297;
            this.lbActivity1Subchain2Url.Text = "0/1017";
            this.lbActivity1Subchain2Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActivity1Subchain2Name
            // 
            this.tbActivity1Subchain2Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain2Name.DefaultValue = null;
            this.tbActivity1Subchain2Name.Format = "";
            this.tbActivity1Subchain2Name.FormatOut = null;
            this.tbActivity1Subchain2Name.Location = new System.Drawing.Point(64, 380);
            this.tbActivity1Subchain2Name.MaxLength = 8;
            this.tbActivity1Subchain2Name.Multiline = true;
            this.tbActivity1Subchain2Name.Name = "tbActivity1Subchain2Name";
            this.tbActivity1Subchain2Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity1Subchain2Name.TabIndex = 296;
            this.tbActivity1Subchain2Name.Tag = "";
            this.tbActivity1Subchain2Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label29.Location = new System.Drawing.Point(165, 384);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(35, 12);
            this.label29.TabIndex = 295;
            this.label29.Text = "URL：";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.Location = new System.Drawing.Point(15, 384);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 294;
            this.label34.Text = "子链二：";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain1Name
            // 
            this.lbActivity1Subchain1Name.AutoSize = true;
            this.lbActivity1Subchain1Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain1Name.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain1Name.Location = new System.Drawing.Point(137, 355);
            this.lbActivity1Subchain1Name.Name = "lbActivity1Subchain1Name";
            this.lbActivity1Subchain1Name.Size = new System.Drawing.Size(23, 12);
            this.lbActivity1Subchain1Name.TabIndex = 292;
            this.lbActivity1Subchain1Name.Text = "0/8";
            this.lbActivity1Subchain1Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActivity1Subchain1Url
            // 
            this.lbActivity1Subchain1Url.AutoSize = true;
            this.lbActivity1Subchain1Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActivity1Subchain1Url.ForeColor = System.Drawing.Color.Gray;
            this.lbActivity1Subchain1Url.Location = new System.Drawing.Point(310, 355);
            this.lbActivity1Subchain1Url.Name = "lbActivity1Subchain1Url";
            this.lbActivity1Subchain1Url.Size = new System.Drawing.Size(41, 12);
            this.lbActivity1Subchain1Url.TabIndex = 291;
            this.lbActivity1Subchain1Url.Text = "0/1017";
            this.lbActivity1Subchain1Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActivity1Subchain1Name
            // 
            this.tbActivity1Subchain1Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActivity1Subchain1Name.DefaultValue = null;
            this.tbActivity1Subchain1Name.Format = "";
            this.tbActivity1Subchain1Name.FormatOut = null;
            this.tbActivity1Subchain1Name.Location = new System.Drawing.Point(64, 350);
            this.tbActivity1Subchain1Name.MaxLength = 8;
            this.tbActivity1Subchain1Name.Multiline = true;
            this.tbActivity1Subchain1Name.Name = "tbActivity1Subchain1Name";
            this.tbActivity1Subchain1Name.Size = new System.Drawing.Size(70, 21);
            this.tbActivity1Subchain1Name.TabIndex = 290;
            this.tbActivity1Subchain1Name.Tag = "";
            this.tbActivity1Subchain1Name.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.Location = new System.Drawing.Point(165, 354);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 12);
            this.label20.TabIndex = 289;
            this.label20.Text = "URL：";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(15, 354);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 288;
            this.label21.Text = "子链一：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbMainImg
            // 
            this.pbMainImg.Location = new System.Drawing.Point(285, 40);
            this.pbMainImg.Name = "pbMainImg";
            this.pbMainImg.Size = new System.Drawing.Size(120, 75);
            this.pbMainImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMainImg.TabIndex = 286;
            this.pbMainImg.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label14.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(77, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 12);
            this.label14.TabIndex = 284;
            this.label14.Text = "（*必填）";
            // 
            // btAddMainImg
            // 
            this.btAddMainImg.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btAddMainImg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btAddMainImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddMainImg.Location = new System.Drawing.Point(87, 34);
            this.btAddMainImg.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btAddMainImg.Name = "btAddMainImg";
            this.btAddMainImg.Size = new System.Drawing.Size(75, 22);
            this.btAddMainImg.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddMainImg.TabIndex = 283;
            this.btAddMainImg.Text = "上传图片";
            this.btAddMainImg.UseVisualStyleBackColor = true;
            this.btAddMainImg.Click += new System.EventHandler(this.btAddImg_Click);
            // 
            // tbMainImgUrl
            // 
            this.tbMainImgUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbMainImgUrl.DefaultValue = null;
            this.tbMainImgUrl.Format = "";
            this.tbMainImgUrl.FormatOut = null;
            this.tbMainImgUrl.Location = new System.Drawing.Point(102, 126);
            this.tbMainImgUrl.MaxLength = 1024;
            this.tbMainImgUrl.Name = "tbMainImgUrl";
            this.tbMainImgUrl.Size = new System.Drawing.Size(301, 21);
            this.tbMainImgUrl.TabIndex = 281;
            this.tbMainImgUrl.Tag = "1024";
            this.tbMainImgUrl.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbMainImgUrl.Leave += new System.EventHandler(this.tbUrl_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(15, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 278;
            this.label12.Text = "添加图片：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_LineURL
            // 
            this.label_LineURL.AutoSize = true;
            this.label_LineURL.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_LineURL.Location = new System.Drawing.Point(15, 130);
            this.label_LineURL.Name = "label_LineURL";
            this.label_LineURL.Size = new System.Drawing.Size(83, 12);
            this.label_LineURL.TabIndex = 279;
            this.label_LineURL.Text = "图片访问URL：";
            // 
            // lbMainImgUrl
            // 
            this.lbMainImgUrl.AutoSize = true;
            this.lbMainImgUrl.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMainImgUrl.ForeColor = System.Drawing.Color.Gray;
            this.lbMainImgUrl.Location = new System.Drawing.Point(421, 133);
            this.lbMainImgUrl.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbMainImgUrl.Name = "lbMainImgUrl";
            this.lbMainImgUrl.Size = new System.Drawing.Size(59, 12);
            this.lbMainImgUrl.TabIndex = 280;
            this.lbMainImgUrl.Text = "0/1017";
            this.lbMainImgUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label23.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(2, 2);
            this.label23.Margin = new System.Windows.Forms.Padding(0);
            this.label23.Name = "label23";
            this.label23.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label23.Size = new System.Drawing.Size(728, 25);
            this.label23.TabIndex = 277;
            this.label23.Text = "主图";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label18.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.Color.Gray;
            this.label18.Location = new System.Drawing.Point(211, 166);
            this.label18.MinimumSize = new System.Drawing.Size(59, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(245, 12);
            this.label18.TabIndex = 276;
            this.label18.Text = "活动信息描述，最少12个字节，最多32个字节";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(100, 166);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 12);
            this.label13.TabIndex = 274;
            this.label13.Text = "（*必填）";
            // 
            // lbActionName2
            // 
            this.lbActionName2.AutoSize = true;
            this.lbActionName2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActionName2.ForeColor = System.Drawing.Color.Gray;
            this.lbActionName2.Location = new System.Drawing.Point(497, 325);
            this.lbActionName2.Name = "lbActionName2";
            this.lbActionName2.Size = new System.Drawing.Size(29, 12);
            this.lbActionName2.TabIndex = 270;
            this.lbActionName2.Text = "0/30";
            this.lbActionName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActionName1
            // 
            this.lbActionName1.AutoSize = true;
            this.lbActionName1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActionName1.ForeColor = System.Drawing.Color.Gray;
            this.lbActionName1.Location = new System.Drawing.Point(137, 325);
            this.lbActionName1.Margin = new System.Windows.Forms.Padding(0);
            this.lbActionName1.Name = "lbActionName1";
            this.lbActionName1.Size = new System.Drawing.Size(29, 12);
            this.lbActionName1.TabIndex = 269;
            this.lbActionName1.Text = "0/30";
            this.lbActionName1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName4
            // 
            this.lbSubchainName4.AutoSize = true;
            this.lbSubchainName4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName4.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName4.Location = new System.Drawing.Point(468, 559);
            this.lbSubchainName4.Name = "lbSubchainName4";
            this.lbSubchainName4.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName4.TabIndex = 268;
            this.lbSubchainName4.Text = "0/8";
            this.lbSubchainName4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName3
            // 
            this.lbSubchainName3.AutoSize = true;
            this.lbSubchainName3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName3.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName3.Location = new System.Drawing.Point(469, 499);
            this.lbSubchainName3.Name = "lbSubchainName3";
            this.lbSubchainName3.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName3.TabIndex = 267;
            this.lbSubchainName3.Text = "0/8";
            this.lbSubchainName3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName2
            // 
            this.lbSubchainName2.AutoSize = true;
            this.lbSubchainName2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName2.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName2.Location = new System.Drawing.Point(108, 559);
            this.lbSubchainName2.Name = "lbSubchainName2";
            this.lbSubchainName2.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName2.TabIndex = 266;
            this.lbSubchainName2.Text = "0/8";
            this.lbSubchainName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName1
            // 
            this.lbSubchainName1.AutoSize = true;
            this.lbSubchainName1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName1.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName1.Location = new System.Drawing.Point(109, 499);
            this.lbSubchainName1.Name = "lbSubchainName1";
            this.lbSubchainName1.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName1.TabIndex = 265;
            this.lbSubchainName1.Text = "0/8";
            this.lbSubchainName1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActionUrl2
            // 
            this.lbActionUrl2.AutoSize = true;
            this.lbActionUrl2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActionUrl2.ForeColor = System.Drawing.Color.Gray;
            this.lbActionUrl2.Location = new System.Drawing.Point(670, 325);
            this.lbActionUrl2.Name = "lbActionUrl2";
            this.lbActionUrl2.Size = new System.Drawing.Size(41, 12);
            this.lbActionUrl2.TabIndex = 260;
            this.lbActionUrl2.Text = "0/1017";
            this.lbActionUrl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActionUrl1
            // 
            this.lbActionUrl1.AutoSize = true;
            this.lbActionUrl1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbActionUrl1.ForeColor = System.Drawing.Color.Gray;
            this.lbActionUrl1.Location = new System.Drawing.Point(310, 325);
            this.lbActionUrl1.Name = "lbActionUrl1";
            this.lbActionUrl1.Size = new System.Drawing.Size(41, 12);
            this.lbActionUrl1.TabIndex = 259;
            this.lbActionUrl1.Text = "0/1017";
            this.lbActionUrl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActionName1
            // 
            this.tbActionName1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActionName1.DefaultValue = null;
            this.tbActionName1.Format = "";
            this.tbActionName1.FormatOut = null;
            this.tbActionName1.Location = new System.Drawing.Point(52, 320);
            this.tbActionName1.MaxLength = 30;
            this.tbActionName1.Multiline = true;
            this.tbActionName1.Name = "tbActionName1";
            this.tbActionName1.Size = new System.Drawing.Size(82, 21);
            this.tbActionName1.TabIndex = 258;
            this.tbActionName1.Tag = "";
            this.tbActionName1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(165, 324);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 255;
            this.label6.Text = "URL：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbActionName2
            // 
            this.tbActionName2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbActionName2.DefaultValue = null;
            this.tbActionName2.Format = "";
            this.tbActionName2.FormatOut = null;
            this.tbActionName2.Location = new System.Drawing.Point(412, 320);
            this.tbActionName2.MaxLength = 30;
            this.tbActionName2.Multiline = true;
            this.tbActionName2.Name = "tbActionName2";
            this.tbActionName2.Size = new System.Drawing.Size(82, 21);
            this.tbActionName2.TabIndex = 257;
            this.tbActionName2.Tag = "";
            this.tbActionName2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(525, 324);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 256;
            this.label7.Text = "URL：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(15, 324);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 253;
            this.label8.Text = "描述：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(375, 324);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 254;
            this.label9.Text = "描述：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(2, 196);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 12);
            this.label10.TabIndex = 251;
            this.label10.Text = "·活动一：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(362, 196);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 12);
            this.label11.TabIndex = 252;
            this.label11.Text = "·活动二：";
            // 
            // lbSubchainUrl3
            // 
            this.lbSubchainUrl3.AutoSize = true;
            this.lbSubchainUrl3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl3.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl3.Location = new System.Drawing.Point(670, 499);
            this.lbSubchainUrl3.Name = "lbSubchainUrl3";
            this.lbSubchainUrl3.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl3.TabIndex = 244;
            this.lbSubchainUrl3.Text = "0/1017";
            this.lbSubchainUrl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainUrl2
            // 
            this.lbSubchainUrl2.AutoSize = true;
            this.lbSubchainUrl2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl2.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl2.Location = new System.Drawing.Point(310, 559);
            this.lbSubchainUrl2.Name = "lbSubchainUrl2";
            this.lbSubchainUrl2.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl2.TabIndex = 246;
            this.lbSubchainUrl2.Text = "0/1017";
            this.lbSubchainUrl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainUrl1
            // 
            this.lbSubchainUrl1.AutoSize = true;
            this.lbSubchainUrl1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl1.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl1.Location = new System.Drawing.Point(310, 499);
            this.lbSubchainUrl1.Name = "lbSubchainUrl1";
            this.lbSubchainUrl1.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl1.TabIndex = 245;
            this.lbSubchainUrl1.Text = "0/1017";
            this.lbSubchainUrl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName1
            // 
            this.tbSubchainName1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName1.DefaultValue = null;
            this.tbSubchainName1.Format = "";
            this.tbSubchainName1.FormatOut = null;
            this.tbSubchainName1.Location = new System.Drawing.Point(64, 514);
            this.tbSubchainName1.MaxLength = 8;
            this.tbSubchainName1.Multiline = true;
            this.tbSubchainName1.Name = "tbSubchainName1";
            this.tbSubchainName1.Size = new System.Drawing.Size(70, 21);
            this.tbSubchainName1.TabIndex = 239;
            this.tbSubchainName1.Tag = "";
            this.tbSubchainName1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.Location = new System.Drawing.Point(165, 518);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 234;
            this.label25.Text = "URL：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName2
            // 
            this.tbSubchainName2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName2.DefaultValue = null;
            this.tbSubchainName2.Format = "";
            this.tbSubchainName2.FormatOut = null;
            this.tbSubchainName2.Location = new System.Drawing.Point(64, 573);
            this.tbSubchainName2.MaxLength = 8;
            this.tbSubchainName2.Multiline = true;
            this.tbSubchainName2.Name = "tbSubchainName2";
            this.tbSubchainName2.Size = new System.Drawing.Size(70, 21);
            this.tbSubchainName2.TabIndex = 240;
            this.tbSubchainName2.Tag = "";
            this.tbSubchainName2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new System.Drawing.Point(165, 578);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(35, 12);
            this.label26.TabIndex = 236;
            this.label26.Text = "URL：";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName3
            // 
            this.tbSubchainName3.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName3.DefaultValue = null;
            this.tbSubchainName3.Format = "";
            this.tbSubchainName3.FormatOut = null;
            this.tbSubchainName3.Location = new System.Drawing.Point(424, 514);
            this.tbSubchainName3.MaxLength = 8;
            this.tbSubchainName3.Multiline = true;
            this.tbSubchainName3.Name = "tbSubchainName3";
            this.tbSubchainName3.Size = new System.Drawing.Size(70, 21);
            this.tbSubchainName3.TabIndex = 242;
            this.tbSubchainName3.Tag = "";
            this.tbSubchainName3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(525, 518);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(35, 12);
            this.label27.TabIndex = 235;
            this.label27.Text = "URL：";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName4
            // 
            this.tbSubchainName4.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName4.DefaultValue = null;
            this.tbSubchainName4.Format = "";
            this.tbSubchainName4.FormatOut = null;
            this.tbSubchainName4.Location = new System.Drawing.Point(424, 573);
            this.tbSubchainName4.MaxLength = 8;
            this.tbSubchainName4.Multiline = true;
            this.tbSubchainName4.Name = "tbSubchainName4";
            this.tbSubchainName4.Size = new System.Drawing.Size(70, 21);
            this.tbSubchainName4.TabIndex = 241;
            this.tbSubchainName4.Tag = "";
            this.tbSubchainName4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(525, 578);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(35, 12);
            this.label28.TabIndex = 237;
            this.label28.Text = "URL：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label30.Location = new System.Drawing.Point(15, 518);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 12);
            this.label30.TabIndex = 238;
            this.label30.Text = "名称：";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(15, 578);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 12);
            this.label31.TabIndex = 233;
            this.label31.Text = "名称：";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(375, 518);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(41, 12);
            this.label32.TabIndex = 231;
            this.label32.Text = "名称：";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.Location = new System.Drawing.Point(375, 578);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 12);
            this.label33.TabIndex = 232;
            this.label33.Text = "名称：";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label35.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.Location = new System.Drawing.Point(101, 454);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(64, 12);
            this.label35.TabIndex = 227;
            this.label35.Text = "（*必填）";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label38.Location = new System.Drawing.Point(13, 488);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(57, 12);
            this.label38.TabIndex = 226;
            this.label38.Text = "子链一：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label39.Location = new System.Drawing.Point(12, 548);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(57, 12);
            this.label39.TabIndex = 229;
            this.label39.Text = "子链二：";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label40.Location = new System.Drawing.Point(373, 488);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(57, 12);
            this.label40.TabIndex = 230;
            this.label40.Text = "子链三：";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label41.Location = new System.Drawing.Point(372, 548);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(57, 12);
            this.label41.TabIndex = 228;
            this.label41.Text = "子链四：";
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label43.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label43.Location = new System.Drawing.Point(2, 159);
            this.label43.Margin = new System.Windows.Forms.Padding(0);
            this.label43.Name = "label43";
            this.label43.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label43.Size = new System.Drawing.Size(728, 25);
            this.label43.TabIndex = 220;
            this.label43.Text = "活动信息";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.label44.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label44.Location = new System.Drawing.Point(2, 448);
            this.label44.Name = "label44";
            this.label44.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label44.Size = new System.Drawing.Size(728, 25);
            this.label44.TabIndex = 221;
            this.label44.Text = "文字子链";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(400, 741);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 13;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btPriv
            // 
            this.btPriv.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btPriv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPriv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPriv.Location = new System.Drawing.Point(275, 741);
            this.btPriv.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPriv.Name = "btPriv";
            this.btPriv.Size = new System.Drawing.Size(75, 23);
            this.btPriv.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPriv.TabIndex = 15;
            this.btPriv.Text = "上一步";
            this.btPriv.UseVisualStyleBackColor = true;
            this.btPriv.Click += new System.EventHandler(this.btPriv_Click);
            // 
            // btClear
            // 
            this.btClear.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClear.Location = new System.Drawing.Point(650, 741);
            this.btClear.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClear.TabIndex = 14;
            this.btClear.Text = "全部清空";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(525, 741);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 16;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(3, 37);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(866, 46);
            this.plStep.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::Melrorix.Windows.Properties.Resources.first_page;
            this.label1.Location = new System.Drawing.Point(140, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写超级皇冠";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label_first.Location = new System.Drawing.Point(0, 12);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label_jiange.Location = new System.Drawing.Point(370, 289);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(1, 230);
            this.label_jiange.TabIndex = 26;
            // 
            // MyMobileSupercrownideaStrengthenAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1068, 780);
            this.CloseButton = true;
            this.Controls.Add(this.label_jiange);
            this.Controls.Add(this.plStep);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btPriv);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.plShow);
            this.Controls.Add(this.plEdit);
            this.HeaderText = "添加移动超级皇冠创意";
            this.Name = "MyMobileSupercrownideaStrengthenAdd";
            this.Text = "添加移动超级皇冠创意";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyMobileSupercrownideaStrengthenAdd_FormClosed);
            this.Load += new System.EventHandler(this.MyMobileSupercrownideaStrengthenAdd_Load);
            this.Controls.SetChildIndex(this.plEdit, 0);
            this.Controls.SetChildIndex(this.plShow, 0);
            this.Controls.SetChildIndex(this.btCancel, 0);
            this.Controls.SetChildIndex(this.btClear, 0);
            this.Controls.SetChildIndex(this.btPriv, 0);
            this.Controls.SetChildIndex(this.btOK, 0);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.label_jiange, 0);
            this.plShow.ResumeLayout(false);
            this.plShow.PerformLayout();
            this.plWarning.ResumeLayout(false);
            this.plWarning.PerformLayout();
            this.plEdit.ResumeLayout(false);
            this.plEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivity2Img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivity1Img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainImg)).EndInit();
            this.plStep.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel plShow;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel plWarning;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbWarning;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.WebBrowser wbMobileStyle;
        private System.Windows.Forms.Panel plEdit;
        private System.Windows.Forms.PictureBox pbMainImg;
        private System.Windows.Forms.Label label14;
        private Melrorix.MyControl.MyButton btAddMainImg;
        private Melrorix.MyControl.MyTextBox tbMainImgUrl;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label_LineURL;
        private System.Windows.Forms.Label lbMainImgUrl;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbActionName2;
        private System.Windows.Forms.Label lbActionName1;
        private System.Windows.Forms.Label lbSubchainName4;
        private System.Windows.Forms.Label lbSubchainName3;
        private System.Windows.Forms.Label lbSubchainName2;
        private System.Windows.Forms.Label lbSubchainName1;
        private System.Windows.Forms.Label lbActionUrl2;
        private System.Windows.Forms.Label lbActionUrl1;
        private Melrorix.MyControl.MyTextBox tbActionName1;
        private System.Windows.Forms.Label label6;
        private Melrorix.MyControl.MyTextBox tbActionName2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private Melrorix.MyControl.MyTextBox tbActionUrl1;
        private Melrorix.MyControl.MyTextBox tbActionUrl2;
        private System.Windows.Forms.Label lbSubchainUrl4;
        private System.Windows.Forms.Label lbSubchainUrl3;
        private System.Windows.Forms.Label lbSubchainUrl2;
        private System.Windows.Forms.Label lbSubchainUrl1;
        private Melrorix.MyControl.MyTextBox tbSubchainName1;
        private System.Windows.Forms.Label label25;
        private Melrorix.MyControl.MyTextBox tbSubchainName2;
        private System.Windows.Forms.Label label26;
        private Melrorix.MyControl.MyTextBox tbSubchainName3;
        private System.Windows.Forms.Label label27;
        private Melrorix.MyControl.MyTextBox tbSubchainName4;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl1;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl2;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl3;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl4;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btPriv;
        private Melrorix.MyControl.MyButton btClear;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.Label lbActivity1Subchain2Name;
        private System.Windows.Forms.Label lbActivity1Subchain2Url;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain2Name;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label34;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain2Url;
        private System.Windows.Forms.Label lbActivity1Subchain1Name;
        private System.Windows.Forms.Label lbActivity1Subchain1Url;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain1Name;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain1Url;
        private System.Windows.Forms.Label lbActivity1Subchain3Url;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain3Name;
        private System.Windows.Forms.Label label37;
        private Melrorix.MyControl.MyTextBox tbActivity1Subchain3Url;
        private System.Windows.Forms.Label lbActivity2Subchain3Name;
        private System.Windows.Forms.Label lbActivity2Subchain3Url;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain3Name;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain3Url;
        private System.Windows.Forms.Label lbActivity1Subchain3Name;
        private System.Windows.Forms.Label lbActivity2Subchain2Url;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain2Name;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain2Url;
        private System.Windows.Forms.Label lbActivity2Subchain1Name;
        private System.Windows.Forms.Label lbActivity2Subchain1Url;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain1Name;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private Melrorix.MyControl.MyTextBox tbActivity2Subchain1Url;
        private System.Windows.Forms.PictureBox pbActivity2Img;
        private Melrorix.MyControl.MyButton btAddActivity2Img;
        private Melrorix.MyControl.MyTextBox tbActivity2ImgUrl;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.PictureBox pbActivity1Img;
        private Melrorix.MyControl.MyButton btAddActivity1Img;
        private Melrorix.MyControl.MyTextBox tbActivity1ImgUrl;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label lbActivity1ImgUrl;
        private System.Windows.Forms.Label lbActivity2Subchain2Name;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label lbActivity2ImgUrl;
        private System.Windows.Forms.Panel plStep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Label label_jiange;
    }
}
