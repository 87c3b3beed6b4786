namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterTemplateForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #region Windows Forms Designer generated code
        
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterTemplateForm));
            this.cb_Template = new Melrorix.MyControl.MyComboBox();
            this.label_Select = new System.Windows.Forms.Label();
            this.textBox_TemplateName = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_TemplateName = new System.Windows.Forms.Label();
            this.button_delete = new Melrorix.MyControl.MyButton();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.btn_Cancel = new Melrorix.MyControl.MyButton();
            this.btn_Apply = new Melrorix.MyControl.MyButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(693, 34);
            this.dialogHeader1.Title = "高级筛选";
            this.dialogHeader1.DialogHeaderClosing += new System.EventHandler<Melrorix.MyControl.MyControl.DialogHeaderClosingEventArgs>(this.dialogHeader1_DialogHeaderClosing);
            // 
            // cb_Template
            // 
            this.cb_Template.DisplayMember = "Name";
            this.cb_Template.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_Template.DropDownHeight = 20;
            this.cb_Template.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Template.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_Template.ForeColor = System.Drawing.Color.Black;
            this.cb_Template.FormattingEnabled = true;
            this.cb_Template.IntegralHeight = false;
            this.cb_Template.ItemHeight = 16;
            this.cb_Template.Location = new System.Drawing.Point(95, 51);
            this.cb_Template.Name = "cb_Template";
            this.cb_Template.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cb_Template.Separators")));
            this.cb_Template.Size = new System.Drawing.Size(245, 22);
            this.cb_Template.TabIndex = 2;
            this.cb_Template.SelectedIndexChanged += new System.EventHandler(this.cb_Template_SelectedIndexChanged);
            // 
            // label_Select
            // 
            this.label_Select.Location = new System.Drawing.Point(17, 54);
            this.label_Select.Name = "label_Select";
            this.label_Select.Size = new System.Drawing.Size(72, 19);
            this.label_Select.TabIndex = 3;
            this.label_Select.Text = "选择模板：";
            // 
            // textBox_TemplateName
            // 
            this.textBox_TemplateName.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_TemplateName.DefaultValue = null;
            this.textBox_TemplateName.Format = "";
            this.textBox_TemplateName.FormatOut = null;
            this.textBox_TemplateName.Location = new System.Drawing.Point(95, 94);
            this.textBox_TemplateName.Name = "textBox_TemplateName";
            this.textBox_TemplateName.Size = new System.Drawing.Size(245, 21);
            this.textBox_TemplateName.TabIndex = 7;
            this.textBox_TemplateName.Tag = "50";
            this.textBox_TemplateName.Leave += new System.EventHandler(this.textBox_TemplateName_Leave);
            // 
            // label_TemplateName
            // 
            this.label_TemplateName.Location = new System.Drawing.Point(17, 97);
            this.label_TemplateName.Name = "label_TemplateName";
            this.label_TemplateName.Size = new System.Drawing.Size(72, 19);
            this.label_TemplateName.TabIndex = 8;
            this.label_TemplateName.Text = "模板名称：";
            // 
            // button_delete
            // 
            this.button_delete.AutoSize = true;
            this.button_delete.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_delete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.button_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_delete.Location = new System.Drawing.Point(599, 51);
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(70, 25);
            this.button_delete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_delete.TabIndex = 10;
            this.button_delete.TabStop = false;
            this.button_delete.Text = " 删除";
            this.button_delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_add
            // 
            this.button_add.AutoSize = true;
            this.button_add.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_add.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_add.FlatAppearance.BorderSize = 0;
            this.button_add.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.button_add.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_add.Location = new System.Drawing.Point(510, 51);
            this.button_add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(70, 25);
            this.button_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_add.TabIndex = 9;
            this.button_add.TabStop = false;
            this.button_add.Text = " 添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(383, 540);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 12;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Apply
            // 
            this.btn_Apply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btn_Apply.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Apply.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Apply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Apply.Location = new System.Drawing.Point(210, 540);
            this.btn_Apply.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.Size = new System.Drawing.Size(75, 23);
            this.btn_Apply.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Apply.TabIndex = 13;
            this.btn_Apply.Text = "确认";
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new System.EventHandler(this.btn_Apply_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(19, 137);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(655, 386);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // FilterTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 585);
            this.CloseButton = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Apply);
            this.Controls.Add(this.button_delete);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.label_TemplateName);
            this.Controls.Add(this.textBox_TemplateName);
            this.Controls.Add(this.label_Select);
            this.Controls.Add(this.cb_Template);
            this.DoubleBuffered = true;
            this.HeaderText = "高级筛选";
            this.Name = "FilterTemplateForm";
            this.Text = "高级筛选";
            this.Load += new System.EventHandler(this.FilterTemplateForm_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.cb_Template, 0);
            this.Controls.SetChildIndex(this.label_Select, 0);
            this.Controls.SetChildIndex(this.textBox_TemplateName, 0);
            this.Controls.SetChildIndex(this.label_TemplateName, 0);
            this.Controls.SetChildIndex(this.button_add, 0);
            this.Controls.SetChildIndex(this.button_delete, 0);
            this.Controls.SetChildIndex(this.btn_Apply, 0);
            this.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Melrorix.MyControl.MyComboBox cb_Template;
        private System.Windows.Forms.Label label_Select;
        private Melrorix.MyControl.MyTextBox textBox_TemplateName;
        private System.Windows.Forms.Label label_TemplateName;
        public Melrorix.MyControl.MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private Melrorix.MyControl.MyButton btn_Cancel;
        private Melrorix.MyControl.MyButton btn_Apply;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.BindingSource bindingSource1;
        #endregion
    }
}
