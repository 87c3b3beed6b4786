namespace Melrorix.Windows.MyControl
{
    partial class MyMobileSupercrownideaActivityEdit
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
            this.plContent = new System.Windows.Forms.Panel();
            this.plBottom = new System.Windows.Forms.Panel();
            this.lbSplitter = new System.Windows.Forms.Label();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.lbError = new System.Windows.Forms.Label();
            this.plStrong = new System.Windows.Forms.Panel();
            this.label39 = new System.Windows.Forms.Label();
            this.lbSubchainUrl2 = new System.Windows.Forms.Label();
            this.tbSubchainName2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.tbSubchainName3 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label27 = new System.Windows.Forms.Label();
            this.tbSubchainName4 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label28 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.tbSubchainUrl2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchainUrl3 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchainUrl4 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbSubchainName4 = new System.Windows.Forms.Label();
            this.lbSubchainName3 = new System.Windows.Forms.Label();
            this.lbSubchainName2 = new System.Windows.Forms.Label();
            this.lbSubchainUrl4 = new System.Windows.Forms.Label();
            this.lbSubchainUrl3 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.plBoth = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lbSubchainName1 = new System.Windows.Forms.Label();
            this.lbSubchainUrl1 = new System.Windows.Forms.Label();
            this.tbSubchainName1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchainUrl1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plContent.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.plStrong.SuspendLayout();
            this.plBoth.SuspendLayout();
            this.SuspendLayout();
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.plBottom);
            this.plContent.Controls.Add(this.plStrong);
            this.plContent.Controls.Add(this.plBoth);
            this.plContent.Location = new System.Drawing.Point(1, 34);
            this.plContent.Margin = new System.Windows.Forms.Padding(0);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(398, 300);
            this.plContent.TabIndex = 2;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.lbSplitter);
            this.plBottom.Controls.Add(this.btCancel);
            this.plBottom.Controls.Add(this.btOK);
            this.plBottom.Controls.Add(this.lbError);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBottom.Location = new System.Drawing.Point(0, 229);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(398, 71);
            this.plBottom.TabIndex = 390;
            // 
            // lbSplitter
            // 
            this.lbSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.lbSplitter.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSplitter.Location = new System.Drawing.Point(31, 28);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new System.Drawing.Size(340, 1);
            this.lbSplitter.TabIndex = 388;
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(231, 38);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 386;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(92, 38);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 385;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(11, 3);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(11, 19);
            this.lbError.TabIndex = 238;
            // 
            // plStrong
            // 
            this.plStrong.Controls.Add(this.label39);
            this.plStrong.Controls.Add(this.lbSubchainUrl2);
            this.plStrong.Controls.Add(this.tbSubchainName2);
            this.plStrong.Controls.Add(this.label26);
            this.plStrong.Controls.Add(this.tbSubchainName3);
            this.plStrong.Controls.Add(this.label27);
            this.plStrong.Controls.Add(this.tbSubchainName4);
            this.plStrong.Controls.Add(this.label28);
            this.plStrong.Controls.Add(this.label31);
            this.plStrong.Controls.Add(this.label32);
            this.plStrong.Controls.Add(this.label33);
            this.plStrong.Controls.Add(this.label40);
            this.plStrong.Controls.Add(this.tbSubchainUrl2);
            this.plStrong.Controls.Add(this.tbSubchainUrl3);
            this.plStrong.Controls.Add(this.tbSubchainUrl4);
            this.plStrong.Controls.Add(this.lbSubchainName4);
            this.plStrong.Controls.Add(this.lbSubchainName3);
            this.plStrong.Controls.Add(this.lbSubchainName2);
            this.plStrong.Controls.Add(this.lbSubchainUrl4);
            this.plStrong.Controls.Add(this.lbSubchainUrl3);
            this.plStrong.Controls.Add(this.label41);
            this.plStrong.Dock = System.Windows.Forms.DockStyle.Top;
            this.plStrong.Location = new System.Drawing.Point(0, 70);
            this.plStrong.Name = "plStrong";
            this.plStrong.Size = new System.Drawing.Size(398, 159);
            this.plStrong.TabIndex = 388;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label39.Location = new System.Drawing.Point(9, 4);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(70, 12);
            this.label39.TabIndex = 216;
            this.label39.Text = "·子链一：";
            // 
            // lbSubchainUrl2
            // 
            this.lbSubchainUrl2.AutoSize = true;
            this.lbSubchainUrl2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl2.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl2.Location = new System.Drawing.Point(330, 6);
            this.lbSubchainUrl2.Name = "lbSubchainUrl2";
            this.lbSubchainUrl2.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl2.TabIndex = 233;
            this.lbSubchainUrl2.Text = "0/1017";
            this.lbSubchainUrl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName2
            // 
            this.tbSubchainName2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName2.DefaultValue = null;
            this.tbSubchainName2.Format = "";
            this.tbSubchainName2.FormatOut = null;
            this.tbSubchainName2.Location = new System.Drawing.Point(54, 23);
            this.tbSubchainName2.MaxLength = 8;
            this.tbSubchainName2.Multiline = true;
            this.tbSubchainName2.Name = "tbSubchainName2";
            this.tbSubchainName2.Size = new System.Drawing.Size(75, 21);
            this.tbSubchainName2.TabIndex = 227;
            this.tbSubchainName2.Tag = "";
            this.tbSubchainName2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new System.Drawing.Point(142, 27);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(35, 12);
            this.label26.TabIndex = 223;
            this.label26.Text = "URL：";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName3
            // 
            this.tbSubchainName3.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName3.DefaultValue = null;
            this.tbSubchainName3.Format = "";
            this.tbSubchainName3.FormatOut = null;
            this.tbSubchainName3.Location = new System.Drawing.Point(54, 73);
            this.tbSubchainName3.MaxLength = 8;
            this.tbSubchainName3.Multiline = true;
            this.tbSubchainName3.Name = "tbSubchainName3";
            this.tbSubchainName3.Size = new System.Drawing.Size(75, 21);
            this.tbSubchainName3.TabIndex = 229;
            this.tbSubchainName3.Tag = "";
            this.tbSubchainName3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(142, 77);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(35, 12);
            this.label27.TabIndex = 222;
            this.label27.Text = "URL：";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName4
            // 
            this.tbSubchainName4.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName4.DefaultValue = null;
            this.tbSubchainName4.Format = "";
            this.tbSubchainName4.FormatOut = null;
            this.tbSubchainName4.Location = new System.Drawing.Point(54, 123);
            this.tbSubchainName4.MaxLength = 8;
            this.tbSubchainName4.Multiline = true;
            this.tbSubchainName4.Name = "tbSubchainName4";
            this.tbSubchainName4.Size = new System.Drawing.Size(75, 21);
            this.tbSubchainName4.TabIndex = 228;
            this.tbSubchainName4.Tag = "";
            this.tbSubchainName4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(142, 127);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(35, 12);
            this.label28.TabIndex = 224;
            this.label28.Text = "URL：";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label31.Location = new System.Drawing.Point(11, 27);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 12);
            this.label31.TabIndex = 220;
            this.label31.Text = "名称：";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label32.Location = new System.Drawing.Point(11, 77);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(41, 12);
            this.label32.TabIndex = 218;
            this.label32.Text = "名称：";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label33.Location = new System.Drawing.Point(11, 127);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 12);
            this.label33.TabIndex = 219;
            this.label33.Text = "名称：";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label40.Location = new System.Drawing.Point(9, 54);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(70, 12);
            this.label40.TabIndex = 217;
            this.label40.Text = "·子链二：";
            // 
            // tbSubchainUrl2
            // 
            this.tbSubchainUrl2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl2.DefaultValue = null;
            this.tbSubchainUrl2.Format = "";
            this.tbSubchainUrl2.FormatOut = null;
            this.tbSubchainUrl2.Location = new System.Drawing.Point(179, 24);
            this.tbSubchainUrl2.MaxLength = 1024;
            this.tbSubchainUrl2.Name = "tbSubchainUrl2";
            this.tbSubchainUrl2.Size = new System.Drawing.Size(205, 21);
            this.tbSubchainUrl2.TabIndex = 210;
            this.tbSubchainUrl2.Tag = "";
            this.tbSubchainUrl2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl2.Leave += new System.EventHandler(this.tbSubchainUrl_Leave);
            // 
            // tbSubchainUrl3
            // 
            this.tbSubchainUrl3.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl3.DefaultValue = null;
            this.tbSubchainUrl3.Format = "";
            this.tbSubchainUrl3.FormatOut = null;
            this.tbSubchainUrl3.Location = new System.Drawing.Point(179, 74);
            this.tbSubchainUrl3.MaxLength = 1024;
            this.tbSubchainUrl3.Name = "tbSubchainUrl3";
            this.tbSubchainUrl3.Size = new System.Drawing.Size(205, 21);
            this.tbSubchainUrl3.TabIndex = 212;
            this.tbSubchainUrl3.Tag = "";
            this.tbSubchainUrl3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl3.Leave += new System.EventHandler(this.tbSubchainUrl_Leave);
            // 
            // tbSubchainUrl4
            // 
            this.tbSubchainUrl4.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl4.DefaultValue = null;
            this.tbSubchainUrl4.Format = "";
            this.tbSubchainUrl4.FormatOut = null;
            this.tbSubchainUrl4.Location = new System.Drawing.Point(179, 124);
            this.tbSubchainUrl4.MaxLength = 1024;
            this.tbSubchainUrl4.Name = "tbSubchainUrl4";
            this.tbSubchainUrl4.Size = new System.Drawing.Size(205, 21);
            this.tbSubchainUrl4.TabIndex = 213;
            this.tbSubchainUrl4.Tag = "";
            this.tbSubchainUrl4.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl4.Leave += new System.EventHandler(this.tbSubchainUrl_Leave);
            // 
            // lbSubchainName4
            // 
            this.lbSubchainName4.AutoSize = true;
            this.lbSubchainName4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName4.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName4.Location = new System.Drawing.Point(105, 106);
            this.lbSubchainName4.Name = "lbSubchainName4";
            this.lbSubchainName4.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName4.TabIndex = 237;
            this.lbSubchainName4.Text = "0/8";
            this.lbSubchainName4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName3
            // 
            this.lbSubchainName3.AutoSize = true;
            this.lbSubchainName3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName3.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName3.Location = new System.Drawing.Point(105, 56);
            this.lbSubchainName3.Name = "lbSubchainName3";
            this.lbSubchainName3.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName3.TabIndex = 236;
            this.lbSubchainName3.Text = "0/8";
            this.lbSubchainName3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName2
            // 
            this.lbSubchainName2.AutoSize = true;
            this.lbSubchainName2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName2.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName2.Location = new System.Drawing.Point(105, 6);
            this.lbSubchainName2.Name = "lbSubchainName2";
            this.lbSubchainName2.Size = new System.Drawing.Size(23, 12);
            this.lbSubchainName2.TabIndex = 235;
            this.lbSubchainName2.Text = "0/8";
            this.lbSubchainName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainUrl4
            // 
            this.lbSubchainUrl4.AutoSize = true;
            this.lbSubchainUrl4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl4.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl4.Location = new System.Drawing.Point(330, 106);
            this.lbSubchainUrl4.Name = "lbSubchainUrl4";
            this.lbSubchainUrl4.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl4.TabIndex = 230;
            this.lbSubchainUrl4.Text = "0/1017";
            this.lbSubchainUrl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainUrl3
            // 
            this.lbSubchainUrl3.AutoSize = true;
            this.lbSubchainUrl3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl3.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl3.Location = new System.Drawing.Point(330, 56);
            this.lbSubchainUrl3.Name = "lbSubchainUrl3";
            this.lbSubchainUrl3.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl3.TabIndex = 231;
            this.lbSubchainUrl3.Text = "0/1017";
            this.lbSubchainUrl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label41.Location = new System.Drawing.Point(8, 104);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(70, 12);
            this.label41.TabIndex = 215;
            this.label41.Text = "·子链三：";
            // 
            // plBoth
            // 
            this.plBoth.Controls.Add(this.label25);
            this.plBoth.Controls.Add(this.label30);
            this.plBoth.Controls.Add(this.lbSubchainName1);
            this.plBoth.Controls.Add(this.lbSubchainUrl1);
            this.plBoth.Controls.Add(this.tbSubchainName1);
            this.plBoth.Controls.Add(this.tbSubchainUrl1);
            this.plBoth.Dock = System.Windows.Forms.DockStyle.Top;
            this.plBoth.Location = new System.Drawing.Point(0, 0);
            this.plBoth.Name = "plBoth";
            this.plBoth.Size = new System.Drawing.Size(398, 70);
            this.plBoth.TabIndex = 389;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label25.Location = new System.Drawing.Point(10, 44);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 221;
            this.label25.Text = "URL：";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label30.Location = new System.Drawing.Point(10, 14);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 12);
            this.label30.TabIndex = 225;
            this.label30.Text = "描述：";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainName1
            // 
            this.lbSubchainName1.AutoSize = true;
            this.lbSubchainName1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainName1.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainName1.Location = new System.Drawing.Point(296, 14);
            this.lbSubchainName1.Name = "lbSubchainName1";
            this.lbSubchainName1.Size = new System.Drawing.Size(29, 12);
            this.lbSubchainName1.TabIndex = 234;
            this.lbSubchainName1.Text = "0/32";
            this.lbSubchainName1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbSubchainUrl1
            // 
            this.lbSubchainUrl1.AutoSize = true;
            this.lbSubchainUrl1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchainUrl1.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchainUrl1.Location = new System.Drawing.Point(296, 44);
            this.lbSubchainUrl1.Name = "lbSubchainUrl1";
            this.lbSubchainUrl1.Size = new System.Drawing.Size(41, 12);
            this.lbSubchainUrl1.TabIndex = 232;
            this.lbSubchainUrl1.Text = "0/1017";
            this.lbSubchainUrl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubchainName1
            // 
            this.tbSubchainName1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainName1.DefaultValue = null;
            this.tbSubchainName1.Format = "";
            this.tbSubchainName1.FormatOut = null;
            this.tbSubchainName1.Location = new System.Drawing.Point(54, 10);
            this.tbSubchainName1.MaxLength = 32;
            this.tbSubchainName1.Multiline = true;
            this.tbSubchainName1.Name = "tbSubchainName1";
            this.tbSubchainName1.Size = new System.Drawing.Size(210, 21);
            this.tbSubchainName1.TabIndex = 226;
            this.tbSubchainName1.Tag = "";
            this.tbSubchainName1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tbSubchainUrl1
            // 
            this.tbSubchainUrl1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchainUrl1.DefaultValue = null;
            this.tbSubchainUrl1.Format = "";
            this.tbSubchainUrl1.FormatOut = null;
            this.tbSubchainUrl1.Location = new System.Drawing.Point(54, 40);
            this.tbSubchainUrl1.MaxLength = 1024;
            this.tbSubchainUrl1.Name = "tbSubchainUrl1";
            this.tbSubchainUrl1.Size = new System.Drawing.Size(238, 21);
            this.tbSubchainUrl1.TabIndex = 211;
            this.tbSubchainUrl1.Tag = "";
            this.tbSubchainUrl1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tbSubchainUrl1.Leave += new System.EventHandler(this.tbSubchainUrl_Leave);
            // 
            // MyMobileSupercrownideaActivityEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 340);
            this.CloseButton = true;
            this.Controls.Add(this.plContent);
            this.HeaderText = "修改活动信息";
            this.Name = "MyMobileSupercrownideaActivityEdit";
            this.Text = "修改活动信息";
            this.Load += new System.EventHandler(this.MyMobileSupercrownideaActivityEdit_Load);
            this.Controls.SetChildIndex(this.plContent, 0);
            this.plContent.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.plStrong.ResumeLayout(false);
            this.plStrong.PerformLayout();
            this.plBoth.ResumeLayout(false);
            this.plBoth.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel plContent;
        private System.Windows.Forms.Label lbSubchainName4;
        private System.Windows.Forms.Label lbSubchainName3;
        private System.Windows.Forms.Label lbSubchainName2;
        private System.Windows.Forms.Label lbSubchainName1;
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
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl1;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl2;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl3;
        private Melrorix.MyControl.MyTextBox tbSubchainUrl4;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btOK;
        private System.Windows.Forms.Panel plStrong;
        private System.Windows.Forms.Panel plBoth;
        private System.Windows.Forms.Panel plBottom;
        private System.Windows.Forms.Label lbSplitter;
    }
}
