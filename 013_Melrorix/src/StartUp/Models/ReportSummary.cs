/*
 * Manages the report flow and keeps the navigation-bar tooltip that names the loaded report,
 * through one instance created on first access. ShowReport resolves a selection dialog through
 * Caliburn.Micro's IoC container and window manager. It then maps the chosen range to a date pair,
 * asks the user to confirm the download and prompts for login when no password is stored. Finally
 * it runs a ReportBack dialog with ReportUpdateComplete passed as its callback. The chosen range
 * is kept in a field so GetTabReportDate can later rebuild the tooltip from the current account's
 * stored device and dates. Hiding and re-showing report columns is done through the static page
 * references on MyApplication.
 */
using System;
using System.Collections.Generic;
using Melrorix.StartUp.Views.Report;
using System.Windows;
using System.Windows.Forms;
using Caliburn.Micro;
using RENNOTIA.Model;
using RENNOTIA.Bll;

using Melrorix.Language;
using Melrorix.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using ModelService = RENNOTIA.Model.ModelService;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// 报告类
    /// </summary>
    public class ReportSummary
    {
        /// <summary>
        /// Backing field for the tooltip. A null or empty value makes the getter return the "not
        /// downloaded" text instead.
        /// </summary>
        private String reportSummaryToolTip;

        /// <summary>
        /// Range from the last confirmed selection dialog, which decides which format
        /// GetTabReportDate uses. It holds the enum's default value until ShowReport assigns it.
        /// </summary>
        private MelrorixEnum.ReportRange range;

        /// <summary>
        /// 导航栏里的 报告提示内容
        /// </summary>
        public String ReportSummaryToolTip
        {
            get
            {
                // UpdateTabReportDate stores string.Empty when dates are missing, so this check
                // makes both null and empty fall back to the same text.
                if (!string.IsNullOrEmpty(reportSummaryToolTip))
                {
                    return reportSummaryToolTip;
                }
                else
                {
                    return "未下载统计报告";
                }
            }
            set { reportSummaryToolTip = value; }
        }

        /// <summary>
        /// Set on each ShowReport call and read again after its dialog closes for the range,
        /// device, custom dates and show flag.
        /// </summary>
        ReportSelectViewModel reportSelectViewModel;

        private static ReportSummary _instance;

        /// <summary>
        /// 单实例
        /// </summary>
        public static ReportSummary Instance
        {
            get
            {
                // Created on first access, with no lock around the check.
                if (_instance == null)
                    _instance = new ReportSummary();
                return _instance;
            }
        }

        /// <summary>
        /// 私有构造，通过 Instance 取得单实例
        /// </summary>
        private ReportSummary()
        {

        }

        /// <summary>
        /// 取得导航栏里的统计报告
        /// </summary>
        public String GetTabReportDate()
        {
            // With no logged-in user nothing is refreshed, and the current tooltip (or the
            // fallback text) is returned.
            if (BUser.CurrentUser != null)
            {
                // Reloads the account on every call and replaces the shared
                // BAccount.CurrentAccount, so other readers of that static also see the fresh
                // record.
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(BAccount.GetDBKey(), BUser.CurrentUser.AccountID);
                if (BAccount.CurrentAccount != null)
                {
                    // Uses the range remembered from the last ShowReport. For Today only the
                    // account's device is used; otherwise its stored begin and end dates are used
                    // too. If either date is default, the tooltip is emptied and the getter shows
                    // the fallback.
                    if (range == MelrorixEnum.ReportRange.Today)
                    {
                        UpdataTodayReportDate(BAccount.CurrentAccount.RDevice);
                    }
                    else
                    {
                        UpdateTabReportDate(BAccount.CurrentAccount.RDevice, BAccount.CurrentAccount.RBeginDate, BAccount.CurrentAccount.REndDate);
                    }
                }
            }

            return ReportSummaryToolTip;
        }

        /// <summary>
        /// 显示选择报告类型并显示报告的设备类型的报告窗体
        /// </summary>
        /// <param name="reportAuthority">权限类型</param>
        public void ShowReport(MelrorixEnum.ReportAuthority reportAuthority)
        {
            reportSelectViewModel = IoC.Get<ReportSelectViewModel>();
            // The authority is set on the view model before the dialog is shown.
            reportSelectViewModel.SetReportAuthority(reportAuthority);
            // GetValueOrDefault(false) treats a null dialog result like a cancel, so only an
            // explicit true continues.
            if (IoC.Get<IWindowManager>().ShowDialog(reportSelectViewModel).GetValueOrDefault(false) == true)
            {

                // The local shadows the field and both receive the dialog's range. This runs
                // before the IsShowReport check, so turning reporting off still changes how
                // GetTabReportDate formats later.
                MelrorixEnum.ReportRange range = this.range = reportSelectViewModel.ReportRange;
                MelrorixEnum.ReportDevice device = reportSelectViewModel.ReportDeviceType;
                DateTimePair date;
                // When the user chose not to show reports, the report columns are hidden and
                // nothing is downloaded or prompted.
                if (!reportSelectViewModel.IsShowReport)
                {
                    OptionReportDisableEvent();
                    return;
                }

                // Preset ranges come from ReportDateRange and Custom uses the pair picked in the
                // dialog. Any other value leaves date null.
                switch (range)
                {
                    case MelrorixEnum.ReportRange.Today:
                        {
                            date = ReportDateRange.Today;
                        } break;
                    case MelrorixEnum.ReportRange.Yesterday:
                        {
                            date = ReportDateRange.Yesterday;
                        } break;
                    case MelrorixEnum.ReportRange.RecentSevenDays:
                        {
                            date = ReportDateRange.RecentSevenDays;
                        } break;
                    case MelrorixEnum.ReportRange.ThisMonth:
                        {
                            date = ReportDateRange.ThisMonth;
                        } break;
                    case MelrorixEnum.ReportRange.LastMonth:
                        {
                            date = ReportDateRange.LastMonth;
                        } break;
                    case MelrorixEnum.ReportRange.LastWeek:
                        {
                            date = ReportDateRange.LastWeek;
                        } break;
                    case MelrorixEnum.ReportRange.Custom:
                        {
                            date = reportSelectViewModel.CustomerRange;
                        } break;
                    default:
                        {
                            date = null;
                        } break;
                }
                // An unmapped range ends the flow silently, before any prompt.
                if (date == null)
                {
                    return;
                }
                // Login record for the current user, used for the password check and handed to
                // ReportBack.
                MUser mUser = BUser.LoginUserDicsGet(BUser.CurrentUser);
                //询问是否立即下载报告数据
                if (DialogResult.Yes != MyControlDelegate.MyMessageDialogShowDialog(MyApplication.C_MainFormOwner,
                                              AppErrors.System_Title_Ask, ("{0}至{1}的{2}尚未完全下载到本地，是否立即下载？{3}"
                                              .FormatWith(date.BeginDate.ToShortDateString(),
                                                          date.EndDate.ToShortDateString(),
                                                          ModelService.GetValue.DeviceTypeValue(device),
                                                          range == MelrorixEnum.ReportRange.Today ? System.Environment.NewLine + System.Environment.NewLine + "注：今日数据只支持账户、计划层级的数据，且无法提供今日展示、点击率数据，若需要获取全部数据请到后台查询" : "")),
                                              Windows.DialogType.MESSAGE, MessageBoxButtons.YesNo))
                {
                    // Any answer except Yes, including closing the box, stops before login or
                    // download. For Today the prompt also carries a note on the data it can't
                    // fetch.
                    return;
                }

                // With no stored password, the login dialog must return OK first; cancelling it
                // ends the flow.
                if (string.IsNullOrEmpty(mUser.Password))
                {
                    MyUserLogin userLogin = new MyUserLogin(mUser);
                    if (userLogin.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                //下载数据
                if (range == MelrorixEnum.ReportRange.Today)
                {
                    // Today uses a different ReportBack constructor and spans DateTime.Today to
                    // DateTime.Now rather than the mapped pair. For example, run at 14:30 it
                    // covers 00:00 to 14:30 of the current day.
                    ReportBack reportBack = new ReportBack(mUser, ReportBack.Operate.Report, device, DateTime.Today, DateTime.Now, range, ReportUpdateComplete);
                    if (reportBack.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The tooltip is updated only when the download dialog returns OK, but the
                        // dialog is disposed either way.
                        this.UpdataTodayReportDate(reportSelectViewModel.ReportDeviceType);

                    }
                    reportBack.Dispose();
                }
                else
                {
                    // Other ranges pass the mapped begin and end dates along with the range and
                    // device.
                    ReportBack reportBack = new ReportBack(mUser, ReportBack.Operate.Report, range, date.BeginDate, date.EndDate, device, null, null, ReportUpdateComplete);
                    if (reportBack.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.UpdateTabReportDate(reportSelectViewModel.ReportDeviceType, date.BeginDate, date.EndDate);
                    }
                    reportBack.Dispose();
                }

                // Runs whether or not the download succeeded. It rebuilds the tooltip from the
                // account's stored device and dates, so it can replace the text just set from the
                // dialog's choice; its return value is ignored.
                this.GetTabReportDate();

            }
        }

        /// <summary>
        /// 用新时间更新导航栏报告提示时间文本
        /// </summary>
        private void UpdateTabReportDate(MelrorixEnum.ReportDevice device, DateTime beginDate, DateTime endDate)
        {
            // default(DateTime) is treated as an unset date. The empty tooltip this leaves makes
            // the getter show the fallback text.
            if (beginDate == default(DateTime) || endDate == default(DateTime))
            {
                this.ReportSummaryToolTip = string.Empty;
            }
            else
            {
                // Produces the device label with 报告 appended, then the begin and end dates joined
                // by 至, both as short dates in the current culture's format.
                ReportSummaryToolTip = "{0}{1}至{2}"
                    .FormatWith(ModelService.GetValue.DeviceTypeValue(device) + "报告", beginDate.ToShortDateString(), endDate.ToShortDateString());
            }
        }

        /// <summary>
        /// 更新导航栏报告提示时间文本
        /// </summary>
        private void UpdataTodayReportDate(MelrorixEnum.ReportDevice device)
        {
            // The today text carries no dates, only the device label followed by 今日报告.
            ReportSummaryToolTip = "{0}"
                   .FormatWith(ModelService.GetValue.DeviceTypeValue(device) + "今日报告");
        }

        /// <summary>
        /// 隐藏各页面选项的报告显示
        /// </summary>
        private static void OptionReportDisableEvent()
        {
            // Only these four pages are hidden here. Each null check skips a page that has not
            // been created.
            if (MyApplication.C_PlanList != null)
            {
                MyApplication.C_PlanList.ReportVisible = false;
            }
            if (MyApplication.C_Group != null)
            {
                MyApplication.C_Group.ReportVisible = false;
            }
            if (MyApplication.C_Idea != null)
            {
                MyApplication.C_Idea.ReportVisible = false;
            }
            if (MyApplication.C_KeyWord != null)
            {
                MyApplication.C_KeyWord.ReportVisible = false;
            }

        }

        /// <summary>
        /// Callback handed to both ReportBack constructors. It turns ReportVisible on across the
        /// plan, group, idea and keyword pages and the crown-related pages, then ends the loading
        /// state. Most pages are updated through MyControlDelegate.MyDelegateBeginEvent with the
        /// page passed as the first argument.
        /// </summary>
        private static void ReportUpdateComplete()
        {

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Tab_Account, delegate()
            {
            });

            // The plan list is updated directly on the calling thread behind a null check, unlike
            // the pages below, which go through MyDelegateBeginEvent without one.
            if (MyApplication.C_PlanList != null)
            {
                MyApplication.C_PlanList.ReportVisible = true;
            }

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Group, delegate()
            {
                MyApplication.C_Group.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Idea, delegate()
            {
                MyApplication.C_Idea.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_Extraidea, delegate()
            {
                MyApplication.C_Extraidea.ReportVisible = true;
            });

            #region 超级皇冠

            // Pages belonging to the crown feature group, each updated the same way as the others.
            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCCrownCommonKey, delegate()
            {
                MyApplication.C_PCCrownCommonKey.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_CommonKey, delegate()
            {
                MyApplication.C_CommonKey.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCCrownList, delegate()
            {
                MyApplication.C_PCCrownList.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_ListComponent, delegate()
            {
                MyApplication.C_ListComponent.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCSuperCrownkeyword, delegate()
            {
                MyApplication.C_PCSuperCrownkeyword.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_MobileSuperCrownkeyword, delegate()
            {
                MyApplication.C_MobileSuperCrownkeyword.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_PCSuperCrownidea, delegate()
            {
                MyApplication.C_PCSuperCrownidea.ReportVisible = true;
            });
            #endregion

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_KeyWord, delegate()
            {
                MyApplication.C_KeyWord.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_CommonKey, delegate()
            {
                MyApplication.C_CommonKey.ReportVisible = true;
            });

            MyControlDelegate.MyDelegateBeginEvent(MyApplication.C_ListComponent, delegate()
            {
                MyApplication.C_ListComponent.ReportVisible = true;
            });
            // Called after all the MyDelegateBeginEvent calls above have been made.
            MyApplication.Loading(false);  //报告全部下载之后结束加载状态
        }
    }
}
