namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterStarRatingControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.starRating1 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore1 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.cbStarScore3 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating2 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore5 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating3 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore7 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating4 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore9 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating5 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore2 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating6 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore4 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating7 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore6 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating8 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore8 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating9 = new global::Melrorix.MyControl.StarRating();
            this.cbStarScore10 = new global::Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.starRating10 = new global::Melrorix.MyControl.StarRating();
            this.SuspendLayout();
            // 
            // starRating1
            // 
            this.starRating1.BackColor = System.Drawing.Color.White;
            this.starRating1.Location = new System.Drawing.Point(28, 2);
            this.starRating1.Name = "starRating1";
            this.starRating1.ShowScore = false;
            this.starRating1.Size = new System.Drawing.Size(95, 17);
            this.starRating1.StarIn = 2;
            this.starRating1.StarScore = 1;
            this.starRating1.TabIndex = 0;
            this.starRating1.Text = "starRating1";
            // 
            // cbStarScore1
            // 
            this.cbStarScore1.AChilds = null;
            this.cbStarScore1.AParent = null;
            this.cbStarScore1.AutoSize = true;
            this.cbStarScore1.Location = new System.Drawing.Point(7, 4);
            this.cbStarScore1.Name = "cbStarScore1";
            this.cbStarScore1.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore1.SkipParent = false;
            this.cbStarScore1.TabIndex = 2;
            this.cbStarScore1.Tag = 1;
            this.cbStarScore1.UseVisualStyleBackColor = true;
            this.cbStarScore1.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // cbStarScore3
            // 
            this.cbStarScore3.AChilds = null;
            this.cbStarScore3.AParent = null;
            this.cbStarScore3.AutoSize = true;
            this.cbStarScore3.Location = new System.Drawing.Point(7, 27);
            this.cbStarScore3.Name = "cbStarScore3";
            this.cbStarScore3.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore3.SkipParent = false;
            this.cbStarScore3.TabIndex = 5;
            this.cbStarScore3.Tag = 3;
            this.cbStarScore3.UseVisualStyleBackColor = true;
            this.cbStarScore3.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating2
            // 
            this.starRating2.BackColor = System.Drawing.Color.White;
            this.starRating2.Location = new System.Drawing.Point(28, 25);
            this.starRating2.Name = "starRating2";
            this.starRating2.ShowScore = false;
            this.starRating2.Size = new System.Drawing.Size(95, 17);
            this.starRating2.StarIn = 2;
            this.starRating2.StarScore = 3;
            this.starRating2.TabIndex = 4;
            this.starRating2.Text = "starRating2";
            // 
            // cbStarScore5
            // 
            this.cbStarScore5.AChilds = null;
            this.cbStarScore5.AParent = null;
            this.cbStarScore5.AutoSize = true;
            this.cbStarScore5.Location = new System.Drawing.Point(7, 50);
            this.cbStarScore5.Name = "cbStarScore5";
            this.cbStarScore5.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore5.SkipParent = false;
            this.cbStarScore5.TabIndex = 7;
            this.cbStarScore5.Tag = 5;
            this.cbStarScore5.UseVisualStyleBackColor = true;
            this.cbStarScore5.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating3
            // 
            this.starRating3.BackColor = System.Drawing.Color.White;
            this.starRating3.Location = new System.Drawing.Point(28, 48);
            this.starRating3.Name = "starRating3";
            this.starRating3.ShowScore = false;
            this.starRating3.Size = new System.Drawing.Size(95, 17);
            this.starRating3.StarIn = 2;
            this.starRating3.StarScore = 5;
            this.starRating3.TabIndex = 6;
            this.starRating3.Text = "starRating3";
            // 
            // cbStarScore7
            // 
            this.cbStarScore7.AChilds = null;
            this.cbStarScore7.AParent = null;
            this.cbStarScore7.AutoSize = true;
            this.cbStarScore7.Location = new System.Drawing.Point(7, 73);
            this.cbStarScore7.Name = "cbStarScore7";
            this.cbStarScore7.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore7.SkipParent = false;
            this.cbStarScore7.TabIndex = 9;
            this.cbStarScore7.Tag = 7;
            this.cbStarScore7.UseVisualStyleBackColor = true;
            this.cbStarScore7.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating4
            // 
            this.starRating4.BackColor = System.Drawing.Color.White;
            this.starRating4.Location = new System.Drawing.Point(28, 71);
            this.starRating4.Name = "starRating4";
            this.starRating4.ShowScore = false;
            this.starRating4.Size = new System.Drawing.Size(95, 17);
            this.starRating4.StarIn = 2;
            this.starRating4.StarScore = 7;
            this.starRating4.TabIndex = 8;
            this.starRating4.Text = "starRating4";
            // 
            // cbStarScore9
            // 
            this.cbStarScore9.AChilds = null;
            this.cbStarScore9.AParent = null;
            this.cbStarScore9.AutoSize = true;
            this.cbStarScore9.Location = new System.Drawing.Point(7, 96);
            this.cbStarScore9.Name = "cbStarScore9";
            this.cbStarScore9.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore9.SkipParent = false;
            this.cbStarScore9.TabIndex = 11;
            this.cbStarScore9.Tag = 9;
            this.cbStarScore9.UseVisualStyleBackColor = true;
            this.cbStarScore9.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating5
            // 
            this.starRating5.BackColor = System.Drawing.Color.White;
            this.starRating5.Location = new System.Drawing.Point(28, 94);
            this.starRating5.Name = "starRating5";
            this.starRating5.ShowScore = false;
            this.starRating5.Size = new System.Drawing.Size(95, 17);
            this.starRating5.StarIn = 2;
            this.starRating5.StarScore = 9;
            this.starRating5.TabIndex = 10;
            this.starRating5.Text = "starRating5";
            // 
            // cbStarScore2
            // 
            this.cbStarScore2.AChilds = null;
            this.cbStarScore2.AParent = null;
            this.cbStarScore2.AutoSize = true;
            this.cbStarScore2.Location = new System.Drawing.Point(146, 5);
            this.cbStarScore2.Name = "cbStarScore2";
            this.cbStarScore2.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore2.SkipParent = false;
            this.cbStarScore2.TabIndex = 13;
            this.cbStarScore2.Tag = 2;
            this.cbStarScore2.UseVisualStyleBackColor = true;
            this.cbStarScore2.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating6
            // 
            this.starRating6.BackColor = System.Drawing.Color.White;
            this.starRating6.Location = new System.Drawing.Point(167, 3);
            this.starRating6.Name = "starRating6";
            this.starRating6.ShowScore = false;
            this.starRating6.Size = new System.Drawing.Size(95, 17);
            this.starRating6.StarIn = 2;
            this.starRating6.StarScore = 2;
            this.starRating6.TabIndex = 12;
            this.starRating6.Text = "starRating6";
            // 
            // cbStarScore4
            // 
            this.cbStarScore4.AChilds = null;
            this.cbStarScore4.AParent = null;
            this.cbStarScore4.AutoSize = true;
            this.cbStarScore4.Location = new System.Drawing.Point(146, 28);
            this.cbStarScore4.Name = "cbStarScore4";
            this.cbStarScore4.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore4.SkipParent = false;
            this.cbStarScore4.TabIndex = 15;
            this.cbStarScore4.Tag = 4;
            this.cbStarScore4.UseVisualStyleBackColor = true;
            this.cbStarScore4.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating7
            // 
            this.starRating7.BackColor = System.Drawing.Color.White;
            this.starRating7.Location = new System.Drawing.Point(167, 26);
            this.starRating7.Name = "starRating7";
            this.starRating7.ShowScore = false;
            this.starRating7.Size = new System.Drawing.Size(95, 17);
            this.starRating7.StarIn = 2;
            this.starRating7.StarScore = 4;
            this.starRating7.TabIndex = 14;
            this.starRating7.Text = "starRating7";
            // 
            // cbStarScore6
            // 
            this.cbStarScore6.AChilds = null;
            this.cbStarScore6.AParent = null;
            this.cbStarScore6.AutoSize = true;
            this.cbStarScore6.Location = new System.Drawing.Point(146, 52);
            this.cbStarScore6.Name = "cbStarScore6";
            this.cbStarScore6.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore6.SkipParent = false;
            this.cbStarScore6.TabIndex = 17;
            this.cbStarScore6.Tag = 6;
            this.cbStarScore6.UseVisualStyleBackColor = true;
            this.cbStarScore6.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating8
            // 
            this.starRating8.BackColor = System.Drawing.Color.White;
            this.starRating8.Location = new System.Drawing.Point(167, 50);
            this.starRating8.Name = "starRating8";
            this.starRating8.ShowScore = false;
            this.starRating8.Size = new System.Drawing.Size(95, 15);
            this.starRating8.StarIn = 2;
            this.starRating8.StarScore = 6;
            this.starRating8.TabIndex = 16;
            this.starRating8.Text = "starRating8";
            // 
            // cbStarScore8
            // 
            this.cbStarScore8.AChilds = null;
            this.cbStarScore8.AParent = null;
            this.cbStarScore8.AutoSize = true;
            this.cbStarScore8.Location = new System.Drawing.Point(146, 75);
            this.cbStarScore8.Name = "cbStarScore8";
            this.cbStarScore8.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore8.SkipParent = false;
            this.cbStarScore8.TabIndex = 19;
            this.cbStarScore8.Tag = 8;
            this.cbStarScore8.UseVisualStyleBackColor = true;
            this.cbStarScore8.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating9
            // 
            this.starRating9.BackColor = System.Drawing.Color.White;
            this.starRating9.Location = new System.Drawing.Point(167, 73);
            this.starRating9.Name = "starRating9";
            this.starRating9.ShowScore = false;
            this.starRating9.Size = new System.Drawing.Size(95, 15);
            this.starRating9.StarIn = 2;
            this.starRating9.StarScore = 8;
            this.starRating9.TabIndex = 18;
            this.starRating9.Text = "starRating9";
            // 
            // cbStarScore10
            // 
            this.cbStarScore10.AChilds = null;
            this.cbStarScore10.AParent = null;
            this.cbStarScore10.AutoSize = true;
            this.cbStarScore10.Location = new System.Drawing.Point(146, 98);
            this.cbStarScore10.Name = "cbStarScore10";
            this.cbStarScore10.Size = new System.Drawing.Size(15, 14);
            this.cbStarScore10.SkipParent = false;
            this.cbStarScore10.TabIndex = 21;
            this.cbStarScore10.Tag = 10;
            this.cbStarScore10.UseVisualStyleBackColor = true;
            this.cbStarScore10.CheckedChanged += new System.EventHandler(this.cbStarScore1_CheckedChanged);
            // 
            // starRating10
            // 
            this.starRating10.BackColor = System.Drawing.Color.White;
            this.starRating10.Location = new System.Drawing.Point(167, 96);
            this.starRating10.Name = "starRating10";
            this.starRating10.ShowScore = false;
            this.starRating10.Size = new System.Drawing.Size(95, 15);
            this.starRating10.StarIn = 2;
            this.starRating10.StarScore = 10;
            this.starRating10.TabIndex = 20;
            this.starRating10.Text = "starRating10";
            // 
            // FilterStarRatingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbStarScore10);
            this.Controls.Add(this.starRating10);
            this.Controls.Add(this.cbStarScore8);
            this.Controls.Add(this.starRating9);
            this.Controls.Add(this.cbStarScore6);
            this.Controls.Add(this.starRating8);
            this.Controls.Add(this.cbStarScore4);
            this.Controls.Add(this.starRating7);
            this.Controls.Add(this.cbStarScore2);
            this.Controls.Add(this.starRating6);
            this.Controls.Add(this.cbStarScore9);
            this.Controls.Add(this.starRating5);
            this.Controls.Add(this.cbStarScore7);
            this.Controls.Add(this.starRating4);
            this.Controls.Add(this.cbStarScore5);
            this.Controls.Add(this.starRating3);
            this.Controls.Add(this.cbStarScore3);
            this.Controls.Add(this.starRating2);
            this.Controls.Add(this.cbStarScore1);
            this.Controls.Add(this.starRating1);
            this.Name = "FilterStarRatingControl";
            this.Size = new System.Drawing.Size(251, 117);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private global::Melrorix.MyControl.StarRating starRating1;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore1;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore3;
        private global::Melrorix.MyControl.StarRating starRating2;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore5;
        private global::Melrorix.MyControl.StarRating starRating3;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore7;
        private global::Melrorix.MyControl.StarRating starRating4;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore9;
        private global::Melrorix.MyControl.StarRating starRating5;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore2;
        private global::Melrorix.MyControl.StarRating starRating6;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore4;
        private global::Melrorix.MyControl.StarRating starRating7;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore6;
        private global::Melrorix.MyControl.StarRating starRating8;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore8;
        private global::Melrorix.MyControl.StarRating starRating9;
        private global::Melrorix.MyControl.MyControl.MyCheckBox cbStarScore10;
        private global::Melrorix.MyControl.StarRating starRating10;
    }
}
