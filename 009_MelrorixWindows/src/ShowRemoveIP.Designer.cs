namespace Melrorix.Windows
{
    partial class ShowRemoveIP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_ok = new Melrorix.MyControl.MyButton();
            this.Lbl_Desc = new System.Windows.Forms.Label();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.label_Example = new System.Windows.Forms.Label();
            this.tbIps = new Melrorix.MyControl.NoRichTextBoxUC();
            this.pIps = new System.Windows.Forms.Panel();
            this.tbWarning = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_ok.Location = new System.Drawing.Point(130, 480);
            this.button_ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "提 交  ";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // Lbl_Desc
            // 
            this.Lbl_Desc.AutoSize = true;
            this.Lbl_Desc.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lbl_Desc.Location = new System.Drawing.Point(13, 45);
            this.Lbl_Desc.Margin = new System.Windows.Forms.Padding(4);
            this.Lbl_Desc.Name = "Lbl_Desc";
            this.Lbl_Desc.Size = new System.Drawing.Size(84, 12);
            this.Lbl_Desc.TabIndex = 3;
            this.Lbl_Desc.Text = "请输入IP地址";
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(270, 480);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取  消  ";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // label_Example
            // 
            this.label_Example.AutoSize = true;
            this.label_Example.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label_Example.Location = new System.Drawing.Point(268, 68);
            this.label_Example.Name = "label_Example";
            this.label_Example.Size = new System.Drawing.Size(227, 228);
            this.label_Example.TabIndex = 4;
            this.label_Example.Text = "1.支持输入最后一段或两段是*的IP地址，\r\n\r\n  蔽该地址内的广告展示。\r\n\r\n2.最多可以添加200个IP或IP段，其中最\r\n\r\n  后1段为*的IP最多可以添加50个，最后\r\n\r\n  2段为*的IP最多可以添加3个。\r\n\r\n3.每行输入一个IP地址，以回车分割。\r\n\r\n例如：\r\n\r\n111.11.11.1\r\n\r\n111.11.11.*\r\n\r\n111.11.*.*";
            // 
            // tbIps
            // 
            this.tbIps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(239)))), ((int)(((byte)(245)))));
            this.tbIps.Lines = new string[0];
            this.tbIps.Location = new System.Drawing.Point(12, 65);
            this.tbIps.Name = "tbIps";
            this.tbIps.SelectionStart = 0;
            this.tbIps.Size = new System.Drawing.Size(243, 320);
            this.tbIps.TabIndex = 33;
            this.tbIps.OnTextChanged += new System.EventHandler(this.tbIps_OnTextChanged);
            // 
            // pIps
            // 
            this.pIps.Location = new System.Drawing.Point(11, 64);
            this.pIps.Name = "pIps";
            this.pIps.Size = new System.Drawing.Size(245, 322);
            this.pIps.TabIndex = 34;
            this.pIps.Paint += new System.Windows.Forms.PaintEventHandler(this.pIps_Paint);
            // 
            // tbWarning
            // 
            this.tbWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWarning.Location = new System.Drawing.Point(11, 393);
            this.tbWarning.MaxLength = 0;
            this.tbWarning.Multiline = true;
            this.tbWarning.Name = "tbWarning";
            this.tbWarning.ReadOnly = true;
            this.tbWarning.Size = new System.Drawing.Size(477, 81);
            this.tbWarning.TabIndex = 26;
            this.tbWarning.Visible = false;
            // 
            // ShowRemoveIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 525);
            this.CloseButton = true;
            this.Controls.Add(this.tbIps);
            this.Controls.Add(this.pIps);
            this.Controls.Add(this.tbWarning);
            this.Controls.Add(this.label_Example);
            this.Controls.Add(this.Lbl_Desc);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.HeaderText = "";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 525);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 525);
            this.Name = "ShowRemoveIP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShowRemoveIP_FormClosed);
            this.Load += new System.EventHandler(this.ShowRemoveIP_Load);
            this.Controls.SetChildIndex(this.button_ok, 0);
            this.Controls.SetChildIndex(this.button_cancel, 0);
            this.Controls.SetChildIndex(this.Lbl_Desc, 0);
            this.Controls.SetChildIndex(this.label_Example, 0);
            this.Controls.SetChildIndex(this.tbWarning, 0);
            this.Controls.SetChildIndex(this.pIps, 0);
            this.Controls.SetChildIndex(this.tbIps, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melrorix.MyControl.MyButton button_ok;
        private System.Windows.Forms.Label Lbl_Desc;
        private Melrorix.MyControl.MyButton button_cancel;
        private System.Windows.Forms.Label label_Example;
        private Melrorix.MyControl.NoRichTextBoxUC tbIps;
        private System.Windows.Forms.Panel pIps;
        private System.Windows.Forms.TextBox tbWarning;
    }
}
