namespace Melrorix.Windows
{
    partial class MyAdvancedUrl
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_line = new System.Windows.Forms.Label();
            this.btnCancel = new Melrorix.MyControl.MyButton();
            this.btnCommit = new Melrorix.MyControl.MyButton();
            this.tbDeleteParam = new Melrorix.MyControl.MyTextBox(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioSuf = new System.Windows.Forms.RadioButton();
            this.radioPre = new System.Windows.Forms.RadioButton();
            this.tbPreSuf = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_ReplaceTo = new System.Windows.Forms.Label();
            this.label_OriginalText = new System.Windows.Forms.Label();
            this.tbNew = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbOrigin = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSetAll = new Melrorix.MyControl.MyTextBox(this.components);
            this.radioDeleteAll = new System.Windows.Forms.RadioButton();
            this.radioDeleteParam = new System.Windows.Forms.RadioButton();
            this.radioPreSuf = new System.Windows.Forms.RadioButton();
            this.radioReplace = new System.Windows.Forms.RadioButton();
            this.radioSetAll = new System.Windows.Forms.RadioButton();
            this.lblErrorShow = new System.Windows.Forms.Label();
            this.cbVisitUrl = new System.Windows.Forms.CheckBox();
            this.cbShowUrl = new System.Windows.Forms.CheckBox();
            this.cbMobileVisitUrl = new System.Windows.Forms.CheckBox();
            this.cbMobileShowUrl = new System.Windows.Forms.CheckBox();
            this.label_ChangeSelected = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbSubchain = new System.Windows.Forms.CheckBox();
            this.cbPic = new System.Windows.Forms.CheckBox();
            this.cbActivityUrl = new System.Windows.Forms.CheckBox();
            this.cbColumnsUrl = new System.Windows.Forms.CheckBox();
            this.cbMainImg = new System.Windows.Forms.CheckBox();
            this.cbActivityImg = new System.Windows.Forms.CheckBox();
            this.cbActivitySubchain = new System.Windows.Forms.CheckBox();
            this.cbActivityDes = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.label_line.Location = new System.Drawing.Point(0, 436);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(515, 1);
            this.label_line.TabIndex = 38;
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(269, 473);
            this.btnCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btnCommit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.Location = new System.Drawing.Point(142, 473);
            this.btnCommit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(96, 22);
            this.btnCommit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCommit.TabIndex = 36;
            this.btnCommit.Text = "更改网址";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // tbDeleteParam
            // 
            this.tbDeleteParam.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbDeleteParam.DefaultValue = null;
            this.tbDeleteParam.Enabled = false;
            this.tbDeleteParam.Format = "";
            this.tbDeleteParam.FormatOut = null;
            this.tbDeleteParam.Location = new System.Drawing.Point(41, 371);
            this.tbDeleteParam.Name = "tbDeleteParam";
            this.tbDeleteParam.Size = new System.Drawing.Size(338, 21);
            this.tbDeleteParam.TabIndex = 34;
            this.tbDeleteParam.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioSuf);
            this.panel1.Controls.Add(this.radioPre);
            this.panel1.Location = new System.Drawing.Point(42, 306);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 24);
            this.panel1.TabIndex = 33;
            // 
            // radioSuf
            // 
            this.radioSuf.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioSuf.Enabled = false;
            this.radioSuf.Location = new System.Drawing.Point(132, 0);
            this.radioSuf.Name = "radioSuf";
            this.radioSuf.Size = new System.Drawing.Size(132, 24);
            this.radioSuf.TabIndex = 0;
            this.radioSuf.TabStop = true;
            this.radioSuf.Text = "在后面添加";
            this.radioSuf.UseVisualStyleBackColor = true;
            // 
            // radioPre
            // 
            this.radioPre.Checked = true;
            this.radioPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioPre.Enabled = false;
            this.radioPre.Location = new System.Drawing.Point(0, 0);
            this.radioPre.Name = "radioPre";
            this.radioPre.Size = new System.Drawing.Size(132, 24);
            this.radioPre.TabIndex = 0;
            this.radioPre.TabStop = true;
            this.radioPre.Text = "在前面添加";
            this.radioPre.UseVisualStyleBackColor = true;
            // 
            // tbPreSuf
            // 
            this.tbPreSuf.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbPreSuf.DefaultValue = null;
            this.tbPreSuf.Enabled = false;
            this.tbPreSuf.Format = "";
            this.tbPreSuf.FormatOut = null;
            this.tbPreSuf.Location = new System.Drawing.Point(41, 278);
            this.tbPreSuf.Name = "tbPreSuf";
            this.tbPreSuf.Size = new System.Drawing.Size(338, 21);
            this.tbPreSuf.TabIndex = 32;
            this.tbPreSuf.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label_ReplaceTo
            // 
            this.label_ReplaceTo.Location = new System.Drawing.Point(0, 222);
            this.label_ReplaceTo.Name = "label_ReplaceTo";
            this.label_ReplaceTo.Size = new System.Drawing.Size(94, 12);
            this.label_ReplaceTo.TabIndex = 31;
            this.label_ReplaceTo.Text = "替换为：";
            this.label_ReplaceTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_OriginalText
            // 
            this.label_OriginalText.Location = new System.Drawing.Point(0, 193);
            this.label_OriginalText.Name = "label_OriginalText";
            this.label_OriginalText.Size = new System.Drawing.Size(94, 12);
            this.label_OriginalText.TabIndex = 30;
            this.label_OriginalText.Text = "原文本：";
            this.label_OriginalText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNew
            // 
            this.tbNew.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbNew.DefaultValue = null;
            this.tbNew.Enabled = false;
            this.tbNew.Format = "";
            this.tbNew.FormatOut = null;
            this.tbNew.Location = new System.Drawing.Point(95, 219);
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(284, 21);
            this.tbNew.TabIndex = 27;
            this.tbNew.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // tbOrigin
            // 
            this.tbOrigin.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbOrigin.DefaultValue = null;
            this.tbOrigin.Enabled = false;
            this.tbOrigin.Format = "";
            this.tbOrigin.FormatOut = null;
            this.tbOrigin.Location = new System.Drawing.Point(95, 190);
            this.tbOrigin.Name = "tbOrigin";
            this.tbOrigin.Size = new System.Drawing.Size(284, 21);
            this.tbOrigin.TabIndex = 28;
            this.tbOrigin.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // tbSetAll
            // 
            this.tbSetAll.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSetAll.DefaultValue = null;
            this.tbSetAll.Format = "";
            this.tbSetAll.FormatOut = null;
            this.tbSetAll.Location = new System.Drawing.Point(41, 139);
            this.tbSetAll.Name = "tbSetAll";
            this.tbSetAll.Size = new System.Drawing.Size(338, 21);
            this.tbSetAll.TabIndex = 29;
            this.tbSetAll.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // radioDeleteAll
            // 
            this.radioDeleteAll.Location = new System.Drawing.Point(26, 404);
            this.radioDeleteAll.Name = "radioDeleteAll";
            this.radioDeleteAll.Size = new System.Drawing.Size(335, 16);
            this.radioDeleteAll.TabIndex = 23;
            this.radioDeleteAll.Text = "删除所有选定网址";
            this.radioDeleteAll.UseVisualStyleBackColor = true;
            // 
            // radioDeleteParam
            // 
            this.radioDeleteParam.Location = new System.Drawing.Point(26, 347);
            this.radioDeleteParam.Name = "radioDeleteParam";
            this.radioDeleteParam.Size = new System.Drawing.Size(335, 16);
            this.radioDeleteParam.TabIndex = 22;
            this.radioDeleteParam.Text = "从所有选定网址中删除一定参数";
            this.radioDeleteParam.UseVisualStyleBackColor = true;
            this.radioDeleteParam.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioPreSuf
            // 
            this.radioPreSuf.Location = new System.Drawing.Point(26, 254);
            this.radioPreSuf.Name = "radioPreSuf";
            this.radioPreSuf.Size = new System.Drawing.Size(335, 16);
            this.radioPreSuf.TabIndex = 24;
            this.radioPreSuf.Text = "前后缀添加以下文本";
            this.radioPreSuf.UseVisualStyleBackColor = true;
            this.radioPreSuf.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioReplace
            // 
            this.radioReplace.Location = new System.Drawing.Point(26, 168);
            this.radioReplace.Name = "radioReplace";
            this.radioReplace.Size = new System.Drawing.Size(335, 16);
            this.radioReplace.TabIndex = 26;
            this.radioReplace.Text = "将所选网址中指定文本替换";
            this.radioReplace.UseVisualStyleBackColor = true;
            this.radioReplace.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioSetAll
            // 
            this.radioSetAll.Checked = true;
            this.radioSetAll.Location = new System.Drawing.Point(26, 116);
            this.radioSetAll.Name = "radioSetAll";
            this.radioSetAll.Size = new System.Drawing.Size(298, 16);
            this.radioSetAll.TabIndex = 25;
            this.radioSetAll.TabStop = true;
            this.radioSetAll.Text = "将所有选定网址统一设置为";
            this.radioSetAll.UseVisualStyleBackColor = true;
            this.radioSetAll.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // lblErrorShow
            // 
            this.lblErrorShow.AutoSize = true;
            this.lblErrorShow.ForeColor = System.Drawing.Color.Red;
            this.lblErrorShow.Location = new System.Drawing.Point(382, 259);
            this.lblErrorShow.Name = "lblErrorShow";
            this.lblErrorShow.Size = new System.Drawing.Size(11, 12);
            this.lblErrorShow.TabIndex = 39;
            this.lblErrorShow.Text = "*";
            this.lblErrorShow.Visible = false;
            // 
            // cbVisitUrl
            // 
            this.cbVisitUrl.Checked = true;
            this.cbVisitUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbVisitUrl.Location = new System.Drawing.Point(291, 0);
            this.cbVisitUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbVisitUrl.Name = "cbVisitUrl";
            this.cbVisitUrl.Size = new System.Drawing.Size(97, 16);
            this.cbVisitUrl.TabIndex = 43;
            this.cbVisitUrl.Text = "默认访问URL";
            this.cbVisitUrl.UseVisualStyleBackColor = true;
            this.cbVisitUrl.Visible = false;
            // 
            // cbShowUrl
            // 
            this.cbShowUrl.Checked = true;
            this.cbShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowUrl.Location = new System.Drawing.Point(194, 0);
            this.cbShowUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowUrl.Name = "cbShowUrl";
            this.cbShowUrl.Size = new System.Drawing.Size(97, 16);
            this.cbShowUrl.TabIndex = 44;
            this.cbShowUrl.Text = "默认显示URL";
            this.cbShowUrl.UseVisualStyleBackColor = true;
            this.cbShowUrl.Visible = false;
            // 
            // cbMobileVisitUrl
            // 
            this.cbMobileVisitUrl.Checked = true;
            this.cbMobileVisitUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMobileVisitUrl.Location = new System.Drawing.Point(97, 0);
            this.cbMobileVisitUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbMobileVisitUrl.Name = "cbMobileVisitUrl";
            this.cbMobileVisitUrl.Size = new System.Drawing.Size(97, 16);
            this.cbMobileVisitUrl.TabIndex = 45;
            this.cbMobileVisitUrl.Text = "移动访问URL";
            this.cbMobileVisitUrl.UseVisualStyleBackColor = true;
            this.cbMobileVisitUrl.Visible = false;
            // 
            // cbMobileShowUrl
            // 
            this.cbMobileShowUrl.Checked = true;
            this.cbMobileShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMobileShowUrl.Location = new System.Drawing.Point(0, 0);
            this.cbMobileShowUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbMobileShowUrl.Name = "cbMobileShowUrl";
            this.cbMobileShowUrl.Size = new System.Drawing.Size(97, 16);
            this.cbMobileShowUrl.TabIndex = 46;
            this.cbMobileShowUrl.Text = "移动显示URL";
            this.cbMobileShowUrl.UseVisualStyleBackColor = true;
            this.cbMobileShowUrl.Visible = false;
            // 
            // label_ChangeSelected
            // 
            this.label_ChangeSelected.AutoSize = true;
            this.label_ChangeSelected.BackColor = System.Drawing.Color.Transparent;
            this.label_ChangeSelected.Location = new System.Drawing.Point(10, 50);
            this.label_ChangeSelected.Margin = new System.Windows.Forms.Padding(1);
            this.label_ChangeSelected.Name = "label_ChangeSelected";
            this.label_ChangeSelected.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_ChangeSelected.Size = new System.Drawing.Size(111, 12);
            this.label_ChangeSelected.TabIndex = 42;
            this.label_ChangeSelected.Text = "·更改所选项目的";
            this.label_ChangeSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cbMobileShowUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbMobileVisitUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbShowUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbVisitUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbSubchain);
            this.flowLayoutPanel1.Controls.Add(this.cbPic);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbColumnsUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbMainImg);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityImg);
            this.flowLayoutPanel1.Controls.Add(this.cbActivitySubchain);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityDes);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(125, 50);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(390, 58);
            this.flowLayoutPanel1.TabIndex = 47;
            // 
            // cbSubchain
            // 
            this.cbSubchain.AutoSize = true;
            this.cbSubchain.Checked = true;
            this.cbSubchain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSubchain.Location = new System.Drawing.Point(0, 16);
            this.cbSubchain.Margin = new System.Windows.Forms.Padding(0);
            this.cbSubchain.Name = "cbSubchain";
            this.cbSubchain.Size = new System.Drawing.Size(66, 16);
            this.cbSubchain.TabIndex = 47;
            this.cbSubchain.Text = "子链url";
            this.cbSubchain.UseVisualStyleBackColor = true;
            this.cbSubchain.Visible = false;
            // 
            // cbPic
            // 
            this.cbPic.AutoSize = true;
            this.cbPic.Checked = true;
            this.cbPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPic.Location = new System.Drawing.Point(66, 16);
            this.cbPic.Margin = new System.Windows.Forms.Padding(0);
            this.cbPic.Name = "cbPic";
            this.cbPic.Size = new System.Drawing.Size(90, 16);
            this.cbPic.TabIndex = 48;
            this.cbPic.Text = "图片访问url";
            this.cbPic.UseVisualStyleBackColor = true;
            this.cbPic.Visible = false;
            // 
            // cbActivityUrl
            // 
            this.cbActivityUrl.AutoSize = true;
            this.cbActivityUrl.Checked = true;
            this.cbActivityUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityUrl.Location = new System.Drawing.Point(156, 16);
            this.cbActivityUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityUrl.Name = "cbActivityUrl";
            this.cbActivityUrl.Size = new System.Drawing.Size(66, 16);
            this.cbActivityUrl.TabIndex = 49;
            this.cbActivityUrl.Text = "活动URL";
            this.cbActivityUrl.UseVisualStyleBackColor = true;
            this.cbActivityUrl.Visible = false;
            // 
            // cbColumnsUrl
            // 
            this.cbColumnsUrl.AutoSize = true;
            this.cbColumnsUrl.Checked = true;
            this.cbColumnsUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbColumnsUrl.Location = new System.Drawing.Point(222, 16);
            this.cbColumnsUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbColumnsUrl.Name = "cbColumnsUrl";
            this.cbColumnsUrl.Size = new System.Drawing.Size(66, 16);
            this.cbColumnsUrl.TabIndex = 50;
            this.cbColumnsUrl.Text = "列表URL";
            this.cbColumnsUrl.UseVisualStyleBackColor = true;
            this.cbColumnsUrl.Visible = false;
            // 
            // cbMainImg
            // 
            this.cbMainImg.AutoSize = true;
            this.cbMainImg.Checked = true;
            this.cbMainImg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMainImg.Location = new System.Drawing.Point(288, 16);
            this.cbMainImg.Margin = new System.Windows.Forms.Padding(0);
            this.cbMainImg.Name = "cbMainImg";
            this.cbMainImg.Size = new System.Drawing.Size(66, 16);
            this.cbMainImg.TabIndex = 51;
            this.cbMainImg.Text = "主图url";
            this.cbMainImg.UseVisualStyleBackColor = true;
            this.cbMainImg.Visible = false;
            // 
            // cbActivityImg
            // 
            this.cbActivityImg.AutoSize = true;
            this.cbActivityImg.Checked = true;
            this.cbActivityImg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityImg.Location = new System.Drawing.Point(0, 32);
            this.cbActivityImg.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityImg.Name = "cbActivityImg";
            this.cbActivityImg.Size = new System.Drawing.Size(90, 16);
            this.cbActivityImg.TabIndex = 52;
            this.cbActivityImg.Text = "活动图片URL";
            this.cbActivityImg.UseVisualStyleBackColor = true;
            this.cbActivityImg.Visible = false;
            // 
            // cbActivitySubchain
            // 
            this.cbActivitySubchain.AutoSize = true;
            this.cbActivitySubchain.Checked = true;
            this.cbActivitySubchain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivitySubchain.Location = new System.Drawing.Point(90, 32);
            this.cbActivitySubchain.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivitySubchain.Name = "cbActivitySubchain";
            this.cbActivitySubchain.Size = new System.Drawing.Size(90, 16);
            this.cbActivitySubchain.TabIndex = 53;
            this.cbActivitySubchain.Text = "活动子链URL";
            this.cbActivitySubchain.UseVisualStyleBackColor = true;
            this.cbActivitySubchain.Visible = false;
            // 
            // cbActivityDes
            // 
            this.cbActivityDes.AutoSize = true;
            this.cbActivityDes.Checked = true;
            this.cbActivityDes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityDes.Location = new System.Drawing.Point(180, 32);
            this.cbActivityDes.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityDes.Name = "cbActivityDes";
            this.cbActivityDes.Size = new System.Drawing.Size(90, 16);
            this.cbActivityDes.TabIndex = 54;
            this.cbActivityDes.Text = "活动描述URL";
            this.cbActivityDes.UseVisualStyleBackColor = true;
            this.cbActivityDes.Visible = false;
            // 
            // MyAdvancedUrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 517);
            this.CloseButton = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label_ChangeSelected);
            this.Controls.Add(this.lblErrorShow);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.tbDeleteParam);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbPreSuf);
            this.Controls.Add(this.label_ReplaceTo);
            this.Controls.Add(this.label_OriginalText);
            this.Controls.Add(this.tbNew);
            this.Controls.Add(this.tbOrigin);
            this.Controls.Add(this.tbSetAll);
            this.Controls.Add(this.radioDeleteAll);
            this.Controls.Add(this.radioDeleteParam);
            this.Controls.Add(this.radioPreSuf);
            this.Controls.Add(this.radioReplace);
            this.Controls.Add(this.radioSetAll);
            this.HeaderText = "高级网址更改";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximumSize = new System.Drawing.Size(600, 550);
            this.Name = "MyAdvancedUrl";
            this.Text = "MyAdvancedUrl";
            this.Load += new System.EventHandler(this.MyAdvancedUrl_Load);
            this.Controls.SetChildIndex(this.radioSetAll, 0);
            this.Controls.SetChildIndex(this.radioReplace, 0);
            this.Controls.SetChildIndex(this.radioPreSuf, 0);
            this.Controls.SetChildIndex(this.radioDeleteParam, 0);
            this.Controls.SetChildIndex(this.radioDeleteAll, 0);
            this.Controls.SetChildIndex(this.tbSetAll, 0);
            this.Controls.SetChildIndex(this.tbOrigin, 0);
            this.Controls.SetChildIndex(this.tbNew, 0);
            this.Controls.SetChildIndex(this.label_OriginalText, 0);
            this.Controls.SetChildIndex(this.label_ReplaceTo, 0);
            this.Controls.SetChildIndex(this.tbPreSuf, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tbDeleteParam, 0);
            this.Controls.SetChildIndex(this.btnCommit, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.lblErrorShow, 0);
            this.Controls.SetChildIndex(this.label_ChangeSelected, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_line;
        private Melrorix.MyControl.MyButton btnCancel;
        private Melrorix.MyControl.MyButton btnCommit;
        private Melrorix.MyControl.MyTextBox tbDeleteParam;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioSuf;
        private System.Windows.Forms.RadioButton radioPre;
        private Melrorix.MyControl.MyTextBox tbPreSuf;
        private System.Windows.Forms.Label label_ReplaceTo;
        private System.Windows.Forms.Label label_OriginalText;
        private Melrorix.MyControl.MyTextBox tbNew;
        private Melrorix.MyControl.MyTextBox tbOrigin;
        private Melrorix.MyControl.MyTextBox tbSetAll;
        private System.Windows.Forms.RadioButton radioDeleteAll;
        private System.Windows.Forms.RadioButton radioDeleteParam;
        private System.Windows.Forms.RadioButton radioPreSuf;
        private System.Windows.Forms.RadioButton radioReplace;
        private System.Windows.Forms.RadioButton radioSetAll;
        private System.Windows.Forms.Label lblErrorShow;
        private System.Windows.Forms.Label label_ChangeSelected;
        private System.Windows.Forms.CheckBox cbMobileShowUrl;
        private System.Windows.Forms.CheckBox cbMobileVisitUrl;
        private System.Windows.Forms.CheckBox cbShowUrl;
        private System.Windows.Forms.CheckBox cbVisitUrl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox cbSubchain;
        private System.Windows.Forms.CheckBox cbPic;
        private System.Windows.Forms.CheckBox cbActivityUrl;
        private System.Windows.Forms.CheckBox cbColumnsUrl;
        private System.Windows.Forms.CheckBox cbMainImg;
        private System.Windows.Forms.CheckBox cbActivityImg;
        private System.Windows.Forms.CheckBox cbActivitySubchain;
        private System.Windows.Forms.CheckBox cbActivityDes;
    }
}
