using System;
using System.Windows.Forms;

namespace Melrorix.Windows.InputStyle
{
    /// <summary>
    /// Step 1 of 添加高级样式: a tab to write a new style and a tab to pick an existing one.
    /// Switching tabs raises NextChanged: a new style may always go on (its input is checked on
    /// 下一步), an existing one only once a style is picked.
    /// </summary>
    public partial class InputStyleSelectTab : UserControl
    {
        public event EventHandler<NextChangedEventArgs> NextChanged;

        public AlreadyInputStyle AlreadyInputStyle
        {
            get { return alreadyInputStyle; }
        }

        public NewInputStyle NewInputStyle
        {
            get { return newInputStyle; }
        }

        /// <summary> 当前是"选择已有样式"页 </summary>
        public bool SelectAlreadyTab
        {
            get { return tabControl.SelectedTab == tabAlready; }
        }

        public InputStyleSelectTab()
        {
            InitializeComponent();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NextChanged != null)
            {
                NextChanged(this, new NextChangedEventArgs(!SelectAlreadyTab || alreadyInputStyle.IsSelectStyle));
            }
        }
    }
}
