namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterListBoxItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterListBoxItem));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbTypes = new Melrorix.MyControl.MyComboBox();
            this.cbSearchSign = new Melrorix.MyControl.MyComboBox();
            this.panel_ControlHold = new System.Windows.Forms.Panel();
            this.btn_delete = new Melrorix.MyControl.MyButton();
            this.btn_add = new Melrorix.MyControl.MyButton();
            this.panel_Description = new System.Windows.Forms.Panel();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel_main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Place = new System.Windows.Forms.Panel();
            this.label_No = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_Description.SuspendLayout();
            this.tableLayoutPanel_main.SuspendLayout();
            this.panel_Place.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cbTypes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbSearchSign, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_ControlHold, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(520, 149);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbTypes
            // 
            this.cbTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbTypes.DropDownHeight = 450;
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.ForeColor = System.Drawing.Color.Black;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.IntegralHeight = false;
            this.cbTypes.ItemHeight = 16;
            this.cbTypes.Location = new System.Drawing.Point(12, 0);
            this.cbTypes.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbTypes.Separators")));
            this.cbTypes.Size = new System.Drawing.Size(147, 22);
            this.cbTypes.TabIndex = 3;
            this.cbTypes.SelectedIndexChanged += new System.EventHandler(this.cbTypes_SelectedIndexChanged);
            // 
            // cbSearchSign
            // 
            this.cbSearchSign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbSearchSign.DropDownHeight = 450;
            this.cbSearchSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchSign.ForeColor = System.Drawing.Color.Black;
            this.cbSearchSign.FormattingEnabled = true;
            this.cbSearchSign.IntegralHeight = false;
            this.cbSearchSign.ItemHeight = 16;
            this.cbSearchSign.Location = new System.Drawing.Point(183, 0);
            this.cbSearchSign.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.cbSearchSign.Name = "cbSearchSign";
            this.cbSearchSign.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbSearchSign.Separators")));
            this.cbSearchSign.Size = new System.Drawing.Size(80, 22);
            this.cbSearchSign.TabIndex = 4;
            this.cbSearchSign.SelectedIndexChanged += new System.EventHandler(this.cbSearchSign_SelectedIndexChanged);
            // 
            // panel_ControlHold
            // 
            this.panel_ControlHold.AutoSize = true;
            this.panel_ControlHold.Location = new System.Drawing.Point(275, 0);
            this.panel_ControlHold.Margin = new System.Windows.Forms.Padding(0);
            this.panel_ControlHold.Name = "panel_ControlHold";
            this.panel_ControlHold.Size = new System.Drawing.Size(0, 0);
            this.panel_ControlHold.TabIndex = 7;
            // 
            // btn_delete
            // 
            this.btn_delete.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_delete.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_delete.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btn_delete.Location = new System.Drawing.Point(609, 6);
            this.btn_delete.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.btn_delete.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(23, 23);
            this.btn_delete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_delete.TabIndex = 6;
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_add
            // 
            this.btn_add.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_add.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_add.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.btn_add.Location = new System.Drawing.Point(562, 6);
            this.btn_add.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.btn_add.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(23, 23);
            this.btn_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_add.TabIndex = 5;
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // panel_Description
            // 
            this.panel_Description.AutoSize = true;
            this.panel_Description.Controls.Add(this.labelDescription);
            this.panel_Description.Location = new System.Drawing.Point(0, 0);
            this.panel_Description.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Description.Name = "panel_Description";
            this.panel_Description.Size = new System.Drawing.Size(520, 149);
            this.panel_Description.TabIndex = 7;
            this.panel_Description.Click += new System.EventHandler(this.panel_Description_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDescription.AutoSize = true;
            this.labelDescription.Font = new System.Drawing.Font("宋体", 9F);
            this.labelDescription.Location = new System.Drawing.Point(16, 6);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(77, 12);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "XXXXXXXXXXXX";
            this.labelDescription.Click += new System.EventHandler(this.labelDescription_Click);
            // 
            // tableLayoutPanel_main
            // 
            this.tableLayoutPanel_main.ColumnCount = 4;
            this.tableLayoutPanel_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_main.Controls.Add(this.btn_add, 2, 0);
            this.tableLayoutPanel_main.Controls.Add(this.btn_delete, 3, 0);
            this.tableLayoutPanel_main.Controls.Add(this.panel_Place, 1, 0);
            this.tableLayoutPanel_main.Controls.Add(this.label_No, 0, 0);
            this.tableLayoutPanel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_main.Name = "tableLayoutPanel_main";
            this.tableLayoutPanel_main.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tableLayoutPanel_main.RowCount = 1;
            this.tableLayoutPanel_main.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_main.Size = new System.Drawing.Size(650, 157);
            this.tableLayoutPanel_main.TabIndex = 8;
            // 
            // panel_Place
            // 
            this.panel_Place.AutoSize = true;
            this.panel_Place.Controls.Add(this.tableLayoutPanel1);
            this.panel_Place.Controls.Add(this.panel_Description);
            this.panel_Place.Location = new System.Drawing.Point(30, 6);
            this.panel_Place.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Place.Name = "panel_Place";
            this.panel_Place.Size = new System.Drawing.Size(520, 149);
            this.panel_Place.TabIndex = 7;
            // 
            // label_No
            // 
            this.label_No.AutoSize = true;
            this.label_No.Location = new System.Drawing.Point(6, 7);
            this.label_No.Margin = new System.Windows.Forms.Padding(6, 1, 3, 0);
            this.label_No.Name = "label_No";
            this.label_No.Size = new System.Drawing.Size(17, 12);
            this.label_No.TabIndex = 8;
            this.label_No.Text = "1.";
            // 
            // FilterListBoxItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel_main);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterListBoxItem";
            this.Size = new System.Drawing.Size(650, 157);
            this.Load += new System.EventHandler(this.FilterListBoxItem_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel_Description.ResumeLayout(false);
            this.panel_Description.PerformLayout();
            this.tableLayoutPanel_main.ResumeLayout(false);
            this.tableLayoutPanel_main.PerformLayout();
            this.panel_Place.ResumeLayout(false);
            this.panel_Place.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Melrorix.MyControl.MyComboBox cbTypes;
        private Melrorix.MyControl.MyComboBox cbSearchSign;
        private Melrorix.MyControl.MyButton btn_delete;
        private Melrorix.MyControl.MyButton btn_add;
        private System.Windows.Forms.Panel panel_ControlHold;
        private System.Windows.Forms.Panel panel_Description;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_main;
        private System.Windows.Forms.Panel panel_Place;
        private System.Windows.Forms.Label label_No;
    }
}
