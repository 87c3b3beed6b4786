using System;
using System.Windows.Forms;

namespace Melrorix.Windows.InputStyle
{
    /// <summary>
    /// 高级样式tab页：在“样式”（MyInputStyle）和“样式绑定”（MyInputStyleGroup）两页之间切换，
    /// 当前页即 MyApplication.C_InputStyle。
    /// </summary>
    public class MyInputStyleSwitch : UserControl
    {
        private readonly TabControl tabControl;
        private readonly MyInputStyle inputStyle;
        private readonly MyInputStyleGroup inputStyleGroup;

        internal MyInputStyle myInputStyle { get { return inputStyle; } }
        internal MyInputStyleGroup myInputStyleGroup { get { return inputStyleGroup; } }

        public MyInputStyleSwitch()
        {
            inputStyle = new MyInputStyle { Dock = DockStyle.Fill };
            inputStyleGroup = new MyInputStyleGroup { Dock = DockStyle.Fill };
            var pageStyle = new TabPage("高级样式");
            pageStyle.Controls.Add(inputStyle);
            var pageBind = new TabPage("样式绑定");
            pageBind.Controls.Add(inputStyleGroup);
            tabControl = new TabControl { Dock = DockStyle.Fill };
            tabControl.TabPages.Add(pageStyle);
            tabControl.TabPages.Add(pageBind);
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            this.Controls.Add(tabControl);
            this.Name = "MyInputStyleSwitch";
            MyApplication.C_InputStyle = inputStyle;
            MyApplication.C_InputStyleGroup = inputStyleGroup;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyApplication.C_InputStyle = tabControl.SelectedIndex == 0 ? (ILoadAble)inputStyle : inputStyleGroup;
            Loading();
        }

        internal void tabStyle_Click(object sender, EventArgs e) { tabControl.SelectedIndex = 0; }
        internal void tabGroup_Click(object sender, EventArgs e) { tabControl.SelectedIndex = 1; }

        /// <summary>
        /// 加载当前页
        /// </summary>
        public void Loading()
        {
            MyApplication.C_InputStyle.Loading();
        }

        /// <summary>
        /// 清除两页的搜索和筛选标签
        /// </summary>
        public void ClearUi()
        {
            inputStyle.ClearUi();
            inputStyleGroup.ClearUi();
        }
    }
}
