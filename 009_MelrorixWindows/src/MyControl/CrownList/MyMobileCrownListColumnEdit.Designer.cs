namespace Melrorix.Windows.MyControl.CrownList
{
    partial class MyMobileCrownListColumnEdit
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
            this.pContent = new System.Windows.Forms.Panel();
            this.rdTextAndUrl = new System.Windows.Forms.RadioButton();
            this.rdOnlyText = new System.Windows.Forms.RadioButton();
            this.lbError = new System.Windows.Forms.Label();
            this.pEdit4 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbSubchain4Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchain4Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbCol4Tip = new System.Windows.Forms.Label();
            this.lbSubchain4Name = new System.Windows.Forms.Label();
            this.lbSubchain4Url = new System.Windows.Forms.Label();
            this.pEdit3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSubchain3Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchain3Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbCol3Tip = new System.Windows.Forms.Label();
            this.lbSubchain3Name = new System.Windows.Forms.Label();
            this.lbSubchain3Url = new System.Windows.Forms.Label();
            this.pEdit2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSubchain2Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchain2Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbCol2Tip = new System.Windows.Forms.Label();
            this.lbSubchain2Name = new System.Windows.Forms.Label();
            this.lbSubchain2Url = new System.Windows.Forms.Label();
            this.pEdit1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSubchain1Url = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbSubchain1Name = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbCol1Tip = new System.Windows.Forms.Label();
            this.lbSubchain1Name = new System.Windows.Forms.Label();
            this.lbSubchain1Url = new System.Windows.Forms.Label();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.pContent.SuspendLayout();
            this.pEdit4.SuspendLayout();
            this.pEdit3.SuspendLayout();
            this.pEdit2.SuspendLayout();
            this.pEdit1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pContent
            // 
            this.pContent.Controls.Add(this.rdTextAndUrl);
            this.pContent.Controls.Add(this.rdOnlyText);
            this.pContent.Controls.Add(this.lbError);
            this.pContent.Controls.Add(this.pEdit4);
            this.pContent.Controls.Add(this.pEdit3);
            this.pContent.Controls.Add(this.pEdit2);
            this.pContent.Controls.Add(this.pEdit1);
            this.pContent.Controls.Add(this.btCancel);
            this.pContent.Controls.Add(this.btOK);
            this.pContent.Location = new System.Drawing.Point(1, 34);
            this.pContent.Margin = new System.Windows.Forms.Padding(0);
            this.pContent.Name = "pContent";
            this.pContent.Size = new System.Drawing.Size(462, 262);
            this.pContent.TabIndex = 2;
            // 
            // rdTextAndUrl
            // 
            this.rdTextAndUrl.AutoSize = true;
            this.rdTextAndUrl.Location = new System.Drawing.Point(267, 12);
            this.rdTextAndUrl.Name = "rdTextAndUrl";
            this.rdTextAndUrl.Size = new System.Drawing.Size(77, 16);
            this.rdTextAndUrl.TabIndex = 285;
            this.rdTextAndUrl.TabStop = true;
            this.rdTextAndUrl.Text = "文字带URL";
            this.rdTextAndUrl.UseVisualStyleBackColor = true;
            this.rdTextAndUrl.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdOnlyText
            // 
            this.rdOnlyText.AutoSize = true;
            this.rdOnlyText.Location = new System.Drawing.Point(71, 12);
            this.rdOnlyText.Name = "rdOnlyText";
            this.rdOnlyText.Size = new System.Drawing.Size(59, 16);
            this.rdOnlyText.TabIndex = 284;
            this.rdOnlyText.TabStop = true;
            this.rdOnlyText.Text = "仅文字";
            this.rdOnlyText.UseVisualStyleBackColor = true;
            this.rdOnlyText.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(11, 208);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(11, 19);
            this.lbError.TabIndex = 283;
            // 
            // pEdit4
            // 
            this.pEdit4.Controls.Add(this.label6);
            this.pEdit4.Controls.Add(this.label12);
            this.pEdit4.Controls.Add(this.tbSubchain4Url);
            this.pEdit4.Controls.Add(this.tbSubchain4Name);
            this.pEdit4.Controls.Add(this.lbCol4Tip);
            this.pEdit4.Controls.Add(this.lbSubchain4Name);
            this.pEdit4.Controls.Add(this.lbSubchain4Url);
            this.pEdit4.Location = new System.Drawing.Point(1, 160);
            this.pEdit4.Margin = new System.Windows.Forms.Padding(0);
            this.pEdit4.Name = "pEdit4";
            this.pEdit4.Size = new System.Drawing.Size(460, 40);
            this.pEdit4.TabIndex = 278;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 220;
            this.label6.Text = "名称：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label12.Location = new System.Drawing.Point(222, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 12);
            this.label12.TabIndex = 216;
            this.label12.Text = "URL：";
            // 
            // tbSubchain4Url
            // 
            this.tbSubchain4Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain4Url.DefaultValue = null;
            this.tbSubchain4Url.Format = "";
            this.tbSubchain4Url.FormatOut = null;
            this.tbSubchain4Url.Location = new System.Drawing.Point(266, 17);
            this.tbSubchain4Url.MaxLength = 1024;
            this.tbSubchain4Url.Name = "tbSubchain4Url";
            this.tbSubchain4Url.Size = new System.Drawing.Size(190, 21);
            this.tbSubchain4Url.TabIndex = 215;
            this.tbSubchain4Url.Tag = "";
            this.tbSubchain4Url.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            this.tbSubchain4Url.Leave += new System.EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain4Name
            // 
            this.tbSubchain4Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain4Name.DefaultValue = null;
            this.tbSubchain4Name.Format = "";
            this.tbSubchain4Name.FormatOut = null;
            this.tbSubchain4Name.Location = new System.Drawing.Point(70, 17);
            this.tbSubchain4Name.Margin = new System.Windows.Forms.Padding(0);
            this.tbSubchain4Name.MaxLength = 30;
            this.tbSubchain4Name.Multiline = true;
            this.tbSubchain4Name.Name = "tbSubchain4Name";
            this.tbSubchain4Name.Size = new System.Drawing.Size(140, 21);
            this.tbSubchain4Name.TabIndex = 212;
            this.tbSubchain4Name.Tag = "";
            this.tbSubchain4Name.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol4Tip
            // 
            this.lbCol4Tip.AutoSize = true;
            this.lbCol4Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCol4Tip.Location = new System.Drawing.Point(7, 4);
            this.lbCol4Tip.Name = "lbCol4Tip";
            this.lbCol4Tip.Size = new System.Drawing.Size(58, 12);
            this.lbCol4Tip.TabIndex = 211;
            this.lbCol4Tip.Text = "第1行4列";
            // 
            // lbSubchain4Name
            // 
            this.lbSubchain4Name.AutoSize = true;
            this.lbSubchain4Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain4Name.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain4Name.Location = new System.Drawing.Point(181, 2);
            this.lbSubchain4Name.Name = "lbSubchain4Name";
            this.lbSubchain4Name.Size = new System.Drawing.Size(29, 12);
            this.lbSubchain4Name.TabIndex = 213;
            this.lbSubchain4Name.Text = "0/30";
            this.lbSubchain4Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSubchain4Url
            // 
            this.lbSubchain4Url.AutoSize = true;
            this.lbSubchain4Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain4Url.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain4Url.Location = new System.Drawing.Point(400, 4);
            this.lbSubchain4Url.Margin = new System.Windows.Forms.Padding(0);
            this.lbSubchain4Url.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbSubchain4Url.Name = "lbSubchain4Url";
            this.lbSubchain4Url.Size = new System.Drawing.Size(59, 12);
            this.lbSubchain4Url.TabIndex = 214;
            this.lbSubchain4Url.Text = "0/1017";
            this.lbSubchain4Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pEdit3
            // 
            this.pEdit3.Controls.Add(this.label5);
            this.pEdit3.Controls.Add(this.label8);
            this.pEdit3.Controls.Add(this.tbSubchain3Url);
            this.pEdit3.Controls.Add(this.tbSubchain3Name);
            this.pEdit3.Controls.Add(this.lbCol3Tip);
            this.pEdit3.Controls.Add(this.lbSubchain3Name);
            this.pEdit3.Controls.Add(this.lbSubchain3Url);
            this.pEdit3.Location = new System.Drawing.Point(1, 120);
            this.pEdit3.Margin = new System.Windows.Forms.Padding(0);
            this.pEdit3.Name = "pEdit3";
            this.pEdit3.Size = new System.Drawing.Size(460, 40);
            this.pEdit3.TabIndex = 277;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 219;
            this.label5.Text = "名称：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label8.Location = new System.Drawing.Point(222, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 12);
            this.label8.TabIndex = 216;
            this.label8.Text = "URL：";
            // 
            // tbSubchain3Url
            // 
            this.tbSubchain3Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain3Url.DefaultValue = null;
            this.tbSubchain3Url.Format = "";
            this.tbSubchain3Url.FormatOut = null;
            this.tbSubchain3Url.Location = new System.Drawing.Point(266, 17);
            this.tbSubchain3Url.MaxLength = 1024;
            this.tbSubchain3Url.Name = "tbSubchain3Url";
            this.tbSubchain3Url.Size = new System.Drawing.Size(190, 21);
            this.tbSubchain3Url.TabIndex = 215;
            this.tbSubchain3Url.Tag = "";
            this.tbSubchain3Url.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            this.tbSubchain3Url.Leave += new System.EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain3Name
            // 
            this.tbSubchain3Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain3Name.DefaultValue = null;
            this.tbSubchain3Name.Format = "";
            this.tbSubchain3Name.FormatOut = null;
            this.tbSubchain3Name.Location = new System.Drawing.Point(70, 17);
            this.tbSubchain3Name.Margin = new System.Windows.Forms.Padding(0);
            this.tbSubchain3Name.MaxLength = 30;
            this.tbSubchain3Name.Multiline = true;
            this.tbSubchain3Name.Name = "tbSubchain3Name";
            this.tbSubchain3Name.Size = new System.Drawing.Size(140, 21);
            this.tbSubchain3Name.TabIndex = 212;
            this.tbSubchain3Name.Tag = "";
            this.tbSubchain3Name.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol3Tip
            // 
            this.lbCol3Tip.AutoSize = true;
            this.lbCol3Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCol3Tip.Location = new System.Drawing.Point(7, 4);
            this.lbCol3Tip.Name = "lbCol3Tip";
            this.lbCol3Tip.Size = new System.Drawing.Size(58, 12);
            this.lbCol3Tip.TabIndex = 211;
            this.lbCol3Tip.Text = "第1行3列";
            // 
            // lbSubchain3Name
            // 
            this.lbSubchain3Name.AutoSize = true;
            this.lbSubchain3Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain3Name.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain3Name.Location = new System.Drawing.Point(181, 2);
            this.lbSubchain3Name.Name = "lbSubchain3Name";
            this.lbSubchain3Name.Size = new System.Drawing.Size(29, 12);
            this.lbSubchain3Name.TabIndex = 213;
            this.lbSubchain3Name.Text = "0/30";
            this.lbSubchain3Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSubchain3Url
            // 
            this.lbSubchain3Url.AutoSize = true;
            this.lbSubchain3Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain3Url.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain3Url.Location = new System.Drawing.Point(400, 4);
            this.lbSubchain3Url.Margin = new System.Windows.Forms.Padding(0);
            this.lbSubchain3Url.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbSubchain3Url.Name = "lbSubchain3Url";
            this.lbSubchain3Url.Size = new System.Drawing.Size(59, 12);
            this.lbSubchain3Url.TabIndex = 214;
            this.lbSubchain3Url.Text = "0/1017";
            this.lbSubchain3Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pEdit2
            // 
            this.pEdit2.Controls.Add(this.label2);
            this.pEdit2.Controls.Add(this.label4);
            this.pEdit2.Controls.Add(this.tbSubchain2Url);
            this.pEdit2.Controls.Add(this.tbSubchain2Name);
            this.pEdit2.Controls.Add(this.lbCol2Tip);
            this.pEdit2.Controls.Add(this.lbSubchain2Name);
            this.pEdit2.Controls.Add(this.lbSubchain2Url);
            this.pEdit2.Location = new System.Drawing.Point(1, 80);
            this.pEdit2.Margin = new System.Windows.Forms.Padding(0);
            this.pEdit2.Name = "pEdit2";
            this.pEdit2.Size = new System.Drawing.Size(460, 40);
            this.pEdit2.TabIndex = 276;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 218;
            this.label2.Text = "名称：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.Location = new System.Drawing.Point(222, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 12);
            this.label4.TabIndex = 216;
            this.label4.Text = "URL：";
            // 
            // tbSubchain2Url
            // 
            this.tbSubchain2Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain2Url.DefaultValue = null;
            this.tbSubchain2Url.Format = "";
            this.tbSubchain2Url.FormatOut = null;
            this.tbSubchain2Url.Location = new System.Drawing.Point(266, 17);
            this.tbSubchain2Url.MaxLength = 1024;
            this.tbSubchain2Url.Name = "tbSubchain2Url";
            this.tbSubchain2Url.Size = new System.Drawing.Size(190, 21);
            this.tbSubchain2Url.TabIndex = 215;
            this.tbSubchain2Url.Tag = "";
            this.tbSubchain2Url.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            this.tbSubchain2Url.Leave += new System.EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain2Name
            // 
            this.tbSubchain2Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain2Name.DefaultValue = null;
            this.tbSubchain2Name.Format = "";
            this.tbSubchain2Name.FormatOut = null;
            this.tbSubchain2Name.Location = new System.Drawing.Point(70, 17);
            this.tbSubchain2Name.Margin = new System.Windows.Forms.Padding(0);
            this.tbSubchain2Name.MaxLength = 30;
            this.tbSubchain2Name.Multiline = true;
            this.tbSubchain2Name.Name = "tbSubchain2Name";
            this.tbSubchain2Name.Size = new System.Drawing.Size(140, 21);
            this.tbSubchain2Name.TabIndex = 212;
            this.tbSubchain2Name.Tag = "";
            this.tbSubchain2Name.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol2Tip
            // 
            this.lbCol2Tip.AutoSize = true;
            this.lbCol2Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCol2Tip.Location = new System.Drawing.Point(7, 4);
            this.lbCol2Tip.Name = "lbCol2Tip";
            this.lbCol2Tip.Size = new System.Drawing.Size(58, 12);
            this.lbCol2Tip.TabIndex = 211;
            this.lbCol2Tip.Text = "第1行2列";
            // 
            // lbSubchain2Name
            // 
            this.lbSubchain2Name.AutoSize = true;
            this.lbSubchain2Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain2Name.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain2Name.Location = new System.Drawing.Point(181, 2);
            this.lbSubchain2Name.Name = "lbSubchain2Name";
            this.lbSubchain2Name.Size = new System.Drawing.Size(29, 12);
            this.lbSubchain2Name.TabIndex = 213;
            this.lbSubchain2Name.Text = "0/30";
            this.lbSubchain2Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSubchain2Url
            // 
            this.lbSubchain2Url.AutoSize = true;
            this.lbSubchain2Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain2Url.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain2Url.Location = new System.Drawing.Point(400, 4);
            this.lbSubchain2Url.Margin = new System.Windows.Forms.Padding(0);
            this.lbSubchain2Url.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbSubchain2Url.Name = "lbSubchain2Url";
            this.lbSubchain2Url.Size = new System.Drawing.Size(59, 12);
            this.lbSubchain2Url.TabIndex = 214;
            this.lbSubchain2Url.Text = "0/1017";
            this.lbSubchain2Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pEdit1
            // 
            this.pEdit1.Controls.Add(this.label1);
            this.pEdit1.Controls.Add(this.label3);
            this.pEdit1.Controls.Add(this.tbSubchain1Url);
            this.pEdit1.Controls.Add(this.tbSubchain1Name);
            this.pEdit1.Controls.Add(this.lbCol1Tip);
            this.pEdit1.Controls.Add(this.lbSubchain1Name);
            this.pEdit1.Controls.Add(this.lbSubchain1Url);
            this.pEdit1.Location = new System.Drawing.Point(1, 40);
            this.pEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.pEdit1.Name = "pEdit1";
            this.pEdit1.Size = new System.Drawing.Size(460, 40);
            this.pEdit1.TabIndex = 275;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 217;
            this.label1.Text = "名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(222, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 12);
            this.label3.TabIndex = 216;
            this.label3.Text = "URL：";
            // 
            // tbSubchain1Url
            // 
            this.tbSubchain1Url.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain1Url.DefaultValue = null;
            this.tbSubchain1Url.Format = "";
            this.tbSubchain1Url.FormatOut = null;
            this.tbSubchain1Url.Location = new System.Drawing.Point(266, 17);
            this.tbSubchain1Url.MaxLength = 1024;
            this.tbSubchain1Url.Name = "tbSubchain1Url";
            this.tbSubchain1Url.Size = new System.Drawing.Size(190, 21);
            this.tbSubchain1Url.TabIndex = 215;
            this.tbSubchain1Url.Tag = "";
            this.tbSubchain1Url.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            this.tbSubchain1Url.Leave += new System.EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain1Name
            // 
            this.tbSubchain1Name.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbSubchain1Name.DefaultValue = null;
            this.tbSubchain1Name.Format = "";
            this.tbSubchain1Name.FormatOut = null;
            this.tbSubchain1Name.Location = new System.Drawing.Point(70, 17);
            this.tbSubchain1Name.Margin = new System.Windows.Forms.Padding(0);
            this.tbSubchain1Name.MaxLength = 30;
            this.tbSubchain1Name.Multiline = true;
            this.tbSubchain1Name.Name = "tbSubchain1Name";
            this.tbSubchain1Name.Size = new System.Drawing.Size(140, 21);
            this.tbSubchain1Name.TabIndex = 212;
            this.tbSubchain1Name.Tag = "";
            this.tbSubchain1Name.TextChanged += new System.EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol1Tip
            // 
            this.lbCol1Tip.AutoSize = true;
            this.lbCol1Tip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCol1Tip.Location = new System.Drawing.Point(7, 4);
            this.lbCol1Tip.Name = "lbCol1Tip";
            this.lbCol1Tip.Size = new System.Drawing.Size(58, 12);
            this.lbCol1Tip.TabIndex = 211;
            this.lbCol1Tip.Text = "第1行1列";
            // 
            // lbSubchain1Name
            // 
            this.lbSubchain1Name.AutoSize = true;
            this.lbSubchain1Name.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain1Name.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain1Name.Location = new System.Drawing.Point(181, 2);
            this.lbSubchain1Name.Name = "lbSubchain1Name";
            this.lbSubchain1Name.Size = new System.Drawing.Size(29, 12);
            this.lbSubchain1Name.TabIndex = 213;
            this.lbSubchain1Name.Text = "0/30";
            this.lbSubchain1Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSubchain1Url
            // 
            this.lbSubchain1Url.AutoSize = true;
            this.lbSubchain1Url.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain1Url.ForeColor = System.Drawing.Color.Gray;
            this.lbSubchain1Url.Location = new System.Drawing.Point(400, 4);
            this.lbSubchain1Url.Margin = new System.Windows.Forms.Padding(0);
            this.lbSubchain1Url.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbSubchain1Url.Name = "lbSubchain1Url";
            this.lbSubchain1Url.Size = new System.Drawing.Size(59, 12);
            this.lbSubchain1Url.TabIndex = 214;
            this.lbSubchain1Url.Text = "0/1017";
            this.lbSubchain1Url.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(267, 237);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 274;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(140, 237);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 273;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // MyMobileCrownListColumnEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 315);
            this.CloseButton = true;
            this.Controls.Add(this.pContent);
            this.HeaderText = "修改列表";
            this.Name = "MyMobileCrownListColumnEdit";
            this.Text = "修改列表";
            this.Load += new System.EventHandler(this.MyMobileCrownListColumnEdit_Load);
            this.Controls.SetChildIndex(this.pContent, 0);
            this.pContent.ResumeLayout(false);
            this.pContent.PerformLayout();
            this.pEdit4.ResumeLayout(false);
            this.pEdit4.PerformLayout();
            this.pEdit3.ResumeLayout(false);
            this.pEdit3.PerformLayout();
            this.pEdit2.ResumeLayout(false);
            this.pEdit2.PerformLayout();
            this.pEdit1.ResumeLayout(false);
            this.pEdit1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pContent;
        private System.Windows.Forms.Panel pEdit4;
        private System.Windows.Forms.Label label12;
        private Melrorix.MyControl.MyTextBox tbSubchain4Url;
        private Melrorix.MyControl.MyTextBox tbSubchain4Name;
        private System.Windows.Forms.Label lbCol4Tip;
        private System.Windows.Forms.Label lbSubchain4Name;
        private System.Windows.Forms.Label lbSubchain4Url;
        private System.Windows.Forms.Panel pEdit3;
        private System.Windows.Forms.Label label8;
        private Melrorix.MyControl.MyTextBox tbSubchain3Url;
        private Melrorix.MyControl.MyTextBox tbSubchain3Name;
        private System.Windows.Forms.Label lbCol3Tip;
        private System.Windows.Forms.Label lbSubchain3Name;
        private System.Windows.Forms.Label lbSubchain3Url;
        private System.Windows.Forms.Panel pEdit2;
        private System.Windows.Forms.Label label4;
        private Melrorix.MyControl.MyTextBox tbSubchain2Url;
        private Melrorix.MyControl.MyTextBox tbSubchain2Name;
        private System.Windows.Forms.Label lbCol2Tip;
        private System.Windows.Forms.Label lbSubchain2Name;
        private System.Windows.Forms.Label lbSubchain2Url;
        private System.Windows.Forms.Panel pEdit1;
        private System.Windows.Forms.Label label3;
        private Melrorix.MyControl.MyTextBox tbSubchain1Url;
        private Melrorix.MyControl.MyTextBox tbSubchain1Name;
        private System.Windows.Forms.Label lbCol1Tip;
        private System.Windows.Forms.Label lbSubchain1Name;
        private System.Windows.Forms.Label lbSubchain1Url;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btOK;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rdOnlyText;
        private System.Windows.Forms.RadioButton rdTextAndUrl;
    }
}
