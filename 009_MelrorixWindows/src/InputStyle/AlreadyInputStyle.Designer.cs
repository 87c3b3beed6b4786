namespace Melrorix.Windows.InputStyle
{
    partial class AlreadyInputStyle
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.wbAlreadyStyle = new System.Windows.Forms.WebBrowser();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_search = new System.Windows.Forms.Label();
            this.panel_nullStyle = new System.Windows.Forms.Panel();
            this.label_nullStyle = new System.Windows.Forms.Label();
            this.textBox_search = new Melrorix.MyControl.MyBaseTextBox();
            this.myDGV_AlreadyStyle = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ID2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_RadioButton = new Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewRadioButtonColumn();
            this.C_MainTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subtitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PlanCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GroupCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_nullStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_AlreadyStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // wbAlreadyStyle
            // 
            this.wbAlreadyStyle.IsWebBrowserContextMenuEnabled = false;
            this.wbAlreadyStyle.Location = new System.Drawing.Point(470, 44);
            this.wbAlreadyStyle.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAlreadyStyle.Name = "wbAlreadyStyle";
            this.wbAlreadyStyle.ScrollBarsEnabled = false;
            this.wbAlreadyStyle.Size = new System.Drawing.Size(262, 74);
            this.wbAlreadyStyle.TabIndex = 224;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(449, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 20);
            this.label2.TabIndex = 222;
            this.label2.Text = "预览效果可能与最终呈现效果略有不同";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(452, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 12);
            this.label1.TabIndex = 223;
            this.label1.Text = "样式预览：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_search
            // 
            this.label_search.BackColor = System.Drawing.SystemColors.Window;
            this.label_search.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_search.Location = new System.Drawing.Point(158, 16);
            this.label_search.Name = "label_search";
            this.label_search.Size = new System.Drawing.Size(16, 16);
            this.label_search.TabIndex = 226;
            this.label_search.Click += new System.EventHandler(this.label_search_Click);
            // 
            // panel_nullStyle
            // 
            this.panel_nullStyle.BackColor = System.Drawing.Color.White;
            this.panel_nullStyle.Controls.Add(this.label_nullStyle);
            this.panel_nullStyle.Location = new System.Drawing.Point(32, 77);
            this.panel_nullStyle.Name = "panel_nullStyle";
            this.panel_nullStyle.Size = new System.Drawing.Size(378, 212);
            this.panel_nullStyle.TabIndex = 227;
            // 
            // label_nullStyle
            // 
            this.label_nullStyle.AutoSize = true;
            this.label_nullStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_nullStyle.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label_nullStyle.Location = new System.Drawing.Point(134, 10);
            this.label_nullStyle.Name = "label_nullStyle";
            this.label_nullStyle.Size = new System.Drawing.Size(91, 14);
            this.label_nullStyle.TabIndex = 0;
            this.label_nullStyle.Text = "暂无可选样式";
            // 
            // textBox_search
            // 
            this.textBox_search.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_search.Location = new System.Drawing.Point(30, 13);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(145, 21);
            this.textBox_search.TabIndex = 225;
            this.textBox_search.Text = "请输入搜索内容";
            this.textBox_search.TextChanged += new System.EventHandler(this.textBox_search_TextChanged);
            this.textBox_search.Enter += new System.EventHandler(this.textBox_search_Enter);
            this.textBox_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_search_KeyDown);
            this.textBox_search.Leave += new System.EventHandler(this.textBox_search_Leave);
            // 
            // myDGV_AlreadyStyle
            // 
            this.myDGV_AlreadyStyle.AllowUserToAddRows = false;
            this.myDGV_AlreadyStyle.AllowUserToDeleteRows = false;
            this.myDGV_AlreadyStyle.AllowUserToOrderColumns = true;
            this.myDGV_AlreadyStyle.AllowUserToResizeRows = false;
            this.myDGV_AlreadyStyle.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDGV_AlreadyStyle.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_AlreadyStyle.ColumnHeadersHeight = 30;
            this.myDGV_AlreadyStyle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_AlreadyStyle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_ID2,
            this.C_RadioButton,
            this.C_MainTitle,
            this.C_Subtitle,
            this.C_Pic,
            this.C_Status,
            this.C_PlanCount,
            this.C_GroupCount});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_AlreadyStyle.DefaultCellStyle = dataGridViewCellStyle2;
            this.myDGV_AlreadyStyle.Location = new System.Drawing.Point(30, 44);
            this.myDGV_AlreadyStyle.MultiSelect = false;
            this.myDGV_AlreadyStyle.Name = "myDGV_AlreadyStyle";
            this.myDGV_AlreadyStyle.ReadOnly = true;
            this.myDGV_AlreadyStyle.RowHeadersVisible = false;
            this.myDGV_AlreadyStyle.RowTemplate.Height = 23;
            this.myDGV_AlreadyStyle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_AlreadyStyle.ShowEditingIcon = false;
            this.myDGV_AlreadyStyle.Size = new System.Drawing.Size(383, 247);
            this.myDGV_AlreadyStyle.TabIndex = 221;
            this.myDGV_AlreadyStyle.VirtualMode = true;
            this.myDGV_AlreadyStyle.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_AlreadyStyle_CellFormatting);
            this.myDGV_AlreadyStyle.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_AlreadyStyle_CellMouseClick);
            this.myDGV_AlreadyStyle.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_AlreadyStyle_Scroll);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Styleuuid";
            this.C_ID.HeaderText = "";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            // 
            // C_ID2
            // 
            this.C_ID2.DataPropertyName = "StyleId";
            this.C_ID2.HeaderText = "";
            this.C_ID2.Name = "C_ID2";
            this.C_ID2.ReadOnly = true;
            this.C_ID2.Visible = false;
            // 
            // C_RadioButton
            // 
            this.C_RadioButton.HeaderText = "";
            this.C_RadioButton.IsReadOnly = true;
            this.C_RadioButton.Name = "C_RadioButton";
            this.C_RadioButton.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.C_RadioButton.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.C_RadioButton.Width = 40;
            // 
            // C_MainTitle
            // 
            this.C_MainTitle.DataPropertyName = "MainTitle";
            this.C_MainTitle.FillWeight = 119.5432F;
            this.C_MainTitle.HeaderText = "主标题";
            this.C_MainTitle.Name = "C_MainTitle";
            this.C_MainTitle.ReadOnly = true;
            this.C_MainTitle.Width = 150;
            // 
            // C_Subtitle
            // 
            this.C_Subtitle.DataPropertyName = "SubTitle";
            this.C_Subtitle.FillWeight = 119.5432F;
            this.C_Subtitle.HeaderText = "副标题";
            this.C_Subtitle.Name = "C_Subtitle";
            this.C_Subtitle.ReadOnly = true;
            this.C_Subtitle.Width = 150;
            // 
            // C_Pic
            // 
            this.C_Pic.DataPropertyName = "Pic";
            this.C_Pic.FillWeight = 60.9137F;
            this.C_Pic.HeaderText = "图片";
            this.C_Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.ReadOnly = true;
            this.C_Pic.Width = 80;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "状态";
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Width = 80;
            // 
            // C_PlanCount
            // 
            this.C_PlanCount.DataPropertyName = "PlanCount";
            this.C_PlanCount.HeaderText = "推广计划数";
            this.C_PlanCount.Name = "C_PlanCount";
            this.C_PlanCount.ReadOnly = true;
            this.C_PlanCount.Visible = false;
            // 
            // C_GroupCount
            // 
            this.C_GroupCount.DataPropertyName = "GroupCount";
            this.C_GroupCount.HeaderText = "推广组数";
            this.C_GroupCount.Name = "C_GroupCount";
            this.C_GroupCount.ReadOnly = true;
            this.C_GroupCount.Visible = false;
            // 
            // AlreadyInputStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_nullStyle);
            this.Controls.Add(this.label_search);
            this.Controls.Add(this.textBox_search);
            this.Controls.Add(this.wbAlreadyStyle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myDGV_AlreadyStyle);
            this.Name = "AlreadyInputStyle";
            this.Size = new System.Drawing.Size(740, 320);
            this.Load += new System.EventHandler(this.AlreadyInputStyle_Load);
            this.panel_nullStyle.ResumeLayout(false);
            this.panel_nullStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_AlreadyStyle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.WebBrowser wbAlreadyStyle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyDataGirdView myDGV_AlreadyStyle;
        private Melrorix.MyControl.MyBaseTextBox textBox_search;
        private System.Windows.Forms.Label label_search;
        private System.Windows.Forms.Label label_nullStyle;
        public System.Windows.Forms.Panel panel_nullStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID2;
        private Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewRadioButtonColumn C_RadioButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_MainTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subtitle;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PlanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GroupCount;
    }
}
