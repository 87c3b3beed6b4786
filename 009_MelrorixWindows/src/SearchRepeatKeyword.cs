/*
 * Lets the user choose the criteria for a duplicate-keyword search and keeps them in the shared
 * MyApplication.SearchModel. On load, the form copies the model's Matching, Repeat, Delete and
 * Pause values into two radio groups and two check boxes. OK writes the choices back and closes
 * with DialogResult.OK. Cancel closes and keeps the Cancel result set in the constructor. The
 * dialog returns no values of its own: its results live only in the model, and its display texts
 * come from AppLanguage rather than the designer strings.
 */
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public class SearchRepeatKeyword : MyDialogForm
    {
        private IContainer components;
        private Label label_Desc;
        private Label label_MatchMethod;
        private Label label_RepeatPosition;
        private Label label_NotDisplayKeyword;
        private MyButton btn_Ok;
        private MyButton btn_Cancel;
        private CheckBox checkBox_Deleted;
        private CheckBox checkBox_Paused;
        private RadioButton radioButton_SameGroup;
        private RadioButton radioButton_SamePlan;
        private RadioButton radioButton_TotalAccount;
        private RadioButton radioButton_SameMatch;
        private RadioButton radioButton_DifferentMatch;
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private Panel panel_MatchMethod;
        private Panel panel_MatchPosition;
        private Panel mainPanel;

        public SearchRepeatKeyword()
        {
            InitializeComponent();

            // matchMethod and matchPosition are static, so every instance shares them, and each
            // construction resets them from the Tag strings of the designer-default buttons,
            // "SameMatch" and "SamePlan".
            matchMethod = this.radioButton_SameMatch.Tag.ToString();
            matchPosition = this.radioButton_SamePlan.Tag.ToString();

            this.LanguageUpdate();
            // Presetting Cancel means any close other than the OK path reports Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 多语言
        /// </summary>
        private void LanguageUpdate()
        {
            // Runs after InitializeComponent, so these localized strings replace the Chinese texts
            // the designer assigned.
            this.HeaderText = AppLanguage.SearchRepeatKeyword_Head;

            this.label_Desc.Text = AppLanguage.SearchRepeatKeyword_Label_Desc;
            this.label_MatchMethod.Text = AppLanguage.SearchRepeatKeyword_Label_MatchMethod;
            this.label_RepeatPosition.Text = AppLanguage.SearchRepeatKeyword_Label_RepeatPosition;
            this.label_NotDisplayKeyword.Text = AppLanguage.SearchRepeatKeyword_Label_NotDisplayKeyword;

            this.radioButton_SameMatch.Text = AppLanguage.SearchRepeatKeyword_RadioButton_SameMatch;
            this.radioButton_DifferentMatch.Text = AppLanguage.SearchRepeatKeyword_RadioButton_DifferentMatch;

            this.radioButton_SameGroup.Text = AppLanguage.SearchRepeatKeyword_RadioButton_SameGroup;
            this.radioButton_SamePlan.Text = AppLanguage.SearchRepeatKeyword_RadioButton_SamePlan;
            this.radioButton_TotalAccount.Text = AppLanguage.SearchRepeatKeyword_RadioButton_TotalAccount;

            this.checkBox_Deleted.Text = AppLanguage.SearchRepeatKeyword_CheckBox_Deleted;
            this.checkBox_Paused.Text = AppLanguage.SearchRepeatKeyword_CheckBox_Paused;

            this.btn_Ok.Text = AppLanguage.System_Button_Ok;
            this.btn_Cancel.Text = AppLanguage.System_Button_Cancel;

        }

        private static string matchMethod = string.Empty;
        private static string matchPosition = string.Empty;

        private void SearchRepeatKeyword_Load(object sender, EventArgs e)
        {
          
            // If the model holds a value neither switch covers, that group keeps its designer
            // default (SameMatch, SamePlan), because nothing here unchecks those buttons.
            switch (MyApplication.SearchModel.Matching)
            {
                case MelrorixEnum.SearchMatching.SameMatch:
                    this.radioButton_SameMatch.Checked = true;
                    break;
                case MelrorixEnum.SearchMatching.DifferentMatch:
                    this.radioButton_DifferentMatch.Checked = true;
                    break;
            }
             
             
            switch (MyApplication.SearchModel.Repeat)
            {
                case MelrorixEnum.SearchRepeat.TotalAccount:
                  this.radioButton_TotalAccount.Checked = true;
                    break;
                case MelrorixEnum.SearchRepeat.SamePlan:
                  this.radioButton_SamePlan.Checked = true;
                    break;
                case MelrorixEnum.SearchRepeat.SameGroup:
                  this.radioButton_SameGroup.Checked = true;
                    break;
            }

            this.checkBox_Deleted.Checked = MyApplication.SearchModel.Delete;
            this.checkBox_Paused.Checked = MyApplication.SearchModel.Pause;
            
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Writes every setting back to the model unconditionally. changed becomes true at the first
        /// setting whose value differs from the model.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            bool changed = false;

            //匹配方式
            if (this.radioButton_SameMatch.Checked)
            {
                // Each comparison must run before its assignment; once the model has been
                // assigned, it already equals the choice and the test would always be false.
                changed = MyApplication.SearchModel.Matching != MelrorixEnum.SearchMatching.SameMatch;
                MyApplication.SearchModel.Matching = MelrorixEnum.SearchMatching.SameMatch;
            }
            else
            {
                // Any state other than SameMatch checked maps to DifferentMatch, so this group
                // never leaves Matching unset.
                changed = MyApplication.SearchModel.Matching != MelrorixEnum.SearchMatching.DifferentMatch;
                MyApplication.SearchModel.Matching = MelrorixEnum.SearchMatching.DifferentMatch;
            }

            //重复关键词的位置
            if (this.radioButton_SameGroup.Checked)
            {
                // For example, with the model at SameMatch/SamePlan and the user picking
                // SameMatch/SameGroup: changed is false after the matching block, turns true here,
                // and the Delete and Pause comparisons are then skipped.
                if (!changed)
                {
                    changed = MyApplication.SearchModel.Repeat != MelrorixEnum.SearchRepeat.SameGroup;
                }
                MyApplication.SearchModel.Repeat = MelrorixEnum.SearchRepeat.SameGroup;
            }
            else if (radioButton_SamePlan.Checked)
            {
                if (!changed)
                {
                    changed = MyApplication.SearchModel.Repeat != MelrorixEnum.SearchRepeat.SamePlan;
                }
                MyApplication.SearchModel.Repeat = MelrorixEnum.SearchRepeat.SamePlan;
            }
            else
            {
                // Reached whenever neither SameGroup nor SamePlan is checked, so TotalAccount is
                // the fallback position.
                if (!changed)
                {
                    changed = MyApplication.SearchModel.Repeat != MelrorixEnum.SearchRepeat.TotalAccount;
                }
                MyApplication.SearchModel.Repeat = MelrorixEnum.SearchRepeat.TotalAccount;
            }

            //已删除的
            if(!changed)
            {
                changed = MyApplication.SearchModel.Delete != this.checkBox_Deleted.Checked;
            }
            MyApplication.SearchModel.Delete = this.checkBox_Deleted.Checked;

            //已暂停的
            if (!changed)
            {
                changed = MyApplication.SearchModel.Pause != this.checkBox_Paused.Checked;
            }
            MyApplication.SearchModel.Pause = this.checkBox_Paused.Checked;

            // Set before FormClose so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components container when one was created, then lets the base form
            // dispose its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Putting the match buttons and the position buttons in separate panels makes each panel
        /// its own mutually exclusive group. The Tag values set here are what the constructor reads
        /// into the static fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Desc = new System.Windows.Forms.Label();
            this.label_MatchMethod = new System.Windows.Forms.Label();
            this.label_RepeatPosition = new System.Windows.Forms.Label();
            this.label_NotDisplayKeyword = new System.Windows.Forms.Label();
            this.btn_Ok = new Melrorix.MyControl.MyButton();
            this.btn_Cancel = new Melrorix.MyControl.MyButton();
            this.checkBox_Deleted = new System.Windows.Forms.CheckBox();
            this.checkBox_Paused = new System.Windows.Forms.CheckBox();
            this.radioButton_SameGroup = new System.Windows.Forms.RadioButton();
            this.radioButton_SamePlan = new System.Windows.Forms.RadioButton();
            this.radioButton_TotalAccount = new System.Windows.Forms.RadioButton();
            this.radioButton_SameMatch = new System.Windows.Forms.RadioButton();
            this.radioButton_DifferentMatch = new System.Windows.Forms.RadioButton();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.panel_MatchMethod = new System.Windows.Forms.Panel();
            this.panel_MatchPosition = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel_MatchMethod.SuspendLayout();
            this.panel_MatchPosition.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Desc
            // 
            this.label_Desc.AutoSize = true;
            this.label_Desc.Location = new System.Drawing.Point(12, 25);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(329, 24);
            this.label_Desc.TabIndex = 0;
            this.label_Desc.Text = "请确定查找重复关键词的标准及范围，已删除的关键词不作为\r\n重复的关键词";
            // 
            // label_MatchMethod
            // 
            this.label_MatchMethod.AutoSize = true;
            this.label_MatchMethod.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MatchMethod.Location = new System.Drawing.Point(12, 69);
            this.label_MatchMethod.Name = "label_MatchMethod";
            this.label_MatchMethod.Size = new System.Drawing.Size(57, 12);
            this.label_MatchMethod.TabIndex = 0;
            this.label_MatchMethod.Text = "匹配方式";
            // 
            // label_RepeatPosition
            // 
            this.label_RepeatPosition.AutoSize = true;
            this.label_RepeatPosition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_RepeatPosition.Location = new System.Drawing.Point(12, 156);
            this.label_RepeatPosition.Name = "label_RepeatPosition";
            this.label_RepeatPosition.Size = new System.Drawing.Size(201, 12);
            this.label_RepeatPosition.TabIndex = 0;
            this.label_RepeatPosition.Text = "重复关键词位置(须在同一账户内)";
            // 
            // label_NotDisplayKeyword
            // 
            this.label_NotDisplayKeyword.AutoSize = true;
            this.label_NotDisplayKeyword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_NotDisplayKeyword.Location = new System.Drawing.Point(12, 260);
            this.label_NotDisplayKeyword.Name = "label_NotDisplayKeyword";
            this.label_NotDisplayKeyword.Size = new System.Drawing.Size(109, 12);
            this.label_NotDisplayKeyword.TabIndex = 0;
            this.label_NotDisplayKeyword.Text = "不显示以下关键词";
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.Location = new System.Drawing.Point(112, 362);
            this.btn_Ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Ok.TabIndex = 1;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(230, 362);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // checkBox_Deleted
            // 
            this.checkBox_Deleted.AutoSize = true;
            this.checkBox_Deleted.Location = new System.Drawing.Point(35, 290);
            this.checkBox_Deleted.Name = "checkBox_Deleted";
            this.checkBox_Deleted.Size = new System.Drawing.Size(228, 16);
            this.checkBox_Deleted.TabIndex = 2;
            this.checkBox_Deleted.Text = "已删除的推广计划和推广组内的关键词";
            this.checkBox_Deleted.UseVisualStyleBackColor = true;
            // 
            // checkBox_Paused
            // 
            this.checkBox_Paused.AutoSize = true;
            this.checkBox_Paused.Location = new System.Drawing.Point(35, 321);
            this.checkBox_Paused.Name = "checkBox_Paused";
            this.checkBox_Paused.Size = new System.Drawing.Size(228, 16);
            this.checkBox_Paused.TabIndex = 2;
            this.checkBox_Paused.Text = "已暂停的推广计划和推广组内的关键词";
            this.checkBox_Paused.UseVisualStyleBackColor = true;
            // 
            // radioButton_SameGroup
            // 
            this.radioButton_SameGroup.AutoSize = true;
            this.radioButton_SameGroup.Location = new System.Drawing.Point(0, 8);
            this.radioButton_SameGroup.Name = "radioButton_SameGroup";
            this.radioButton_SameGroup.Size = new System.Drawing.Size(107, 16);
            this.radioButton_SameGroup.TabIndex = 3;
            this.radioButton_SameGroup.Tag = "SameGroup";
            this.radioButton_SameGroup.Text = "在同一推广组内";
            this.radioButton_SameGroup.UseVisualStyleBackColor = true;
            // 
            // radioButton_SamePlan
            // 
            this.radioButton_SamePlan.AutoSize = true;
            this.radioButton_SamePlan.Checked = true;
            this.radioButton_SamePlan.Location = new System.Drawing.Point(0, 30);
            this.radioButton_SamePlan.Name = "radioButton_SamePlan";
            this.radioButton_SamePlan.Size = new System.Drawing.Size(119, 16);
            this.radioButton_SamePlan.TabIndex = 3;
            this.radioButton_SamePlan.TabStop = true;
            this.radioButton_SamePlan.Tag = "SamePlan";
            this.radioButton_SamePlan.Text = "在同一推广计划内";
            this.radioButton_SamePlan.UseVisualStyleBackColor = true;
            // 
            // radioButton_TotalAccount
            // 
            this.radioButton_TotalAccount.AutoSize = true;
            this.radioButton_TotalAccount.Location = new System.Drawing.Point(0, 52);
            this.radioButton_TotalAccount.Name = "radioButton_TotalAccount";
            this.radioButton_TotalAccount.Size = new System.Drawing.Size(95, 16);
            this.radioButton_TotalAccount.TabIndex = 3;
            this.radioButton_TotalAccount.Tag = "TotalAccount";
            this.radioButton_TotalAccount.Text = "在整个帐户内";
            this.radioButton_TotalAccount.UseVisualStyleBackColor = true;
            // 
            // radioButton_SameMatch
            // 
            this.radioButton_SameMatch.AutoSize = true;
            this.radioButton_SameMatch.BackColor = System.Drawing.Color.White;
            this.radioButton_SameMatch.Checked = true;
            this.radioButton_SameMatch.Location = new System.Drawing.Point(0, 12);
            this.radioButton_SameMatch.Name = "radioButton_SameMatch";
            this.radioButton_SameMatch.Size = new System.Drawing.Size(179, 16);
            this.radioButton_SameMatch.TabIndex = 3;
            this.radioButton_SameMatch.TabStop = true;
            this.radioButton_SameMatch.Tag = "SameMatch";
            this.radioButton_SameMatch.Text = "重复关键词须为相同匹配方式";
            this.radioButton_SameMatch.UseVisualStyleBackColor = false;
            // 
            // radioButton_DifferentMatch
            // 
            this.radioButton_DifferentMatch.AutoSize = true;
            this.radioButton_DifferentMatch.BackColor = System.Drawing.Color.White;
            this.radioButton_DifferentMatch.Location = new System.Drawing.Point(0, 38);
            this.radioButton_DifferentMatch.Name = "radioButton_DifferentMatch";
            this.radioButton_DifferentMatch.Size = new System.Drawing.Size(179, 16);
            this.radioButton_DifferentMatch.TabIndex = 3;
            this.radioButton_DifferentMatch.Tag = "DifferentMatch";
            this.radioButton_DifferentMatch.Text = "重复关键词可为不同匹配方式";
            this.radioButton_DifferentMatch.UseVisualStyleBackColor = false;
            // 
            // panel_MatchMethod
            // 
            this.panel_MatchMethod.Controls.Add(this.radioButton_DifferentMatch);
            this.panel_MatchMethod.Controls.Add(this.radioButton_SameMatch);
            this.panel_MatchMethod.Location = new System.Drawing.Point(35, 84);
            this.panel_MatchMethod.Name = "panel_MatchMethod";
            this.panel_MatchMethod.Size = new System.Drawing.Size(202, 65);
            this.panel_MatchMethod.TabIndex = 4;
            // 
            // panel_MatchPosition
            // 
            this.panel_MatchPosition.Controls.Add(this.radioButton_SameGroup);
            this.panel_MatchPosition.Controls.Add(this.radioButton_SamePlan);
            this.panel_MatchPosition.Controls.Add(this.radioButton_TotalAccount);
            this.panel_MatchPosition.Location = new System.Drawing.Point(35, 171);
            this.panel_MatchPosition.Name = "panel_MatchPosition";
            this.panel_MatchPosition.Size = new System.Drawing.Size(202, 72);
            this.panel_MatchPosition.TabIndex = 5;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panel_MatchPosition);
            this.mainPanel.Controls.Add(this.panel_MatchMethod);
            this.mainPanel.Controls.Add(this.checkBox_Paused);
            this.mainPanel.Controls.Add(this.checkBox_Deleted);
            this.mainPanel.Controls.Add(this.btn_Cancel);
            this.mainPanel.Controls.Add(this.btn_Ok);
            this.mainPanel.Controls.Add(this.label_NotDisplayKeyword);
            this.mainPanel.Controls.Add(this.label_RepeatPosition);
            this.mainPanel.Controls.Add(this.label_MatchMethod);
            this.mainPanel.Controls.Add(this.label_Desc);
            this.mainPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(1, 31);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(352, 402);
            this.mainPanel.TabIndex = 1;
            // 
            // SearchRepeatKeyword
            // 
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 437);
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "查找重复关键词";
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchRepeatKeyword";
            this.ShowIcon = false;
            this.Text = "查找重复关键词";
            this.Load += new System.EventHandler(this.SearchRepeatKeyword_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panel_MatchMethod.ResumeLayout(false);
            this.panel_MatchMethod.PerformLayout();
            this.panel_MatchPosition.ResumeLayout(false);
            this.panel_MatchPosition.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
