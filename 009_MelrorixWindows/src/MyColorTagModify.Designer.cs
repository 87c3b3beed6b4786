namespace Melrorix.Windows
{
    partial class MyColorTagModify
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rb_Red = new Melrorix.MyControl.MyRadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_Red = new System.Windows.Forms.Label();
            this.lb_Blue = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rb_Blue = new Melrorix.MyControl.MyRadioButton();
            this.lb_Yellow = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.rb_Yellow = new Melrorix.MyControl.MyRadioButton();
            this.lb_Green = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.rb_Green = new Melrorix.MyControl.MyRadioButton();
            this.lb_Gray = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.rb_Gray = new Melrorix.MyControl.MyRadioButton();
            this.lb_None = new System.Windows.Forms.Label();
            this.rb_None = new Melrorix.MyControl.MyRadioButton();
            this.btn_cantel = new Melrorix.MyControl.MyButton();
            this.btn_ok = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(462, 34);
            this.dialogHeader1.Title = "标记更改";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label1.Location = new System.Drawing.Point(12, 232);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(430, 1);
            this.label1.TabIndex = 53;
            this.label1.Text = "label1";
            // 
            // rb_Red
            // 
            this.rb_Red.AutoSize = true;
            this.rb_Red.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_Red.Location = new System.Drawing.Point(27, 57);
            this.rb_Red.Name = "rb_Red";
            this.rb_Red.Size = new System.Drawing.Size(14, 13);
            this.rb_Red.TabIndex = 54;
            this.rb_Red.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_Red.UseCompatibleTextRendering = true;
            this.rb_Red.UseVisualStyleBackColor = true;
            this.rb_Red.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Melrorix.Windows.Properties.Resources.color_red;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(53, 57);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 14);
            this.pictureBox1.TabIndex = 55;
            this.pictureBox1.TabStop = false;
            // 
            // lb_Red
            // 
            this.lb_Red.AutoSize = true;
            this.lb_Red.Location = new System.Drawing.Point(80, 58);
            this.lb_Red.Name = "lb_Red";
            this.lb_Red.Size = new System.Drawing.Size(53, 12);
            this.lb_Red.TabIndex = 56;
            this.lb_Red.Text = "红色标记";
            // 
            // lb_Blue
            // 
            this.lb_Blue.AutoSize = true;
            this.lb_Blue.Location = new System.Drawing.Point(295, 57);
            this.lb_Blue.Name = "lb_Blue";
            this.lb_Blue.Size = new System.Drawing.Size(53, 12);
            this.lb_Blue.TabIndex = 59;
            this.lb_Blue.Text = "蓝色标记";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Melrorix.Windows.Properties.Resources.color_blue;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(268, 56);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(14, 14);
            this.pictureBox2.TabIndex = 58;
            this.pictureBox2.TabStop = false;
            // 
            // rb_Blue
            // 
            this.rb_Blue.AutoSize = true;
            this.rb_Blue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_Blue.Location = new System.Drawing.Point(242, 56);
            this.rb_Blue.Name = "rb_Blue";
            this.rb_Blue.Size = new System.Drawing.Size(14, 13);
            this.rb_Blue.TabIndex = 57;
            this.rb_Blue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_Blue.UseCompatibleTextRendering = true;
            this.rb_Blue.UseVisualStyleBackColor = true;
            this.rb_Blue.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // lb_Yellow
            // 
            this.lb_Yellow.AutoSize = true;
            this.lb_Yellow.Location = new System.Drawing.Point(80, 104);
            this.lb_Yellow.Name = "lb_Yellow";
            this.lb_Yellow.Size = new System.Drawing.Size(53, 12);
            this.lb_Yellow.TabIndex = 62;
            this.lb_Yellow.Text = "黄色标记";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Melrorix.Windows.Properties.Resources.color_yellow;
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(53, 103);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(14, 14);
            this.pictureBox3.TabIndex = 61;
            this.pictureBox3.TabStop = false;
            // 
            // rb_Yellow
            // 
            this.rb_Yellow.AutoSize = true;
            this.rb_Yellow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_Yellow.Location = new System.Drawing.Point(27, 103);
            this.rb_Yellow.Name = "rb_Yellow";
            this.rb_Yellow.Size = new System.Drawing.Size(14, 13);
            this.rb_Yellow.TabIndex = 60;
            this.rb_Yellow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_Yellow.UseCompatibleTextRendering = true;
            this.rb_Yellow.UseVisualStyleBackColor = true;
            this.rb_Yellow.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // lb_Green
            // 
            this.lb_Green.AutoSize = true;
            this.lb_Green.Location = new System.Drawing.Point(295, 103);
            this.lb_Green.Name = "lb_Green";
            this.lb_Green.Size = new System.Drawing.Size(53, 12);
            this.lb_Green.TabIndex = 65;
            this.lb_Green.Text = "绿色标记";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Melrorix.Windows.Properties.Resources.color_green;
            this.pictureBox4.InitialImage = null;
            this.pictureBox4.Location = new System.Drawing.Point(268, 102);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(14, 14);
            this.pictureBox4.TabIndex = 64;
            this.pictureBox4.TabStop = false;
            // 
            // rb_Green
            // 
            this.rb_Green.AutoSize = true;
            this.rb_Green.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_Green.Location = new System.Drawing.Point(242, 102);
            this.rb_Green.Name = "rb_Green";
            this.rb_Green.Size = new System.Drawing.Size(14, 13);
            this.rb_Green.TabIndex = 63;
            this.rb_Green.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_Green.UseCompatibleTextRendering = true;
            this.rb_Green.UseVisualStyleBackColor = true;
            this.rb_Green.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // lb_Gray
            // 
            this.lb_Gray.AutoSize = true;
            this.lb_Gray.Location = new System.Drawing.Point(80, 153);
            this.lb_Gray.Name = "lb_Gray";
            this.lb_Gray.Size = new System.Drawing.Size(53, 12);
            this.lb_Gray.TabIndex = 68;
            this.lb_Gray.Text = "灰色标记";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Melrorix.Windows.Properties.Resources.color_gray;
            this.pictureBox5.InitialImage = null;
            this.pictureBox5.Location = new System.Drawing.Point(53, 152);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(14, 14);
            this.pictureBox5.TabIndex = 67;
            this.pictureBox5.TabStop = false;
            // 
            // rb_Gray
            // 
            this.rb_Gray.AutoSize = true;
            this.rb_Gray.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_Gray.Location = new System.Drawing.Point(27, 151);
            this.rb_Gray.Name = "rb_Gray";
            this.rb_Gray.Size = new System.Drawing.Size(14, 13);
            this.rb_Gray.TabIndex = 66;
            this.rb_Gray.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_Gray.UseCompatibleTextRendering = true;
            this.rb_Gray.UseVisualStyleBackColor = true;
            this.rb_Gray.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // lb_None
            // 
            this.lb_None.AutoSize = true;
            this.lb_None.Location = new System.Drawing.Point(266, 152);
            this.lb_None.Name = "lb_None";
            this.lb_None.Size = new System.Drawing.Size(41, 12);
            this.lb_None.TabIndex = 71;
            this.lb_None.Text = "无标记";
            // 
            // rb_None
            // 
            this.rb_None.AutoSize = true;
            this.rb_None.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rb_None.Location = new System.Drawing.Point(242, 151);
            this.rb_None.Name = "rb_None";
            this.rb_None.Size = new System.Drawing.Size(14, 13);
            this.rb_None.TabIndex = 69;
            this.rb_None.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rb_None.UseCompatibleTextRendering = true;
            this.rb_None.UseVisualStyleBackColor = true;
            this.rb_None.CheckedChanged += new System.EventHandler(this.rb_Red_CheckedChanged);
            // 
            // btn_cantel
            // 
            this.btn_cantel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_cantel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_cantel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cantel.Location = new System.Drawing.Point(248, 248);
            this.btn_cantel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_cantel.Name = "btn_cantel";
            this.btn_cantel.Size = new System.Drawing.Size(73, 30);
            this.btn_cantel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_cantel.TabIndex = 72;
            this.btn_cantel.Text = "取消";
            this.btn_cantel.UseVisualStyleBackColor = true;
            this.btn_cantel.Click += new System.EventHandler(this.btn_cantel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ok.Location = new System.Drawing.Point(101, 248);
            this.btn_ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(86, 30);
            this.btn_ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_ok.TabIndex = 73;
            this.btn_ok.Text = "确定";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(24, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(343, 14);
            this.label2.TabIndex = 74;
            this.label2.Text = "注：标记内容只支持在后台修改，可通过下载功能同步";
            // 
            // MyColorTagModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 295);
            this.CloseButton = true;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_cantel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lb_None);
            this.Controls.Add(this.rb_None);
            this.Controls.Add(this.lb_Gray);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.rb_Gray);
            this.Controls.Add(this.lb_Green);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.rb_Green);
            this.Controls.Add(this.lb_Yellow);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.rb_Yellow);
            this.Controls.Add(this.lb_Blue);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.rb_Blue);
            this.Controls.Add(this.lb_Red);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.rb_Red);
            this.Controls.Add(this.label1);
            this.HeaderText = "标记更改";
            this.Name = "MyColorTagModify";
            this.Text = "标记修改";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.rb_Red, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lb_Red, 0);
            this.Controls.SetChildIndex(this.rb_Blue, 0);
            this.Controls.SetChildIndex(this.pictureBox2, 0);
            this.Controls.SetChildIndex(this.lb_Blue, 0);
            this.Controls.SetChildIndex(this.rb_Yellow, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(this.lb_Yellow, 0);
            this.Controls.SetChildIndex(this.rb_Green, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.lb_Green, 0);
            this.Controls.SetChildIndex(this.rb_Gray, 0);
            this.Controls.SetChildIndex(this.pictureBox5, 0);
            this.Controls.SetChildIndex(this.lb_Gray, 0);
            this.Controls.SetChildIndex(this.rb_None, 0);
            this.Controls.SetChildIndex(this.lb_None, 0);
            this.Controls.SetChildIndex(this.btn_ok, 0);
            this.Controls.SetChildIndex(this.btn_cantel, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;

        public int TagValue { get; set; }

        private Melrorix.MyControl.MyRadioButton rb_Red;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lb_Red;
        private System.Windows.Forms.Label lb_Blue;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Melrorix.MyControl.MyRadioButton rb_Blue;
        private System.Windows.Forms.Label lb_Yellow;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Melrorix.MyControl.MyRadioButton rb_Yellow;
        private System.Windows.Forms.Label lb_Green;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Melrorix.MyControl.MyRadioButton rb_Green;
        private System.Windows.Forms.Label lb_Gray;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Melrorix.MyControl.MyRadioButton rb_Gray;
        private System.Windows.Forms.Label lb_None;
        private Melrorix.MyControl.MyRadioButton rb_None;
        private Melrorix.MyControl.MyButton btn_cantel;
        private Melrorix.MyControl.MyButton btn_ok;
        private System.Windows.Forms.Label label2;
    }
}
