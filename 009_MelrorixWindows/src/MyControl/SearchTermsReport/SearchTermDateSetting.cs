/*
 * Lets the user pick a report date range on a small modal form that has six preset buttons, a
 * custom-range button and two date pickers. The caller reads the public DateMode and DateRange
 * fields after ShowDialog returns OK. Every button click goes through Bt_Date_Changed, which
 * resets the pickers' allowed range, clears all highlights, disables the pickers, and then writes
 * the chosen range and highlights its button. Confirming orders the two dates, copies them into
 * DateRange and moves the begin date forward to at most 92 days back. ShowDialog(Control) places
 * the form just below the given control and makes that control's form its owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Log;

namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    /// <summary>
    /// 搜索词日期控件
    /// </summary>
    public class SearchTermDateSetting : MyForm
    {
        private IContainer components;
        /// <summary>
        /// 日期选择状态
        /// </summary>
        public DateSettingMode DateMode=DateSettingMode.Yesterday ;
        /// <summary>
        /// 日期范围
        /// </summary>
        public DateTimePair DateRange = new DateTimePair() { BeginDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(-1) };
        /// <summary>
        /// 最远可查询时间
        /// </summary>
        int permitedDays = -92;

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchTermDateSetting()
        {
            InitializeComponent();

            // With a manual start position the form keeps the Location that SetLocationAndOwner
            // assigns, rather than one chosen by Windows Forms.
            this.StartPosition = FormStartPosition.Manual;

            // On the first day of a month the current-month preset would run from today to one
            // second before today, an end before its begin, so the button is disabled on that day.
            btCurMonth.Enabled = DateTime.Today.Day == 1 ? false : true;
            btLastMonth.Enabled = true;
            //本月开始时允许上月的查询项
            ChangeDateLimitForLastMonth();

            //设定默认的颜色
            this.ResetDateButtonBackground();
            // The highlight matches the initial DateMode of Yesterday. ResetDateButtonBackground
            // also leaves both pickers disabled until the custom button is chosen.
            this.btYesterday.BackColor = MyColor.HighLight;
        }

        #region 范围控制

        /// <summary>
        /// Sets the limits used by every preset: from two months back to tomorrow. That is wide
        /// enough for the first day of last month and for the Today preset's end at 23:59:59 today.
        /// Example: on 15 March the pickers accept 15 January through 16 March. The limits are set
        /// before Value so that the assigned value lies inside them.
        /// </summary>
        private void ChangeDateLimitForLastMonth()
        {
            this.dtBegin.MinDate = DateTime.Today.AddMonths(-2);
            this.dtBegin.MaxDate = DateTime.Today.AddDays(1);
            this.dtBegin.Value = DateTime.Today.AddDays(-1);
            
            this.dtEnd.MinDate = DateTime.Today.AddMonths(-2);
            this.dtEnd.MaxDate = DateTime.Today.AddDays(1);
            this.dtEnd.Value = this.dtBegin.Value;
        }
        
        /// <summary>
        /// The custom range runs from permitedDays (92) days back to one millisecond before today's
        /// midnight, so today itself cannot be picked. Both pickers start at yesterday.
        /// </summary>
        private void ChangeDateLimitForSelfDefined()
        {
            this.dtBegin.MinDate = DateTime.Today.AddDays(permitedDays);
            this.dtBegin.MaxDate = DateTime.Today.AddMilliseconds(-1);
            this.dtBegin.Value = DateTime.Today.AddDays(-1);

            this.dtEnd.MinDate = DateTime.Today.AddDays(permitedDays);
            this.dtEnd.MaxDate = DateTime.Today.AddMilliseconds(-1);
            this.dtEnd.Value = this.dtBegin.Value;
        }
        #endregion

        /// <summary>
        /// Clears every button's highlight and disables both pickers. Each caller then highlights
        /// exactly one button.
        /// </summary>
        private void ResetDateButtonBackground()
        {
            this.dtBegin.Enabled = false;
            this.dtEnd.Enabled = false;
            this.btnToday.BackColor = MyColor.DefaltBackground;
            this.btYesterday.BackColor = MyColor.DefaltBackground;
            this.btLast7Days.BackColor = MyColor.DefaltBackground;
            this.btLastWeek.BackColor = MyColor.DefaltBackground;
            this.btCurMonth.BackColor = MyColor.DefaltBackground;
            this.btLastMonth.BackColor = MyColor.DefaltBackground;
            this.btSelfDefined.BackColor = MyColor.DefaltBackground;
        }
        /// <summary>
        /// Shared Click handler of all seven range buttons, which it tells apart by Name. The
        /// pickers' limits are reset before the new values are written, because DateTimePicker
        /// rejects a value outside its current limits. An example is Today after the custom range
        /// has capped the maximum at yesterday. Any exception is logged and not rethrown.
        /// </summary>
        private void Bt_Date_Changed(object sender, EventArgs e)
        {
            try
            {
                Button selectBt = sender as Button;
                if (selectBt.Name == this.btSelfDefined.Name)
                {
                    this.ChangeDateLimitForSelfDefined();
                }
                else
                {
                    this.ChangeDateLimitForLastMonth();
                }
                this.ResetDateButtonBackground();
                if (selectBt != null)
                {
                    if (selectBt.Name == this.btnToday.Name)
                    {
                        this.dtBegin.Value = DateTime.Today;
                        // Each end value is one second before the following midnight, so the range
                        // includes its last day up to 23:59:59.
                        this.dtEnd.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
                        this.DateMode = DateSettingMode.Today;
                        this.btnToday.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btYesterday.Name)
                    {
                        this.dtBegin.Value = DateTime.Today.AddDays(-1);
                        this.dtEnd.Value = DateTime.Today.AddSeconds(-1);
                        this.DateMode = DateSettingMode.Yesterday;
                        this.btYesterday.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btLastMonth.Name)
                    {
                        // Example: on 15 March, begin is 1 February at 00:00 and end is the last
                        // day of February at 23:59:59.
                        this.dtBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
                        this.dtEnd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddSeconds(-1);
                        this.DateMode = DateSettingMode.LastMonth;
                        this.btLastMonth.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btLastWeek.Name)
                    {
                        // (DayOfWeek + 6) % 7 + 1 numbers the days Monday 1 through Sunday 7, so
                        // adding 1 minus that number minus 7 lands on Monday of the previous week.
                        // Example: on a Wednesday (DayOfWeek 3) the offset is 1 - 3 - 7 = -9 days.
                        // On a Sunday (0) it is 1 - 7 - 7 = -13 days. Both reach the Monday seven
                        // days before this week's Monday.
                        this.dtBegin.Value = DateTime.Today.AddDays(1 - ((Convert.ToInt32(DateTime.Today.DayOfWeek) + 6) % 7 + 1) - 7);  
                        // The end is the following Sunday at 23:59:59.
                        this.dtEnd.Value = this.dtBegin.Value.AddDays(7).AddSeconds(-1);
                        this.DateMode = DateSettingMode.LastWeek;
                        this.btLastWeek.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btLast7Days.Name)
                    {
                        // Covers seven whole days ending at 23:59:59 yesterday, so today is
                        // excluded.
                        this.dtBegin.Value = DateTime.Today.AddDays(-7);
                        this.dtEnd.Value = DateTime.Today.AddSeconds(-1);
                        this.DateMode = DateSettingMode.Last7Days;
                        this.btLast7Days.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btCurMonth.Name)
                    {
                        this.dtBegin.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                        this.dtEnd.Value = DateTime.Today.AddSeconds(-1);
                        this.DateMode = DateSettingMode.CurMonth;
                        this.btCurMonth.BackColor = MyColor.HighLight;
                    }
                    else if (selectBt.Name == this.btSelfDefined.Name)
                    {
                        // Only this branch enables the pickers, so only the custom range can be
                        // edited by hand.
                        this.dtBegin.Enabled = true;
                        this.dtEnd.Enabled = true;
                        this.dtBegin.Value = DateTime.Today.AddDays(-1);
                        this.dtEnd.Value = DateTime.Today.AddSeconds(-1);
                        this.DateMode = DateSettingMode.SelfDefined;
                        this.btSelfDefined.BackColor = MyColor.HighLight;
                    }
                }
            }
            catch (Exception excp)
            {
                MyLog.Windows.Print.Error(excp.Message);
            }
        }
        private void btSearch_Click(object sender, EventArgs e)
        {
            // A begin after the end can only be entered in the custom range. The two picker values
            // are swapped so that DateRange is always ordered.
            if (this.dtBegin.Value > this.dtEnd.Value)
            {
                DateTime temp = this.dtBegin.Value;
                this.dtBegin.Value = this.dtEnd.Value;
                this.dtEnd.Value = temp;
            }
            // DateRange is updated in place, and only here, so cancelling keeps the last confirmed
            // range. DateMode, by contrast, has already changed when a button was clicked.
            DateRange.BeginDate =this.dtBegin.Value;
            DateRange.EndDate = this.dtEnd.Value;

            // Only the begin date is clamped, to 92 days before today. The end date is left as
            // picked.
            DateTime minDate = DateTime.Today.AddDays(permitedDays);
            if (DateRange.BeginDate < minDate)
            {
                DateRange.BeginDate = minDate;
            }
            // Setting DialogResult closes the modal form, and this value is what ShowDialog
            // returns.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #region 显示设置

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Control item)
        {
            // Places the form directly below the control, with an x offset of 0 and a y offset
            // equal to the control's height.
            return this.ShowDialog(item, 0, item.Height);
        }

        private DialogResult ShowDialog(Control item, int offsetX, int offsetY)
        {
            return this.ShowDialog(item, new Point(offsetX, offsetY));
        }

        private DialogResult ShowDialog(Control item, Point offset)
        {
            return this.ShowDialogInternal(item, offset);
        }

        private DialogResult ShowDialogInternal(Component controlOrItem, Point offset)
        {
            // A call made while the form is already shown returns None without moving the form.
            if (this.Visible)
            {
                return DialogResult.None;
            }

            SetLocationAndOwner(controlOrItem, offset);
            return base.ShowDialog();
        }

        /// <summary>
        /// Sets the form's Location from the control's position plus the offset, and makes the
        /// control's form the owner. For a ToolStripItem, its Bounds within the strip are added
        /// first, and the strip then becomes the control whose position is used.
        /// </summary>
        private void SetLocationAndOwner(Component controlOrItem, Point offset)
        {
            Point p = Point.Empty;

            if (controlOrItem is ToolStripItem)
            {
                ToolStripItem item = (ToolStripItem)controlOrItem;
                p.Offset(item.Bounds.Location);
                controlOrItem = item.Owner;
            }

            Control c = (Control)controlOrItem;
            p.Offset(GetControlLocationInForm(c));
            p.Offset(offset);
            this.Location = p;

            this.Owner = c.FindForm();
        }

        /// <summary>
        /// A child's Location is relative to its parent's client area, so the sum is the control's
        /// offset within the form plus the form's own Location.
        /// </summary>
        private static Point GetControlLocationInForm(Control c)
        {
            Point p = c.Location;
            // The loop stops at the first Form, and that form's Location is added after the loop.
            while (!object.ReferenceEquals(c = c.Parent, null) && !(c is Form))
            {
                p.Offset(c.Location);
            }
            p.Offset(c.Location);
            return p;
        }

        #endregion

        #region 占位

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btLastMonth = new System.Windows.Forms.Button();
            this.btCurMonth = new System.Windows.Forms.Button();
            this.btLastWeek = new System.Windows.Forms.Button();
            this.btLast7Days = new System.Windows.Forms.Button();
            this.btSearch = new Melrorix.MyControl.MyButton();
            this.dtBegin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.btYesterday = new System.Windows.Forms.Button();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.btSelfDefined = new System.Windows.Forms.Button();
            this.btnToday = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btLastMonth
            // 
            this.btLastMonth.FlatAppearance.BorderSize = 0;
            this.btLastMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLastMonth.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btLastMonth.Location = new System.Drawing.Point(265, 7);
            this.btLastMonth.Margin = new System.Windows.Forms.Padding(0);
            this.btLastMonth.Name = "btLastMonth";
            this.btLastMonth.Size = new System.Drawing.Size(50, 25);
            this.btLastMonth.TabIndex = 18;
            this.btLastMonth.Text = "上月";
            this.btLastMonth.UseVisualStyleBackColor = true;
            this.btLastMonth.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // btCurMonth
            // 
            this.btCurMonth.FlatAppearance.BorderSize = 0;
            this.btCurMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCurMonth.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btCurMonth.Location = new System.Drawing.Point(215, 7);
            this.btCurMonth.Margin = new System.Windows.Forms.Padding(0);
            this.btCurMonth.Name = "btCurMonth";
            this.btCurMonth.Size = new System.Drawing.Size(50, 25);
            this.btCurMonth.TabIndex = 17;
            this.btCurMonth.Text = "本月";
            this.btCurMonth.UseVisualStyleBackColor = true;
            this.btCurMonth.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // btLastWeek
            // 
            this.btLastWeek.FlatAppearance.BorderSize = 0;
            this.btLastWeek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLastWeek.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btLastWeek.Location = new System.Drawing.Point(165, 7);
            this.btLastWeek.Margin = new System.Windows.Forms.Padding(0);
            this.btLastWeek.Name = "btLastWeek";
            this.btLastWeek.Size = new System.Drawing.Size(50, 25);
            this.btLastWeek.TabIndex = 16;
            this.btLastWeek.Text = "上周";
            this.btLastWeek.UseVisualStyleBackColor = true;
            this.btLastWeek.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // btLast7Days
            // 
            this.btLast7Days.FlatAppearance.BorderSize = 0;
            this.btLast7Days.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLast7Days.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btLast7Days.ForeColor = System.Drawing.Color.Black;
            this.btLast7Days.Location = new System.Drawing.Point(105, 7);
            this.btLast7Days.Margin = new System.Windows.Forms.Padding(0);
            this.btLast7Days.Name = "btLast7Days";
            this.btLast7Days.Size = new System.Drawing.Size(60, 25);
            this.btLast7Days.TabIndex = 15;
            this.btLast7Days.Text = "最近7天";
            this.btLast7Days.UseVisualStyleBackColor = true;
            this.btLast7Days.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // btSearch
            // 
            this.btSearch.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSearch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSearch.Location = new System.Drawing.Point(41, 78);
            this.btSearch.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(87, 23);
            this.btSearch.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSearch.TabIndex = 10;
            this.btSearch.Text = "确 定";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // dtBegin
            // 
            this.dtBegin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtBegin.Location = new System.Drawing.Point(13, 44);
            this.dtBegin.Margin = new System.Windows.Forms.Padding(0);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new System.Drawing.Size(139, 21);
            this.dtBegin.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(163, 48);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "至";
            // 
            // dtEnd
            // 
            this.dtEnd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtEnd.Location = new System.Drawing.Point(192, 44);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(139, 21);
            this.dtEnd.TabIndex = 9;
            // 
            // btYesterday
            // 
            this.btYesterday.FlatAppearance.BorderSize = 0;
            this.btYesterday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btYesterday.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btYesterday.ForeColor = System.Drawing.Color.Black;
            this.btYesterday.Location = new System.Drawing.Point(55, 7);
            this.btYesterday.Margin = new System.Windows.Forms.Padding(0);
            this.btYesterday.Name = "btYesterday";
            this.btYesterday.Size = new System.Drawing.Size(50, 25);
            this.btYesterday.TabIndex = 19;
            this.btYesterday.Text = "昨日";
            this.btYesterday.UseVisualStyleBackColor = true;
            this.btYesterday.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myButton1.Location = new System.Drawing.Point(192, 78);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(87, 23);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 20;
            this.myButton1.Text = "取 消";
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // btSelfDefined
            // 
            this.btSelfDefined.FlatAppearance.BorderSize = 0;
            this.btSelfDefined.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSelfDefined.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSelfDefined.Location = new System.Drawing.Point(315, 7);
            this.btSelfDefined.Margin = new System.Windows.Forms.Padding(0);
            this.btSelfDefined.Name = "btSelfDefined";
            this.btSelfDefined.Size = new System.Drawing.Size(65, 25);
            this.btSelfDefined.TabIndex = 21;
            this.btSelfDefined.Text = "自定义";
            this.btSelfDefined.UseVisualStyleBackColor = true;
            this.btSelfDefined.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // btnToday
            // 
            this.btnToday.FlatAppearance.BorderSize = 0;
            this.btnToday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToday.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToday.ForeColor = System.Drawing.Color.Black;
            this.btnToday.Location = new System.Drawing.Point(3, 7);
            this.btnToday.Margin = new System.Windows.Forms.Padding(0);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new System.Drawing.Size(50, 25);
            this.btnToday.TabIndex = 22;
            this.btnToday.Text = "今日";
            this.btnToday.UseVisualStyleBackColor = true;
            this.btnToday.Click += new System.EventHandler(this.Bt_Date_Changed);
            // 
            // SearchTermDateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 118);
            this.Controls.Add(this.btnToday);
            this.Controls.Add(this.btSelfDefined);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.btYesterday);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.btLastMonth);
            this.Controls.Add(this.dtBegin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btCurMonth);
            this.Controls.Add(this.dtEnd);
            this.Controls.Add(this.btLastWeek);
            this.Controls.Add(this.btLast7Days);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(1680, 860);
            this.Name = "SearchTermDateSetting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The seven range buttons share Bt_Date_Changed, which matches them by Name, so each
        /// button must keep a distinct Name.
        /// </summary>
        private System.Windows.Forms.Button btLastMonth;
        private System.Windows.Forms.Button btCurMonth;
        private System.Windows.Forms.Button btLastWeek;
        private System.Windows.Forms.Button btLast7Days;
        private Melrorix.MyControl.MyButton btSearch;
        private System.Windows.Forms.DateTimePicker dtBegin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.Button btYesterday;
        private Melrorix.MyControl.MyButton myButton1;
        private System.Windows.Forms.Button btSelfDefined;
        private System.Windows.Forms.Button btnToday;
        #endregion

        /// <summary>
        /// 选择模式
        /// </summary>
        public enum DateSettingMode
        {
            /// <summary>
            /// 今日
            /// </summary>
            [Description("今日")]
            Today,
            /// <summary>
            /// 昨天
            /// </summary>
            [Description("昨天")]
            Yesterday,
            /// <summary>
            /// 最近7天
            /// </summary>
            [Description("最近7天")]
            Last7Days,
            /// <summary>
            /// 上周
            /// </summary>
            [Description("上周")]
            LastWeek,
            /// <summary>
            /// 本月
            /// </summary>
            [Description("本月")]
            CurMonth,
            /// <summary>
            /// 上月
            /// </summary>
            [Description("上月")]
            LastMonth,
            /// <summary>
            /// 自定义
            /// </summary>
            [Description("自定义")]
            SelfDefined,
        }
    }
}
