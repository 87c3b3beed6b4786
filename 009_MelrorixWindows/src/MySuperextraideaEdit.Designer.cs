namespace Melrorix.Windows.MyControl
{
    partial class MySuperextraideaEdit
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

        /// <summary>
        /// 每个链接一行：名称（按位置说明）、文字框、链接框；最后是推广图与其链接
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbDescription = new System.Windows.Forms.Label();
            this.tbDescription = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbNames = new Melrorix.MyControl.MyTextBox[RENNOTIA.Model.MSuperCrownidea.PC_CHAIN_COUNT];
            this.tbUrls = new Melrorix.MyControl.MyTextBox[RENNOTIA.Model.MSuperCrownidea.PC_CHAIN_COUNT];
            this.lbPic = new System.Windows.Forms.Label();
            this.pbPic = new System.Windows.Forms.PictureBox();
            this.btAddPic = new Melrorix.MyControl.MyButton();
            this.btDeletePic = new Melrorix.MyControl.MyButton();
            this.lbPicUrl = new System.Windows.Forms.Label();
            this.tbPicUrl = new Melrorix.MyControl.MyTextBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).BeginInit();
            this.SuspendLayout();
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(8, 10);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(80, 20);
            this.lbDescription.Text = "描述:";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(92, 8);
            this.tbDescription.MaxLength = 80;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(388, 21);
            this.tbDescription.TextChanged += new System.EventHandler(this.Content_TextChanged);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.tbDescription);
            for (int i = 0; i < this.tbNames.Length; i++)
            {
                int y = 36 + i * 26;
                System.Windows.Forms.Label lb = new System.Windows.Forms.Label();
                lb.Location = new System.Drawing.Point(8, y + 2);
                lb.Size = new System.Drawing.Size(80, 20);
                lb.Text = RENNOTIA.Model.MSuperCrownideaSubchain.GetRankDes(Ranks[i]) + ":";
                this.tbNames[i] = new Melrorix.MyControl.MyTextBox(this.components);
                this.tbNames[i].Location = new System.Drawing.Point(92, y);
                this.tbNames[i].MaxLength = 16;
                this.tbNames[i].Name = "tbName" + (i + 1);
                this.tbNames[i].Size = new System.Drawing.Size(140, 21);
                this.tbNames[i].TextChanged += new System.EventHandler(this.Content_TextChanged);
                this.tbUrls[i] = new Melrorix.MyControl.MyTextBox(this.components);
                this.tbUrls[i].Location = new System.Drawing.Point(240, y);
                this.tbUrls[i].MaxLength = 1024;
                this.tbUrls[i].Name = "tbUrl" + (i + 1);
                this.tbUrls[i].Size = new System.Drawing.Size(240, 21);
                this.Controls.Add(lb);
                this.Controls.Add(this.tbNames[i]);
                this.Controls.Add(this.tbUrls[i]);
            }
            int picY = 36 + this.tbNames.Length * 26;
            // 
            // lbPic
            // 
            this.lbPic.Location = new System.Drawing.Point(8, picY + 2);
            this.lbPic.Name = "lbPic";
            this.lbPic.Size = new System.Drawing.Size(80, 20);
            this.lbPic.Text = "推广图:";
            // 
            // pbPic
            // 
            this.pbPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPic.Location = new System.Drawing.Point(92, picY);
            this.pbPic.Name = "pbPic";
            this.pbPic.Size = new System.Drawing.Size(120, 75);
            this.pbPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // btAddPic
            // 
            this.btAddPic.Location = new System.Drawing.Point(220, picY);
            this.btAddPic.Name = "btAddPic";
            this.btAddPic.Size = new System.Drawing.Size(60, 23);
            this.btAddPic.Text = "上传";
            this.btAddPic.Click += new System.EventHandler(this.btAddPic_Click);
            // 
            // btDeletePic
            // 
            this.btDeletePic.Location = new System.Drawing.Point(220, picY + 28);
            this.btDeletePic.Name = "btDeletePic";
            this.btDeletePic.Size = new System.Drawing.Size(60, 23);
            this.btDeletePic.Text = "删除";
            this.btDeletePic.Visible = false;
            this.btDeletePic.Click += new System.EventHandler(this.btDeletePic_Click);
            // 
            // lbPicUrl
            // 
            this.lbPicUrl.Location = new System.Drawing.Point(8, picY + 84);
            this.lbPicUrl.Name = "lbPicUrl";
            this.lbPicUrl.Size = new System.Drawing.Size(80, 20);
            this.lbPicUrl.Text = "图片链接:";
            // 
            // tbPicUrl
            // 
            this.tbPicUrl.Location = new System.Drawing.Point(92, picY + 82);
            this.tbPicUrl.MaxLength = 1024;
            this.tbPicUrl.Name = "tbPicUrl";
            this.tbPicUrl.Size = new System.Drawing.Size(388, 21);
            // 
            // MySuperextraideaEdit
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lbPic);
            this.Controls.Add(this.pbPic);
            this.Controls.Add(this.btAddPic);
            this.Controls.Add(this.btDeletePic);
            this.Controls.Add(this.lbPicUrl);
            this.Controls.Add(this.tbPicUrl);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "MySuperextraideaEdit";
            this.Size = new System.Drawing.Size(500, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbDescription;
        private Melrorix.MyControl.MyTextBox tbDescription;
        private Melrorix.MyControl.MyTextBox[] tbNames;
        private Melrorix.MyControl.MyTextBox[] tbUrls;
        private System.Windows.Forms.Label lbPic;
        private System.Windows.Forms.PictureBox pbPic;
        private Melrorix.MyControl.MyButton btAddPic;
        private Melrorix.MyControl.MyButton btDeletePic;
        private System.Windows.Forms.Label lbPicUrl;
        private Melrorix.MyControl.MyTextBox tbPicUrl;
    }
}
