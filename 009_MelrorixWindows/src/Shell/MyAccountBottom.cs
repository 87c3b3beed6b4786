using System;
using System.IO;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.Common;
using Melrorix.Windows.MyControl.Filter;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 左侧账户树下方的高级筛选模板列表：选中一个模板即把它设为当前筛选条件。
    /// </summary>
    public class MyAccountBottom : UserControl
    {
        private readonly MyTreeView treeView_filter;
        private readonly TreeNode customFilterNode;
        private readonly string pathConfig;

        public MyAccountBottom()
        {
            pathConfig = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor"), "FilterTemplate.json");
            treeView_filter = new MyTreeView();
            treeView_filter.Dock = DockStyle.Fill;
            treeView_filter.BorderStyle = BorderStyle.None;
            treeView_filter.BackColor = RENNOTIA.Common.MyColor.TreeViewBackground;
            treeView_filter.AfterSelect += new TreeViewEventHandler(treeView_filter_AfterSelect);
            customFilterNode = new TreeNode("高级筛选模板");
            treeView_filter.Nodes.Add(customFilterNode);
            this.Controls.Add(treeView_filter);
            this.Height = 120;
            this.Name = "MyAccountBottom";
            RefreshCustomFilterNodes();
        }

        /// <summary>
        /// 重新读取保存的高级筛选模板
        /// </summary>
        public void RefreshCustomFilterNodes()
        {
            customFilterNode.Nodes.Clear();
            FilterTemplateConfig config = SettingUtils.Load<FilterTemplateConfig>(pathConfig);
            if (config != null)
            {
                foreach (var item in config.Templates)
                {
                    customFilterNode.Nodes.Add(new TreeNode(item.Name) { Tag = item });
                }
            }
            customFilterNode.Expand();
        }

        private void treeView_filter_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var element = e.Node.Tag as FilterTemplateElement;
            if (element == null)
            {
                return;
            }
            MyApplication.SetFilterTemplate(FilterParse.GetFilterTemplateByConfig(element));
            MyApplication.RefreshAdvancedFilterUi();
        }
    }
}
