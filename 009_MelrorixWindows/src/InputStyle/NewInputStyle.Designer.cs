namespace Melrorix.Windows.InputStyle
{
    partial class NewInputStyle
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_SubTitleLength = new System.Windows.Forms.Label();
            this.label_SubTitle = new System.Windows.Forms.Label();
            this.label_MainTitleLength = new System.Windows.Forms.Label();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Picture = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.wbInputStyle = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Pic_Warning = new System.Windows.Forms.Label();
            this.subTitle_Warning = new System.Windows.Forms.Label();
            this.title_Warning = new System.Windows.Forms.Label();
            this.bt_DelPic = new Melrorix.MyControl.MyButton();
            this.bt_UploadPic = new Melrorix.MyControl.MyButton();
            this.btn_DescOne = new Melrorix.MyControl.MyButton();
            this.btn_InsertWildCards = new Melrorix.MyControl.MyButton();
            this.textBox_SubTitle = new Melrorix.MyControl.MyTextBox(this.components);
            this.textBox_MainTitle = new Melrorix.MyControl.MyTextBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label_SubTitleLength
            // 
            this.label_SubTitleLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SubTitleLength.Location = new System.Drawing.Point(314, 90);
            this.label_SubTitleLength.Name = "label_SubTitleLength";
            this.label_SubTitleLength.Size = new System.Drawing.Size(132, 12);
            this.label_SubTitleLength.TabIndex = 27;
            this.label_SubTitleLength.Text = "还可以输入34个字节";
            this.label_SubTitleLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_SubTitle
            // 
            this.label_SubTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SubTitle.Location = new System.Drawing.Point(29, 89);
            this.label_SubTitle.Name = "label_SubTitle";
            this.label_SubTitle.Size = new System.Drawing.Size(66, 12);
            this.label_SubTitle.TabIndex = 26;
            this.label_SubTitle.Text = "副标题：";
            this.label_SubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_MainTitleLength
            // 
            this.label_MainTitleLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MainTitleLength.Location = new System.Drawing.Point(314, 19);
            this.label_MainTitleLength.Name = "label_MainTitleLength";
            this.label_MainTitleLength.Size = new System.Drawing.Size(132, 12);
            this.label_MainTitleLength.TabIndex = 24;
            this.label_MainTitleLength.Text = "还可以输入24个字节";
            this.label_MainTitleLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Title
            // 
            this.label_Title.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Title.Location = new System.Drawing.Point(29, 18);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(66, 12);
            this.label_Title.TabIndex = 23;
            this.label_Title.Text = "主标题：";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Picture
            // 
            this.label_Picture.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Picture.Location = new System.Drawing.Point(23, 162);
            this.label_Picture.Name = "label_Picture";
            this.label_Picture.Size = new System.Drawing.Size(66, 12);
            this.label_Picture.TabIndex = 26;
            this.label_Picture.Text = "图片：";
            this.label_Picture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox
            // 
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox.Location = new System.Drawing.Point(89, 206);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(60, 60);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 31;
            this.pictureBox.TabStop = false;
            // 
            // wbInputStyle
            // 
            this.wbInputStyle.IsWebBrowserContextMenuEnabled = false;
            this.wbInputStyle.Location = new System.Drawing.Point(470, 44);
            this.wbInputStyle.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbInputStyle.Name = "wbInputStyle";
            this.wbInputStyle.ScrollBarsEnabled = false;
            this.wbInputStyle.Size = new System.Drawing.Size(262, 74);
            this.wbInputStyle.TabIndex = 32;
            this.wbInputStyle.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(452, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 12);
            this.label1.TabIndex = 26;
            this.label1.Text = "样式预览：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(449, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 20);
            this.label2.TabIndex = 26;
            this.label2.Text = "预览效果可能与最终呈现效果略有不同";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(23, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 12);
            this.label3.TabIndex = 214;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(23, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 12);
            this.label4.TabIndex = 215;
            this.label4.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(23, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 12);
            this.label5.TabIndex = 216;
            this.label5.Text = "*";
            // 
            // Pic_Warning
            // 
            this.Pic_Warning.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Pic_Warning.ForeColor = System.Drawing.Color.Red;
            this.Pic_Warning.Location = new System.Drawing.Point(87, 186);
            this.Pic_Warning.Name = "Pic_Warning";
            this.Pic_Warning.Size = new System.Drawing.Size(188, 12);
            this.Pic_Warning.TabIndex = 27;
            this.Pic_Warning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // subTitle_Warning
            // 
            this.subTitle_Warning.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.subTitle_Warning.ForeColor = System.Drawing.Color.Red;
            this.subTitle_Warning.Location = new System.Drawing.Point(194, 117);
            this.subTitle_Warning.Name = "subTitle_Warning";
            this.subTitle_Warning.Size = new System.Drawing.Size(188, 12);
            this.subTitle_Warning.TabIndex = 27;
            this.subTitle_Warning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // title_Warning
            // 
            this.title_Warning.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.title_Warning.ForeColor = System.Drawing.Color.Red;
            this.title_Warning.Location = new System.Drawing.Point(194, 46);
            this.title_Warning.Name = "title_Warning";
            this.title_Warning.Size = new System.Drawing.Size(188, 12);
            this.title_Warning.TabIndex = 27;
            this.title_Warning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bt_DelPic
            // 
            this.bt_DelPic.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.bt_DelPic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.bt_DelPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_DelPic.Location = new System.Drawing.Point(178, 158);
            this.bt_DelPic.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.bt_DelPic.Name = "bt_DelPic";
            this.bt_DelPic.Size = new System.Drawing.Size(70, 20);
            this.bt_DelPic.State = Melrorix.MyControl.MyButtonState.Normal;
            this.bt_DelPic.TabIndex = 30;
            this.bt_DelPic.Text = "删除图片";
            this.bt_DelPic.UseVisualStyleBackColor = true;
            this.bt_DelPic.Click += new System.EventHandler(this.bt_DelPic_Click);
            // 
            // bt_UploadPic
            // 
            this.bt_UploadPic.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.bt_UploadPic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.bt_UploadPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_UploadPic.Location = new System.Drawing.Point(89, 158);
            this.bt_UploadPic.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.bt_UploadPic.Name = "bt_UploadPic";
            this.bt_UploadPic.Size = new System.Drawing.Size(70, 20);
            this.bt_UploadPic.State = Melrorix.MyControl.MyButtonState.Normal;
            this.bt_UploadPic.TabIndex = 30;
            this.bt_UploadPic.Text = "上传图片";
            this.bt_UploadPic.UseVisualStyleBackColor = true;
            this.bt_UploadPic.Click += new System.EventHandler(this.bt_UploadPic_Click);
            // 
            // btn_DescOne
            // 
            this.btn_DescOne.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_DescOne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_DescOne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_DescOne.Location = new System.Drawing.Point(89, 113);
            this.btn_DescOne.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_DescOne.Name = "btn_DescOne";
            this.btn_DescOne.Size = new System.Drawing.Size(99, 20);
            this.btn_DescOne.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_DescOne.TabIndex = 30;
            this.btn_DescOne.Text = "插入通配符";
            this.btn_DescOne.UseVisualStyleBackColor = true;
            this.btn_DescOne.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_InsertWildCards
            // 
            this.btn_InsertWildCards.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_InsertWildCards.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_InsertWildCards.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_InsertWildCards.Location = new System.Drawing.Point(89, 42);
            this.btn_InsertWildCards.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_InsertWildCards.Name = "btn_InsertWildCards";
            this.btn_InsertWildCards.Size = new System.Drawing.Size(99, 20);
            this.btn_InsertWildCards.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_InsertWildCards.TabIndex = 29;
            this.btn_InsertWildCards.Text = "插入通配符";
            this.btn_InsertWildCards.UseVisualStyleBackColor = true;
            this.btn_InsertWildCards.Click += new System.EventHandler(this.btn_Click);
            // 
            // textBox_SubTitle
            // 
            this.textBox_SubTitle.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_SubTitle.DefaultValue = null;
            this.textBox_SubTitle.Format = "";
            this.textBox_SubTitle.FormatOut = null;
            this.textBox_SubTitle.Location = new System.Drawing.Point(89, 86);
            this.textBox_SubTitle.MaxLength = 34;
            this.textBox_SubTitle.Name = "textBox_SubTitle";
            this.textBox_SubTitle.Size = new System.Drawing.Size(228, 21);
            this.textBox_SubTitle.TabIndex = 28;
            this.textBox_SubTitle.Tag = "34";
            this.textBox_SubTitle.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBox_MainTitle
            // 
            this.textBox_MainTitle.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_MainTitle.DefaultValue = null;
            this.textBox_MainTitle.Format = "";
            this.textBox_MainTitle.FormatOut = null;
            this.textBox_MainTitle.Location = new System.Drawing.Point(89, 15);
            this.textBox_MainTitle.MaxLength = 24;
            this.textBox_MainTitle.Name = "textBox_MainTitle";
            this.textBox_MainTitle.Size = new System.Drawing.Size(228, 21);
            this.textBox_MainTitle.TabIndex = 25;
            this.textBox_MainTitle.Tag = "24";
            this.textBox_MainTitle.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // NewInputStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbInputStyle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.bt_DelPic);
            this.Controls.Add(this.bt_UploadPic);
            this.Controls.Add(this.btn_DescOne);
            this.Controls.Add(this.btn_InsertWildCards);
            this.Controls.Add(this.textBox_SubTitle);
            this.Controls.Add(this.title_Warning);
            this.Controls.Add(this.subTitle_Warning);
            this.Controls.Add(this.Pic_Warning);
            this.Controls.Add(this.label_SubTitleLength);
            this.Controls.Add(this.label_Picture);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_SubTitle);
            this.Controls.Add(this.textBox_MainTitle);
            this.Controls.Add(this.label_MainTitleLength);
            this.Controls.Add(this.label_Title);
            this.Name = "NewInputStyle";
            this.Size = new System.Drawing.Size(740, 320);
            this.Load += new System.EventHandler(this.NewInputStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melrorix.MyControl.MyButton btn_DescOne;
        private Melrorix.MyControl.MyButton btn_InsertWildCards;
        private Melrorix.MyControl.MyTextBox textBox_SubTitle;
        private System.Windows.Forms.Label label_SubTitleLength;
        private System.Windows.Forms.Label label_SubTitle;
        private Melrorix.MyControl.MyTextBox textBox_MainTitle;
        private System.Windows.Forms.Label label_MainTitleLength;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_Picture;
        private Melrorix.MyControl.MyButton bt_UploadPic;
        private Melrorix.MyControl.MyButton bt_DelPic;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.WebBrowser wbInputStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label Pic_Warning;
        private System.Windows.Forms.Label subTitle_Warning;
        private System.Windows.Forms.Label title_Warning;
    }
}
