namespace Melrorix.Windows.MyControl
{
    partial class TransferSuspensionControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbUpInfo = new System.Windows.Forms.Label();
            this.lbDownInfo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbUpInfo
            // 
            this.lbUpInfo.AutoSize = true;
            this.lbUpInfo.ForeColor = System.Drawing.Color.White;
            this.lbUpInfo.Location = new System.Drawing.Point(28, 7);
            this.lbUpInfo.Name = "lbUpInfo";
            this.lbUpInfo.Size = new System.Drawing.Size(26, 12);
            this.lbUpInfo.TabIndex = 2;
            this.lbUpInfo.Text = "0/0";
            this.lbUpInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseDown);
            this.lbUpInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseMove);
            this.lbUpInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseUp);
            // 
            // lbDownInfo
            // 
            this.lbDownInfo.AutoSize = true;
            this.lbDownInfo.ForeColor = System.Drawing.Color.White;
            this.lbDownInfo.Location = new System.Drawing.Point(88, 7);
            this.lbDownInfo.Name = "lbDownInfo";
            this.lbDownInfo.Size = new System.Drawing.Size(26, 12);
            this.lbDownInfo.TabIndex = 3;
            this.lbDownInfo.Text = "0/0";
            this.lbDownInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseDown);
            this.lbDownInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseMove);
            this.lbDownInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseUp);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Melrorix.Windows.Properties.Resources.transfer_down;
            this.pictureBox2.Location = new System.Drawing.Point(65, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 16);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseDown);
            this.pictureBox2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseMove);
            this.pictureBox2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Melrorix.Windows.Properties.Resources.transfer_up;
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 16);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseUp);
            // 
            // TransferSuspensionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(64)))), ((int)(((byte)(93)))));
            this.BackgroundImage = global::Melrorix.Windows.Properties.Resources.transfer_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbDownInfo);
            this.Controls.Add(this.lbUpInfo);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.Name = "TransferSuspensionControl";
            this.Size = new System.Drawing.Size(125, 27);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TransferSuspensionControl_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbUpInfo;
        private System.Windows.Forms.Label lbDownInfo;
    }
}
