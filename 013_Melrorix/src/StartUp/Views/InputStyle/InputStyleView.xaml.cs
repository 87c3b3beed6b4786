/*
 * Hosts an embedded switch control holding two inner forms, myInputStyle and myInputStyleGroup,
 * and drives them from this view's own buttons instead of their built-in operation panels. The two
 * radio buttons set _isStyle, and that flag decides which inner form gets each add, delete and
 * restore click and whose count text is copied into this view's lbCount label. The constructor
 * subscribes to both forms' count text changes and restore-button enabled changes, so the outer
 * label and restore button follow the inner forms without polling. It also publishes the switch
 * control through Windows.MyApplication.C_InputStyleSwitch so other code can reach it.
 */
namespace Melrorix.StartUp.Views.InputStyle
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public partial class InputStyleView : UserControl
    {
        /// <summary>
        /// True selects myInputStyle and false selects myInputStyleGroup; it starts true to match
        /// rbStyle being checked in the constructor.
        /// </summary>
        private bool _isStyle = true;
        public InputStyleView()
        {
            // Must run first, because the XAML-named fields such as winInputStyleSwitch, rbStyle
            // and btnRestore are only assigned by InitializeComponent.
            this.InitializeComponent();
            Windows.MyApplication.C_InputStyleSwitch = this.winInputStyleSwitch;
            // Hides the inner form's own operation box and zeroes its height so it takes no space;
            // this view's buttons stand in for it.
            this.winInputStyleSwitch.myInputStyle.groupBox_operation.Visible = false;
            this.winInputStyleSwitch.myInputStyle.groupBox_operation.Height = 0;
            // Both inner forms share this handler, which reads the count of whichever form
            // _isStyle selects, not the sender's.
            this.winInputStyleSwitch.myInputStyle.lbCount.TextChanged += new EventHandler(this.LbCount_TextChanged);
            // Copies the inner restore button's Enabled state onto the WPF btnRestore whenever
            // that state changes.
            this.winInputStyleSwitch.myInputStyle.btRestore.EnabledChanged += (sender, e) =>
            this.btnRestore.IsEnabled = this.winInputStyleSwitch.myInputStyle.btRestore.Enabled;
            this.winInputStyleSwitch.myInputStyleGroup.groupBox_operation.Visible = false;
            this.winInputStyleSwitch.myInputStyleGroup.groupBox_operation.Height = 0;
            this.winInputStyleSwitch.myInputStyleGroup.lbCount.TextChanged += new EventHandler(this.LbCount_TextChanged);
            this.winInputStyleSwitch.myInputStyleGroup.btRestore.EnabledChanged += (sender, e) =>
            this.btnRestore.IsEnabled = this.winInputStyleSwitch.myInputStyleGroup.btRestore.Enabled;
            // Setting IsChecked raises Checked when the value changes, which runs rbStyle_Checked
            // and syncs the tab, count label and restore button.
            this.rbStyle.IsChecked = true;
        }

        /// <summary>
        /// 推词事件组件点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbStyle_Checked(object sender, RoutedEventArgs e)
        {
            // Switches the inner control to the style tab; the event args are passed as null.
            this.winInputStyleSwitch.tabStyle_Click(sender, null);
            // Must be set before the next call, because LbCount_TextChanged picks its source form
            // from this flag.
            this._isStyle = true;
            // Called by hand because switching tabs changes no text, so the TextChanged
            // subscription would not refresh the label.
            this.LbCount_TextChanged(sender, EventArgs.Empty);
            // On every tab switch, restore takes the state of the newly shown form's button.
            this.btnRestore.IsEnabled = this.winInputStyleSwitch.myInputStyle.btRestore.Enabled;
            // Shadow delete exists only for the style form, so the button is shown here and
            // collapsed on the group tab.
            this.btnShadowDelete.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// 投放事件组件点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbGroup_Checked(object sender, RoutedEventArgs e)
        {
            // Same steps as rbStyle_Checked, in the same order, for the group form.
            this.winInputStyleSwitch.tabGroup_Click(sender, null);
            this._isStyle = false;
            this.LbCount_TextChanged(sender, EventArgs.Empty);
            this.btnRestore.IsEnabled = this.winInputStyleSwitch.myInputStyleGroup.btRestore.Enabled;
            // Hidden on the group tab because btnShadowDelete_Click has no group branch.
            this.btnShadowDelete.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 内容汇总事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LbCount_TextChanged(object sender, EventArgs e)
        {
            // Example: with _isStyle false, the label shows myInputStyleGroup's count even if
            // myInputStyle's count raised the event.
            if(this._isStyle)
                this.lbCount.Content = winInputStyleSwitch.myInputStyle.lbCount.Text;
            else
                this.lbCount.Content = winInputStyleSwitch.myInputStyleGroup.lbCount.Text;
        }
        /// <summary>
        /// 新增按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the click, with this view's sender and args, to the add handler of the form
            // currently shown.
            if (this._isStyle)
                this.winInputStyleSwitch.myInputStyle.btAdd_Click(sender, e);
            else
                this.winInputStyleSwitch.myInputStyleGroup.btAdd_Click(sender, e);
        }
        /// <summary>
        /// 屏蔽按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShadowDelete_Click(object sender, RoutedEventArgs e)
        {
            // No else branch: on the group tab the click does nothing, and the button is collapsed
            // there anyway.
            if (this._isStyle)
                this.winInputStyleSwitch.myInputStyle.btDeleteShadow_Click(sender, e);
        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Forwards the click to the selected form's delete handler.
            if (this._isStyle)
                this.winInputStyleSwitch.myInputStyle.btDel_Click(sender, e);
            else
                this.winInputStyleSwitch.myInputStyleGroup.btDel_Click(sender, e);
        }
        /// <summary>
        /// 还原按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            // Forwards to the selected form's restore handler.
            if (this._isStyle)
                this.winInputStyleSwitch.myInputStyle.btRestore_Click(sender, e);
            else
                this.winInputStyleSwitch.myInputStyleGroup.btRestore_Click(sender, e);
        }
        /// <summary>
        /// 菜单按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteText_Click(object sender, RoutedEventArgs e)
        {
            // Anchors the menu to the clicked button and opens it just below it, offset down by 5
            // units.
            deleteMenu.PlacementTarget = btnDeleteText;
            deleteMenu.Placement = PlacementMode.Bottom;
            deleteMenu.VerticalOffset = 5;
            deleteMenu.IsOpen = true;
        }
    }
}
