using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using MSchedule = RENNOTIA.Model.MPlan.MSchedule;

namespace Melrorix.Windows
{
    /// <summary>
    /// 设置推广时段: a week of hours, ticked where the plan runs. A plan's schedule lists the
    /// paused hours (WeekDay 1 = Monday, EndHour exclusive); an empty list means all the time.
    /// For several plans, only the hours the user changed are applied to each plan's own
    /// schedule, unless ck_ReplaceAll applies the whole week to all of them.
    /// </summary>
    public partial class ShowSetTime : MyDialogForm
    {
        /// <summary> 所选时段（暂停时段） </summary>
        public List<MSchedule> ListPlanScheduleType { get; private set; }

        /// <summary> 批量修改时每个计划的时段 </summary>
        public Dictionary<MPlan, List<MSchedule>> PlanScheduleTypeDic { get; private set; }

        /// <summary> 批量修改的计划 </summary>
        public List<MPlan> PlansToUpdateList { get; set; }

        private readonly bool[,] initial = new bool[7, 24];

        public ShowSetTime()
            : this(false, null)
        {
        }

        public ShowSetTime(bool single)
            : this(single, null)
        {
        }

        public ShowSetTime(bool single, List<MSchedule> schedule)
        {
            InitializeComponent();
            HeaderText = AppLanguage.ShowSetTime;
            ck_ReplaceAll.Visible = !single;
            string[] days = { AppLanguage.ShowSetTime_Monday, AppLanguage.ShowSetTime_Tuesday, AppLanguage.ShowSetTime_Wednesday,
                AppLanguage.ShowSetTime_Thursday, AppLanguage.ShowSetTime_Friday, AppLanguage.ShowSetTime_Saturday, AppLanguage.ShowSetTime_Sunday };
            dgvTime.Columns.Add("C_Day", "");
            for (int hour = 0; hour < 24; hour++)
            {
                dgvTime.Columns.Add(new DataGridViewCheckBoxColumn { Name = "C_" + hour, HeaderText = hour.ToString(), Width = 22 });
            }
            for (int day = 0; day < 7; day++)
            {
                dgvTime.Rows.Add(days[day]);
            }
            SetGrid(schedule);
        }

        private void ShowSetTime_Load(object sender, EventArgs e)
        {
            if (PlansToUpdateList != null && PlansToUpdateList.Count > 0)
            {
                SetGrid(PlansToUpdateList[0].Schedule);
            }
        }

        private void SetGrid(List<MSchedule> schedule)
        {
            bool[,] paused = ToPaused(schedule);
            for (int day = 0; day < 7; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    initial[day, hour] = !paused[day, hour];
                    dgvTime.Rows[day].Cells[hour + 1].Value = !paused[day, hour];
                }
            }
        }

        private static bool[,] ToPaused(List<MSchedule> schedule)
        {
            bool[,] paused = new bool[7, 24];
            if (schedule != null)
            {
                foreach (MSchedule item in schedule)
                {
                    for (long hour = item.StartHour; hour < item.EndHour && hour < 24; hour++)
                    {
                        if (item.WeekDay >= 1 && item.WeekDay <= 7 && hour >= 0)
                        {
                            paused[item.WeekDay - 1, hour] = true;
                        }
                    }
                }
            }
            return paused;
        }

        private static List<MSchedule> ToSchedule(bool[,] paused)
        {
            List<MSchedule> list = new List<MSchedule>();
            for (int day = 0; day < 7; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    if (!paused[day, hour])
                    {
                        continue;
                    }
                    int end = hour;
                    while (end < 24 && paused[day, end])
                    {
                        end++;
                    }
                    list.Add(new MSchedule { WeekDay = day + 1, StartHour = hour, EndHour = end });
                    hour = end;
                }
            }
            return list;
        }

        private bool Running(int day, int hour)
        {
            return true.Equals(dgvTime.Rows[day].Cells[hour + 1].Value);
        }

        private void btSelectAll_Click(object sender, EventArgs e)
        {
            for (int day = 0; day < 7; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    dgvTime.Rows[day].Cells[hour + 1].Value = true;
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            dgvTime.EndEdit();
            bool[,] paused = new bool[7, 24];
            for (int day = 0; day < 7; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    paused[day, hour] = !Running(day, hour);
                }
            }
            ListPlanScheduleType = ToSchedule(paused);
            PlanScheduleTypeDic = new Dictionary<MPlan, List<MSchedule>>();
            if (PlansToUpdateList != null)
            {
                foreach (MPlan plan in PlansToUpdateList)
                {
                    // Hours the user left as shown keep the plan's own setting.
                    bool[,] own = ToPaused(plan.Schedule);
                    for (int day = 0; day < 7; day++)
                    {
                        for (int hour = 0; hour < 24; hour++)
                        {
                            if (Running(day, hour) != initial[day, hour])
                            {
                                own[day, hour] = paused[day, hour];
                            }
                        }
                    }
                    PlanScheduleTypeDic[plan] = ToSchedule(own);
                }
            }
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
