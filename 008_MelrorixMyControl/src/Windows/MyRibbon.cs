using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl.Ribbon;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// Menus of the ribbon that the main window shows or hides by account type.
    /// </summary>
    public enum RibbonMenus
    {
        Recommend,
        Populize
    }

    /// <summary>
    /// The main window's ribbon. The top row holds the page tabs: 账户 (the account page) and one
    /// tab per ad platform; choosing a platform makes it BAccount.CurrentAdType. Below it, one
    /// MyRibbonButton per command; each raises its event.
    /// </summary>
    public class MyRibbon : UserControl
    {
        public event EventHandler ImportNewEvent;
        public event EventHandler ImportModifyEvent;
        public event EventHandler ImportOtherEvent;
        public event EventHandler ImportBackupEvent;
        public event EventHandler ExportAccountEvent;
        public event EventHandler ExportSummaryEvent;
        public event EventHandler ExportReportEvent;
        public event EventHandler ExportBackupEvent;
        public event EventHandler AccountDownloadEvent;
        public event EventHandler AccountUploadEvent;
        public event EventHandler SyncQualityAndStatusEvent;
        public event EventHandler PopulizeEvent;
        public event EventHandler KeywordRecommendEvent;
        public event EventHandler KeywordGroupEvent;
        public event EventHandler KeywordSearchEvent;
        public event EventHandler AdvancedFilterEvent;
        public event EventHandler XURIEvent;
        public event EventHandler ReportSummaryEvent;
        public event EventHandler TabReportSearchItemsEvent;
        public event EventHandler TabTraceUrlEvent;
        public event EventHandler TabResolveUrlEvent;
        public event EventHandler TabAccountActivitedEvent;
        public event EventHandler TabSearchActivitedEvent;

        private readonly FlowLayoutPanel tabs = new FlowLayoutPanel();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
        private readonly MyRibbonButton accountTab;
        private readonly Dictionary<MelrorixAdTypes, MyRibbonButton> adTypeTabs = new Dictionary<MelrorixAdTypes, MyRibbonButton>();
        private readonly Dictionary<RibbonMenus, MyRibbonButton> menus = new Dictionary<RibbonMenus, MyRibbonButton>();

        public MyRibbon()
        {
            tabs.Dock = DockStyle.Top;
            tabs.Height = 26;
            tabs.Margin = Padding.Empty;
            buttons.Dock = DockStyle.Fill;
            buttons.Margin = Padding.Empty;
            Controls.Add(buttons);
            Controls.Add(tabs);

            accountTab = AddTab("账户", (s, e) => SelectTab(accountTab, TabAccountActivitedEvent));
            AddAdTypeTab("网页搜索推广", MelrorixAdTypes.CPCAD);
            AddAdTypeTab("输入与搜索生态推广", MelrorixAdTypes.CPS);

            AddButton("批量新增", () => ImportNewEvent);
            AddButton("批量修改", () => ImportModifyEvent);
            AddButton("其他导入", () => ImportOtherEvent);
            AddButton("导入备份", () => ImportBackupEvent);
            AddButton("导出账户", () => ExportAccountEvent);
            AddButton("汇总表", () => ExportSummaryEvent);
            AddButton("导出报告", () => ExportReportEvent);
            AddButton("导出备份", () => ExportBackupEvent);
            AddButton("账户下载", () => AccountDownloadEvent);
            AddButton("上传更新", () => AccountUploadEvent);
            AddButton("同步质量度和状态", () => SyncQualityAndStatusEvent);
            menus[RibbonMenus.Populize] = AddButton("推广助手", () => PopulizeEvent);
            menus[RibbonMenus.Recommend] = AddButton("推荐新词", () => KeywordRecommendEvent);
            AddButton("关键词成组", () => KeywordGroupEvent);
            AddButton("重复关键词", () => KeywordSearchEvent);
            AddButton("高级筛选", () => AdvancedFilterEvent);
            AddButton("小蜜蜂", () => XURIEvent);
            AddButton("统计报告", () => ReportSummaryEvent);
            AddButton("搜索词报告", () => TabReportSearchItemsEvent);
            AddButton("追踪URL", () => TabTraceUrlEvent);
            AddButton("链接自助解析", () => TabResolveUrlEvent);
        }

        /// <summary>
        /// The tab row and the command buttons as they wrap at the given width (or the ribbon's own), so that the
        /// window's AutoSize gives the ribbon the height its buttons take.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            int width = proposedSize.Width > 1 && proposedSize.Width < int.MaxValue ? proposedSize.Width : Width;
            return new Size(width, tabs.Height + (accountTab.Selected ? 0 : buttons.GetPreferredSize(new Size(width, 0)).Height));
        }

        private MyRibbonButton AddTab(string text, EventHandler click)
        {
            MyRibbonButton tab = new MyRibbonButton();
            tab.Text = text;
            tab.Size = new Size(TextRenderer.MeasureText(text, Font).Width + 24, 24);
            tab.Margin = new Padding(0, 1, 2, 1);
            tab.Click += click;
            tabs.Controls.Add(tab);
            return tab;
        }

        private void AddAdTypeTab(string text, MelrorixAdTypes type)
        {
            adTypeTabs[type] = AddTab(text, (s, e) => SwitchAdType(type));
        }

        private MyRibbonButton AddButton(string text, Func<EventHandler> handler)
        {
            MyRibbonButton button = new MyRibbonButton();
            button.Text = text;
            button.Size = new Size(Math.Max(60, TextRenderer.MeasureText(text, Font).Width + 12), 60);
            button.Margin = new Padding(1);
            button.Click += (s, e) =>
            {
                EventHandler h = handler();
                if (h != null) h(this, EventArgs.Empty);
            };
            buttons.Controls.Add(button);
            return button;
        }

        private void SelectTab(MyRibbonButton tab, EventHandler activated)
        {
            foreach (MyRibbonButton t in tabs.Controls)
                t.Selected = t == tab;
            buttons.Visible = tab != accountTab;
            if (AutoSize && Parent != null) Parent.PerformLayout(this, "Bounds");
            if (activated != null) activated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Makes type the current platform, selects its tab and raises TabSearchActivitedEvent.
        /// </summary>
        public void SwitchAdType(MelrorixAdTypes type)
        {
            BAccount.CurrentAdType = type;
            // 推广助手 is a command of 网页搜索推广 only; there the main window shows it by the account's role.
            if (type != MelrorixAdTypes.CPCAD) menus[RibbonMenus.Populize].Visible = false;
            MyRibbonButton tab;
            adTypeTabs.TryGetValue(type, out tab);
            SelectTab(tab, TabSearchActivitedEvent);
        }

        /// <summary>
        /// Shows or hides the tab of the 输入与搜索生态推广 platform.
        /// </summary>
        public void SetTabVisible(bool visible)
        {
            adTypeTabs[MelrorixAdTypes.CPS].Visible = visible;
        }

        public void SetMenuVisible(RibbonMenus menu, bool visible)
        {
            menus[menu].Visible = visible;
        }

        public void DisableRibbonButtons()
        {
            SetButtonsEnabled(false);
        }

        public void EnableRibbonButtons()
        {
            SetButtonsEnabled(true);
        }

        private void SetButtonsEnabled(bool enabled)
        {
            foreach (Control button in buttons.Controls)
                button.Enabled = enabled;
        }

        /// <summary>
        /// Lays the ribbon out again for the window's new state.
        /// </summary>
        public void ChangeToNormal(FormWindowState state)
        {
            if (state == FormWindowState.Minimized) return;
            PerformLayout();
            Invalidate(true);
        }
    }
}
