/*
 * Pairs a WPF view for the list editor with its Caliburn.Micro view model. The view works like the
 * common-key view: it stores winEditor in MyApplication.C_PCCrownList, hides some editor controls,
 * mirrors the count label and the enabled state of three buttons, and forwards clicks to the
 * editor. The view model subscribes to the event aggregator for AdTypeChangedMessage. It shows the
 * advanced-filter button only for the standard ad type. It runs the same check once when a view
 * attaches, so the button is already correct before any message arrives.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melrorix.Windows.MyControl.CrownList;
using Caliburn.Micro;
using Melrorix.Windows;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// PcCrownListView.xaml 的交互逻辑
    /// </summary>
    public partial class PcCrownListView : UserControl
    {
        public PcCrownListView()
        {
            InitializeComponent();
            // Replaces any editor stored earlier in C_PCCrownList with this view's editor.
            MyApplication.C_PCCrownList = winEditor;
            //隐藏无效按钮
            this.winEditor.groupBox_top.Visible = false;
            this.winEditor.groupBox_top.Height = 0;
            this.winEditor.button_Replace.Visible = false;
            this.winEditor.btn_PreSuf.Visible = false;
            this.winEditor.btn_Url.Visible = false;
            winEditor.lbCount.TextChanged += LbCount_TextChanged;
            // Enabled state flows one way only, from the editor to the WPF button, and only on
            // change.
            winEditor.button_restore.EnabledChanged += (sender, e) => { this.btRestore.IsEnabled = winEditor.button_restore.Enabled; };
            winEditor.button_delete.EnabledChanged += (sender, e) => { this.btDelete.IsEnabled = winEditor.button_delete.Enabled; };
            winEditor.btShadowDelete.EnabledChanged += (sender, e) => { this.btShadowDelete.IsEnabled = winEditor.btShadowDelete.Enabled; };
        }



        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            this.lbCount.Content = winEditor.lbCount.Text;
        }
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btAdd_Click(sender, e);
        }

        private void btnShadowDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.btShadowDelete_Click(sender, e);
        }
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_delete_Click(sender, e);
        }
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            winEditor.button_restore_Click(sender, e);
        }

        private void btnColumns_Click(object sender, RoutedEventArgs e)
        {
            // Uses the bottom-centre of btColumns in screen pixels as the anchor for the editor's
            // context menu.
            var point = this.btColumns.PointToScreen(new System.Windows.Point(this.btColumns.ActualWidth / 2, this.btColumns.ActualHeight));
            // Subtracting half the menu width centres the menu under the button; the casts
            // truncate fractional pixels.
            this.winEditor.contextMenuStrip1.Show(new System.Drawing.Point((int)point.X - this.winEditor.contextMenuStrip1.Width / 2, (int)point.Y));
        }

        private void btReplace_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.button_Replace_Click(sender, e);
        }

        private void btPreSuf_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_PreSuf_Click(sender, e);
        }

        private void btUrl_Click(object sender, RoutedEventArgs e)
        {
            this.winEditor.btn_Url_Click(sender, e);
        }

        private void btReplaceText_Click(object sender, RoutedEventArgs e)
        {
            replaceMenu.PlacementTarget = this.btReplaceText;
            replaceMenu.Placement = PlacementMode.Bottom;
            replaceMenu.VerticalOffset = 5;
            // Opens the XAML-defined replaceMenu 5 units below btReplaceText.
            replaceMenu.IsOpen = true;
        }

        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            deleteMenu.PlacementTarget = this.btDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            // Opens deleteMenu the same way, 5 units below btDeleteText.
            deleteMenu.IsOpen = true;
        }

    }

    public class PcCrownListViewModel : BaseViewModel, Melrorix.StartUp.Interfaces.ISingleInstance, IHandle<Melrorix.StartUp.Messages.AdTypeChangedMessage>
    {

        #region 初始化

        private IEventAggregator _eventAggregator;

        public Melrorix.StartUp.Models.Button BtnAdvancedFilter { get; set; }

        private string reportSummaryToolTip;

        public string ReportSummaryToolTip
        {
            get { return reportSummaryToolTip; }
            set
            {
                reportSummaryToolTip = value;

                // Change notification is raised on every set, even when the value is the same, so
                // a bound tooltip always refreshes.
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        public PcCrownListViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            // The button model is created before Subscribe, so it exists before any published
            // message can reach Handle.
            BtnAdvancedFilter = new Melrorix.StartUp.Models.Button("BtnAdvancedFilter");
            // After this call the aggregator delivers each published AdTypeChangedMessage to
            // Handle.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // The tooltip text is read from the shared ReportSummary instance once per view
            // attachment; this class does not refresh it between attachments.
            ReportSummaryToolTip = Melrorix.StartUp.Models.ReportSummary.Instance.GetTabReportDate();

            // An empty message is enough because Handle never reads its argument; it reads
            // BAccount.CurrentAdType directly.
            Handle(new Melrorix.StartUp.Messages.AdTypeChangedMessage());
        }

        #endregion

        #region 公共方法
        public void Handle(Melrorix.StartUp.Messages.AdTypeChangedMessage message)
        {
            // 明细推广
            var visOfMxtg = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.AdType_Standard ? Visibility.Visible : Visibility.Collapsed;
            // Any ad type other than AdType_Standard sets Collapsed, so the button is hidden and
            // takes no layout space.
            this.BtnAdvancedFilter.Visibility = visOfMxtg;
        }

        #endregion
    }
}
