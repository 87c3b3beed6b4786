namespace Melrorix.Windows.Upload
{
    partial class SelectPlan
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPlan));
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_voidPlan = new System.Windows.Forms.Label();
            this.Tv_Plans = new Melrorix.MyControl.MyTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txb_search = new Melrorix.MyControl.MyBaseTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(15, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择要发布的计划:";
            // 
            // lbl_voidPlan
            // 
            this.lbl_voidPlan.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_voidPlan.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_voidPlan.ForeColor = System.Drawing.Color.Black;
            this.lbl_voidPlan.Location = new System.Drawing.Point(112, 183);
            this.lbl_voidPlan.Name = "lbl_voidPlan";
            this.lbl_voidPlan.Size = new System.Drawing.Size(200, 25);
            this.lbl_voidPlan.TabIndex = 17;
            this.lbl_voidPlan.Text = "没有可以上传的物料信息~";
            this.lbl_voidPlan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Tv_Plans
            // 
            this.Tv_Plans.BackColor = System.Drawing.Color.White;
            this.Tv_Plans.BackGround = false;
            this.Tv_Plans.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Tv_Plans.CheckBoxes = true;
            this.Tv_Plans.CheckedImage = ((System.Drawing.Image)(resources.GetObject("Tv_Plans.CheckedImage")));
            this.Tv_Plans.CheckImage = ((System.Drawing.Image)(resources.GetObject("Tv_Plans.CheckImage")));
            this.Tv_Plans.CheckingImage = ((System.Drawing.Image)(resources.GetObject("Tv_Plans.CheckingImage")));
            this.Tv_Plans.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.Tv_Plans.FullRowSelect = true;
            this.Tv_Plans.Indent = 25;
            this.Tv_Plans.IsCollapse = false;
            this.Tv_Plans.ItemHeight = 25;
            this.Tv_Plans.Location = new System.Drawing.Point(15, 70);
            this.Tv_Plans.Margin = new System.Windows.Forms.Padding(7);
            this.Tv_Plans.MinusImage = ((System.Drawing.Image)(resources.GetObject("Tv_Plans.MinusImage")));
            this.Tv_Plans.Name = "Tv_Plans";
            this.Tv_Plans.PlusImage = ((System.Drawing.Image)(resources.GetObject("Tv_Plans.PlusImage")));
            this.Tv_Plans.Size = new System.Drawing.Size(420, 260);
            this.Tv_Plans.TabIndex = 18;
            this.Tv_Plans.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.Tv_Plans_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "book.png");
            // 
            // txb_search
            // 
            this.txb_search.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.Location = new System.Drawing.Point(15, 35);
            this.txb_search.Margin = new System.Windows.Forms.Padding(0);
            this.txb_search.Name = "txb_search";
            this.txb_search.Size = new System.Drawing.Size(276, 21);
            this.txb_search.TabIndex = 9;
            this.txb_search.TextChanged += new System.EventHandler(this.txb_search_TextChanged);
            this.txb_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_search_KeyDown);
            // 
            // label3
            // 
            this.label3.Image = global::Melrorix.Windows.Properties.Resources.search_16px;
            this.label3.Location = new System.Drawing.Point(275, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 16);
            this.label3.TabIndex = 19;
            this.label3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label3_MouseClick);
            // 
            // SelectPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_voidPlan);
            this.Controls.Add(this.txb_search);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Tv_Plans);
            this.Name = "SelectPlan";
            this.Size = new System.Drawing.Size(440, 370);
            this.Load += new System.EventHandler(this.SelectPlan_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyBaseTextBox txb_search;
        private System.Windows.Forms.Label lbl_voidPlan;
        private Melrorix.MyControl.MyTreeView Tv_Plans;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label3;
    }
}
