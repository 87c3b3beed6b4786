namespace Melrorix.Windows.MyControl
{
    partial class MySpercrownideaColumnEdit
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
            this.pllist1 = new System.Windows.Forms.Panel();
            this.lbError = new System.Windows.Forms.Label();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.lbName4x = new System.Windows.Forms.Label();
            this.lbName3x = new System.Windows.Forms.Label();
            this.lbName2x = new System.Windows.Forms.Label();
            this.lbName1x = new System.Windows.Forms.Label();
            this.lbUrl4x = new System.Windows.Forms.Label();
            this.lbUrl3x = new System.Windows.Forms.Label();
            this.lbUrl2x = new System.Windows.Forms.Label();
            this.tbName1x = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbName2x = new Melrorix.MyControl.MyTextBox(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.tbName3x = new Melrorix.MyControl.MyTextBox(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.tbName4x = new Melrorix.MyControl.MyTextBox(this.components);
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label1x = new System.Windows.Forms.Label();
            this.label2x = new System.Windows.Forms.Label();
            this.label3x = new System.Windows.Forms.Label();
            this.label4x = new System.Windows.Forms.Label();
            this.tbUrl2x = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbUrl3x = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbUrl4x = new Melrorix.MyControl.MyTextBox(this.components);
            this.pllist1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pllist1
            // 
            this.pllist1.Controls.Add(this.lbError);
            this.pllist1.Controls.Add(this.btCancel);
            this.pllist1.Controls.Add(this.btOK);
            this.pllist1.Controls.Add(this.lbName4x);
            this.pllist1.Controls.Add(this.lbName3x);
            this.pllist1.Controls.Add(this.lbName2x);
            this.pllist1.Controls.Add(this.lbName1x);
            this.pllist1.Controls.Add(this.lbUrl4x);
            this.pllist1.Controls.Add(this.lbUrl3x);
            this.pllist1.Controls.Add(this.lbUrl2x);
            this.pllist1.Controls.Add(this.tbName1x);
            this.pllist1.Controls.Add(this.tbName2x);
            this.pllist1.Controls.Add(this.label19);
            this.pllist1.Controls.Add(this.tbName3x);
            this.pllist1.Controls.Add(this.label21);
            this.pllist1.Controls.Add(this.tbName4x);
            this.pllist1.Controls.Add(this.label22);
            this.pllist1.Controls.Add(this.label23);
            this.pllist1.Controls.Add(this.label45);
            this.pllist1.Controls.Add(this.label46);
            this.pllist1.Controls.Add(this.label47);
            this.pllist1.Controls.Add(this.label1x);
            this.pllist1.Controls.Add(this.label2x);
            this.pllist1.Controls.Add(this.label3x);
            this.pllist1.Controls.Add(this.label4x);
            this.pllist1.Controls.Add(this.tbUrl2x);
            this.pllist1.Controls.Add(this.tbUrl3x);
            this.pllist1.Controls.Add(this.tbUrl4x);
            this.pllist1.Location = new System.Drawing.Point(1, 34);
            this.pllist1.Name = "pllist1";
            this.pllist1.Size = new System.Drawing.Size(404, 328);
            this.pllist1.TabIndex = 2;
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(10, 232);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(0, 12);
            this.lbError.TabIndex = 383;
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(198, 277);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 382;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(74, 277);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 381;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lbName4x
            // 
            this.lbName4x.AutoSize = true;
            this.lbName4x.ForeColor = System.Drawing.Color.Gray;
            this.lbName4x.Location = new System.Drawing.Point(89, 175);
            this.lbName4x.Name = "lbName4x";
            this.lbName4x.Size = new System.Drawing.Size(29, 12);
            this.lbName4x.TabIndex = 380;
            this.lbName4x.Text = "0/14";
            // 
            // lbName3x
            // 
            this.lbName3x.AutoSize = true;
            this.lbName3x.ForeColor = System.Drawing.Color.Gray;
            this.lbName3x.Location = new System.Drawing.Point(89, 131);
            this.lbName3x.Name = "lbName3x";
            this.lbName3x.Size = new System.Drawing.Size(29, 12);
            this.lbName3x.TabIndex = 379;
            this.lbName3x.Text = "0/14";
            // 
            // lbName2x
            // 
            this.lbName2x.AutoSize = true;
            this.lbName2x.ForeColor = System.Drawing.Color.Gray;
            this.lbName2x.Location = new System.Drawing.Point(89, 85);
            this.lbName2x.Name = "lbName2x";
            this.lbName2x.Size = new System.Drawing.Size(29, 12);
            this.lbName2x.TabIndex = 378;
            this.lbName2x.Text = "0/14";
            // 
            // lbName1x
            // 
            this.lbName1x.AutoSize = true;
            this.lbName1x.ForeColor = System.Drawing.Color.Gray;
            this.lbName1x.Location = new System.Drawing.Point(89, 34);
            this.lbName1x.Name = "lbName1x";
            this.lbName1x.Size = new System.Drawing.Size(29, 12);
            this.lbName1x.TabIndex = 377;
            this.lbName1x.Text = "0/14";
            // 
            // lbUrl4x
            // 
            this.lbUrl4x.AutoSize = true;
            this.lbUrl4x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUrl4x.ForeColor = System.Drawing.Color.Gray;
            this.lbUrl4x.Location = new System.Drawing.Point(232, 175);
            this.lbUrl4x.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbUrl4x.Name = "lbUrl4x";
            this.lbUrl4x.Size = new System.Drawing.Size(59, 12);
            this.lbUrl4x.TabIndex = 374;
            this.lbUrl4x.Text = "0/1017";
            this.lbUrl4x.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbUrl3x
            // 
            this.lbUrl3x.AutoSize = true;
            this.lbUrl3x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUrl3x.ForeColor = System.Drawing.Color.Gray;
            this.lbUrl3x.Location = new System.Drawing.Point(231, 131);
            this.lbUrl3x.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbUrl3x.Name = "lbUrl3x";
            this.lbUrl3x.Size = new System.Drawing.Size(59, 12);
            this.lbUrl3x.TabIndex = 375;
            this.lbUrl3x.Text = "0/1017";
            this.lbUrl3x.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbUrl2x
            // 
            this.lbUrl2x.AutoSize = true;
            this.lbUrl2x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUrl2x.ForeColor = System.Drawing.Color.Gray;
            this.lbUrl2x.Location = new System.Drawing.Point(231, 85);
            this.lbUrl2x.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbUrl2x.Name = "lbUrl2x";
            this.lbUrl2x.Size = new System.Drawing.Size(59, 12);
            this.lbUrl2x.TabIndex = 376;
            this.lbUrl2x.Text = "0/1017";
            this.lbUrl2x.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbName1x
            // 
            this.tbName1x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbName1x.DefaultValue = null;
            this.tbName1x.Format = "";
            this.tbName1x.FormatOut = null;
            this.tbName1x.Location = new System.Drawing.Point(53, 56);
            this.tbName1x.MaxLength = 14;
            this.tbName1x.Multiline = true;
            this.tbName1x.Name = "tbName1x";
            this.tbName1x.Size = new System.Drawing.Size(95, 21);
            this.tbName1x.TabIndex = 370;
            this.tbName1x.Tag = "";
            this.tbName1x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tbName2x
            // 
            this.tbName2x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbName2x.DefaultValue = null;
            this.tbName2x.Format = "";
            this.tbName2x.FormatOut = null;
            this.tbName2x.Location = new System.Drawing.Point(53, 103);
            this.tbName2x.MaxLength = 14;
            this.tbName2x.Multiline = true;
            this.tbName2x.Name = "tbName2x";
            this.tbName2x.Size = new System.Drawing.Size(95, 21);
            this.tbName2x.TabIndex = 371;
            this.tbName2x.Tag = "";
            this.tbName2x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.Location = new System.Drawing.Point(179, 106);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 12);
            this.label19.TabIndex = 367;
            this.label19.Text = "URL：";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbName3x
            // 
            this.tbName3x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbName3x.DefaultValue = null;
            this.tbName3x.Format = "";
            this.tbName3x.FormatOut = null;
            this.tbName3x.Location = new System.Drawing.Point(53, 149);
            this.tbName3x.MaxLength = 14;
            this.tbName3x.Multiline = true;
            this.tbName3x.Name = "tbName3x";
            this.tbName3x.Size = new System.Drawing.Size(95, 21);
            this.tbName3x.TabIndex = 373;
            this.tbName3x.Tag = "";
            this.tbName3x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(179, 152);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 12);
            this.label21.TabIndex = 366;
            this.label21.Text = "URL：";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbName4x
            // 
            this.tbName4x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbName4x.DefaultValue = null;
            this.tbName4x.Format = "";
            this.tbName4x.FormatOut = null;
            this.tbName4x.Location = new System.Drawing.Point(53, 193);
            this.tbName4x.MaxLength = 14;
            this.tbName4x.Multiline = true;
            this.tbName4x.Name = "tbName4x";
            this.tbName4x.Size = new System.Drawing.Size(95, 21);
            this.tbName4x.TabIndex = 372;
            this.tbName4x.Tag = "";
            this.tbName4x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new System.Drawing.Point(179, 196);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 12);
            this.label22.TabIndex = 368;
            this.label22.Text = "URL：";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(10, 59);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 369;
            this.label23.Text = "名称：";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label45.Location = new System.Drawing.Point(10, 106);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(41, 12);
            this.label45.TabIndex = 365;
            this.label45.Text = "名称：";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label46.Location = new System.Drawing.Point(10, 152);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(41, 12);
            this.label46.TabIndex = 363;
            this.label46.Text = "名称：";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.Location = new System.Drawing.Point(10, 196);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 364;
            this.label47.Text = "名称：";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1x
            // 
            this.label1x.AutoSize = true;
            this.label1x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1x.Location = new System.Drawing.Point(8, 34);
            this.label1x.Name = "label1x";
            this.label1x.Size = new System.Drawing.Size(78, 12);
            this.label1x.TabIndex = 357;
            this.label1x.Text = "第1行第1列:";
            // 
            // label2x
            // 
            this.label2x.AutoSize = true;
            this.label2x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2x.Location = new System.Drawing.Point(8, 85);
            this.label2x.Name = "label2x";
            this.label2x.Size = new System.Drawing.Size(71, 12);
            this.label2x.TabIndex = 361;
            this.label2x.Text = "第2行第1列";
            // 
            // label3x
            // 
            this.label3x.AutoSize = true;
            this.label3x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3x.Location = new System.Drawing.Point(8, 131);
            this.label3x.Name = "label3x";
            this.label3x.Size = new System.Drawing.Size(71, 12);
            this.label3x.TabIndex = 362;
            this.label3x.Text = "第3行第1列";
            // 
            // label4x
            // 
            this.label4x.AutoSize = true;
            this.label4x.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4x.Location = new System.Drawing.Point(8, 175);
            this.label4x.Name = "label4x";
            this.label4x.Size = new System.Drawing.Size(71, 12);
            this.label4x.TabIndex = 360;
            this.label4x.Text = "第4行第1列";
            // 
            // tbUrl2x
            // 
            this.tbUrl2x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl2x.DefaultValue = null;
            this.tbUrl2x.Format = "";
            this.tbUrl2x.FormatOut = null;
            this.tbUrl2x.Location = new System.Drawing.Point(214, 103);
            this.tbUrl2x.MaxLength = 1024;
            this.tbUrl2x.Name = "tbUrl2x";
            this.tbUrl2x.Size = new System.Drawing.Size(142, 21);
            this.tbUrl2x.TabIndex = 353;
            this.tbUrl2x.Tag = "";
            this.tbUrl2x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tbUrl3x
            // 
            this.tbUrl3x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl3x.DefaultValue = null;
            this.tbUrl3x.Format = "";
            this.tbUrl3x.FormatOut = null;
            this.tbUrl3x.Location = new System.Drawing.Point(214, 149);
            this.tbUrl3x.MaxLength = 1024;
            this.tbUrl3x.Name = "tbUrl3x";
            this.tbUrl3x.Size = new System.Drawing.Size(142, 21);
            this.tbUrl3x.TabIndex = 354;
            this.tbUrl3x.Tag = "";
            this.tbUrl3x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // tbUrl4x
            // 
            this.tbUrl4x.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl4x.DefaultValue = null;
            this.tbUrl4x.Format = "";
            this.tbUrl4x.FormatOut = null;
            this.tbUrl4x.Location = new System.Drawing.Point(214, 193);
            this.tbUrl4x.MaxLength = 1024;
            this.tbUrl4x.Name = "tbUrl4x";
            this.tbUrl4x.Size = new System.Drawing.Size(142, 21);
            this.tbUrl4x.TabIndex = 355;
            this.tbUrl4x.Tag = "";
            this.tbUrl4x.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // MySpercrownideaColumnEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 363);
            this.CloseButton = true;
            this.Controls.Add(this.pllist1);
            this.HeaderText = "修改列表（第一列）";
            this.Name = "MySpercrownideaColumnEdit";
            this.Text = "MySpercrownideaColumnsEdit";
            this.Load += new System.EventHandler(this.MySpercrownideaColumnEdit_Load);
            this.Controls.SetChildIndex(this.pllist1, 0);
            this.pllist1.ResumeLayout(false);
            this.pllist1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pllist1;
        private System.Windows.Forms.Label lbName4x;
        private System.Windows.Forms.Label lbName3x;
        private System.Windows.Forms.Label lbName2x;
        private System.Windows.Forms.Label lbName1x;
        private System.Windows.Forms.Label lbUrl4x;
        private System.Windows.Forms.Label lbUrl3x;
        private System.Windows.Forms.Label lbUrl2x;
        private Melrorix.MyControl.MyTextBox tbName1x;
        private Melrorix.MyControl.MyTextBox tbName2x;
        private System.Windows.Forms.Label label19;
        private Melrorix.MyControl.MyTextBox tbName3x;
        private System.Windows.Forms.Label label21;
        private Melrorix.MyControl.MyTextBox tbName4x;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label1x;
        private System.Windows.Forms.Label label2x;
        private System.Windows.Forms.Label label3x;
        private System.Windows.Forms.Label label4x;
        private Melrorix.MyControl.MyTextBox tbUrl2x;
        private Melrorix.MyControl.MyTextBox tbUrl3x;
        private Melrorix.MyControl.MyTextBox tbUrl4x;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btOK;
        private System.Windows.Forms.Label lbError;
    }
}
